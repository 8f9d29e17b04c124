/*
 * Candlestick marker whose Point is the high value. Paint draws a wick from low to high, then a
 * box between open and close coloured by direction, then the box outline. Hit testing and the
 * image map use the whole high-to-low span at the box width, not the box alone.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Web.UI;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
   public class Marker2DCandleStick : MarkerBase
   {
      private PointF pointLow;
      private PointF pointOpen;
      private PointF pointClose;

      private RectangleF rectBox = new RectangleF();
      private RectangleF rectHitTest = new RectangleF();

      public Marker2DCandleStick(Grid grid, SeriesDrawing wrapper, int dataPointIndex, PointF high, PointF low, PointF open, PointF close, TextPainter.LabelPosition pos, ArrayList markerLabelData) : base(grid, wrapper, dataPointIndex, high, pos, markerLabelData)
      {
         pointLow = low;
         pointOpen = open;
         pointClose = close;

         rectBox.X = pointOpen.X - seriesDrawing.propCandleStickBoxWidth/2;
         rectBox.Width = seriesDrawing.CandleStickBoxWidth;
         // The box runs from the smaller to the larger screen Y of open and close: open Y 120 and
         // close Y 80 give Y 80 and height 40.
         rectBox.Y = Math.Min(pointOpen.Y, pointClose.Y);
         rectBox.Height = Math.Max(pointOpen.Y, pointClose.Y) - rectBox.Y;


         rectHitTest.X = high.X - seriesDrawing.CandleStickBoxWidth/2;
         rectHitTest.Y = high.Y;
         rectHitTest.Width = seriesDrawing.CandleStickBoxWidth;
         // The height is positive when low lies below high on screen, because screen Y grows
         // downward.
         rectHitTest.Height = low.Y - high.Y;

         // When open equals close the box would have zero height; one pixel keeps it visible.
         if (0 == rectBox.Height) 
         {
            rectBox.Height = 1;
         }
      }

      public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
         try
         {
            Graphics g = e.Graphics;
            Line line = seriesDrawing.MarkerLine;
            
            if (seriesDrawing.IsDataPointVisible(DataPoint)) 
            {
				   // The wick is painted first, so the box filled next covers the part between
				   // open and close.
				   line.PaintLine(e, pointLow, Point);
				   

				   // A smaller screen Y means higher on the chart, so a close at or above the open
				   // uses ColorCloseHigher.
				   if (pointClose.Y <= pointOpen.Y)
				   {
						using (Brush b = new SolidBrush(seriesDrawing.ColorCloseHigher)) 
						{
							g.FillRectangle(b, rectBox);
						}
				   }
				   else
				   {
						using (Brush b = new SolidBrush(seriesDrawing.ColorCloseLower)) 
						{
							g.FillRectangle(b, rectBox);
						}
				   }

				   //paint the outline
				   line.PaintRect(e, rectBox);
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
