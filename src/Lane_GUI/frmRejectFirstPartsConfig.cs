/*
 * Shows a dialog for first-part rejection: whether it is on, how many parts to reject and which
 * rejecter does it. The constructor copies the three lane configuration values before the controls
 * exist. OnLoad lays out the form and copies those values into the controls. OnOK compares the
 * controls with the copies, logs each difference, and writes back and saves all three only when at
 * least one differs. The rejecter is shown one-based but stored zero-based, and the checkbox
 * enables or disables the count and rejecter controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Misc;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec.ColorSchemes;

using IntellispecResources.Themes;

using PopupDialogLib;

using Logging;

using Selmerix.Localization;

namespace Lane_GUI
{
    // =========================================================================
    public class frmRejectFirstPartsConfig : PShadowForm
    {
        // ---------------------------------------------------------------------
        private readonly StrDict m_text = new StrDict();

        // ---------------------------------------------------------------------
        private readonly bool m_OriginalRejectFirstParts;
        /// <summary>
        /// The initializer of 50 never survives, because the constructor always assigns this field
        /// from the configuration before anything reads it.
        /// </summary>
        private readonly int m_OriginalNumberOfFirstPartsToReject = 50;
        /// <summary>
        /// Held zero-based exactly as read; OnLoad shows it plus one and OnOK compares the control
        /// against it plus one.
        /// </summary>
        private readonly int m_OriginalRejectFirstPartsRejecter_0;

        // ---------------------------------------------------------------------
        public frmRejectFirstPartsConfig()
        {
            // ------
            // Grab configuration so changes can be detected when the user presses OK
            m_OriginalRejectFirstParts = LaneConfigurationLib.LaneConfiguration.Instance().RejectFirstParts;
            // These copies are the baseline OnOK uses to decide whether anything changed, so they
            // must be read before the controls are filled.
            m_OriginalNumberOfFirstPartsToReject = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfFirstPartsToReject;
            m_OriginalRejectFirstPartsRejecter_0 = LaneConfigurationLib.LaneConfiguration.Instance().RejectFirstPartsRejecter_0;
            // Must run before SetText, which writes into the labels created here.
            InitializeComponent();

            SetText();

            new MoveHandle(lblTitle, Color.Red);
        }

        // ---------------------------------------------------------------------
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // DoLayout sizes and positions the whole form from the controls' current sizes, so it
            // runs once the form is loading rather than in the constructor.
            DoLayout();
            System.Drawing.Color lMessageColor = Color.Blue;
            // At design time the message stays blue; at run time it takes the theme's highlight
            // color, falling back to blue when the scheme gives none.
            if (!_IsDesignTime)
            {
                // INTELLISPEC_8: Call Highlight color for the MessageBox
                ColorScheme lColorScheme = ThemesManagerV2.Instance().GetColorScheme(ColorSchemeElement.Default);
                System.Drawing.Color? highlightColor = ControlColors.GetHighlightForeColor_(lColorScheme);
                lMessageColor = (highlightColor == null ? System.Drawing.Color.Blue :
                                (System.Drawing.Color)highlightColor);
            }

            lblMessage.SetForcedForeColor(lMessageColor);
            chkEnableRejectFirstParts.Checked = m_OriginalRejectFirstParts;
            numNumberOfParts.Value = m_OriginalNumberOfFirstPartsToReject;
            // Replaces the designer maximum of 4 with the lane's rejecter count before Value is
            // assigned, so the range fits the lane when the stored rejecter is shown.
            numRejecterNumber.MaxValue = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfRejecters;
            // Example: a stored rejecter of 0 is shown as 1, and 2 is shown as 3.
            numRejecterNumber.Value = m_OriginalRejectFirstPartsRejecter_0 + 1;//reject first counts in 30015 is zero-based, array index style.
            // Called directly so the four dependent controls match the loaded checkbox state even
            // if assigning Checked raised no change event.
            processEnableRejectFirstParts_CheckedChanged();
        }

        // ---------------------------------------------------------------------
        private void DoLayout()
        {
            // ------
            Size sizeTitle = lblTitle.GetPreferredSize();
            // Forces the auto-sized table to update its Width and Height before they are used
            // below.
            tlMain.PerformLayout();

            // ----------------------------------------------------------------------------
            // Calculate width of dialog.
            // tlMain width plus outside margins.
            // 
            int width1 =
                Padding.Left + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right + Padding.Right;

            // Title width plus outside margins
            // 
            int width2 =
                Padding.Left + lblTitle.Margin.Left + sizeTitle.Width + lblTitle.Margin.Right + Padding.Right;

            // Example: with zero form padding, width1 is 0 + 36 + 311 + 39 + 0 = 386; if width2
            // came to 500, the form is 500 wide.
            int width = width1;  // use largest width

            if (width < width2)
                width = width2;

            // A zero minimum width means no minimum, so the clamp is skipped.
            if (MinimumSize.Width != 0)
                if (width < MinimumSize.Width)
                    width = MinimumSize.Width;

            // Center within dialog.
            // 
            int xTlMain = (width - tlMain.Width) / 2;

            // Place below title.
            // 
            int yTlMain =
                Padding.Top + lblTitle.Margin.Top + sizeTitle.Height + lblTitle.Margin.Bottom + tlMain.Margin.Top;

            // Setting the location first matters, because the height below reads tlMain.Bottom,
            // which depends on this position.
            tlMain.Location = new Point(xTlMain, yTlMain);

            // ----------------------------------------------------------------------------
            // Calculate height of dialog
            // 
            // tlMain bottom plus margins plus control button strip plus padding
            int height =
                tlMain.Bottom + tlMain.Margin.Bottom +
                ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom + Padding.Bottom;

            // As with the width, a zero minimum height disables the clamp.
            if (MinimumSize.Height != 0)
                if (height < MinimumSize.Height)
                    height = MinimumSize.Height;

            LayoutHelper.PlaceOnScreen(this, width, height);

            lblTitle.PerformLayoutAsTitleLabel();
        }

        // ---------------------------------------------------------------------
        private void SetText()
        {
            // Clearing lets SetText rebuild the whole key table each time it runs.
            m_text.Clear();

            // Each "@" key maps to a localized string; GetText must use exactly these keys.
            m_text.Add("@Configuration", Str.Configuration.Dflt);
            m_text.Add("@Enable Reject First Parts", Str.Enable_Reject_First_Parts.Option);
            m_text.Add("@Reject Count", Str.Reject_Count.Parameter);
            m_text.Add("@Reject First Parts", Str.Reject_First_Parts.Dflt);
            m_text.Add("@Reject First Parts Configuration", Str.Reject_First_Parts_Configuration.Dflt);
            m_text.Add("@Rejector", Selmerix.Localization.Term.Rejector.Dflt);
            m_text.Add("@Rejects first parts after switching part programs.", 
                Str.Rejects_first_parts_after_switching_part_programs_.Dflt);

            // Pushes the table into the visible labels and checkbox.
            ReSetText();
        }

        // ---------------------------------------------------------------------
        private void ReSetText()
        {
            lblTitle.Text = GetText("@Reject First Parts Configuration");
            lblRejectCount.Text = GetText("@Reject Count");
            lblRejecter.Text = GetText("@Rejector");
            chkEnableRejectFirstParts.Text = GetText("@Enable Reject First Parts");
            lblMessage.Text = GetText("@Rejects first parts after switching part programs.");
        }

        // ---------------------------------------------------------------------
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            // Passes the key and any format arguments straight to the table built in SetText.
            return (m_text.GetText(sKeyFormat, args));
        }

        // ---------------------------------------------------------------------
        protected virtual void OnOK(EventArgs e)
        {
            // ------
            // Log any changes.
            bool lValuesChanged = (chkEnableRejectFirstParts.Checked != m_OriginalRejectFirstParts);

            // lValuesChanged collects changes from all three checks; only this first check sets it
            // by assignment.
            if (lValuesChanged)
                Log.writeDiagnostic((NonLocalizableMsg)Msg.L("@Reject first parts changed to: {0}.", 
                    (chkEnableRejectFirstParts.Checked ? "Enabled" : "Disabled")));

            //--
            if(numNumberOfParts.Value != m_OriginalNumberOfFirstPartsToReject)
            {
                lValuesChanged = true;
                Log.writeDiagnostic((NonLocalizableMsg)Msg.L("@Reject first parts count changed to: {0}.", numNumberOfParts.Value));
            }

            // allow user to select the rejecter used for first part rejection.
            //--
            if (numRejecterNumber.Value != m_OriginalRejectFirstPartsRejecter_0 + 1)
            {
                // Example: a stored zero-based rejecter of 2 counts as unchanged only when the
                // control shows 3.
                lValuesChanged = true;
                Log.writeDiagnostic((NonLocalizableMsg)Msg.L("@Reject first parts rejecter changed to: {0}.", numRejecterNumber.Value));
            }


            // save if changed
            if (lValuesChanged)
            {
                // When any one value differs, all three are written, followed by a single Save.
                LaneConfigurationLib.LaneConfiguration.Instance().RejectFirstParts = chkEnableRejectFirstParts.Checked;
                LaneConfigurationLib.LaneConfiguration.Instance().NumberOfFirstPartsToReject = (int)numNumberOfParts.Value;
                // Example: a shown rejecter of 3 is stored as 2.
                LaneConfigurationLib.LaneConfiguration.Instance().RejectFirstPartsRejecter_0 = (int)(numRejecterNumber.Value - 1);//reject first counts in 30015 is zero-based, array index style.
                LaneConfigurationLib.LaneConfiguration.Instance().Save();
            }

            // Set only after a successful save; if Save throws, the exception goes to the button
            // handler before this line, so no OK result is set.
            DialogResult = DialogResult.OK;
        }

        // ---------------------------------------------------------------------
        protected virtual void OnCancel(EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }


        // ---------------------------------------------------------------------
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                // Only Cancel and OK are expected; any other button throws IllegalDefaultCase,
                // which the catch below receives.
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel_AntiClockwiseArrow:
                        OnCancel(EventArgs.Empty);
                        break;

                    case ControlButton.OK:
                        OnOK(EventArgs.Empty);
                        break;

                    default:
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the handler returns true; otherwise it is
                // swallowed and the dialog stays as it is.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        // ---------------------------------------------------------------------
        private void Event_chkEnableRejectFirstParts_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                processEnableRejectFirstParts_CheckedChanged();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        // ---------------------------------------------------------------------
        private void processEnableRejectFirstParts_CheckedChanged()
        {
            try
            {
                // When unchecked, the count and rejecter controls and their labels are disabled,
                // but their values are kept and still saved by OnOK.
                bool Enable = chkEnableRejectFirstParts.Checked;

                numNumberOfParts.Enabled = Enable;
                lblRejectCount.Enabled = Enable;
                numRejecterNumber.Enabled = Enable;
                lblRejecter.Enabled = Enable;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }


        // =====================================================================
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ---------------------------------------------------------------------
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRejectFirstPartsConfig));
            this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblMessage = new PopupDialogLib.PTransLabelV2();
            this.chkEnableRejectFirstParts = new PopupDialogLib.PTransCheckBoxV2();
            this.lblRejecter = new PopupDialogLib.PTransLabelV2();
            this.numRejecterNumber = new PopupDialogLib.PNumericUpDownV2();
            this.lblRejectCount = new PopupDialogLib.PTransLabelV2();
            this.numNumberOfParts = new PopupDialogLib.PNumericUpDownV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.tlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRejecter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRejecterNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRejectCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfParts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // tlMain
            // 
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 2;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.Controls.Add(this.lblMessage, 0, 0);
            this.tlMain.Controls.Add(this.chkEnableRejectFirstParts, 0, 1);
            this.tlMain.Controls.Add(this.lblRejecter, 1, 3);
            this.tlMain.Controls.Add(this.numRejecterNumber, 0, 3);
            this.tlMain.Controls.Add(this.lblRejectCount, 1, 2);
            this.tlMain.Controls.Add(this.numNumberOfParts, 0, 2);
            this.tlMain.Location = new System.Drawing.Point(36, 95);
            this.tlMain.Margin = new System.Windows.Forms.Padding(36, 40, 39, 0);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 4;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlMain.Size = new System.Drawing.Size(311, 279);
            this.tlMain.TabIndex = 21;
            // 
            // lblMessage
            // 
            this.lblMessage._AutoAdjustFontSize = false;
            this.lblMessage._LineSkip_em = 0.1F;
            this.lblMessage.AutoSize = true;
            this.tlMain.SetColumnSpan(this.lblMessage, 2);
            this.lblMessage.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold);
            this.lblMessage.Location = new System.Drawing.Point(0, 0);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 50);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(128, 22);
            this.lblMessage.TabIndex = 30;
            this.lblMessage.TabStop = false;
            this.lblMessage.Text = "lblMessage";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // chkEnableRejectFirstParts
            // 
            this.chkEnableRejectFirstParts._AutoAdjustFontSize = false;
            this.tlMain.SetColumnSpan(this.chkEnableRejectFirstParts, 2);
            this.chkEnableRejectFirstParts.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold);
            this.chkEnableRejectFirstParts.Location = new System.Drawing.Point(0, 72);
            this.chkEnableRejectFirstParts.Margin = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.chkEnableRejectFirstParts.Name = "chkEnableRejectFirstParts";
            this.chkEnableRejectFirstParts.Size = new System.Drawing.Size(301, 43);
            this.chkEnableRejectFirstParts.TabIndex = 24;
            this.chkEnableRejectFirstParts.Text = "chkEnableRejectFirstParts";
            this.chkEnableRejectFirstParts.CheckedChanged += new System.EventHandler(this.Event_chkEnableRejectFirstParts_CheckedChanged);
            // 
            // lblRejecter
            // 
            this.lblRejecter._AutoAdjustFontSize = false;
            this.lblRejecter._LineSkip_em = 0.1F;
            this.lblRejecter.AutoSize = true;
            this.lblRejecter.Location = new System.Drawing.Point(174, 222);
            this.lblRejecter.Margin = new System.Windows.Forms.Padding(20, 20, 0, 0);
            this.lblRejecter.MinimumSize = new System.Drawing.Size(0, 57);
            this.lblRejecter.Name = "lblRejecter";
            this.lblRejecter.Size = new System.Drawing.Size(101, 57);
            this.lblRejecter.TabIndex = 29;
            this.lblRejecter.TabStop = false;
            this.lblRejecter.Text = "lblRejecter";
            this.lblRejecter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numRejecterNumber
            // 
            this.numRejecterNumber._AllowKeypad = true;
            this.numRejecterNumber._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.None;
            this.numRejecterNumber._DesignShowValidatedNumberEntry = false;
            this.numRejecterNumber._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRejecterNumber._NumberOfDecimals = ((uint)(0u));
            this.numRejecterNumber._NumberStyle = Misc.GUI.BasicNumberStyle.Decimal;
            this.numRejecterNumber._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRejecterNumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numRejecterNumber.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numRejecterNumber.Font = new System.Drawing.Font("Arial Unicode MS", 27.75F, System.Drawing.FontStyle.Bold);
            this.numRejecterNumber.Location = new System.Drawing.Point(0, 222);
            this.numRejecterNumber.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.numRejecterNumber.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numRejecterNumber.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRejecterNumber.Name = "numRejecterNumber";
            this.numRejecterNumber.Size = new System.Drawing.Size(154, 57);
            this.numRejecterNumber.TabIndex = 32;
            this.numRejecterNumber.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // lblRejectCount
            // 
            this.lblRejectCount._AutoAdjustFontSize = false;
            this.lblRejectCount._LineSkip_em = 0.1F;
            this.lblRejectCount.AutoSize = true;
            this.lblRejectCount.Location = new System.Drawing.Point(174, 145);
            this.lblRejectCount.Margin = new System.Windows.Forms.Padding(20, 10, 0, 0);
            this.lblRejectCount.MinimumSize = new System.Drawing.Size(0, 57);
            this.lblRejectCount.Name = "lblRejectCount";
            this.lblRejectCount.Size = new System.Drawing.Size(137, 57);
            this.lblRejectCount.TabIndex = 27;
            this.lblRejectCount.TabStop = false;
            this.lblRejectCount.Text = "lblRejectCount";
            this.lblRejectCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numNumberOfParts
            // 
            this.numNumberOfParts._AllowKeypad = true;
            this.numNumberOfParts._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.None;
            this.numNumberOfParts._DesignShowValidatedNumberEntry = false;
            this.numNumberOfParts._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numNumberOfParts._NumberOfDecimals = ((uint)(0u));
            this.numNumberOfParts._NumberStyle = Misc.GUI.BasicNumberStyle.Decimal;
            this.numNumberOfParts._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numNumberOfParts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numNumberOfParts.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numNumberOfParts.Font = new System.Drawing.Font("Arial Unicode MS", 27.75F, System.Drawing.FontStyle.Bold);
            this.numNumberOfParts.Location = new System.Drawing.Point(0, 145);
            this.numNumberOfParts.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.numNumberOfParts.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numNumberOfParts.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numNumberOfParts.Name = "numNumberOfParts";
            this.numNumberOfParts.Size = new System.Drawing.Size(154, 57);
            this.numNumberOfParts.TabIndex = 26;
            this.numNumberOfParts.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(187u));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)(2u));
            this.ucControlButtons.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(524, 326);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(0, 20, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(94, 88);
            this.ucControlButtons.TabIndex = 22;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(12, 22);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this.lblTitle.Size = new System.Drawing.Size(606, 23);
            this.lblTitle.TabIndex = 23;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmRejectFirstPartsConfig
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(630, 426);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.tlMain);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold);
            this.Name = "frmRejectFirstPartsConfig";
            this.Text = "`frmManageParts";
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRejecter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRejecterNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRejectCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfParts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        private IContainer components;

        private PTransTableLayoutPanel tlMain;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransLabelV2 lblTitle;
        private PTransCheckBoxV2 chkEnableRejectFirstParts;
        /// <summary>
        /// The designer range is 1 to 100; OnLoad replaces the designer value with the configured
        /// count.
        /// </summary>
        private PNumericUpDownV2 numNumberOfParts;
        private PTransLabelV2 lblRejectCount;
        private PTransLabelV2 lblRejecter;
        /// <summary>
        /// The designer range is 1 to 4; OnLoad raises or lowers the maximum to the lane's rejecter
        /// count.
        /// </summary>
        private PNumericUpDownV2 numRejecterNumber;
        private PTransLabelV2 lblMessage;
    }

}
