using System.Drawing;
using System.Windows.Forms;

namespace Misc.GUI {
    /// <summary>
    /// Turns a control, such as a dialog's title label, into a grab handle that moves its form.
    /// </summary>
    public class MoveHandle : ResizeHandle {
        public MoveHandle(Control handle, Color frameColor)
            : base(handle, frameColor, Mode.Move) {
        }
    }
}
