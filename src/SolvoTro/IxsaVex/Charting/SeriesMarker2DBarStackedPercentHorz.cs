/*
 * Horizontal percent-stacked bars: the same slice layout as the vertical base, turned so that
 * shares grow rightward along X from the zero plane while the category position gives Y. Unlike
 * the base, the raw share itself becomes the label data, and the marker is keyed by
 * dataPointOneBased rather than the sorted index.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{	
	/// <summary>
	/// Summary description for Marker2DBarStackedPercentHorz.
	/// </summary>
	public class SeriesMarker2DBarStackedPercentHorz : SeriesMarker2DBarStackedPercent
	{
		public SeriesMarker2DBarStackedPercentHorz(Grid grid, SeriesDrawing wrapper, Hashtable axisMap,
			int nthSeries, int totalSeries): base(grid,wrapper,axisMap, nthSeries, totalSeries)
		{
		}
		
		public override void GenerateDrawingObjects(int startDataPoint, int endDataPoint)
		{
		}
		
		public override void GeneratePercentBarMarker(int dataPointOneBased, double seriesPercentage, double accumTotalPercent)
		{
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

				drawingRect.Height = gapWidth;
				drawingPoint.Y = axisX.TransformPoint(dataPointOneBased);

				float yDataPointAxisV1 = axisY.TransformPoint(seriesPercentage);
				
				markerLabelData.Add(seriesPercentage);
				
				float dataPointTotalAxisV = axisY.TransformPoint(accumTotalPercent);


				float height1 = yDataPointAxisV1 - yZeroPlane;
				float height2 = dataPointTotalAxisV - yZeroPlane;
				
				// The right end of the slice; the rectangle starts height1 to the left of it.
				// Example: zero at 40, 25% transforms to 90 (height1 50), 40% transforms to 120
				// (height2 80): X = 40 + 80 + 50 = 170, and the slice spans 120 to 170.
				drawingPoint.X = yZeroPlane + height2 + height1;
				drawingRect.Y = drawingPoint.Y + hwidth;
				drawingRect.X = drawingPoint.X - height1;
				drawingRect.Width = height1;
				Marker2DBar marker = new Marker2DBar(grid, seriesDrawing, dataPointOneBased, drawingPoint,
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
