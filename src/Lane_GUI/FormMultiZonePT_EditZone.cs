/*
 * Shows a dialog for editing one zone's part-present disable, zone length, auto-reset length and
 * part width. The constructor takes a Settings object, sets each spinner's range and starting
 * value, and then fills in the localized captions. Debug mode gives wide ranges. Otherwise the
 * ranges stay near the current values. Each spinner change re-enables OK only while some value
 * differs from the passed-in settings. After OK sets DialogResult, the caller reads
 * EditedSettings, which is a fresh copy holding the spinner values.
 */
namespace Lane_GUI {
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using Misc;
    using Misc.GUI;
    using Misc.Exceptions;
    using PopupDialogLib;

    /// <summary>
    /// Form to edit a zone on the multi-zone stuff
    /// </summary>
    public class FormMultiZonePT_EditZone: PShadowForm {

        /// <summary>
        /// This is the caller's own object, not a copy. Changed compares against it, and ReSetText
        /// may write a default ZoneName into it.
        /// </summary>
        readonly Settings m_settings;

        /// <summary>
        /// Copy is a shallow MemberwiseClone. Every field is an int or an immutable string, so the
        /// clone shares no changeable state with the original.
        /// </summary>
        public class Settings {
            public int ZoneIndex;
            public string ZoneName;
            public int ZoneLength;
            public int ZoneResetLength;
            public int PartWidth;
            public int PartPresentDisable;
            public Settings Copy() {
                return (Settings)MemberwiseClone();
            }
        }

        /// <summary>
        /// Starting from a copy carries ZoneIndex and ZoneName through unchanged. Only the four
        /// numeric fields are overwritten, each truncated from the spinner's decimal value to int.
        /// </summary>
        public Settings EditedSettings {
            get {
                Settings result = m_settings.Copy();
                result.PartPresentDisable   = (int)udPartPresentDisable.Value;
                result.ZoneLength           = (int)udZoneLength.Value;
                result.ZoneResetLength      = (int)udResetLength.Value;
                result.PartWidth            = (int) udPartWidth.Value;
                return result;
            }
        }

        /// <summary>
        /// Ctor
        /// </summary>
        public FormMultiZonePT_EditZone(Settings settings) {
            m_settings = settings;
            InitializeComponent();

            // This flag picks between the wide debug ranges and the narrow ranges built from the
            // current values.
            bool debug = global::Environment.SeriesV.Debugging.DebugMultiZonePartTracking.On;

            if(debug) {
                // Part-present disable and part width are capped at 65535; the two lengths are
                // capped at int.MaxValue. The Very Large button sits on the same row as lblUnits3,
                // so that label is hidden while the button is shown.
                udPartPresentDisable.MinValue = 0; udPartPresentDisable.MaxValue = ushort.MaxValue; udPartPresentDisable.Value = m_settings.PartPresentDisable;
                udZoneLength.MinValue = 0; udZoneLength.MaxValue = int.MaxValue; udZoneLength.Value = m_settings.ZoneLength;
                udPartWidth.MinValue = 0; udPartWidth.MaxValue = ushort.MaxValue; udPartWidth.Value = m_settings.PartWidth;
                udResetLength.MinValue = 0; udResetLength.MaxValue = int.MaxValue; udResetLength.Value = m_settings.ZoneResetLength;
                btnVeryLarge.Text = "Very Large";
                btnVeryLarge.Visible = true;
                lblUnits3.Visible = false;
            } else {
                // Keep the range to a factor of 20.
                udPartPresentDisable.MinValue = m_settings.PartWidth; udPartPresentDisable.MaxValue = m_settings.PartWidth * 20; udPartPresentDisable.Value = m_settings.PartPresentDisable;
                // The ranges use integer division. For example, ZoneLength 1001 gives 500..2002,
                // and PartWidth 50 gives a part-present disable range of 50..1000. The
                // reset-length range is also derived from ZoneLength, not from ZoneResetLength.
                udZoneLength.MinValue = m_settings.ZoneLength / 2; udZoneLength.MaxValue = m_settings.ZoneLength * 2; udZoneLength.Value = m_settings.ZoneLength;
                // Part width has a fixed range of 1..10000, whatever the starting value.
                udPartWidth.MinValue = 1; udPartWidth.MaxValue = 10000; udPartWidth.Value = m_settings.PartWidth;
                udResetLength.MinValue = m_settings.ZoneLength / 2; udResetLength.MaxValue = m_settings.ZoneLength * 2; udResetLength.Value = m_settings.ZoneResetLength;
                btnVeryLarge.Visible = false;
                lblUnits3.Visible = true;
            }
            // This runs after all four values are loaded, so OK matches whether those values
            // differ from the settings.
            UpdateChangedState();

            // This must come after m_settings is assigned, because ReSetText reads and may fill in
            // ZoneName.
            SetText();

			new MoveHandle(lblTitle, Color.Red);
		}

        #region -- Form Layout ---------------------------------------------

        /// <summary>
        /// Layout runs at load time, once the designer size is in place.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            DoLayout();
        }

        /// <summary>
        /// Method that performs layout.
        /// </summary>
        void DoLayout() {
            int width = Width;
            int height = Height;
            LayoutHelper.PlaceOnScreen(this, width, height);
            lblTitle.PerformLayoutAsTitleLabel();
        }
        #endregion

        #region Text stuff -------------------------------------------------------

        /// <summary>
        /// Maps "@"-prefixed keys to localized strings; GetText resolves keys through it.
        /// </summary>
        readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

        void SetText() {
            // Starting from an empty dictionary means a repeated call rebuilds the same key set
            // rather than adding to it.
            m_text.Clear();
            m_text.Add("@Auto Reset when no part seen in path for:", Selmerix.Localization.Str.Auto_Reset_when_no_part_seen_in_path_for_.AsyncCorr);
            m_text.Add("@E. Ticks", Selmerix.Localization.Str.E_Ticks.EncoderTicks);
            m_text.Add("@Edit Zone", Selmerix.Localization.Str.Edit_Zone.MultiZonePartTracking);
            m_text.Add("@Part-Present Disable", Selmerix.Localization.Str.Part_minus_Present_Disable.Dflt);
            m_text.Add("@Part Width", Selmerix.Localization.Str.Part_Width.Dflt);
            m_text.Add("@Zone Length", Selmerix.Localization.Str.Zone_Length.MultiZonePartTracking);
            ReSetText();
        }

        /// <summary>
        /// Method to set all text.
        /// </summary>
        void ReSetText() {
            // A zone with no name gets a one-based label, so ZoneIndex 0 becomes "Zone #1". The
            // label is stored back into the caller's settings.
            if(m_settings.ZoneName == null) {
                m_settings.ZoneName = "Zone #" + (m_settings.ZoneIndex + 1);
            }
            lblTitle.Text = GetText("@Edit Zone");
            lblSubTitle.Text = m_settings.ZoneName;
            lblCaptPartPresentDisable.Text = GetText("@Part-Present Disable");
            lblCaptPartWidth.Text = GetText("@Part Width");
            lblCaptResetLength.Text = GetText("@Auto Reset when no part seen in path for:");
            lblCaptZoneLength.Text = GetText("@Zone Length");
            // All four unit labels show the same encoder-tick text.
            lblUnits1.Text = lblUnits4.Text = lblUnits3.Text = lblUnits2.Text = lblUnits1.Text = GetText("@E. Ticks");
        }

        /// <summary>
        /// Convenience method.
        /// </summary>
        /// <param name="sKeyFormat">May be format specification.</param>
        string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args) {
            return m_text.GetText(sKeyFormat, args);
        }


        #endregion

        #region Events and Form Behavior --------------------------------

        /// <summary>
        /// Method that returns whether anything has changed for our purposes.
        /// </summary>
        bool Changed() {
            // These values are truncated to int, the same way EditedSettings reads them, so both
            // apply the same comparison.
            int partPresentDisable = (int)udPartPresentDisable.Value;
            int zoneLength      = (int)udZoneLength.Value;
            int partWidth       = (int)udPartWidth.Value;
            int resetLength     = (int)udResetLength.Value;

            return partPresentDisable   != m_settings.PartPresentDisable
                || zoneLength           != m_settings.ZoneLength
                || partWidth            != m_settings.PartWidth
                || resetLength          != m_settings.ZoneResetLength;
        }

        /// <summary>
        /// Update (enable/disable) OK button based on changes.
        /// </summary>
        void UpdateChangedState() {
            // OK stays disabled while every value matches the original settings.
            ucControlButtons.EnableButton(ControlButton.OK, Changed());
        }

        /// <summary>
        /// All four ValueChanged handlers share this pattern. An exception goes to
        /// DefaultExceptionHandler and is rethrown only when the handler returns true.
        /// </summary>
        void Event_udPartPresentDisable_ValueChanged(object sender, EventArgs e) {
            try {
                UpdateChangedState();
            } catch(Exception ex) { if(DefaultExceptionHandler.Handle(ex)) throw; }
        }

        void Event_udPartWidth_ValueChanged(object sender, EventArgs e) {
            try {
                UpdateChangedState();
            } catch(Exception ex) { if(DefaultExceptionHandler.Handle(ex)) throw; }
        }

        void Event_udZoneLength_ValueChanged(object sender, EventArgs e) {
            try {
                UpdateChangedState();
            } catch(Exception ex) { if(DefaultExceptionHandler.Handle(ex)) throw; }
        }

        void Event_udResetLength_ValueChanged(object sender, EventArgs e) {
            try {
                UpdateChangedState();
            } catch(Exception ex) { if(DefaultExceptionHandler.Handle(ex)) throw; }
        }

        /// <summary>
        /// Method to abort this shit.
        /// </summary>
        protected virtual void OnCancel() {
            // Setting DialogResult on a form shown with ShowDialog closes it. Cancel leaves
            // m_settings values untouched apart from any ZoneName default.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Method to accept the dialog.
        /// </summary>
        protected virtual void OnOK() {
            // The caller should read EditedSettings after this returns OK.
            this.DialogResult = DialogResult.OK;
        }

        void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e) {
            try {
                switch(e.ButtonClicked) {
                case ControlButton.Cancel:  OnCancel(); break;
                case ControlButton.OK:      OnOK(); break;
                // Only OK and Cancel are shown. Any other button value throws, and the catch below
                // passes that exception to the exception handler.
                default: throw new IllegalDefaultCase(e.ButtonClicked);
                }
            } catch(Exception ex) { if(DefaultExceptionHandler.Handle(ex)) throw; }
        }

        void btnVeryLarge_Click(object sender, EventArgs e) {
            // This sets 1073741822, which is inside the debug-mode maximum of int.MaxValue. The
            // button is visible only in debug mode.
            udResetLength.Value = int.MaxValue / 2 - 1;
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container before the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The constructor overwrites the zero ranges and the value 123 set here. udZoneLength is
        /// created disabled, so zone length is shown but cannot be edited. The button strip starts
        /// with only Cancel enabled.
        /// </summary>
        private void InitializeComponent() {
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.lblSubTitle = new PopupDialogLib.PTransLabelV2();
            this.udPartPresentDisable = new PopupDialogLib.PNumericUpDownV2();
            this.lblCaptPartPresentDisable = new PopupDialogLib.PTransLabelV2();
            this.lblCaptZoneLength = new PopupDialogLib.PTransLabelV2();
            this.udZoneLength = new PopupDialogLib.PNumericUpDownV2();
            this.lblCaptPartWidth = new PopupDialogLib.PTransLabelV2();
            this.udPartWidth = new PopupDialogLib.PNumericUpDownV2();
            this.lblCaptResetLength = new PopupDialogLib.PTransLabelV2();
            this.udResetLength = new PopupDialogLib.PNumericUpDownV2();
            this.btnVeryLarge = new PopupDialogLib.PTransTextButtonV2();
            this.lblUnits1 = new PopupDialogLib.PTransLabelV2();
            this.lblUnits2 = new PopupDialogLib.PTransLabelV2();
            this.lblUnits3 = new PopupDialogLib.PTransLabelV2();
            this.lblUnits4 = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSubTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPartPresentDisable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPartPresentDisable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptZoneLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udZoneLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPartWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPartWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptResetLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udResetLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVeryLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits4)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.Cancel;
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(464, 531);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 3;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.DesignTimeOnly;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(12, 20);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(644, 40);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSubTitle
            // 
            this.lblSubTitle._AutoAdjustFontSize = false;
            this.lblSubTitle._LineSkip_em = 0.1F;
            this.lblSubTitle._ShowBorderOutline = PopupDialogLib.ShowMode.DesignTimeOnly;
            this.lblSubTitle.Location = new System.Drawing.Point(12, 60);
            this.lblSubTitle.Name = "lblSubTitle";
            this.lblSubTitle.Size = new System.Drawing.Size(644, 31);
            this.lblSubTitle.TabIndex = 5;
            this.lblSubTitle.TabStop = false;
            this.lblSubTitle.Text = "lblSubTitle";
            this.lblSubTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // udPartPresentDisable
            // 
            this.udPartPresentDisable._AllowKeypad = true;
            this.udPartPresentDisable._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.udPartPresentDisable._DesignShowValidatedNumberEntry = false;
            this.udPartPresentDisable._FastStep = new decimal(new int[] { 10, 0, 0, 0 });
            this.udPartPresentDisable._NumberOfDecimals = ((uint)(0u));
            this.udPartPresentDisable._NumberStyle = Misc.GUI.BasicNumberStyle.Normal;
            this.udPartPresentDisable._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.udPartPresentDisable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.udPartPresentDisable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udPartPresentDisable.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPartPresentDisable.Location = new System.Drawing.Point(51, 161);
            this.udPartPresentDisable.Margin = new System.Windows.Forms.Padding(0);
            this.udPartPresentDisable.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.udPartPresentDisable.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.udPartPresentDisable.Name = "udPartPresentDisable";
            this.udPartPresentDisable.Size = new System.Drawing.Size(173, 48);
            this.udPartPresentDisable.TabIndex = 6;
            this.udPartPresentDisable.Value = new decimal(new int[] { 123, 0, 0, 0 });
            this.udPartPresentDisable.ValueChanged += new System.EventHandler(this.Event_udPartPresentDisable_ValueChanged);
            // 
            // lblCaptPartPresentDisable
            // 
            this.lblCaptPartPresentDisable._AutoAdjustFontSize = false;
            this.lblCaptPartPresentDisable._LineSkip_em = 0.1F;
            this.lblCaptPartPresentDisable._ShowBorderOutline = PopupDialogLib.ShowMode.DesignTimeOnly;
            this.lblCaptPartPresentDisable.Location = new System.Drawing.Point(51, 109);
            this.lblCaptPartPresentDisable.Name = "lblCaptPartPresentDisable";
            this.lblCaptPartPresentDisable.Size = new System.Drawing.Size(596, 51);
            this.lblCaptPartPresentDisable.TabIndex = 7;
            this.lblCaptPartPresentDisable.TabStop = false;
            this.lblCaptPartPresentDisable.Text = "lblCaptPartPresentDisable";
            this.lblCaptPartPresentDisable.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblCaptZoneLength
            // 
            this.lblCaptZoneLength._AutoAdjustFontSize = false;
            this.lblCaptZoneLength._LineSkip_em = 0.1F;
            this.lblCaptZoneLength._ShowBorderOutline = PopupDialogLib.ShowMode.DesignTimeOnly;
            this.lblCaptZoneLength.Location = new System.Drawing.Point(51, 215);
            this.lblCaptZoneLength.Name = "lblCaptZoneLength";
            this.lblCaptZoneLength.Size = new System.Drawing.Size(596, 51);
            this.lblCaptZoneLength.TabIndex = 9;
            this.lblCaptZoneLength.TabStop = false;
            this.lblCaptZoneLength.Text = "lblCaptZoneLength";
            this.lblCaptZoneLength.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // udZoneLength
            // 
            this.udZoneLength._AllowKeypad = true;
            this.udZoneLength._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.udZoneLength._DesignShowValidatedNumberEntry = false;
            this.udZoneLength._FastStep = new decimal(new int[] { 10, 0, 0, 0 });
            this.udZoneLength._NumberOfDecimals = ((uint)(0u));
            this.udZoneLength._NumberStyle = Misc.GUI.BasicNumberStyle.Normal;
            this.udZoneLength._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.udZoneLength.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.udZoneLength.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udZoneLength.Enabled = false;
            this.udZoneLength.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udZoneLength.Location = new System.Drawing.Point(51, 267);
            this.udZoneLength.Margin = new System.Windows.Forms.Padding(0);
            this.udZoneLength.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.udZoneLength.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.udZoneLength.Name = "udZoneLength";
            this.udZoneLength.Size = new System.Drawing.Size(173, 48);
            this.udZoneLength.TabIndex = 8;
            this.udZoneLength.Value = new decimal(new int[] { 123, 0, 0, 0 });
            this.udZoneLength.ValueChanged += new System.EventHandler(this.Event_udZoneLength_ValueChanged);
            // 
            // lblCaptPartWidth
            // 
            this.lblCaptPartWidth._AutoAdjustFontSize = false;
            this.lblCaptPartWidth._LineSkip_em = 0.1F;
            this.lblCaptPartWidth._ShowBorderOutline = PopupDialogLib.ShowMode.DesignTimeOnly;
            this.lblCaptPartWidth.Location = new System.Drawing.Point(51, 431);
            this.lblCaptPartWidth.Name = "lblCaptPartWidth";
            this.lblCaptPartWidth.Size = new System.Drawing.Size(596, 51);
            this.lblCaptPartWidth.TabIndex = 11;
            this.lblCaptPartWidth.TabStop = false;
            this.lblCaptPartWidth.Text = "lblCaptPartWidth";
            this.lblCaptPartWidth.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // udPartWidth
            // 
            this.udPartWidth._AllowKeypad = true;
            this.udPartWidth._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.udPartWidth._DesignShowValidatedNumberEntry = false;
            this.udPartWidth._FastStep = new decimal(new int[] { 10, 0, 0, 0 });
            this.udPartWidth._NumberOfDecimals = ((uint)(0u));
            this.udPartWidth._NumberStyle = Misc.GUI.BasicNumberStyle.Normal;
            this.udPartWidth._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.udPartWidth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.udPartWidth.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udPartWidth.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPartWidth.Location = new System.Drawing.Point(51, 483);
            this.udPartWidth.Margin = new System.Windows.Forms.Padding(0);
            this.udPartWidth.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.udPartWidth.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.udPartWidth.Name = "udPartWidth";
            this.udPartWidth.Size = new System.Drawing.Size(173, 48);
            this.udPartWidth.TabIndex = 10;
            this.udPartWidth.Value = new decimal(new int[] { 123, 0, 0, 0 });
            this.udPartWidth.ValueChanged += new System.EventHandler(this.Event_udPartWidth_ValueChanged);
            // 
            // lblCaptResetLength
            // 
            this.lblCaptResetLength._AutoAdjustFontSize = false;
            this.lblCaptResetLength._LineSkip_em = 0.1F;
            this.lblCaptResetLength._ShowBorderOutline = PopupDialogLib.ShowMode.DesignTimeOnly;
            this.lblCaptResetLength.Location = new System.Drawing.Point(51, 322);
            this.lblCaptResetLength.Name = "lblCaptResetLength";
            this.lblCaptResetLength.Size = new System.Drawing.Size(596, 51);
            this.lblCaptResetLength.TabIndex = 13;
            this.lblCaptResetLength.TabStop = false;
            this.lblCaptResetLength.Text = "lblCaptResetLength";
            this.lblCaptResetLength.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // udResetLength
            // 
            this.udResetLength._AllowKeypad = true;
            this.udResetLength._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.udResetLength._DesignShowValidatedNumberEntry = false;
            this.udResetLength._FastStep = new decimal(new int[] { 10, 0, 0, 0 });
            this.udResetLength._NumberOfDecimals = ((uint)(0u));
            this.udResetLength._NumberStyle = Misc.GUI.BasicNumberStyle.Normal;
            this.udResetLength._SlowStep = new decimal(new int[] { 1, 0, 0, 0 });
            this.udResetLength.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.udResetLength.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udResetLength.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udResetLength.Location = new System.Drawing.Point(51, 377);
            this.udResetLength.Margin = new System.Windows.Forms.Padding(0);
            this.udResetLength.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.udResetLength.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.udResetLength.Name = "udResetLength";
            this.udResetLength.Size = new System.Drawing.Size(173, 48);
            this.udResetLength.TabIndex = 12;
            this.udResetLength.Value = new decimal(new int[] { 123, 0, 0, 0 });
            this.udResetLength.ValueChanged += new System.EventHandler(this.Event_udResetLength_ValueChanged);
            // 
            // btnVeryLarge
            // 
            this.btnVeryLarge._UnpressedText = "btnVeryLarge";
            this.btnVeryLarge.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVeryLarge.Location = new System.Drawing.Point(261, 378);
            this.btnVeryLarge.Name = "btnVeryLarge";
            this.btnVeryLarge.Padding = new System.Windows.Forms.Padding(14);
            this.btnVeryLarge.Size = new System.Drawing.Size(178, 47);
            this.btnVeryLarge.TabIndex = 14;
            this.btnVeryLarge.Visible = false;
            this.btnVeryLarge.Click += new System.EventHandler(this.btnVeryLarge_Click);
            // 
            // lblUnits1
            // 
            this.lblUnits1._AutoAdjustFontSize = false;
            this.lblUnits1._LineSkip_em = 0.1F;
            this.lblUnits1._UseEqualVerticalSpacing = true;
            this.lblUnits1.AutoSize = true;
            this.lblUnits1.Location = new System.Drawing.Point(231, 165);
            this.lblUnits1.MinimumSize = new System.Drawing.Size(0, 42);
            this.lblUnits1.Name = "lblUnits1";
            this.lblUnits1.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lblUnits1.Size = new System.Drawing.Size(88, 42);
            this.lblUnits1.TabIndex = 15;
            this.lblUnits1.TabStop = false;
            this.lblUnits1.Text = "lblUnits1";
            this.lblUnits1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUnits2
            // 
            this.lblUnits2._AutoAdjustFontSize = false;
            this.lblUnits2._LineSkip_em = 0.1F;
            this.lblUnits2._UseEqualVerticalSpacing = true;
            this.lblUnits2.AutoSize = true;
            this.lblUnits2.Location = new System.Drawing.Point(231, 272);
            this.lblUnits2.MinimumSize = new System.Drawing.Size(0, 42);
            this.lblUnits2.Name = "lblUnits2";
            this.lblUnits2.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lblUnits2.Size = new System.Drawing.Size(91, 42);
            this.lblUnits2.TabIndex = 16;
            this.lblUnits2.TabStop = false;
            this.lblUnits2.Text = "lblUnits2";
            this.lblUnits2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUnits3
            // 
            this.lblUnits3._AutoAdjustFontSize = false;
            this.lblUnits3._LineSkip_em = 0.1F;
            this.lblUnits3._UseEqualVerticalSpacing = true;
            this.lblUnits3.AutoSize = true;
            this.lblUnits3.Location = new System.Drawing.Point(231, 381);
            this.lblUnits3.MinimumSize = new System.Drawing.Size(0, 42);
            this.lblUnits3.Name = "lblUnits3";
            this.lblUnits3.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lblUnits3.Size = new System.Drawing.Size(90, 42);
            this.lblUnits3.TabIndex = 17;
            this.lblUnits3.TabStop = false;
            this.lblUnits3.Text = "lblUnits3";
            this.lblUnits3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUnits4
            // 
            this.lblUnits4._AutoAdjustFontSize = false;
            this.lblUnits4._LineSkip_em = 0.1F;
            this.lblUnits4._UseEqualVerticalSpacing = true;
            this.lblUnits4.AutoSize = true;
            this.lblUnits4.Location = new System.Drawing.Point(231, 487);
            this.lblUnits4.MinimumSize = new System.Drawing.Size(0, 42);
            this.lblUnits4.Name = "lblUnits4";
            this.lblUnits4.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lblUnits4.Size = new System.Drawing.Size(91, 42);
            this.lblUnits4.TabIndex = 18;
            this.lblUnits4.TabStop = false;
            this.lblUnits4.Text = "lblUnits4";
            this.lblUnits4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormMultiZonePT_EditZone
            // 
            this.ClientSize = new System.Drawing.Size(668, 629);
            this.Controls.Add(this.lblUnits4);
            this.Controls.Add(this.lblUnits3);
            this.Controls.Add(this.lblUnits2);
            this.Controls.Add(this.lblUnits1);
            this.Controls.Add(this.btnVeryLarge);
            this.Controls.Add(this.lblCaptResetLength);
            this.Controls.Add(this.udResetLength);
            this.Controls.Add(this.lblCaptPartWidth);
            this.Controls.Add(this.udPartWidth);
            this.Controls.Add(this.lblCaptZoneLength);
            this.Controls.Add(this.udZoneLength);
            this.Controls.Add(this.lblCaptPartPresentDisable);
            this.Controls.Add(this.udPartPresentDisable);
            this.Controls.Add(this.lblSubTitle);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormMultiZonePT_EditZone";
            this.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.Text = "FormMultiZonePT_EditZone";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSubTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPartPresentDisable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPartPresentDisable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptZoneLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udZoneLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptPartWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udPartWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptResetLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udResetLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnVeryLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnits4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.PTransLabelV2 lblSubTitle;
        private PopupDialogLib.PNumericUpDownV2 udPartPresentDisable;
        private PopupDialogLib.PTransLabelV2 lblCaptPartPresentDisable;
        private PopupDialogLib.PTransLabelV2 lblCaptZoneLength;
        private PopupDialogLib.PNumericUpDownV2 udZoneLength;
        private PopupDialogLib.PTransLabelV2 lblCaptPartWidth;
        private PopupDialogLib.PNumericUpDownV2 udPartWidth;
        private PopupDialogLib.PTransLabelV2 lblCaptResetLength;
        private PopupDialogLib.PNumericUpDownV2 udResetLength;
        private PopupDialogLib.PTransTextButtonV2 btnVeryLarge;
        private PopupDialogLib.PTransLabelV2 lblUnits1;
        private PopupDialogLib.PTransLabelV2 lblUnits2;
        private PopupDialogLib.PTransLabelV2 lblUnits3;
        private PopupDialogLib.PTransLabelV2 lblUnits4;

        #endregion
    }
}
