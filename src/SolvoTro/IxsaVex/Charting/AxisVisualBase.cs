namespace SolvoTro.IxsaVex.Charting {
  using System.Drawing.Drawing2D;
  using System.Windows.Forms;

  public class AxisVisualBase : VisualGridObject {
    internal AxisBase axis = null;

    public AxisVisualBase(AxisBase axis) {
      this.axis = axis;
    }

    /// <summary>
    /// Override to return true, because we want the class that encapsulates the axis visual
    /// to be limited to the grid's plot area.
    /// </summary>
    public override bool ClipToGridArea() {
      // Returning true makes VisualGridObject.Paint clip this axis visual to the grid interior.
      return true;
    }
  }
}
