/*
 * Marker for one bar. It stores the bar's rectangle, then fills and outlines it, and it hit-tests
 * and writes image-map areas against that rectangle. The label sits on the bar's edge or centre
 * depending on the label position. GetSymbolPoint returns the label point, so symbols and the X
 * error bar drawn through the base class sit at the label anchor, not at the data point.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Web.UI;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker2DBar : MarkerBase
	{
		internal RectangleF rectBar;

		public Marker2DBar(Grid grid, SeriesDrawing wrapper, int dataPointIndex, PointF p, RectangleF rect, TextPainter.LabelPosition pos, ArrayList markerLabelData) : base(grid, wrapper, dataPointIndex, p, pos, markerLabelData)
		{
			rectBar = rect;
		}
		

		protected override PointF GetMarkerLabelPoint() 
		{
			PointF pt = new PointF();

			// Top and Bottom centre X on the bar and keep the data point's Y. Left and Right keep
			// its X and centre Y on the bar. Center uses the bar's middle: rect (10,20,30,100)
			// gives (25,70). Any other position leaves the point at (0,0).
			switch (labelPos) 
			{
				case TextPainter.LabelPosition.Top:
					pt.X = rectBar.X + rectBar.Width/2f;
					pt.Y = Point.Y;

					break;
				case TextPainter.LabelPosition.Bottom:
					pt.X = rectBar.X + rectBar.Width/2f;
					pt.Y = Point.Y;

					break;
				case TextPainter.LabelPosition.Left:
					pt.X = Point.X;
					pt.Y = rectBar.Y + rectBar.Height/2f;

					break;
				case TextPainter.LabelPosition.Right:
					pt.X = Point.X;
					pt.Y = rectBar.Y + rectBar.Height/2f;

					break;
				case TextPainter.LabelPosition.Center:
					pt.X = rectBar.X + rectBar.Width/2f;
					pt.Y = rectBar.Y + rectBar.Height/2f;					
					break;
			}

			return pt;
		}

		public override PointF GetSymbolPoint()
		{
			return GetMarkerLabelPoint();
		}


		public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// The smoothing mode is restored after the try block, so a failing fill or outline
			// still leaves the Graphics with its earlier mode.
			System.Drawing.Drawing2D.SmoothingMode saveSmooth = g.SmoothingMode;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

		    try
			{
				if (seriesDrawing.IsDataPointVisible(DataPoint)) 
				{
				   seriesDrawing.GetDataPointMarkerFill(DataPoint).FillRect(e, rectBar.Location, rectBar.Size);
					if (seriesDrawing.MarkerOutlineEnabled)
					{
						seriesDrawing.MarkerOutline.PaintRect(e, rectBar);
					}
				}
			}
			catch(Exception)
			{
			}
			g.SmoothingMode = saveSmooth;
		}
      
      public override bool IsPointInObject(Point p) 
      {
         bool inObject = false;
         
         if (seriesDrawing.IsDataPointVisible(DataPoint)) 
         {
            inObject = rectBar.Contains(p);
         }
         
         return inObject;
      }
		

      protected override bool ErrorBarsSupported() 
      {
         return true;
      }

      public override void WriteImageMapInfo(HtmlTextWriter output) 
      {
			if (seriesDrawing != null && seriesDrawing.IsDataPointVisible(DataPoint)) 
			{
				// Coordinates are truncated to int: (10.6, 20.9, 30.4, 99.8) becomes (10, 20, 30,
				// 99).
				Rectangle rect = new Rectangle((int)rectBar.X, (int)rectBar.Y, (int)rectBar.Width, (int)rectBar.Height);
				WriteImageMapRect(grid, output, rect, GetUrl(DataPoint), GetMarkerToolTip(DataPoint), GetExtraString(DataPoint));
			}
      }
	}
}
