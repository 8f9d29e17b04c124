/*
 * Fits y = a + b·ln(x) with the linear polynomial regression. Before fitting, x is replaced by
 * ln(x) and every point with x ≤ 0 is dropped from both lists, so the fitted line's intercept and
 * slope are a and b directly.
 */
namespace SolvoTro.GSNet.Charting
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using SolvoTro.IxsaVex.Charting;
    using SeriesData = SolvoTro.IxsaVex.SeriesData;

    #region TrendLogarithmic
    public class TrendLogarithmic : TrendVariableOrderPolynomial
    {
        #region Class Properties
        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype
        {	
            get { return TrendType.Logarithmic; }
        }
        #endregion Class Properties

        #region Constructors
        public TrendLogarithmic(SeriesData.SeriesComponent seriesComp) : base(seriesComp, 1)
        {
        }
        #endregion Constructors

        #region Class Methods
		/// <summary>
		/// Requires fitted coefficients. For example, a = 1 and b = 2 at x = e gives 3. At x = 0
		/// the result is NaN explicitly, and for x &lt; 0 it is NaN because Math.Log returns NaN
		/// there.
		/// </summary>
		public override float GetYOf(float currentX)
		{
			float calcX = (float)currentX;
			float result = 0;

			double a = Coefficients[0];
			double b = Coefficients[1];
            if (calcX == 0)
            {
                result = float.NaN;
            }
            else
            {
                result =(float) (a + b * System.Math.Log(calcX));
            }
			return result;
		}
        public override void PreRegressionCalc(ref ArrayList x, ref ArrayList y, int degree)
        {
            base.PreRegressionCalc(ref x, ref y, degree);
            // Passing x in both positions transforms x and also removes the rejected entries from
            // x and y, keeping the two lists paired.
            Log(ref x, x, y);
        }
        #endregion Class Methods
    }
    #endregion
}
