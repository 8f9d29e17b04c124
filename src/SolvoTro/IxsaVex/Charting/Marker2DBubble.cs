/*
 * Marker drawn as a filled circle of a given radius around the data point. The bounding square is
 * computed once in the constructor and shared by painting, hit testing and the image map, and all
 * three skip hidden data points.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Web.UI;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker2DBubble : MarkerBase
	{
      private RectangleF bubbleRect;
      private float bubbleRadius;

      /// <summary>A bubble of the given radius (pixels) centred on p.</summary>
      public Marker2DBubble(Grid grid, SeriesDrawing wrapper, int dataPointIndex, PointF p, float radius,
         TextPainter.LabelPosition pos, System.Collections.ArrayList markerLabelData)
         : base(grid, wrapper, dataPointIndex, p, pos, markerLabelData)
      {
         bubbleRadius = radius;
         // This is a square of side 2 × radius centred on p: p (50,50) with radius 10 gives
         // (40,40,20,20).
         bubbleRect = new RectangleF(p.X - radius, p.Y - radius, 2f * radius, 2f * radius);
      }


	 public override void  Paint(System.Windows.Forms.PaintEventArgs e)
		{
				try
				{
					if (seriesDrawing.IsDataPointVisible(DataPoint)) 
					{
					   seriesDrawing.GetDataPointMarkerFill(DataPoint).FillEllipse(e, bubbleRect);
						if (seriesDrawing.MarkerOutlineEnabled)
							seriesDrawing.MarkerOutline.PaintCircle(e, bubbleRect);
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
            // Testing against the ellipse path rather than the square keeps clicks in the square's
            // corners outside the bubble.
            using (GraphicsPath gp = new GraphicsPath()) 
            {
               gp.StartFigure();
               gp.AddEllipse(bubbleRect);
               gp.CloseFigure();
               inObject = gp.IsVisible(p);
            }
         }
         
         return inObject;
      }

	  public override void WriteImageMapInfo(HtmlTextWriter output) 
	  {
		  if (seriesDrawing != null && seriesDrawing.IsDataPointVisible(DataPoint)) 
		  {
				using (GraphicsPath gp = new GraphicsPath()) 
				{
					gp.StartFigure();
					gp.AddEllipse(bubbleRect);
					gp.CloseFigure();
					// Flatten turns the ellipse's curves into line segments, so PathPoints is a
					// polygon that can be written as a poly image-map area.
					gp.Flatten();
					WriteImageMapPoly(grid, output, gp.PathPoints, GetUrl(DataPoint), GetMarkerToolTip(DataPoint), GetExtraString(DataPoint));
				}
		  }
	  }
	}
}
