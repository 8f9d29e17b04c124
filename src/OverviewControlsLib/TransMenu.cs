/*
 * Draws a clickable, image-backed button showing one line of text, and on a left press opens a
 * DropDownList of its items just below it. The items live in a SelectableList; changes to its
 * contents or selection only repaint the control. When the drop-down closes, its index is copied
 * back, and MenuSelected fires only if that index changed. The text shown is chosen in order:
 * _OverrideText, then the selected item's display string, then _TextWhenNoneSelected. Subclasses
 * supply m_UnpressedImage and m_PressedImage and may override _Exclusive and _AllowNull.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using PopupDialogLib;

using Misc.Collections;
using Misc.Exceptions;
using Misc.Enumerations;
using Misc.GUI;

namespace OverviewControlsLib
{
    /// <summary>
    /// This is an evolution of Chartmenu and TransCombo that were used in Overview and Graphsetup before
    /// </summary>
    public class TransMenu : TransPanel
    {
        // - CONSTANTS -

        private const bool IsDebug = false;

        // - PROPERTIES, FIELDS, EVENTS -

        public event EventHandler MenuSelected;

        public string _TextWhenNoneSelected
        {
            get
            {
                return m_textWhenNoneSelected;
            }
            set
            {
                // Null is stored as an empty string, so OnPaint never draws a null text.
                if (value == null) { value = ""; }
                m_textWhenNoneSelected = value;
            }
        }

        /// <summary>
        /// This and _AllowNull are read once, in the constructor, and passed to the SelectableList.
        /// An override there would not yet see values assigned in a subclass constructor body.
        /// </summary>
        protected virtual bool _Exclusive { get { return true; } }

        protected virtual bool _AllowNull { get { return false; } }

        [SuppressMessage("Microsoft.Design", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Well, for us it is OK")]

        /// <summary>
        /// Hack hack hack. CAD image, 30 tall, suddenly doesnt look correct. All other six images do.
        /// </summary>
        protected virtual int _TextVerticalAdjustment
        {
            // Moves the text box down one pixel for controls 30 pixels tall or less; taller
            // controls get no shift.
            get { return (this.Height <= 30) ? 1 : 0; }
        }

        public override Cursor Cursor
        {
            // The getter ignores any assigned cursor and always returns the clickable cursor.
            get { return PCursors.Clickable(); }
        }

        readonly private SelectableList<object> m_Items;
        public SelectableList<object> Items { get { return m_Items; } }

        protected bool m_MouseIsDown;
        protected Image m_UnpressedImage;

        protected Image m_PressedImage;

        protected DropDownList m_DropList;

        private string m_textWhenNoneSelected = "";

        private string m_overrideText;

        public string _OverrideText
        {
            get { return m_overrideText; }
            set
            {
                // Refreshes only on a real change. Setting null removes the override, so the
                // selected item's text shows again.
                bool changed = this._OverrideText != value;

                m_overrideText = value;

                if (changed)
                {
                    this.OnOverrideTextChanged();
                }
            }
        }

        // - CONSTRUCTORS & DESTRUCTORS -
        public TransMenu()
        {
            m_Items = new SelectableList<object>(_Exclusive, _AllowNull);
            m_MouseIsDown = false;

            m_Items._SelectedIndexChanged += this.Event_Items_SelectedIndexChanged;
            m_Items._CollectionChanged += this.Event_Items_CollectionChanged;
        }

        // - METHODS -

        public void RaiseMenuSelected()
        {
            // Lets outside code raise MenuSelected without any change to the selection.
            if (MenuSelected != null)
            {
                MenuSelected(this, EventArgs.Empty);
            }
        }

        private void Event_Items_CollectionChanged(SelectableList<object> arg1, CollectionChangeState arg2, object[] arg3)
        {
            this.Invalidate();
        }

        private void Event_Items_SelectedIndexChanged(SelectableList<object> arg1, int arg2)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Hint: If the item is an enum, the name should be HUMAN READABLE (!!!)
        /// </summary>
        private static string AsString(object value)
        {
            if (value == null) { return ""; }

            if (value is Enum)
            {
                // Enums are shown by their display-name lookup instead of ToString.
                return EnumGUITools.EnumGetItemDisplayName((Enum)value);
            }

            return value.ToString();
        }

        public void CloseMenu()
        {
            // Does nothing when no list is open.
            if (m_DropList != null)
            {
                m_DropList.Close();
                m_DropList = null;
                this.Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_MouseIsDown = true;
                    // A new list is built on every left press. It is as wide as this control,
                    // placed at the screen point just below its bottom-left corner, and starts on
                    // the current selection.
                    m_DropList = new DropDownList(m_Items, m_Items._SelectedIndex, this.Width)
                    {
                        Font = (ThemesHelper.Is6i ? GUIElementsLib.ProjectFonts.SelmerixDefaultFont16 : this.Font),
                        Location = this.PointToScreen(new Point(0, this.Height))
                    };
                    m_DropList.FormClosed += m_DropList_FormClosed;
                    m_DropList.Show(this);

                    this.Invalidate();
                }
            }
            catch (Exception exc)
            {
                // The handler decides whether the exception is rethrown or swallowed.
                if (DefaultExceptionHandler.Handle(exc)) { throw; }
            }
        }

        private void OnOverrideTextChanged()
        {
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                using (SolidBrush brush = new SolidBrush(ThemesHelper.PelbezoBlueText))
                {
                    Graphics g = e.Graphics;
                    const int txtX = 10;

                    g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                    string text = (this._OverrideText != null ? this._OverrideText : (m_Items._SelectedIndex >= 0 ? TransMenu.AsString(m_Items._SelectedItem) : this._TextWhenNoneSelected));

                    using (StringFormat sf = new StringFormat())
                    {
                        sf.Alignment = StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Center;

                        // Text starts 10 pixels from the left and is centred vertically below the
                        // adjustment. For a control 30 pixels high, the box starts at y=1 and is
                        // one pixel shorter.
                        RectangleF rect = new RectangleF(txtX, this._TextVerticalAdjustment, this.DisplayRectangle.Width - txtX, this.DisplayRectangle.Height - this._TextVerticalAdjustment);

                        Image image = (m_MouseIsDown ? m_PressedImage : m_UnpressedImage);
                        // The face image is stretched over the whole control; the pressed image is
                        // used while m_MouseIsDown is set.
                        g.DrawImage(image, new Rectangle(0, 0, Width, Height));

                        g.DrawString(text, this.Font, (ThemesHelper.Is6i ? brush : Brushes.Black), rect, sf);
                    }
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) { throw; }
            }
        }

        private void m_DropList_FormClosed(object sender, EventArgs e)
        {
            // MenuSelected fires only when the chosen index differs, so closing the list without a
            // change raises nothing.
            if (m_Items._SelectedIndex != m_DropList.SelectedIndex)
            {
                m_Items._SelectedIndex = m_DropList.SelectedIndex;
                if (MenuSelected != null)
                {
                    MenuSelected(this, EventArgs.Empty);
                }
            }
            // The flag is cleared before Refresh, so the repaint shows the unpressed image.
            m_MouseIsDown = false;
            this.Refresh();
        }
    }
}
