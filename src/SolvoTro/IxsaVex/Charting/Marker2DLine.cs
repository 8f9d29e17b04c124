/*
 * Line-chart marker linked to the marker before it. It draws a connecting segment from the
 * previous marker's point to its own and a stick down to the zero line, depending on the series'
 * line and stick flags. When no flag is set, Marker2DScatter and Marker2DPolar instances draw
 * their symbol and any other instance draws the connecting line.
 */
using System;
using System.Drawing;
using System.Collections;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class Marker2DLine : MarkerBase
	{
      private Marker2DLine previousMarker;
      private PointF startPoint;
      internal PointF pointXAxisZero;

      /// <summary>
      /// A line marker at p. The connecting line runs from the previous marker's point (from p
      /// itself when there is none), the stick from p down to xAxisZero (the Y of the zero plane).
      /// </summary>
      public Marker2DLine(Grid grid, SeriesDrawing wrapper, int dataPointIndex, PointF p,
         Marker2DLine prev, float xAxisZero, TextPainter.LabelPosition pos, ArrayList markerLabelData)
         : base(grid, wrapper, dataPointIndex, p, pos, markerLabelData)
      {
         startPoint = p;
         pointXAxisZero = new PointF(p.X, xAxisZero);
         SetPreviousMarker(prev);
      }

      /// <summary>
      /// startPoint copies prev's Point at the time of the call, so if prev is moved later this
      /// must be called again for the line to follow. Passing null leaves the earlier start point
      /// in place.
      /// </summary>
      internal void SetPreviousMarker(Marker2DLine prev) 
      {
         previousMarker = prev;
         if (previousMarker != null) 
         {
            startPoint = previousMarker.Point;
         }
      }

      public override void Paint(System.Windows.Forms.PaintEventArgs e)
      {
			try
			{
				if (seriesDrawing.IsDataPointVisible(DataPoint)) 
				{
					bool drawSomething = false;
					if (seriesDrawing.LinesOn) 
					{
						DrawConnectingLine(e);
						drawSomething = true;
					}
					if (seriesDrawing.SticksOn) 
					{
						DrawStick(e);
						drawSomething = true;
					}
					if (seriesDrawing.SymbolsOn) 
					{
						// Symbols are not drawn here; this flag only counts as something drawn, so
						// the fallback below is skipped.
						drawSomething = true;
					}
					if (!drawSomething)
					{
						if (this is Marker2DScatter || this is Marker2DPolar)
						{
							DrawSymbol(e);
						}
						else
						{
							DrawConnectingLine(e);
						}
					}
				}
			}
			catch(Exception)
			{
			}
		}

      protected void DrawConnectingLine(System.Windows.Forms.PaintEventArgs e) 
      {
			try
            {
				Line line = GetMarkerLine();
				// For a marker built without a previous marker, startPoint equals Point, so this
				// is a zero-length line.
				if (previousMarker == null) 
				{
					line.PaintLine(e, startPoint, Point);
				} 
				else if(seriesDrawing.IsDataPointVisible(previousMarker.DataPoint))
				{
                  //line from last visible point
					line.PaintLine(e, startPoint, Point);
				}
				else
				{
                  //dummy line to last NOT visible point
					line.PaintLine(e, Point, Point);
				}
			}
			catch(Exception)
			{
			}
		}

      protected void DrawSymbol(System.Windows.Forms.PaintEventArgs e) 
      {
			try
			{
				PaintTheSymbolAt(e.Graphics, Point);
			}
			catch(Exception)
			{
			}
		}

      protected void DrawStick(System.Windows.Forms.PaintEventArgs e) 
      {
			try
			{
				Line line = GetMarkerLine();
				line.PaintLine(e, Point, pointXAxisZero);
			}
			catch(Exception)
			{
			}
		}


      protected Line GetMarkerLine() 
      {
         Line line = seriesDrawing.MarkerLine;

         // A line set on this data point overrides the series' marker line for both the connecting
         // line and the stick.
         if (seriesDrawing.GetDataPointLineSpecified(DataPoint)) 
         {
            line = seriesDrawing.GetDataPointLine(DataPoint);
         }

         return line;
      }

      protected override bool ErrorBarsSupported() 
      {
         return true;
      }
      
	}
}
