using Misc.GUI;

namespace PopupDialogLib
{
    partial class FormLanguageSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLanguageSettings));
            this.lblTitle = new PTransLabelV2();
            this.ucControlButtons = new ucTransControlButtonStrip();
            this.grabPanel = new PTransGrabPanel();
            this.cmbLanguage = new PTransComboBox();
            this.lblSelectLanguage = new PTransLabelV2();
            this.chkUseEnglishNames = new PCommonControls.PCheckBox();
            this.lblUseEnglishNames = new PTransLabelV2();
            this.lblSelectReportLanguage = new PTransLabelV2();
            this.cmbReportLanguage = new PTransComboBox();
            this.tlMain = new PTransTableLayoutPanel();
            this.btnInstallLanguagePack = new PTransTextButtonV2();
            this.panelButtonInstallLanguagePack = new PTransPanel();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUseEnglishNames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectReportLanguage)).BeginInit();
            this.tlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInstallLanguagePack)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = ShowMode.DontShow;
            this.lblTitle._ShowText = ShowMode.DesignerAndRuntime;
            this.lblTitle._ShowTextOutline = ShowMode.DontShow;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(414, 45);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = BackgroundMode.UseParentImage;
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 70;
            this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.OKCancelUndoRedoHelp;
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.OKCancel;
            this.ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucControlButtons._UserPaint = false;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
            this.ucControlButtons.Location = new System.Drawing.Point(265, 440);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(164, 73);
            this.ucControlButtons.TabIndex = 1;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // grabPanel
            // 
            this.grabPanel._BackgroundMode = BackgroundMode.UseParentImage;
            this.grabPanel._Mode = PTransGrabPanel.Mode.BottomLeft;
            this.grabPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grabPanel.Location = new System.Drawing.Point(15, 426);
            this.grabPanel.Name = "grabPanel";
            this.grabPanel.Size = new System.Drawing.Size(83, 83);
            this.grabPanel.TabIndex = 2;
            // 
            // cmbLanguage
            // 
            this.cmbLanguage._AutoSizeMode = ComboBoxSizeMode.None;
            this.cmbLanguage._BackgroundMode = BackgroundMode.UseParentImage;
            this.cmbLanguage._ShowText = ShowMode.DesignerOnly;
            this.cmbLanguage.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbLanguage.Location = new System.Drawing.Point(3, 23);
            this.cmbLanguage.MinimumSize = new System.Drawing.Size(270, 41);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbLanguage.SelectedIndex = -1;
            this.cmbLanguage.SelectedItem = null;
            this.cmbLanguage.Size = new System.Drawing.Size(270, 41);
            this.cmbLanguage.TabIndex = 3;
            this.cmbLanguage.Text = "cmbLanguage";
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.Event_cmbLanguage_SelectedIndexChanged);
            // 
            // lblSelectLanguage
            // 
            this.lblSelectLanguage._AutoAdjustFontSize = false;
            this.lblSelectLanguage._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblSelectLanguage._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblSelectLanguage._LineSkip_em = 0.1F;
            this.lblSelectLanguage._MinFontSize_points = 8F;
            this.lblSelectLanguage._PinTextLayout = false;
            this.lblSelectLanguage._ShowBorderOutline = ShowMode.DontShow;
            this.lblSelectLanguage._ShowText = ShowMode.DesignerAndRuntime;
            this.lblSelectLanguage._ShowTextOutline = ShowMode.DontShow;
            this.lblSelectLanguage._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblSelectLanguage._UseEqualVerticalSpacing = false;
            this.lblSelectLanguage.AutoSize = true;
            this.lblSelectLanguage.Location = new System.Drawing.Point(3, 3);
            this.lblSelectLanguage.Name = "lblSelectLanguage";
            this.lblSelectLanguage.Size = new System.Drawing.Size(144, 14);
            this.lblSelectLanguage.TabIndex = 4;
            this.lblSelectLanguage.TabStop = false;
            this.lblSelectLanguage.Text = "lblSelectLanguage";
            this.lblSelectLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkUseEnglishNames
            // 
            this.chkUseEnglishNames._BackgroundImage_CheckedDisabled = IntellispecResources.PoolIcon.dsblCheckedChkBox;
            this.chkUseEnglishNames._BackgroundImage_CheckedEnabled = IntellispecResources.PoolIcon.rdoChkBoxChecked;
            this.chkUseEnglishNames._BackgroundImage_UncheckedDisabled = IntellispecResources.PoolIcon.dsblUncheckedChkBox;
            this.chkUseEnglishNames._BackgroundImage_UncheckedEnabled = IntellispecResources.PoolIcon.rdoChkBoxUnchecked;
            this.chkUseEnglishNames._BackgroundMode = BackgroundMode.UseParentImage;
            this.chkUseEnglishNames._ButtonState = PopupDialogLib.PCommonControls.PCheckBox.State.UncheckedEnabled;
            this.chkUseEnglishNames._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.CheckedEnabled;
            this.chkUseEnglishNames._Mode = Misc.GUI.CheckBoxMode.CheckBox;
            this.chkUseEnglishNames.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkUseEnglishNames.BackgroundImage")));
            this.chkUseEnglishNames.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkUseEnglishNames.Checked = false;
            this.chkUseEnglishNames.Location = new System.Drawing.Point(42, 72);
            this.chkUseEnglishNames.Name = "chkUseEnglishNames";
            this.chkUseEnglishNames.Size = new System.Drawing.Size(53, 48);
            this.chkUseEnglishNames.TabIndex = 5;
            this.chkUseEnglishNames.CheckedChanged += new System.EventHandler(this.Event_chkUseEnglishNames_CheckedChanged);
            // 
            // lblUseEnglishNames
            // 
            this.lblUseEnglishNames._AutoAdjustFontSize = false;
            this.lblUseEnglishNames._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblUseEnglishNames._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblUseEnglishNames._LineSkip_em = 0.1F;
            this.lblUseEnglishNames._MinFontSize_points = 8F;
            this.lblUseEnglishNames._PinTextLayout = false;
            this.lblUseEnglishNames._ShowBorderOutline = ShowMode.DontShow;
            this.lblUseEnglishNames._ShowText = ShowMode.DesignerAndRuntime;
            this.lblUseEnglishNames._ShowTextOutline = ShowMode.DontShow;
            this.lblUseEnglishNames._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblUseEnglishNames._UseEqualVerticalSpacing = false;
            this.lblUseEnglishNames.AutoSize = true;
            this.lblUseEnglishNames.Location = new System.Drawing.Point(101, 83);
            this.lblUseEnglishNames.Name = "lblUseEnglishNames";
            this.lblUseEnglishNames.Size = new System.Drawing.Size(161, 14);
            this.lblUseEnglishNames.TabIndex = 6;
            this.lblUseEnglishNames.TabStop = false;
            this.lblUseEnglishNames.Text = "lblUseEnglishNames";
            this.lblUseEnglishNames.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSelectReportLanguage
            // 
            this.lblSelectReportLanguage._AutoAdjustFontSize = false;
            this.lblSelectReportLanguage._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblSelectReportLanguage._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblSelectReportLanguage._LineSkip_em = 0.1F;
            this.lblSelectReportLanguage._MinFontSize_points = 8F;
            this.lblSelectReportLanguage._PinTextLayout = false;
            this.lblSelectReportLanguage._ShowBorderOutline = ShowMode.DontShow;
            this.lblSelectReportLanguage._ShowText = ShowMode.DesignerAndRuntime;
            this.lblSelectReportLanguage._ShowTextOutline = ShowMode.DontShow;
            this.lblSelectReportLanguage._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblSelectReportLanguage._UseEqualVerticalSpacing = false;
            this.lblSelectReportLanguage.AutoSize = true;
            this.lblSelectReportLanguage.Location = new System.Drawing.Point(3, 95);
            this.lblSelectReportLanguage.Name = "lblSelectReportLanguage";
            this.lblSelectReportLanguage.Size = new System.Drawing.Size(195, 14);
            this.lblSelectReportLanguage.TabIndex = 8;
            this.lblSelectReportLanguage.TabStop = false;
            this.lblSelectReportLanguage.Text = "lblSelectReportLanguage";
            this.lblSelectReportLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbReportLanguage
            // 
            this.cmbReportLanguage._AutoSizeMode = ComboBoxSizeMode.AllItems;
            this.cmbReportLanguage._BackgroundMode = BackgroundMode.UseParentImage;
            this.cmbReportLanguage._ShowText = ShowMode.DesignerOnly;
            this.cmbReportLanguage.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbReportLanguage.Location = new System.Drawing.Point(3, 115);
            this.cmbReportLanguage.MinimumSize = new System.Drawing.Size(270, 41);
            this.cmbReportLanguage.Name = "cmbReportLanguage";
            this.cmbReportLanguage.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbReportLanguage.SelectedIndex = -1;
            this.cmbReportLanguage.SelectedItem = null;
            this.cmbReportLanguage.Size = new System.Drawing.Size(270, 41);
            this.cmbReportLanguage.TabIndex = 7;
            this.cmbReportLanguage.Text = "cmbReportLanguage";
            this.cmbReportLanguage.SelectedIndexChanged += new System.EventHandler(this.Event_cmbReportLanguage_SelectedIndexChanged);
            // 
            // tlMain
            // 
            this.tlMain._BackgroundMode = BackgroundMode.UseParentImage;
            this.tlMain._ShowBorder = ShowMode.DontShow;
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 1;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.Controls.Add(this.btnInstallLanguagePack, 0, 6);
            this.tlMain.Controls.Add(this.cmbReportLanguage, 0, 4);
            this.tlMain.Controls.Add(this.lblSelectReportLanguage, 0, 3);
            this.tlMain.Controls.Add(this.cmbLanguage, 0, 1);
            this.tlMain.Controls.Add(this.lblSelectLanguage, 0, 0);
            this.tlMain.Location = new System.Drawing.Point(72, 141);
            this.tlMain.MinimumSize = new System.Drawing.Size(276, 161);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 7;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.Size = new System.Drawing.Size(276, 256);
            this.tlMain.TabIndex = 9;
            // 
            // btnInstallLanguagePack
            // 
            this.btnInstallLanguagePack._BackgroundMode = BackgroundMode.UseParentImage;
            this.btnInstallLanguagePack._Behavior = ButtonBehavior.Click;
            this.btnInstallLanguagePack._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnInstallLanguagePack._IsPressed = false;
            this.btnInstallLanguagePack._ShowButton = ShowMode.DesignerAndRuntime;
            this.btnInstallLanguagePack._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnInstallLanguagePack._UnpressedText = "btnInstallLanguagePack";
            this.btnInstallLanguagePack._UserPaint = false;
            this.btnInstallLanguagePack.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInstallLanguagePack.Location = new System.Drawing.Point(0, 209);
            this.btnInstallLanguagePack.Margin = new System.Windows.Forms.Padding(0);
            this.btnInstallLanguagePack.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnInstallLanguagePack.MinimumSize = new System.Drawing.Size(0, 47);
            this.btnInstallLanguagePack.Name = "btnInstallLanguagePack";
            this.btnInstallLanguagePack.Padding = new System.Windows.Forms.Padding(14, 14, 14, 14);
            this.btnInstallLanguagePack.Size = new System.Drawing.Size(273, 47);
            this.btnInstallLanguagePack.TabIndex = 10;
            this.btnInstallLanguagePack.Click += new System.EventHandler(this.Event_btnAddLanguage_Click);
            // 
            // panelButtonInstallLanguagePack
            // 
            this.panelButtonInstallLanguagePack._BackgroundMode = BackgroundMode.Transparent;
            this.panelButtonInstallLanguagePack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButtonInstallLanguagePack.AutoSize = true;
            this.panelButtonInstallLanguagePack.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelButtonInstallLanguagePack.Location = new System.Drawing.Point(98, 428);
            this.panelButtonInstallLanguagePack.Margin = new System.Windows.Forms.Padding(0);
            this.panelButtonInstallLanguagePack.Name = "panelButtonInstallLanguagePack";
            this.panelButtonInstallLanguagePack.Size = new System.Drawing.Size(0, 0);
            this.panelButtonInstallLanguagePack.TabIndex = 21;
            // 
            // FormLanguageSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(438, 523);
            this.Controls.Add(this.panelButtonInstallLanguagePack);
            this.Controls.Add(this.tlMain);
            this.Controls.Add(this.lblUseEnglishNames);
            this.Controls.Add(this.chkUseEnglishNames);
            this.Controls.Add(this.grabPanel);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormLanguageSettings";
            this.Text = "FormSelectLanguage";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUseEnglishNames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectReportLanguage)).EndInit();
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInstallLanguagePack)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private PTransLabelV2 lblTitle;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransGrabPanel grabPanel;
        private PTransComboBox cmbLanguage;
        private PTransLabelV2 lblSelectLanguage;
        private PCommonControls.PCheckBox chkUseEnglishNames;
        private PTransLabelV2 lblUseEnglishNames;
        private PTransLabelV2 lblSelectReportLanguage;
        private PTransComboBox cmbReportLanguage;
        private PTransTableLayoutPanel tlMain;
        private PTransTextButtonV2 btnInstallLanguagePack;
        private PTransPanel panelButtonInstallLanguagePack;
    }
}
