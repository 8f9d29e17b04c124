/*
 * A transparent lane button that paints a background image chosen by size, enabled state and
 * pressed state under its name text, and that can switch to an alarm look. ButtonSize drives font,
 * size and padding through ApplyPreferredAppearance, and the background is alpha-blended onto the
 * control in OnAdditionalPaint. Two child labels are stretched over the whole control: lblName
 * stays hidden and its text is drawn by OnPaint, while lblAlarm shows the alarm text over a cached
 * vertical gradient bitmap that is rebuilt when the size changes. UpdateAlarmState switches
 * between the two modes, and clicks on the alarm label are raised as this control's own Click.
 */
namespace OverviewControlsLib {
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Misc.GUI;
    using System.Drawing;
    using ImageLib;
    using GUIElementsLib;
    using Misc.Exceptions;
    using IntellispecResources;

    using System.Drawing.Drawing2D;
    using PopupDialogLib;

    [DefaultEvent("Click")]
    public class LaneButtonV2 : ucTransControlBase, ISupportInitialize {
        #region Designer Properties

        /// <summary>
        /// The setter calls OnButtonSizeChanged only when the value actually differs, so assigning
        /// the same size again does not overwrite a Font, Size or Padding a caller has set by hand.
        /// </summary>
        public PopupDialogLib.ButtonSize ButtonSize {
            get { return m_buttonSize; }
            set {
                bool change = ButtonSize != value;
                m_buttonSize = value;
                if(change) OnButtonSizeChanged();
            }
        }
        /// <summary>
        /// Kept out of designer serialization; it reads and writes lblAlarm's text directly, and
        /// that text is only seen while UpdateAlarmState has the alarm flash on.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public string _AlarmText {
            get { return lblAlarm.Text; }
            set { this.lblAlarm.Text = value; }
        }
        [Browsable( true)]
        public override string Text {
            get { return base.Text;  }
            // A null value is stored as an empty string, so OnTextChanged never copies null into
            // lblName.
            set { base.Text = value ?? "";  }
        }

        #endregion
        #region Properties

        private PopupDialogLib.ButtonSize m_buttonSize = PopupDialogLib.ButtonSize.Medium;

        #endregion Properties

        #region Background Icons

        /// <summary>
        /// The Small fields point at the Medium icons in all three states, so only Medium and Large
        /// have their own art. OnAdditionalPaint stretches whichever image is chosen to the
        /// control's size, so a Small button shows the Medium image scaled down.
        /// </summary>
        readonly PoolIcon _Background_Enabled_Unpressed_Small = PoolIcon.TransButtonEnabledUnpressedMedium;
        readonly PoolIcon _Background_Enabled_Unpressed_Medium = PoolIcon.TransButtonEnabledUnpressedMedium;
        readonly PoolIcon _Background_Enabled_Unpressed_Large = PoolIcon.TransButtonEnabledUnpressedLarge;

        readonly PoolIcon _Background_Enabled_Pressed_Small = PoolIcon.TransButtonEnabledPressedMedium;
        readonly PoolIcon _Background_Enabled_Pressed_Medium = PoolIcon.TransButtonEnabledPressedMedium;
        readonly PoolIcon _Background_Enabled_Pressed_Large = PoolIcon.TransButtonEnabledPressedLarge;

        readonly PoolIcon _Background_Disabled_Unpressed_Small = PoolIcon.TransButtonDisabledMedium;
        readonly PoolIcon _Background_Disabled_Unpressed_Medium = PoolIcon.TransButtonDisabledMedium;
        readonly PoolIcon _Background_Disabled_Unpressed_Large = PoolIcon.TransButtonDisabledLarge;

        /// <summary>
        /// Disabled wins over pressed, because a disabled button has only one image per size. Any
        /// ButtonSize value other than Small or Medium falls through to Large by way of the default
        /// label. For example, an enabled, pressed Medium button gets
        /// TransButtonEnabledPressedMedium.
        /// </summary>
        protected virtual PoolIcon _CurrentBackground {
            get {
                if(Enabled) {
                    if(_IsPressed) {
                        switch(ButtonSize) {
                        case PopupDialogLib.ButtonSize.Small: return _Background_Enabled_Pressed_Small;
                        case PopupDialogLib.ButtonSize.Medium: return _Background_Enabled_Pressed_Medium;
                        case PopupDialogLib.ButtonSize.Large: default: return _Background_Enabled_Pressed_Large;
                        }
                    } else {
                        switch(ButtonSize) {
                        case PopupDialogLib.ButtonSize.Small: return _Background_Enabled_Unpressed_Small;
                        case PopupDialogLib.ButtonSize.Medium: return _Background_Enabled_Unpressed_Medium;
                        case PopupDialogLib.ButtonSize.Large: default: return _Background_Enabled_Unpressed_Large;
                        }
                    }
                } else {
                    switch(ButtonSize) {
                    case PopupDialogLib.ButtonSize.Small: return _Background_Disabled_Unpressed_Small;
                    case PopupDialogLib.ButtonSize.Medium: return _Background_Disabled_Unpressed_Medium;
                    case PopupDialogLib.ButtonSize.Large: default: return _Background_Disabled_Unpressed_Large;
                    }
                }
            }
        }

        #endregion Background Icons

        #region Constructor

        public LaneButtonV2() {
            InitializeComponent();

            // InitializeComponent has already run, so the labels exist. Copying the padding here
            // sets the starting value, and OnPaddingChanged keeps the labels in step afterwards.
            this.lblAlarm.Padding = this.Padding;
            this.lblName.Padding = this.Padding;

            this.Cursor = PCursors.Clickable();

            this.lblName.SetDisabledForeColor( Color.LightGray);

            // Under the 6i theme, this colour replaces the white that the designer code gives
            // lblName.
            if( ThemesHelper.Is6i) {
                this.lblName.ForeColor = ThemesHelper.PelbezoBlueText;
            }
            this.lblAlarm.SetDisabledForeColor( Color.LightGray);
        }

        #endregion

        #region Size / Font Logic

        /// <summary>
        /// Each size keeps roughly the same shape, about five times as wide as tall. For example,
        /// 242 / 49 is about 4.9. The same switch pattern in the font and padding helpers must
        /// cover the same sizes.
        /// </summary>
        public Size GetPreferredSize() {
            switch(ButtonSize) {
            case PopupDialogLib.ButtonSize.Small: return new Size( 182, 37);
            case PopupDialogLib.ButtonSize.Medium: return new Size( 242, 49);
            case PopupDialogLib.ButtonSize.Large: default: return new Size( 324, 67);
            }
        }

        public Font GetPreferredFont() {
            switch(ButtonSize) {
            case PopupDialogLib.ButtonSize.Small: return GUIElementsLib.ProjectFonts.SelmerixDefaultFont20;
            case PopupDialogLib.ButtonSize.Medium: return GUIElementsLib.ProjectFonts.SelmerixDefaultFont28;
            case PopupDialogLib.ButtonSize.Large: default: return GUIElementsLib.ProjectFonts.SelmerixDefaultFont36;
            }
        }

        /// <summary>
        /// Small and Medium use the same padding; only Large gets the wider 10/12 margins.
        /// </summary>
        Padding GetPreferredPadding() {
            switch(ButtonSize) {
            case PopupDialogLib.ButtonSize.Small: return new System.Windows.Forms.Padding(  5, 7,   5,  7);
            case PopupDialogLib.ButtonSize.Medium: return new System.Windows.Forms.Padding( 5, 7,   5,  7);
            case PopupDialogLib.ButtonSize.Large: default: return new System.Windows.Forms.Padding(10, 12, 10, 12);
            }
        }

        /// <summary>
        /// Setting Size raises OnSizeChanged, which rebuilds the alarm bitmap once the control is
        /// created and stretches both labels. Setting Padding raises OnPaddingChanged, which copies
        /// it to the labels.
        /// </summary>
        public void ApplyPreferredAppearance() {
            this.Font = GetPreferredFont();
            this.Size = GetPreferredSize(); 
            this.Padding = GetPreferredPadding();
        }

        #endregion Size / Font Logic

        #region Update Logic

        void OnButtonSizeChanged() {
            ApplyPreferredAppearance();
        }

        /// <summary>
        /// The text is copied to lblName before the base class raises TextChanged, so handlers
        /// already see the label updated. Invalidate followed by Update after the base call forces
        /// the repaint to happen now instead of waiting for the message queue.
        /// </summary>
        protected override void OnTextChanged(EventArgs e) {
            this.lblName.Text = Text;

            this.Invalidate();
            base.OnTextChanged(e);
            this.Update();
        }

        #endregion Update Logic

        #region Events

        /// <summary>
        /// The gradient bitmap is rebuilt only when it is missing or no longer matches the
        /// control's size, and the old one is disposed first. The fill runs from ErrorBackColor at
        /// the top to ErrorBackFadeColor at the bottom. A zero width or height makes the Bitmap
        /// constructor throw.
        /// </summary>
        void EnsureAlarmBitmap() {
            if( this.m_alarmBitmap == null || this.m_alarmBitmap.Size != Size) {
                if(m_alarmBitmap != null) m_alarmBitmap.Dispose();
                m_alarmBitmap = new Bitmap( Width, Height);
                using(LinearGradientBrush gradient = new LinearGradientBrush( ClientRectangle, ProjectColors.ErrorBackColor, ProjectColors.ErrorBackFadeColor, LinearGradientMode.Vertical)) {
                    using(Graphics graphics = Graphics.FromImage( m_alarmBitmap)) {
                        graphics.FillRectangle( gradient, new Rectangle( 0, 0, Width, Height));
                    }
                }
                lblAlarm.BackgroundImage = m_alarmBitmap;
            }
        }

        /// <summary>
        /// The alarm bitmap is built before the labels resume their suspended creation and before
        /// the base call, so lblAlarm already has its background when it first appears.
        /// </summary>
        protected override void OnCreateControl() {
            EnsureAlarmBitmap();
            this.lblName.CheckResumeSuspendedCreation();
            this.lblAlarm.CheckResumeSuspendedCreation();
            base.OnCreateControl();
        }

        protected override void OnSizeChanged( EventArgs e) {
            // Before the control is created, the bitmap is left for OnCreateControl to build. Both
            // labels are always stretched to cover the full control, which replaces the locations
            // and sizes set in the designer code.
            if( Created) EnsureAlarmBitmap();
            this.lblAlarm.Bounds = new Rectangle( Point.Empty, Size);
            this.lblName.Bounds = new Rectangle( Point.Empty, Size);
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// lblAlarm covers the whole button while the alarm shows, so it receives the clicks; this
        /// forwards them as the button's own Click. DefaultExceptionHandler.Handle decides whether
        /// the exception is rethrown.
        /// </summary>
        void Event_lblAlarm_Click( object sender, EventArgs e) {
            try {
                InvokeOnClick( this, e);
            } catch(Exception exc) {
                if( DefaultExceptionHandler.Handle( exc)) throw;
            }
        }

        #endregion Events

        #region Pressing

        bool m_isPressed = false;
        /// <summary>
        /// Repaints only on an actual change; Refresh draws now, so the pressed background appears
        /// without delay.
        /// </summary>
        public bool _IsPressed {
            get { return m_isPressed; }
            set {
                var change = _IsPressed != value;
                m_isPressed = value;
                if( change) OnIsPressedChanged();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            // A press on a disabled button leaves it unpressed, so the pressed image never shows
            // while disabled.
            this._IsPressed = Enabled;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            // Any mouse-up clears the pressed state, even when the pointer was released outside
            // the button.
            this._IsPressed = false;
            base.OnMouseUp(e);
        }

        void OnIsPressedChanged() {
            Refresh();
        }

        #endregion Pressing

        #region Paint

        protected override void OnPaddingChanged(EventArgs e) {
            this.lblAlarm.Padding = this.Padding;
            this.lblName.Padding = this.Padding;
            this.Invalidate();
            base.OnPaddingChanged(e);
            this.Update();
        }

        protected override void OnEnabledChanged( EventArgs e) {
            // The base call comes first so that Enabled already has its new value when Refresh
            // picks the disabled or enabled background.
            base.OnEnabledChanged(e);
            Refresh();
        }

        protected override void Dispose(bool disposing) {
            // The alarm bitmap is disposed on both the dispose path and the finalize path. Setting
            // it to null keeps a second Dispose call from disposing it again.
            if(m_alarmBitmap != null) {
                m_alarmBitmap.Dispose();
                m_alarmBitmap = null;
            }

            if( disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing);
        }

        protected override void OnAdditionalPaint( PopupDialogLib.BackgroundPainter.AdditionalPaintInfo info) {
            base.OnAdditionalPaint( info);

            // The base painter runs first, and the background image is then blended on top through
            // raw GDI onto the device context it supplies.
            var dest = info._hDC;

            var image = ThemesHelper.GetSixiImage( "TextButton", (Bitmap) IconPool.getImage( this._CurrentBackground));

            var _hBitmap = image.GetHbitmap( Color.Black);
            var _hdc = GDI.CreateCompatibleDC( dest);
            var _holdBitmap = GDI.SelectObject( _hdc, _hBitmap);

            var blend = new GDI.BLENDFUNCTION( 0, 0, 255, 1);
            // The destination is the full control and the source is the full image, so the image
            // is scaled to the control's current size.
            GDI.AlphaBlend( dest, 0, 0, this.Width, this.Height, _hdc, 0, 0, image.Width, image.Height, blend);

            // The original bitmap is selected back into the memory DC before the HBITMAP and the
            // DC are deleted, because GDI should not delete a bitmap that is still selected into a
            // DC.
            GDI.SelectObject( _hdc, _holdBitmap);
            GDI.DeleteObject( _hBitmap);
            GDI.DeleteDC( _hdc);
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // The name is drawn by this control through lblName.RenderText instead of by the
            // hidden label. It is skipped while the alarm flash is on, because lblAlarm then shows
            // the alarm text instead.
            if( !this.m_paintAlarmFlash)
                this.lblName.RenderText( e.Graphics);
        }

        bool m_paintAlarmFlash = false;
        Bitmap m_alarmBitmap;
        /// <summary>
        /// Acts only when the requested state differs from the current one and always returns the
        /// state now in force. For example, calling it with true while no alarm shows switches the
        /// background mode to colours, shows lblAlarm and refreshes it. A second call with true
        /// changes nothing and returns true. Refreshes of lblAlarm are suspended while its
        /// visibility changes.
        /// </summary>
        public bool UpdateAlarmState( bool FlashAlarm) {
            bool changed = (FlashAlarm != m_paintAlarmFlash);
            if( changed) {

                this.m_paintAlarmFlash = FlashAlarm;

                this.lblAlarm.SuspendRefresh();

                if(FlashAlarm) {
                    base._BackgroundMode = BackgroundMode.TransBackgroundColors;
                    this.lblAlarm.Visible = true;
                    this.lblName.Visible = false;
                    this.lblAlarm.Refresh();
                } else {
                    base._BackgroundMode = BackgroundMode.TransBackgroundImages;
                    this.lblAlarm.Visible = false;
                    this.lblName.Visible = false;
                }

                this.lblAlarm.ResumeRefresh();
            }

            return m_paintAlarmFlash;
        }

        /// <summary>
        /// Designer initialization is passed on to both labels as BeginUpdate and EndUpdate, so
        /// property changes made between the two calls are applied together.
        /// </summary>
        void System.ComponentModel.ISupportInitialize.BeginInit() {
            this.lblAlarm.BeginUpdate();
            this.lblName.BeginUpdate();
        }
        void System.ComponentModel.ISupportInitialize.EndInit() {
            this.lblAlarm.EndUpdate();
            this.lblName.EndUpdate();
        }

        #endregion Paint

        #region Designer Code
        IContainer components;

        /// <summary>
        /// Both labels start hidden, and setting this.Size at the end raises OnSizeChanged, which
        /// stretches both labels over the control before it is created.
        /// </summary>
        void InitializeComponent() {
            this.lblName = new PTransLabelV2();
            this.lblAlarm = new PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAlarm)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName._AutoAdjustFontSize = true;
            this.lblName._BackgroundMode = PopupDialogLib.BackgroundMode.TransBackgroundImages;
            this.lblName._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblName._LineSkip_em = 0.15F;
            this.lblName._MinFontSize_points = 8F;
            this.lblName._PinTextLayout = false;
            this.lblName._ShowBorderOutline = PopupDialogLib.ShowMode.ShowNever;
            this.lblName._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblName._ShowTextOutline = PopupDialogLib.ShowMode.ShowNever;
            this.lblName._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblName.ForeColor = System.Drawing.Color.White;
            this.lblName.Location = new System.Drawing.Point(0, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(229, 46);
            this.lblName.TabIndex = 0;
            this.lblName.TabStop = false;
            this.lblName.Text = "`Lane Name";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblName.Visible = false;
            // 
            // lblAlarm
            // 
            this.lblAlarm._AutoAdjustFontSize = true;
            this.lblAlarm._BackgroundMode = PopupDialogLib.BackgroundMode.TransBackgroundColors;
            this.lblAlarm._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblAlarm._LineSkip_em = 0.15F;
            this.lblAlarm._MinFontSize_points = 8F;
            this.lblAlarm._PinTextLayout = false;
            this.lblAlarm._ShowBorderOutline = PopupDialogLib.ShowMode.ShowNever;
            this.lblAlarm._ShowText = PopupDialogLib.ShowMode.ShowAlways;
            this.lblAlarm._ShowTextOutline = PopupDialogLib.ShowMode.ShowNever;
            this.lblAlarm._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblAlarm.ForeColor = System.Drawing.Color.White;
            this.lblAlarm.Location = new System.Drawing.Point(14, 52);
            this.lblAlarm.Name = "lblAlarm";
            this.lblAlarm.Size = new System.Drawing.Size(229, 46);
            this.lblAlarm.TabIndex = 1;
            this.lblAlarm.TabStop = false;
            this.lblAlarm.Text = "`Alarm Text";
            this.lblAlarm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAlarm.Visible = false;
            this.lblAlarm.Click += new System.EventHandler(this.Event_lblAlarm_Click);
            // 
            // LaneButtonV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblAlarm);
            this.Controls.Add(this.lblName);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "LaneButtonV2";
            this.Size = new System.Drawing.Size(259, 107);
            ((System.ComponentModel.ISupportInitialize)(this.lblName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAlarm)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Both labels are children of this control, so Dispose on the container also reaches them.
        /// </summary>
        PTransLabelV2 lblName;
        PTransLabelV2 lblAlarm;

        #endregion Designer Code
    }
}
