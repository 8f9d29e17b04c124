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
		/// Returns the screen point at the top of this series' segment in a vertical stack and sets
		/// yHeight to the segment's pixel height. dataPtAccumulation is the pixel height already
		/// stacked below by earlier series.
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

				// Zero, negative and hidden points get no position. They return the origin point
				// with yHeight 0, so they add nothing to the stack.
				if(yValueOrig > 0)
				{
					double yTransformedValue = yValueOrig - this.axisY.drawingOriginAdjustment;
					ptIndexLoc.X = this.axisX.TransformPoint(ptIndex);
					float yValue = this.axisY.TransformPoint(yTransformedValue);
					yHeight = yZeroValue - yValue;

					// Screen Y grows downward, so the top is the zero plane minus both heights.
					// Example: zero plane 300, 40 already stacked, height 60 gives Y = 200.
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

		/// <summary>
		/// Subclasses return true to mark themselves as the floating variant.
		/// </summary>
		protected virtual bool IsFloating()
		{
			return false;
		}
	}
}
