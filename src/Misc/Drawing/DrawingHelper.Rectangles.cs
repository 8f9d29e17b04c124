/*
 * Rectangle geometry helpers: a closed rounded-rectangle path built at the origin and then moved
 * into place, and the outer rectangle of a border of given thickness around an inner one.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace Misc.Drawing {
public static partial class DrawingHelper {
   public static System.Drawing.Drawing2D.GraphicsPath CreateRoundedRectangle(Rectangle rectOuter, int cornerRadius) {
      var gp = new GraphicsPath();
      int width = rectOuter.Width;
      int height = rectOuter.Height;
      // Each corner arc is drawn inside a square whose side is cornerRadius.
      var cornerSize = new Size(cornerRadius, cornerRadius);

      gp.StartFigure();

      // Top left corner is 90 degrees from 180 to 270.
      var rectCurve = new Rectangle(Point.Empty, cornerSize);
      gp.AddArc(rectCurve, -180, 90);
      gp.AddLine(cornerRadius, 0, width - cornerRadius, 0);

      // Top right corner is 90 degrees from 270 to 0.
      rectCurve.X = rectOuter.Width - cornerSize.Width;
      rectCurve.Y = 0;
      gp.AddArc(rectCurve, -90, 90);
      gp.AddLine(rectOuter.Width, cornerRadius, rectOuter.Width, rectOuter.Height-cornerRadius);

      // Bottom right corner is 90 degrees from 0 to 90.
      rectCurve.X = rectOuter.Width - cornerSize.Width;
      rectCurve.Y = rectOuter.Height - cornerSize.Height;
      gp.AddArc(rectCurve, 0, 90);
      gp.AddLine(rectOuter.Width - cornerRadius, rectOuter.Height, cornerRadius, rectOuter.Height);

      // Bottom left is from 90 to 180.
      rectCurve.X = 0;
      rectCurve.Y = rectOuter.Height - cornerSize.Height;
      gp.AddArc(rectCurve, 90, 90);

      // The figure is built with its top-left at (0,0), so the corner code uses only width and
      // height; one translation then moves it by the rectangle's X and Y.
      int x = rectOuter.X;
      int y = rectOuter.Y;
      var matrixTranslate = new Matrix();
      matrixTranslate.Translate(x, y);
      gp.Transform(matrixTranslate);
      
      // Closing the figure adds the left edge, from the bottom-left arc back to the start of the
      // top-left arc.
      gp.CloseFigure();
      return gp;
      }

   /// <summary>
   /// Grows each dimension by thickness and moves the left and top edges out by half of it, rounded
   /// up. Thickness 3 on X 10, Width 100 gives X 8, Width 103: two pixels go to the left and one to
   /// the right.
   /// </summary>
   public static Rectangle FindBorderRectangle(Rectangle rectInner, int thickness) {
      bool bIsEvenNumber = (thickness%2)==0;
      int left, width;
      {
         int w= rectInner.Width, x= rectInner.X;
         int d= thickness;
         int xNew= bIsEvenNumber ? x - d/2 : x - (d+1)/2;
         int dw= d;
         int wNew= w+dw;
         left = xNew;
         width = wNew;
         }

      int top, height;
      {
         int h= rectInner.Height, y= rectInner.Y;
         int d= thickness;
         int yNew= bIsEvenNumber ? y - d/2 : y - (d+1)/2;
         int dh= d;
         int hNew= h+dh;
         top = yNew;
         height = hNew;
         }

      return new Rectangle(left, top, width, height);
      }
   }
}
