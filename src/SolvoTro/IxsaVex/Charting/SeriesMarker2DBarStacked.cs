/*
 * Vertical stacked bars. GenerateStackedDrawingObjects is given one running pixel total per point
 * in range and asks GenerateDrawingPoint where this series' bar sits on top of that total. It adds
 * a Marker2DBar when the bar has height, then raises the total for the next series. Paint passes
 * to the base and swallows any exception, and IsFloating is the hook that the floating subclasses
 * turn to true.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;
using SeriesComponent = SolvoTro.IxsaVex.SeriesData.SeriesComponent;

namespace SolvoTro.IxsaVex.Charting
{	
	/// <summary>
	/// Summary description for Marker2DBarStacked.
	/// </summary>
	public class SeriesMarker2DBarStacked: SeriesMarker2DBar
	{
		public SeriesMarker2DBarStacked(Grid grid, SeriesDrawing wrapper, Hashtable axisMap,
			int nthSeries, int totalSeries): base(grid,wrapper,axisMap, nthSeries, totalSeries)
		{		
		}

		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
		}

		/// <summary>
		/// Stacks this series' bars on the bars of the series before it: one bar per point, as
		/// wide as the usable gap, from the top of the stack below up by the point's height,
		/// which is then added to stackPixelValues.
		/// </summary>
		internal void GenerateStackedDrawingObjects(float[] stackPixelValues, int startDataPoint, int endDataPoint)
		{
			try
			{
				int startAt, endAt, totalPoints;
				CalcDataPointRange(startDataPoint, endDataPoint, out startAt, out endAt, out totalPoints);
				float usableGapWidth = CalculateUsableGapWidth();
				// stackPixelValues is indexed from the start of the range, not by point index, and
				// the loop stops at the shorter of the range and the array.
				for (int i = 0; i < totalPoints && i < stackPixelValues.Length; i++)
				{
					ArrayList markerLabelData = new ArrayList();
					float yHeight;
					PointF ptDraw = GenerateDrawingPoint(startAt + i, markerLabelData, stackPixelValues[i], out yHeight);
					if (yHeight > 0)
					{
						RectangleF barRect = new RectangleF(ptDraw.X - usableGapWidth / 2f, ptDraw.Y, usableGapWidth, yHeight);
						markerList.Add(new Marker2DBar(grid, seriesDrawing, axisX.GetSortedDataPoint(startAt + i), ptDraw,
							barRect, TextPainter.LabelPosition.Top, markerLabelData));
					}
					// This is added even when yHeight is 0, so a skipped point leaves the total
					// unchanged.
					stackPixelValues[i] += yHeight;
				}
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Returns the top of the bar and gives its pixel height, with pixels counted upward from
		/// the zero line. Example: zero at 200, value transforms to 150, 30 pixels stacked below:
		/// yHeight = 50 and Y = 200 - 30 - 50 = 120, so the bar spans 120 to 170.
		/// </summary>
		protected override PointF GenerateDrawingPoint(int ptIndex, ArrayList markerLabelData, 
			float dataPtAccumulation, out float yHeight)
		{
			PointF ptIndexLoc = new PointF();
			yHeight = 0;
			try
			{
				float yZeroValue = this.GenerateYZeroValue();
				double yValueOrig = 0;
				if (this.seriesDrawing.IsDataPointVisible(this.axisX.GetSortedDataPoint(ptIndex)))
				{
					yValueOrig = this.seriesDrawing.GetSeries().GetValue(SeriesComponent.Y, this.axisX.GetSortedDataPoint(ptIndex));
					this.CreateMarkerLabel(yValueOrig, this.seriesDrawing, this.axisY,  markerLabelData);
				}

				if(yValueOrig > 0)
				{
					double yTransformedValue = yValueOrig - this.axisY.drawingOriginAdjustment;
					ptIndexLoc.X = this.axisX.TransformPoint(ptIndex);
					float yValue = this.axisY.TransformPoint(yTransformedValue);
					yHeight = yZeroValue - yValue;

					ptIndexLoc.Y = yZeroValue - dataPtAccumulation - yHeight;
				}

			}
			catch(Exception)
			{
			}
			return ptIndexLoc;
		}

		public override void Paint(PaintEventArgs e)
		{
			try
			{
				base.Paint(e);
			}
			catch(Exception)
			{
			}
		}	

		protected virtual bool IsFloating()
		{
			return false;
		}
	}
}
