/*
 * Base marker for one data point of a series. It keeps the series, the point index, the screen
 * position, the label position and data, and the symbol with its square hit rectangle. It paints
 * the symbol and label, answers hit tests, fills mouse event data and writes rectangle image-map
 * areas. It resolves label, URL, extra string and tool tip text from per-point user values,
 * falling back to series values or label data. Subclasses change the geometry by overriding
 * GetSymbolPoint, GetMarkerLabelPoint, Paint, IsPointInObject and WriteImageMapInfo. When margin
 * clipping is on, painting the symbol or label swaps the clip region to the grid's and back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Web.UI;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	public class MarkerBase : VisualGridObject
	{
	    internal SeriesDrawing seriesDrawing;
		private int dataPoint;
		private PointF point;
		private RectangleF rectMarker;
      internal TextPainter.LabelPosition labelPos;
      internal ArrayList labelData;
      internal Grid grid;
      
      /// <summary>
      /// The series' symbol for this data point, fetched once at construction. It stays null
      /// without a series, and a null symbol gives a zero-size hit rectangle.
      /// </summary>
      internal Symbol dpSymbol;

      /// <summary>
      /// A marker of one data point of a series at point p (chart coordinates). Its symbol is the
      /// series' symbol for that data point, and its hit rectangle is the symbol's square around p.
      /// </summary>
      public MarkerBase(Grid grid, SeriesDrawing wrapper, int dataPointIndex, PointF p,
         TextPainter.LabelPosition pos, ArrayList markerLabelData)
      {
         this.grid = grid;
         seriesDrawing = wrapper;
         dataPoint = dataPointIndex;
         point = p;
         labelPos = pos;
         labelData = markerLabelData;
         if (wrapper != null)
         {
            dpSymbol = wrapper.GetDataPointSymbol(dataPointIndex);
            // The hit square is centred on p: a symbol of size 8 at (100,50) gives (96,46,8,8).
            float size = dpSymbol == null ? 0f : dpSymbol.Size;
            rectMarker = new RectangleF(p.X - size / 2f, p.Y - size / 2f, size, size);
         }
      }

      /// <summary>Moves the marker (and its hit rectangle) to a point worked out later, as a 3D spot's.</summary>
      internal void UpdateHitTestingForPoint(PointF p)
      {
         // This uses the same square as the constructor, so hit testing follows the new point. A
         // Marker2DLine linked to this marker keeps its old start point until SetPreviousMarker is
         // called again.
         point = p;
         float size = dpSymbol == null ? 0f : dpSymbol.Size;
         rectMarker = new RectangleF(p.X - size / 2f, p.Y - size / 2f, size, size);
      }

      #region Properties
		[System.ComponentModel.ReadOnly(true)]
		public int DataPoint 
		{
			get 
			{
				return dataPoint;
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		public PointF Point 
		{
			get 
			{
				return point;
			}
		}
 
      #endregion Properties

      /// <summary>
      /// Subclasses override this to move the symbol and the X error bar away from Point, as
      /// Marker2DBar does.
      /// </summary>
      public virtual PointF GetSymbolPoint() {
		   return Point;
      }

      public RectangleF GetSymbolBoundingRect() {
         return rectMarker;
      }

      public virtual void PaintSymbols(System.Windows.Forms.PaintEventArgs e) 
      {
			if(seriesDrawing.IsDataPointVisible(dataPoint ))
			{
				PointF pt1 = GetSymbolPoint();
				PaintTheSymbolAt(e.Graphics, pt1);
			}
      }

      public void PaintTheSymbolAt(Graphics g, PointF point) {
         // An empty point (0,0) draws nothing.
         if (point.IsEmpty) 
         {
            return;
         }

         Symbol symbol = dpSymbol;
         if (symbol == null) 
         {
            throw new ArgumentNullException("Symbol is null in PaintTheSymbolAt() in MarkerBase.");
         }
         // The centre is truncated to whole pixels: (10.7, 5.2) becomes (10, 5).
         symbol.Center = new System.Drawing.Point((int)point.X, (int)point.Y);

         bool needResetClipping = false;
         RectangleF curClipRect;

         // With margin clipping on, a symbol whose centre lies outside the current clip bounds
         // (grown by 1 px per side) is skipped. One inside is drawn with the clip switched to the
         // grid's clip region, and afterwards the clip is set to the margin clip region. If
         // reading ClipBounds throws, the symbol is drawn with the current clip.
         if (grid.ClipToBottomMargin || grid.ClipToLeftMargin || grid.ClipToRightMargin || grid.ClipToTopMargin) 
         {

            try 
            {
               curClipRect = g.ClipBounds;
               curClipRect.Inflate(1.0f, 1.0f);

               if (curClipRect.Contains(symbol.Center)) 
               {
                  needResetClipping = true;
               }
               else 
               {
                  return;
               }
            } 
            catch {}
         }

         System.Drawing.Drawing2D.Matrix savedMatrix = null;
         if (needResetClipping) 
         {
            // The clip region is set while grid.matrixSaved is the transform, and the current
            // transform is put back before painting.
            savedMatrix = g.Transform;
            g.Transform = grid.matrixSaved;
            g.SetClip(grid.curGridClipRegion, System.Drawing.Drawing2D.CombineMode.Replace);
            g.Transform = savedMatrix;
         }

         symbol.Paint(g);
         if (needResetClipping) {
            g.Transform = grid.matrixSaved;
            g.SetClip(grid.curMarginClipRegion, System.Drawing.Drawing2D.CombineMode.Replace);
            g.Transform = savedMatrix;

         }
         // g.Transform returns a copy, so disposing it after the transform has been restored does
         // not affect the Graphics.
         if (savedMatrix != null) {
            savedMatrix.Dispose();
         }
      }

      public override bool IsPointInObject(System.Drawing.Point p) 
      {
         bool inObject = false;

         if (seriesDrawing.IsDataPointVisible(DataPoint)) 
         {
            inObject = rectMarker.Contains(p);
         }

         return inObject;
      }

      /// <summary>
      /// On a hit this fills markerArgs with the data point, the series, the symbol point in chart
      /// coordinates (truncated to int), the mouse point and symbol point converted to grid
      /// coordinates, the axis values at the mouse point and the tool tip text. On a miss, or
      /// without a grid, markerArgs is left untouched.
      /// </summary>
      public override bool IsPointInObject(System.Drawing.Point p, MarkerMouseEventArgs markerArgs) 
      {
         bool inObject = IsPointInObject(p);

         if (inObject && grid != null) 
         {
            // Get the point in chart and grid coordinate systems

            // Adjust mouse point
            System.Drawing.Point chartPoint = grid.ChartToGridCoords(p);

            // Get the chart point at the center (adjusted mouse point)
            PointF tmpPointF = GetSymbolPoint();
            System.Drawing.Point tmpChartPoint = new System.Drawing.Point((int)tmpPointF.X, (int)tmpPointF.Y);

            // Get the grid point at the center
            System.Drawing.Point tmpGridPoint = grid.ChartToGridCoords(tmpChartPoint);

            markerArgs.DataPoint = dataPoint;
            markerArgs.SeriesDrawing = seriesDrawing;
            markerArgs.ChartSymbolPoint = tmpChartPoint;
            markerArgs.GridPoint = chartPoint;
            markerArgs.GridSymbolPoint = tmpGridPoint;
            grid.GetAxisValues(chartPoint, markerArgs.AxisValues, seriesDrawing);
            markerArgs.ToolTipText = GetMarkerToolTip(DataPoint);
         }

         return inObject;
      }

      /// <summary>
      /// This is the anchor for the label and the Y error bar; the bar and area markers override
      /// it.
      /// </summary>
      protected virtual PointF GetMarkerLabelPoint() 
      {
         return point;
      }

      public virtual void PaintLabels(System.Windows.Forms.PaintEventArgs e) 
      {
		   if(seriesDrawing.IsDataPointVisible(dataPoint ))
      {
         Graphics g = e.Graphics;
		   TextPainter labelProp = seriesDrawing.MarkerLabelProperties;
		   PointF pt = GetMarkerLabelPoint();

         // Make sure that auto alignment matches the label position
		   labelProp.AutoSetAlignment(labelPos);
		   string labelString = GetLabel(dataPoint);

		   // The gap moves the anchor off the marker toward the chosen side: Top with a gap of 5
		   // at Y 100 draws at Y 95.
		   switch (labelPos)
		   {
			   case TextPainter.LabelPosition.Top:
				   pt.Y -= seriesDrawing.MarkerLabelGap;
				   break;
			   case TextPainter.LabelPosition.Bottom:
				   pt.Y += seriesDrawing.MarkerLabelGap;
				   break;
			   case TextPainter.LabelPosition.Left:
				   pt.X -= seriesDrawing.MarkerLabelGap;
				   break;
			   case TextPainter.LabelPosition.Right:
				   pt.X += seriesDrawing.MarkerLabelGap;
				   break;
			   case TextPainter.LabelPosition.Center:
				   break;
		   }

         bool needResetClipping = false;
         RectangleF curClipRect;
         if (grid.ClipToBottomMargin || grid.ClipToLeftMargin || grid.ClipToRightMargin || grid.ClipToTopMargin) 
         {
            try 
            {
               curClipRect = g.ClipBounds;
               curClipRect.Inflate(1.0f, 1.0f);

               // Visibility is judged by the marker's own point, not by the gap-shifted label
               // anchor.
               if (curClipRect.Contains(point)) 
               {
                  needResetClipping = true;
               }
               else 
               {
                  return;
               }
            } 
            catch {}
         }

         System.Drawing.Drawing2D.Matrix savedMatrix = null;
         if (needResetClipping) 
         {
            savedMatrix = g.Transform;
            g.Transform = grid.matrixSaved;
            g.SetClip(grid.curGridClipRegion, System.Drawing.Drawing2D.CombineMode.Replace);
            g.Transform = savedMatrix;
         }

         labelProp.DrawString(e, labelString, pt);
         if (needResetClipping) {
            g.Transform = grid.matrixSaved;
            g.SetClip(grid.curMarginClipRegion, System.Drawing.Drawing2D.CombineMode.Replace);
            g.Transform = savedMatrix;

         }
         if (savedMatrix != null) {
            savedMatrix.Dispose();
         }
      }
		}

      public virtual string GetMarkerLabel(int dataPointIndex) 
      {
         string outString = "";

			// Every label-data item's text is joined with ", ": items "A" and 3 give "A, 3". A
			// null or empty list gives an empty string.
			if( labelData != null && labelData.Count > 0)
			{
				bool firstOne = true;
				for (int k=0; k<labelData.Count; k++)
				{
					// If not the first one add a comma
					if (!firstOne)
						outString += ", ";
					else
						firstOne = false;

					if (labelData[k] is string) 
					{
						outString += labelData[k].ToString();
					}
					else 
					{
						object o = labelData[k];
						outString += o.ToString();
					}
				}
			}
         
         return outString;
      }

      /// <summary>
      /// A user label for the point wins over the label data. If fetching or building either one
      /// throws, the label falls back to "0", the text of the zero float.
      /// </summary>
      protected string GetLabel(int dataPointIndex) 
      {
         string labelString;
         float theLabelData = 0;

         try
         {
            object userLabel = seriesDrawing.GetUserMarkerLabel(dataPointIndex);
            if (userLabel != null) 
            {
               labelString = userLabel.ToString();
            }
            else 
            {
               labelString = GetMarkerLabel(dataPointIndex);
            }
         }
         catch (Exception) 
         {
            labelString = theLabelData.ToString();
         }

         return labelString;
      }


      /// <summary>
      /// Returns false here; the area, bar and line markers override it to return true.
      /// </summary>
      protected virtual bool ErrorBarsSupported() {
         return false;
      }


      /// <summary>
      /// The X error bar is anchored at the symbol point and the Y error bar at the label point,
      /// and these differ for bar and area markers.
      /// </summary>
      public void PaintXErrorBar(System.Windows.Forms.PaintEventArgs e) {
         if (seriesDrawing.IsDataPointVisible(dataPoint)) 
         {
            grid.ErrorBarX.Paint(e, GetSymbolPoint(), seriesDrawing, DataPoint);
         }
         
      }

      public void PaintYErrorBar(System.Windows.Forms.PaintEventArgs e) {
         if (seriesDrawing.IsDataPointVisible(dataPoint)) 
         {
            grid.ErrorBarY.Paint(e, GetMarkerLabelPoint(), seriesDrawing, DataPoint);
         }
         
      }
         
      /// <summary>
      /// The per-point user URL wins over the series ImageMapUrl; an exception leaves the empty
      /// string.
      /// </summary>
      protected string GetUrl(int dataPointIndex) 
      {
         string url = "";

         try
         {
            object userUrl = seriesDrawing.GetUserMarkerUrl(dataPointIndex);
            if (userUrl != null) 
            {
               url = userUrl.ToString();
            }
            else 
            {
               url = seriesDrawing.ImageMapUrl;
            }
         }
         catch (Exception) 
         {
         }

         return url;
      }

      /// <summary>
      /// Same lookup order as GetUrl: the per-point user value, then the series
      /// ImageMapExtraString, and the empty string on an exception.
      /// </summary>
      protected string GetExtraString(int dataPointIndex) 
      {
         string extraString = "";
         
         try
         {
            object userEx = seriesDrawing.GetUserMarkerExtraString(dataPointIndex);
            if (userEx != null) 
            {
               extraString = userEx.ToString();
            }
            else 
            {
               extraString = seriesDrawing.ImageMapExtraString;
            }
         }
         catch (Exception) 
         {
         }
         
         return extraString;
      }


      public override void WriteImageMapInfo(HtmlTextWriter output) 
      {
			if (seriesDrawing != null && seriesDrawing.IsDataPointVisible(DataPoint)) 
			{
				// The hit square is truncated to int before it becomes the image-map rectangle.
				Rectangle rect = new Rectangle((int)rectMarker.X, (int)rectMarker.Y, (int)rectMarker.Width, (int)rectMarker.Height);
				WriteImageMapRect(grid, output, rect, GetUrl(DataPoint), GetMarkerToolTip(DataPoint), GetExtraString(DataPoint));
			}
      }

     /// <summary>
     /// A per-point user tool tip wins; otherwise the label text is used. If the lookup throws
     /// before a value is found, the result is an empty string.
     /// </summary>
     protected string GetMarkerToolTip(int dataPoint) 
     {
         object toolTip = null;
         try 
         {
           toolTip = seriesDrawing.GetUserMarkerToolTip(dataPoint);
           if (toolTip == null) 
           {
              toolTip = GetLabel(dataPoint);
           }
         }
         catch (Exception) 
         {
         }

         if (toolTip != null) 
         {
            return toolTip.ToString();
         }
         return "";
      }
	}

}
