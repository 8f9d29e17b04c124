using System;
using System.Drawing;
using System.Windows.Forms;

namespace Misc.GUI
{
    /// <summary>
    /// Makes a control (a title label, for example) the handle by which the user drags the form
    /// that holds it. While the form is dragged the handle's text shows in the given color. The
    /// owner may ask to ignore a press (ignoreMouseEvent) and choose the cursor over the handle.
    /// </summary>
    public class MoveHandle
    {
        private readonly Control m_handle;
        private readonly Color m_dragColor;
        private readonly Func<bool> m_ignoreMouseEvent;
        private readonly Func<Cursor> m_useCursor;
        private bool m_dragging;
        private Point m_grabOffset;
        private Color m_savedColor;

        public MoveHandle(Control handle, Color dragColor)
            : this(handle, dragColor, null, null)
        {
        }

        public MoveHandle(Control handle, Color dragColor, Func<bool> ignoreMouseEvent, Func<Cursor> useCursor)
        {
            m_handle = handle;
            m_dragColor = dragColor;
            m_ignoreMouseEvent = ignoreMouseEvent;
            m_useCursor = useCursor;
            if (handle == null) return;
            handle.MouseDown += Handle_MouseDown;
            handle.MouseMove += Handle_MouseMove;
            handle.MouseUp += Handle_MouseUp;
            handle.MouseEnter += Handle_MouseEnter;
        }

        private Form TargetForm { get { return m_handle.FindForm(); } }

        private void Handle_MouseEnter(object sender, EventArgs e)
        {
            if (m_useCursor != null)
            {
                Cursor c = m_useCursor();
                if (c != null) m_handle.Cursor = c;
            }
        }

        private void Handle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (m_ignoreMouseEvent != null && m_ignoreMouseEvent()) return;
            Form form = TargetForm;
            if (form == null) return;
            m_dragging = true;
            Point ptScreen = m_handle.PointToScreen(e.Location);
            m_grabOffset = new Point(ptScreen.X - form.Left, ptScreen.Y - form.Top);
            m_savedColor = m_handle.ForeColor;
            m_handle.ForeColor = m_dragColor;
        }

        private void Handle_MouseMove(object sender, MouseEventArgs e)
        {
            if (!m_dragging) return;
            Form form = TargetForm;
            if (form == null) return;
            Point ptScreen = m_handle.PointToScreen(e.Location);
            form.Location = new Point(ptScreen.X - m_grabOffset.X, ptScreen.Y - m_grabOffset.Y);
        }

        private void Handle_MouseUp(object sender, MouseEventArgs e)
        {
            if (!m_dragging) return;
            m_dragging = false;
            m_handle.ForeColor = m_savedColor;
        }
    }
}
