// Stand-in for VisualHint Smart PropertyGrid.NET (not served): feels (which in-place control edits a value)
// and looks (how a value is drawn in its cell), with the built-in ones the callers name.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>
    /// Feels and looks for grid rows. A PropertyFeel keeps one in-place control, which a derived
    /// feel must supply. ShowControl returns null until that control exists; otherwise MoveControl
    /// places it, it is made visible and the grid is told. HideControl reads the owner enumerator
    /// through IInPlaceControl. A PropertyLook draws its attached value's display string on one
    /// vertically centred, ellipsis-ended line. The check box and radio button looks first draw a
    /// 13-pixel box after the grid's text margin, then narrow the rectangle by box plus margin.
    /// </summary>
    public enum ScrollValueOnDoubleClickSource { FromInPlaceControl, FromLabel }

    /// <summary>An in-place control: edits the value of OwnerPropertyEnumerator and commits it.</summary>
    public interface IInPlaceControl
    {
        PropertyEnumerator OwnerPropertyEnumerator { get; set; }
        bool RealtimeChange { get; set; }
        TextBox TextBox { get; }
        void OnF4();
        bool OnParentKeyDown(KeyEventArgs e);
        void RepositionChildren();
        bool GoToNextPropertyOnTab(bool forward);
        bool ScrollValueOnDoubleClick(bool forward, ScrollValueOnDoubleClickSource source);
        PropertyValue.ValueValidationResult CommitChanges(bool final);
        Control GetDropDownContainer();
    }

    /// <summary>Shows, places and hides the in-place control of the selected row; one control per feel, reused.</summary>
    public class PropertyFeel
    {
        protected Control mInPlaceCtrl;
        protected Control mParentWnd;
        protected PropertyGrid mGrid;

        public PropertyFeel(PropertyGrid grid)
        {
            mGrid = grid;
            mParentWnd = grid;
        }

        /// <summary>The name it is registered under.</summary>
        public string Name { get; set; }
        public Control InPlaceCtrl { get { return mInPlaceCtrl; } }

        public virtual bool DontShowInPlaceCtrl(PropertyEnumerator propEnum) { return propEnum.Property.Value.IsReadOnly(propEnum); }

        /// <summary>Shows the control made by a derived feel (placed by MoveControl) and returns it.</summary>
        public virtual Control ShowControl(Rectangle valueRect, PropertyEnumerator propEnum)
        {
            if (mInPlaceCtrl == null)
                return null;
            MoveControl(valueRect, propEnum);
            mInPlaceCtrl.Visible = true;
            mGrid.NotifyInPlaceCtrlVisible(new InPlaceCtrlVisibleEventArgs(propEnum, mInPlaceCtrl));
            return mInPlaceCtrl;
        }

        public virtual void MoveControl(Rectangle valueRect, PropertyEnumerator propEnum)
        {
            if (mInPlaceCtrl != null && mInPlaceCtrl.Bounds != valueRect)
                mInPlaceCtrl.Bounds = valueRect;
        }

        public virtual void HideControl()
        {
            if (mInPlaceCtrl != null && mInPlaceCtrl.Visible)
            {
                mInPlaceCtrl.Visible = false;
                mGrid.NotifyInPlaceCtrlHidden(new InPlaceCtrlVisibleEventArgs(((IInPlaceControl)mInPlaceCtrl).OwnerPropertyEnumerator, mInPlaceCtrl));
            }
        }

        protected void NotifyInPlaceControlCreated(PropertyEnumerator propEnum)
        {
            mInPlaceCtrl.BackColor = mGrid.BackColor;
            mInPlaceCtrl.ForeColor = propEnum.Property.ForeColor;
        }
    }

    /// <summary>Draws a value in its cell (the display string, left aligned).</summary>
    public class PropertyLook
    {
        public PropertyValue Value { get; private set; }

        internal void Attach(PropertyValue value) { Value = value; }

        public virtual void AttachProperty(PropertyEnumerator propEnum) { }

        public virtual string DisplayString { get { return Value.GetDisplayString(Value.GetValue()); } }

        public virtual Rectangle GetDisplayStringRect(Graphics graphics, Rectangle valueRect, Point point)
        {
            return Value.GetStringValueRect(graphics, valueRect, point);
        }

        public virtual void OnDraw(Graphics graphics, Rectangle valueRect, Color textColor, PropertyEnumerator propEnum,
            string drawAnotherString, bool multipleTexts, PropertyValue.DrawValueIn drawValueIn)
        {
            Rectangle r = GetDisplayStringRect(graphics, valueRect, Point.Empty);
            Win32Calls.DrawText(graphics, drawAnotherString ?? DisplayString, ref r, Value.Font, textColor,
                (int)(Win32Calls.DRAW_TEXT.DT_SINGLELINE | Win32Calls.DRAW_TEXT.DT_VCENTER | Win32Calls.DRAW_TEXT.DT_NOPREFIX | Win32Calls.DRAW_TEXT.DT_END_ELLIPSIS));
        }
    }

    /// <summary>A check box before the display string.</summary>
    public class PropertyCheckboxLook : PropertyLook
    {
        public override void OnDraw(Graphics graphics, Rectangle valueRect, Color textColor, PropertyEnumerator propEnum,
            string drawAnotherString, bool multipleTexts, PropertyValue.DrawValueIn drawValueIn)
        {
            Rectangle box = new Rectangle(valueRect.X + Value.Grid.GlobalTextMargin, valueRect.Y + (valueRect.Height - 13) / 2, 13, 13);
            Value.Grid.DrawManager.DrawCheckBox(graphics, Value.Grid, box, Equals(Value.GetValue(), true), !Value.IsReadOnly(propEnum), drawValueIn);
            valueRect.X += 13 + Value.Grid.GlobalTextMargin;
            valueRect.Width -= 13 + Value.Grid.GlobalTextMargin;
            base.OnDraw(graphics, valueRect, textColor, propEnum, drawAnotherString, multipleTexts, drawValueIn);
        }
    }

    /// <summary>A radio button before the display string.</summary>
    public class PropertyRadioButtonLook : PropertyLook
    {
        public override void OnDraw(Graphics graphics, Rectangle valueRect, Color textColor, PropertyEnumerator propEnum,
            string drawAnotherString, bool multipleTexts, PropertyValue.DrawValueIn drawValueIn)
        {
            Rectangle box = new Rectangle(valueRect.X + Value.Grid.GlobalTextMargin, valueRect.Y + (valueRect.Height - 13) / 2, 13, 13);
            Value.Grid.DrawManager.DrawRadioButton(graphics, Value.Grid, box, true, !Value.IsReadOnly(propEnum), drawValueIn);
            valueRect.X += 13 + Value.Grid.GlobalTextMargin;
            valueRect.Width -= 13 + Value.Grid.GlobalTextMargin;
            base.OnDraw(graphics, valueRect, textColor, propEnum, drawAnotherString, multipleTexts, drawValueIn);
        }
    }
}
