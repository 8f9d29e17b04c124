namespace Lane_GUI
{
    partial class frmForcedReject
    {
        private void InitializeComponent()
        {
            this.lblTitle = new PopupDialogLib.PTransOutlinedLabel();


            this.lblStatus = new PopupDialogLib.PTransLabelV2();
            this.lblInfo = new PopupDialogLib.PTransLabelV2();
            this.lblStatusTitle = new PopupDialogLib.PTransLabelV2();

            this.lblMachinePart = new PopupDialogLib.PTransLabelV2();
            this.cmbMachinePart = new PopupDialogLib.PTransReadDropDownComboV2();
            this.lblRejectFrequency = new PopupDialogLib.PTransLabelV2();
            this.cmbRejectFrequency = new PopupDialogLib.PTransReadDropDownComboV2();
            this.txtCount = new PopupDialogLib.ucValidatedNumberEntry();
            this.lblCount = new PopupDialogLib.PTransLabelV2();

            this.chkIntervalBetweenParts = new PopupDialogLib.PTransCheckBoxV2();
            this.txtIntervalBetweenParts = new PopupDialogLib.ucValidatedNumberEntry();
            this.lblParts = new PopupDialogLib.PTransLabelV2();

            this.lblRejectWarning = new PopupDialogLib.PTransLabelV2();

            this.chkForcedRejectPartComplete = new PopupDialogLib.PTransCheckBoxV2();

            this.btnStartStop = new PopupDialogLib.PTransButtonV2();
            this.btnSingleReject = new PopupDialogLib.PTransButtonV2();
            this.grpControls  = new PopupDialogLib.PTransLineGroupBoxV2();

            this.SuspendLayout();

            this.lblTitle.ForeColor = System.Drawing.Color.Red;
            this.lblTitle.Location = new System.Drawing.Point(6, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle._DrawOutLine = true;
            this.lblTitle._UseWordWrap = false;
            this.lblTitle._AutoSizeDirection = PopupDialogLib.TransLabelAutoSizeDirection.HeightOnly;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.OutlinedTextAlignment = PopupDialogLib.FourDirectionAlignment.Left;
            this.lblTitle._FontSpecs.Size = 25;
            this.lblTitle._FontSpecs.Style = System.Drawing.FontStyle.Bold;
            this.lblTitle._SizeToFit = true;
            this.lblTitle.Size = new System.Drawing.Size(343, 45);
            PopupDialogLib.PTransOutlinedLabel.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Forced_Reject, "Forced Reject");

            this.lblStatus._UseWordWrap = true;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStatus.Location = new System.Drawing.Point(6, 55);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(343, 98);
            this.lblStatus._FontSpecs.Style = System.Drawing.FontStyle.Bold;
            PopupDialogLib.PTransLabelV2.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Select_reject_parameters_to_start_rejecting_, "Select reject parameters to start rejecting.");

            this.lblInfo._UseWordWrap = false;
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInfo.Location = new System.Drawing.Point(9, 158);
            this.lblInfo._FontSpecs.Style = System.Drawing.FontStyle.Bold;
            this.lblInfo._ShowText = PopupDialogLib.ShowMode.Show;
            this.lblInfo.SetText((int)Selmerix.Localization.Str.Connect_to_start_rejecting);
            PopupDialogLib.PTransLabelV2.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Offline__Unable_to_start_rejecting_, "Offline. Unable to start rejecting.");

            this.lblStatusTitle._Text = "Status:";
            this.lblStatusTitle.Location = new System.Drawing.Point(6, 36);
            this.lblStatusTitle._FontSpecs.Style = System.Drawing.FontStyle.Bold;
            PopupDialogLib.PTransLabelV2.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Status_, "Status:");

            this.lblMachinePart._Text = "Machine Part:";
            this.lblMachinePart.Location = new System.Drawing.Point(6, 161);
            this.lblMachinePart.Size = new System.Drawing.Size(100, 20);
            this.lblMachinePart._FontSpecs.Style = System.Drawing.FontStyle.Bold;
            PopupDialogLib.PTransLabelV2.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Machine_Part_, "Machine Part:");

            this.cmbMachinePart.Location = new System.Drawing.Point(112, 158);
            this.cmbMachinePart.Size = new System.Drawing.Size(237, 24);
            this.cmbMachinePart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            this.lblRejectFrequency._Text = "Reject Frequency:";
            this.lblRejectFrequency.Location = new System.Drawing.Point(6, 198);
            this.lblRejectFrequency.Size = new System.Drawing.Size(136, 20);
            this.lblRejectFrequency._FontSpecs.Style = System.Drawing.FontStyle.Bold;
            PopupDialogLib.PTransLabelV2.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Reject_Frequency_, "Reject Frequency:");

            this.cmbRejectFrequency.Location = new System.Drawing.Point(148, 195);
            this.cmbRejectFrequency.Size = new System.Drawing.Size(201, 24);
            this.cmbRejectFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            this.txtCount.Location = new System.Drawing.Point(75, 283);
            this.txtCount.Size = new System.Drawing.Size(119, 28);
            PopupDialogLib.ucValidatedNumberEntry.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Enter_number_of_parts_to_drop_, "Enter number of parts to drop.");
            txtCount._IsNumeric = true;

            this.lblCount._Text = "Count:";
            this.lblCount.Location = new System.Drawing.Point(6, 286);
            this.lblCount.Size = new System.Drawing.Size(58, 20);
            this.lblCount._FontSpecs.Style = System.Drawing.FontStyle.Bold;
            PopupDialogLib.PTransLabelV2.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Count_, "Count:");

            this.chkIntervalBetweenParts._Text = "Reject Every";
            this.chkIntervalBetweenParts.Location = new System.Drawing.Point(6, 321);
            this.chkIntervalBetweenParts._FontSpecs.Style = System.Drawing.FontStyle.Bold;
            PopupDialogLib.PTransCheckBoxV2.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Reject_Every, "Reject Every");

            this.txtIntervalBetweenParts.Location = new System.Drawing.Point(135, 318);
            this.txtIntervalBetweenParts.Size = new System.Drawing.Size(80, 28);
            PopupDialogLib.ucValidatedNumberEntry.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Enter_number_of_parts_to_delay_between_drops_, "Enter number of parts to delay between drops.");
            txtIntervalBetweenParts._IsNumeric = true;

            this.lblParts._Text = "Parts";
            this.lblParts.Location = new System.Drawing.Point(218, 321);
            this.lblParts.Size = new System.Drawing.Size(58, 20);
            this.lblParts._FontSpecs.Style = System.Drawing.FontStyle.Bold;
            PopupDialogLib.PTransLabelV2.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Parts, "Parts");

            this.lblRejectWarning.Location = new System.Drawing.Point(21, 359);
            this.lblRejectWarning.Size = new System.Drawing.Size(308, 62);
            lblRejectWarning._ForceFontDefaultSize = 12;
            this.lblRejectWarning._FontSpecs.Style = System.Drawing.FontStyle.Bold;
            this.lblRejectWarning._WordWrapWorksLikeHTML = true;
            this.lblRejectWarning._UseWordWrap = true;
            this.lblRejectWarning._Text = "Using {B}Reject Every x parts{E*} frequency can cause a possible part count mismatch between the discharge of all reject valves on the current rejector. {B}Reject Every {BlF}x{E* parts can only be dispensed between parts up to 5 times. If more points are configured to be rejected, all remaining points will then be rejected at the next part.";

            this.chkForcedRejectPartComplete.Location = new System.Drawing.Point(16, 422);
            this.chkForcedRejectPartComplete.Size = new System.Drawing.Size(330, 20);
            this.chkForcedRejectPartComplete._FontSpecs.Style = System.Drawing.FontStyle.Bold;
            this.chkForcedRejectPartComplete._WordWrapWorksLikeHTML = true;
            PopupDialogLib.PTransCheckBoxV2.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Forced_Reject_Part_Complete, "Forced {u}Reject Part Complete{}  -  Remove X from part");

            this.grpControls.Location = new System.Drawing.Point(3, 153);
            this.grpControls.Size = new System.Drawing.Size(348, 240);
            this.grpControls.Size = new System.Drawing.Size(348, 240);
            this.grpControls.BringToFront();

            this.btnStartStop._BackgroundImage = global::MiscLib.Properties.Resources.button1;
            this.btnStartStop.Location = new System.Drawing.Point(6, 671);
            this.btnStartStop._FontSpecs.Size = 25;
            this.btnStartStop.Size = new System.Drawing.Size(200, 90);
            this.btnStartStop._Text = "Reject";
            this.btnStartStop._DefaultColors = PopupDialogLib.AreaColors.Touchscreen;
            this.btnStartStop._IsPressed = false;
            PopupDialogLib.PTransToggleButtonV2.LabelPressed.Add((int)Selmerix.Localization.Str.Stop, "STOP");

            this.btnSingleReject._UseAutoTextShadows = true;
            this.btnSingleReject.Location = new System.Drawing.Point(213, 671);
            this.btnSingleReject.Size = new System.Drawing.Size(135, 90);
            this.btnSingleReject._Text = "Part";
            this.btnSingleReject.BackColor = System.Drawing.Color.Transparent;
            this.btnSingleReject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSingleReject_MouseDown);
            this.btnSingleReject.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSingleReject_MouseUp);
            PopupDialogLib.PTransTextButtonV2.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Single, "Part");

          this.ClientSize = new System.Drawing.Size(354, 767);
            this.Controls.Add(this.lblTitle);

            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblStatusTitle);

            this.Controls.Add(this.lblMachinePart);
            this.Controls.Add(this.cmbMachinePart);
            this.Controls.Add(this.lblRejectFrequency);
            this.Controls.Add(this.cmbRejectFrequency);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.lblCount);

            this.Controls.Add(this.chkIntervalBetweenParts);
            this.Controls.Add(this.txtIntervalBetweenParts);
            this.Controls.Add(this.lblParts);

            this.Controls.Add(this.lblRejectWarning);

            this.Controls.Add(this.chkForcedRejectPartComplete);

            this.Controls.Add(this.btnStartStop);
            this.Controls.Add(this.btnSingleReject);
            this.Controls.Add(this.grpControls);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmForcedReject";
            this._MinimumSize = new System.Drawing.SizeF(210, 264);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this._EnableSizing = true;

            this.ResumeLayout(false);

            {
                PopupDialogLib.ucValidatedNumberEntry[] aEntries = {
                    this.txtCount,
                    this.txtIntervalBetweenParts
                };
                foreach (PopupDialogLib.ucValidatedNumberEntry entry in aEntries)
                {
                    entry._IsNumeric = true;
                    entry._NumberStyle = PopupDialogLib.ucValidatedNumberEntry.NumberStyle.WholeNumber;
                    entry.DefaultValues.IntegerDefault = 0;
                    entry.AllowOnlyIntegerValues = true;

                    entry.FormatString = Misc.GUI.BasicNumberStyle.FormatZeroOrUnsignedIntegerString.Str;
                    PopupDialogLib.PTransControlV2.StringIDtoStringKey.Add((int)Selmerix.Localization.Str.Must_be_0_or_a_positive_integer_greater_than_0_and_less_than__6_d_, "Must be 0 or a positive integer greater than 0 and less than {0}.");
                }

                PopupDialogLib.PTransTextBox[] aShadowTextBoxes = {
                    this.lblInfo
                };

                for (int i = 0; i < aShadowTextBoxes.Length; i++)
                {
                    PopupDialogLib.PTransTextBox obj = aShadowTextBoxes[i];
                    ((System.ComponentModel.ISupportInitialize)(obj)).BeginInit();
                }

                PopupDialogLib.PTransMultiplePairControlBase[] aControlImages = {
                    this.btnStartStop,
                    this.btnSingleReject
                };
                for (int i = 0; i < aControlImages.Length; i++)
                {
                    PopupDialogLib.PTransMultiplePairControlBase obj = aControlImages[i];
                    ((System.ComponentModel.ISupportInitialize)(obj)).BeginInit();
                }

                PopupDialogLib.PTransLabelBase[] aConfigItems = {
                    this.lblTitle,
                    this.lblStatus,
                    this.lblInfo,
                    this.lblMachinePart,
                    this.lblRejectFrequency,
                    this.lblParts,
                    this.lblStatusTitle,
                    this.lblCount,
                    this.lblRejectWarning

                };
                for (int i = 0; i < aConfigItems.Length; i++)
                {
                    PopupDialogLib.PTransLabelBase obj = aConfigItems[i];
                    ((System.ComponentModel.ISupportInitialize)(obj)).BeginInit();
                }
                this.BeginInit();
                for (int i = 0; i < aShadowTextBoxes.Length; i++)
                {
                    PopupDialogLib.PTransTextBox obj = aShadowTextBoxes[i];

                    obj._TextAlign = System.Drawing.ContentAlignment.TopLeft;
                    System.Drawing.PointF ptCurrent = obj._FontSpecs._BackScaleDimensions / 2;
                    obj._ShadowOffset = System.Drawing.Size.Round(new System.Drawing.SizeF(ptCurrent.X, 0));
                    obj._ShadowColor = PopupDialogLib.AreaColors.Touchscreen._CategoryA_5;
                }

                for (int i = 0; i < aConfigItems.Length; i++)
                {
                    PopupDialogLib.PTransLabelBase obj = aConfigItems[i];

                    obj._TransparentMode = PopupDialogLib.TransparencyMode.False;
                    obj._FillBackground = false;
                    obj._Alignment = PopupDialogLib.TransparencyAlignment.TopLeft;
                    if (!(obj is PopupDialogLib.PTransOutlinedLabel))
                    {
                        obj._DrawOutLine = false;
                        obj._OffsetOutLine = true;
                        obj._OffsetFillBorders = true;
                    }

                    obj._AutoSizeDirection = PopupDialogLib.TransLabelAutoSizeDirection.HeightOnly;
                    if (obj != this.lblStatus && obj != this.lblRejectWarning)
                        obj._UseWordWrap = false;

                }
                for (int i = 0; i < aShadowTextBoxes.Length; i++)
                {
                    PopupDialogLib.PTransTextBox obj = aShadowTextBoxes[i];
                    ((System.ComponentModel.ISupportInitialize)(obj)).EndInit();
                }
                for (int i = 0; i < aConfigItems.Length; i++)
                {
                    PopupDialogLib.PTransLabelBase obj = aConfigItems[i];
                    ((System.ComponentModel.ISupportInitialize)(obj)).EndInit();
                }
                for (int i = 0; i < aControlImages.Length; i++)
                {
                    PopupDialogLib.PTransMultiplePairControlBase obj = aControlImages[i];
                    ((System.ComponentModel.ISupportInitialize)(obj)).EndInit();
                }
                this.EndInit();
            }



        }

    }
}
