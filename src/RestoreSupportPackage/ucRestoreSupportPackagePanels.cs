/*
 * Restores a support package: the user picks a zip, the control checks it and shows the package
 * notes and system summary, then deletes chosen root folders under the base path and extracts the
 * main zip and any companion archives whose names derive from it. The step panels sit inside the
 * wizard control; Notify_StepChanged prepares each one when its step opens, and the host listens
 * to the internal events to drive navigation and restarts. OpenPanelSelectZip must run before a
 * file can be chosen, and OpenPanelUnpack must run before StartUnpack, because it builds the
 * archive set in m_zipFiles and calls DetermineProcessing. Extraction runs on one worker thread
 * that shares m_zipFiles, m_cancelRequested and ConsistencyStatus with the UI thread and posts its
 * screen updates back through BeginInvoke. ConsistencyStatus records how far a restore got, and
 * the exit panel and ConfirmBeforeExitIfConsistencyProblem turn it into warnings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Selmerix.Localization;

namespace RestoreSupportPackage
{
    /// <summary>
    /// Only the wizard control is added directly to this control; the five step panels are its
    /// children. This class fills and lays out their contents, but apart from the BringToFront call
    /// in the constructor it does not switch which panel is on top.
    /// </summary>
    internal class ucRestoreSupportPackagePanels : PopupDialogLib.ucTransControlBase
    {
        //======================================================================
        // designer
        //======================================================================

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Hosts all five step panels. GetPanel asks it for a panel by step until the constructor
        /// has tagged the panels and filled m_panels.
        /// </summary>
        private ucTMP_RestoreSupportPackageWizard ucTMPRestoreSupportPackageWizard;
        private PopupDialogLib.PTransPanel panelSelectSupportFile;
        private PopupDialogLib.PTransPanel panelWarningAndSave;
        private PopupDialogLib.PTransPanel paneUnpack;
        private PopupDialogLib.PTransPanel paneStopApplication;
        private PopupDialogLib.PTransLabelV2 lblPanelUnpack;
        private PopupDialogLib.PTransPanel panelRestartSystem;
        private PopupDialogLib.PTransLabelV2 lblRestartSystem;
        private PopupDialogLib.PTransLabelV2 lblCaptZipFileInfo;
        private PopupDialogLib.PTransLabelV2 lblFileSelected;
        private PopupDialogLib.PTransTextButtonV2 btnUnpack;
        private PopupDialogLib.PTransLabelV2 lblProgressInfo;
        private PopupDialogLib.PTransTextButtonV2 btnStopApplication;
        private PopupDialogLib.PTransTextButtonV2 btnStartDiscovery;
        private PopupDialogLib.PTransLabelV2 lblProcessStatus;
        private PopupDialogLib.PTransLabelV2 lblWarning;
        private PopupDialogLib.PTransTextButtonV2 btnCreateSupportPackage;
        /// <summary>
        /// Hidden label holding a design-time caption for the warning panel; HidePanelLabels does
        /// not touch it, so nothing here makes it visible.
        /// </summary>
        private PopupDialogLib.PTransLabelV2 pTransLabelV22;
        private PopupDialogLib.PTransDataGridView dgvUnpackedFiles;
        private PopupDialogLib.PTransTableLayoutPanel tlDGVUnpack;
        /// <summary>
        /// Empty host panel. UnpackThread opens a threaded progress-bar session on it for each
        /// archive, and InitializeUnpackDGVDisplay undocks and re-docks it while measuring the grid
        /// table.
        /// </summary>
        private PopupDialogLib.PTransPanel panelProgressBar;
        private PopupDialogLib.PTransLabelV2 lblDGVInstructions;
        private PopupDialogLib.PTransLabelV2 lblExitInfo;
        private PopupDialogLib.PTransTextButtonV2 btnStartIntellispec;
        /// <summary>
        /// List of zip files in the chosen folder. OpenPanelSelectZip installs ZipFileFilter as its
        /// filter and links it to ucZipFolderSelector through the FolderAndFileSelector.
        /// </summary>
        private PopupDialogLib.ucFileSelector ucZipFileSelector;
        private PopupDialogLib.ucFolderSelector ucZipFolderSelector;
        private PopupDialogLib.PTransLabelV2 lblSelectStatus;
        private PopupDialogLib.PTransLabelV2 lblFolderSelected;
        private PopupDialogLib.PTransTableLayoutPanel tlSelectZipFile;
        /// <summary>
        /// Shows the table built by GetSystemInformationTableMsg. DoLayout pins its size,
        /// DisplayFileInformation reads its width to wrap the notes, and a click opens the same
        /// content in a larger dialog.
        /// </summary>
        private PopupDialogLib.ucTableText ucTableTextZipInfo;

        /// <summary>
        /// Builds the controls and their static layout. Sizes and positions set here are design
        /// values; DoLayout, OpenPanelExit and InitializeUnpackDGVDisplay later move and resize
        /// several controls from the live parent sizes. Every SuspendLayout and BeginInit here is
        /// paired with a ResumeLayout or EndInit at the end, so a control added or removed must be
        /// changed in both places. The click handlers of the five buttons, the info table and the
        /// grid are subscribed here and nowhere else.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucTMPRestoreSupportPackageWizard = new ucTMP_RestoreSupportPackageWizard();
            this.panelWarningAndSave = new PopupDialogLib.PTransPanel();
            this.lblWarning = new PopupDialogLib.PTransLabelV2();
            this.btnCreateSupportPackage = new PopupDialogLib.PTransTextButtonV2();
            this.pTransLabelV22 = new PopupDialogLib.PTransLabelV2();
            this.panelSelectSupportFile = new PopupDialogLib.PTransPanel();
            this.tlSelectZipFile = new PopupDialogLib.PTransTableLayoutPanel();
            this.ucZipFolderSelector = new PopupDialogLib.ucFolderSelector();
            this.lblCaptZipFileInfo = new PopupDialogLib.PTransLabelV2();
            this.lblFileSelected = new PopupDialogLib.PTransLabelV2();
            this.lblSelectStatus = new PopupDialogLib.PTransLabelV2();
            this.lblFolderSelected = new PopupDialogLib.PTransLabelV2();
            this.ucZipFileSelector = new PopupDialogLib.ucFileSelector();
            this.ucTableTextZipInfo = new PopupDialogLib.ucTableText();
            this.paneStopApplication = new PopupDialogLib.PTransPanel();
            this.lblProcessStatus = new PopupDialogLib.PTransLabelV2();
            this.btnStopApplication = new PopupDialogLib.PTransTextButtonV2();
            this.paneUnpack = new PopupDialogLib.PTransPanel();
            this.tlDGVUnpack = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblDGVInstructions = new PopupDialogLib.PTransLabelV2();
            this.dgvUnpackedFiles = new PopupDialogLib.PTransDataGridView();
            this.btnUnpack = new PopupDialogLib.PTransTextButtonV2();
            this.lblProgressInfo = new PopupDialogLib.PTransLabelV2();
            this.panelProgressBar = new PopupDialogLib.PTransPanel();
            this.lblPanelUnpack = new PopupDialogLib.PTransLabelV2();
            this.panelRestartSystem = new PopupDialogLib.PTransPanel();
            this.btnStartIntellispec = new PopupDialogLib.PTransTextButtonV2();
            this.lblExitInfo = new PopupDialogLib.PTransLabelV2();
            this.btnStartDiscovery = new PopupDialogLib.PTransTextButtonV2();
            this.lblRestartSystem = new PopupDialogLib.PTransLabelV2();
            this.ucTMPRestoreSupportPackageWizard.SuspendLayout();
            this.panelWarningAndSave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateSupportPackage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pTransLabelV22)).BeginInit();
            this.panelSelectSupportFile.SuspendLayout();
            this.tlSelectZipFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptZipFileInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFolderSelected)).BeginInit();
            this.paneStopApplication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblProcessStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStopApplication)).BeginInit();
            this.paneUnpack.SuspendLayout();
            this.tlDGVUnpack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDGVInstructions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUnpackedFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnpack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProgressInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPanelUnpack)).BeginInit();
            this.panelRestartSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartIntellispec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExitInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartDiscovery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRestartSystem)).BeginInit();
            this.SuspendLayout();
            // 
            // ucTMPRestoreSupportPackageWizard
            // 
            this.ucTMPRestoreSupportPackageWizard._DefaultPanelColor = System.Drawing.Color.Empty;
            this.ucTMPRestoreSupportPackageWizard._SelectedPanel = SupportWizardStep.panelSelectSupportFile;
            this.ucTMPRestoreSupportPackageWizard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucTMPRestoreSupportPackageWizard.Controls.Add(this.panelWarningAndSave);
            this.ucTMPRestoreSupportPackageWizard.Controls.Add(this.panelSelectSupportFile);
            this.ucTMPRestoreSupportPackageWizard.Controls.Add(this.paneStopApplication);
            this.ucTMPRestoreSupportPackageWizard.Controls.Add(this.paneUnpack);
            this.ucTMPRestoreSupportPackageWizard.Controls.Add(this.panelRestartSystem);
            this.ucTMPRestoreSupportPackageWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTMPRestoreSupportPackageWizard.Location = new System.Drawing.Point(1, 1);
            this.ucTMPRestoreSupportPackageWizard.Name = "ucTMPRestoreSupportPackageWizard";
            this.ucTMPRestoreSupportPackageWizard.Padding = new System.Windows.Forms.Padding(10);
            this.ucTMPRestoreSupportPackageWizard.Size = new System.Drawing.Size(595, 391);
            this.ucTMPRestoreSupportPackageWizard.TabIndex = 0;
            // 
            // panelWarningAndSave
            // 
            this.panelWarningAndSave.Controls.Add(this.lblWarning);
            this.panelWarningAndSave.Controls.Add(this.btnCreateSupportPackage);
            this.panelWarningAndSave.Controls.Add(this.pTransLabelV22);
            this.panelWarningAndSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWarningAndSave.Location = new System.Drawing.Point(10, 10);
            this.panelWarningAndSave.Name = "panelWarningAndSave";
            this.panelWarningAndSave.Size = new System.Drawing.Size(573, 369);
            this.panelWarningAndSave.TabIndex = 0;
            // 
            // lblWarning
            // 
            this.lblWarning._AutoAdjustFontSize = false;
            this.lblWarning._LineSkip_em = 0.3F;
            this.lblWarning._UseEqualVerticalSpacing = true;
            this.lblWarning.AutoSize = true;
            this.lblWarning.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarning.Location = new System.Drawing.Point(10, 120);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(98, 20);
            this.lblWarning.TabIndex = 63;
            this.lblWarning.TabStop = false;
            this.lblWarning.Text = "lblWarning";
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btnCreateSupportPackage
            // 
            this.btnCreateSupportPackage._UnpressedText = "btnCreateSupportPackage";
            this.btnCreateSupportPackage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCreateSupportPackage.AutoSize = true;
            this.btnCreateSupportPackage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCreateSupportPackage.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreateSupportPackage.Location = new System.Drawing.Point(8, 311);
            this.btnCreateSupportPackage.MaximumSize = new System.Drawing.Size(427, 47);
            this.btnCreateSupportPackage.MinimumSize = new System.Drawing.Size(122, 47);
            this.btnCreateSupportPackage.Name = "btnCreateSupportPackage";
            this.btnCreateSupportPackage.Padding = new System.Windows.Forms.Padding(14);
            this.btnCreateSupportPackage.Size = new System.Drawing.Size(297, 47);
            this.btnCreateSupportPackage.TabIndex = 62;
            this.btnCreateSupportPackage.Click += new System.EventHandler(this.Event_btnCreateSupportPackage_Click);
            // 
            // pTransLabelV22
            // 
            this.pTransLabelV22._AutoAdjustFontSize = false;
            this.pTransLabelV22._LineSkip_em = 0.1F;
            this.pTransLabelV22._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.pTransLabelV22.AutoSize = true;
            this.pTransLabelV22.Location = new System.Drawing.Point(3, 3);
            this.pTransLabelV22.Name = "pTransLabelV22";
            this.pTransLabelV22.Size = new System.Drawing.Size(112, 11);
            this.pTransLabelV22.TabIndex = 61;
            this.pTransLabelV22.TabStop = false;
            this.pTransLabelV22.Text = "panelWarningAndSave";
            this.pTransLabelV22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pTransLabelV22.Visible = false;
            // 
            // panelSelectSupportFile
            // 
            this.panelSelectSupportFile.Controls.Add(this.tlSelectZipFile);
            this.panelSelectSupportFile.Location = new System.Drawing.Point(20, 0);
            this.panelSelectSupportFile.Margin = new System.Windows.Forms.Padding(20, 0, 20, 5);
            this.panelSelectSupportFile.Name = "panelSelectSupportFile";
            this.panelSelectSupportFile.Size = new System.Drawing.Size(555, 385);
            this.panelSelectSupportFile.TabIndex = 0;
            // 
            // tlSelectZipFile
            // 
            this.tlSelectZipFile._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlSelectZipFile._BorderColor = System.Drawing.Color.Empty;
            this.tlSelectZipFile.ColumnCount = 1;
            this.tlSelectZipFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlSelectZipFile.Controls.Add(this.ucZipFolderSelector, 0, 0);
            this.tlSelectZipFile.Controls.Add(this.lblCaptZipFileInfo, 0, 5);
            this.tlSelectZipFile.Controls.Add(this.lblFileSelected, 0, 3);
            this.tlSelectZipFile.Controls.Add(this.lblSelectStatus, 0, 4);
            this.tlSelectZipFile.Controls.Add(this.lblFolderSelected, 0, 1);
            this.tlSelectZipFile.Controls.Add(this.ucZipFileSelector, 0, 2);
            this.tlSelectZipFile.Controls.Add(this.ucTableTextZipInfo, 0, 6);
            this.tlSelectZipFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlSelectZipFile.Location = new System.Drawing.Point(0, 0);
            this.tlSelectZipFile.Name = "tlSelectZipFile";
            this.tlSelectZipFile.RowCount = 7;
            this.tlSelectZipFile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSelectZipFile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSelectZipFile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tlSelectZipFile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSelectZipFile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSelectZipFile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSelectZipFile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlSelectZipFile.Size = new System.Drawing.Size(555, 385);
            this.tlSelectZipFile.TabIndex = 66;
            // 
            // ucZipFolderSelector
            // 
            this.ucZipFolderSelector._SensorIndex = -1;
            this.ucZipFolderSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ucZipFolderSelector.BackColor = System.Drawing.Color.Transparent;
            this.ucZipFolderSelector.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucZipFolderSelector.Location = new System.Drawing.Point(3, 3);
            this.ucZipFolderSelector.Margin = new System.Windows.Forms.Padding(3, 3, 120, 3);
            this.ucZipFolderSelector.Name = "ucZipFolderSelector";
            this.ucZipFolderSelector.Size = new System.Drawing.Size(432, 55);
            this.ucZipFolderSelector.TabIndex = 61;
            // 
            // lblCaptZipFileInfo
            // 
            this.lblCaptZipFileInfo._AutoAdjustFontSize = false;
            this.lblCaptZipFileInfo._LineSkip_em = 0.1F;
            this.lblCaptZipFileInfo.AutoSize = true;
            this.lblCaptZipFileInfo.Enabled = false;
            this.lblCaptZipFileInfo.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptZipFileInfo.Location = new System.Drawing.Point(3, 286);
            this.lblCaptZipFileInfo.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.lblCaptZipFileInfo.Name = "lblCaptZipFileInfo";
            this.lblCaptZipFileInfo.Size = new System.Drawing.Size(137, 14);
            this.lblCaptZipFileInfo.TabIndex = 59;
            this.lblCaptZipFileInfo.TabStop = false;
            this.lblCaptZipFileInfo.Text = "lblCaptZipFileInfo";
            this.lblCaptZipFileInfo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblFileSelected
            // 
            this.lblFileSelected._AutoAdjustFontSize = false;
            this.lblFileSelected._LineSkip_em = 0.1F;
            this.lblFileSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFileSelected.AutoSize = true;
            this.lblFileSelected.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileSelected.Location = new System.Drawing.Point(3, 235);
            this.lblFileSelected.Name = "lblFileSelected";
            this.lblFileSelected.Size = new System.Drawing.Size(116, 11);
            this.lblFileSelected.TabIndex = 60;
            this.lblFileSelected.TabStop = false;
            this.lblFileSelected.Text = "lblFileSelected";
            this.lblFileSelected.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblSelectStatus
            // 
            this.lblSelectStatus._AutoAdjustFontSize = false;
            this.lblSelectStatus._LineSkip_em = 0.1F;
            this.lblSelectStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSelectStatus.AutoSize = true;
            this.lblSelectStatus.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblSelectStatus.Location = new System.Drawing.Point(3, 252);
            this.lblSelectStatus.Name = "lblSelectStatus";
            this.lblSelectStatus.Size = new System.Drawing.Size(117, 11);
            this.lblSelectStatus.TabIndex = 63;
            this.lblSelectStatus.TabStop = false;
            this.lblSelectStatus.Text = "lblSelectStatus";
            this.lblSelectStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblSelectStatus.Visible = false;
            // 
            // lblFolderSelected
            // 
            this.lblFolderSelected._AutoAdjustFontSize = false;
            this.lblFolderSelected._LineSkip_em = 0.1F;
            this.lblFolderSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFolderSelected.AutoSize = true;
            this.lblFolderSelected.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFolderSelected.Location = new System.Drawing.Point(3, 64);
            this.lblFolderSelected.Margin = new System.Windows.Forms.Padding(3, 3, 3, 7);
            this.lblFolderSelected.Name = "lblFolderSelected";
            this.lblFolderSelected.Size = new System.Drawing.Size(137, 11);
            this.lblFolderSelected.TabIndex = 64;
            this.lblFolderSelected.TabStop = false;
            this.lblFolderSelected.Text = "lblFolderSelected";
            this.lblFolderSelected.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblFolderSelected.Visible = false;
            // 
            // ucZipFileSelector
            // 
            this.ucZipFileSelector._DisplayNameProvider = null;
            this.ucZipFileSelector._Filter = null;
            this.ucZipFileSelector._FilterPatterns = null;
            this.ucZipFileSelector._Folder = null;
            this.ucZipFileSelector._HideExtension = false;
            this.ucZipFileSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ucZipFileSelector.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucZipFileSelector.Location = new System.Drawing.Point(3, 85);
            this.ucZipFileSelector.Name = "ucZipFileSelector";
            this.ucZipFileSelector.Padding = new System.Windows.Forms.Padding(3);
            this.ucZipFileSelector.ScrollBarWidth = 47;
            this.ucZipFileSelector.Size = new System.Drawing.Size(549, 144);
            this.ucZipFileSelector.TabIndex = 62;
            this.ucZipFileSelector.ThumbLength = 20;
            // 
            // ucTableTextZipInfo
            // 
            this.ucTableTextZipInfo._BackgroundStyle = PopupDialogLib.BackgroundStyle.Panel;
            this.ucTableTextZipInfo._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.ucTableTextZipInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ucTableTextZipInfo.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucTableTextZipInfo.Location = new System.Drawing.Point(3, 306);
            this.ucTableTextZipInfo.Margin = new System.Windows.Forms.Padding(3, 3, 7, 12);
            this.ucTableTextZipInfo.MinimumSize = new System.Drawing.Size(10, 10);
            this.ucTableTextZipInfo.Name = "ucTableTextZipInfo";
            this.ucTableTextZipInfo.Size = new System.Drawing.Size(545, 67);
            this.ucTableTextZipInfo.TabIndex = 65;
            this.ucTableTextZipInfo.ThumbLength = 25;
            this.ucTableTextZipInfo.Click += new System.EventHandler(this.Event_ucTableTextZipInfo_Click);
            this.ucTableTextZipInfo.EnabledChanged += new System.EventHandler(this.Event_ucTableTextZipInfo_EnabledChanged);
            // 
            // paneStopApplication
            // 
            this.paneStopApplication.Controls.Add(this.lblProcessStatus);
            this.paneStopApplication.Controls.Add(this.btnStopApplication);
            this.paneStopApplication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paneStopApplication.Location = new System.Drawing.Point(10, 10);
            this.paneStopApplication.Name = "paneStopApplication";
            this.paneStopApplication.Size = new System.Drawing.Size(573, 369);
            this.paneStopApplication.TabIndex = 1;
            // 
            // lblProcessStatus
            // 
            this.lblProcessStatus._AutoAdjustFontSize = false;
            this.lblProcessStatus._LineSkip_em = 0.1F;
            this.lblProcessStatus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblProcessStatus.AutoSize = true;
            this.lblProcessStatus.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProcessStatus.Location = new System.Drawing.Point(29, 104);
            this.lblProcessStatus.Name = "lblProcessStatus";
            this.lblProcessStatus.Size = new System.Drawing.Size(154, 14);
            this.lblProcessStatus.TabIndex = 61;
            this.lblProcessStatus.TabStop = false;
            this.lblProcessStatus.Text = "lblProcessStatus";
            this.lblProcessStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btnStopApplication
            // 
            this.btnStopApplication._UnpressedText = "btnStopApplication";
            this.btnStopApplication.AutoSize = true;
            this.btnStopApplication.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnStopApplication.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStopApplication.Location = new System.Drawing.Point(233, 161);
            this.btnStopApplication.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnStopApplication.MinimumSize = new System.Drawing.Size(100, 30);
            this.btnStopApplication.Name = "btnStopApplication";
            this.btnStopApplication.Padding = new System.Windows.Forms.Padding(14);
            this.btnStopApplication.Size = new System.Drawing.Size(218, 43);
            this.btnStopApplication.TabIndex = 3;
            this.btnStopApplication.Click += new System.EventHandler(this.Event_btnStopApplication_Click);
            // 
            // paneUnpack
            // 
            this.paneUnpack.Controls.Add(this.tlDGVUnpack);
            this.paneUnpack.Controls.Add(this.lblPanelUnpack);
            this.paneUnpack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paneUnpack.Location = new System.Drawing.Point(10, 10);
            this.paneUnpack.Name = "paneUnpack";
            this.paneUnpack.Size = new System.Drawing.Size(573, 369);
            this.paneUnpack.TabIndex = 2;
            // 
            // tlDGVUnpack
            // 
            this.tlDGVUnpack._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlDGVUnpack._BorderColor = System.Drawing.Color.Empty;
            this.tlDGVUnpack._ShowBorder = PopupDialogLib.ShowMode.Always;
            this.tlDGVUnpack.AutoSize = true;
            this.tlDGVUnpack.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlDGVUnpack.ColumnCount = 2;
            this.tlDGVUnpack.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlDGVUnpack.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlDGVUnpack.Controls.Add(this.lblDGVInstructions, 0, 0);
            this.tlDGVUnpack.Controls.Add(this.dgvUnpackedFiles, 0, 1);
            this.tlDGVUnpack.Controls.Add(this.btnUnpack, 0, 2);
            this.tlDGVUnpack.Controls.Add(this.lblProgressInfo, 0, 3);
            this.tlDGVUnpack.Controls.Add(this.panelProgressBar, 0, 4);
            this.tlDGVUnpack.Location = new System.Drawing.Point(11, 45);
            this.tlDGVUnpack.Margin = new System.Windows.Forms.Padding(17);
            this.tlDGVUnpack.Name = "tlDGVUnpack";
            this.tlDGVUnpack.RowCount = 5;
            this.tlDGVUnpack.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlDGVUnpack.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlDGVUnpack.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlDGVUnpack.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlDGVUnpack.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlDGVUnpack.Size = new System.Drawing.Size(550, 268);
            this.tlDGVUnpack.TabIndex = 6;
            // 
            // lblDGVInstructions
            // 
            this.lblDGVInstructions._AutoAdjustFontSize = false;
            this.lblDGVInstructions._LineSkip_em = 0.1F;
            this.lblDGVInstructions.AutoSize = true;
            this.tlDGVUnpack.SetColumnSpan(this.lblDGVInstructions, 2);
            this.lblDGVInstructions.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDGVInstructions.Location = new System.Drawing.Point(3, 3);
            this.lblDGVInstructions.Name = "lblDGVInstructions";
            this.lblDGVInstructions.Size = new System.Drawing.Size(171, 14);
            this.lblDGVInstructions.TabIndex = 7;
            this.lblDGVInstructions.TabStop = false;
            this.lblDGVInstructions.Text = "lblDGVInstructions";
            this.lblDGVInstructions.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // dgvUnpackedFiles
            // 
            this.dgvUnpackedFiles._HighlighColumnHeaders = false;
            this.dgvUnpackedFiles._ShowTestData = false;
            this.dgvUnpackedFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tlDGVUnpack.SetColumnSpan(this.dgvUnpackedFiles, 2);
            this.dgvUnpackedFiles.Location = new System.Drawing.Point(0, 30);
            this.dgvUnpackedFiles.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.dgvUnpackedFiles.Name = "dgvUnpackedFiles";
            this.dgvUnpackedFiles.RowTemplate.Height = 40;
            this.dgvUnpackedFiles.Size = new System.Drawing.Size(550, 101);
            this.dgvUnpackedFiles.TabIndex = 4;
            this.dgvUnpackedFiles.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Event_dgvUnpackedFiles_CellClick);
            // 
            // btnUnpack
            // 
            this.btnUnpack._UnpressedText = "btnUnpack";
            this.btnUnpack.AutoSize = true;
            this.btnUnpack.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnUnpack.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUnpack.Location = new System.Drawing.Point(0, 144);
            this.btnUnpack.Margin = new System.Windows.Forms.Padding(0, 13, 30, 3);
            this.btnUnpack.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnUnpack.MinimumSize = new System.Drawing.Size(100, 30);
            this.btnUnpack.Name = "btnUnpack";
            this.btnUnpack.Padding = new System.Windows.Forms.Padding(14);
            this.btnUnpack.Size = new System.Drawing.Size(139, 47);
            this.btnUnpack.TabIndex = 2;
            this.btnUnpack.Click += new System.EventHandler(this.Event_btnUnpack_Click);
            // 
            // lblProgressInfo
            // 
            this.lblProgressInfo._AutoAdjustFontSize = false;
            this.lblProgressInfo._LineSkip_em = 0.1F;
            this.lblProgressInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblProgressInfo.AutoSize = true;
            this.tlDGVUnpack.SetColumnSpan(this.lblProgressInfo, 2);
            this.lblProgressInfo.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgressInfo.Location = new System.Drawing.Point(205, 197);
            this.lblProgressInfo.Name = "lblProgressInfo";
            this.lblProgressInfo.Size = new System.Drawing.Size(139, 18);
            this.lblProgressInfo.TabIndex = 3;
            this.lblProgressInfo.TabStop = false;
            this.lblProgressInfo.Text = "lblProgressInfo";
            this.lblProgressInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelProgressBar
            // 
            this.tlDGVUnpack.SetColumnSpan(this.panelProgressBar, 2);
            this.panelProgressBar.Location = new System.Drawing.Point(3, 221);
            this.panelProgressBar.Name = "panelProgressBar";
            this.panelProgressBar.Size = new System.Drawing.Size(229, 44);
            this.panelProgressBar.TabIndex = 6;
            // 
            // lblPanelUnpack
            // 
            this.lblPanelUnpack._AutoAdjustFontSize = false;
            this.lblPanelUnpack._LineSkip_em = 0.1F;
            this.lblPanelUnpack._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblPanelUnpack.AutoSize = true;
            this.lblPanelUnpack.Location = new System.Drawing.Point(0, 0);
            this.lblPanelUnpack.Name = "lblPanelUnpack";
            this.lblPanelUnpack.Size = new System.Drawing.Size(78, 11);
            this.lblPanelUnpack.TabIndex = 0;
            this.lblPanelUnpack.TabStop = false;
            this.lblPanelUnpack.Text = "lblPanelUnpack";
            this.lblPanelUnpack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelRestartSystem
            // 
            this.panelRestartSystem.Controls.Add(this.btnStartIntellispec);
            this.panelRestartSystem.Controls.Add(this.lblExitInfo);
            this.panelRestartSystem.Controls.Add(this.btnStartDiscovery);
            this.panelRestartSystem.Controls.Add(this.lblRestartSystem);
            this.panelRestartSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRestartSystem.Location = new System.Drawing.Point(10, 10);
            this.panelRestartSystem.Name = "panelRestartSystem";
            this.panelRestartSystem.Size = new System.Drawing.Size(573, 369);
            this.panelRestartSystem.TabIndex = 3;
            // 
            // btnStartIntellispec
            // 
            this.btnStartIntellispec._UnpressedText = "btnStartIntellispec";
            this.btnStartIntellispec.AutoSize = true;
            this.btnStartIntellispec.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnStartIntellispec.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartIntellispec.Location = new System.Drawing.Point(26, 297);
            this.btnStartIntellispec.Margin = new System.Windows.Forms.Padding(26, 31, 0, 26);
            this.btnStartIntellispec.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnStartIntellispec.MinimumSize = new System.Drawing.Size(100, 30);
            this.btnStartIntellispec.Name = "btnStartIntellispec";
            this.btnStartIntellispec.Padding = new System.Windows.Forms.Padding(14);
            this.btnStartIntellispec.Size = new System.Drawing.Size(214, 47);
            this.btnStartIntellispec.TabIndex = 5;
            this.btnStartIntellispec.Click += new System.EventHandler(this.Event_btnStartIntellispec_Click);
            // 
            // lblExitInfo
            // 
            this.lblExitInfo._AutoAdjustFontSize = false;
            this.lblExitInfo._LineSkip_em = 0.2F;
            this.lblExitInfo._UseEqualVerticalSpacing = true;
            this.lblExitInfo.AutoSize = true;
            this.lblExitInfo.Location = new System.Drawing.Point(246, 131);
            this.lblExitInfo.Margin = new System.Windows.Forms.Padding(50);
            this.lblExitInfo.Name = "lblExitInfo";
            this.lblExitInfo.Size = new System.Drawing.Size(49, 10);
            this.lblExitInfo.TabIndex = 4;
            this.lblExitInfo.TabStop = false;
            this.lblExitInfo.Text = "lblExitInfo";
            this.lblExitInfo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btnStartDiscovery
            // 
            this.btnStartDiscovery._UnpressedText = "btnStartDiscovery";
            this.btnStartDiscovery.AutoSize = true;
            this.btnStartDiscovery.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnStartDiscovery.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartDiscovery.Location = new System.Drawing.Point(26, 229);
            this.btnStartDiscovery.Margin = new System.Windows.Forms.Padding(26, 3, 0, 0);
            this.btnStartDiscovery.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnStartDiscovery.MinimumSize = new System.Drawing.Size(100, 30);
            this.btnStartDiscovery.Name = "btnStartDiscovery";
            this.btnStartDiscovery.Padding = new System.Windows.Forms.Padding(14);
            this.btnStartDiscovery.Size = new System.Drawing.Size(208, 43);
            this.btnStartDiscovery.TabIndex = 3;
            this.btnStartDiscovery.Click += new System.EventHandler(this.Event_btnStartDiscovery_Click);
            // 
            // lblRestartSystem
            // 
            this.lblRestartSystem._AutoAdjustFontSize = false;
            this.lblRestartSystem._LineSkip_em = 0.1F;
            this.lblRestartSystem._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblRestartSystem.AutoSize = true;
            this.lblRestartSystem.Location = new System.Drawing.Point(0, 0);
            this.lblRestartSystem.Name = "lblRestartSystem";
            this.lblRestartSystem.Size = new System.Drawing.Size(83, 11);
            this.lblRestartSystem.TabIndex = 0;
            this.lblRestartSystem.TabStop = false;
            this.lblRestartSystem.Text = "lblRestartSystem";
            this.lblRestartSystem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucRestoreSupportPackagePanels
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucTMPRestoreSupportPackageWizard);
            this.Name = "ucRestoreSupportPackagePanels";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(597, 393);
            this.ucTMPRestoreSupportPackageWizard.ResumeLayout(false);
            this.panelWarningAndSave.ResumeLayout(false);
            this.panelWarningAndSave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateSupportPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pTransLabelV22)).EndInit();
            this.panelSelectSupportFile.ResumeLayout(false);
            this.tlSelectZipFile.ResumeLayout(false);
            this.tlSelectZipFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaptZipFileInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFolderSelected)).EndInit();
            this.paneStopApplication.ResumeLayout(false);
            this.paneStopApplication.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblProcessStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStopApplication)).EndInit();
            this.paneUnpack.ResumeLayout(false);
            this.paneUnpack.PerformLayout();
            this.tlDGVUnpack.ResumeLayout(false);
            this.tlDGVUnpack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDGVInstructions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUnpackedFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnpack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProgressInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPanelUnpack)).EndInit();
            this.panelRestartSystem.ResumeLayout(false);
            this.panelRestartSystem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartIntellispec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblExitInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartDiscovery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRestartSystem)).EndInit();
            this.ResumeLayout(false);
        }

        //======================================================================
        // events
        //======================================================================

        internal event EventHandler CreateSupportPackageSelected;
        /// <summary>
        /// Raised by the two start buttons on the exit panel, carrying RestartTarget.Discovery or
        /// RestartTarget.Intellispec.
        /// </summary>
        internal event EventHandler<RestartEventArgs> Restart;
        /// <summary>
        /// Raised from OnFileSelected every time the selector reports a valid selection, including
        /// a change from one valid file to another.
        /// </summary>
        internal event EventHandler FileSelected;
        /// <summary>
        /// Raised from OnFileUnselected only when the selection goes from valid to not valid.
        /// </summary>
        internal event EventHandler FileUnselected;
        /// <summary>
        /// Raised on the UI thread by StartUnpack before BeginRestore is recorded and before the
        /// worker thread starts.
        /// </summary>
        internal event EventHandler UnzipStarted;
        /// <summary>
        /// Raised by EndUnpack on the UI thread after a cancelled run as well as after a completed
        /// one.
        /// </summary>
        internal event EventHandler UnzipComplete;
        /// <summary>
        /// Raised after the stop button has tried to end the processes, whether or not any are
        /// still running.
        /// </summary>
        internal event EventHandler ApplicationStopped;

        //======================================================================
        // data
        //======================================================================

        private readonly StrDict m_text = new StrDict();        
        /// <summary>
        /// Verdict per full path from ZipFileFilter, read back by CheckFile. ZipFileFilter
        /// overwrites an entry each time it runs for that path; entries are never removed.
        /// </summary>
        private Dictionary<string, PopupDialogLib.ucFileSelector.FilterResponse> m_lastFilterResponseByFile = new Dictionary<string, PopupDialogLib.ucFileSelector.FilterResponse>();

        /// <summary>
        /// Created once in OpenPanelSelectZip and disposed in Dispose. While it is null,
        /// _FileHasBeenSelected is false.
        /// </summary>
        private PopupDialogLib.FolderAndFileSelector m_folderAndFileSelector;
        /// <summary>
        /// The untranslated message behind lblProgressInfo, kept so ReSetText can show it again in
        /// the current language; ClearProgressText does not reset it.
        /// </summary>
        private Msg m_lastProgressMessage;
        /// <summary>
        /// Non-null from StartUnpack until EndUnpack or Cleanup clears it. Event_btnUnpack_Click
        /// treats a non-null value as meaning the button is in its Cancel role.
        /// </summary>
        private Thread m_threadUnpack;
        private bool m_hidePanelLabels;
        /// <summary>
        /// Set on the UI thread by the Cancel click and by Cleanup, and read on the worker thread
        /// by Event_ReportProgress and after each archive. StartUnpack and the unpack click clear
        /// it before a new run.
        /// </summary>
        private bool m_cancelRequested;
        /// <summary>
        /// Filled once by the constructor with every panel the wizard returned, each tagged with
        /// its step. It stays null at design time, so GetPanel keeps using the wizard lookup there.
        /// </summary>
        private List<Panel> m_panels;
        /// <summary>
        /// Makes Cleanup run its body at most once.
        /// </summary>
        private bool m_cleanupDone;
        private bool disposed;
        /// <summary>
        /// The archive set for the selected package. OnFileSelected replaces it only when a
        /// different main path is chosen, so its InitializedOnce and CompletedOnce flags carry over
        /// when the same file is picked again.
        /// </summary>
        private ZipFiles m_zipFiles;

        /// <summary>
        /// Written by RemoveFolders and UnpackThread on the worker thread and by EndUnpack on the
        /// UI thread: SystemFilesDeleted once deletion starts, SystemFilesUnpacked when the main
        /// archive completes, and AllFilesUnpacked when a run ends without a cancel request.
        /// Nothing in this class resets it when another package is selected.
        /// </summary>
        internal SystemConsistencyStatus ConsistencyStatus { get; private set; }

        internal bool _FileHasBeenSelected
        {
            // The null check covers the time before OpenPanelSelectZip has created the selector.
            get { return m_folderAndFileSelector != null && m_folderAndFileSelector._IsValid; }
        }

        /// <summary>Set by the RestoreSupportPackaging wizard once the files have been unpacked.</summary>
        internal bool _FileHasBeenUnpacked { get; set; }

        /// <summary>
        /// Before the constructor fills m_panels, panels are looked up through the wizard. After
        /// that, the lookup uses the step stored in each panel's Tag.
        /// </summary>
        public PopupDialogLib.PTransPanel GetPanel(SupportWizardStep step)
        {
            // m_panels is null only during construction and at design time; after that the list is
            // the only source, so a panel the wizard did not return in the constructor is never
            // found here.
            if (m_panels != null)
            {
                // Find returns null when no panel carries the step, and the cast passes that null
                // through. Each Tag was set to a boxed SupportWizardStep in the constructor, so
                // the unboxing cast matches its type.
                return (PopupDialogLib.PTransPanel)m_panels.Find(panel_ => (SupportWizardStep)panel_.Tag == step);
            }
            return ucTMPRestoreSupportPackageWizard.GetPanel(step);
        }

        /// <summary>
        /// The warning label follows the value, while the other two panel labels take the opposite
        /// state.
        /// </summary>
        public bool HidePanelLabels
        {
            get { return m_hidePanelLabels; }
            set
            {
                m_hidePanelLabels = value;
                lblWarning.Visible = value;
                lblPanelUnpack.Visible = !value;
                lblRestartSystem.Visible = !value;
            }
        }

        /// <summary>
        /// Holds the main archive path and the list of archives to unpack with their per-archive
        /// state. The UI thread and the unpack worker both use it, so readers take copies under
        /// each list's lock and writers change the lists only while holding it.
        /// </summary>
        private class ZipFiles
        {
            private readonly string m_mainZipFile;
            public string MainZipFile { get { return m_mainZipFile; } }

            /// <summary>
            /// Per-archive record of path, content type, unpack status and entry count.
            /// FindZipFilesToProcess creates each one with Status Pending and Count 0.
            /// </summary>
            public class Info
            {
                public string ZipFile;
                public ContentType Content;
                public FileUnpackStatus Status;
                public int Count;
                /// <summary>
                /// For example, a pending archive with no count yet prints as "Pending [0] "
                /// followed by its full path.
                /// </summary>
                public override string ToString() { return Status + " [" + Count + "] " + ZipFile; }
            }
            
            /// <summary>
            /// Filled only by FindZipFilesToProcess with archives that exist on disk; GetZipFiles
            /// hands out copies.
            /// </summary>
            private readonly List<string> m_zipFilesToProcess = new List<string>();
            private readonly List<Info> m_infoByFileIndex = new List<ZipFiles.Info>();
            /// <summary>
            /// Set by OpenPanelUnpack once counts and grid rows are built, so that work runs once
            /// per ZipFiles instance.
            /// </summary>
            public bool InitializedOnce = false;
            /// <summary>
            /// Set by EndUnpack after a run ends without a cancel request; OpenPanelUnpack then
            /// shows the completed message and keeps the unpack button disabled.
            /// </summary>
            public bool CompletedOnce = false;

            public ZipFiles(string mainZipFile)
            {
                m_mainZipFile = mainZipFile;
            }

            /// <summary>
            /// This returns a shallow copy of the list. The Info objects are shared, so callers see
            /// later status and count changes made by SetStatus and SetFileCount.
            /// </summary>
            public List<Info> GetUnpackInfos()
            {
                List<Info> copy;
                lock (m_infoByFileIndex)
                {
                    copy = new List<Info>(m_infoByFileIndex);
                }
                return copy;
            }
            /// <summary>
            /// Content types of every archive in the set, whatever its status, in list order. When
            /// both naming schemes find an existing archive of the same kind under different names,
            /// that type appears twice in the list passed to FromList.
            /// </summary>
            public ContentTypes GetContentTypes()
            {
                List<Info> infos = GetUnpackInfos();
                List<ContentType> types = new List<ContentType>(infos.Count);
                foreach (Info info in infos)
                {
                    types.Add(info.Content);
                }
                return ContentTypeHelpers.FromList(types);
            }
            /// <summary>
            /// Only archives whose status reached Unpacked contribute; any other status is left
            /// out. EndUnpack passes the result to EndRestore.
            /// </summary>
            public ContentTypes GetCompletedContentTypes()
            {
                List<Info> infos = GetUnpackInfos();
                List<ContentType> types = new List<ContentType>(infos.Count);
                foreach (Info info in infos)
                {
                    if (info.Status == FileUnpackStatus.Unpacked)
                    {
                        types.Add(info.Content);
                    }
                }
                return ContentTypeHelpers.FromList(types);
            }
            
            /// <summary>
            /// This matches by bare file name, so two archives with the same name in different
            /// folders resolve to the first one. It returns null when nothing matches.
            /// </summary>
            public string GetFullPath(string sZipNameOnly)
            {
                List<Info> infos = GetUnpackInfos();
                foreach (Info info in infos)
                {
                    // Path.GetFileName keeps the extension, so the match is against the same bare
                    // file name the grid stores in ZipName.
                    if (Path.GetFileName(info.ZipFile) == sZipNameOnly)
                    {
                        return info.ZipFile;
                    }
                }
                return null;
            }
            /// <summary>
            /// Returns a copy so the caller can loop over it without holding the lock.
            /// </summary>
            public List<string> GetZipFiles()
            {
                List<string> copy;
                lock (m_zipFilesToProcess)
                {
                    copy = new List<string>(m_zipFilesToProcess);
                }
                return copy;
            }
            /// <summary>
            /// A file name that is not in the list is ignored without notice.
            /// </summary>
            public void SetFileCount(string sZipFile, int count)
            {
                // The match is an exact, case-sensitive string comparison with the stored path.
                // OpenPanelUnpack and UnpackThread pass strings taken from this class's own lists,
                // so they match the stored entries.
                lock (m_infoByFileIndex)
                {
                    foreach (Info info in m_infoByFileIndex)
                    {
                        if (info.ZipFile == sZipFile)
                        {
                            info.Count = count;
                            break;
                        }
                    }
                }
            }
            public void SetStatus(string sZipFile, FileUnpackStatus status)
            {
                // Same exact matching as SetFileCount; stopping at the first match loses nothing
                // because JoinFileName keeps each path in the list at most once.
                lock (m_infoByFileIndex)
                {
                    foreach (Info info in m_infoByFileIndex)
                    {
                        if (info.ZipFile == sZipFile)
                        {
                            info.Status = status;
                            break;
                        }
                    }
                }
            }
            /// <summary>
            /// This builds the list of archives to unpack. The main zip always comes first,
            /// followed by companion BMID, template and image archives. They are named in two ways:
            /// by the output-name convention, and by replacing the nominal tag in the main name.
            /// JoinFileName drops any candidate already in the list, case-insensitively. When the
            /// main name has no nominal tag, Replace returns it unchanged and it is dropped.
            /// </summary>
            public void FindZipFilesToProcess()
            {
                List<string> fileNames = new List<string>();
                List<ContentType> types = new List<ContentType>();
                
                // The main archive is added without an existence check; like every other
                // candidate, it is dropped below if File.Exists fails.
                fileNames.Add(m_mainZipFile);
                types.Add(ContentType.Main);
                // A type is appended only when JoinFileName accepted the name, which keeps types
                // and fileNames the same length with matching indexes.
                if (JoinFileName(fileNames, SupportPackaging.ZipFileNames.CreateOutputZipName(m_mainZipFile, GUIElementsLib.ProjectFileLocations.bmidTag)))
                {
                    types.Add(ContentType.BMID);
                }
                if (JoinFileName(fileNames, SupportPackaging.ZipFileNames.CreateOutputZipName(m_mainZipFile, GUIElementsLib.ProjectFileLocations.templateTag)))
                {
                    types.Add(ContentType.Templates);
                }
                if (JoinFileName(fileNames, SupportPackaging.ZipFileNames.CreateOutputZipName(m_mainZipFile, GUIElementsLib.ProjectFileLocations.imageTag)))
                {
                    types.Add(ContentType.Images);
                }
                // string.Replace is ordinal and case-sensitive and replaces every occurrence of
                // the nominal tag in the full path, including any inside folder names.
                if (JoinFileName(fileNames, m_mainZipFile.Replace(GUIElementsLib.ProjectFileLocations.nominalTag, GUIElementsLib.ProjectFileLocations.bmidTag)))
                {
                    types.Add(ContentType.BMID);
                }
                if (JoinFileName(fileNames, m_mainZipFile.Replace(GUIElementsLib.ProjectFileLocations.nominalTag, GUIElementsLib.ProjectFileLocations.templateTag)))
                {
                    types.Add(ContentType.Templates);
                }
                if (JoinFileName(fileNames, m_mainZipFile.Replace(GUIElementsLib.ProjectFileLocations.nominalTag, GUIElementsLib.ProjectFileLocations.imageTag)))
                {
                    types.Add(ContentType.Images);
                }

                // Names and types are kept as parallel lists indexed together. Any name whose file
                // does not exist is dropped from both, so index i in m_infoByFileIndex matches
                // index i in m_zipFilesToProcess.
                lock (m_zipFilesToProcess)
                {
                    // Clearing first lets the method run again and rebuild both lists for the same
                    // main path.
                    m_zipFilesToProcess.Clear();
                    List<ContentType> existingTypes = new List<ContentType>();
                    for (int index = 0; index < fileNames.Count; index++)
                    {
                        string fileName = fileNames[index];
                        // File.Exists returns false for a path it cannot check as well as for an
                        // absent file, so such a candidate is dropped without notice.
                        if (File.Exists(fileName))
                        {
                            m_zipFilesToProcess.Add(fileName);
                            existingTypes.Add(types[index]);
                        }
                    }
                    types.Clear(); // slight sleight of hand
                    types.AddRange(existingTypes); //   becomes the list of those that exist
                    // Locks are taken in the order m_zipFilesToProcess then m_infoByFileIndex. Any
                    // other code that nests them must use the same order.
                    lock (m_infoByFileIndex)
                    {
                        m_infoByFileIndex.Clear();
                        for (int index = 0; index < m_zipFilesToProcess.Count; index++)
                        {
                            string file = m_zipFilesToProcess[index];
                            ContentType type = types[index];
                            // Count stays 0 until OpenPanelUnpack counts the entries.
                            ZipFiles.Info info = new ZipFiles.Info() { ZipFile = file, Status = FileUnpackStatus.Pending, Count = 0, Content = type };
                            m_infoByFileIndex.Add(info);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Row type bound to dgvUnpackedFiles. The grid makes a column for each browsable property,
        /// and InitializeUnpackDGVDisplay reads each column's LocalizedDisplayName attribute for
        /// its header, so a new visible property without that attribute would make the header loop
        /// throw a NullReferenceException.
        /// </summary>
        private class UnpackedFilesRow
        {
            public UnpackedFilesRow() { }
            [Misc.Attributes.LocalizedDisplayName(4482, 1, "@Status", new object[0])]
            public FileUnpackStatus FileUnpackStatus { get; set; }
            [Misc.Attributes.LocalizedDisplayName(5603, 1, "@Files", new object[0])]
            public int Files { get; set; }
            [Misc.Attributes.LocalizedDisplayName(5604, 1, "@Content", new object[0])]
            public ContentType Content { get; set; }
            /// <summary>
            /// Browsable(false) keeps ZipName out of the generated columns;
            /// Event_dgvUnpackedFiles_CellClick still reads it from the bound row to find the
            /// archive.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public string ZipName { get; set; }
        }

        /// <summary>
        /// Sits between the grid and m_unpackedFilesRows; SuspendBinding and ResumeBinding bracket
        /// every batch of row changes.
        /// </summary>
        private BindingSource m_bsUnpackedFilesRows = new BindingSource();
        /// <summary>
        /// Rows are rebuilt by InitializeUnpackDGVDisplay and updated in place by
        /// UpdateUnpackDGVDisplay, both on the UI thread.
        /// </summary>
        private System.ComponentModel.BindingList<UnpackedFilesRow> m_unpackedFilesRows = new System.ComponentModel.BindingList<UnpackedFilesRow>();

        public ucRestoreSupportPackagePanels()
        {
            InitializeComponent();

            // In the designer the constructor stops here, so m_deleteRestoreLogic and m_panels
            // stay null and no text is registered.
            if (Misc.Diagnostics.RuntimeUtils.IsDesignTime())
            {
                return;
            }
            
            // The rules object keeps a reference to this control so it can later read
            // m_zipFileToUnpack; it does no file work until DetermineProcessing.
            m_deleteRestoreLogic = new DeleteRestoreLogic(this);

            // SetText ends in ReSetText, which skips DoLayout here because the control has no
            // parent form yet.
            SetText();

            List<Panel> panels = new List<Panel>();
            // Enum.GetValues yields the steps in ascending value order; a step without a panel is
            // skipped.
            foreach (SupportWizardStep step in Enum.GetValues(typeof(SupportWizardStep)))
            {
                // m_panels is still null, so this lookup goes to the wizard.
                Panel panel = GetPanel(step);
                if (panel != null)
                {
                    panels.Add(panel);
                    // From here on GetPanel finds the panel through this Tag rather than through
                    // the wizard.
                    panel.Tag = step;
                }
            }
            // Assigned only after the loop, so every GetPanel call inside it uses the wizard.
            m_panels = panels;

            // Puts the file selection panel on top of the other panels at start.
            panelSelectSupportFile.BringToFront();
        }

        /// <summary>
        /// The null checks add nothing to the comparisons. Any other step, including null, only
        /// clears the progress text.
        /// </summary>
        internal void Notify_StepChanged(WizardStep? step)
        {
            if (step == WizardStep.UnpackFile && step != null)
            {
                OpenPanelUnpack();
            }
            else if (step == WizardStep.RestartSystem && step != null)
            {
                OpenPanelExit();
            }
            else if (step == WizardStep.SelectSupportFile && step != null)
            {
                OpenPanelSelectZip();
            }
            else
            {
                ClearProgressText();
            }
        }

        /// <summary>
        /// Registers each key with its default string. The keys must match exactly the strings
        /// later passed to GetText and m_text.GetMsg.
        /// </summary>
        private void SetText()
        {
            m_text.Add("@A process that is part of INTELLISPEC is still running.", Str.A_process_that_is_part_of_INTELLISPEC_is_still_running_.Dflt);
            m_text.Add("@All processes that are part of INTELLISPEC have exited.", Str.All_processes_that_are_part_of_INTELLISPEC_have_exited_.Dflt);
            m_text.Add("@Cancel", Str.Cancel.Dflt);
            m_text.Add("@Cancelling...", Str.Cancelling_.Dflt);
            m_text.Add("@Cancelled", Str.Cancelled.Dflt);
            m_text.Add("@Click any row for details.", Str.Click_any_row_for_details_.Table);
            m_text.Add("@Click the button to save the current configuration in a support package.", Str.Click_the_button_to_save_the_current_configuration_in_a_support_package_.Dflt);
            m_text.Add("@Create Support Package", Str.Create_Support_Package.Dflt);
            m_text.Add("@Information from Package (click for larger view)", Str.Information_from_Package_click_for_larger_view_.RestoreFromSupportPackage);
            m_text.Add("@Not a .ZIP Compressed File", Str.Not_a_ZIP_Compressed_File.Dflt);
            m_text.Add("@Not all parts have been restored from the support package. This may result in improper system operation.", Str.Not_all_parts_have_been_restored_from_the_support_package_This_may_result_in_improper_system_operation_.Dflt);
            m_text.Add("@Not an INTELLISPEC System Package", Str.Not_an_INTELLISPEC_System_Package.RestoreFromSupportPackage);
            m_text.Add("@Restore from Support Package", Str.Restore_from_Support_Package.Dflt);
            m_text.Add("@Start Discovery", Str.Start_Discovery.Command);
            m_text.Add("@Start INTELLISPEC", Str.Start_INTELLISPEC.Command);
            m_text.Add("@Stop INTELLISPEC", Str.Stop_INTELLISPEC.Command);
            m_text.Add("@The system is in an unknown state.", Str.The_system_is_in_an_unknown_state_.Dflt);
            m_text.Add("@The system was not fully restored from the support package and is in an inconsistent state.", Str.The_system_was_not_fully_restored_from_the_support_package_and_is_in_an_inconsistent_state_.Dflt);
            m_text.Add("@Unpack Zip File", Str.Unpack_Zip_File.Command);
            m_text.Add("@Unpack Zip Files", Str.Unpack_Zip_Files.Command);
            m_text.Add("@Restoring the configuration from a support package will delete or overwrite existing files.", Str.Restoring_the_configuration_from_a_support_package_will_delete_or_overwrite_existing_files_.Dflt);
            m_text.Add("@You may want to backup the current configuration now.", Str.You_may_want_to_backup_the_current_configuration_now_.Dflt);
            // ReSetText looks up every key, so it must follow the registrations.
            ReSetText();
        }

        /// <summary>
        /// Rebuilds every localized text from m_text and the stored messages; it runs at the end of
        /// SetText and can be called again to retranslate the panels.
        /// </summary>
        internal void ReSetText()
        {
            // Four parts joined with CR LF: the capitalized warning caption, two warning
            // sentences, a blank line, then the instruction to save a package. The width limit set
            // in DoLayout makes the label wrap.
            lblWarning.Text = Msg.F_Caps(Str.Warning.MessageCaption).ToTranslatedString() + "\r\n" + GetText("@Restoring the configuration from a support package will delete or overwrite existing files.")
                + "\r\n" + GetText("@You may want to backup the current configuration now.") + "\r\n\r\n" +
                GetText("@Click the button to save the current configuration in a support package.");
            btnCreateSupportPackage.ClearLayoutTexts();
            btnCreateSupportPackage.Text = GetText("@Create Support Package");
            lblCaptZipFileInfo.Text = TextHelper.AppendColon(GetText("@Information from Package (click for larger view)"));
            lblFileSelected.Text = "";
            // Emptied here and refilled from m_lastProgressMessage by SetProgressText at the end
            // of this method, so a stored message survives the retranslation.
            lblProgressInfo.Text = "";
            btnStartDiscovery.Text = GetText("@Start Discovery");
            btnStartIntellispec.Text = GetText("@Start INTELLISPEC");
            // The singular caption is the starting text; OpenPanelUnpack switches to the plural
            // when the set holds more than one archive.
            btnUnpack.Text = GetText("@Unpack Zip File");
            btnUnpack.SetLayoutTexts(GetText("@Unpack Zip Files"));
            btnStopApplication.Text = GetText("@Stop INTELLISPEC");
            // Filled again only by ShowIntellspecStillRunningText.
            lblProcessStatus.Text = "";
            lblDGVInstructions.Text = GetText("@Click any row for details.");
            // Passing the label's current colour keeps a red or blue status colour through the
            // retranslation.
            SetProgressText(m_lastProgressMessage, lblProgressInfo.ForeColor, true);
            if (m_msgLastReadSystemInfo != null)
            {
                // The scroll position is saved and put back so that changing the language does not
                // jump the table back to the top.
                int horzScrollPos = ucTableTextZipInfo._HScrollPosition;
                int vertScrollPos = ucTableTextZipInfo._VScrollPosition;
                ucTableTextZipInfo.SetMsg(GetSystemInformationTableMsg(false));
                ucTableTextZipInfo._HScrollPosition = horzScrollPos;
                ucTableTextZipInfo._VScrollPosition = vertScrollPos;
            }
            // DoLayout works from live parent sizes, which hold only design values before the form
            // exists.
            if (ParentForm != null && ParentForm.Created)
            {
                DoLayout();
            }
            btnStartDiscovery.Refresh();
            Refresh();
        }

        /// <summary>
        /// Formats a registered key with optional arguments through m_text.
        /// </summary>
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
        
        /// <summary>
        /// Each panel is made visible for a moment so its handle gets created, then its visibility
        /// is put back.
        /// </summary>
        internal void ForcePanelCreation()
        {
            // After construction outside the designer, GetPanel answers these lookups from
            // m_panels.
            foreach (SupportWizardStep step in Enum.GetValues(typeof(SupportWizardStep)))
            {
                PopupDialogLib.PTransPanel panel = GetPanel(step);
                if (panel != null)
                {
                    bool visible = panel.Visible;
                    // Control.CreateControl does nothing for a control that is not visible, so the
                    // panel is shown first.
                    panel.Visible = true;
                    if (!panel.Created)
                    {
                        // CreateControl also creates the handles of the panel's visible child
                        // controls.
                        panel.CreateControl();
                    }
                    panel.Visible = visible;
                }
            }
        }

        /// <summary>
        /// Places the buttons and sizes the labels from the panels' current sizes. It needs the
        /// panels at their final size, which ReSetText checks through ParentForm.Created before
        /// calling it.
        /// </summary>
        public void DoLayout()
        {
            // limit the warning label width to its parent
            int parentPadding = lblWarning.Parent.Padding.Left + lblWarning.Margin.Left + lblWarning.Margin.Right + lblWarning.Parent.Padding.Right;
            // For example, a 573-wide panel with no padding and a label with 3-pixel margins lets
            // the label grow to 567 pixels before wrapping; the height of 0 in MaximumSize leaves
            // the height unlimited.
            int warningFullWidth = lblWarning.Parent.Width - parentPadding;
            lblWarning.MaximumSize = new System.Drawing.Size(warningFullWidth, 0);
            
            // fix the size of the ucTableTextZipInfo
            ucTableTextZipInfo.MinimumSize = ucTableTextZipInfo.MaximumSize = ucTableTextZipInfo.Size;

            int x = 0;
            int y = 0;

            // Position stopApp button 20,20 from bottom left
            x = 20;
            // For example, a 369-high panel and a 43-high button give y = 369 - 63 = 306.
            y = paneStopApplication.Height - (btnStopApplication.Height + 20);
            btnStopApplication.Location = new System.Drawing.Point(x, y);

            // Position processStatusLabel halfway down
            y = panelSelectSupportFile.Height / 2;
            lblProcessStatus.Location = new System.Drawing.Point(x, y); // same x as stopApp button
            
            // Position unpack 20,20 from bottom left
            x = 20;
            // With the 47-high unpack button in a 369-high panel, y = 369 - 67 = 302.
            y = paneUnpack.Height - (btnUnpack.Height + 20);
            btnUnpack.Location = new System.Drawing.Point(x, y);

            // Limit exitInfo to its parent
            int parentWidth = lblExitInfo.Parent.Width;
            int parentHeight = lblExitInfo.Parent.Height;
            int parentMargin = lblExitInfo.Parent.Margin.Left + lblExitInfo.Margin.Left + lblExitInfo.Margin.Right + lblExitInfo.Parent.Margin.Right;
            int parentVmargin = lblExitInfo.Parent.Margin.Top + lblExitInfo.Margin.Top + lblExitInfo.Margin.Bottom + lblExitInfo.Parent.Margin.Bottom;
            int maxWidth = parentWidth - parentMargin;
            int maxHeight = parentHeight - parentVmargin;
            // The AutoSize label wraps its text at this maximum; the 50-pixel margins on each side
            // of lblExitInfo take 100 pixels off both the width and the height.
            lblExitInfo.MaximumSize = new System.Drawing.Size(maxWidth, maxHeight);

            // Position buttons at the bottom left
            btnStartIntellispec.AutoSize = true;
            btnStartDiscovery.AutoSize = true;
            // Both buttons are sized to the wider of their natural widths so that they line up.
            int width = btnStartIntellispec.Width;
            if (btnStartDiscovery.Width > width)
            {
                width = btnStartDiscovery.Width;
            }
            btnStartIntellispec.AutoSize = false;
            btnStartDiscovery.AutoSize = false;
            btnStartIntellispec.Width = width;
            btnStartDiscovery.Width = width;

            x = btnStartDiscovery.Margin.Left;
            // For example, a 369-high panel and a 43-high button put the discovery button at y =
            // 306.
            y = panelRestartSystem.Height - (btnStartDiscovery.Height + 20);
            btnStartDiscovery.Location = new System.Drawing.Point(x, y);

            // The start button sits directly above the discovery button, separated by both
            // buttons' margins.
            y = btnStartDiscovery.Top - btnStartDiscovery.Margin.Top - btnStartIntellispec.Margin.Bottom - btnStartIntellispec.Height;
            // With the designer margins, 3 above the discovery button and 26 below the start
            // button, and a 47-high start button, y = 306 - 3 - 26 - 47 = 230.
            btnStartIntellispec.Location = new System.Drawing.Point(x, y);
        }

        /// <summary>
        /// This can be called from the worker thread. It posts itself to the UI thread when needed,
        /// so the text may change after the call returns.
        /// </summary>
        private void SetText(Control ctrl, string text, System.Drawing.Color foreColor, bool update)
        {
            if (InvokeRequired)
            {
                // The Action is typed with four parameters, which picks this overload rather than
                // the parameterless SetText that registers texts.
                BeginInvoke(new Action<Control, string, System.Drawing.Color, bool>(SetText), ctrl, text, foreColor, update);
            }
            else
            {
                ctrl.Text = text;
                ctrl.ForeColor = foreColor;
                if (update)
                {
                    // Update paints the label at once instead of waiting for the next paint
                    // message, so the change shows even while the UI thread stays busy.
                    ctrl.Update();
                }
            }
        }

        internal void ClearProgressText()
        {
            // Goes straight to SetText, so m_lastProgressMessage keeps the earlier message and a
            // later ReSetText shows it again.
            SetText(lblProgressInfo, "", System.Drawing.Color.Black, true);
        }
        /// <summary>
        /// The last message is stored so ReSetText can translate it again when the language
        /// changes.
        /// </summary>
        private void SetProgressText(Msg msgProgress, System.Drawing.Color foreColor, bool update)
        {
            // A null message shows as an empty label.
            string text = (msgProgress != null) ? msgProgress.ToTranslatedString() : ""; 
            SetText(lblProgressInfo, text, foreColor, update);

            // Stored on the calling thread, which may be the worker, while the text itself may be
            // posted to the UI thread.
            m_lastProgressMessage = msgProgress;
        }
        /// <summary>
        /// Same marshalling pattern as the text setter: a call from another thread is posted and
        /// returns at once.
        /// </summary>
        private void SetForeColor(Control ctrl, System.Drawing.Color foreColor, bool update)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<Control, System.Drawing.Color, bool>(SetForeColor), ctrl, foreColor, update);
            }
            else
            {
                ctrl.ForeColor = foreColor;
                if (update)
                {
                    ctrl.Update();
                }
            }
        }
        /// <summary>
        /// Same marshalling pattern, for the Enabled flag.
        /// </summary>
        private void Enable(Control ctrl, bool enable)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<Control, bool>(Enable), ctrl, enable);
            }
            else
            {
                ctrl.Enabled = enable;
            }
        }

       
        //======================================================================
        // cleanup
        //======================================================================

        private string m_zipFileToUnpack;

        /// <summary>
        /// Created in the constructor outside the designer and kept for the control's lifetime; it
        /// holds the delete and restore folder lists for the current main archive.
        /// </summary>
        private readonly DeleteRestoreLogic m_deleteRestoreLogic;
        
        /// <summary>
        /// Italic notes table from the package description, or null when no notes remain after the
        /// last timestamp.
        /// </summary>
        private TableMsg m_msgLastReadNotes;
        /// <summary>
        /// Formatted system summary from the package configuration. Whether it is null also decides
        /// whether the info table is clickable, whether its caption shows and whether ReSetText
        /// rebuilds the table.
        /// </summary>
        private TableMsg m_msgLastReadSystemInfo;
        /// <summary>
        /// DateTime.MinValue when the notes hold no parsable timestamp; GetPackageCreationTime then
        /// uses the file time.
        /// </summary>
        private DateTime m_dtLastReadTimeStamp;

        /// <summary>
        /// Shutdown and do any necessary cleanup.
        /// </summary>
        internal void Cleanup()
        {
            // This runs only once, whether from Dispose or from an outside call. It asks the
            // unpack thread to stop and waits up to 5000 ms before shutting it down.
            if (!m_cleanupDone)
            {
                // Set before any work, so a second call during the shutdown returns at once.
                m_cleanupDone = true;

                const int killTimeout = 5000;

                if (m_threadUnpack != null)
                {
                    try
                    {
                        m_cancelRequested = true;
                        Misc.Threads.ThreadHelper.ShutDownThread(m_threadUnpack, null, killTimeout, killTimeout, true);
                        m_threadUnpack = null;
                    }
                    catch (Exception ex)
                    {
                        // DefaultExceptionHandler.Handle decides whether the exception is
                        // rethrown; the same pattern wraps the event handlers below, and a false
                        // result means the error ends there.
                        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cleanup runs before the disposed check, so the worker thread is stopped even on a
        /// repeated Dispose call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Cleanup();
            if (!disposed)
            {
                if (disposing)
                {
                    if (m_folderAndFileSelector != null)
                    {
                        m_folderAndFileSelector.Dispose();
                        m_folderAndFileSelector = null;
                    }

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                this.disposed = true;
            }
            base.Dispose(disposing);
        }

        #region Tracing

        /// <summary>
        /// Forwards to the program-wide trace output.
        /// </summary>
        private static void TraceLine(string sFmt, params Object[] args)
        {
            Program.TraceLine(sFmt, args);
        }
        private static void TraceLine_Forced(string sFmt, params Object[] args)
        {
            Program.TraceLine_Forced(sFmt, args);
        }

        #endregion //Tracing

        /// <summary>
        /// The zip set and file counts are built only once per selected package, guarded by
        /// InitializedOnce. Coming back to this step shows the existing state instead of
        /// recounting.
        /// </summary>
        private void OpenPanelUnpack()
        {
            // A null m_zipFiles means no package was selected; the step then only sets the
            // progress text and leaves the button disabled.
            if (m_zipFiles != null && !m_zipFiles.InitializedOnce)
            {
                m_zipFiles.FindZipFilesToProcess();
                // This must run before counting, because the main zip count covers only the
                // restore folders.
                m_deleteRestoreLogic.DetermineProcessing();

                // Paths come in discovery order, main archive first when it exists.
                List<string> list = m_zipFiles.GetZipFiles();
                ZipUnPackager zup = new ZipUnPackager();
                foreach (string fileName in list)
                {                
                    string zipFile = fileName;
                    int count;
                    // Plain string equality works because the stored main path is the same string
                    // the ZipFiles instance was built with.
                    if (zipFile == m_zipFiles.MainZipFile)
                    {
                        // For the main zip, only files under the restore folders are counted, so
                        // the progress total matches what UnZipFolders extracts.
                        count = zup.CountOverFolders(zipFile, m_deleteRestoreLogic.GetFoldersToRestore());
                    }
                    else
                    {
                        // Every entry of a companion archive is counted, since each is extracted
                        // whole.
                        count = zup.CountFiles(zipFile);
                    }
                
                    m_zipFiles.SetFileCount(zipFile, count);
                }
                // For example, a main archive plus one companion gives two entries and the plural
                // caption.
                btnUnpack.Text = (list.Count > 1) ? GetText("@Unpack Zip Files") : GetText("@Unpack Zip File");

                // The grid is built with zero counts and then filled from the infos by
                // UpdateUnpackDGVDisplay. InitializedOnce is set between the two steps.
                InitializeUnpackDGVDisplay();

                m_zipFiles.InitializedOnce = true;

                UpdateUnpackDGVDisplay();
            }
            
            // After a completed run, reopening the step shows the completed text again and keeps
            // the button off.
            if (m_zipFiles != null && m_zipFiles.CompletedOnce)
            {
                SetProgressText(Msg.F(Str.Unpacking_Complete.Zip), System.Drawing.Color.Blue, true);
                btnUnpack.Enabled = false;
            }
            else
            {
                SetProgressText(Msg.F_Empty(), System.Drawing.Color.Black, true);
                // Enabled whenever a package is selected; a cancelled run leaves CompletedOnce
                // false, so the button comes back.
                btnUnpack.Enabled = (m_zipFiles != null);
            }
        }

        /// <summary>
        /// A null result means there is nothing to warn about. Any status not listed here is
        /// reported as unknown.
        /// </summary>
        internal Msg GetConsistencyMessage(SystemConsistencyStatus status)
        {
            switch (status)
            {
                case SystemConsistencyStatus.NoAction: return null;
                case SystemConsistencyStatus.AllFilesUnpacked: return null;
                // SystemFilesDeleted means deletion started but the main archive never finished
                // extracting; SystemFilesUnpacked means the main archive finished but the run was
                // not completed.
                case SystemConsistencyStatus.SystemFilesDeleted: return m_text.GetMsg("@The system was not fully restored from the support package and is in an inconsistent state.");
                case SystemConsistencyStatus.SystemFilesUnpacked: return m_text.GetMsg("@Not all parts have been restored from the support package. This may result in improper system operation.");
                default: break;
            }
            return m_text.GetMsg("@The system is in an unknown state.");
        }

        /// <summary>
        /// Returns null for the same statuses as GetConsistencyMessage, so message and caption stay
        /// paired in the warning dialog.
        /// </summary>
        internal MsgF GetConsistencyCaption(SystemConsistencyStatus status)
        {
            switch (status)
            {
                case SystemConsistencyStatus.NoAction: return null;
                case SystemConsistencyStatus.AllFilesUnpacked: return null;
                case SystemConsistencyStatus.SystemFilesDeleted: return Msg.F_Caps(Str.Inconsistent_System_State.Dflt);
                case SystemConsistencyStatus.SystemFilesUnpacked: return Msg.F_Caps(Str.Restoration_Incomplete.Dflt);
                default: break;
            }
            // An unlisted status falls back to a general caption.
            return Msg.F_Caps(Str.Intellispec.Dflt);
        }

        /// <summary>
        /// Picks the question that ends the warning dialog; OK and any caller not listed ask about
        /// exiting.
        /// </summary>
        private MsgS GetConsistencyQuestion(ConsistenyCaller caller)
        {
            switch (caller)
            {
                case ConsistenyCaller.StartDiscovery : return Msg.S( Str.Do_you_want_to_start_Discovery_.Dflt);
                case ConsistenyCaller.StartIntellispec: return Msg.S ( Str.Do_you_want_to_start_INTELLISPEC_.Dflt );
                case ConsistenyCaller.OK:
                default:
                    return Msg.S(Str.Do_you_really_want_to_exit_.Dflt);
            }
        }

        /// <summary>
        /// This returns true without asking when nothing was deleted or everything was unpacked.
        /// Otherwise it asks the user, and only Yes or OK lets the caller go on.
        /// </summary>
        internal bool ConfirmBeforeExitIfConsistencyProblem(ConsistenyCaller caller)
        {
            // Read on the UI thread; the worker may have changed it during the last run.
            SystemConsistencyStatus status = ConsistencyStatus;
            switch (status)
            {
                case SystemConsistencyStatus.NoAction:
                case SystemConsistencyStatus.AllFilesUnpacked:
                    return true; 
                default:
                    break;
            }
            RecursiveMsgList msgList = new RecursiveMsgList();
            msgList.Add(GetConsistencyMessage(status));
            msgList.Add(SpacingMsg.NewLine);
            msgList.Add(SpacingMsg.NewLine);
            msgList.Add(GetConsistencyQuestion(caller));
            // The dialog shows the status message, two line breaks and the caller's question,
            // under a caption chosen from the same status.
            DialogResult result = PopupDialogLib.PMessageBox.Show(msgList, GetConsistencyCaption(status), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            return (result == DialogResult.Yes || result == DialogResult.OK); 
        }

        private void OpenPanelSelectZip()
        {
            // The selectors are set up once; later visits to the step keep the current folder and
            // selection.
            if (!ucZipFolderSelector._IsCreated)
            {
                PopupDialogLib.ucFolderSelector.Settings settings = new PopupDialogLib.ucFolderSelector.Settings("RestoreSupportPackage");

                // The user may not create or rename folders, USB drives are not switched to
                // automatically, only zip files are listed and a file must be picked before the
                // selection counts.
                settings._AllowCreateFolders = false;
                settings._AllowRenameFolders = false;

                settings._AutoSwitchToUSB = false;
                settings._DefaultDirectory = GUIElementsLib.ProjectFileLocations.BuildDataExportPath();
                settings._FilterPatterns = new string[] { "*.zip" };
                settings._FolderType = PopupDialogLib.FolderType.Data | PopupDialogLib.FolderType.Bitmaps;
                settings._HideExtensions = false;
                settings._MustSelectFile = true;
                settings._Title = GetText("@Restore from Support Package");
                settings._USBIsDefaultWhenPresent = false;
                settings._UseMRUDirectory = true;
                ucZipFolderSelector.Create(settings);

                // ZipFileFilter opens each zip it is asked about to classify it, caching the
                // verdict that CheckFile reads.
                ucZipFileSelector._Filter = ZipFileFilter;
                ucZipFileSelector._FilterPatterns = new string[] { "*.zip " };

                // The selector is given the status and selection labels to write to and CheckFile
                // to judge the chosen file.
                m_folderAndFileSelector = new PopupDialogLib.FolderAndFileSelector(ucZipFolderSelector, ucZipFileSelector, lblSelectStatus, lblFolderSelected, lblFileSelected, this.CheckFile);

                // Subscribed together with the one-time creation above, so the handler is attached
                // only once.
                m_folderAndFileSelector.IsValidOrSelectionChanged += Event_FolderAndFileSelector_IsValidOrSelectionChanged;
            }
        }

        private void Event_FolderAndFileSelector_IsValidOrSelectionChanged(object sender, PopupDialogLib.FolderAndFileSelector.ValidOrSelectionEventArgs e)
        {
            try
            {
                if (m_folderAndFileSelector._IsValid)
                {
                    // Runs for every valid report, so choosing another valid file reloads the
                    // package information.
                    OnFileSelected();
                }
                else if (e.LastIsValid)
                {
                    // Only a change from valid to not valid takes the unselect path; staying
                    // invalid does nothing.
                    OnFileUnselected();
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

        /// <summary>
        /// This only maps the answer already cached by ZipFileFilter to a display status. A path
        /// the filter has not seen yet shows as Normal, which never counts as valid.
        /// </summary>
        private PopupDialogLib.FileCheckStatus CheckFile(string sFullPath, out string sDisplayText, List<string> loggedText)
        {
            PopupDialogLib.ucFileSelector.FilterResponse retVal;
            if (m_lastFilterResponseByFile.ContainsKey(sFullPath))
            {
                retVal = m_lastFilterResponseByFile[sFullPath];
            }
            else
            {
                retVal = PopupDialogLib.ucFileSelector.FilterResponse.Show; // default should be Show. The filter will be consulted to decide.  If the filter returns this value then also it will determine.
            }

            if (retVal == PopupDialogLib.ucFileSelector.FilterResponse.NoTInspex)
            {
                sDisplayText = GetText("@Not an INTELLISPEC System Package");
                return PopupDialogLib.FileCheckStatus.Invalid;
            }
            else if (retVal == PopupDialogLib.ucFileSelector.FilterResponse.NotZip)
            {
                sDisplayText = GetText("@Not a .ZIP Compressed File");
                return PopupDialogLib.FileCheckStatus.Invalid;
            }
            else if (retVal == PopupDialogLib.ucFileSelector.FilterResponse.ShowAs_TInspex)
            {
                sDisplayText = null;
                return PopupDialogLib.FileCheckStatus.Valid;
            }

            // otherwise retVal == ucFileSelector.FilterResponse.Show
            // so do not show a display name / icon.  just show normally since it just won't be valid and so will not proceed to the next step.
            sDisplayText = null;
            return PopupDialogLib.FileCheckStatus.Normal;
        }

        /// <summary>
        /// The result is cached for each path so CheckFile can answer without opening the archive
        /// again. A zip only counts as a system package if it holds "Discovery/Configuration.xml".
        /// </summary>
        private PopupDialogLib.ucFileSelector.FilterResponse ZipFileFilter(string sZipFullPath)
        {
            if (!m_lastFilterResponseByFile.ContainsKey(sZipFullPath))
            {
                // The placeholder is stored first so the path has an entry even if the zip checks
                // below throw.
                m_lastFilterResponseByFile.Add(sZipFullPath, PopupDialogLib.ucFileSelector.FilterResponse.Show); // default should be Show. The filter will be consulted to decide.  If the filter returns this value then also it will determine.
            }

            // A file that is not a zip gets NotZip without being opened as a package.
            if (ZipUnPackager.IsZipFile(sZipFullPath))
            {
                ZipUnPackager zup = new ZipUnPackager();
                // The archive is opened again each time the filter runs for this path.
                if (zup.DoesFileExistInPackage(sZipFullPath, "Discovery/Configuration.xml"))
                {
                    m_lastFilterResponseByFile[sZipFullPath] = PopupDialogLib.ucFileSelector.FilterResponse.ShowAs_TInspex;
                }
                else
                {
                    m_lastFilterResponseByFile[sZipFullPath] = PopupDialogLib.ucFileSelector.FilterResponse.NoTInspex; //Not an INTELLISPEC file
                }
            }
            else
            {
                m_lastFilterResponseByFile[sZipFullPath] = PopupDialogLib.ucFileSelector.FilterResponse.NotZip; //Not a zip file
            }

            return m_lastFilterResponseByFile[sZipFullPath];
        }
        /// <summary>
        /// The label is centred only when there is a message. With NoAction or AllFilesUnpacked it
        /// is hidden.
        /// </summary>
        private void OpenPanelExit()
        {
            Msg msg = GetConsistencyMessage(ConsistencyStatus);
            if (msg != null)
            {
                lblExitInfo.Text = msg.ToTranslatedString();
                // With AutoSize on, Width already reflects the new text; for example, a 300-wide
                // label in a 573-wide panel starts at x = 136.
                int xStart = (lblExitInfo.Parent.Width - lblExitInfo.Width) / 2;
                int yStart = (lblExitInfo.Parent.Height - lblExitInfo.Height) / 2;
                lblExitInfo.Location = new System.Drawing.Point(xStart, yStart);
            }
            switch (ConsistencyStatus)
            {
                case SystemConsistencyStatus.NoAction: lblExitInfo.ForeColor = System.Drawing.Color.Black; break;
                case SystemConsistencyStatus.AllFilesUnpacked: lblExitInfo.ForeColor = System.Drawing.Color.Black; break;
                case SystemConsistencyStatus.SystemFilesDeleted: lblExitInfo.ForeColor = System.Drawing.Color.Red; break;
                // SystemFilesUnpacked and any unlisted status use dark goldenrod.
                default: lblExitInfo.ForeColor = System.Drawing.Color.DarkGoldenrod; break;
            }
            lblExitInfo.Visible = (msg != null);
        }

        /// <summary>
        /// Returns null when the temporary configuration file does not exist, or when reading fails
        /// and the handler does not rethrow. It expects UnzipAllToTempFiles to have run first.
        /// </summary>
        private ConfigFileDisplay.SystemInfo ReadConfigurationInformation(FileLocations fileLocations)
        {
            try
            {
                if (File.Exists(fileLocations.DiscoveryConfigTempFullPath))
                {
                    ConfigFileDisplay cfd = new ConfigFileDisplay();
                    return cfd.ReadSystemConfig(fileLocations.DiscoveryConfigTempFullPath);
                }
            }
            catch (Exception ex)
            {
                // The path is logged before the handler decides whether to rethrow.
                Logging.Log.writeDiagnostic(Msg.L("@File failed: {0}", fileLocations.DiscoveryConfigTempFullPath));
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
            return null;
        }

        /// <summary>
        /// This reads the package notes file. A "TimeStamp = " line at the start of a block sets
        /// dtTimeStamp and throws away every line collected before it, so only text after the last
        /// such stamp remains. If the stamp cannot be parsed, MinValue is used.
        /// </summary>
        private void ReadNotes(FileLocations fileLocations, List<string> lines, out DateTime dtTimeStamp)
        {
            dtTimeStamp = DateTime.MinValue;
            if (!File.Exists(fileLocations.DescriptionTempFullPath))
            {
                return;
            }
            using (StreamReader sr = new StreamReader(fileLocations.DescriptionTempFullPath, System.Text.Encoding.UTF8))
            {
                bool bAtStart = true;
                while (!sr.EndOfStream)
                {
                    string s = sr.ReadLine();
                    // A blank line ends a block, so a timestamp line counts only at the very start
                    // or right after a blank line; the blank itself is kept as an empty entry.
                    if (s.Trim() == "")
                    {
                        bAtStart = true;
                        // Empty entries become spacer rows in the notes table.
                        lines.Add("");
                        continue;
                    }
                    if (bAtStart && s.StartsWith("TimeStamp = "))
                    {
                        string ts = s.Substring("TimeStamp = ".Length);
                        // The timestamp is cut three characters after its second colon, which
                        // keeps the seconds and drops any fractional part. For example,
                        // "12:34:56.789" becomes "12:34:56". With fewer than two colons the whole
                        // text is kept.
                        int colonCount = 0;
                        int cutAt = ts.Length;
                        // The bound stops three characters before the end, so cutAt can never pass
                        // the string's length.
                        for (int p = 0; p < ts.Length - 3; p++)
                        {
                            if (ts[p] == ':')
                            {
                                colonCount++;
                                if (colonCount == 2)
                                {
                                    cutAt = p + 3; // execlude milliseconds;
                                    break;
                                }
                            }
                        }
                        ts = ts.Substring(0, cutAt);
                        if (!Misc.Text.TimeAndDate.tryParseNormal(ts, out dtTimeStamp))
                        {
                            dtTimeStamp = DateTime.MinValue;
                        }
                        // Clearing here drops everything before the stamp, blank entries included.
                        lines.Clear();
                    }
                    else
                    {
                        lines.Add(s);
                    }
                    bAtStart = false;
                }
                // remove the no comment given comment   // it is written by default to checkout Notes
                if (lines.Count >= 1)
                {
                    // Only the first remaining line is checked; when it starts with the
                    // placeholder text the whole notes list is dropped.
                    if (lines[0].StartsWith("(no comment given)"))
                    {
                        lines.Clear();
                    }
                }
            }
            // remove trailing blank lines
            while (lines.Count > 0 && lines[lines.Count - 1].Trim() == "")
            {
                lines.RemoveAt(lines.Count - 1);
            }
        }

        /// <summary>
        /// Builds the table shown in the info box and in the larger dialog: creation time, notes,
        /// then a separator and the system summary. When none of the three parts exists it returns
        /// SpacingMsg.Empty.
        /// </summary>
        private Selmerix.Localization.IMsg GetSystemInformationTableMsg(bool forMessageBox)
        {
            Selmerix.Localization.IMsg msg = SpacingMsg.Empty;

            Selmerix.Localization.TableMsg table = new Selmerix.Localization.TableMsg("main");
            bool bAny = false;
                
                DateTime dtPackageCreation = GetPackageCreationTime();
                // MinValue here means neither a notes stamp nor a file time was available, and the
                // row is left out.
                if (dtPackageCreation != DateTime.MinValue)
                {
                    table.AddRemainingRow(Msg.F(Str.Package_created_R0.SupportPackage, Formatted.TimeStamp(dtPackageCreation, "f")));
                    bAny = true;
                }
                if (m_msgLastReadNotes != null)
                {
                    table.AddRemainingRow(m_msgLastReadNotes);
                    bAny = true;
                }
                if (m_msgLastReadSystemInfo != null)
                {
                    // The separator goes in only when a row precedes it, so a summary on its own
                    // starts at the top.
                    if (bAny)
                    {
                        table.AddRowSpacer(1);
                        table.AddRow(LineSeparatorMsg.FullWidth);
                    }
                    table.AddRemainingRow(m_msgLastReadSystemInfo);
                    bAny = true;
                }
            if (bAny)
            {
                table.Complete();
                msg = table;
            }
            return msg;
        }

        /// <summary>
        /// This unpacks the package's description and configuration to temporary files to fill the
        /// information table. The unpack target is set only when the configuration could be read.
        /// Any error is traced and swallowed, which leaves the table showing whatever was built so
        /// far.
        /// </summary>
        private void DisplayFileInformation(string filespec)
        {
            try
            {
                // Both messages are cleared first so no notes or summary from an earlier package
                // reach the table built below.
                m_msgLastReadSystemInfo = null;
                m_msgLastReadNotes = null;
                if (File.Exists(filespec))
                {
                    FileLocations fileLocations = new FileLocations(filespec);
                    // ReadNotes and ReadConfigurationInformation below read only these temporary
                    // copies, through the paths held by fileLocations.
                    fileLocations.UnzipAllToTempFiles(new ZipUnPackager());
                    List<string> lstNotes = new List<string>();

                    //read info from config
                    ReadNotes(fileLocations, lstNotes, out m_dtLastReadTimeStamp);
                    if (lstNotes.Count > 0)
                    {
                        MsgAppearance appearance = new MsgAppearance();
                        appearance.FontStyle = System.Drawing.FontStyle.Italic;
                        m_msgLastReadNotes = new TableMsg("notes");
                        int width = ucTableTextZipInfo.Width - ucTableTextZipInfo.Margin.Left - ucTableTextZipInfo.Margin.Right; // no border
                        // The notes wrap width is given in em units of the control font. For
                        // example, 545 pixels at a 12-point font gives about 45 em.
                        float maxWidth_em = width / Font.Size;
                        foreach (string line_ in lstNotes)
                        {
                            if (line_ == "")
                            {
                                // Each empty entry becomes a one-row spacer.
                                m_msgLastReadNotes.AddRowSpacer(1);
                            }
                            else
                            {
                                m_msgLastReadNotes.Add(Msg.F(Str.R0.Dflt, (Literal)line_), maxWidth_em, appearance);
                            }
                            // Every note line takes a row of its own.
                            m_msgLastReadNotes.NextRow();
                        }
                        m_msgLastReadNotes.Complete();
                    }

                    ConfigFileDisplay.SystemInfo info = ReadConfigurationInformation(fileLocations);
                    if (info != null)
                    {
                        m_msgLastReadSystemInfo = ConfigFileDisplay.FormatInfo(info);
                        // GetRootFoldersInZip later opens this path, so DetermineProcessing works
                        // on the last package whose configuration could be read.
                        m_zipFileToUnpack = filespec;
                    }
                }
                if (m_msgLastReadSystemInfo != null)
                {
                    // clickable
                    ucTableTextZipInfo.Cursor = Misc.GUI.PCursors.Clickable();
                }
                else
                {
                    ucTableTextZipInfo.Cursor = Misc.GUI.PCursors.Default();
                }
                ucTableTextZipInfo.SetMsg(GetSystemInformationTableMsg(false));
            }
            catch (Exception ex)
            {
                TraceLine("DisplayFileInformation error: " + ex.Message);
            }
        }

        private void Event_ucTableTextZipInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // The larger view opens only when a system summary exists, matching the clickable
                // cursor.
                if (m_msgLastReadSystemInfo != null)
                {
                    Selmerix.Localization.IMsg table = GetSystemInformationTableMsg(true);
                    // The dialog may use up to 85 percent of the screen width and its full height;
                    // on a 1920-pixel-wide screen that is 1632 pixels.
                    PopupDialogLib.PMessageBoxV2.Show(new PopupDialogLib.PMessageBoxV2.Settings(table, Msg.F(Str.Support_Package_Details.Dflt))
                    {
                        _MaximumWidth = (int)(Screens.SystemScreen.GetSystemScreen().Bounds.Width * 0.85),
                        _MaximumHeight = Screens.SystemScreen.GetSystemScreen().Bounds.Height,
                    });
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
        /// <summary>
        /// This adds a path only when no entry matches it, ignoring case and outer spaces. It
        /// returns whether the path was added.
        /// </summary>
        private static bool JoinFileName(List<string> items, string itemToJoin)
        {
            // The loop keeps going after a match, but one match is enough to refuse the add.
            bool alreadyHave = false;
            foreach (string item in items)
            {
                // For example, with "C:\Pkg\Main.zip" in the list, " c:\pkg\main.zip" matches
                // after trimming and lower-casing, so nothing is added and false comes back, which
                // keeps the caller from adding a content type.
                if (item.Trim().ToLowerInvariant() == itemToJoin.Trim().ToLowerInvariant())
                {
                    alreadyHave = true;
                }
            }
            if (!alreadyHave)
            {
                items.Add(itemToJoin);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This is called from the extractor on the worker thread. Setting e.Cancel from the shared
        /// flag is how a click on the Cancel button reaches a running extraction.
        /// </summary>
        private void Event_ReportProgress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reports only while a progress session is open, so calls outside UnpackThread's
            // sessions leave the bar alone.
            if (Selmerix.Controls.ProgressBarManager._IsAnyTaskAlive)
            {
                Selmerix.Controls.ProgressBarManager.Report();
            }
            e.Cancel = m_cancelRequested;
        }

        /// <summary>
        /// This runs on the "Unpacking" worker thread. It deletes first, then extracts each archive
        /// in the order found. Every UI update goes through BeginInvoke or the marshalling setters.
        /// Cancellation is polled through ReportProgress and again between archives.
        /// </summary>
        private void UnpackThread()
        {
            try
            {
                // A new unpacker per run; its ReportProgress event is how cancellation reaches the
                // extraction.
                ZipUnPackager zup = new ZipUnPackager();
                zup.ReportProgress += this.Event_ReportProgress;


                TraceLine("RemoveFolders() ...");
                // The marshalled setter lets this text appear while the thread deletes folders.
                SetProgressText(Msg.F(Str.Removing_old_data_.Progress), System.Drawing.Color.Black, true);
                // Deletion finishes before any archive is read or extracted.
                RemoveFolders();

                TraceLine("Starting unzip");
                SetProgressText(Msg.F(Str.Unpacking_.Zip), System.Drawing.Color.Black, true);
                // The copy holds the shared Info objects, so statuses set below also appear in the
                // copies UpdateUnpackDGVDisplay reads.
                List<ZipFiles.Info> filesInfo = m_zipFiles.GetUnpackInfos();

                foreach (ZipFiles.Info info in filesInfo)
                {
                    string zipFile = info.ZipFile;
                    TraceLine("Unpacking {0}", zipFile);

                    // The restore list is read again for each archive. It is only applied to the
                    // main zip, whose extraction is limited to restorable root folders. The other
                    // archives are extracted whole.
                    List<string> foldersToRestore = m_deleteRestoreLogic.GetFoldersToRestore();
                    int count = info.Count;
                    m_zipFiles.SetFileCount(zipFile, count);
                    if (!IsDisposed)
                    {
                        // The IsDisposed checks avoid calling BeginInvoke on a disposed control
                        // while the thread outlives the panel. A disposal that races in between
                        // these checks can still let one call through.
                        BeginInvoke(new Action(UpdateUnpackDGVDisplay));
                    }
                    // One session is opened per archive, sized to that archive's counted entries.
                    using (Selmerix.Controls.ProgressBarManager.OpenThreadedSession(panelProgressBar, Selmerix.Controls.ProgressBarDisplayMode.MainTask, Selmerix.Controls.ProgressBarCaller.RestoreSupportPackag, count))
                    {
                        // Status moves from Pending to Unpacking and then to Unpacked or
                        // Cancelled, and the grid is refreshed after each change.
                        m_zipFiles.SetStatus(zipFile, FileUnpackStatus.Unpacking);
                        if (!IsDisposed)
                        {
                            BeginInvoke(new Action(UpdateUnpackDGVDisplay));
                        }
                        // Leftover temporary files from an earlier interrupted extraction are
                        // removed before the archive is extracted.
                        zup.RemoveLeftOverZipTempFiles(zipFile, GUIElementsLib.ProjectFileLocations.BuildBasePath());
                        if (zipFile == m_zipFiles.MainZipFile)
                        {
                            // Only the main archive receives the restore folder list copied at the
                            // top of this iteration.
                            zup.UnZipFolders(zipFile, GUIElementsLib.ProjectFileLocations.BuildBasePath(), foldersToRestore, true);
                        }
                        else
                        {
                            zup.UnZipEntirePackage(zipFile, GUIElementsLib.ProjectFileLocations.BuildBasePath());
                        }
                        // An archive that did not finish is marked Cancelled, whatever the reason.
                        // Only a completed main archive changes the consistency status.
                        if (zup.LastExtractAllCompleted)
                        {
                            m_zipFiles.SetStatus(zipFile, FileUnpackStatus.Unpacked);
                            if (info.Content == ContentType.Main)
                            {
                                // Written from this worker thread; the UI thread reads it when the
                                // exit step opens.
                                ConsistencyStatus = SystemConsistencyStatus.SystemFilesUnpacked;
                            }
                        }
                        else
                        {
                            m_zipFiles.SetStatus(zipFile, FileUnpackStatus.Cancelled);
                        }
                        if (!IsDisposed)
                        {
                            BeginInvoke(new Action(UpdateUnpackDGVDisplay));
                        }
                    }
                    // Cancellation is checked only after the current archive's session closes, so
                    // the archive being extracted still reports its own result first.
                    if (m_cancelRequested)
                    {
                        break;
                    }
                }
                zup.ReportProgress -= Event_ReportProgress;


                // EndUnpack is posted even after a cancel, so the button and events always reset.
                // If an exception escapes and is swallowed, EndUnpack never runs and
                // m_threadUnpack stays set.
                if (!IsDisposed)
                {
                    BeginInvoke(new Action(EndUnpack));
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

        /// <summary>
        /// Asked before every run, including a rerun after a cancel.
        /// </summary>
        private bool ConfirmUnpack()
        {

            RecursiveMsgList msgList = new RecursiveMsgList();
            msgList.Add(Msg.S(Str.This_operation_will_delete_existing_files_and_can_t_be_undone_.Dflt));
            msgList.Add(SpacingMsg.NewLine);
            msgList.Add(SpacingMsg.NewLine);
            msgList.Add(Msg.S(Str.Do_you_wish_to_continue_.Dflt));
            DialogResult result = PopupDialogLib.PMessageBox.Show(msgList, Msg.F_Caps(Str.Confirm_Delete_All.Dflt), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            return (result == DialogResult.Yes || result == DialogResult.OK);
        }
        /// <summary>
        /// The timestamp from the notes file is used first. If there is none, the main zip's file
        /// creation time is used instead. This needs m_zipFiles to be set.
        /// </summary>
        private DateTime GetPackageCreationTime()
        {
            DateTime dtPackageCreation = m_dtLastReadTimeStamp;
            if (dtPackageCreation == DateTime.MinValue)
            {
                try
                {
                    // For a file that does not exist, File.GetCreationTime returns a constant
                    // placeholder time rather than throwing, and that time is not MinValue.
                    dtPackageCreation = File.GetCreationTime(m_zipFiles.MainZipFile);
                }
                catch (Exception ex)
                {
                    if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    {
                        throw;
                    }
                }
            }
            return dtPackageCreation;
        }

        /// <summary>
        /// Order matters here. BeginRestore records the full set of content types before anything
        /// is deleted, so an interrupted restore can be seen later. The button turns into Cancel
        /// while the thread runs, which Event_btnUnpack_Click relies on through m_threadUnpack
        /// being non-null.
        /// </summary>
        private void StartUnpack()
        {
            if (m_zipFiles != null)
            {
                // Raised first so the host can react before anything is recorded or deleted.
                OnUnzipProcessStarted();

                DateTime dtPackageCreation = GetPackageCreationTime();

                // The package time passed here is the same one shown in the info table.
                SystemRestoreStateTracker.BeginRestore(m_zipFiles.GetContentTypes(), m_zipFiles.MainZipFile, dtPackageCreation);

                // The button keeps its Enabled state and only changes caption; EndUnpack sets the
                // caption back.
                btnUnpack.Text = GetText("@Cancel");

                m_cancelRequested = false;
                // The thread posts back through this control (its panels show in the wizard): it
                // needs a window of its own for InvokeRequired to tell threads apart under Mono.
                if (!IsHandleCreated)
                    CreateHandle();
                m_threadUnpack = new Thread(UnpackThread);
                m_threadUnpack.Name = "Unpacking";
                // The thread is a foreground thread by default, so the process waits for it unless
                // Cleanup shuts it down.
                m_threadUnpack.Start();
            }
        }

        /// <summary>
        /// This runs on the UI thread through BeginInvoke. On a cancel the button stays enabled so
        /// the user can run it again. On completion it is disabled and CompletedOnce stops
        /// OpenPanelUnpack from enabling it again. EndRestore receives only the content types that
        /// reached Unpacked.
        /// </summary>
        private void EndUnpack()
        {
            // Cleared first so a click from here on starts a new run instead of requesting a
            // cancel.
            m_threadUnpack = null;
            TraceLine("Done unzip");
            if (m_cancelRequested)
            {
                SetProgressText(Msg.F(Str.Unpacking_Cancelled.Zip), System.Drawing.Color.Red, true);
                btnUnpack.Enabled = true;
            }
            else
            {
                SetProgressText(Msg.F(Str.Unpacking_Complete.Zip), System.Drawing.Color.Blue, true);
                btnUnpack.Enabled = false;
                ConsistencyStatus = SystemConsistencyStatus.AllFilesUnpacked;
                // CompletedOnce belongs to this ZipFiles instance, so choosing a different package
                // brings back an enabled button.
                m_zipFiles.CompletedOnce = true;
            }
            btnUnpack.Text = GetText("@Unpack Zip Files");
            OnUnzipProcessComplete();
            // Called after UnzipComplete has been raised, with only the types whose archives
            // reached Unpacked.
            SystemRestoreStateTracker.EndRestore(m_zipFiles.GetCompletedContentTypes());
        }


        /// <summary>
        /// The check mark marks entries that will be extracted. For the main zip only the restore
        /// folders count. Every entry of any other archive is extracted.
        /// </summary>
        private void ShowZipFileDetails(string sZipFullPath, ContentType content)
        {
            // True when the clicked archive is the main archive, the only one whose entries are
            // filtered by the restore folders.
            bool restoreClass = Misc.File.Path.PathsEqual(sZipFullPath, m_zipFiles.MainZipFile);
            
                ZipUnPackager zup = new ZipUnPackager();
                // The whole catalog is listed, one row per entry.
                List<BasicFileInfo> catalog = zup.GetCatalog(sZipFullPath);
                TableMsg table = new TableMsg("main");
                // The header rows give the file name, a spacer, the folder, a spacer and a legend
                // line explaining the mark.
                table.AddRow(Msg.F(Str.File_Name.Dflt));
                table.AddRow(Msg.L(Path.GetFileName(sZipFullPath)));
                table.AddRowSpacer(1);
                table.AddRow(Msg.F(Str.Directory_Name.FileSystem));
                table.AddRow(Msg.F(Str.R0.Dflt, (Name)Path.GetDirectoryName(sZipFullPath)));
                table.AddRowSpacer(1);
                Literal checkChar = (Literal)char.ConvertFromUtf32(10003);
                table.AddRow(Msg.F(Str.Extracting_to_R0_eq_will_be_restored_.Zip, checkChar));
                List<string> foldersToRestore = m_deleteRestoreLogic.GetFoldersToRestore();
                Msg blank = Msg.F_Empty();
                Msg check = Msg.L((string)checkChar);

                MsgAppearance grayAppearance = new MsgAppearance() { Color = System.Drawing.Color.Gray };
                foreach (BasicFileInfo info in catalog)
                {
                    string file = info.FileName;

                    // The displayed path is where the entry lands under the base path, with
                    // forward slashes from the zip turned into backslashes.
                    string localPath = Path.Combine(GUIElementsLib.ProjectFileLocations.BuildBasePath(), file);
                    localPath = localPath.Replace('/', '\\');
                    bool willBeRestored = restoreClass 
                        ? DeleteRestoreLogic.IsInRestoredSet(foldersToRestore, file) 
                        : true;
                    Msg msg = Msg.L(localPath);
                    if (willBeRestored)
                    {
                        table.Add(check);
                        table.AddColumnSpacer(1);
                        // The checked branch ends its row with AddRemainingRow and the unchecked
                        // branch with an explicit NextRow, so each entry takes one row.
                        table.AddRemainingRow(msg);
                    }
                    else
                    {
                        table.Add(blank);
                        table.AddColumnSpacer(1);
                        table.Add(msg, grayAppearance);
                        table.NextRow();
                    }
                }

                // The caption names the content type's display name.
                PopupDialogLib.PMessageBoxV2.Settings settings
                    = new PopupDialogLib.PMessageBoxV2.Settings(table, Msg.F(Str.Zip_File_Contents.Dflt), Msg.F_Caps(Str.R0.Dflt, Misc.Enumerations.EnumGUITools.GetDisplayName(content)));
                PopupDialogLib.PMessageBoxV2.Show(settings);
        }

        private void Event_dgvUnpackedFiles_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                // A click on the header row reports index -1 and is ignored.
                if (e.RowIndex >= 0 && e.RowIndex < dgvUnpackedFiles.Rows.Count)
                {
                    UnpackedFilesRow row = dgvUnpackedFiles.Rows[e.RowIndex].DataBoundItem as UnpackedFilesRow;

                    if (m_zipFiles != null)
                    {
                        // ZipName is the bare file name, so GetFullPath maps it back to the first
                        // archive with that name.
                        string path = m_zipFiles.GetFullPath(row.ZipName);
                        if (path != null)
                        {
                            ShowZipFileDetails(path, row.Content);
                        }
                    }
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

        /// <summary>
        /// One button does two jobs. While a thread exists, a click only requests cancellation.
        /// Otherwise it asks for confirmation and starts the unpack.
        /// </summary>
        private void Event_btnUnpack_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_threadUnpack != null)
                {
                    // The worker sees the flag at its next progress report and stops after the
                    // current archive; the button stays in its Cancel role until EndUnpack runs.
                    m_cancelRequested = true;
                }
                else if (ConfirmUnpack())
                {
                    m_cancelRequested = false;
                    StartUnpack();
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

        /// <summary>
        /// This deletes sFolderToDeleteFullPath except for any protected image sub-folder. The path
        /// must start with the base path, because the relative name is cut off by length. Failures
        /// are collected in deleteFailInfos and are not thrown.
        /// </summary>
        private void RemoveFolderExceptSubdirectories(string sFolderToDeleteFullPath, List<string> sDirsNotToDelete, DeleteFailInfos deleteFailInfos)
        {
            // Cutting by the base path's length gives the same form of relative path that the
            // NoDeleteSubFolders entries were stored in, so the protection checks compare like
            // with like.
            string relativeFolder = sFolderToDeleteFullPath.Substring(GUIElementsLib.ProjectFileLocations.BuildBasePath().Length);
            // A protected folder is skipped together with everything under it.
            if (m_deleteRestoreLogic.IsSubFolderNotToDelete(relativeFolder))
            {
                return;
            }
            // A folder that is already gone needs nothing.
            if (!Directory.Exists(sFolderToDeleteFullPath))
            {
                return;
            }

            // This branch never removes the folder itself, only its files and the unprotected
            // sub-folders reached by recursion. That keeps the path to the protected folder
            // intact.
            if (m_deleteRestoreLogic.HasSubFolderNotToDelete(relativeFolder))
            {
                // delete the files here, then descend into the sub folders
                string[] files = Directory.GetFiles(sFolderToDeleteFullPath, "*.*", SearchOption.TopDirectoryOnly);
                // Each file has two guards: the inner catch records a failed delete, the outer one
                // a failed attribute change.
                foreach (string file in files)
                {
                    try
                    {
                        FileInfo fi = new FileInfo(file);
                        // The read-only flag is cleared first because FileInfo.Delete fails on
                        // read-only files. An attribute failure is recorded and the file is not
                        // tried further.
                        fi.Attributes &= ~FileAttributes.ReadOnly;
                        try
                        {
                            fi.Delete();
                        }
                        catch (Exception ex)
                        {
                            deleteFailInfos.RecordFailDeleteFile(file, ex.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        deleteFailInfos.RecordFailAttributeFile(file, ex.Message);
                    }
                }
                string[] subDirs = Directory.GetDirectories(sFolderToDeleteFullPath, "*.*", SearchOption.TopDirectoryOnly);
                foreach (string subDir in subDirs)
                {
                    // Each sub-folder is checked again, so the protected folder is skipped and a
                    // sibling with no protected folder inside is removed whole.
                    RemoveFolderExceptSubdirectories(subDir, sDirsNotToDelete, deleteFailInfos);
                }
                return;
            }

            // In the plain case, read-only is cleared on every file and directory in the tree
            // before the recursive Directory.Delete, since a single read-only item makes the whole
            // delete fail.
            string[] allFiles = Directory.GetFiles(sFolderToDeleteFullPath, "*.*", SearchOption.AllDirectories);
            foreach (string file in allFiles)
            {
                try
                {
                    FileInfo fi = new FileInfo(file);
                    fi.Attributes &= ~FileAttributes.ReadOnly;
                }
                catch (Exception ex)
                {
                    deleteFailInfos.RecordFailAttributeFile(file, ex.Message);
                }
            }
            string[] allDirs = Directory.GetDirectories(sFolderToDeleteFullPath, "*.*", SearchOption.AllDirectories);
            foreach (string dir in allDirs)
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(dir);
                    di.Attributes &= ~FileAttributes.ReadOnly;
                }
                catch (Exception ex)
                {
                    deleteFailInfos.RecordFailAttributeDirectory(dir, ex.Message);
                }
            }
            try
            {
                DirectoryInfo di = new DirectoryInfo(sFolderToDeleteFullPath);
                di.Attributes &= ~FileAttributes.ReadOnly;
            }
            catch (Exception ex)
            {
                deleteFailInfos.RecordFailAttributeDirectory(sFolderToDeleteFullPath, ex.Message);
            }

            // second attempt after a short wait
            for (int attempt = 0; attempt < 2; attempt++)
            {
                try
                {
                    Directory.Delete(sFolderToDeleteFullPath, true);
                    break;
                }
                catch (Exception ex)
                {
                    if (attempt == 0)
                    {
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        deleteFailInfos.RecordFailDeleteDirectory(sFolderToDeleteFullPath, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// This runs on the unpack thread before any extraction. Errors are traced and swallowed,
        /// so unpacking goes ahead even if deletion threw partway through.
        /// </summary>
        private void RemoveFolders()
        {
            try
            {
                // The list comes from DetermineProcessing, which ran for the main archive when the
                // unpack step opened.
                List<string> foldersToDelete = m_deleteRestoreLogic.GetFoldersToDelete();
                foreach (string folder in foldersToDelete)
                {
                    string basePath = GUIElementsLib.ProjectFileLocations.BuildBasePath();
                    string folderFullPath = Path.Combine(basePath, folder);
                    // Any folder whose combined path leaves the base folder, for example one
                    // holding "..", is skipped. That keeps deletion confined to the base folder.
                    if (!IsInsideFolder(folderFullPath, basePath))
                    {
                        TraceLine("RemoveFolders skipped: " + folder);
                        continue;
                    }
                    List<string> subFoldersNotToDelete = m_deleteRestoreLogic.GetSubFoldersNotToDelete(folder);
                    // The status is set before the first delete starts, so any interruption from
                    // here on leaves the system marked as having files deleted. A successful
                    // unpack of the main zip later raises it to SystemFilesUnpacked.
                    ConsistencyStatus = SystemConsistencyStatus.SystemFilesDeleted;
                    DeleteFailInfos deleteFailInfos = new DeleteFailInfos();
                    RemoveFolderExceptSubdirectories(folderFullPath, subFoldersNotToDelete, deleteFailInfos);
                    // Failures are reported separately for each top-level folder, each with its
                    // own retry and possible dialog.
                    deleteFailInfos.LogAndShowFailures();
                }
            }
            catch (Exception ex)
            {
                TraceLine("RemoveFolders error: " + ex.Message);
            }
        }

        /// <summary>
        /// This checks by ordinal, case-insensitive prefix after full normalization. A trailing
        /// separator is added to the base path so that "C:\Base2" is not treated as inside
        /// "C:\Base". The base folder itself is also not inside, because it loses the separator
        /// when trimmed. An empty base means the current directory. Any path error counts as
        /// outside.
        /// </summary>
        private static bool IsInsideFolder(string sPath, string sBaseFolder)
        {
            try
            {
                // Both separator kinds are trimmed, so a path ending in either compares the same.
                char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
                // For example, base "C:\Base" and path "C:\Base\..\Other" become "C:\Base\" and
                // "C:\Other", so the path is outside, while "C:\Base\Data" is inside.
                string fullPath = Path.GetFullPath(sPath).TrimEnd(separators);
                string baseFullPath = Path.GetFullPath(string.IsNullOrEmpty(sBaseFolder) ? "." : sBaseFolder).TrimEnd(separators) + Path.DirectorySeparatorChar;
                return fullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void OnRestart(RestartTarget target)
        {
            // Raised synchronously from the button handler on the UI thread; with no subscriber
            // the click does nothing.
            if (Restart != null)
            {
                Restart(this, new RestartEventArgs(target));
            }
        }

        private void OnCreateSupportPackage()
        {
            if (CreateSupportPackageSelected != null)
            {
                CreateSupportPackageSelected(this, EventArgs.Empty);
            }
        }

        private void Event_ucTableTextZipInfo_EnabledChanged(object sender, EventArgs e)
        {
            // The cursor follows Enabled here; because OnFileSelected sets Enabled after
            // DisplayFileInformation chose a cursor, this handler decides the cursor whenever
            // Enabled actually changes.
            ucTableTextZipInfo.Cursor = ucTableTextZipInfo.Enabled ? Misc.GUI.PCursors.Clickable() : Misc.GUI.PCursors.Default();
        }

        /// <summary>
        /// A new ZipFiles is made only when the main path changes. Selecting the same package again
        /// keeps its unpack progress and its InitializedOnce state.
        /// </summary>
        private void OnFileSelected()
        {
            // The selector's current full path; this method runs only while the selector reports
            // valid.
            string selectedFile = m_folderAndFileSelector._SelectedFileFullPath;
            if (m_zipFiles == null || !Misc.File.Path.PathsEqual(selectedFile, m_zipFiles.MainZipFile))
            {
                m_zipFiles = new ZipFiles(selectedFile);
            }
            m_msgLastReadSystemInfo = null;
            m_msgLastReadNotes = null;
            if (m_zipFiles != null)
            {
                DisplayFileInformation(m_zipFiles.MainZipFile);
            }
            // The caption is always enabled here, but its text shows only when a summary was read.
            lblCaptZipFileInfo.Enabled = true;
            lblCaptZipFileInfo._ShowText = (m_msgLastReadSystemInfo != null) ? PopupDialogLib.ShowMode.WhenEnabled : PopupDialogLib.ShowMode.Never;
            ucTableTextZipInfo.ForeColor = System.Drawing.Color.Black;
            // A change in Enabled triggers Event_ucTableTextZipInfo_EnabledChanged, which sets the
            // cursor.
            ucTableTextZipInfo.Enabled = (m_msgLastReadSystemInfo != null);
            if (FileSelected != null)
            {
                FileSelected(this, EventArgs.Empty);
            }
        }

        private void OnFileUnselected()
        {
            // m_zipFiles is left as it is, so picking the same package again keeps its unpack
            // state.
            ucTableTextZipInfo.SetMsg(null);
            lblCaptZipFileInfo.Enabled = false;
            lblCaptZipFileInfo._ShowText = PopupDialogLib.ShowMode.Never;
            ucTableTextZipInfo.Enabled = false;
            ucTableTextZipInfo.ForeColor = System.Drawing.Color.Gray;
            ucTableTextZipInfo.Cursor = Misc.GUI.PCursors.Default();
            if (FileUnselected != null)
            {
                FileUnselected(this, EventArgs.Empty);
            }
        }

        private void OnUnzipProcessStarted()
        {
            if (UnzipStarted != null)
            {
                UnzipStarted(this, EventArgs.Empty);
            }
        }

        private void OnUnzipProcessComplete()
        {
            if (UnzipComplete != null)
            {
                UnzipComplete(this, EventArgs.Empty);
            }
        }

        private void OnApplicationWasStopped()
        {
            if (ApplicationStopped != null)
            {
                ApplicationStopped(this, EventArgs.Empty);
            }
        }

        private void Event_btnStartDiscovery_Click(object sender, EventArgs e)
        {
            try
            {
                OnRestart(RestartTarget.Discovery);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        private void Event_btnStartIntellispec_Click(object sender, EventArgs e)
        {
            try
            {
                OnRestart(RestartTarget.Intellispec);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        public void ShowIntellspecStillRunningText()
        {
            try
            {
                // The process list is not used here; only the yes or no answer picks the text.
                System.Diagnostics.Process[] processes;
                bool anyRunning = ProcessKillTool.ProcessKiller.CheckForAnyProcessesRunning(out processes);
                lblProcessStatus.Text = anyRunning
                    ? GetText("@A process that is part of INTELLISPEC is still running.")
                    : GetText("@All processes that are part of INTELLISPEC have exited.");
            }
            catch (Exception ex)
            {
                // Errors only reach the trace; the label keeps its previous text.
                TraceLine("SetProcessText error: " + ex.Message);
            }
        }

        public bool AnySeries5ProcessesAreRunning(out System.Diagnostics.Process[] processes)
        {
            // Same check as ShowIntellspecStillRunningText, but the processes found are returned
            // and the answer is traced.
            bool processRunning = ProcessKillTool.ProcessKiller.CheckForAnyProcessesRunning(out processes);
            TraceLine("ucRestor.AnySeries5ProcessesAreRunning processRunning = {0}", processRunning);
            return processRunning;
        }

        /// <summary>
        /// This returns the matching processes so the caller can kill them.
        /// </summary>
        public bool DiscoveryIsRunning(out System.Diagnostics.Process[] processes)
        {
            string processName = "System_Overview";
            // The literal process name is looked up as given.
            processes = Misc.UtilityClasses.ProcessUtility.GetProcessesByName(processName);
            bool processRunning = processes.Length > 0;
            TraceLine("ucRestor.DiscoveryIsRunning processRunning = {0}", processRunning);
            return processRunning;
        }

        /// <summary>
        /// Discovery processes are killed directly. The other processes are left to the kill tool.
        /// The 250 ms pause gives them time to exit before the status text is checked again.
        /// </summary>
        private void Event_btnStopApplication_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process[] processes = null;
                DiscoveryIsRunning(out processes);
                if (processes.Length > 0)
                {
                    // If one Kill throws, the remaining processes are not tried and the outer
                    // handler only traces the error.
                    for (int index = 0; index < processes.Length; index++)
                    {
                        processes[index].Kill();
                    }
                }
                if (AnySeries5ProcessesAreRunning(out processes))
                {
                    // The kill tool ends the remaining processes itself; the array found above is
                    // not passed to it.
                    ProcessKillTool.ProcessKiller.EnsureNoSeriesVProcessesAlive();
                }
                Thread.Sleep(250);
                // The status label is refreshed and the host told even if some processes are still
                // running.
                ShowIntellspecStillRunningText();
                OnApplicationWasStopped();
                Refresh();
            }
            catch (Exception ex)
            {
                TraceLine("Event_btnStopApplication_Click error: " + ex.Message);
            }
        }

        private void Event_btnCreateSupportPackage_Click(object sender, EventArgs e)
        {
            // Only forwards to the host, which decides how to create the package.
            OnCreateSupportPackage();
        }

        /// <summary>
        /// This sizes the grid to its content and centres it. The last string column shrinks by any
        /// overflow. For example, if columns total 600 and 530 is available, that column loses 70,
        /// unless that would leave it at zero or less. The grid height is then cut so the table
        /// fits its parent.
        /// </summary>
        private void InitializeUnpackDGVDisplay()
        {
            // Layout is suspended while rows, columns and sizes change, then resumed once the grid
            // size is known.
            tlDGVUnpack.SuspendLayout();
            // The progress bar is undocked while the table is measured, then docked to the top
            // again, so its width does not affect the auto-sized table.
            panelProgressBar.Dock = DockStyle.None;

            m_bsUnpackedFilesRows.SuspendBinding();
            // Rows are rebuilt from scratch each time this runs.
            m_unpackedFilesRows.Clear();
            foreach (ZipFiles.Info info in m_zipFiles.GetUnpackInfos())
            {
                UnpackedFilesRow row = new UnpackedFilesRow();
                row.FileUnpackStatus = info.Status;
                row.ZipName = Path.GetFileName(info.ZipFile);
                row.Files = 0;
                row.Content = info.Content;
                m_unpackedFilesRows.Add(row);
            }
            m_bsUnpackedFilesRows.DataSource = m_unpackedFilesRows;
            m_bsUnpackedFilesRows.ResumeBinding();
            // Binding through the BindingSource makes the grid generate one column per browsable
            // property of UnpackedFilesRow.
            dgvUnpackedFiles.DataSource = m_bsUnpackedFilesRows;
            // Each column is headed by its LocalizedDisplayName's text (the attribute's DisplayName is the marked "$$@Status$$").
            foreach (DataGridViewColumn column in dgvUnpackedFiles.Columns)
                column.HeaderText = ((Misc.Attributes.LocalizedDisplayNameAttribute)System.ComponentModel.TypeDescriptor.GetProperties(typeof(UnpackedFilesRow))[column.DataPropertyName].Attributes[typeof(Misc.Attributes.LocalizedDisplayNameAttribute)])._MsgInfo.GetDisplayString();
            // Columns are first sized to fit their cells and headers; their widths are then added
            // up.
            dgvUnpackedFiles.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            // total column width, and the last text column which may be shrunk
            int totalWidth = 0;
            int stringColumnIndex = -1;
            for (int index = 0; index < dgvUnpackedFiles.Columns.Count; index++)
            {
                DataGridViewColumn column = dgvUnpackedFiles.Columns[index];
                totalWidth += column.Width;
                // ValueType is compared exactly with typeof(string), so enum and integer columns
                // never qualify.
                if (column.ValueType == typeof(string))
                {
                    stringColumnIndex = index;
                }
            }

            int horzPadding = tlDGVUnpack.Parent.Padding.Left + tlDGVUnpack.Margin.Left + tlDGVUnpack.Margin.Right + tlDGVUnpack.Parent.Padding.Right;
            // The fixed 20-pixel allowances leave room for a scroll bar and for the row borders.
            int scrollBarAllowance = 20;
            // For example, a 573-wide parent with no padding and the table's 17-pixel margins
            // leaves 573 - 34 - 20 = 519 pixels.
            int availableWidth = tlDGVUnpack.Parent.Width - horzPadding - scrollBarAllowance;
            int excessWidth = totalWidth - availableWidth;
            if (excessWidth > 0 && stringColumnIndex >= 0)
            {
                DataGridViewColumn column = dgvUnpackedFiles.Columns[stringColumnIndex];
                int newWidth = column.Width - excessWidth;
                if (newWidth > 0)
                {
                    column.Width = newWidth;
                    totalWidth -= excessWidth;
                }
            }

            int vertAllowance = 20;
            // For example, a 30-pixel header and three 40-pixel rows give 150, and the grid is
            // made 170 high with the allowance.
            int totalHeight = dgvUnpackedFiles.ColumnHeadersHeight;
            for (int index = 0; index < dgvUnpackedFiles.Rows.Count; index++)
            {
                totalHeight += dgvUnpackedFiles.Rows[index].Height;
            }

            int vertPadding = tlDGVUnpack.Parent.Margin.Top + tlDGVUnpack.Margin.Top + tlDGVUnpack.Margin.Bottom + tlDGVUnpack.Parent.Margin.Bottom;
            int availableHeight = tlDGVUnpack.Parent.Height - vertPadding - vertAllowance;
            dgvUnpackedFiles.Size = new System.Drawing.Size(totalWidth + scrollBarAllowance, totalHeight + vertAllowance);
            tlDGVUnpack.PerformLayout();
            tlDGVUnpack.ResumeLayout();

            // Measured after the layout pass, so the table's auto size includes the button, label
            // and progress rows below the grid.
            int excessHeight = tlDGVUnpack.Height - availableHeight;
            if (excessHeight > 0)
            {
                tlDGVUnpack.SuspendLayout();
                // Only the grid shrinks; the rows below it keep their size.
                dgvUnpackedFiles.Height -= excessHeight;
                tlDGVUnpack.PerformLayout();
                tlDGVUnpack.ResumeLayout();
            }

            // center the table in its parent
            int tableWidth = tlDGVUnpack.Width;
            int tableHeight = tlDGVUnpack.Height;
            // For example, a 550-wide table in a 573-wide parent starts at x = 11.
            int xStart = (tlDGVUnpack.Parent.Width - tableWidth) / 2;
            int yStart = (tlDGVUnpack.Parent.Height - tableHeight) / 2;
            tlDGVUnpack.Location = new System.Drawing.Point(xStart, yStart);
            panelProgressBar.Dock = DockStyle.Top;
        }

        /// <summary>
        /// Rows are updated by position, on the assumption that the rows were built from the same
        /// infos in the same order. Only the first min(infos, rows) entries are touched. This must
        /// run on the UI thread.
        /// </summary>
        private void UpdateUnpackDGVDisplay()
        {
            // Called directly by OpenPanelUnpack and through BeginInvoke by the worker, so it
            // always runs on the UI thread.
            m_bsUnpackedFilesRows.SuspendBinding();
            List<ZipFiles.Info> infos = m_zipFiles.GetUnpackInfos();
            int count = Math.Min(infos.Count, m_unpackedFilesRows.Count);
            for (int index = 0; index < count; index++)
            {
                m_unpackedFilesRows[index].Files = infos[index].Count;
                m_unpackedFilesRows[index].FileUnpackStatus = infos[index].Status;
            }
            // UnpackedFilesRow raises no change notifications, so the grid picks up the new values
            // only through this reset.
            m_bsUnpackedFilesRows.ResetBindings(false);
            m_bsUnpackedFilesRows.ResumeBinding();
        }

        /// <summary>
        /// One failed operation: the path, whether it is a file or a directory, whether the
        /// attribute change or the delete failed, and the exception message.
        /// </summary>
        private class DeleteFailInfo
        {
            public readonly bool IsFile;
            public readonly bool IsAttribute;
            public readonly string FullPath;
            public readonly string Message;
            public DeleteFailInfo(bool isFile, bool isAttribute, string fullPath, string message)
            {
                IsFile = isFile;
                IsAttribute = isAttribute;
                FullPath = fullPath;
                Message = message;
            }
        }
        /// <summary>
        /// Collects the failures of one RemoveFolderExceptSubdirectories pass, grouped by error
        /// message, and reports what still fails after a retry.
        /// </summary>
        private class DeleteFailInfos
        {
            /// <summary>
            /// Keyed by the trimmed, lower-cased message; each list keeps its failures in recording
            /// order.
            /// </summary>
            readonly Dictionary<string, List<DeleteFailInfo>> m_failInfoByMessage = new Dictionary<string, List<DeleteFailInfo>>();
            /// <summary>
            /// Maps each normalized key back to the first wording seen for it.
            /// </summary>
            readonly Dictionary<string, string> m_messageByNormalizedMessage = new Dictionary<string, string>();

            private void RecordFail(bool isFile, bool isAttribute, string fullPath, string message)
            {
                // Messages differing only in case or outer spaces share one group, and the first
                // original wording is the one shown.
                string normalizedMessage = message.Trim().ToLowerInvariant();
                if (!m_failInfoByMessage.ContainsKey(normalizedMessage))
                {
                    m_failInfoByMessage.Add(normalizedMessage, new List<DeleteFailInfo>());
                    m_messageByNormalizedMessage.Add(normalizedMessage, message);
                }
                m_failInfoByMessage[normalizedMessage].Add(new DeleteFailInfo(isFile, isAttribute, fullPath, message));
            }
            /// <summary>
            /// The four recorders differ only in the file and attribute flags they store.
            /// </summary>
            public void RecordFailDeleteFile(string fullPath, string message)
            {
                RecordFail(true, false, fullPath, message);
            }
            public void RecordFailDeleteDirectory(string fullPath, string message)
            {
                RecordFail(false, false, fullPath, message);
            }
            public void RecordFailAttributeFile(string fullPath, string message)
            {
                RecordFail(true, true, fullPath, message);
            }
            public void RecordFailAttributeDirectory(string fullPath, string message)
            {
                RecordFail(false, true, fullPath, message);
            }
            /// <summary>
            /// Each recorded failure is retried once before reporting. Items that are now gone
            /// count as successes. The log and the dialog appear only if at least one item still
            /// fails, grouped by case-insensitive error message.
            /// </summary>
            public void LogAndShowFailures()
            {
                if (m_failInfoByMessage.Count == 0)
                {
                    return; // no fails to report
                }
                Logging.Log.LogEntryList log = new Logging.Log.LogEntryList(Logging.Log.LogType.Info);
                TableMsg table = new TableMsg("delete failures");
                int totalFails = 0;
                int retryOk = 0;
                Msg summary = Msg.S(Str.Some_files_or_directories_could_not_be_deleted_.Dflt);
                table.AddRemainingRow(summary);
                log.add(0, summary);
                // A message group whose items all succeed on retry still adds its message row to
                // the table, though the table is shown only when something still fails.
                foreach (KeyValuePair<string, List<DeleteFailInfo>> pair in m_failInfoByMessage)
                {
                    string message = m_messageByNormalizedMessage[pair.Key];
                    message = Misc.Text.Strings.NormalizeWS(message);
                    Msg messageMsg = Msg.S(Str.Message_R0_.Dflt, (Literal)message);
                    table.AddRowSpacer(1);
                    table.AddColumnSpacer(1);
                    table.AddRemainingRow(messageMsg);
                    log.add(1, messageMsg);
                    foreach (DeleteFailInfo failInfo in pair.Value)
                    {
                        // The retry treats attribute and delete failures alike: it clears
                        // read-only and deletes again.
                        bool isOk = false;
                        if (failInfo.IsFile)
                        {
                            if (File.Exists(failInfo.FullPath))
                            {
                                FileInfo fi = new FileInfo(failInfo.FullPath);
                                try
                                {
                                    fi.Attributes &= ~FileAttributes.ReadOnly;
                                    fi.Delete();
                                    isOk = true;
                                }
                                catch (Exception)
                                {
                                }
                            }
                            else // no file exists... that is what we wanted
                            {
                                isOk = true;
                            }
                        }
                        else // is directory:
                        {
                            if (Directory.Exists(failInfo.FullPath))
                            {
                                try
                                {
                                    DirectoryInfo di = new DirectoryInfo(failInfo.FullPath);
                                    di.Attributes &= ~FileAttributes.ReadOnly;
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    Directory.Delete(failInfo.FullPath, true);
                                    isOk = true;
                                }
                                catch (Exception)
                                {
                                }
                            }
                            else // no directory exists... that is what we wanted
                            {
                                isOk = true;
                            }
                        }
                        totalFails++;
                        if (isOk)
                        {
                            retryOk++;
                        }
                        else
                        {
                            Msg fileMsg = Msg.F(Str.R0.Dflt, (Name)failInfo.FullPath);
                            table.AddColumnSpacer(1);
                            table.AddColumnSpacer(1);
                            table.AddRemainingRow(fileMsg);
                            log.add(2, fileMsg);
                        }
                    }
                }
                // For example, three recorded failures of which two are gone on retry give retryOk
                // 2 against totalFails 3, so the log is written and the dialog lists the one
                // remaining path.
                if (retryOk < totalFails)
                {
                    Logging.Log.write(log); // write to the log.  This writes to the log only if (but always if) there were non-retry-ok file save fails

                    // only show a dialog if there were non-retry-ok file save fails
                    PopupDialogLib.PMessageBoxV2.Show(table, MessageBoxIcon.Warning);
                }
            }
        }
        /// <summary>
        /// Decides, from the root folders of the main archive, which folders under the base path
        /// are deleted before restoring and which are extracted from the main archive, and protects
        /// the image folders from deletion.
        /// </summary>
        private class DeleteRestoreLogic
        {
            /// <summary>
            /// Used only to read m_zipFileToUnpack when listing the archive's root folders.
            /// </summary>
            readonly ucRestoreSupportPackagePanels m_outer;

            /// <summary>
            /// Root folder names, trimmed and lower-cased, that are never deleted.
            /// </summary>
            readonly List<string> NoDeleteFolders = new List<string>();
            readonly List<string> NoRestoreFolders = new List<string>();
            readonly List<string> m_foldersToDelete = new List<string>();
            readonly List<string> m_foldersToRestore = new List<string>();
            /// <summary>
            /// Image folders, relative to the base path where possible, protected inside folders
            /// that are otherwise deleted.
            /// </summary>
            readonly List<string> NoDeleteSubFolders = new List<string>();

            public DeleteRestoreLogic(ucRestoreSupportPackagePanels outer)
            {
                m_outer = outer;

                // The entries are lower-cased because DetermineProcessing compares them against
                // zip root folders that are trimmed and lower-cased. The first entry is taken from
                // a literal path and is lower-cased the same way.
                NoDeleteFolders.Add(Path.GetFileName("C:\\Selmerix\\Deco").Trim().ToLowerInvariant());
                NoDeleteFolders.Add(Path.GetFileName(GUIElementsLib.ProjectFileLocations.DiscoveryDirectory).Trim().ToLowerInvariant());
                NoDeleteFolders.Add(Path.GetFileName(GUIElementsLib.ProjectFileLocations.BinDirectory).Trim().ToLowerInvariant());
                NoDeleteFolders.Add(Path.GetFileName(GUIElementsLib.ProjectFileLocations.DataExportDirectory).Trim().ToLowerInvariant());
                NoDeleteFolders.Add(Path.GetFileName(GUIElementsLib.ProjectFileLocations.HelpDirectory).Trim().ToLowerInvariant());
                NoDeleteFolders.Add(Path.GetFileName(GUIElementsLib.ProjectFileLocations.InspectionModulePresetsDirectory).Trim().ToLowerInvariant());
                NoDeleteFolders.Add(Path.GetFileName(GUIElementsLib.ProjectFileLocations.UserAccountsDirectory).Trim().ToLowerInvariant());
                NoDeleteFolders.Add(Path.GetFileName(GUIElementsLib.ProjectFileLocations.SupportDirectory).Trim().ToLowerInvariant());

                // Eight image folders are protected, from BuildImagesPath(1) to
                // BuildImagesPath(8). Each is stored relative to the base path when it lies under
                // it, so that it compares against the relative folders passed to the sub-folder
                // checks. A path outside the base path is kept whole and then never matches.
                for (int i = 0; i < 8; i++)
                {
                    // e.g.  Selmerix/GlobalSettings/Images1
                    string basePath = GUIElementsLib.ProjectFileLocations.BuildBasePath();
                    string imagePath = GUIElementsLib.ProjectFileLocations.BuildImagesPath(1 + i);
                    if (Misc.File.Path.StartsWithPath(imagePath, basePath))
                    {
                        imagePath = imagePath.Substring(basePath.Length);
                    }
                    NoDeleteSubFolders.Add(imagePath);
                }

                // Folders listed here are still deleted unless they are also in NoDeleteFolders.
                // They are only kept out of the restore set used when unpacking the main zip.
                NoRestoreFolders.Add(Path.GetFileName("C:\\Selmerix\\Deco").Trim().ToLowerInvariant());
                NoRestoreFolders.Add(Path.GetFileName(GUIElementsLib.ProjectFileLocations.BinDirectory).Trim().ToLowerInvariant());
                NoRestoreFolders.Add(Path.GetFileName(GUIElementsLib.ProjectFileLocations.UserAccountsDirectory).Trim().ToLowerInvariant());
                NoRestoreFolders.Add(Path.GetFileName(GUIElementsLib.ProjectFileLocations.SupportDirectory).Trim().ToLowerInvariant());
            }


            /// <summary>
            /// This returns the distinct top-level directory names of every entry in
            /// m_zipFileToUnpack. For example, "Data/Sub/a.xml" gives "Data". An entry with no
            /// directory gives its own file name. The loop stops when GetDirectoryName returns "",
            /// which happens once only the first path segment is left.
            /// </summary>
            private List<string> GetRootFoldersInZip()
            {
                HashSet<string> rootDirs = new HashSet<string>();

                ZipUnPackager zup = new ZipUnPackager();
                // Reads the outer m_zipFileToUnpack, which DisplayFileInformation sets only for a
                // package whose configuration was read.
                List<BasicFileInfo> catalog = zup.GetCatalog(m_outer.m_zipFileToUnpack);
                foreach (BasicFileInfo info in catalog)
                {
                    string dir = info.FileName;
                    string up = Path.GetDirectoryName(dir);
                    while (up != "")
                    {
                        dir = up;
                        up = Path.GetDirectoryName(dir);
                    }
                    // The set drops repeated root names by exact, case-sensitive comparison.
                    rootDirs.Add(dir);
                }
                return new List<string>(rootDirs);
            }

            /// <summary>
            /// This strips the base path prefix so that absolute and relative folder names compare
            /// alike. A folder not under the base path is returned unchanged.
            /// </summary>
            private string GetCheckedDir(string sFolder)
            {
                string globalSettingsDir = GUIElementsLib.ProjectFileLocations.BuildBasePath();
                if (Misc.File.Path.StartsWithPath(sFolder, globalSettingsDir))
                {
                    return sFolder.Substring(globalSettingsDir.Length);
                }
                return sFolder;
            }

            /// <summary>
            /// This returns the protected sub-folders that lie at or below sFolder. The result is
            /// currently only passed along and never consulted.
            /// </summary>
            public List<string> GetSubFoldersNotToDelete(string sFolder)
            {
                sFolder = GetCheckedDir(sFolder);
                List<string> notToDeleteSubFolders = new List<string>();
                foreach (string subFolderNotToDelete_ in NoDeleteSubFolders)
                {
                    // The protected folder is the first argument, so it is kept when it lies at or
                    // below sFolder.
                    if (Misc.File.Path.StartsWithPath(subFolderNotToDelete_, sFolder))
                    {
                        notToDeleteSubFolders.Add(subFolderNotToDelete_);
                    }
                }
                return notToDeleteSubFolders;
            }

            /// <summary>
            /// When this is true, the caller must not delete sFolder as a whole. Instead it deletes
            /// the folder's own files and recurses, so the protected image folder underneath
            /// survives.
            /// </summary>
            public bool HasSubFolderNotToDelete(string sFolder)
            {
                sFolder = GetCheckedDir(sFolder);
                foreach (string subDir_ in NoDeleteSubFolders)
                {
                    // For example, a protected entry A\B makes this true for A and for A\B itself,
                    // while IsSubFolderNotToDelete is true only for A\B.
                    if (Misc.File.Path.StartsWithPath(subDir_, sFolder))
                    {
                        return true;
                    }
                }
                return false;
            }

            public bool IsSubFolderNotToDelete(string sFolder)
            {
                sFolder = GetCheckedDir(sFolder);
                foreach (string subDir_ in NoDeleteSubFolders)
                {
                    if (Misc.File.Path.PathsEqual(subDir_, sFolder))
                    {
                        return true;
                    }
                }
                return false;
            }

            public List<string> GetFoldersToDelete()
            {
                return new List<string>(m_foldersToDelete);
            }

            public List<string> GetFoldersToRestore()
            {
                List<string> copy;
                lock (m_foldersToRestore)
                {
                    copy = new List<string>(m_foldersToRestore);
                }
                return copy;
            }

            /// <summary>
            /// The second argument is an entry path inside the zip and is matched by prefix against
            /// the restore folders. An empty foldersToRestore means nothing is restored.
            /// </summary>
            public static bool IsInRestoredSet(List<string> foldersToRestore, string sFilePath)
            {
                foreach (string folder in foldersToRestore)
                {
                    if (Misc.File.Path.StartsWithPath(sFilePath, folder))
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// This recomputes which root folders of the main zip get deleted and which get
            /// restored. A root folder can land in both lists, in one, or in neither. It must run
            /// before GetFoldersToRestore is used for counting or unpacking, because both lists
            /// start out empty.
            /// </summary>
            public void DetermineProcessing()
            {
                // This lock matches the one in GetFoldersToRestore, so a reader never sees the
                // restore list half rebuilt. m_foldersToDelete is cleared under the same lock but
                // is read without one.
                lock (m_foldersToRestore)
                {
                    m_foldersToDelete.Clear();
                    m_foldersToRestore.Clear();

                    List<string> rootFolders = GetRootFoldersInZip();
                    foreach (string folder in rootFolders)
                    {
                        // The comparison uses the normalized name, but the lists keep the name as
                        // it appears in the archive, which RemoveFolders then combines with the
                        // base path.
                        string check = folder.Trim().ToLowerInvariant();
                        if (!NoDeleteFolders.Contains(check))
                        {
                            // For example, the name of BinDirectory is in both exclusion lists, so
                            // that root folder is neither deleted nor restored; the name of
                            // HelpDirectory is only in NoDeleteFolders, so it is extracted over
                            // the existing folder without being deleted; any other root folder is
                            // deleted and then restored.
                            m_foldersToDelete.Add(folder);
                        }
                        if (!NoRestoreFolders.Contains(check))
                        {
                            m_foldersToRestore.Add(folder);
                        }
                    }
                }
            }
        }
    }
}
