/*
 * A DataGridView with double buffering that reports whether its rows or its columns overflow the
 * visible area, and scrolls to a position given as a fraction, where 0 is the start and 1 is the
 * end. Each scroll setter works out the overflow the same way as its matching property, so a
 * caller can check a property and then drive the matching setter.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace PopupDialogLib
{
    public class DoubleBufferedGridView : DataGridView
    {
        public DoubleBufferedGridView()
        {
            this.DoubleBuffered = true;
        }

        [Browsable(false)]
        public bool IsVScrollNeeded
        {
            get
            {
                int count = this.RowCount;
                int visib = this.Rows.GetRowCount(DataGridViewElementStates.Displayed);
                int hiddenCells = count - visib;

                return hiddenCells > 0;
            }
        }

        [Browsable(false)]
        public bool IsHScrollNeeded
        {
            get
            {
                int width = this.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
                int rowDispIndex = this.FirstDisplayedScrollingRowIndex;
                // The width of the first displayed row's rectangle is taken as the visible row
                // area; with no displayed row, the client width is used.
                int visibWidth = (rowDispIndex >= 0) ? this.GetRowDisplayRectangle(rowDispIndex, false).Width : this.ClientSize.Width;
                if (this.RowHeadersVisible) visibWidth -= this.RowHeadersWidth;

                return width > visibWidth;
            }
        }

        public void SetVScroll(double alpha)
        {
            int count = this.RowCount;
            int visib = this.Rows.GetRowCount(DataGridViewElementStates.Displayed);
            int hiddenCells = count - visib;
            // With 100 rows and 20 displayed, 80 are hidden, so an alpha of 0.5 makes row 40 the
            // first row shown.
            int first = (int)Math.Round(hiddenCells * alpha);

            // The clamps keep the index inside 0 to RowCount - 1 when alpha falls outside 0 to 1.
            if (first < 0) first = 0;
            if (first > this.RowCount - 1) first = this.RowCount - 1;

            if(this.RowCount > 0)
                this.FirstDisplayedScrollingRowIndex = first;
        }

        public void SetHScroll(double alpha)
        {
            int width = this.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
            int rowDispIndex = this.FirstDisplayedScrollingRowIndex;
            int visibWidth = (rowDispIndex >= 0) ? this.GetRowDisplayRectangle(rowDispIndex, false).Width : this.ClientSize.Width;
            if (this.RowHeadersVisible) visibWidth -= this.RowHeadersWidth;
            // With columns 800 wide and 500 visible, an alpha of 0.4 gives an offset of 120; a
            // negative result, when nothing overflows, leaves the offset unchanged.
            int horiz = (int)(alpha * (width - visibWidth));
            if (horiz >= 0)
                this.HorizontalScrollingOffset = horiz;
        }
    }
}
