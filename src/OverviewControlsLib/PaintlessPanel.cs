using System.Drawing;
using System.Windows.Forms;

namespace OverviewControlsLib
{
    /// <summary>
    /// Panel whose own paint does nothing.
    /// </summary>
    public class PaintlessPanel : Panel
    {

        public PaintlessPanel()
        {
            // Background erasing still uses this colour, because OnPaintBackground is not
            // overridden.
            this.BackColor = Color.Black;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // don't paint, the parent Panel will supply the background
            // this is to eliminate potential double-buffer flickering
        }
    }
}
