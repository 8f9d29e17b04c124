/*
 * Computes and draws a series' statistical trend lines. Each trend's RecalcTrend gathers the
 * visible points through GetPoints, shifted by the axes' drawing origin adjustments. It stores its
 * result for painting: horizontal levels or polylines for the value-line trends, or coefficients
 * for the polynomial family, whose normal equations LeastSquares solves. GenerateDrawingObjects
 * puts a visual in the drawing list, and that visual's Paint maps the stored values through the
 * axes' TransformPoint into drawing coordinates. The power trend is a degree-1 polynomial fitted
 * on logarithms, with the intercept turned back by Math.Exp.
 */
namespace SolvoTro.GSNet.Charting
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using SolvoTro.IxsaVex.Charting;
    using SeriesData = SolvoTro.IxsaVex.SeriesData;

    // The trends that TrendBase.CreateTrendFromXML makes and that are not in the polynomial
    // family, the visual of the polynomial family and its least squares solver. Written from
    // their callers. Every trend works on the visible points of its series, with the values
    // moved by the axes' drawing origin adjustments as the polynomial trends are.

    public partial class TrendVariableOrderPolynomial
    {
        /// <summary>
        /// Fits y = f[0] + f[1]*x + ... + f[degree]*x^degree to the n points packed in indata (the
        /// n x values, then the n y values) by solving the normal equations. success is false when
        /// they are singular.
        /// </summary>
        private static double[] LeastSquares(int degree, double[] indata, int n, ref bool success)
        {
            // One unknown per coefficient, 0 to degree; the extra column holds the right-hand
            // side, forming the augmented matrix.
            int size = degree + 1;
            double[,] a = new double[size, size + 1];
            // Sums the normal equations: entry (row, col) becomes the sum of x^(row+col) and the
            // last column the sum of y*x^row. For degree 1 and the points (0,1) and (1,3) this
            // gives the rows [2, 1 | 4] and [1, 1 | 3].
            for (int i = 0; i < n; i++)
            {
                double x = indata[i];
                double y = indata[n + i];
                for (int row = 0; row < size; row++)
                {
                    for (int col = 0; col < size; col++)
                        a[row, col] += Math.Pow(x, row + col);
                    a[row, size] += y * Math.Pow(x, row);
                }
            }

            // Gauss-Jordan elimination with partial pivoting. Each column takes the row with the
            // largest absolute entry among the rows not yet used, which keeps division by the
            // pivot from magnifying rounding error.
            for (int col = 0; col < size; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < size; row++)
                    if (Math.Abs(a[row, col]) > Math.Abs(a[pivot, col]))
                        pivot = row;
                // A pivot this close to zero is treated as a singular system, as when every point
                // shares one x value and no unique curve exists.
                if (Math.Abs(a[pivot, col]) < 1e-12)
                {
                    success = false;
                    return null;
                }
                for (int k = 0; k <= size; k++)
                {
                    double t = a[col, k]; a[col, k] = a[pivot, k]; a[pivot, k] = t;
                }
                // Clears the column from every other row, above and below, so the matrix ends
                // diagonal. Starting k at col is enough, because the pivot row is already zero to
                // the left of the diagonal.
                for (int row = 0; row < size; row++)
                {
                    if (row == col)
                        continue;
                    double factor = a[row, col] / a[col, col];
                    for (int k = col; k <= size; k++)
                        a[row, k] -= factor * a[col, k];
                }
            }

            double[] f = new double[size];
            // With a diagonal matrix, each coefficient is its right-hand side over its diagonal
            // entry. The example above ends as [2, 0 | 2] and [0, 0.5 | 1], so f = [1, 2], the
            // line y = 1 + 2x.
            for (int i = 0; i < size; i++)
                f[i] = a[i, size] / a[i, i];
            success = true;
            return f;
        }
    }

    /// <summary>The curve of a polynomial-family trend, across the X axis' range.</summary>
    public class TrendVisualVariableOrderPolynomial : TrendVisualBase
    {
        /// <summary>
        /// The curve is sampled at steps + 1 evenly spaced x values, both ends included, so 100
        /// gives 101 samples and 100 segments.
        /// </summary>
        private const int steps = 100;

        public TrendVisualVariableOrderPolynomial(TrendVariableOrderPolynomial trendObj, AxisX xAxis, AxisY yAxis)
            : base(trendObj, xAxis, yAxis)
        {
        }

        public override void Paint(PaintEventArgs e)
        {
            // Any exception ends this trend's painting without reaching the caller.
            try
            {
                TrendVariableOrderPolynomial polynomial = (TrendVariableOrderPolynomial)trend;
                // Nothing is drawn until the trend has coefficients.
                if (polynomial.Coefficients == null)
                    return;
                // The axis range is moved into the same adjusted values the fit used, so the x
                // passed to GetYOf is on the fit's scale.
                double min = axisX.GetActiveMinValue() - axisX.drawingOriginAdjustment;
                double max = axisX.GetActiveMaxValue() - axisX.drawingOriginAdjustment;
                ArrayList points = new ArrayList();
                for (int i = 0; i <= steps; i++)
                {
                    float x = (float)(min + (max - min) * i / steps);
                    float y = polynomial.GetYOf(x);
                    // Samples with no finite value are left out, such as a power trend with a
                    // fractional exponent at a negative x. The drawn segments then join the
                    // nearest kept samples.
                    if (float.IsNaN(y) || float.IsInfinity(y))
                        continue;
                    points.Add(new PointF(axisX.TransformPoint(x), axisY.TransformPoint(y)));
                }
                for (int i = 1; i < points.Count; i++)
                    trend.LineProperties.PaintLine(e, (PointF)points[i - 1], (PointF)points[i]);
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// A trend drawn as lines through value points it has worked out: polylines of (x, y) values,
    /// or one horizontal line per value across the X axis.
    /// </summary>
    public abstract class TrendValueLines : TrendBase
    {
        /// <summary>
        /// Each entry is one polyline in adjusted values, mapped to drawing coordinates only at
        /// paint time.
        /// </summary>
        internal ArrayList polylines = new ArrayList();   // of PointF[] in (adjusted) values
        /// <summary>
        /// Each entry is a y value in adjusted values, drawn as a line across the whole X axis.
        /// </summary>
        internal ArrayList levels = new ArrayList();      // of double: horizontal lines
        /// <summary>
        /// TrendSplineFit sets this so that the visual draws a curve through the points instead of
        /// straight segments.
        /// </summary>
        internal bool smooth = false;

        protected TrendValueLines(SeriesData.SeriesComponent seriesComp) : base(seriesComp)
        {
        }

        /// <summary>The visible points of the range, x and y moved by the adjustments.</summary>
        protected void GetPoints(int startDataPoint, int endDataPoint, ArrayList xs, ArrayList ys)
        {
            // Hidden points are skipped, and each visible point adds one entry to both lists, so
            // xs and ys stay paired by index. The end index is inclusive.
            SeriesData.Series series = seriesDrawing.GetSeries();
            for (int i = startDataPoint; i <= endDataPoint; i++)
            {
                if (!seriesDrawing.IsDataPointVisible(i))
                    continue;
                xs.Add(series.GetValue(SeriesData.SeriesComponent.X, i) - xAxisAdjustment);
                ys.Add(series.GetValue(seriesComponent, i) - yAxisAdjustment);
            }
        }

        protected static double Mean(ArrayList values)
        {
            double sum = 0;
            foreach (double v in values)
                sum += v;
            // An empty list gives 0 instead of dividing by zero.
            return values.Count == 0 ? 0 : sum / values.Count;
        }

        public override void GenerateDrawingObjects(ArrayList visObjList, AxisX xAxis, AxisY yAxis)
        {
            // Inserted at the front of the list rather than appended.
            visObjList.Insert(0, new TrendVisualValueLines(this, xAxis, yAxis));
        }
    }

    /// <summary>Draws a TrendValueLines trend.</summary>
    public class TrendVisualValueLines : TrendVisualBase
    {
        public TrendVisualValueLines(TrendValueLines trendObj, AxisX xAxis, AxisY yAxis) : base(trendObj, xAxis, yAxis)
        {
        }

        public override void Paint(PaintEventArgs e)
        {
            try
            {
                TrendValueLines lines = (TrendValueLines)trend;
                // The levels span the X axis' world extent, which is already in drawing
                // coordinates, so only y needs transforming.
                float x1 = axisX.GetMinWorldExtent();
                float x2 = axisX.GetMaxWorldExtent();
                foreach (double level in lines.levels)
                {
                    float y = axisY.TransformPoint(level);
                    trend.LineProperties.PaintLine(e, new PointF(x1, y), new PointF(x2, y));
                }
                foreach (PointF[] values in lines.polylines)
                {
                    // A polyline needs two points to draw anything. A moving average with fewer
                    // points than its period leaves an empty array here.
                    if (values.Length < 2)
                        continue;
                    PointF[] points = new PointF[values.Length];
                    for (int i = 0; i < values.Length; i++)
                        points[i] = new PointF(axisX.TransformPoint(values[i].X), axisY.TransformPoint(values[i].Y));
                    // DrawCurve draws a cardinal spline through all the points, with a pen built
                    // from the line's colour and thickness. The straight path paints each segment
                    // through PaintLine.
                    if (lines.smooth)
                    {
                        using (Pen pen = new Pen(trend.LineProperties.Color, trend.LineProperties.Thickness))
                            e.Graphics.DrawCurve(pen, points);
                    }
                    else
                    {
                        for (int i = 1; i < points.Length; i++)
                            trend.LineProperties.PaintLine(e, points[i - 1], points[i]);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>A horizontal line at the mean of the values.</summary>
    public class TrendMean : TrendValueLines
    {
        public TrendMean(SeriesData.SeriesComponent seriesComp) : base(seriesComp) { }

        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype { get { return TrendType.Mean; } }

        protected override void RecalcTrend(int startDataPoint, int endDataPoint)
        {
            ArrayList xs = new ArrayList(), ys = new ArrayList();
            GetPoints(startDataPoint, endDataPoint, xs, ys);
            // Cleared first, so a range with no visible points draws nothing rather than an
            // earlier mean.
            levels.Clear();
            if (ys.Count > 0)
                levels.Add(Mean(ys));
        }
    }

    /// <summary>Horizontal lines at the smallest and the largest value.</summary>
    public class TrendMinMax : TrendValueLines
    {
        public TrendMinMax(SeriesData.SeriesComponent seriesComp) : base(seriesComp) { }

        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype { get { return TrendType.MinMax; } }

        protected override void RecalcTrend(int startDataPoint, int endDataPoint)
        {
            ArrayList xs = new ArrayList(), ys = new ArrayList();
            GetPoints(startDataPoint, endDataPoint, xs, ys);
            levels.Clear();
            if (ys.Count == 0)
                return;
            // Starting from the extreme doubles lets the first value set both ends. A single value
            // gives two equal levels.
            double min = double.MaxValue, max = double.MinValue;
            foreach (double v in ys)
            {
                min = Math.Min(min, v);
                max = Math.Max(max, v);
            }
            levels.Add(min);
            levels.Add(max);
        }
    }

    /// <summary>Horizontal lines one standard deviation above and below the mean.</summary>
    public class TrendStandardDeviation : TrendValueLines
    {
        public TrendStandardDeviation(SeriesData.SeriesComponent seriesComp) : base(seriesComp) { }

        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype { get { return TrendType.StandardDeviation; } }

        protected override void RecalcTrend(int startDataPoint, int endDataPoint)
        {
            ArrayList xs = new ArrayList(), ys = new ArrayList();
            GetPoints(startDataPoint, endDataPoint, xs, ys);
            levels.Clear();
            if (ys.Count == 0)
                return;
            double mean = Mean(ys);
            double sum = 0;
            foreach (double v in ys)
                sum += (v - mean) * (v - mean);
            // Divides by the count, not the count minus one. The values 2 and 4 give mean 3,
            // deviation 1 and levels at 2 and 4.
            double deviation = Math.Sqrt(sum / ys.Count);
            levels.Add(mean - deviation);
            levels.Add(mean + deviation);
        }
    }

    /// <summary>A smooth curve through the points.</summary>
    public class TrendSplineFit : TrendValueLines
    {
        /// <summary>
        /// smooth makes the visual draw the points as a curve.
        /// </summary>
        public TrendSplineFit(SeriesData.SeriesComponent seriesComp) : base(seriesComp) { smooth = true; }

        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype { get { return TrendType.SplineFit; } }

        protected override void RecalcTrend(int startDataPoint, int endDataPoint)
        {
            ArrayList xs = new ArrayList(), ys = new ArrayList();
            GetPoints(startDataPoint, endDataPoint, xs, ys);
            polylines.Clear();
            // The boxed doubles are unboxed, then narrowed to float for PointF.
            PointF[] points = new PointF[xs.Count];
            for (int i = 0; i < xs.Count; i++)
                points[i] = new PointF((float)(double)xs[i], (float)(double)ys[i]);
            polylines.Add(points);
        }
    }

    /// <summary>
    /// The average of each window of points, placed at the window's first point (Beg), its middle
    /// point (Mid) or its last point (End).
    /// </summary>
    public abstract class TrendMovingAvg : TrendValueLines
    {
        protected int period;

        protected TrendMovingAvg(SeriesData.SeriesComponent seriesComp, int period) : base(seriesComp)
        {
            // At least one point per window, which also keeps the division by period from being a
            // division by zero.
            this.period = Math.Max(1, period);
        }

        /// <summary>Where in the window the average is placed: 0 first point, period-1 last.</summary>
        protected abstract int GetPlacement();

        protected override void RecalcTrend(int startDataPoint, int endDataPoint)
        {
            ArrayList xs = new ArrayList(), ys = new ArrayList();
            GetPoints(startDataPoint, endDataPoint, xs, ys);
            polylines.Clear();
            ArrayList points = new ArrayList();
            // One average per full window. For example, 5 points with period 3 give windows
            // starting at 0, 1 and 2, so 3 averages; fewer points than the period give an empty
            // polyline.
            for (int first = 0; first + period <= ys.Count; first++)
            {
                double sum = 0;
                for (int k = first; k < first + period; k++)
                    sum += (double)ys[k];
                // The average is placed at the x of one of the window's own points, chosen by
                // GetPlacement. With period 3 and Mid, the window covering points 0 to 2 is placed
                // at point 1.
                points.Add(new PointF((float)(double)xs[first + GetPlacement()], (float)(sum / period)));
            }
            polylines.Add((PointF[])points.ToArray(typeof(PointF)));
        }
    }

    public class TrendMovingAvgBeg : TrendMovingAvg
    {
        public TrendMovingAvgBeg(SeriesData.SeriesComponent seriesComp, int period) : base(seriesComp, period) { }

        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype { get { return TrendType.MovingAverageBegPoint; } }

        protected override int GetPlacement() { return 0; }
    }

    public class TrendMovingAvgMid : TrendMovingAvg
    {
        public TrendMovingAvgMid(SeriesData.SeriesComponent seriesComp, int period) : base(seriesComp, period) { }

        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype { get { return TrendType.MovingAverageMidPoint; } }

        /// <summary>
        /// Integer division: with period 4 the average sits at the window's third point, index 2.
        /// </summary>
        protected override int GetPlacement() { return period / 2; }
    }

    public class TrendMovingAvgEnd : TrendMovingAvg
    {
        public TrendMovingAvgEnd(SeriesData.SeriesComponent seriesComp, int period) : base(seriesComp, period) { }

        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype { get { return TrendType.MovingAverageEndPoint; } }

        protected override int GetPlacement() { return period - 1; }
    }

    /// <summary>y = a*x^b, fitted as ln y = ln a + b*ln x; points with x or y &lt;= 0 are dropped.</summary>
    public class TrendPower : TrendVariableOrderPolynomial
    {
        public TrendPower(SeriesData.SeriesComponent seriesComp) : base(seriesComp, 1) { }

        [ReadOnlyAttribute(true)]
        public override TrendType Trendtype { get { return TrendType.Power; } }

        public override float GetYOf(float currentX)
        {
            // After PostRegressionCalc, Coefficients[0] is a and Coefficients[1] is b.
            return (float)(Coefficients[0] * Math.Pow(currentX, Coefficients[1]));
        }

        public override void PreRegressionCalc(ref ArrayList x, ref ArrayList y, int degree)
        {
            // The base preparation runs first; then both lists go through Log, so the degree-1 fit
            // works on logarithms and yields ln a and b.
            base.PreRegressionCalc(ref x, ref y, degree);
            Log(ref x, x, y);
            Log(ref y, x, y);
        }

        public override void PostRegressionCalc(ref double[] coeffecientArray)
        {
            // The fit returns ln a as the intercept, and Exp turns it back into a; for example
            // 0.693 becomes about 2. b is already the exponent.
            coeffecientArray[0] = Math.Exp(coeffecientArray[0]);
        }
    }
}
