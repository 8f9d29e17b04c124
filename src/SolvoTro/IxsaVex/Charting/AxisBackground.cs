/*
 * Axis background painters that fill the grid's plot area through grid.AxisBackground. The linear
 * painter fills a rectangle inset by the four axis margins, and the polar painter fills a circle
 * centred on the radial axis origin. Both swallow any exception raised while painting. The radar
 * class adds nothing, so it keeps the inherited Paint.
 */
namespace SolvoTro.IxsaVex.Charting {
  using System;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Windows.Forms;
  using SolvoTro.GSNet.Charting;

  public class AxisBackgroundBase : VisualGridObject {
    protected Grid grid = null;

    public AxisBackgroundBase(Grid g) {
      grid = g;
    }
  }

  public class AxisBackgroundLinear : AxisBackgroundBase {

    public AxisBackgroundLinear(Grid g) : base (g) {
    }

    public override void Paint(PaintEventArgs e) {
      try {
        // Example: a 400x300 grid with margins left 50, right 20, top 10 and bottom 30 gives a
        // rectangle at (50,10), 330 wide and 260 high.
        Rectangle itemPlotRect = new Rectangle(new Point(0,0),grid.Size);
        itemPlotRect.X += grid.MarginAxisLeft;
        itemPlotRect.Width -= grid.MarginAxisLeft;
        itemPlotRect.Width -= grid.MarginAxisRight;

        itemPlotRect.Y += grid.MarginAxisTop;
        itemPlotRect.Height -= grid.MarginAxisTop;
        itemPlotRect.Height -= grid.MarginAxisBottom;

        grid.AxisBackground.FillRect(e.Graphics, itemPlotRect);
      }
      catch (Exception) {
      }
    }
  }

  public class AxisBackgroundPolar : AxisBackgroundBase {

    public AxisBackgroundPolar(Grid g) : base (g) {
    }

    public override void Paint(PaintEventArgs e) {
      try {
        double max = grid.AxisRadial.GetActiveMaxValue();
        PointF maxPoint = grid.AxisRadial.TransformToPoint(max);
        // The radius is the horizontal distance from the origin to the point of the axis maximum;
        // when that is zero, the vertical distance is used instead.
        float radius = maxPoint.X - grid.AxisRadial.originWorldPoint.X;
        if (radius == 0) {
          radius = grid.AxisRadial.originWorldPoint.Y - maxPoint.Y;
        }

        RectangleF rect = new RectangleF(0,0,0,0);
        rect.X = grid.AxisRadial.originWorldPoint.X - radius;
        rect.Y = grid.AxisRadial.originWorldPoint.Y - radius;

        // A square box twice the radius on each side, centred on the origin, makes the ellipse a
        // circle.
        rect.Width = radius * 2;
        rect.Height = radius * 2;

        grid.AxisBackground.FillEllipse(e.Graphics, rect);
      }
      catch (Exception) {
      }
    }
  }

  public class AxisBackgroundRadar : AxisBackgroundBase {

    public AxisBackgroundRadar(Grid g) : base (g) {
    }
  }
}
