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

        /// <summary>
        /// askIgnoreMouseEvent tells when a press on the handle is not a move (e.g. a pin is
        /// clicked); askUseCursor gives the cursor to show over the handle.
        /// </summary>
        public MoveHandle(Control handle, Color frameColor, System.Func<bool> askIgnoreMouseEvent, System.Func<Cursor> askUseCursor)
            : base(handle, frameColor, Mode.Move) {
            m_askIgnoreMouseEvent = askIgnoreMouseEvent;
            handle.MouseMove += (sender, e) => handle.Cursor = askUseCursor();
        }

        readonly System.Func<bool> m_askIgnoreMouseEvent;

        protected override bool IgnoreMouseDown() {
            return m_askIgnoreMouseEvent != null && m_askIgnoreMouseEvent();
        }
    }
}
