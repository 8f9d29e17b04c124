/*
 * Dialog that edits two auto-logout settings: whether logout on a timer is on, and the wait time
 * in minutes. The constructor stores the incoming values as originals and pushes them into the
 * checkbox and numeric control. Control events copy edits back into the Minutes and LogoutOnTimer
 * properties, which the caller reads after the dialog closes. Each change re-checks the values
 * against the originals to decide whether OK is enabled. Undo and Cancel both restore the
 * originals, so a cancelled dialog hands back unchanged values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IntellispecResources;
using Misc;
using Misc.Exceptions;
using Misc.GUI;
using PopupDialogLib;
using System.ComponentModel;

namespace System_Overview
{
    public class FormAutoLogout : PShadowForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutoLogout));
            this.lblLogoutTimeInMinutes = new PopupDialogLib.PTransLabelV2();
            this.numLogoutTimeInMinutes = new PopupDialogLib.PNumericUpDownV2();
            this.chkLogoutOnTimer = new PopupDialogLib.PTransCheckBoxV2();
            this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblLogoutTimeInMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLogoutTimeInMinutes)).BeginInit();
            this.tlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLogoutTimeInMinutes
            // 
            this.lblLogoutTimeInMinutes._AutoAdjustFontSize = false;
            this.lblLogoutTimeInMinutes._BackgroundMode = PopupDialogLib.BackgroundMode.OPAQUE;
            this.lblLogoutTimeInMinutes._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblLogoutTimeInMinutes._LineSkip_em = 0.1F;
            this.lblLogoutTimeInMinutes._MinFontSize_points = 8F;
            this.lblLogoutTimeInMinutes._PinTextLayout = false;
            this.lblLogoutTimeInMinutes._ShowBorderOutline = PopupDialogLib.ShowMode.DONT_SHOW;
            this.lblLogoutTimeInMinutes._ShowText = PopupDialogLib.ShowMode.SHOW_Y_IF_TEXT_NOT_EMPTY;
            this.lblLogoutTimeInMinutes._ShowTextOutline = PopupDialogLib.ShowMode.DONT_SHOW;
            this.lblLogoutTimeInMinutes._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblLogoutTimeInMinutes._UseEqualVerticalSpacing = false;
            this.lblLogoutTimeInMinutes.AutoSize = true;
            this.lblLogoutTimeInMinutes.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogoutTimeInMinutes.Location = new System.Drawing.Point(62, 71);
            this.lblLogoutTimeInMinutes.Margin = new System.Windows.Forms.Padding(62, 18, 3, 3);
            this.lblLogoutTimeInMinutes.Name = "lblLogoutTimeInMinutes";
            this.lblLogoutTimeInMinutes.Size = new System.Drawing.Size(221, 18);
            this.lblLogoutTimeInMinutes.TabIndex = 16;
            this.lblLogoutTimeInMinutes.TabStop = false;
            this.lblLogoutTimeInMinutes.Text = "lblLogoutTimeInMinutes";
            this.lblLogoutTimeInMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numLogoutTimeInMinutes
            // 
            this.numLogoutTimeInMinutes._AllowKeypad = true;
            this.numLogoutTimeInMinutes._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.STOP;
            this.numLogoutTimeInMinutes._DesignShowValidatedNumberEntry = false;
            this.numLogoutTimeInMinutes._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLogoutTimeInMinutes._NumberOfDecimals = ((uint)(0u));
            this.numLogoutTimeInMinutes._NumberStyle = Misc.GUI.BasicNumberStyle.INTEGER;
            this.numLogoutTimeInMinutes._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLogoutTimeInMinutes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numLogoutTimeInMinutes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numLogoutTimeInMinutes.Font = new System.Drawing.Font("Arial Unicode MS", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numLogoutTimeInMinutes.Location = new System.Drawing.Point(306, 53);
            this.numLogoutTimeInMinutes.Margin = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.numLogoutTimeInMinutes.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLogoutTimeInMinutes.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLogoutTimeInMinutes.Name = "numLogoutTimeInMinutes";
            this.numLogoutTimeInMinutes.Size = new System.Drawing.Size(130, 57);
            this.numLogoutTimeInMinutes.TabIndex = 17;
            this.numLogoutTimeInMinutes.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numLogoutTimeInMinutes.ValueChanged += new System.EventHandler(this.Event_numLogoutTimeInMinutes_ValueChanged);
            // 
            // chkLogoutOnTimer
            // 
            this.chkLogoutOnTimer._AutoAdjustFontSize = false;
            this.chkLogoutOnTimer._BoxToTextGap = 10;
            this.chkLogoutOnTimer._CheckBoxMode = Misc.GUI.CheckBoxMode.Transparent;
            this.chkLogoutOnTimer._CheckboxSize = 41;
            this.chkLogoutOnTimer._CreateSuspended = Misc.GUI.SuspendedCreationMode.Normal;
            this.chkLogoutOnTimer._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.chkLogoutOnTimer._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkLogoutOnTimer._ImageCheckedDisabled = IntellispecResources.PoolIcon.Checkmark_22x22_Disabled;
            this.chkLogoutOnTimer._ImageCheckedEnabled = IntellispecResources.PoolIcon.Checkmark_22x22;
            this.chkLogoutOnTimer._ImageUncheckedDisabled = IntellispecResources.PoolIcon.UncheckedCheckmark_22x22_Disabled;
            this.chkLogoutOnTimer._ImageUncheckedEnabled = IntellispecResources.PoolIcon.UncheckedCheckmark_22x22;
            this.chkLogoutOnTimer._LineSkip_em = 0.1F;
            this.chkLogoutOnTimer._MinFontSize_points = 8F;
            this.chkLogoutOnTimer.AutoSize = true;
            this.chkLogoutOnTimer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkLogoutOnTimer.BackColor = System.Drawing.Color.FromArgb(((int)(224)), ((int)(241)), ((int)(225)));
            this.chkLogoutOnTimer.Checked = false;
            this.tlMain.SetColumnSpan(this.chkLogoutOnTimer, 2);
            this.chkLogoutOnTimer.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLogoutOnTimer.Location = new System.Drawing.Point(3, 3);
            this.chkLogoutOnTimer.Name = "chkLogoutOnTimer";
            this.chkLogoutOnTimer.Padding = new System.Windows.Forms.Padding(1);
            this.chkLogoutOnTimer.Size = new System.Drawing.Size(235, 47);
            this.chkLogoutOnTimer.TabIndex = 1;
            this.chkLogoutOnTimer.Text = "chkLogoutOnTimer";
            this.chkLogoutOnTimer.CheckedChanged += new System.EventHandler(this.Event_chkLogoutOnTimer_CheckedChanged);
            // 
            // tlMain
            // 
            this.tlMain._BackgroundMode = PopupDialogLib.BackgroundMode.OPAQUE;
            this.tlMain._ShowBorder = PopupDialogLib.ShowMode.DONT_SHOW;
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 2;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.Controls.Add(this.chkLogoutOnTimer, 0, 0);
            this.tlMain.Controls.Add(this.numLogoutTimeInMinutes, 1, 1);
            this.tlMain.Controls.Add(this.lblLogoutTimeInMinutes, 0, 1);
            this.tlMain.Location = new System.Drawing.Point(82, 94);
            this.tlMain.Margin = new System.Windows.Forms.Padding(82, 3, 85, 3);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 2;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.Size = new System.Drawing.Size(436, 110);
            this.tlMain.TabIndex = 18;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.Btn7Accept | PopupDialogLib.ControlButtons.Btn5Apply | PopupDialogLib.ControlButtons.Btn4Redo | PopupDialogLib.ControlButtons.Btn3Undo | PopupDialogLib.ControlButtons.Btn1OK | PopupDialogLib.ControlButtons.Btn0Cancel)));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.Btn3Undo | PopupDialogLib.ControlButtons.Btn1OK | PopupDialogLib.ControlButtons.Btn0Cancel)));
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(275, 252);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(294, 88);
            this.ucControlButtons.TabIndex = 19;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.OPAQUE;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.DONT_SHOW;
            this.lblTitle._ShowText = PopupDialogLib.ShowMode.SHOW_Y_IF_TEXT_NOT_EMPTY;
            this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.DONT_SHOW;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 14);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(557, 51);
            this.lblTitle.TabIndex = 20;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormAutoLogout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(581, 352);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.tlMain);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "FormAutoLogout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmAutoLogout";
            ((System.ComponentModel.ISupportInitialize)(this.lblLogoutTimeInMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLogoutTimeInMinutes)).EndInit();
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private IContainer components;               // Required by Visual Designer
        private PTransLabelV2 lblLogoutTimeInMinutes;
        private PNumericUpDownV2 numLogoutTimeInMinutes;
        private PTransCheckBoxV2 chkLogoutOnTimer;
        private PTransTableLayoutPanel tlMain;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransLabelV2 lblTitle;

        /// <summary>
        /// Current wait time, kept apart from the numeric control and updated from its ValueChanged
        /// event.
        /// </summary>
        private int m_iMinutes;
        /// <summary>
        /// Values passed to the constructor, which Undo and Cancel restore and EnableUndoControl
        /// compares against.
        /// </summary>
        private Int32 m_iOriginalMinutes;
        private bool m_bOriginalLogoutOnTimer;

        public int Minutes
        {
            get {return m_iMinutes;}
            set {m_iMinutes = value;}
        }

        /// <summary>
        /// The getter reads the checkbox directly. The setter also enables or disables the minutes
        /// control and its label, so the wait time can be edited only while timer logout is on.
        /// </summary>
        public bool LogoutOnTimer
        {
            get {return chkLogoutOnTimer.Checked;}
            set
            {
                chkLogoutOnTimer.Checked = value;
                numLogoutTimeInMinutes.Enabled = value;
                lblLogoutTimeInMinutes.Enabled = value;
            }
        }

        #region Construction and Initialization

        private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

        /// <summary>
        /// Setting the checkbox and numeric value here can raise their change events. Those
        /// handlers only copy the same values back, so OK starts disabled.
        /// </summary>
        public FormAutoLogout(int iMinutes, bool bLogoutOnTimer)
        {
            InitializeComponent();
            SetText();
            m_iOriginalMinutes = iMinutes;
            m_bOriginalLogoutOnTimer = bLogoutOnTimer;
            
            Minutes = m_iOriginalMinutes;
            LogoutOnTimer = m_bOriginalLogoutOnTimer;

            // Minutes is assigned before this line, so ValueChanged writes back the same number
            // instead of the designer default of 9999.
            numLogoutTimeInMinutes.Value = Minutes;

            EnableUndoControl();

            new MoveHandle(lblTitle, Color.Red);        // Let user move the form.
            
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        /// <summary>
        /// Widens the form if the title or the settings panel would not fit, then centres the panel
        /// horizontally.
        /// </summary>
        private void DoLayout()
        {
            int width = Width;
            int height = Height;

            {
                int titleLabelWidth =
                    lblTitle.Padding.Left +
                    lblTitle.GetPreferredSize().Width +
                    lblTitle.Padding.Right;

                if (width < titleLabelWidth)
                    width = titleLabelWidth;
            }

            // The auto-sized panel is laid out first so that tlMain.Width below reflects its
            // current content.
            tlMain.PerformLayout();

            {   // Calculate space need for controls panel and, if need be, widen form to accommodate.
                int iSpaceNeededBetweenFormEdges =
                    Padding.Left + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right + Padding.Right;

                if (width < iSpaceNeededBetweenFormEdges)
                    width = iSpaceNeededBetweenFormEdges;

                // For example, a width of 600 and a panel width of 436 give a left edge of (600 -
                // 436) / 2 = 82.
                int iTlMainLeft = (width - tlMain.Width)/2;

                tlMain.Left = iTlMainLeft;
            }

            Misc.GUI.LayoutHelper.PlaceOnScreen(this, width, height);
            
            lblTitle.PerformLayoutAsTitleLabel();
        }
#endregion

#region Text Localization
        /// <summary>
        /// Maps each '@' lookup key to its default localized string, then applies the strings to
        /// the controls.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();
            m_text.Add("@Auto Logout", Selmerix.Localization.Str.Auto_Logout.Dflt);
            m_text.Add("@Wait Time [minutes]", Selmerix.Localization.Str.Wait_Time_minutes_.Dflt);

            ReSetText();
        }
        private void ReSetText()
        {
            // The same 'Auto Logout' text serves as the window caption, the title label and the
            // checkbox caption.
            this.Text = lblTitle.Text = GetText("@Auto Logout");
            chkLogoutOnTimer.Text = GetText("@Auto Logout");
            lblLogoutTimeInMinutes.Text = GetText("@Wait Time [minutes]");
        }

        private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

#endregion

#region Redo/Undo methods

        private void Redo()
        {
        }

        protected virtual void OnOK()
        {
            DialogResult = DialogResult.OK;
        }

        protected virtual void OnCancel()
        {
            // Restores the originals before closing, so a caller reading Minutes or LogoutOnTimer
            // after Cancel gets the values it passed in.
            OnUndo();
            DialogResult = DialogResult.Cancel;
        }

        protected virtual void OnUndo()
        {
            Minutes = m_iOriginalMinutes;
            LogoutOnTimer = m_bOriginalLogoutOnTimer; 
            
            EnableUndoControl();
            
            // Writing to the controls raises their change events, which assign the same restored
            // values again.
            numLogoutTimeInMinutes.Value = m_iOriginalMinutes;
            chkLogoutOnTimer.Checked = m_bOriginalLogoutOnTimer;
        }

        #endregion

        #region Event handlers

        private void Event_numLogoutTimeInMinutes_ValueChanged(object sender, EventArgs e)
        {
            Minutes = (int)numLogoutTimeInMinutes.Value;
            
            EnableUndoControl();            
        }

        private void Event_chkLogoutOnTimer_CheckedChanged(object sender, EventArgs e)
        {
            LogoutOnTimer = chkLogoutOnTimer.Checked;

            EnableUndoControl();
        }
        /// <summary>
        /// OK is enabled only when at least one setting differs from its original. For example,
        /// changing 10 minutes to 15 enables it, and changing back to 10 disables it again.
        /// </summary>
        private void EnableUndoControl()
        {
            bool bEnableUndo = false;

            if (Minutes != m_iOriginalMinutes)
                bEnableUndo = true;

            if (LogoutOnTimer != m_bOriginalLogoutOnTimer)
                bEnableUndo = true;

            ucControlButtons.EnableButton(ControlButton.Btn1_OK, bEnableUndo);

        }

        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Btn0_Cancel: OnCancel(); break;
                    case ControlButton.Btn1_OK: OnOK(); break;
                    case ControlButton.Btn3_Undo: OnUndo(); break;

                    // Only Cancel, OK and Undo are handled here; any other button lands in this
                    // branch.
                    default: throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the default handler returns true; otherwise
                // it ends here.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        #endregion
    }

}
