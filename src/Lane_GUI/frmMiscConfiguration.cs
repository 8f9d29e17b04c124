/*
 * Edits three lane-wide settings held by the LaneConfiguration singleton: inspection warnings,
 * rejecting missed results and the group priority level. The constructor copies the stored values
 * into check boxes, and OnLoad sizes the form around its title and its table of boxes before
 * placing it on screen. The button strip routes Ok and Cancel to OnOK and OnCancel. Only OnOK
 * writes the boxes back, pushes the reject setting to the remote side for each sensor, saves, and
 * calls UpdateWalkByGroups on Program.FormLane. Text keys must be registered before any label
 * reads them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



using Selmerix;

using Misc.GUI;
using PopupDialogLib;

using LaneConfigurationLib;
using RemoteClassLib;
using ISpecSharedMemory_GUI;


namespace Lane_GUI
{
    /// <summary>
    /// Nothing is written to the configuration until Ok; Cancel only sets the dialog result, so the
    /// stored values stay as they were loaded.
    /// </summary>
    public class frmMiscConfiguration : PShadowForm
    {
        private System.ComponentModel.IContainer components;
        private PopupDialogLib.PTransCheckBoxV2 chkDisableInspectionWarnings;
        private PopupDialogLib.PTransCheckBoxV2 chkRejectMissedResults;
        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.PTransTableLayoutPanel tlMain;
        private PopupDialogLib.PTransCheckBoxV2 chkGroupPriorityLevelEnable;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMiscConfiguration));
            this.chkDisableInspectionWarnings = new PopupDialogLib.PTransCheckBoxV2();
            this.chkRejectMissedResults = new PopupDialogLib.PTransCheckBoxV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
            this.chkGroupPriorityLevelEnable = new PopupDialogLib.PTransCheckBoxV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.tlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkDisableInspectionWarnings
            // 
            this.chkDisableInspectionWarnings._AutoAdjustFontSize = false;
            this.chkDisableInspectionWarnings._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
            this.chkDisableInspectionWarnings._BoxToTextGap = 10;
            this.chkDisableInspectionWarnings._CheckBoxMode = (Misc.GUI.CheckBoxMode)0;
            this.chkDisableInspectionWarnings._CheckboxSize = 41;
            this.chkDisableInspectionWarnings._CreateSuspended = (Misc.GUI.SuspendedCreationMode)0;
            this.chkDisableInspectionWarnings._DesignDisplayState = (PopupDialogLib.PCommonControls.PCheckBox.State)0;
            this.chkDisableInspectionWarnings._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkDisableInspectionWarnings._ImageCheckedDisabled = (IntellispecResources.PoolIcon)14;
            this.chkDisableInspectionWarnings._ImageCheckedEnabled = (IntellispecResources.PoolIcon)13;
            this.chkDisableInspectionWarnings._ImageUncheckedDisabled = (IntellispecResources.PoolIcon)16;
            this.chkDisableInspectionWarnings._ImageUncheckedEnabled = (IntellispecResources.PoolIcon)15;
            this.chkDisableInspectionWarnings._LineSkip_em = 0.1F;
            this.chkDisableInspectionWarnings._MinFontSize_points = 8F;
            this.chkDisableInspectionWarnings._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.chkDisableInspectionWarnings._UserPaint = false;
            this.chkDisableInspectionWarnings.AutoSize = true;
            this.chkDisableInspectionWarnings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkDisableInspectionWarnings.Checked = false;
            this.chkDisableInspectionWarnings.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDisableInspectionWarnings.Location = new System.Drawing.Point(0, 77);
            this.chkDisableInspectionWarnings.Margin = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.chkDisableInspectionWarnings.Name = "chkDisableInspectionWarnings";
            this.chkDisableInspectionWarnings.Padding = new System.Windows.Forms.Padding(1);
            this.chkDisableInspectionWarnings.Size = new System.Drawing.Size(378, 47);
            this.chkDisableInspectionWarnings.TabIndex = 3;
            this.chkDisableInspectionWarnings.Text = "`chkDisableInspectionWarnings";
            // 
            // chkRejectMissedResults
            // 
            this.chkRejectMissedResults._AutoAdjustFontSize = false;
            this.chkRejectMissedResults._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
            this.chkRejectMissedResults._BoxToTextGap = 10;
            this.chkRejectMissedResults._CheckBoxMode = (Misc.GUI.CheckBoxMode)0;
            this.chkRejectMissedResults._CheckboxSize = 41;
            this.chkRejectMissedResults._CreateSuspended = (Misc.GUI.SuspendedCreationMode)0;
            this.chkRejectMissedResults._DesignDisplayState = (PopupDialogLib.PCommonControls.PCheckBox.State)0;
            this.chkRejectMissedResults._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkRejectMissedResults._ImageCheckedDisabled = (IntellispecResources.PoolIcon)14;
            this.chkRejectMissedResults._ImageCheckedEnabled = (IntellispecResources.PoolIcon)13;
            this.chkRejectMissedResults._ImageUncheckedDisabled = (IntellispecResources.PoolIcon)16;
            this.chkRejectMissedResults._ImageUncheckedEnabled = (IntellispecResources.PoolIcon)15;
            this.chkRejectMissedResults._LineSkip_em = 0.1F;
            this.chkRejectMissedResults._MinFontSize_points = 8F;
            this.chkRejectMissedResults._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.chkRejectMissedResults._UserPaint = false;
            this.chkRejectMissedResults.AutoSize = true;
            this.chkRejectMissedResults.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkRejectMissedResults.Checked = false;
            this.chkRejectMissedResults.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRejectMissedResults.Location = new System.Drawing.Point(0, 0);
            this.chkRejectMissedResults.Margin = new System.Windows.Forms.Padding(0);
            this.chkRejectMissedResults.Name = "chkRejectMissedResults";
            this.chkRejectMissedResults.Padding = new System.Windows.Forms.Padding(1);
            this.chkRejectMissedResults.Size = new System.Drawing.Size(315, 47);
            this.chkRejectMissedResults.TabIndex = 6;
            this.chkRejectMissedResults.Text = "`chkRejectMissedResults";
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = (PopupDialogLib.ControlButtons)63;
            this.ucControlButtons._ShowButtons = (PopupDialogLib.ControlButtons)3;
            this.ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucControlButtons._UserPaint = false;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(312, 416);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 22;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = (PopupDialogLib.ShowMode)0;
            this.lblTitle._ShowText = (PopupDialogLib.ShowMode)3;
            this.lblTitle._ShowTextOutline = (PopupDialogLib.ShowMode)0;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 17);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(494, 41);
            this.lblTitle.TabIndex = 23;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlMain
            // 
            this.tlMain._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
            this.tlMain._ShowBorder = (PopupDialogLib.ShowMode)0;
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 1;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.Controls.Add(this.chkRejectMissedResults, 0, 0);
            this.tlMain.Controls.Add(this.chkDisableInspectionWarnings, 0, 1);
            this.tlMain.Controls.Add(this.chkGroupPriorityLevelEnable, 0, 2);
            this.tlMain.Location = new System.Drawing.Point(73, 106);
            this.tlMain.Margin = new System.Windows.Forms.Padding(73, 65, 75, 162);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 3;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.Size = new System.Drawing.Size(378, 201);
            this.tlMain.TabIndex = 24;
            // 
            // chkGroupPriorityLevelEnable
            // 
            this.chkGroupPriorityLevelEnable._AutoAdjustFontSize = false;
            this.chkGroupPriorityLevelEnable._BackgroundMode = (PopupDialogLib.BackgroundMode)1;
            this.chkGroupPriorityLevelEnable._BoxToTextGap = 10;
            this.chkGroupPriorityLevelEnable._CheckBoxMode = (Misc.GUI.CheckBoxMode)0;
            this.chkGroupPriorityLevelEnable._CheckboxSize = 41;
            this.chkGroupPriorityLevelEnable._CreateSuspended = (Misc.GUI.SuspendedCreationMode)0;
            this.chkGroupPriorityLevelEnable._DesignDisplayState = (PopupDialogLib.PCommonControls.PCheckBox.State)0;
            this.chkGroupPriorityLevelEnable._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkGroupPriorityLevelEnable._ImageCheckedDisabled = (IntellispecResources.PoolIcon)14;
            this.chkGroupPriorityLevelEnable._ImageCheckedEnabled = (IntellispecResources.PoolIcon)13;
            this.chkGroupPriorityLevelEnable._ImageUncheckedDisabled = (IntellispecResources.PoolIcon)16;
            this.chkGroupPriorityLevelEnable._ImageUncheckedEnabled = (IntellispecResources.PoolIcon)15;
            this.chkGroupPriorityLevelEnable._LineSkip_em = 0.1F;
            this.chkGroupPriorityLevelEnable._MinFontSize_points = 8F;
            this.chkGroupPriorityLevelEnable._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.chkGroupPriorityLevelEnable._UserPaint = false;
            this.chkGroupPriorityLevelEnable.AutoSize = true;
            this.chkGroupPriorityLevelEnable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkGroupPriorityLevelEnable.Checked = false;
            this.chkGroupPriorityLevelEnable.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGroupPriorityLevelEnable.Location = new System.Drawing.Point(0, 154);
            this.chkGroupPriorityLevelEnable.Margin = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.chkGroupPriorityLevelEnable.Name = "chkGroupPriorityLevelEnable";
            this.chkGroupPriorityLevelEnable.Padding = new System.Windows.Forms.Padding(1);
            this.chkGroupPriorityLevelEnable.Size = new System.Drawing.Size(363, 47);
            this.chkGroupPriorityLevelEnable.TabIndex = 9;
            this.chkGroupPriorityLevelEnable.Text = "`chkGroupPriorityLevelEnable";
            // 
            // frmMiscConfiguration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(518, 516);
            this.Controls.Add(this.tlMain);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmMiscConfiguration";
            this.Text = "`frmMiscConfiguration";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmMiscConfiguration()
           
        {

            InitializeComponent();
            // Runs after InitializeComponent because ReSetText writes into the label and check
            // boxes created there. The check states set below come from the configuration, not
            // from the designer defaults.
            SetText();

            // The configuration stores warnings as enabled, while the box asks to disable them, so
            // the value is inverted here and again in OnOK.
            chkDisableInspectionWarnings.Checked = !LaneConfigurationLib.LaneConfiguration.Instance().WarningsEnabled;
            chkRejectMissedResults.Checked = LaneConfigurationLib.LaneConfiguration.Instance().RejectMissedResults;
            chkGroupPriorityLevelEnable.Checked = LaneConfigurationLib.LaneConfiguration.Instance().GroupPriorityLevelEnable;
            // Lets the dialog be dragged by its title label.
            new MoveHandle(lblTitle, Color.Red);
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        /// <summary>
        /// Width is the largest of three values: the title's preferred width, the form's
        /// MinimumSize width, and the table's width, each counted with margins and form padding.
        /// For example, with zero form padding, the table's 378 width plus its 73 and 75 margins
        /// gives 526.
        /// </summary>
        private void DoLayout()
        {
            int MinWidth = this.MinimumSize.Width;
            Size size = lblTitle.GetPreferredSize();

            // Calculate minimum overall width based on "Title" text:
            int MinWidthByTitleText = Padding.Left +
                lblTitle.Margin.Left + size.Width + lblTitle.Margin.Right +                
                Padding.Right;

            // Height so far runs to the bottom of the title including its bottom margin; the table
            // is stacked below it.
            int height = lblTitle.Top + size.Height + lblTitle.Margin.Bottom;
            int width = MinWidthByTitleText;

            // A MinimumSize width of zero means no minimum is set.
            if (MinWidth != 0 && width < MinWidth)
            {
                width = MinWidth;
            }

            // Lays out the table first, so its AutoSize width reflects the current check box texts
            // before it is measured.
            tlMain.PerformLayout();
            int WidthByTable = Padding.Left +
                tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right +
                Padding.Right;
            if (WidthByTable > width)
            {
                width = WidthByTable;
            }

            // Centres the table in the final width, so this must follow both width checks.
            int Left = (width - tlMain.Width) / 2;
            // Places the table below the title's bottom edge plus the table's top margin of 65.
            int Top = height + tlMain.Margin.Top;


            tlMain.Location = new Point(Left, Top);
            // Adds the table with its top and bottom margins and the form's bottom padding to give
            // the full form height.
            height += tlMain.Margin.Top + tlMain.Height + tlMain.Margin.Bottom +
                Padding.Bottom;

            // Passes the computed width and height, not the designer ClientSize, to PlaceOnScreen.
            LayoutHelper.PlaceOnScreen(this, width, height);

            // Runs last, so the title is laid out against the final form size.
            lblTitle.PerformLayoutAsTitleLabel();
        }



        /// <summary>
        /// Every key that ReSetText reads must be added here, because the dictionary is cleared at
        /// the start.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();

            m_text.Add("@Disable Inspection Warnings", Selmerix.Localization.Str.Disable_Inspection_Warnings.Dflt);
            m_text.Add("@Enable Inspection Warnings", Selmerix.Localization.Str.Enable_Inspection_Warnings.Dflt);
            m_text.Add("@Miscellaneous Configuration", Selmerix.Localization.Str.Miscellaneous_Configuration.Dflt);
            m_text.Add("@Reject Missed Results", Selmerix.Localization.Str.Reject_Missed_Results.Dflt);
            // No shared localized default exists for this key, so a literal fallback is given.
            m_text.Add("@Group Priority Level", "`Group Priority Level");
            ReSetText();
        }

        private void ReSetText()
        {
            // The title label and the window text share one localized string.
            lblTitle.Text = this.Text = GetText("@Miscellaneous Configuration");
            
            chkRejectMissedResults.Text = GetText("@Reject Missed Results");
            chkDisableInspectionWarnings.Text = GetText("@Disable Inspection Warnings");
            chkGroupPriorityLevelEnable.Text = GetText("@Group Priority Level");
        }

        readonly private Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();
        private string GetText(
            string sKeyFormat,
            params Selmerix.Localization.ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }


        /// <summary>
        /// The three boxes are copied into the configuration before any remote call. A later
        /// failure therefore leaves the in-memory values changed even when Save is not reached.
        /// </summary>
        protected virtual void OnOK()
        {
            
            try
            {
                LaneConfigurationLib.LaneConfiguration.Instance().WarningsEnabled = !chkDisableInspectionWarnings.Checked;
                LaneConfigurationLib.LaneConfiguration.Instance().RejectMissedResults = chkRejectMissedResults.Checked;
                LaneConfigurationLib.LaneConfiguration.Instance().GroupPriorityLevelEnable = chkGroupPriorityLevelEnable.Checked;

                // Set reject missed results:
                RemoteCommands.Instance().SetRandomDefectsEnabled(LaneConfigurationLib.LaneConfiguration.Instance().RandomDefectSimulation);
                // Sends the value just stored from the check box. The random defect call above
                // resends the stored simulation setting, which this dialog does not edit.
                PartTrackerCommandsHelpers.EnableRejectMissedResults(LaneConfigurationLib.LaneConfiguration.Instance().RejectMissedResults);

                // Applies to every sensor from 0 to NumberOfSensors minus 1; with no sensors
                // nothing is sent.
                for (int j = 0; j < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; j++)
                {
                    // The flag is inverted per sensor, so missed acquisitions are sent as not
                    // rejected when missed results are rejected, and the reverse.
                    RemoteCommands.Instance().SetRejectMissedAcquisitions(j, !LaneConfigurationLib.LaneConfiguration.Instance().RejectMissedResults);
                }

                // Saving comes after the remote commands, so if one throws and the handler
                // swallows it, the dialog still closes with OK while the change stays unsaved.
                LaneConfigurationLib.LaneConfiguration.Instance().Save();

                // Reached only when nothing above throws, so the walk-by groups are refreshed only
                // after a successful save.
                Program.FormLane.UpdateWalkByGroups();                

            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the handler asks for it; otherwise the
                // dialog goes on as if the step succeeded.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
            // Reached also after a handled exception, so OK does not prove the settings were
            // applied.
            DialogResult = DialogResult.OK;
        }

        protected virtual void OnCancel()
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Any exception that OnOK's own handler rethrows is passed to the default handler again
        /// here, which decides once more whether to rethrow.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(
          object sender,
          PopupDialogLib.ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {

                    case ControlButton.Cancel:
                        OnCancel();
                        break;

                    case ControlButton.Ok:
                        OnOK();
                        break;

                   
                    default:
                        // Only Ok and Cancel are handled; any other button is treated as an error
                        // and passed to the default handler.
                        throw new Misc.Exceptions.IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }
    }
}
