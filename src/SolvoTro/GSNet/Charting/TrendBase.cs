/*
 * Provides the common base for chart trend lines: it holds the series drawing a trend is attached
 * to, the series component it fits, the line style, and the axis offsets in effect for the last
 * calculation. CalculateTrend records the axis settings and clamps the requested point range
 * against the series, then calls the virtual RecalcTrend, which subclasses override to compute
 * their fit. Subclasses also override Trendtype and GenerateDrawingObjects. Trendtype is written
 * to XML, and CreateTrendFromXML switches on it to rebuild the matching subclass and have it read
 * back its own settings. Property changes on the line style are re-raised as this object's own
 * change events.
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

    [CLSCompliant (true)]
    public abstract class TrendBase : PropertyObject
    {
        #region Class Members
        internal bool propIsCalculated = false;
        /// <summary>
        /// Created in each constructor and never replaced, so the subscription made there stays
        /// attached to the same Line for this object's lifetime.
        /// </summary>
        internal Line propLineProperties = null;

        /// <summary>
        /// Set through SetSeriesDrawing, which TrendCollection.Add calls when the collection has a
        /// drawing; while it is null, CalculateTrend stores the axis settings and returns without
        /// fitting anything.
        /// </summary>
        protected SeriesDrawing seriesDrawing = null;
        /// <summary>
        /// Selects which series values are fitted against X. The constructor sets it, and
        /// ReadFromXmlNode can replace it with a stored value.
        /// </summary>
        protected SeriesData.SeriesComponent seriesComponent = SeriesData.SeriesComponent.Y;

        protected AxisMode xAxisMode = 0;
        /// <summary>
        /// The two adjustments are stored by CalculateTrend and subtracted from each X and Y value
        /// before fitting, so the fit is made in offset coordinates.
        /// </summary>
        protected double xAxisAdjustment = 0;
        protected double yAxisAdjustment = 0;
        #endregion Class Members

        #region Class Properties
        [DescriptionAttribute("Expand to see line properties.")]
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility (DesignerSerializationVisibility.Content)]
        public virtual Line LineProperties
        {
            get { return this.propLineProperties;}
        }

        [ReadOnlyAttribute(true)]
        public virtual TrendType Trendtype
        {	
            // The base reports Mean and each subclass overrides it. This value is what
            // WriteToXmlNode stores and what CreateTrendFromXML switches on, so a subclass that
            // does not override it is rebuilt as a TrendMean.
            get { return TrendType.Mean; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ReadOnlyAttribute(true)]
        public virtual bool IsCalculated
        {
            get { return this.propIsCalculated; }
        }
        #endregion Class Properties

        #region Constructors
        public TrendBase()
        {
            this.seriesComponent = SeriesData.SeriesComponent.Y;

            this.propLineProperties = new Line();
            // Re-raises every line-style change through PropertyChangedHandler, so listeners on
            // the trend see edits made to LineProperties.
            this.propLineProperties.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
        }

        public TrendBase(SeriesData.SeriesComponent seriesComp)
        {
            this.seriesComponent = seriesComp;

            this.propLineProperties = new Line();
            this.propLineProperties.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
        }

        ~TrendBase()
        {
            // Unsubscribing with a freshly created delegate works because delegates compare equal
            // when they share the same target and method.
            this.propLineProperties.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
        }
        #endregion Constructors

        #region Class Methods
        internal void SetSeriesDrawing(SeriesDrawing seriesWrap)
        {
            this.seriesDrawing = seriesWrap;
        }

        internal SeriesDrawing GetSeries()
        {
            return this.seriesDrawing;
        }

        internal SeriesData.SeriesComponent GetSeriesComponentType()
        {
            return this.seriesComponent;
        }

        /// <summary>
        /// The axis mode and adjustments are stored before the null check, so they are updated even
        /// when no series is attached. The range is clamped against the point count of this trend's
        /// own component, and RecalcTrend receives inclusive bounds.
        /// </summary>
        internal void CalculateTrend(int startDataPoint, int endDataPoint, 
            AxisMode newXAxisMode, double newXAdjust, double newYAdjust)
        {
            this.xAxisMode = newXAxisMode;
            this.xAxisAdjustment = newXAdjust;
            this.yAxisAdjustment = newYAdjust;
        
            if (this.seriesDrawing == null)
            {
                return;
            }


            int start, end, totalPoints;
            CalcDataPointRange(startDataPoint, endDataPoint,
                this.seriesDrawing.GetSeries().DataPointCount(seriesComponent), out start, out end, out totalPoints);


            // Runs even when the range is empty. For a series with no points and an invalid range,
            // end is -1, so the subclass loop from 0 to -1 does no work.
            RecalcTrend(start, end);
        }

        protected virtual void RecalcTrend(int startDataPoint, int endDataPoint)
        {
        }

        public virtual void GenerateDrawingObjects(ArrayList visObjList, AxisX xAxis, AxisY yAxis)
        {}
        #endregion Class Methods

        protected void PropertyChangedHandler (object sender, PropertyEventArgs e)
        {
            this.FirePropertyChangedEvent (e);
        }

		/// <summary>
		/// A negative or reversed range selects the whole series, so (-1, 5) on 10 points gives
		/// 0..9 with 10 points. Otherwise only the end is clamped, so (2, 100) on 10 points gives
		/// 2..9 with a totalPoints of 8.
		/// </summary>
		private void CalcDataPointRange(int startDataPoint, int endDataPoint, int totalSeriesPoints, out int start, out int end, out int totalPoints)
		{
			start = 0;
			end = 0;

			if (startDataPoint < 0 || endDataPoint < 0 || endDataPoint < startDataPoint)
			{
				start = 0;
				end = totalSeriesPoints - 1;
			}
			else
			{
				start = startDataPoint;
				end = System.Math.Min(endDataPoint, totalSeriesPoints - 1);
			}
			totalPoints = end - start + 1;
		}

        /// <summary>
        /// Writes trendType, seriesComponent and the lineProperties child in that order. Any
        /// exception is swallowed, so a failure partway leaves the element holding only the entries
        /// written before it.
        /// </summary>
        protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
        {
            try
            {
                XmlHelper.WriteElementString(doc, element, "trendType", this.Trendtype.ToString());
                XmlHelper.WriteElementString(doc, element, "seriesComponent", this.seriesComponent.ToString());
                
                // The line style is appended only when WriteProperties returns a node.
                XmlNode lines = this.LineProperties.WriteProperties(doc, flags, "lineProperties");
                if (null != lines)
                    element.AppendChild(lines);
            }
            catch(Exception)
            {
                // trap any exceptions
            }


        }

        /// <summary>
        /// A missing element leaves the current value in place. The stored trendType is parsed but
        /// never changes the object, because the concrete class already fixes the type. The first
        /// exception silently stops the remaining reads.
        /// </summary>
        protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
        {


            try
            {
                if (XmlHelper.DoesElementExist(node, "trendType"))
                {
                    TrendType trendType = (TrendType)Enum.Parse(typeof(TrendType), XmlHelper.ReadElementString(node, "trendType"), true);
                    TrendType diff = this.Trendtype;

                }
                // A stored component replaces the one passed to the constructor.
                if (XmlHelper.DoesElementExist(node, "seriesComponent"))
                    this.seriesComponent = (SeriesData.SeriesComponent)Enum.Parse(typeof(SeriesData.SeriesComponent), XmlHelper.ReadElementString(node, "seriesComponent"), true);
                if (XmlHelper.DoesElementExist(node, "lineProperties"))
                    this.LineProperties.ReadProperties(XmlHelper.GetChildNode(node, "lineProperties"), flags);
            }
            catch(Exception)
            {
                // trap any exceptions
            }
        }

        /// <summary>
        /// Returns null when the node has no trendType element or names a type not listed below. A
        /// name that is not a TrendType member makes Enum.Parse throw; the parse ignores case, and
        /// this method does not catch the exception.
        /// </summary>
        internal static TrendBase CreateTrendFromXML(XmlNode node, TemplateFlags flags)
        {
            TrendBase trend = null;

            if (XmlHelper.DoesElementExist(node, "trendType"))
            {
                TrendType trendType = (TrendType)Enum.Parse(typeof(TrendType), XmlHelper.ReadElementString(node, "trendType"), true);
                // Each case builds its trend on the Y component with default parameters: degree 1
                // for the polynomial and a window of 3 for the moving averages. ReadProperties is
                // then called with the same node to load the stored settings.
                switch (trendType)
                {
                    case TrendType.Mean:
                        trend = new TrendMean(SeriesData.SeriesComponent.Y);
                        break;
                    case TrendType.MinMax:
                        trend = new TrendMinMax(SeriesData.SeriesComponent.Y);
                        break;
                    case TrendType.StandardDeviation:
                        trend = new TrendStandardDeviation(SeriesData.SeriesComponent.Y);
                        break;
                    case TrendType.VariableOrderPolynomial:
                        trend = new TrendVariableOrderPolynomial(SeriesData.SeriesComponent.Y, 1);
                        break;
                    case TrendType.Logarithmic:
                        trend = new TrendLogarithmic(SeriesData.SeriesComponent.Y);
                        break;
                    case TrendType.ExponentialOne:
                        trend = new TrendExponentialOne(SeriesData.SeriesComponent.Y);
                        break;
                    case TrendType.ExponentialTwo:
                        trend = new TrendExponentialTwo(SeriesData.SeriesComponent.Y);
                        break;
                    case TrendType.Power:
                        trend = new TrendPower(SeriesData.SeriesComponent.Y);
                        break;
                    case TrendType.InverseOne:
                        trend = new TrendInverseOne(SeriesData.SeriesComponent.Y);
                        break;
                    case TrendType.InverseTwo:
                        trend = new TrendInverseTwo(SeriesData.SeriesComponent.Y);
                        break;
                    case TrendType.InverseThree:
                        trend = new TrendInverseThree(SeriesData.SeriesComponent.Y);
                        break;
                    case TrendType.InverseFour:
                        trend = new TrendInverseFour(SeriesData.SeriesComponent.Y);
                        break;
                    case TrendType.InverseFive:
                        trend = new TrendInverseFive(SeriesData.SeriesComponent.Y);
                        break;
                    case TrendType.SplineFit:
                        trend = new TrendSplineFit(SeriesData.SeriesComponent.Y);
                        break;
                    case TrendType.MovingAverageBegPoint:
                        trend = new TrendMovingAvgBeg(SeriesData.SeriesComponent.Y, 3);
                        break;
                    case TrendType.MovingAverageMidPoint:
                        trend = new TrendMovingAvgMid(SeriesData.SeriesComponent.Y, 3);
                        break;
                    case TrendType.MovingAverageEndPoint:
                        trend = new TrendMovingAvgEnd(SeriesData.SeriesComponent.Y, 3);
                        break;
                }

                if (null != trend)
                    trend.ReadProperties(node, flags);
            }

            return trend;
        }
    }
}
