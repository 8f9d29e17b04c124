/*
 * Draws shapes onto a GDI device context. Each DisplayedGraphics is mapped into device coordinates
 * by its Transform and drawn with a pen made from its style. Each resulting point is then rendered
 * in order as a move, line, circle or text. Points act as stateful drawing commands, so a LineTo
 * draws from wherever the last MoveTo or LineTo left the current position.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OC= System.Diagnostics.Contracts;
using Misc.Exceptions;

namespace Misc.Drawing {
public static partial class DrawingHelper {
   private static void DrawGDISingleElement(System.IntPtr hDC, ShapePoint pt, Style style) {
      int x= (int)pt.X, y= (int)pt.Y;
      switch( pt._Type ) {
         case ShapePoint.Type.LineTo :
            GUI.GDI.LineTo(hDC, (int)pt.X, (int)pt.Y);
            break;
         case ShapePoint.Type.MoveTo : {
            var oldCoords = new GUI.GDI.POINT();
            GUI.GDI.MoveToEx(hDC, x, y, ref oldCoords);
            } break;
         // The bounding box is truncated to ints; passing the same corner as both start and end
         // point makes GDI's Arc trace the full ellipse.
         case ShapePoint.Type.Circle : {
            float fRadius = (float)pt._Arguments[0];
            var ptUpperLeft = new PointF(pt.X-fRadius, pt.Y-fRadius);
            var ptLowerRight = new PointF(pt.X+fRadius, pt.Y+fRadius);
            int x2 = (int)ptLowerRight.X, x1 = (int)ptUpperLeft.X;
            int y1 = (int)ptUpperLeft.Y, y2 = (int)ptLowerRight.Y;
            GUI.GDI.Arc(hDC, x1, y1, x2, y2, x1, y1, x1, y1);
            } break;
         case ShapePoint.Type.Text : {
            var ptText = (TextPoint)pt;
            string sText = ptText._Text;
            // Transparent background mode stops the text from painting a box over what lies
            // beneath; the saved mode is put back after TextOut.
            int iSavedBkMode = GUI.GDI.SetBkMode(hDC, GUI.GDI.BackgroundMode.TRANSPARENT);
            // Argument 1 of a text point holds the em height, which CoordinateFrame.Apply scales
            // along with the transforms.
            float fEmHeightToSet = (float)ptText._Arguments[1];
            using( var font = new Font(style._Font.FontFamily, fEmHeightToSet, style._Font.Style) ) {
               using( var gdiFont = new GUI.GDI.GDIFont(font) ) {
                  var szText = TextRenderer.MeasureText(sText, font);
                  float fOffsetBase = 0.0F, fOffsetMiddle = 0.0F;
                  // The average character width shifts centered text by half a character; an empty
                  // string gives 0, which avoids a division by zero.
                  float fAveWidthChar = sText.Length>0 ? szText.Width/sText.Length : 0.0F;
                  float fAveWidthChar_2= fAveWidthChar/2.0F;
                  // Example for Center: text measured 40 by 13 with 4 characters gives
                  // fOffsetMiddle -20+5 = -15 and fOffsetBase -6, because Height/2 is integer
                  // division. Alignments not listed keep both offsets at 0.
                  switch( ptText._Alignment ) {
                     case TextPoint.Alignment.Center :
                        fOffsetBase = -szText.Height/2;
                        fOffsetMiddle = -szText.Width/2 + fAveWidthChar_2;
                        break;
                     case TextPoint.Alignment.TopLeft :
                        fOffsetBase = 0.0F;
                        fOffsetMiddle = 0.0F;
                        break;
                     case TextPoint.Alignment.CenterLeft :
                        fOffsetBase = -szText.Height/2;
                        fOffsetMiddle = 0.0F + fAveWidthChar_2;
                        break;
                     case TextPoint.Alignment.TopCenter :
                        fOffsetBase = 0.0F;
                        fOffsetMiddle = -szText.Width/2 + fAveWidthChar_2;
                        break;
                     }
                  var hFont = GUI.GDI.SelectObject(hDC, gdiFont._Handle);
                  GUI.GDI.TextOut(hDC,(int)(pt.X + fOffsetMiddle), (int)(pt.Y + fOffsetBase), sText.ToCharArray(), sText.Length);
                  GUI.GDI.SetBkMode(hDC, iSavedBkMode);
                  // The previous font is selected back before the using block disposes gdiFont.
                  GUI.GDI.SelectObject(hDC, hFont);
                  }
               }
            } break;
         default :
            throw new IllegalDefaultCase(pt._Type);
         }
      }

   /// <summary>
   /// Each element goes through the params overload as a one-element array.
   /// </summary>
   public static void DrawGDI(System.IntPtr hDC, IEnumerable<DisplayedGraphics> graphics) {
      foreach(var dg in graphics) {
         DrawGDI(hDC, dg);
         }
      }
   public static void DrawGDI(System.IntPtr hDC, params DisplayedGraphics[] graphics) {
      foreach( var dg in graphics ) {
         DrawGDI(hDC, dg._Transform, dg._Shape, dg._Style);
         }
      }
   private static void DrawGDI(System.IntPtr hDC, Transform tx, Shape shape, Style style) {
      var shp = shape.Apply(tx);

      using( var customPen = GUI.GDI.GDIPen.Create(hDC, GUI.GDI.PenStyle.PS_SOLID, style._fLineWidth, style._Color) ) {
         var hPen = GUI.GDI.SelectObject(hDC, customPen._Handle);

         // Points are drawn in their stored order; changing it would change the point each LineTo
         // starts from.
         var ptsTx = new ShapePoint[shp.GetNumberOfPoints()];
         shp.GetPoints(ptsTx);
         for( int i = 0 ; i < ptsTx.Length ; i++ ) {
            var pt = ptsTx[i];
            DrawGDISingleElement(hDC, pt, style);
            }
         // The old pen is selected back inside the using block, before customPen is disposed.
         GUI.GDI.SelectObject(hDC, hPen);
         }
      }
   }
}
