/*
 * A clickable panel that shows the current item of a selectable list over the shared background,
 * and on a left press opens a DropDownList directly below itself. When the list closes, its
 * selected index is copied back, and MenuSelected is raised only if the index changed. Subclasses
 * supply the pressed and unpressed images that painting draws. Changes to the items, the selection
 * or the override text all trigger a repaint.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Misc.Collections;
using Misc.Exceptions;
using Misc.GUI;
using PopupDialogLib;
using Misc.Enumerations;

namespace OverviewControlsLib
{
    public class TransMenu : TransPanel
    {
        #region DllImport
        /// <summary>
        /// Used after Show to bring the drop-down window to the front.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        #endregion

        #region Events
        public event EventHandler MenuSelected;
        #endregion

        #region Member Variables
        readonly SelectableList<object> m_Items;
        /// <summary>
        /// True from a left press until the drop-down closes; subclasses read it to choose how to
        /// paint.
        /// </summary>
        protected bool m_MouseIsDown;
        protected Image m_UnpressedImage;
        protected Image m_PressedImage;
        /// <summary>
        /// The open drop-down, or null before the first press and after CloseMenu.
        /// </summary>
        protected DropDownList m_DropList;
        private string m_textWhenNoneSelected = "";
        private string m_overrideText;
        #endregion

        #region Properties
        public string _TextWhenNoneSelected
        {
            get { return m_textWhenNoneSelected; }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                m_textWhenNoneSelected = value;
            }
        }

        /// <summary>
        /// Read in this class's constructor, so an override runs before the subclass constructor
        /// and must not rely on the subclass's own fields.
        /// </summary>
        protected virtual bool _Exclusive
        {
            get
            {
                return true;
            }
        }

        protected virtual bool _AllowNull
        {
            get
            {
                return false;
            }
        }

        public string _OverrideText
        {
            get
            {
                return m_overrideText;
            }
            set
            {
                // Only a real change triggers OnOverrideTextChanged, which repaints synchronously
                // with Refresh.
                bool changed = _OverrideText != value;
                m_overrideText = value;
                if (changed)
                {
                    OnOverrideTextChanged();
                }
            }
        }

        /// <summary>
        /// Always returns the clickable cursor, whatever was assigned.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                return PCursors.Clickable();
            }
        }

        public SelectableList<object> Items
        {
            get
            {
                return m_Items;
            }
        }
        #endregion

        #region Constructor
        public TransMenu()
        {
            m_Items = new SelectableList<object>(_Exclusive, _AllowNull);
            m_MouseIsDown = false;

            m_Items._SelectedIndexChanged += Event_Items_SelectedIndexChanged;
            m_Items._CollectionChanged += Event_Items_CollectionChanged;
        }

        private void Event_Items_CollectionChanged(SelectableList<object> arg1, CollectionChangeState arg2, object[] arg3)
        {
            Invalidate();
        }

        private void Event_Items_SelectedIndexChanged(SelectableList<object> arg1, int arg2)
        {
            Invalidate();
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Enum values are shown by their display name, null as an empty string, and anything else
        /// through ToString.
        /// </summary>
        static private string AsString(Object value)
        {
            if (value == null)
            {
                return "";
            }

            Enum enumValue = value as Enum;
            if (enumValue != null)
            {
                return enumValue.EnumGetItemDisplayName();
            }

            return value.ToString();
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Does nothing when no drop-down is open.
        /// </summary>
        public void CloseMenu()
        {
            if (m_DropList != null)
            {
                m_DropList.Close();
                m_DropList = null;
                Invalidate();
            }
        }
        #endregion

        #region Overriden Functions
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_MouseIsDown = true;
                    // The list starts at the current selection and takes the control's width. It
                    // is placed just below the control, in screen coordinates.
                    m_DropList = new DropDownList(m_Items, m_Items._SelectedIndex, Width);
                    m_DropList.Font = Font;
                    m_DropList.Location = PointToScreen(new Point(0, Height));
                    m_DropList.FormClosed += m_DropList_FormClosed;
                    m_DropList.Show();
                    SetForegroundWindow(m_DropList.Handle);
                    Invalidate();
                }
            }
            catch (Exception eee)
            {
                if (DefaultExceptionHandler.Handle(eee)) throw;
            }
        }

        private void OnOverrideTextChanged()
        {
            Refresh();
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                Graphics graphics = e.Graphics;

                const int TEXT_X = 4;
                const int TEXT_Y = 10;

                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                // Override text comes first, then the selected item, then _TextWhenNoneSelected.
                // For example, with no override and index -1, _TextWhenNoneSelected is shown.
                string text = (_OverrideText != null) ? _OverrideText :
                              m_Items._SelectedIndex >= 0 ? AsString(m_Items._SelectedItem) : this._TextWhenNoneSelected;

                if (m_MouseIsDown)
                {
                    graphics.DrawImage(m_PressedImage, new Rectangle(0, 0, Width, Height));
                    using (var shadowBrush = new SolidBrush(Color.Black))
                    {
                        using (new SolidBrush(Color.White))
                        {
                            // Pressed text starts at (10, 4), while unpressed text below starts at
                            // (10, 2).
                            graphics.DrawString(text, Font, shadowBrush, TEXT_Y, TEXT_X);
                        }
                    }
                }
                else
                {
                    graphics.DrawImage(m_UnpressedImage, new Rectangle(0, 0, Width, Height));

                    using (SolidBrush shadowBrush = new SolidBrush(Color.Black))
                    {
                        graphics.DrawString(text, Font, shadowBrush, 10, 2);
                    }
                }
            }
            catch (Exception eee)
            {
                if (DefaultExceptionHandler.Handle(eee)) throw;
            }
        }

        /// <summary>
        /// Only a changed index is copied back and announced. The pressed flag is then cleared, and
        /// Refresh repaints the unpressed state at once.
        /// </summary>
        private void m_DropList_FormClosed(Object sender, EventArgs e)
        {
            if (m_Items._SelectedIndex != m_DropList.SelectedIndex)
            {
                m_Items._SelectedIndex = m_DropList.SelectedIndex;
                if (MenuSelected != null)
                {
                    MenuSelected(this, EventArgs.Empty);
                }
            }
            m_MouseIsDown = false;
            Refresh();
        }

        #endregion
    }
}
