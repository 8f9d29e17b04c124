/*
 * Vertical percent-stacked bars. For one point, GeneratePercentBarMarker turns this series' share,
 * and the share already stacked below it, into pixel heights from the axis zero. It then adds one
 * centre-labelled Marker2DBar for the slice.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{	
	/// <summary>
	/// Summary description for Marker2DBarStackedPercent.
	/// </summary>
	public class SeriesMarker2DBarStackedPercent: SeriesMarker2DBarStacked
	{
		public SeriesMarker2DBarStackedPercent(Grid grid, SeriesDrawing wrapper, Hashtable axisMap,
			int nthSeries, int totalSeries): base(grid,wrapper,axisMap, nthSeries, totalSeries)
		{
		}
		
		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
		}
		
		public virtual void GeneratePercentBarMarker(int dataPointOneBased, double seriesPercentage, double accumTotalPercent)
		{
			// A share of zero or less adds no marker.
			if(seriesPercentage <= 0)
				return;

			try
			{
				PointF drawingPoint = new PointF(0,0);
				RectangleF drawingRect = new RectangleF(0,0,0,0);

				double zeroValue;
				zeroValue = axisY.GetZeroValue();
				float yZeroPlane = axisY.TransformPoint(zeroValue);

				ArrayList markerLabelData = new ArrayList();

				float gapWidth = CalculateUsableGapWidth();
				float hwidth = -(gapWidth / 2);

				drawingRect.Width = gapWidth;
				drawingPoint.X = axisX.TransformPoint(dataPointOneBased);

				float yDataPointAxisV1 = axisY.TransformPoint(seriesPercentage);
				CreateMarkerLabel(seriesPercentage, seriesDrawing, axisY, markerLabelData);

				float dataPointTotalAxisV = axisY.TransformPoint(accumTotalPercent);

				float height1 = yZeroPlane - yDataPointAxisV1;
				float height2 = yZeroPlane - dataPointTotalAxisV;

				// The top of the slice, with the stack below and this share both measured up from
				// the zero plane. Example: zero at 300, 25% transforms to 250 (height1 50), 40%
				// stacked transforms to 220 (height2 80): Y = 300 - 80 - 50 = 170, and the slice
				// spans 170 to 220.
				drawingPoint.Y = yZeroPlane - height2 - height1;
				drawingRect.X = drawingPoint.X + hwidth;
				drawingRect.Y = drawingPoint.Y;
				drawingRect.Height = height1;
				Marker2DBar marker = new Marker2DBar(grid, seriesDrawing, axisX.GetSortedDataPoint(dataPointOneBased), drawingPoint,
					drawingRect, TextPainter.LabelPosition.Center, markerLabelData);
				markerList.Add(marker);				
			}
			catch(Exception)
			{
			}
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
	}	
}
