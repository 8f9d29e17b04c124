/*
 * Fits chart trend lines by least-squares polynomial regression, and its subclasses reuse that fit
 * for curves that become linear after a change of variables. RecalcTrend collects the visible
 * points in the range, minus the axis adjustments. The PreRegressionCalc hook then transforms the
 * lists and drops points the transform cannot take, the regression produces coefficients, and
 * PostRegressionCalc maps them back to the curve's own parameters. GetYOf evaluates the fitted
 * curve, and the static helpers keep the X and Y lists index-aligned while removing points.
 * TrendCollection holds trends for one series drawing and attaches that drawing to each trend
 * added.
 */
namespace SolvoTro.GSNet.Charting
{
    using System;
    using System.Collections;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using System.Xml;
    using SolvoTro.IxsaVex.Charting;
    using SeriesData = SolvoTro.IxsaVex.SeriesData;

    #region TrendVariableOrderPolynomial
    [CLSCompliant (true)]
    public partial class TrendVariableOrderPolynomial : TrendBase
    {
        #region Class Members
        /// <summary>
        /// Coefficients in ascending powers of x, with index 0 as the constant term. The field is
        /// null when fewer than two points survive, when the regression reports failure, or when
        /// PostRegressionCalc clears it. An exception during RecalcTrend leaves the previous value
        /// in place.
        /// </summary>
        private double[]    propCoefficients = null;
        private int         degree = 1;
        #endregion Class Members

        #region Class Properties
        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype
        {	
            get { return TrendType.VariableOrderPolynomial; }
        }

        public double[] Coefficients
        {
            get { return this.propCoefficients; }
        }
        #endregion Class Properties

        #region Constructors
        public TrendVariableOrderPolynomial (SeriesData.SeriesComponent seriesComp, int deg) : base(seriesComp)
        {
			// Caps the degree at 9, so 12 becomes 9. There is no lower bound here; the regression
			// itself lowers the degree when there are few points.
			if (deg > 9) deg = 9;
			this.degree = deg;
        }
        #endregion Constructors

        #region Class Methods
        /// <summary>
        /// Requires seriesDrawing to be set, which CalculateTrend checks before calling. All
        /// failures are swallowed.
        /// </summary>
        protected override void RecalcTrend(int startDataPoint, int endDataPoint)
        {
            int trendCalcPointCount= 0;
            SeriesData.Series series = this.seriesDrawing.GetSeries();

            ArrayList calcX = new ArrayList();
            ArrayList calcY = new ArrayList();

            try
            {
                // Filter Points
                for (int i = startDataPoint; i <= endDataPoint; i++)
                {
                    // Hidden points are excluded, so they do not affect the fit.
                    if (this.seriesDrawing.IsDataPointVisible(i))
                    {
                        // Y and X are appended together for each kept point, so equal indices in
                        // calcX and calcY always refer to the same data point.
                        calcY.Add(
                            (series.GetValue(this.seriesComponent, i) - this.yAxisAdjustment));

                        calcX.Add(
                            (series.GetValue(SeriesData.SeriesComponent.X, i) - this.xAxisAdjustment));

                        trendCalcPointCount ++;
                    }
                }
                // Pre-Regression Calculation
                PreRegressionCalc(ref calcX, ref calcY, degree);

                // Counted after PreRegressionCalc, because the transforms may have removed points.
                // At least two points are needed to fit a line.
                if (calcX.Count > 1)
                {
                    this.propCoefficients = DoVariableOrderPolynomialRegression(calcX, calcY, degree);
                    // The field is passed by reference, so PostRegressionCalc can rewrite the
                    // coefficients in place or set them to null.
                    if (null != this.propCoefficients)
                    {
                        // Post-Regression Calculation
                        PostRegressionCalc(ref this.propCoefficients);
                    }
                }
                else
                {
                    this.propCoefficients = null;
                }
            }
            catch(Exception)
            {
                // trap any exceptions
            }
        }

        public override void GenerateDrawingObjects(ArrayList visObjList, AxisX xAxis, AxisY yAxis)
        {
            TrendVisualVariableOrderPolynomial trendDrawingObject = new TrendVisualVariableOrderPolynomial(this, xAxis, yAxis);

            // Inserting at index 0 places the trend's visual at the front of the list.
            visObjList.Insert(0, trendDrawingObject);
        }

        /// <summary>
        /// Hook for subclasses to transform the paired lists before fitting. Because the lists are
        /// passed by reference, an override may replace y entirely, as TrendExponentialTwo does.
        /// </summary>
        public virtual void PreRegressionCalc(ref ArrayList x, ref ArrayList y, int degree)
        {}

        /// <summary>
        /// Hook that converts the linear-fit coefficients back into the curve's parameters. Setting
        /// the array to null discards the fit.
        /// </summary>
        public virtual void PostRegressionCalc(ref double[] coeffecientArray)
        {}

        /// <summary>
        /// Evaluates the sum of c[i]·x^i and requires non-null Coefficients. For example,
        /// coefficients [1, 2, 3] at x = 2 give 1 + 4 + 12 = 17; each term is cast to float before
        /// it is added.
        /// </summary>
        public virtual float GetYOf(float currentX)
        {
            float calcX = (float)currentX;
            float result = 0;

            for (int i = 0; i < this.Coefficients.Length; i++)
            {
				result += (float)((this.Coefficients[i] * System.Math.Pow(calcX, i)));
            }
			return result;
        }
        #endregion Class Methods
        
		#region Statics
		/// <summary>
        /// Takes actual values and applys the log function to them.
        /// Removes data points that don't meet the function requirements.
		/// </summary>
		/// <param name="list">The list to log.</param>
		/// <param name="arrayLists">All other lists to remove from.</param>
		protected static void Log(ref ArrayList list, params ArrayList[] arrayLists)
		{
			// Works in place and removes rejected points from every list in arrayLists. The
			// transformed list must also be among those lists to lose its own entry, and every
			// caller here passes it. For example, x = [2, 0, 3] with y = [a, b, c] gives x = [ln
			// 2, ln 3] and y = [a, c].
			for (int i = 0; i < list.Count; i ++)
			{
				if ((double)list[i] > 0)
				{
					list[i] = Math.Log((double)list[i]);
				}
				else
				{
					foreach(ArrayList l in arrayLists)
						l.RemoveAt(i);
					// After a removal, the next element has shifted into slot i, so stepping back
					// makes the loop examine it instead of skipping it.
					i--;
				}
			}
		}

        /// <summary>
        /// Takes more actual values and applys a ratio between those lists from. 
        /// Removes data points that don't meet the function requirements.
        /// </summary>
        /// <param name="x">X-Axis Data.</param>
        /// <param name="y">Y-Axis Data.</param>
        /// <param name="arrayLists">All other lists to remove from.</param>
        /// <returns>Ratio List.</returns>
        protected static ArrayList Ratio(ref ArrayList x, ref ArrayList y, params ArrayList[] arrayLists)
        {
            // Returns a new list of y/x built only from points with x ≠ 0. The passed lists lose
            // the same indices, so the result stays aligned with the x and y that remain.
            ArrayList result = new ArrayList();
            for (int i = 0; i < x.Count; i ++)
            {
                if ((double)x[i] != 0)
                {
                    result.Add((double)y[i] / (double)x[i]);
                }
                else
                {
                    foreach(ArrayList l in arrayLists)
                        l.RemoveAt(i);
                    i--;
                }
            }
            return result;
        }

        /// <summary>
        /// Takes actual values and applys the square root function to them.
        /// Removes data points that don't meet the function requirements.
        /// </summary>
        /// <param name="list">The list to sqrt.</param>
        /// <param name="arrayLists">All other lists to remove from.</param>
        protected static void Root(ref ArrayList list, params ArrayList[] arrayLists)
        {
            for (int i = 0; i < list.Count; i ++)
            {
                // Zero is kept, because its square root is 0. Only negative values remove the
                // point.
                if ((double)list[i] >= 0)
                {
                    list[i] = Math.Sqrt((double)list[i]);
                }
                else
                {
                    foreach(ArrayList l in arrayLists)
                        l.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Takes actual values and applys the invert function to them.
        /// Removes data points that don't meet the function requirements.
        /// </summary>
        /// <param name="list">The list to invert the values of.</param>
        /// <param name="arrayLists">All other lists to remove from.</param>
        protected static void Inv(ref ArrayList list, params ArrayList[] arrayLists)
        {
            for (int i = 0; i < list.Count; i ++)
            {
                // Zero values remove the point rather than producing an infinity.
                if ((double)list[i] != 0)
                {
                    list[i] = (1 / (double)list[i]);
                }
                else
                {
                    foreach(ArrayList l in arrayLists)
                        l.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Takes the products of the actual values.
        /// Removes data points that don't meet the function requirements.
        /// </summary>
        /// <param name="x">The firest list of values to multiply with the second list.</param>
        /// <param name="y">The second list of values to multiply with the firest list.</param>
        protected static void Prod(ref ArrayList x, ref ArrayList y)
        {
            // Replaces each x with x·y and leaves y unchanged. It removes nothing, and it assumes
            // both lists have the same length.
            for (int i = 0; i < x.Count; i ++)
            {
                x[i] = (double)x[i] * (double)y[i];
            }
        }

        /// <summary>
        /// Does the actual variable order polynomial regression
        /// </summary>
        /// <param name="x">The X Data.</param>
        /// <param name="y">The Y Data.</param>
        /// <param name="degree">The higher degree of polynomial.</param>
        /// <returns>Returns an array of doubles. The length of the array equals degree + 1.
        /// for example:
        ///   coefficientArray = DoRegression(x, y, 3);
        ///   Y = coefficientArray[0] + coefficientArray[1] * x + coefficientArray[2] * x^2 + coefficientArray[3] * x^3;</returns>
        private static double[] DoVariableOrderPolynomialRegression(ArrayList x, ArrayList y, int degree)
        {
            // With n points, the degree is lowered to at most n − 1, so 2 points requested at
            // degree 3 are fitted as a line. The returned array then has degree + 1 entries for
            // the reduced degree.
            int n = x.Count;
            if (n - 1 < degree)
                degree = n - 1;

            bool success = false;
            // Packs the points into one buffer, with all X values first and all Y values after
            // them. For example, n = 3 gives [x0, x1, x2, y0, y1, y2].
            double[] indata = new double[2 * n];

            for (int i = 0; i < n; i ++)
            {
                indata[i] = (double)x[i];
                indata[1 * n + i] = (double)y[i];
            }

            double[] f = LeastSquares(degree, indata, n, ref success);
            
            // LeastSquares reports failure through the success flag, and that failure becomes a
            // null result, which RecalcTrend stores as the coefficients.
            if (false == success)
            {
                return null;
            }
            return f;
        }
        #endregion Statics

        #region XmlConfiguration
        /// <summary>
        /// The degree is written after the common elements, so it sits in the same element
        /// alongside them.
        /// </summary>
        protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
            try
            {
                // call the base method to write out the common data
			    base.WriteToXmlNode(doc, flags, element);

                // write out degree
                XmlHelper.WriteElementString(doc, element, "degree", this.degree.ToString());
            }
            catch(Exception)
            {
                // trap any exceptions
            }
		}

		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
            try
            {
			    // let the base method read in the common node data
			    base.ReadFromXmlNode(node, flags);

			    // read in the degree type
                if (XmlHelper.DoesElementExist(node, "degree"))
				    this.degree =  XmlHelper.ReadElementInt(node, "degree");
            }
            catch(Exception)
            {
                // trap any exceptions
            }
		}
        #endregion XmlConfiguration
    }
    #endregion

    #region TrendExponentialOne
    /// <summary>
    /// Fits y = a·e^(bx) by fitting the line ln y = ln a + b·x, then exponentiating the intercept.
    /// </summary>
    public class TrendExponentialOne : TrendVariableOrderPolynomial
    {
        #region Class Properties
        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype
        {	
            get { return TrendType.ExponentialOne; }
        }
        #endregion Class Properties

        #region Constructors
        public TrendExponentialOne(SeriesData.SeriesComponent seriesComp) : base(seriesComp, 1)
        {
        }
        #endregion Constructors

        #region Class Methods
		public override float GetYOf(float currentX)
		{
			float calcX = (float)currentX;
			float result = 0;

			double a = Coefficients[0];
			double b = Coefficients[1];
			// For example, a = 2 and b = 0.5 at x = 2 gives 2·e ≈ 5.44.
			result = (float)(a * System.Math.Exp(b * calcX));
			return result;
		}
        public override void PreRegressionCalc(ref ArrayList x, ref ArrayList y, int degree)
        {
            base.PreRegressionCalc(ref x, ref y, degree);
            // Points with y ≤ 0 have no logarithm, so they are removed from both lists.
            Log(ref y, x, y);
        }

        public override void PostRegressionCalc(ref double[] coeffecientArray)
        {
            // The fitted intercept is ln a, so exponentiating it recovers a.
            coeffecientArray[0] = Math.Exp(coeffecientArray[0]);
        }
        #endregion Class Methods
    }
    #endregion

    #region TrendExponentialTwo
    /// <summary>
    /// Fits y = a·x·e^(−bx) by fitting the line ln(y/x) = ln a − b·x.
    /// </summary>
    public class TrendExponentialTwo : TrendVariableOrderPolynomial
    {
        #region Class Properties
        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype
        {	
            get { return TrendType.ExponentialTwo; }
        }
        #endregion Class Properties

        #region Constructors
        public TrendExponentialTwo(SeriesData.SeriesComponent seriesComp) : base(seriesComp, 1)
        {
        }
        #endregion Constructors

        #region Class Methods
		public override float GetYOf(float currentX)
		{
			float calcX = (float)currentX;
			float result = 0;

			double a = Coefficients[0];
			double b = Coefficients[1];
            result = (float)(a * calcX * System.Math.Exp(-b * calcX));
			return result;
		}
        public override void PreRegressionCalc(ref ArrayList x, ref ArrayList y, int degree)
        {
            base.PreRegressionCalc(ref x, ref y, degree);
            // Computes y/x for each point, dropping points where x = 0 from x and y. The second
            // call takes the logarithm of the ratios, dropping non-positive ratios from all three
            // lists. The log ratios then become the y values that are fitted.
            ArrayList ratio = Ratio(ref x,  ref y, x, y);
            Log(ref ratio, ratio, y, x);
            y = ratio;
        }

        public override void PostRegressionCalc(ref double[] coeffecientArray)
        {
            // The slope comes out as −b and the intercept as ln a, so both are converted back.
            coeffecientArray[1] = -coeffecientArray[1];
            coeffecientArray[0] = Math.Exp(coeffecientArray[0]);
        }
        #endregion Class Methods
    }
    #endregion

    #region TrendInverseFive
    public class TrendInverseFive : TrendVariableOrderPolynomial
    {
        #region Class Properties
        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype
        {	
            get { return TrendType.InverseFive; }
        }
        #endregion Class Properties

        #region Constructors
        public TrendInverseFive(SeriesData.SeriesComponent seriesComp) : base(seriesComp, 1)
        {
        }
        #endregion Constructors

        #region Class Methods
		public override float GetYOf(float currentX)
		{
			float calcX = (float)currentX;
			float result = 0;

			double a = Coefficients[0];
			double b = Coefficients[1];
			result = (float)(1 / (System.Math.Pow((a + b * calcX), 2)));
			return result;
		}
        public override void PreRegressionCalc(ref ArrayList x, ref ArrayList y, int degree)
        {
            base.PreRegressionCalc(ref x, ref y, degree);
            Root(ref y, x, y);
            Inv(ref y, x, y);
        }
        #endregion Class Methods
    }
    #endregion

    #region TrendInverseFour
    public class TrendInverseFour : TrendVariableOrderPolynomial
    {
        #region Class Properties
        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype
        {	
            get { return TrendType.InverseFour; }
        }
        #endregion Class Properties

        #region Constructors
        public TrendInverseFour(SeriesData.SeriesComponent seriesComp) : base(seriesComp, 1)
        {
        }
        #endregion Constructors

        #region Class Methods
		public override float GetYOf(float currentX)
		{
			float calcX = (float)currentX;
			float result = 0;

			double a = Coefficients[0];
			double b = Coefficients[1];
			result = (float)(calcX / (a * calcX + b));
			return result;
		}
        public override void PreRegressionCalc(ref ArrayList x, ref ArrayList y, int degree)
        {
            base.PreRegressionCalc(ref x, ref y, degree);
            Inv(ref x, x, y);
            Inv(ref y, x, y);
        }
        #endregion Class Methods
    }
    #endregion

    #region TrendInverseOne
    /// <summary>
    /// Fits y = a + b/x by fitting y against 1/x. Points with x = 0 are dropped, and GetYOf at x =
    /// 0 divides by zero in floating point.
    /// </summary>
    public class TrendInverseOne : TrendVariableOrderPolynomial
    {
        #region Class Properties
        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype
        {	
            get { return TrendType.InverseOne; }
        }
        #endregion Class Properties

        #region Constructors
        public TrendInverseOne(SeriesData.SeriesComponent seriesComp) : base(seriesComp, 1)
        {
        }
        #endregion Constructors

        #region Class Methods
		public override float GetYOf(float currentX)
		{
			float calcX = (float)currentX;
			float result = 0;

			double a = Coefficients[0];
			double b = Coefficients[1];
			result = (float)(a + b / calcX);
			return result;
		}
        public override void PreRegressionCalc(ref ArrayList x, ref ArrayList y, int degree)
        {
            base.PreRegressionCalc(ref x, ref y, degree);
            Inv(ref x, x, y);
        }
        #endregion Class Methods
    }
    #endregion

    #region TrendInverseThree
    /// <summary>
    /// Fits y = 1/(a + b·x) by fitting 1/y against x. Points with y = 0 are dropped.
    /// </summary>
    public class TrendInverseThree : TrendVariableOrderPolynomial
    {
        #region Class Properties
        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype
        {	
            get { return TrendType.InverseThree; }
        }
        #endregion Class Properties

        #region Constructors
        public TrendInverseThree(SeriesData.SeriesComponent seriesComp) : base(seriesComp, 1)
        {
        }
        #endregion Constructors

        #region Class Methods
		public override float GetYOf(float currentX)
		{
			float calcX = (float)currentX;
			float result = 0;

			double a = Coefficients[0];
			double b = Coefficients[1];
			result = (float)(1 / (a + b * calcX));
			return result;
		}
        public override void PreRegressionCalc(ref ArrayList x, ref ArrayList y, int degree)
        {
            base.PreRegressionCalc(ref x, ref y, degree);
            Inv(ref y, x, y);
        }
        #endregion Class Methods
    }
    #endregion

    #region TrendInverseTwo
    /// <summary>
    /// Fits y = a/(b + x). Rearranged, this is y = a/b − (1/b)·(x·y), so y is fitted against the
    /// product x·y.
    /// </summary>
    public class TrendInverseTwo : TrendVariableOrderPolynomial
    {
        #region Class Properties
        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype
        {	
            get { return TrendType.InverseTwo; }
        }
        #endregion Class Properties

        #region Constructors
        public TrendInverseTwo(SeriesData.SeriesComponent seriesComp) : base(seriesComp, 1)
        {
        }
        #endregion Constructors

        #region Class Methods
		public override float GetYOf(float currentX)
		{
			float calcX = (float)currentX;
			float result = 0;

			double a = Coefficients[0];
			double b = Coefficients[1];
			result = (float)(a / (b + calcX));
			return result;
		}
        public override void PreRegressionCalc(ref ArrayList x, ref ArrayList y, int degree)
        {
            base.PreRegressionCalc(ref x, ref y, degree);
            // x is replaced by x·y while y stays as it is, so the regression uses the products as
            // its input variable.
            Prod(ref x, ref y);
        }

        public override void PostRegressionCalc(ref double[] coeffecientArray)
        {
            // A zero slope cannot be inverted into b, so the fit is discarded by setting the field
            // to null.
            if (coeffecientArray[1] == 0)
            {
                coeffecientArray = null;
                return;
            }
            // The slope c1 is −1/b and the intercept c0 is a/b, so b = −1/c1 and a = −c0/c1. For
            // example, c0 = 6 and c1 = −1 give a = 6 and b = 1. The intercept is converted first,
            // because the next statement overwrites c1.
            coeffecientArray[0] = coeffecientArray[0] / -coeffecientArray[1];
            coeffecientArray[1] = -1 / coeffecientArray[1];
        }
        #endregion Class Methods
    }
    #endregion

	#region TrendCollection
	/// <summary>
	/// ArrayList of trends bound to an optional series drawing. Trends added while a drawing is set
	/// are attached to it.
	/// </summary>
	[CLSCompliant (true)]
	public class TrendCollection : ArrayList
	{
        #region Class Members
        SeriesDrawing seriesDrawing = null;
        #endregion Class Members

        #region Constructors
        public TrendCollection()
			: base()
		{
		}

        public TrendCollection(SeriesDrawing sd)
            : base()
        {
            this.seriesDrawing = sd;
        }
        #endregion Constructors

        #region Class Methods
        /// <summary>
        /// Each value is cast to TrendBase when a drawing is set, so adding any other type then
        /// throws InvalidCastException. Without a drawing, the value is stored without being
        /// attached.
        /// </summary>
        public override int Add (object value)
        {
            if (null != this.seriesDrawing)
            {
                ((TrendBase)value).SetSeriesDrawing (this.seriesDrawing);
            }

            return base.Add (value);
        }

        public override void Remove (object value)
        {
            // A null value is ignored instead of being passed to the base removal.
            if (null == value)
                return;

            base.Remove (value);
        }

		/// <summary>
		/// An out-of-range index returns null instead of throwing.
		/// </summary>
		public TrendBase GetTrend(int index)
		{
			if (index >= 0 && index < this.Count)
				return (TrendBase)base[index];
			else 
				return null;
		}
        #endregion Class Methods
	}
	#endregion
}
