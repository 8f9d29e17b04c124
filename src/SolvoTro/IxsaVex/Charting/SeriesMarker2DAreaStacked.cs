/*
 * Stacks area series on one another through a shared stackPixelValues array that each series
 * updates in place. For every point the array holds how many pixels the earlier series already
 * occupy. The series draws its point above that total, takes the previous total as its area's
 * bottom edge, and adds its own height for the next series. SetAreaPoints joins the top and bottom
 * edges into one polygon. GenerateDrawingObjects is empty in these classes, so markers come only
 * from GenerateStackedDrawingObjects or, for the percent variant, GeneratePercentAreaMarker, which
 * works from precomputed shares. The floating variant differs only in IsFloating returning true.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// This set of classes focus on x/y series that aren't distance dependent but just
	/// a straight on y=f(x) function. 
	/// </summary>
	public class SeriesMarker2DAreaStacked : SeriesMarker2DArea
	{
		#region Member Variables
		internal int seriesNumber;	// sequential from 1 to seriesTotal
		internal int seriesTotal;
		#endregion

		#region Constructor
		public SeriesMarker2DAreaStacked(Grid grid, SeriesDrawing wrapper, Hashtable axisMap, int nthSeries, int totalSeries):base(grid, wrapper, axisMap)
		{
			this.seriesNumber = nthSeries;
			this.seriesTotal = totalSeries;
		}
        #endregion

        /// <summary>
        /// Stacks this series on the ones before it: each point sits stackPixelValues[i] pixels
        /// above the zero line, the area lies between the previous top and this one, and the
        /// point's height is added to stackPixelValues for the next series.
        /// </summary>
        internal void GenerateStackedDrawingObjects(float[] stackPixelValues, int startDataPoint, int endDataPoint)
        {
            try
            {
                int startAt, endAt, totalPoints;
                CalcDataPointRange(startDataPoint, endDataPoint, out startAt, out endAt, out totalPoints);
                float yZeroPoint = GenerateYZeroValue();
                ArrayList topPoints = new ArrayList();
                ArrayList bottomPoints = new ArrayList();
                // The loop stops at the shorter of the point range and the stack array, so points
                // beyond the array's length are not drawn.
                for (int i = 0; i < totalPoints && i < stackPixelValues.Length; i++)
                {
                    ArrayList markerLabelData = new ArrayList();
                    float yHeight;
                    // Example: zero line at 200, 30 pixels already stacked, and a value
                    // transforming to 150 gives yHeight 50, a point at Y 120 and a base at Y 170.
                    PointF pt = GenerateDrawingPoint(startAt + i, markerLabelData, stackPixelValues[i], out yHeight);
                    AddStackedPoint(pt, yZeroPoint - stackPixelValues[i], yHeight, startAt + i, markerLabelData, topPoints, bottomPoints);
                    // The stack grows only after AddStackedPoint has used the old total as this
                    // series' base; the next series then sees 80 in the example.
                    stackPixelValues[i] += yHeight;
                }
                SetAreaPoints(topPoints, bottomPoints, yZeroPoint);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>The stacked point, its base on the stack below and its marker.</summary>
        protected void AddStackedPoint(PointF pt, float yBase, float yHeight, int ptIndex, ArrayList markerLabelData,
            ArrayList topPoints, ArrayList bottomPoints)
        {
            // The bottom point keeps the top point's X, so the bottom edge reversed by
            // SetAreaPoints lines up vertex for vertex.
            topPoints.Add(pt);
            bottomPoints.Add(new PointF(pt.X, yBase));
            // The label anchor pt.Y + yHeight / 2 lies midway between this series' top and its
            // base.
            markerList.Add(new Marker2DArea(grid, seriesDrawing, axisX.GetSortedDataPoint(ptIndex), pt,
                TextPainter.LabelPosition.Top, markerLabelData, pt.Y + yHeight / 2f));
        }

        #region Pure virtual overrides
        /// <summary>
        /// Empty on purpose, so the general generation pass adds nothing here; the stacked
        /// generators do all the work.
        /// </summary>
        public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
        {
        }

        protected override PointF GenerateDrawingPoint(int ptIndex, ArrayList markerLabelData, float dataPtAccumulation, out float yHeight)
        {
            PointF dataPt;
            dataPt = new PointF();
            yHeight = 0;
            try
            {
                float yZeroPoint = GenerateYZeroValue();
                // X always comes from the point index here, whatever the X axis mode.
                dataPt.X = axisX.TransformPoint(ptIndex);
                double val = 0;
                if (seriesDrawing.IsDataPointVisible(axisX.GetSortedDataPoint(ptIndex)))
                {
                    val = seriesDrawing.GetSeries().GetValue(SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, axisX.GetSortedDataPoint(ptIndex));
                }
                double ptYSource = val;
                double ptY = ptYSource - axisY.drawingOriginAdjustment;
                // Values below the origin adjustment are clamped to 0 before transforming, so they
                // add no height to the stack.
                if (ptY < 0)
                {
                    ptY = 0;
                }
                double ptYTrans = axisY.TransformPoint(ptY);
                // The label uses the raw value, not the clamped one.
                CreateMarkerLabel(ptYSource, this.seriesDrawing, axisY, markerLabelData);
                // Height is the pixel distance from the zero line up to the value; the running
                // total then lifts the point by dataPtAccumulation.
                yHeight = (float)(yZeroPoint - ptYTrans);
                dataPt.Y = yZeroPoint - dataPtAccumulation - yHeight;
            }
            catch (Exception)
            {
            }
            return dataPt;
        }

        public override void Paint(PaintEventArgs e)
		{
			try
			{
				base.Paint(e);
			}
			catch (Exception)
			{
			}
		}
        #endregion
        #region Methods to be overriden in subclasses

        virtual protected bool IsFloating()
        {
            return false;
        }
        #endregion
    }


	/// <summary>
	/// Stacked area markers whose IsFloating() returns true.
	/// </summary>
	public class SeriesMarker2DAreaStackedFloating : SeriesMarker2DAreaStacked
	{
        #region Constructor
        public SeriesMarker2DAreaStackedFloating(Grid grid, SeriesDrawing wrapper, Hashtable axisMap, int nthSeries, int totalSeries)
            : base(grid, wrapper, axisMap, nthSeries, totalSeries)
        {
        }
        #endregion
        #region Interface Methods
		public override void Paint(PaintEventArgs e)
		{
			try
			{
				base.Paint(e);
			}
			catch (Exception)
			{
			}
		}

        protected override bool IsFloating()
        {
            return true;
        }
		#endregion
	}

    /// <summary>
    /// Percent stacked area markers.
    /// </summary>
    public class SeriesMarker2DAreaStackedPercent : SeriesMarker2DAreaStacked
    {
        #region Constructor
        public SeriesMarker2DAreaStackedPercent(Grid grid, SeriesDrawing wrapper, Hashtable axisMap, int nthSeries, int totalSeries)
            : base(grid, wrapper, axisMap, nthSeries, totalSeries)
        {
        }
        #endregion

        #region Interface Methods
        public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
        {
        }

        /// <summary>
        /// Stacks this series' share of each data point (percentRow, 0 to 100) on the shares of the
        /// series before it, in pixels of the Y axis.
        /// </summary>
        internal void GeneratePercentAreaMarker(double[] percentRow, float[] stackPixelValues, int startDataPoint, int endDataPoint)
        {
            try
            {
                int startAt, endAt, totalPoints;
                CalcDataPointRange(startDataPoint, endDataPoint, out startAt, out endAt, out totalPoints);
                float yZeroPoint = GenerateYZeroValue();
                ArrayList topPoints = new ArrayList();
                ArrayList bottomPoints = new ArrayList();
                for (int i = 0; i < totalPoints && i < stackPixelValues.Length && i < percentRow.Length; i++)
                {
                    ArrayList markerLabelData = new ArrayList();
                    // The label shows the series' share, not its raw data value.
                    CreateMarkerLabel(percentRow[i], seriesDrawing, axisY, markerLabelData);
                    // The share is transformed on the Y axis just like a value. Example: zero line
                    // at 200 and a share of 25 transforming to 150 give a height of 50.
                    float yHeight = yZeroPoint - axisY.TransformPoint(percentRow[i] - axisY.drawingOriginAdjustment);
                    PointF pt = new PointF(axisX.TransformPoint(startAt + i), yZeroPoint - stackPixelValues[i] - yHeight);
                    AddStackedPoint(pt, yZeroPoint - stackPixelValues[i], yHeight, startAt + i, markerLabelData, topPoints, bottomPoints);
                    stackPixelValues[i] += yHeight;
                }
                SetAreaPoints(topPoints, bottomPoints, yZeroPoint);
            }
            catch (Exception)
            {
            }
        }


        public override void Paint(PaintEventArgs e)
        {
            try
            {
                base.Paint(e);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
