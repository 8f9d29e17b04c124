/*
 * Places a borderless, see-through form over a given control and keeps it aligned when the control
 * or its containing form moves, while passing PrintScreen key releases to
 * Computer.NotifyPrintScreenRequest.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.Computer;

namespace Lane_GUI
{
    public class OverlayWindow : Form
    {
        private readonly Control m_imageWindow;

        public OverlayWindow(Control imageWindow)
        {
            m_imageWindow = imageWindow;
            // FindForm is used without a null check, so the control must already be on a form when
            // this runs.
            m_imageWindow.FindForm().Move += Event_ParentForm_Move;
            m_imageWindow.Move += Event_imageWindow_Move;

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Salmon;
            // Pixels in the back colour become transparent, so only content drawn in other colours
            // shows over the control.
            TransparencyKey = BackColor;
            Size = m_imageWindow.Size;
            // The control's Location is relative to its parent, so it is converted to screen
            // coordinates for this top-level form.
            Location = m_imageWindow.Parent.PointToScreen(m_imageWindow.Location);
            KeyPreview = true;
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.PrintScreen)
            {
                Computer.NotifyPrintScreenRequest(e.Modifiers);
                e.SuppressKeyPress = true;
            }
            base.OnKeyUp(e);
        }

        /// <summary>
        /// Returning true lets the overlay appear without taking focus from the form beneath it.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private void Event_ParentForm_Move(object sender, EventArgs e)
        {
            Location = m_imageWindow.Parent.PointToScreen(m_imageWindow.Location);
        }
        private void Event_imageWindow_Move(object sender, EventArgs e)
        {
            Location = m_imageWindow.Parent.PointToScreen(m_imageWindow.Location);
        }
    }
}
