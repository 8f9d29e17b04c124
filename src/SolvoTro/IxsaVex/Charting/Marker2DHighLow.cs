/*
 * High-low marker whose Point is the high value, with optional open and close ticks. Paint draws a
 * vertical line from low to high, horizontal ticks at low and high, and the open and close ticks
 * when present. Each tick uses its own line style when that is enabled and the series marker line
 * otherwise. Hit testing and the image map use a rectangle from high to low whose width is the
 * widest tick width, at least 2.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Web.UI;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker2DHighLow : MarkerBase
	{
      private PointF pointLow;
      private PointF pointOpen;
      private PointF pointClose;

      private bool hasOpen;
      private bool hasClose;

      private RectangleF rectHitTest = new RectangleF();

      public Marker2DHighLow(Grid grid, SeriesDrawing wrapper, int dataPointIndex, PointF high, PointF low, PointF open, PointF close, bool hasOpenComp, bool hasCloseComp, TextPainter.LabelPosition pos, ArrayList markerLabelData) : base(grid, wrapper, dataPointIndex, high, pos, markerLabelData)
      {
         pointLow = low;
         pointOpen = open;
         pointClose = close;

         hasOpen = hasOpenComp;
         hasClose = hasCloseComp;
         
         // The hit width is the largest of 2 and the four tick widths: widths 3, 5, 4 and 6 give
         // 6, so the rectangle spans high.X − 3 to high.X + 3.
         int tickWidth = 2;

      tickWidth = Math.Max(tickWidth, wrapper.TickWidthHigh);
      tickWidth = Math.Max(tickWidth, wrapper.TickWidthLow);
      tickWidth = Math.Max(tickWidth, wrapper.TickWidthOpen);
      tickWidth = Math.Max(tickWidth, wrapper.TickWidthClose);
         
         // tickWidth is an int, so halving it truncates: a width of 5 offsets X by 2, not 2.5.
         rectHitTest.X = high.X - tickWidth/2;
         rectHitTest.Y = high.Y;
         rectHitTest.Width = tickWidth;
         rectHitTest.Height = low.Y - high.Y;
      }

      public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
         try
			{
				Line line = seriesDrawing.MarkerLine;

				if (seriesDrawing.IsDataPointVisible(DataPoint)) 
				{
					// Paint the middle line
					line.PaintLine(e, pointLow, Point);

					// Paint the low indicator
					PointF left = new PointF();
					PointF right = new PointF();

					// Low and high ticks reach TickWidth to both sides, so the drawn tick is twice
					// that wide: a high at X 100 with TickWidthHigh 4 spans 96 to 104.
					left.X = pointLow.X - seriesDrawing.TickWidthLow;
					left.Y = pointLow.Y;
					right.X = pointLow.X + seriesDrawing.TickWidthLow;
					right.Y = pointLow.Y;

					if (seriesDrawing.MarkerHighLow.MarkerLowLineEnabled) 
					{
						seriesDrawing.MarkerHighLow.MarkerLowLine.PaintLine(e, left, right);
					} 
					else 
					{
						line.PaintLine(e, left, right);
					}

					// Paint the high indicator
					left.X = Point.X - seriesDrawing.TickWidthHigh;
					left.Y = Point.Y;
					right.X = Point.X + seriesDrawing.TickWidthHigh;
					right.Y = Point.Y;

					if (seriesDrawing.MarkerHighLow.MarkerHighLineEnabled) 
					{
						seriesDrawing.MarkerHighLow.MarkerHighLine.PaintLine(e, left, right);
					} 
					else 
					{
						line.PaintLine(e, left, right);
					}
                  
					// The same left and right points are reused for every tick, so each block sets
					// all four coordinates before painting.
					if (hasOpen) 
					{
						// The open tick points only left of the point, from X minus TickWidthOpen
						// to X.
						left.X = pointOpen.X - seriesDrawing.TickWidthOpen;
						left.Y = pointOpen.Y;
						right.X = pointOpen.X;
						right.Y = pointOpen.Y;

						if (seriesDrawing.MarkerHighLow.MarkerOpenLineEnabled) 
						{
							seriesDrawing.MarkerHighLow.MarkerOpenLine.PaintLine(e, left, right);
						} 
						else 
						{
							line.PaintLine(e, left, right);
						}
                  }
                  
					if (hasClose) 
					{
						// The close tick points only right, from X to X plus TickWidthClose,
						// mirroring the open tick.
						left.X = pointClose.X;
						left.Y = pointClose.Y;
						right.X = pointClose.X + seriesDrawing.TickWidthClose;
						right.Y = pointClose.Y;

						if (seriesDrawing.MarkerHighLow.MarkerCloseLineEnabled) 
						{
							seriesDrawing.MarkerHighLow.MarkerCloseLine.PaintLine(e, left, right);
						} 
						else 
						{
							line.PaintLine(e, left, right);
						}
					}
				}
			}
			catch(Exception)
			{
			}
		}

      public override bool IsPointInObject(Point p) 
      {
         bool inObject = false;
         
         if (seriesDrawing.IsDataPointVisible(DataPoint)) 
         {
            inObject = rectHitTest.Contains(p);
         }
         
         return inObject;
      }

      public override void WriteImageMapInfo(HtmlTextWriter output) 
      {
			if (seriesDrawing != null && seriesDrawing.IsDataPointVisible(DataPoint)) 
			{
				Rectangle rect = new Rectangle((int)rectHitTest.X, (int)rectHitTest.Y, (int)rectHitTest.Width, (int)rectHitTest.Height);
				WriteImageMapRect(grid, output, rect, GetUrl(DataPoint), GetMarkerToolTip(DataPoint), GetExtraString(DataPoint));
			}
      }
	}
}
