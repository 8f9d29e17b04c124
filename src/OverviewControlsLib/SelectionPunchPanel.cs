/*
 * Paints a vertical stack of NumberOfSelections buttons over the slice of the shared background
 * under the control, with the selected button drawn pressed. Each row is Height /
 * NumberOfSelections pixels high (integer division), while every button image is drawn at a fixed
 * 186x47. A left press on a different row repaints only the old and new rows through
 * CreateGraphics, updates the selection and raises SelectionChanged. A full paint draws the
 * background, then all buttons, then all labels. NumberOfSelections must be set before
 * SetButtonText, because setting it reallocates the label array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUIElementsLib;
using ImageLib;
using Misc.GUI;
using Misc.Exceptions;

namespace OverviewControlsLib
{
    public class SelectionPunchPanel : Control
    {
        #region Member Variables
        /// <summary>
        /// Button images are drawn at 186x47 whatever the row height is.
        /// </summary>
        private const int BITMAP_WIDTH = 186;
        private const int BUTTON_HEIGHT = 47;

        int _OffsetX;
        int _OffsetY;
        int _NumberOfSelections;
        int _SelectedIndex;
        string[] _ButtonText;
        #endregion

        #region Properties
        /// <summary>
        /// Set after the first full paint, and SetOffset invalidates only once this is true.
        /// </summary>
        private bool _IsPainted;
        #endregion

        #region Public Functions
        public void SetOffset(int x, int y)
        {
            _OffsetX = x;
            _OffsetY = y;
            if (_IsPainted)
            {
                Invalidate();
            }
        }
        #endregion


        #region Properties
        public int NumberOfSelections
        {
            get { return _NumberOfSelections; }
            set 
            { 
                _NumberOfSelections = value;
                // Setting the count discards any labels set earlier.
                _ButtonText = new string[value];
            }
        }

        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            // Repaints without raising SelectionChanged; only clicks raise that event.
            set { _SelectedIndex = value; Invalidate(); }
        }
        #endregion

        #region Public Functions
        public void SetButtonText(int Index, string Value)
        {
            // Indexes at or above the current count are ignored.
            if (Index < _NumberOfSelections)
            {
                _ButtonText[Index] = Value;
            }
        }
        #endregion

        #region Events
        public event EventHandler SelectionChanged;
        #endregion

        #region Constructor
        public SelectionPunchPanel()
        {
            // With Opaque and AllPaintingInWmPaint set, the whole surface, background included, is
            // drawn in OnPaint, and OnPaintBackground does nothing.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);

            _OffsetX = 0;
            _OffsetY = 0;

            _NumberOfSelections = 0;
            _SelectedIndex = 0;

            Font = ProjectFonts.SelmerixDefaultFont16;
            _IsPainted = false;
        }
        #endregion

        #region Overriden Functions
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Get the index that we want to switch to...
                    int index = (e.Y / (Height / _NumberOfSelections));

                    // Clicking the already selected row does nothing.
                    if (index != _SelectedIndex && index < _NumberOfSelections)
                    {
                        // The two rows are repainted directly rather than invalidated, so the
                        // change shows at once. _SelectedIndex is updated afterwards so later full
                        // paints match.
                        PaintButton(_SelectedIndex, false);
                        PaintButton(index, true);

                        _SelectedIndex = index;

                        if (SelectionChanged != null)
                        {
                            SelectionChanged(this, new EventArgs());
                        }
                    }
                }
            }
            catch (Exception eee)
            {
                if (DefaultExceptionHandler.Handle(eee)) throw;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // First, paint the background...
            IntPtr hScrnDC = e.Graphics.GetHdc();

            IntPtr memDC = GDI.CreateCompatibleDC(hScrnDC);
            IntPtr old = GDI.SelectObject(memDC, ImageLib.Bitmaps.hUniversal_Background);
            GDI.BitBlt( hScrnDC,
                        0,
                        0,
                        Width,
                        Height,
                        memDC,
                        Location.X + _OffsetX,
                        Location.Y + _OffsetY,
                        GDI.TernaryRasterOperations.SRCCOPY);

            GDI.SelectObject(memDC, old);
            GDI.DeleteDC(memDC);

            e.Graphics.ReleaseHdc();

            // Next, paint our buttons...
            if (_NumberOfSelections > 0)
            {
                for (int i = 0; i < _NumberOfSelections; i++)
                {
                    PaintButton(e.Graphics, i, (i == _SelectedIndex));
                }
            }

            // ClearType rendering is set just before the text pass, after the button images are
            // drawn.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;


            // Finally, the text...
            if (_NumberOfSelections > 0)
            {
                for (int i = 0; i < _NumberOfSelections; i++)
                {
                    PaintButtonText(e.Graphics, i);
                }
            }


            _IsPainted = true;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // The clickable cursor shows only over a button image, as tested by PointInButton.
            Cursor = PointInButton(e.Location) ? PCursors.Clickable() : PCursors.Default();
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Tests only the 186x47 image at the top of each row. Points to the right of the image, or
        /// in a taller row below it, get the default cursor, although OnMouseDown accepts the whole
        /// row.
        /// </summary>
        private bool PointInButton(Point pt)
        {
            for (int i = 0; i < NumberOfSelections; i++)
            {
                int y = (i * (Height / NumberOfSelections));
                Rectangle rect = new Rectangle(0, y, BITMAP_WIDTH, BUTTON_HEIGHT);

                if (rect.Contains(pt))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Repaints one row outside the paint cycle. A strip of BUTTON_HEIGHT pixels across the
        /// full width is copied from the matching part of the background, then the button image and
        /// its label are drawn on top.
        /// </summary>
        private void PaintButton(int Index, bool IsPressed)
        {
            Graphics graphics = CreateGraphics();

            // First, paint the background...
            IntPtr hScrnDC = graphics.GetHdc();

            IntPtr memDC = GDI.CreateCompatibleDC(hScrnDC);
            IntPtr old;

            int offsetY = Index * (Height / NumberOfSelections);
            old = GDI.SelectObject(memDC, ImageLib.Bitmaps.hUniversal_Background);
            GDI.BitBlt( hScrnDC,
                        0,
                        offsetY,
                        Width,
                        BUTTON_HEIGHT,
                        memDC,
                        Location.X + _OffsetX,
                        Location.Y + _OffsetY + offsetY, 
                        GDI.TernaryRasterOperations.SRCCOPY);

            GDI.SelectObject(memDC, old);
            GDI.DeleteDC(memDC);

            graphics.ReleaseHdc();

            // Next, paint our button...
            PaintButton(graphics, Index, IsPressed);

            // Finally, the text...
            PaintButtonText(graphics, Index);

            graphics.Dispose();
        }

        private void PaintButton(Graphics graphics, int Index, bool IsPressed)
        {
            int offsetY = Index * (Height / NumberOfSelections);
            if (IsPressed)
            {
                if (OverviewBitmaps.SelectionButton_pressed != null)
                {
                    graphics.DrawImage(OverviewBitmaps.SelectionButton_pressed, new Rectangle(0, offsetY, BITMAP_WIDTH, BUTTON_HEIGHT));
                }
            }
            else
            {
                if (OverviewBitmaps.SelectionButton != null)
                {
                    graphics.DrawImage(OverviewBitmaps.SelectionButton, new Rectangle(0, offsetY, BITMAP_WIDTH, BUTTON_HEIGHT));
                }
            }
        }

        private void PaintButtonText(Graphics graphics, int Index)
        {
            // Text...
            int offsetY = Index * (Height / NumberOfSelections);

            using (SolidBrush forebrush = new SolidBrush(Color.White))
            {
                // Centers the label across the whole control width and draws it 7 pixels below the
                // row top. For example, Width 186 and text width 100 give x 43.
                int width = (int) graphics.MeasureString(_ButtonText[Index], Font).Width;

                int offsetX = 0 + (Width - width) / 2;

                graphics.DrawString(_ButtonText[Index], Font, forebrush, offsetX, offsetY + 7);
            }
        }
        #endregion
    }
}
