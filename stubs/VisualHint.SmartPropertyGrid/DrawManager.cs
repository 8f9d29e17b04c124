// Stand-in for VisualHint Smart PropertyGrid.NET (not served): the draw manager that paints the grid's
// parts (background, labels, values, signs, check boxes). A derived manager overrides any part.
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>
    /// Paints each grid part through virtual methods using system colours. Label and value
    /// backgrounds take the grid's colours, and the selected row's label uses SelectedBackColor.
    /// Labels are drawn on one line and cut with an ellipsis. The sign is a box with a minus,
    /// crossed into a plus while the property is collapsed.
    /// </summary>
    public class CustomDrawManager
    {
        public virtual bool ShowCategoryVerticalLine { get { return true; } }

        public virtual void DrawGridBackground(Graphics graphics, Rectangle rect)
        {
            using (Brush b = new SolidBrush(SystemColors.Window)) graphics.FillRectangle(b, rect);
        }

        public virtual void DrawGridNonClientArea(Graphics graphics, Rectangle rect) { }
        public virtual void DrawButtonsBackground(Graphics graphics, Rectangle rect) { }
        public virtual void DrawButtonsGap(Graphics graphics, Rectangle commentRect) { }

        public virtual Color GetValueBackgroundColor(PropertyEnumerator propEnum)
        {
            return propEnum.Property.ParentGrid.BackColor;
        }

        public virtual void DrawLeftColumnBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum)
        {
            graphics.FillRectangle(SystemBrushes.Control, rect);
        }

        public virtual void DrawCategoryLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum)
        {
            graphics.FillRectangle(SystemBrushes.Control, rect);
        }

        public virtual void DrawSubCategoryLabelBackground(Graphics graphics, int labelRectX, Rectangle rect, PropertyEnumerator propEnum)
        {
            graphics.FillRectangle(SystemBrushes.Control, rect);
        }

        public virtual void DrawPropertyLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum)
        {
            PropertyGrid grid = propEnum.Property.ParentGrid;
            using (Brush b = new SolidBrush(grid.SelectedPropertyEnumerator == propEnum ? grid.SelectedBackColor : grid.BackColor))
                graphics.FillRectangle(b, rect);
        }

        public virtual void DrawPropertyValueBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum, PropertyValue.DrawValueIn drawValueIn)
        {
            using (Brush b = new SolidBrush(GetValueBackgroundColor(propEnum))) graphics.FillRectangle(b, rect);
        }

        public virtual void DrawCategoryLabelText(Graphics graphics, Rectangle itemRect, Rectangle labelRect, Color textColor, PropertyEnumerator propEnum)
        {
            DrawLabel(graphics, propEnum.Property.GetLabelTextRect(itemRect, propEnum), textColor, propEnum, FontStyle.Bold);
        }

        public virtual void DrawSubCategoryLabelText(Graphics graphics, Rectangle itemRect, Rectangle labelRect, Color textColor, PropertyEnumerator propEnum)
        {
            DrawLabel(graphics, propEnum.Property.GetLabelTextRect(itemRect, propEnum), textColor, propEnum, FontStyle.Bold);
        }

        public virtual void DrawPropertyLabelText(Graphics graphics, Rectangle labelColumnRect, Rectangle strRect, Color textColor, PropertyVisibleDeepEnumerator propEnum)
        {
            DrawLabel(graphics, strRect, textColor, propEnum, propEnum.Property.Font.Style);
        }

        void DrawLabel(Graphics graphics, Rectangle rect, Color textColor, PropertyEnumerator propEnum, FontStyle style)
        {
            using (Font f = new Font(propEnum.Property.Font, style))
                Win32Calls.DrawText(graphics, propEnum.Property.DisplayName, ref rect, f, textColor,
                    (int)(Win32Calls.DRAW_TEXT.DT_SINGLELINE | Win32Calls.DRAW_TEXT.DT_VCENTER | Win32Calls.DRAW_TEXT.DT_NOPREFIX | Win32Calls.DRAW_TEXT.DT_END_ELLIPSIS));
        }

        public virtual void DrawSeparationLines(Graphics graphics, Rectangle itemRect, Rectangle labelRect, PropertyEnumerator propEnum)
        {
            graphics.DrawLine(SystemPens.ControlLight, itemRect.Left, itemRect.Bottom - 1, itemRect.Right, itemRect.Bottom - 1);
            if (!propEnum.Property.IsCategory)
                graphics.DrawLine(SystemPens.ControlLight, labelRect.Right, itemRect.Top, labelRect.Right, itemRect.Bottom);
        }

        public virtual void DrawPlusMinusSign(Graphics graphics, Control control, Rectangle itemRect, PropertyEnumerator propEnum)
        {
            Rectangle r = propEnum.Property.GetSignRect(itemRect, propEnum);
            graphics.FillRectangle(SystemBrushes.Window, r);
            graphics.DrawRectangle(SystemPens.ControlDark, r);
            int my = r.Y + r.Height / 2, mx = r.X + r.Width / 2;
            graphics.DrawLine(SystemPens.ControlText, r.X + 2, my, r.Right - 2, my);
            if (!propEnum.Property.Expanded)
                graphics.DrawLine(SystemPens.ControlText, mx, r.Y + 2, mx, r.Bottom - 2);
        }

        public virtual void DrawCheckBox(Graphics graphics, Control control, Rectangle buttonRect, bool drawChecked, bool drawEnabled, PropertyValue.DrawValueIn drawValueIn)
        {
            ControlPaint.DrawCheckBox(graphics, buttonRect, (drawChecked ? ButtonState.Checked : ButtonState.Normal) | (drawEnabled ? 0 : ButtonState.Inactive));
        }

        public virtual void DrawRadioButton(Graphics graphics, Control control, Rectangle radioRect, bool drawChecked, bool drawEnabled, PropertyValue.DrawValueIn drawValueIn)
        {
            ControlPaint.DrawRadioButton(graphics, radioRect, (drawChecked ? ButtonState.Checked : ButtonState.Normal) | (drawEnabled ? 0 : ButtonState.Inactive));
        }
    }
}
