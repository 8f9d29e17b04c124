/*
 * A checkbox that draws itself. The background comes from a BackgroundPainter, then one of four
 * box images is picked by enabled and checked state in a fixed 44x41 area, and the text is drawn
 * to the right of it. With AutoSize on, changes to the text or font resize the control to fit.
 * PTransCheckBoxCommand sets a checkbox to a given value and can set it back to an earlier one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc;
using Misc.Diagnostics;
using Misc.GUI;

namespace PopupDialogLib
{
    public class PTransCheckBox : CheckBox, ICheckBox
    {
        private bool m_autoSize;
        private readonly BackgroundPainter m_painter;
        private bool disposed;

        public override bool AutoSize
        {
            get { return m_autoSize; }

            set
            {
                // This is read before the field is assigned, so sizing runs only when AutoSize
                // turns on. At design time it runs on every set.
                bool performSizing = AutoSize != value;

                m_autoSize = value;

                if ((performSizing && AutoSize) ||
                    RuntimeUtils.IsDesignTime())
                {
                    PerformAutoSize();
                }
            }
        }

        public PTransCheckBox()
        {
            // The control is Opaque and OnPaintBackground is empty, so Repaint must cover the
            // whole surface itself, starting with the painter's background.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque |
                ControlStyles.AllPaintingInWmPaint, true);
            Width = 44;
            Height = 41;
            Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont12;

            m_painter = new BackgroundPainter(this);
        }

        /// <summary>
        /// Draws at once on a new Graphics, outside the normal paint cycle.
        /// </summary>
        public void ForceRepaint()
        {
            using (Graphics graphics = CreateGraphics())
            {
                Repaint(graphics);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The clickable cursor shows only over the left 40 pixels, which lie within the box
            // image.
            Cursor = e.X < 40 ? PCursors.Clickable() : PCursors.Default();
        }

        private void PerformAutoSize()
        {
            if (AutoSize)
            {
                Font font = LayoutHelper.FindFont(this);
                Size size = TextRenderer.MeasureText(Text, font);

                // Adds the box area's width to the text's width. For example, text measuring
                // 100x20 gives a size of 144x41.
                int width = size.Width + 44;
                int height = size.Height;
                if (height < 41)
                {
                    height = 41;
                }

                Size = new Size(width, height);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (AutoSize)
            {
                PerformAutoSize();
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (AutoSize)
            {
                PerformAutoSize();
            }
        }

        /// <summary>
        /// Left empty so the default erase does not run and cause flicker. Repaint draws the
        /// background.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) {}

        protected override void OnPaint(PaintEventArgs e)
        {
            Repaint(e.Graphics);
        }

        private void Repaint(Graphics graphics)
        {
            // Drawn first so the box image and the text land on top of it.
            m_painter.Paint(graphics, null);

            // Paint the actual checkbox (technically, since this control text overhangs the checkbox image,
            //	the checkbox image is really partial here.. but can't think of a better class name...)
            var boxRect = new Rectangle(0, 0, 44, 41);
            if (Enabled)
            {
                if (Checked)
                {
                    graphics.DrawImage(PopupDialogLib.Properties.Resources.ckbox_selected, boxRect, boxRect, GraphicsUnit.Pixel);
                }
                else
                {
                    graphics.DrawImage(PopupDialogLib.Properties.Resources.ckbox_unselected, boxRect, boxRect, GraphicsUnit.Pixel);
                }
            }
            else if (Checked)
            {
                graphics.DrawImage(PopupDialogLib.Properties.Resources.ckbox_faded_selected, boxRect, boxRect, GraphicsUnit.Pixel);
            }
            else
            {
                graphics.DrawImage(PopupDialogLib.Properties.Resources.ckbox_faded_unselected, boxRect, boxRect, GraphicsUnit.Pixel);
            }

            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            var sizef = graphics.MeasureString(Text, Font);
            // Nothing is drawn when the text measures zero width, as with empty text.
            if (sizef.Width > 0)
            {
                // When enabled, uses the theme's blue under Is6i and ForeColor otherwise. When
                // disabled, uses gray.
                var color = Enabled ? ThemesHelper.Is6i ? ThemesHelper.PelbezoBlueText :  ForeColor : Color.Gray;
                using (var brush = new SolidBrush(color))
                {
                    // x = 49 leaves a 5-pixel gap after the 44-pixel box. The text is centred in
                    // the 41-pixel height: a height of 17 gives y = 12.
                    graphics.DrawString(Text, Font, brush, 49, (41f - sizef.Height) / 2);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The flag keeps repeated Dispose calls from disposing the painter twice. The base
            // Dispose still runs on every call.
            if (!disposed)
            {
                if (disposing && m_painter != null)
                {
                    m_painter.Dispose();
                }
                disposed = true;
            }

            base.Dispose(disposing);
        }

        #region ICheckBox interface implementation

        /// <summary>
        /// Passes straight through to CheckBox.Checked, so interface callers get the control's
        /// normal check-change behaviour.
        /// </summary>
        bool ICheckBox.Checked { get { return Checked; } set { Checked = value; } }

        #endregion ICheckBox interface implementation
    }

    /// <summary>
    /// Both values come from the caller and the current state is never read. Unexecute restores
    /// prevValue no matter what changed in between.
    /// </summary>
    public class PTransCheckBoxCommand : ICommand
    {
        private ICheckBox _obj;
        private bool _value;
        private bool _prevValue;

        public PTransCheckBoxCommand(ICheckBox obj, bool value, bool prevValue)
        {
            _obj = obj;
            _value = value;
            _prevValue = prevValue;
        }

        public void Execute ()
        {
            _obj.Checked = _value;
        }

        public void Unexecute()
        {
            _obj.Checked = _prevValue;
        }
    }
}
