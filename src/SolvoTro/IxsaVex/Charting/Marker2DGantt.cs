/*
 * Gantt bar marker. It paints a bar whose left part, in proportion to a completion percentage, is
 * filled again with the series' completion fill before the outline is drawn. The percentage is
 * clamped to 0–100 in the constructor.
 */
using System;
using System.Drawing;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker2DGantt : Marker2DBar
	{
		private double percentComplete = 0.0;
		
		public Marker2DGantt(Grid grid, SeriesDrawing wrapper, int dataPointIndex, PointF p, RectangleF rect, TextPainter.LabelPosition pos, ArrayList markerLabelData, double percentDone) : base(grid, wrapper, dataPointIndex, p, rect, pos, markerLabelData)
		{
			percentComplete = percentDone;

			// Out-of-range input is clamped: -5 becomes 0 and 150 becomes 100, so the overlay
			// never exceeds the bar.
			if (percentComplete < 0) 
			{
				percentComplete = 0;
			}
			else if (percentComplete > 100)
			{
				percentComplete = 100;
			}
		}

      public override void Paint(System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			System.Drawing.Drawing2D.SmoothingMode saveSmooth = g.SmoothingMode;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

		    try
			{
				if (seriesDrawing.IsDataPointVisible(DataPoint)) 
				{
				   seriesDrawing.GetDataPointMarkerFill(DataPoint).FillRect(e, rectBar.Location, rectBar.Size);
					
					if (percentComplete > 0)
					{
						RectangleF rcComplete = rectBar;
						// The overlay keeps the bar's left edge and scales only its width: a 200
						// px bar at 25% gets a 50 px overlay.
						rcComplete.Width = rectBar.Width * (float)(percentComplete/100.0);
						seriesDrawing.GanttCompletionFill.FillRect(e, rcComplete.Location, rcComplete.Size);
					}
				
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
	}
}
