/*
 * Hosts an in-place editor for a property grid that edits two values of one property at once: the
 * property's main value, tied to the left pin of a two-pin RangeTrackBar, and its secondary
 * "maxrange" value, tied to the right pin. Assigning OwnerPropertyEnumerator binds the control,
 * creates or drops the trackbar and copies the stored values onto the pins and texts, after which
 * RepositionChildren lays out the optional left and right text boxes around the trackbar. Text
 * typed into the boxes reaches the property only through CommitLeftChanges and CommitRightChanges,
 * which parse it, check the left/right order, store it and raise the grid's validation and change
 * notifications. Trackbar moves and arrow keys rewrite the texts and, with RealtimeChange on,
 * commit at once. Enter, Tab and Escape commit as well, and Tab steps focus from the left box to
 * the trackbar to the right box. OwnerPropertyEnumerator must be assigned before painting, layout
 * or ReadOnly are used, since all of them dereference it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using Misc.GUI;
using PropertyGrid = VisualHint.SmartPropertyGrid.PropertyGrid;
using PropertyChangedEventArgs = VisualHint.SmartPropertyGrid.PropertyChangedEventArgs;

namespace RangeTrackbar
{
    /// <summary>
    /// Kept out of the designer toolbox; the grid creates and binds it itself.
    /// </summary>
    [ToolboxItem(false)]
    public class PropInPlaceRangeTrackBar : Control, IInPlaceControl
    {
        /// <summary>
        /// Grid that owns the edited property, captured from the enumerator in the
        /// OwnerPropertyEnumerator setter; OnPaint, tab navigation and change notifications use it,
        /// so it is null until the first non-refresh binding.
        /// </summary>
        private PropertyGrid _parentGrid = null;
        /// <summary>
        /// When true, each trackbar move, arrow-key step or rebinding writes the values to the
        /// property straight away instead of waiting for Enter, Tab or Escape.
        /// </summary>
        private bool _realtimeChange = false;

        /// <summary>
        /// Both boxes are created together in the constructor only when it is asked for an editable
        /// control, so code tests just _editLeft and then uses both; the left one edits the main
        /// value.
        /// </summary>
        private PropInPlaceTextbox _editLeft;
        /// <summary>
        /// Edits the secondary value named "maxrange", the one that drives the right pin.
        /// </summary>
        private PropInPlaceSecondaryTextBox _editRight;
        /// <summary>
        /// Set to the box whose text failed the last commit and cleared at the start of each
        /// commit, so TextBox and RightTextBox can hand the failing box to the grid.
        /// </summary>
        private TextBox _textBoxWithInvalidValue = null;
        private RangeTrackBar _trackbar;
        /// <summary>
        /// Outcome of the last validation. The commit methods read it to decide whether a recovery
        /// notification is due, which is sent only when leaving an error state.
        /// </summary>
        private PropertyValue.ValueValidationResult _currentValueValidationResult;
        /// <summary>
        /// Enumerator passed as the failing property in validation events; after a rejected store
        /// it holds the enumerator reported by SetValueFromInPlaceCtrl.
        /// </summary>
        private PropertyEnumerator _currentInvalidPropertyEnum = null;
        private PropertyEnumerator _ownerPropertyEnum = null;
        /// <summary>
        /// Raised while the OwnerPropertyEnumerator setter runs, so pin moves caused by
        /// ResetTrackBarValue neither rewrite the texts nor trigger a realtime commit in
        /// OnTrackBarValueChanged.
        /// </summary>
        private bool _insideOwnerPropertyEnumerator = false;
        /// <summary>
        /// Binding point for the grid. The setter keeps a clone of the enumerator, hands it to the
        /// boxes and trackbar, and then either just resyncs the pins during a grid refresh or
        /// rebuilds the editing state for read-only or editable mode.
        /// </summary>
        public PropertyEnumerator OwnerPropertyEnumerator
        {
            get { return _ownerPropertyEnum; }
            set
            {
                _insideOwnerPropertyEnumerator = true;
                try
                {
                    // A clone is kept so later moves of the caller's enumerator do not change
                    // which property this control edits.
                    _ownerPropertyEnum = (PropertyEnumerator)value.Clone();
                    PropertyValue minRangeValue = _ownerPropertyEnum.Property.GetValue("maxrange");
                    // The main value's validator is copied onto the "maxrange" value, so both pins
                    // are checked by the same rules in ProcessKeyPreview and the commit methods.
                    minRangeValue.Validator = _ownerPropertyEnum.Property.Value.Validator;
                    // With edit boxes, each box receives the enumerator and fills its own text;
                    // without them, the two painted strings are set from the display strings of
                    // the main and "maxrange" values.
                    if (_editLeft != null)
                    {
                        _editLeft.OwnerPropertyEnumerator = _ownerPropertyEnum;
                        _editRight.OwnerPropertyEnumerator = _ownerPropertyEnum;
                    }
                    else
                    {
                        this.TextLeft = _ownerPropertyEnum.Property.Value.DisplayString;
                        this.TextRight = minRangeValue.DisplayString;
                    }
                    if (this._trackbar != null)
                    {
                        this._trackbar.OwnerPropertyEnumerator = this._ownerPropertyEnum;
                    }
                    // While the grid is refreshing its properties, only the pins are
                    // resynchronized and the method returns before any trackbar creation,
                    // read-only switch or realtime commit.
                    if (_ownerPropertyEnum.Property.ParentGrid.IsInsideRefreshProperties)
                    {
                        if (this._trackbar != null)
                            ResetTrackBarValue();
                        return;
                    }
                    // A hidden control starts a new editing session, so any error state left from
                    // an earlier binding is cleared.
                    if (!this.Visible)
                    {
                        _currentValueValidationResult = PropertyValue.ValueValidationResult.Valid;
                    }

                    _parentGrid = _ownerPropertyEnum.Property.ParentGrid;
                    // Editable mode keeps one trackbar across rebindings. It is created on first
                    // use and has its pins reloaded from the property each time.
                    if (!this.ReadOnly)
                    {
                        if (this._trackbar == null)
                        {
                            _trackbar = new RangeTrackBar();
                            // When text boxes are present, Tab moves between the three parts
                            // through ProcessDialogKey, so the trackbar stays out of the normal
                            // tab order.
                            if (this._editLeft != null)
                                _trackbar.TabStop = false;
                            _trackbar.Parent = this;
                            // Pin moves are routed to OnTrackBarValueChanged, which keeps the
                            // texts in step and may commit.
                            _trackbar.ValueChanged += new CDualPinTrackBar.ValueChangedEventHandler(OnTrackBarValueChanged);
                            _trackbar.OwnerPropertyEnumerator = this._ownerPropertyEnum;
                        }
                        ResetTrackBarValue();
                        // In realtime mode the freshly loaded values are committed at once; the
                        // guard flag is still raised, so the resulting pin updates do not loop
                        // back through OnTrackBarValueChanged.
                        if (_realtimeChange)
                            this.CommitChanges(false);
                    }
                    else
                    {
                        // In read-only mode the trackbar is unsubscribed, disposed and dropped,
                        // and only the value text is shown.
                        if (this._trackbar != null)
                        {
                            _trackbar.ValueChanged -= new CDualPinTrackBar.ValueChangedEventHandler(OnTrackBarValueChanged);
                            _trackbar.Dispose();
                            _trackbar = null;
                        }
                        Text = this._ownerPropertyEnum.Property.Value.DisplayString;
                        if (_realtimeChange)
                            this.CommitChanges(false);
                    }
                }
                finally
                {
                    // Cleared in finally so an exception thrown during binding cannot leave
                    // trackbar events permanently ignored.
                    _insideOwnerPropertyEnumerator = false;
                }
            }
        }
        /// <summary>
        /// Resolution, SmallChange, LargeChange and TickFrequency pass straight through to the
        /// trackbar, so they need an editable, bound control with a trackbar. A Resolution change
        /// is followed by a layout pass because the space reserved for value strings comes from the
        /// trackbar's widest value.
        /// </summary>
        public object Resolution
        {
            get { return _trackbar.Resolution; }
            set
            {
                _trackbar.Resolution = value;
                RepositionChildren();
            }
        }
        public object SmallChange
        {
            get { return _trackbar.SmallChange; }
            set
            {
                _trackbar.SmallChange = value;
            }
        }
        public object LargeChange
        {
            get { return _trackbar.LargeChange; }
            set
            {
                _trackbar.LargeChange = value;
            }
        }
        public object TickFrequency
        {
            get { return _trackbar.TickFrequency; }
            set
            {
                _trackbar.TickFrequency = value;
            }
        }
        /// <summary>
        /// Copies both stored values onto the pins, the main value to the left pin and "maxrange"
        /// to the right pin. A value the trackbar rejects with ArgumentOutOfRangeException is
        /// replaced by the nearest end: with a 0..100 range, a stored left value of -5 puts the
        /// left pin at Minimum (0).
        /// </summary>
        internal void ResetTrackBarValue()
        {
            object leftValue;
            try
            {
                leftValue = this._ownerPropertyEnum.Property.Value.GetValue();
                this._trackbar.SetValue(TrackBarPin.Left,
                leftValue);
            }
            catch (ArgumentOutOfRangeException)
            {
                // Out-of-range left values fall back to the trackbar's Minimum; the right pin
                // below falls back to Maximum instead.
                this._trackbar.SetValue(TrackBarPin.Left, this._trackbar.Minimum);
            }
            object rightValue;
            try
            {
                rightValue = this._ownerPropertyEnum.Property.GetValue("maxrange").GetValue();
                this._trackbar.SetValue(TrackBarPin.Right,
                rightValue);
            }
            catch (ArgumentOutOfRangeException)
            {
                this._trackbar.SetValue(TrackBarPin.Right, this._trackbar.Maximum);
            }
        }

        #region Properties

        /// <summary>
        /// Font, BackColor and ForeColor are forwarded to both text boxes when they exist, so the
        /// boxes always match the container they sit in.
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                if (_editLeft != null)
                {
                    _editLeft.Font = value;
                    _editRight.Font = value;
                }
            }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                if (_editLeft != null)
                {
                    _editLeft.BackColor = value;
                    _editRight.BackColor = value;
                }
            }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                if (_editLeft != null)
                {
                    _editLeft.ForeColor = value;
                    _editRight.ForeColor = value;
                }
            }
        }

        /// <summary>
        /// Null in read-only mode and before the first editable binding.
        /// </summary>
        public RangeTrackBar TrackBar
        {
            get { return _trackbar; }
        }

        public bool RealtimeChange
        {
            get { return _realtimeChange; }
            set { _realtimeChange = value; }
        }

        /// <summary>
        /// Read from the bound property each time it is queried, so it throws if no enumerator has
        /// been assigned yet.
        /// </summary>
        public bool ReadOnly
        {
            get { return _ownerPropertyEnum.Property.Value.IsReadOnly(_ownerPropertyEnum); }
        }

        #endregion

        /// <summary>
        /// Texts painted by OnPaint when there are no edit boxes; TextLeft and TextRight store into
        /// these and invalidate.
        /// </summary>
        string _textLeft = "";
        string _textRight = "";
        /// <summary>
        /// With editable true, two text boxes are created and parented here, the right one bound to
        /// the "maxrange" value. Otherwise the values are only painted. The container never takes a
        /// tab stop itself, because OnGotFocus hands focus to a child.
        /// </summary>
        public PropInPlaceRangeTrackBar(bool editable)
        {
            this.TabStop = false;
            if (editable)
            {
                _editLeft = new PropInPlaceTextbox(false);
                _editLeft.Parent = this;
                _editRight = new PropInPlaceSecondaryTextBox("maxrange");
                _editRight.Parent = this;
            }
            // Opaque together with UserPaint and AllPaintingInWmPaint means no background erase
            // happens, so OnPaint must fill the whole client area itself, which it does through
            // DrawPropertyValueBackground.
            SetStyle(ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.UserPaint
                | ControlStyles.Opaque, true);
            this.Cursor = Cursors.Arrow;
        }

        #region Overloaded Methods / Eventhandlers

        /// <summary>
        /// Paints the background, icon and both value strings. The left string starts after the
        /// text margin plus the icon. The right string starts one text margin past the trackbar's
        /// right edge, or past the left string when there is no trackbar.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            PropertyValue pv = this._ownerPropertyEnum.Property.Value;
            _parentGrid.DrawManager.DrawPropertyValueBackground(pevent.Graphics, ClientRectangle, _ownerPropertyEnum, PropertyValue.DrawValueIn.InPlaceControl);
            Rectangle bounds = ClientRectangle;
            // The icon width returned here is widened by one text margin only when an icon was
            // drawn, so a property without an icon adds no extra gap before the left string.
            Rectangle iconRect = pv.DrawIcon(pevent.Graphics, bounds, PropertyValue.DrawValueIn.InPlaceControl);
            if (iconRect.Width > 0)
                iconRect.Width += pv.Grid.GlobalTextMargin;
            Size textMetric1 = Win32Calls.GetTextExtent(pevent.Graphics, TextLeft, this.Font);
            Rectangle textRect1 = bounds;
            // The text rectangle is made one pixel taller than the client area, matching the +1
            // height used in RepositionChildren, and its width is the measured width of the left
            // string.
            textRect1.Height += 1;
            textRect1.X += pv.Grid.GlobalTextMargin + iconRect.Width;
            textRect1.Width = Size.Round(textMetric1).Width;
            Win32Calls.DrawText(pevent.Graphics,
                TextLeft,
                ref textRect1,
                this.Font, this.ForeColor,
                (int)(Win32Calls.DRAW_TEXT.DT_NOPREFIX | Win32Calls.DRAW_TEXT.DT_SINGLELINE | Win32Calls.DRAW_TEXT.DT_VCENTER |
                ((pv.Grid.EllipsisMode & PropertyGrid.EllipsisModes.EllipsisOnValues) != 0 ? Win32Calls.DRAW_TEXT.DT_END_ELLIPSIS : 0) |
                (pv.Grid.RightToLeft == RightToLeft.Yes ? Win32Calls.DRAW_TEXT.DT_RTLREADING | Win32Calls.DRAW_TEXT.DT_RIGHT : Win32Calls.DRAW_TEXT.DT_LEFT)));
            Size textMetric2 = Win32Calls.GetTextExtent(pevent.Graphics, TextRight, this.Font);
            // Example: with a trackbar whose Right is 150 and a margin of 3, the right string
            // starts at x = 153 and runs to the right edge. The right string reuses the left
            // string's flags, so ellipsis and right-to-left reading follow the grid settings for
            // both strings.
            int left2 = (this._trackbar != null ? this._trackbar.Right : textRect1.Right) + pv.Grid.GlobalTextMargin;
            Rectangle textRect2 = new Rectangle(left2, 0, bounds.Right - left2, bounds.Height + 1);
            Win32Calls.DrawText(pevent.Graphics,
                TextRight,
                ref textRect2,
                this.Font, this.ForeColor,
                (int)(Win32Calls.DRAW_TEXT.DT_NOPREFIX | Win32Calls.DRAW_TEXT.DT_SINGLELINE | Win32Calls.DRAW_TEXT.DT_VCENTER |
                ((pv.Grid.EllipsisMode & PropertyGrid.EllipsisModes.EllipsisOnValues) != 0 ? Win32Calls.DRAW_TEXT.DT_END_ELLIPSIS : 0) |
                (pv.Grid.RightToLeft == RightToLeft.Yes ? Win32Calls.DRAW_TEXT.DT_RTLREADING | Win32Calls.DRAW_TEXT.DT_RIGHT : Win32Calls.DRAW_TEXT.DT_LEFT)));

            return;
        }
        /// <summary>
        /// With edit boxes, Text reads and writes the left box. Without them it uses the control's
        /// own text and invalidates, although OnPaint draws TextLeft and TextRight rather than this
        /// value.
        /// </summary>
        public override string Text
        {
            get
            {
                if (_editLeft == null)
                    return base.Text;
                else
                    return _editLeft.Text;
            }
            set
            {
                if (_editLeft == null)
                {
                    base.Text = value;
                    Invalidate();
                    return;
                }
                _editLeft.Text = value;
                return;
            }
        }
        /// <summary>
        /// Width reserved for each value: the trackbar's widest value string in the current font
        /// plus a text margin on each side, for example 30 + 2 * 3 = 36 pixels. Without a trackbar
        /// the whole client width is returned.
        /// </summary>
        private int GetEditWidth()
        {
            int editWidth;
            int minWidth;
            if (_trackbar != null)
            {
                using (Graphics g = CreateGraphics())
                {
                    editWidth = _trackbar.GetMaxWidth(g, this.Font);
                    minWidth = (editWidth + 2 * _ownerPropertyEnum.Property.ParentGrid.GlobalTextMargin);
                }
            }
            else
                return ClientRectangle.Width;
            return minWidth;
        }

        /// <summary>
        /// Places the boxes and trackbar inside the client area. Nothing happens when the width is
        /// zero. The left edge comes from the value string rectangle; with boxes, each box is one
        /// reserved width wide at its end of the row and the trackbar fills the gap between them.
        /// Every rectangle is mirrored for right-to-left grids before use.
        /// </summary>
        public virtual void RepositionChildren()
        {
            Rectangle clientRect = ClientRectangle;
            if (clientRect.Width > 0)
            {
                Rectangle bounds = ClientRectangle;
                bounds.Height += 1;
                using (Graphics g = CreateGraphics())
                {
                    bounds = _ownerPropertyEnum.Property.Value.GetStringValueRect(g, bounds, Point.Empty);
                    bounds.Height -= 1;
                    int globalTextMargin = _ownerPropertyEnum.Property.ParentGrid.GlobalTextMargin;
                    // The start of the value string rectangle minus one margin, moved right by
                    // (margin - EditboxLeftMargin) unless EditboxLeftMargin is -1. Example: string
                    // left 20, margin 3, EditboxLeftMargin 1 gives 17 + 2 = 19.
                    int left = (bounds.Left - globalTextMargin) + ((_ownerPropertyEnum.Property.Value.EditboxLeftMargin == -1) ? 0 : (globalTextMargin - _ownerPropertyEnum.Property.Value.EditboxLeftMargin));

                    int minWidth = GetEditWidth();
                    // minimum size
                    if (_editLeft != null)
                    {
                        // Left box at the computed left edge, one pixel below the top and one
                        // pixel shorter than the client height.
                        Rectangle editRect1 = new Rectangle(left, 0, minWidth, clientRect.Height);
                        editRect1.Y += 1;
                        editRect1.Height -= 1;

                        // Right box flush with the right edge of the client area, with the same
                        // width and vertical inset as the left box.
                        Rectangle editRect2 = new Rectangle(clientRect.Right - minWidth, 0, minWidth, clientRect.Height);
                        editRect2.Y += 1;
                        editRect2.Height -= 1;

                        // The margins the left text box reports through EM_GETMARGINS are turned
                        // into a minimum width below which the boxes are not shown.
                        int leftOfTxtbox = Win32Calls.LoWord(Win32Calls.SendMessage(_editLeft.Handle, Win32Calls.EM_GETMARGINS, IntPtr.Zero, IntPtr.Zero));
                        int lefth = Win32Calls.LoWord(leftOfTxtbox) + Win32Calls.HiWord(leftOfTxtbox);

                        // Boxes narrower than that minimum are hidden rather than shrunk. Focus is
                        // first moved to the parent if either box holds it, so focus does not stay
                        // on a hidden control.
                        if (editRect1.Width <= lefth)
                        {
                            if (_editLeft.Focused || _editRight.Focused)
                            {
                                this.Parent.Focus();
                            }
                            _editLeft.Visible = false;
                            _editRight.Visible = false;
                        }
                        else
                        {
                            _editLeft.Visible = true;

                            // Both boxes are centered on the font height. Example: a box height of
                            // 19 with tmHeight 15 leaves 4, so each box moves down 2 pixels and
                            // loses 2 pixels of height.
                            Win32Calls.TEXTMETRIC metric = new Win32Calls.TEXTMETRIC();
                            Win32Calls.GetTextMetrics(g, this.Font, ref metric);
                            int specialAdjustment = editRect1.Height - metric.tmHeight;
                            editRect1.Y += specialAdjustment / 2;
                            editRect1.Height -= specialAdjustment / 2;

                            _editLeft.Invalidate();
                            // Invalidate comes before the new bounds, so the box repaints at its
                            // new position.
                            _editLeft.Bounds = this.OwnerPropertyEnumerator.Property.ParentGrid.TransformRectIfRTL(editRect1, this.ClientSize.Width);

                            _editRight.Visible = true;

                            editRect2.Y += specialAdjustment / 2;
                            editRect2.Height -= specialAdjustment / 2;

                            _editRight.Invalidate();
                            _editRight.Bounds = this.OwnerPropertyEnumerator.Property.ParentGrid.TransformRectIfRTL(editRect2, this.ClientSize.Width);
                        }

                        if (this._trackbar != null)
                        {
                            // The trackbar span comes from the unmirrored box rectangles, from the
                            // left box's right edge to the right box's left edge, and is mirrored
                            // only afterwards, so in right-to-left grids it still sits between the
                            // two boxes.
                            Rectangle trackBarRect = new Rectangle(editRect1.Right, 0, editRect2.Left - editRect1.Right, clientRect.Height);
                            trackBarRect = this.OwnerPropertyEnumerator.Property.ParentGrid.TransformRectIfRTL(trackBarRect, this.ClientSize.Width);
                            _trackbar.Bounds = trackBarRect;
                        }
                    }
                    else
                    {
                        if (this._trackbar != null)
                        {
                            // Without boxes, a reserved width is kept free at each side for the
                            // painted strings. Example: client width 200, left 19, reserved 36
                            // gives a trackbar from x = 55 with width 200 - 55 - 36 = 109.
                            left += minWidth;
                            Rectangle trackBarRect = new Rectangle(left, 0, clientRect.Width - left - minWidth, clientRect.Height);
                            trackBarRect = this.OwnerPropertyEnumerator.Property.ParentGrid.TransformRectIfRTL(trackBarRect, this.ClientSize.Width);

                            _trackbar.Bounds = trackBarRect;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Every resize relays out the children after the base handling has updated the client
        /// size.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RepositionChildren();
        }
        /// <summary>
        /// Keeps the text of the moved pin in step with the trackbar, using as many decimals as the
        /// resolution shows, and commits when in realtime mode. Events raised while the enumerator
        /// is being assigned are ignored.
        /// </summary>
        private void OnTrackBarValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (!_insideOwnerPropertyEnumerator)
            {
                // Decimals are taken from the length of the resolution's string minus two.
                // Example: "0.01" gives 2 and the format "{0:#0.00}"; "1" or "10" give no positive
                // count, so "{0}" is used.
                int resolutionPrec = this.Resolution.ToString().Length - 2;
                string format = "{0}";
                if (resolutionPrec > 0)
                    format = "{0:#0." + new string('0', resolutionPrec) + "}";
                if (e.Pin == TrackBarPin.Left)
                    TextLeft = string.Format(format, _trackbar.GetValue(TrackBarPin.Left));
                else
                    TextRight = string.Format(format, _trackbar.GetValue(TrackBarPin.Right));
                // The commit and the reselection of the owning property happen between BeginUpdate
                // and EndUpdate, so the grid redraws once for the whole step.
                if (_realtimeChange)
                {
                    this.OwnerPropertyEnumerator.Property.ParentGrid.BeginUpdate();
                    CommitChanges(false);
                    this.OwnerPropertyEnumerator.Property.ParentGrid.SelectAndFocusProperty(this.OwnerPropertyEnumerator, false);

                    this.OwnerPropertyEnumerator.Property.ParentGrid.EndUpdate();
                }
            }
        }
        private void OnScroll(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Records the window named in the focus message: for WM_KILLFOCUS the one receiving focus,
        /// for WM_SETFOCUS the one that lost it. OnGotFocus reads it to tell where focus came from.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == Win32Calls.WM_KILLFOCUS)
                _wmFocusMissingArg = Control.FromHandle(m.WParam);
            else
                if (m.Msg == Win32Calls.WM_SETFOCUS)
                    _wmFocusMissingArg = Control.FromHandle(m.WParam);
            base.WndProc(ref m);
        }
        /// <summary>
        /// Control taken from the last WM_SETFOCUS or WM_KILLFOCUS wParam; null when that window is
        /// not a managed control.
        /// </summary>
        private Control _wmFocusMissingArg = null;
        /// <summary>
        /// Passes focus on to the first part, the left box or else the trackbar. When focus has
        /// just come back from that same part, for example on Shift+Tab out of the left box, focus
        /// goes to the parent instead of bouncing back inside. Without boxes or trackbar, the
        /// parent always gets it.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (_editLeft != null)
            {
                if (_wmFocusMissingArg != _editLeft)
                {
                    _editLeft.Focus();
                }
                else
                {
                    Parent.Focus();
                }
            }
            else
                if (this._trackbar != null)
                {
                    if (_wmFocusMissingArg != _trackbar)
                    {
                        _trackbar.Focus();
                    }
                    else
                    {
                        Parent.Focus();

                    }
                }
                else
                {
                    Parent.Focus();

                }
            base.OnGotFocus(e);
        }
        /// <summary>
        /// Returns true for points inside the trackbar's bounds and false when there is no
        /// trackbar.
        /// </summary>
        public bool OnForbidClickThrough(Point pt)
        {
            if (this._trackbar == null)
                return false;
            Rectangle trackBarRect = this._trackbar.Bounds;
            return (trackBarRect.Contains(pt));
        }
        /// <summary>
        /// When the container itself is not focused but has edit boxes, the character is re-posted
        /// as WM_CHAR to the left box and not handled here.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this._editLeft != null)
            {
                if (!this.Focused)
                {
                    Win32Calls.PostMessage(this._editLeft.Handle, Win32Calls.WM_CHAR, (IntPtr)((int)e.KeyChar), IntPtr.Zero);
                    return;
                }
            }
            base.OnKeyPress(e);
        }
        /// <summary>
        /// Handles Enter, Tab and Escape. Enter and Tab commit. In KeepEditMode a failed commit
        /// keeps focus and selects the offending text. Tab steps focus between the three parts, and
        /// Escape reloads the stored values and commits them.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            Keys keyCode = keyData & Keys.KeyCode;
            if (keyCode == Keys.Return)
            {
                // Enter on the focused trackbar commits both values; from a text box each side is
                // committed separately, so the box whose value failed can be selected.
                if (this._trackbar != null && _trackbar.Focused)
                {
                    CommitChanges(true);
                }
                else
                {
                    // A left-side failure in KeepEditMode stops here with the left text selected,
                    // so the right side is not committed.
                    PropertyValue.ValueValidationResult result = CommitLeftChanges();
                    if (PropertyValue.IsErrorCode(result))
                    {
                        if (_ownerPropertyEnum.Property.ParentGrid.ValueNotValidBehaviorMode == PropertyGrid.ValueNotValidBehaviorModes.KeepEditMode)
                        {
                            if (this._editLeft != null)
                            {
                                this._editLeft.SelectAll();
                                return true;
                            }
                        }
                    }

                    // The right side is committed even after a left failure when the grid is not
                    // in KeepEditMode.
                    result = CommitRightChanges();
                    if (PropertyValue.IsErrorCode(result))
                    {
                        if (_ownerPropertyEnum.Property.ParentGrid.ValueNotValidBehaviorMode == PropertyGrid.ValueNotValidBehaviorModes.KeepEditMode)
                        {
                            if (this._editRight != null)
                            {
                                this._editRight.SelectAll();
                                return true;
                            }
                        }
                    }
                }
            }
            else if (keyCode == Keys.Tab)
            {
                // Tab commits both sides first; an error in KeepEditMode keeps focus, selects the
                // focused box's text and swallows the key.
                PropertyValue.ValueValidationResult result = CommitChanges(this._trackbar.Focused);
                if (PropertyValue.IsErrorCode(result))
                {
                    if (_ownerPropertyEnum.Property.ParentGrid.ValueNotValidBehaviorMode == PropertyGrid.ValueNotValidBehaviorModes.KeepEditMode)
                    {
                        if (_editLeft != null && _editLeft.Focused)
                        {
                            this._editLeft.SelectAll();
                        }
                        else if (_editRight != null && _editRight.Focused)
                        {
                            this._editRight.SelectAll();
                        }
                        return true;
                    }
                }

                // Forward order is left box, trackbar, right box. Forward moves happen only in TAB
                // navigation mode or with AutoExpandBetweenFieldsModeTabs set, as does the
                // backward move from the right box, while the backward move from the trackbar to
                // the left box always happens. Other cases fall through to the base handling.
                if (this._editLeft != null)
                {
                    bool forward = (keyData & Keys.Shift) == 0;
                    if (forward && this._editLeft.Focused)
                    {
                        if (((this._parentGrid.NavigationKeyMode == PropertyGrid.NavigationKeyModes.TAB)
                            || ((this._parentGrid.TabKeyNavigationMode & PropertyGrid.TabKeyNavigationModes.AutoExpandBetweenFieldsModeTabs) != 0)))
                        {
                            this._trackbar.Focus();
                            return true;
                        }
                    }
                    else if (forward && _trackbar.Focused)
                    {
                        if (((this._parentGrid.NavigationKeyMode == PropertyGrid.NavigationKeyModes.TAB)
                            || ((this._parentGrid.TabKeyNavigationMode & PropertyGrid.TabKeyNavigationModes.AutoExpandBetweenFieldsModeTabs) != 0)))
                        {
                            this._editRight.Focus();
                            this._editRight.SelectAll();
                            Invalidate(false);
                            return true;
                        }
                    }
                    else if (!forward && _trackbar.Focused)
                    {
                        this._editLeft.Focus();
                        this._editLeft.SelectAll();
                        Invalidate(false);
                        return true;
                    }
                    else if (!forward && _editRight.Focused)
                    {
                        if (((this._parentGrid.NavigationKeyMode == PropertyGrid.NavigationKeyModes.TAB)
                            || ((this._parentGrid.TabKeyNavigationMode & PropertyGrid.TabKeyNavigationModes.AutoExpandBetweenFieldsModeTabs) != 0)))
                        {
                            this._trackbar.Focus();
                            return true;
                        }
                    }

                }
            }
            else if (keyCode == Keys.Escape)
            {
                // Escape reloads the pins from the stored values, copies the pin values into both
                // texts as plain ToString output, and commits them.
                ResetTrackBarValue();
                this.TextLeft = this._trackbar.GetValue(TrackBarPin.Left).ToString();
                this.TextRight = this._trackbar.GetValue(TrackBarPin.Right).ToString();
                this.CommitChanges(true);
            }

            // If focus has left this control during the handling, the key is reported as handled
            // instead of being passed on.
            return ContainsFocus ? base.ProcessDialogKey(keyData) : true;
        }
        /// <summary>
        /// In a focused text box, Down, Up, Page Down (Next) and Page Up (Prior) step the matching
        /// pin by the small or large change, clamp it to the trackbar range, and rewrite and select
        /// the text. Invalid text or values are reported and the key is swallowed. Other keys, or a
        /// step that leaves the pin unchanged, go to the base handling.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == Win32Calls.WM_KEYDOWN)
            {
                Keys key = (Keys)(int)m.WParam;
                if ((key == Keys.Down) || (key == Keys.Up) || (key == Keys.Next) || (key == Keys.Prior))
                {
                    if (this._editLeft != null && this._editLeft.Focused)
                    {
                        object oldValue = null;
                        try
                        {
                            // Text that cannot be converted is reported as ValueStringNotValid
                            // with the exception, and the key is consumed so the pin does not
                            // move.
                            oldValue = this._ownerPropertyEnum.Property.Value.ConvertDisplayedStringToValue(this.TextLeft);
                        }
                        catch (Exception exc)
                        {
                            this._editLeft.SelectAll();
                            this._currentValueValidationResult = PropertyValue.ValueValidationResult.ValueStringNotValid;

                            this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                                new ValueValidationEventArgs(OwnerPropertyEnumerator,
                                OwnerPropertyEnumerator, this.Text,
                                PropertyValue.ValueValidationResult.ValueStringNotValid, exc));
                            return true;
                        }
                        // The step is computed by the trackbar from the pin alone; the parsed text
                        // is not passed to it and only takes part in the validator check below.
                        object newValue = oldValue;

                        // check small and large changes:
                        if ((key == Keys.Down))
                            newValue = this._trackbar.GetValueMinusSmallChange(TrackBarPin.Left);
                        else if ((key == Keys.Up))
                            newValue = this._trackbar.GetValuePlusSmallChange(TrackBarPin.Left);
                        else if ((key == Keys.Next))
                            newValue = this._trackbar.GetValueMinusLargeChange(TrackBarPin.Left);
                        else if ((key == Keys.Prior))
                            newValue = this._trackbar.GetValuePlusLargeChange(TrackBarPin.Left);

                        // The step is refused only when the validator rejects both the current
                        // text's value and the stepped value.
                        PropertyValidatorBase validator = this._ownerPropertyEnum.Property.Value.Validator;
                        if (validator != null)
                        {
                            bool check = validator.Check(newValue, false);
                            if (!validator.Check(oldValue, false) && !check)
                            {
                                this._currentInvalidPropertyEnum = this.OwnerPropertyEnumerator;
                                this._editLeft.SelectAll();
                                this._currentValueValidationResult = PropertyValue.ValueValidationResult.ValueNotValid;

                                this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                                    new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                                    oldValue, this._currentValueValidationResult));
                                return true;
                            }
                        }
                        // When the stepped value equals the pin's current value nothing changes,
                        // and the key falls through to the base handling.
                        if (!newValue.Equals(this._trackbar.GetValue(TrackBarPin.Left)))
                        {
                            // Clamped to the trackbar range. Example: Maximum 100 and a stepped
                            // value of 105 store 100 on the pin and in the text.
                            if ((newValue as IComparable).CompareTo(this._trackbar.Maximum) == 1)
                                newValue = this._trackbar.Maximum;
                            else if ((newValue as IComparable).CompareTo(this._trackbar.Minimum) == -1)
                                newValue = this._trackbar.Minimum;
                            this._trackbar.SetValue(TrackBarPin.Left, newValue);
                            TextLeft = newValue.ToString();
                            _editLeft.SelectAll();

                            // Realtime mode commits each step and reselects the owning property.
                            if (this._realtimeChange)
                            {
                                CommitChanges(false);
                                this.OwnerPropertyEnumerator.Property.ParentGrid.SelectAndFocusProperty(this.OwnerPropertyEnumerator, true);
                            }
                            return true;
                        }
                    }
                    else if (this._editRight != null && this._editRight.Focused)
                    {
                        // The right box repeats the left-side steps against the "maxrange" value
                        // and the right pin.
                        PropertyValue minValueRange = this._ownerPropertyEnum.Property.GetValue("maxrange");
                        object oldValue = null;
                        try
                        {
                            oldValue = minValueRange.ConvertDisplayedStringToValue(this.TextRight);
                        }
                        catch (Exception exc)
                        {
                            this._editRight.SelectAll();
                            this._currentValueValidationResult = PropertyValue.ValueValidationResult.ValueStringNotValid;

                            this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                                new ValueValidationEventArgs(OwnerPropertyEnumerator,
                                OwnerPropertyEnumerator, this.Text,
                                PropertyValue.ValueValidationResult.ValueStringNotValid, exc));
                            return true;
                        }
                        object newValue = oldValue;

                        // check small and large changes:
                        if ((key == Keys.Down))
                            newValue = this._trackbar.GetValueMinusSmallChange(TrackBarPin.Right);
                        else if ((key == Keys.Up))
                            newValue = this._trackbar.GetValuePlusSmallChange(TrackBarPin.Right);
                        else if ((key == Keys.Next))
                            newValue = this._trackbar.GetValueMinusLargeChange(TrackBarPin.Right);
                        else if ((key == Keys.Prior))
                            newValue = this._trackbar.GetValuePlusLargeChange(TrackBarPin.Right);

                        // The "maxrange" value's validator is the one copied from the main value
                        // in the OwnerPropertyEnumerator setter.
                        PropertyValidatorBase validator = minValueRange.Validator;
                        if (validator != null)
                        {
                            bool check = validator.Check(newValue, false);
                            if (!validator.Check(oldValue, false) && !check)
                            {
                                this._currentInvalidPropertyEnum = this.OwnerPropertyEnumerator;
                                this._editRight.SelectAll();
                                this._currentValueValidationResult = PropertyValue.ValueValidationResult.ValueNotValid;

                                this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                                    new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                                    oldValue, this._currentValueValidationResult));
                                return true;
                            }
                        }
                        // Same clamping and realtime commit as the left side, applied to the right
                        // pin.
                        if (!newValue.Equals(this._trackbar.GetValue(TrackBarPin.Right)))
                        {
                            if ((newValue as IComparable).CompareTo(this._trackbar.Maximum) == 1)
                                newValue = this._trackbar.Maximum;
                            else if ((newValue as IComparable).CompareTo(this._trackbar.Minimum) == -1)
                                newValue = this._trackbar.Minimum;
                            this._trackbar.SetValue(TrackBarPin.Right, newValue);
                            TextRight = newValue.ToString();
                            _editRight.SelectAll();

                            if (this._realtimeChange)
                            {
                                CommitChanges(false);
                                this.OwnerPropertyEnumerator.Property.ParentGrid.SelectAndFocusProperty(this.OwnerPropertyEnumerator, true);
                            }
                            return true;
                        }
                    }
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        #endregion

        #region IInPlaceControl Members

        /// <summary>
        /// F4 only focuses the container; OnGotFocus then passes focus on to the first part.
        /// </summary>
        public void OnF4()
        {
            this.Focus();
        }

        /// <summary>
        /// Key handling from the parent grid is offered only to the left box; without boxes nothing
        /// is handled.
        /// </summary>
        public bool OnParentKeyDown(KeyEventArgs e)
        {
            if (_editLeft != null)
            {
                if (_editLeft.OnParentKeyDown(e))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Double-clicks from the parent are ignored.
        /// </summary>
        public void DoubleClickFromParent(Point pt)
        {
        }

        /// <summary>
        /// Tab leaves for the next property only from the last part in that direction: forward from
        /// the right box, backward from the left box, or from the trackbar when there are no boxes.
        /// </summary>
        public virtual bool GoToNextPropertyOnTab(bool forward)
        {
            if (forward)
            {
                if (this._editLeft != null)
                    return _editRight.Focused;
                else
                    return this._trackbar.Focused;
            }
            else
            {
                if (this._editLeft != null)
                    return this._editLeft.Focused;
                else
                    return this._trackbar.Focused;
            }
        }
        /// <summary>
        /// Double-click value scrolling is never offered.
        /// </summary>
        public virtual bool ScrollValueOnDoubleClick(bool forward, ScrollValueOnDoubleClickSource source)
        {
            return false;
        }

        #endregion

        #region Protected / Public Methods

        /// <summary>
        /// After a failed commit this returns the box holding the rejected text; otherwise the left
        /// box, or null when the control was built without boxes.
        /// </summary>
        public TextBox TextBox
        {
            get
            {
                if (this._textBoxWithInvalidValue != null)
                    return this._textBoxWithInvalidValue;
                return (this._editLeft as TextBox);
            }
        }
        public TextBox LeftTextBox
        {
            get { return TextBox; }
        }
        /// <summary>
        /// Like TextBox, but falls back to the right box.
        /// </summary>
        public TextBox RightTextBox
        {
            get
            {
                if (this._textBoxWithInvalidValue != null)
                    return this._textBoxWithInvalidValue;
                return _editRight;
            }
        }
        /// <summary>
        /// With boxes, reads and writes the left box's text. Without them, uses the painted string
        /// and invalidates so OnPaint redraws it.
        /// </summary>
        public string TextLeft
        {
            get
            {
                if (_editLeft == null)
                    return _textLeft;
                else
                    return _editLeft.Text;
            }
            set
            {
                if (_editLeft == null)
                {
                    _textLeft = value;
                    Invalidate();
                    return;
                }
                _editLeft.Text = value;
                return;
            }
        }
        /// <summary>
        /// Right-side counterpart of TextLeft, backed by the right box or the painted string.
        /// </summary>
        public string TextRight
        {
            get
            {
                if (_editRight == null)
                    return _textRight;
                else
                    return _editRight.Text;
            }
            set
            {
                if (_editRight == null)
                {
                    _textRight = value;
                    Invalidate();
                    return;
                }
                _editRight.Text = value;
                return;
            }
        }

        /// <summary>
        /// Converts the left text and stores it as the property's main value. The result is
        /// ValueChanged on success, an error code on a bad string, order violation or rejection, or
        /// Valid when nothing changed or a RestoreValue reset happened. Begin and end commit
        /// notifications bracket the whole attempt.
        /// </summary>
        public PropertyValue.ValueValidationResult CommitLeftChanges()
        {
            // Each commit starts by clearing any earlier failing-box marker.
            this._textBoxWithInvalidValue = null;
            PropertyValue.ValueValidationResult result = PropertyValue.ValueValidationResult.Valid;
            // A read-only left box commits nothing and reports Valid without any notifications.
            if ((this._editLeft != null) && this._editLeft.ReadOnly)
            {
                return result;
            }
            object objNewValue = null;
            try
            {
                // The begin notification carries the raw text; the matching end notification in
                // finally carries the converted value, which is null if conversion failed.
                _ownerPropertyEnum.Property.ParentGrid.NotifyBeginCommitChanges(
                    new CommitChangesEventArgs(_ownerPropertyEnum, this.TextLeft, true));

                object oldValue = null;
                // With multiple selected objects holding different values there is no single old
                // value, and an empty text is left unconverted, so an untouched empty box counts
                // as no change.
                if (!this._ownerPropertyEnum.Property.Value.HasMultipleValues)
                    oldValue = this._ownerPropertyEnum.Property.Value.GetValue();
                try
                {
                    if (!this._ownerPropertyEnum.Property.Value.HasMultipleValues || TextLeft.Length != 0)
                        objNewValue = this._ownerPropertyEnum.Property.Value.ConvertDisplayedStringToValue(TextLeft);
                }
                catch (Exception exc)
                {
                    // On a conversion error the left box is marked as failing and
                    // ValueStringNotValid is reported. In RestoreValue mode the stored display
                    // string is put back and a Valid notification follows, so the method then
                    // returns Valid.
                    this._currentInvalidPropertyEnum = this.OwnerPropertyEnumerator;
                    this._textBoxWithInvalidValue = _editLeft;
                    _currentValueValidationResult = PropertyValue.ValueValidationResult.ValueStringNotValid;
                    this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                        new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                        this.TextLeft, PropertyValue.ValueValidationResult.ValueStringNotValid, exc));
                    if (this._ownerPropertyEnum.Property.ParentGrid.ValueNotValidBehaviorMode ==
                        PropertyGrid.ValueNotValidBehaviorModes.RestoreValue)
                    {
                        this.TextLeft = this._ownerPropertyEnum.Property.Value.DisplayString;

                        _currentValueValidationResult = PropertyValue.ValueValidationResult.Valid;
                        this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                            new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                            this._ownerPropertyEnum.Property.Value.GetValue(),
                            _currentValueValidationResult));
                    }
                    return _currentValueValidationResult;
                }

                // A change is detected when exactly one of new and old is null, or when both exist
                // and are not Equal.
                if (
                    (objNewValue != null
                    && // AND 
                    (
                    (oldValue == null) ||
                    !objNewValue.Equals(oldValue)
                    )
                    )
                    ||
                    (
                    (objNewValue == null)
                    && // AND 
                    (oldValue != null)
                    )
                    )
                {
                    // The current value is kept as PreviousValue before any store is attempted.
                    this._ownerPropertyEnum.Property.Value.PreviousValue = this._ownerPropertyEnum.Property.Value.GetValue();

                    PropertyEnumerator failer = null;
                    // A left value above the current "maxrange" value is refused with a message,
                    // unless it also exceeds the trackbar Maximum, in which case the store
                    // decides. Example: right 50, Maximum 100: 60 is refused, 150 goes to
                    // SetValueFromInPlaceCtrl.
                    if ((objNewValue as IComparable).CompareTo(this._ownerPropertyEnum.Property.GetValue("maxrange").GetValue() as IComparable) == 1
                        && (objNewValue as IComparable).CompareTo(this._trackbar.Maximum) != 1)
                    {
                        result = PropertyValue.ValueValidationResult.ValueNotValid;
                        PropertyValidatorBase.Message = "The left value of the trackbar can't be greater than the right value.";
                    }
                    else
                    {
                        result = this._ownerPropertyEnum.Property.Value.SetValueFromInPlaceCtrl(objNewValue, out failer, null);
                    }
                    // ValueNotValid is reported without an exception; other error codes carry the
                    // value's LastExceptionByClient.
                    if (PropertyValue.IsErrorCode(result))
                    {
                        this._currentInvalidPropertyEnum = failer;
                        this._textBoxWithInvalidValue = _editLeft;
                        if (result == PropertyValue.ValueValidationResult.ValueNotValid)
                        {
                            this.OwnerPropertyEnumerator.Property.ParentGrid.NotifyValueValidation(
                                new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                                objNewValue,
                                PropertyValue.ValueValidationResult.ValueNotValid));
                        }
                        else
                        {
                            this.OwnerPropertyEnumerator.Property.ParentGrid.NotifyValueValidation(
                                new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                                objNewValue,
                                result,
                                this._ownerPropertyEnum.Property.Value.LastExceptionByClient));
                        }
                    }
                    // The text is refreshed from the stored display string after a successful
                    // store, or after any attempt in RestoreValue mode.
                    if (this._ownerPropertyEnum.Property.ParentGrid.ValueNotValidBehaviorMode == PropertyGrid.ValueNotValidBehaviorModes.RestoreValue
                        || result == PropertyValue.ValueValidationResult.ValueChanged)
                    {
                        this.TextLeft = this._ownerPropertyEnum.Property.Value.DisplayString;
                    }
                    if (this._ownerPropertyEnum.Property.ParentGrid.ValueNotValidBehaviorMode == PropertyGrid.ValueNotValidBehaviorModes.RestoreValue
                        && PropertyValue.IsErrorCode(result))
                    {
                        _currentValueValidationResult = PropertyValue.ValueValidationResult.Valid;
                        this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                            new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                            this._ownerPropertyEnum.Property.Value.GetValue(),
                            _currentValueValidationResult));
                    }
                    // On success, an earlier error state is cleared with a ValueChanged
                    // notification, the left pin is moved to the new value and a property-changed
                    // event is raised.
                    if (result == PropertyValue.ValueValidationResult.ValueChanged)
                    {
                        if (PropertyValue.IsErrorCode(_currentValueValidationResult))
                            this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                                new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                                        this._ownerPropertyEnum.Property.Value.GetValue(),
                                        result));
                        this._trackbar.SetValue(TrackBarPin.Left, objNewValue);
                        _parentGrid.NotifyPropertyChanged(new PropertyChangedEventArgs(_ownerPropertyEnum));
                    }
                    // The outcome is stored as the new validation state and the parent is
                    // refreshed to show it.
                    this._currentValueValidationResult = result;
                    this.Parent.Refresh();
                }
                else
                {
                    // With no change, the text is normalized to the stored display string, and an
                    // earlier error state is cleared with a Valid notification.
                    this.TextLeft = this._ownerPropertyEnum.Property.Value.DisplayString;
                    if (PropertyValue.IsErrorCode(_currentValueValidationResult))
                    {
                        _currentValueValidationResult = PropertyValue.ValueValidationResult.Valid;
                        this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                            new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                            this._ownerPropertyEnum.Property.Value.GetValue(),
                            _currentValueValidationResult));
                    }
                }
            }
            finally
            {
                // The end notification runs even when a notification handler or conversion throws.
                _ownerPropertyEnum.Property.ParentGrid.NotifyEndCommitChanges(
                    new CommitChangesEventArgs(_ownerPropertyEnum, objNewValue, false));
            }
            return result;
        }
        /// <summary>
        /// Mirrors CommitLeftChanges for the right box and the "maxrange" value, with the order
        /// check reversed and the right pin updated on success.
        /// </summary>
        public PropertyValue.ValueValidationResult CommitRightChanges()
        {
            this._textBoxWithInvalidValue = null;
            PropertyValue.ValueValidationResult result = PropertyValue.ValueValidationResult.Valid;
            if ((this._editRight != null) && this._editRight.ReadOnly)
            {
                return result;
            }
            object objNewValue = null;
            try
            {
                _ownerPropertyEnum.Property.ParentGrid.NotifyBeginCommitChanges(
                    new CommitChangesEventArgs(_ownerPropertyEnum, this.TextRight, true));

                PropertyValue minValueRange = this._ownerPropertyEnum.Property.GetValue("maxrange");
                object oldValue = null;
                if (!minValueRange.HasMultipleValues)
                    oldValue = minValueRange.GetValue();
                try
                {
                    if (!minValueRange.HasMultipleValues || TextRight.Length != 0)
                        objNewValue = minValueRange.ConvertDisplayedStringToValue(TextRight);
                }
                catch (Exception exc)
                {
                    this._currentInvalidPropertyEnum = this.OwnerPropertyEnumerator;
                    this._textBoxWithInvalidValue = _editRight;
                    _currentValueValidationResult = PropertyValue.ValueValidationResult.ValueStringNotValid;
                    this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                        new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                        this.TextRight, PropertyValue.ValueValidationResult.ValueStringNotValid, exc));
                    if (this._ownerPropertyEnum.Property.ParentGrid.ValueNotValidBehaviorMode ==
                        PropertyGrid.ValueNotValidBehaviorModes.RestoreValue)
                    {
                        this.TextRight = minValueRange.DisplayString;

                        _currentValueValidationResult = PropertyValue.ValueValidationResult.Valid;
                        this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                            new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                            minValueRange.GetValue(),
                            _currentValueValidationResult));
                    }
                    return _currentValueValidationResult;
                }

                if (
                    (objNewValue != null
                    && // AND 
                    (
                    (oldValue == null) ||
                    !objNewValue.Equals(oldValue)
                    )
                    )
                    ||
                    (
                    (objNewValue == null)
                    && // AND 
                    (oldValue != null)
                    )
                    )
                {
                    minValueRange.PreviousValue = minValueRange.GetValue();

                    PropertyEnumerator failer = null;
                    // A right value below the main value is refused with a message, unless it is
                    // also below the trackbar Minimum, in which case the store decides. Example:
                    // left 40, Minimum 0: 30 is refused, -10 goes to SetValueFromInPlaceCtrl.
                    if ((objNewValue as IComparable).CompareTo(this._ownerPropertyEnum.Property.Value.GetValue() as IComparable) == -1
                        && (objNewValue as IComparable).CompareTo(this._trackbar.Minimum) != -1)
                    {
                        result = PropertyValue.ValueValidationResult.ValueNotValid;
                        PropertyValidatorBase.Message = "The right value of the trackbar can't be lesser than the left value.";
                    }
                    else
                    {
                        result = minValueRange.SetValueFromInPlaceCtrl(objNewValue, out failer, null);
                    }
                    if (PropertyValue.IsErrorCode(result))
                    {
                        this._textBoxWithInvalidValue = _editRight;
                        this._currentInvalidPropertyEnum = failer;
                        if (result == PropertyValue.ValueValidationResult.ValueNotValid)
                        {
                            this.OwnerPropertyEnumerator.Property.ParentGrid.NotifyValueValidation(
                                new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                                objNewValue,
                                PropertyValue.ValueValidationResult.ValueNotValid));
                        }
                        else
                        {
                            this.OwnerPropertyEnumerator.Property.ParentGrid.NotifyValueValidation(
                                new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                                objNewValue,
                                result,
                                minValueRange.LastExceptionByClient));
                        }
                    }
                    if (this._ownerPropertyEnum.Property.ParentGrid.ValueNotValidBehaviorMode == PropertyGrid.ValueNotValidBehaviorModes.RestoreValue
                        || result == PropertyValue.ValueValidationResult.ValueChanged)
                    {
                        this.TextRight = minValueRange.DisplayString;
                    }
                    if (this._ownerPropertyEnum.Property.ParentGrid.ValueNotValidBehaviorMode == PropertyGrid.ValueNotValidBehaviorModes.RestoreValue
                        && PropertyValue.IsErrorCode(result))
                    {
                        _currentValueValidationResult = PropertyValue.ValueValidationResult.Valid;
                        this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                            new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                            minValueRange.GetValue(),
                            _currentValueValidationResult));
                    }
                    if (result == PropertyValue.ValueValidationResult.ValueChanged)
                    {
                        if (PropertyValue.IsErrorCode(_currentValueValidationResult))
                            this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                                new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                                        minValueRange.GetValue(),
                                        result));
                        this._trackbar.SetValue(TrackBarPin.Right, objNewValue);
                        _parentGrid.NotifyPropertyChanged(new PropertyChangedEventArgs(_ownerPropertyEnum));
                    }
                    this._currentValueValidationResult = result;
                    this.Parent.Refresh();
                }
                else
                {
                    this.TextRight = minValueRange.DisplayString;
                    if (PropertyValue.IsErrorCode(_currentValueValidationResult))
                    {
                        _currentValueValidationResult = PropertyValue.ValueValidationResult.Valid;
                        this._ownerPropertyEnum.Property.ParentGrid.NotifyValueValidation(
                            new ValueValidationEventArgs(OwnerPropertyEnumerator, this._currentInvalidPropertyEnum,
                            minValueRange.GetValue(),
                            _currentValueValidationResult));
                    }
                }
            }
            finally
            {
                _ownerPropertyEnum.Property.ParentGrid.NotifyEndCommitChanges(
                    new CommitChangesEventArgs(_ownerPropertyEnum, objNewValue, false));
            }
            return result;
        }
        /// <summary>
        /// Commits the left value, then the right one only if the left side produced no error code,
        /// and returns the last result.
        /// </summary>
        public virtual PropertyValue.ValueValidationResult CommitChanges(bool final)
        {
            PropertyValue.ValueValidationResult result;
            result = CommitLeftChanges();
            if (PropertyValue.IsErrorCode(result))
                return result;
            result = CommitRightChanges();
            return result;
        }
        #endregion

        #region IInPlaceControl Members


        /// <summary>
        /// No drop-down is used by this editor.
        /// </summary>
        public Control GetDropDownContainer()
        {
            return null;
        }

        #endregion

    }
}
