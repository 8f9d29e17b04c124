/*
 * A radio button drawn entirely from bitmaps: a 40×40 glyph at the left, then the text beside it.
 * Painting first lets a BackgroundPainter fill the background, then draws the selected, unselected
 * or disabled image. When AutoSize is on, the control resizes itself whenever its text or font
 * changes. Each time the control becomes checked, it reports itself to its radio button handler.
 */
using System;
using System.Windows.Forms;
using Misc.GUI;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms.Design;

namespace PopupDialogLib
{
    public class PTransRadioButton : RadioButton , ICheckBox
    {

        #region Properties

        bool autoSize;
        /// <summary>
        /// This replaces the base AutoSize with its own field. Only a change to true triggers a
        /// resize, so turning it off keeps the current size.
        /// </summary>
        public override bool AutoSize
        {
            get
            {
                return autoSize;
            }
            set
            {
                bool changed = (AutoSize != value);
                autoSize = value;
                if (changed && AutoSize == true) PerformAutoSize();
            }
        }
        #endregion
 
        #region Constructors
        /// <summary>
        /// Each instance gets its own handler. The handler is told about the control each time it
        /// becomes checked.
        /// </summary>
        IRadioButtonHandler mm_radioButtonHandler = new DefaultRadioButtonHandler();

        public PTransRadioButton()
        {
            Width = 40;
            Height = 40;
            mm_painter = new BackgroundPainter(this);
        }
        #endregion

        #region Methods
        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked)
                mm_radioButtonHandler.CheckBoxChecked(this);

            base.OnCheckedChanged(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Only the left 40 pixels, the glyph area, show the clickable cursor.
            Cursor = e.X < 40 ? PCursors.Clickable() : PCursors.Default();
        }

        private void PerformAutoSize()
        {
            if (AutoSize == true)
            {
                Font f = LayoutHelper.FindFont(this);

                Size sz = TextRenderer.MeasureText(Text, f);
                // Example: text measuring 60×15 gives a size of 100×40. The glyph reserves 40
                // pixels of width, and the height is never less than the glyph's 40.
                int width = sz.Width + 40;
                int height = sz.Height;
                if (height < 40) height = 40;
                Size = new Size(width, height);
            }
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (AutoSize == true) PerformAutoSize();
        }
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (AutoSize == true) PerformAutoSize();
        }

        /// <summary>
        /// This is left empty so the base class paints no background; OnPaint hands that work to
        /// the painter instead.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) { }

        bool disposed = false;
        readonly BackgroundPainter mm_painter;

        protected override void OnPaint(PaintEventArgs e)
        {

            mm_painter.Paint(e.Graphics, null);

            Rectangle imgRect = new Rectangle(0, 0, 40, 40);

            // Checked is tested before Enabled, so a disabled but checked button still shows the
            // selected image.
            if (Checked)
                e.Graphics.DrawImage(Properties.Resources.RadioButton_selected, imgRect, imgRect, GraphicsUnit.Pixel);
            else if (Enabled)
                e.Graphics.DrawImage(Properties.Resources.RadioButton_unselected, imgRect, imgRect, GraphicsUnit.Pixel);
            else
                e.Graphics.DrawImage(Properties.Resources.RadioButton_disabled, imgRect, imgRect, GraphicsUnit.Pixel);



            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            SizeF szf = e.Graphics.MeasureString(Text, Font);
            // The text starts at x=45, 5 pixels past the glyph, and is centered within the
            // 40-pixel glyph height. Disabled text is gray.
            if (szf.Width > 0)
                using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : Color.Gray))
                    e.Graphics.DrawString(Text, Font, brush, 45, ((40 - szf.Height) / 2));


        }

        protected override void Dispose(bool disposing)
        {
            // The flag keeps the painter from being disposed twice if Dispose is called again.
            if (disposed == false)
            {
                if (disposing == true && mm_painter != null)
                    mm_painter.Dispose();
                disposed = true;
            }
            base.Dispose(disposing);
        }
        #endregion
        #region ICheckBox Members

        /// <summary>
        /// The interface property forwards to Checked, so setting it also runs OnCheckedChanged and
        /// notifies the handler.
        /// </summary>
        bool ICheckBox.Checked
        {
            get
            {
                return Checked;
            }
            set
            {
                Checked = value;
            }
        }
        #endregion
    }
}
