using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using PopupDialogLib;
using OverviewControlsLib;
using LaneConfigurationLib;

namespace DiscoveryLib
{
    partial class FormDiscoveryOverview
    {
        /// <summary>
        /// Designer generated method - see File FormDiscoveryOverview.Designer.cs.
        /// Required method for Designer support - do not modify contents by code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            LidorSystems.IntegralUI.Lists.Style.TreeViewColorStyle treeViewColorStyle2 = new LidorSystems.IntegralUI.Lists.Style.TreeViewColorStyle();
            LidorSystems.IntegralUI.Style.WatermarkImage watermarkImage1 = new LidorSystems.IntegralUI.Style.WatermarkImage();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDiscoveryOverview));
            this.treeViewSystem = new LidorSystems.IntegralUI.Lists.TreeView();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.imageListTreeIcons = new System.Windows.Forms.ImageList(this.components);
            this.ucControlButtons = new ucTransControlButtonStrip();
            this.lblHeader = new BitmapLabel();
            this.btnEditInspectionModule = new PTransTextButtonV2();
            this.lblDateTime = new TransLabel();
            this.btnNewInspectionModule = new PTransTextButtonV2();
            this.btnEditLane = new PTransTextButtonV2();
            this.btnEditSensor = new PTransTextButtonV2();
            this.pushButtonConfiguration = new OverviewControlsLib.PushButton();
            this.toolStripLabelHelpMenuTitle = new System.Windows.Forms.ToolStripLabel();
            this.tsmiRemoteSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLaunchWindowsExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsepHelpMenu = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCreateSupportPackage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReadSupportPackage = new System.Windows.Forms.ToolStripMenuItem();
            this.pPopupMenuToolBox = new PopupDialogLib.PPopupMenu(this.components);
            this.toolStripLabelToolBoxTitle = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparatorToolBox = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemHardwareWebPages = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRediscoverNewHardware = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddSimulatedDevicesForTesting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemInspectionModulePresetEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNewLane = new PTransTextButtonV2();
            this.transPictureBoxDivider1 = new OverviewControlsLib.TransPictureBox();
            this.pushButtonLanguage = new OverviewControlsLib.PushButton();
            this.pushButtonHelp = new OverviewControlsLib.PushButton();
            this.pushButtonWizard = new OverviewControlsLib.PushButton();
            this.pPopupMenuWizard = new PopupDialogLib.PPopupMenu(this.components);
            this.pPopupMenuHelpMenu = new PopupDialogLib.PPopupMenu(this.components);
            this.toolStripLabelWizardTitle = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparatorWizard = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemWizardNewLane = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWizardEditLane = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWizardNewInspectionModule = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWizardEditInspectionModule = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWizardEditCamera = new System.Windows.Forms.ToolStripMenuItem();
            this.hlpWelcome = new System.Windows.Forms.RichTextBox();
            this.hlpContext = new PopupDialogLib.PTransHelpBoxV2();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditInspectionModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewInspectionModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditLane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditSensor)).BeginInit();
            this.pPopupMenuToolBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewLane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxDivider1)).BeginInit();
            this.pPopupMenuWizard.SuspendLayout();
            this.pPopupMenuHelpMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewSystem
            // 
            this.treeViewSystem.AllowDrag = true;
            this.treeViewSystem.AllowDrop = true;
            // 
            // treeViewColorStyle2
            // 
            treeViewColorStyle2.BorderColor = System.Drawing.Color.Transparent;
            treeViewColorStyle2.Transparency = 100;
            this.treeViewSystem.ColorStyle = treeViewColorStyle2;
            this.treeViewSystem.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.treeViewSystem.ContentPanel.Location = new System.Drawing.Point(3, 3);
            this.treeViewSystem.ContentPanel.Name = "";
            this.treeViewSystem.ContentPanel.TabIndex = 3;
            this.treeViewSystem.ContentPanel.TabStop = false;
            this.treeViewSystem.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeViewSystem.DragDropMode = LidorSystems.IntegralUI.DragDropMode.SourceAndTargetListView;
            this.treeViewSystem.ImageIndex = 0;
            this.treeViewSystem.Location = new System.Drawing.Point(0, 0);
            this.treeViewSystem.Name = "treeViewSystem";
            this.treeViewSystem.SelectedImageIndex = 0;
            this.treeViewSystem.Size = new Size(0, 0);
            this.treeViewSystem.TabIndex = 7;
            this.treeViewSystem.VisualStyle = LidorSystems.IntegralUI.Style.VisualStyle.Office2010;
            this.treeViewSystem.WatermarkImage = watermarkImage1;
            this.treeViewSystem.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Event_treeViewSystem_MouseDoubleClick);
            this.treeViewSystem.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Event_treeViewSystem_MouseClick);
            this.treeViewSystem.DragLeave += new System.EventHandler(this.Event_treeViewSystem_DragLeave);
            this.treeViewSystem.DragDrop += new System.Windows.Forms.DragEventHandler(this.Event_treeViewSystem_DragDrop);
            this.treeViewSystem.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.Event_treeViewSystem_ItemDrag);
            this.treeViewSystem.DragOver += new System.Windows.Forms.DragEventHandler(this.Event_treeViewSystem_DragOver);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Interval = 1000;
            this.timerUpdate.Tick += new System.EventHandler(this.Event_timerUpdate_Tick);
            // 
            // imageListTreeIcons
            // 
            this.imageListTreeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeIcons.ImageStream")));
            this.imageListTreeIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTreeIcons.Images.SetKeyName(0, "openfolder.ico");
            this.imageListTreeIcons.Images.SetKeyName(1, "openfolder.ico");
            this.imageListTreeIcons.Images.SetKeyName(2, "partTracker.ico");
            this.imageListTreeIcons.Images.SetKeyName(3, "inspectionSystem.ico");
            this.imageListTreeIcons.Images.SetKeyName(4, "cameraSettings.ico");
            this.imageListTreeIcons.Images.SetKeyName(5, "lightingCtrl.ico");
            this.imageListTreeIcons.Images.SetKeyName(6, "focusAperature.ico");
            this.imageListTreeIcons.Images.SetKeyName(7, "BRINOREL.png");
            this.imageListTreeIcons.Images.SetKeyName(8, "openfolder.ico");
            this.imageListTreeIcons.Images.SetKeyName(9, "pdnIO.ico");
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = PopupDialogLib.BackgroundMode.TransparentBar;
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.All ^ PopupDialogLib.ControlButtons.Ok; ;
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Close | PopupDialogLib.ControlButtons.Help;
            this.ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucControlButtons._UserPaint = false;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(86, 299);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 50;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblHeader
            // 
            this.lblHeader._VAdjust = 0;
            this.lblHeader.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.White;
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(256, 54);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "lblHeader";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnEditInspectionModule
            // 
            this.btnEditInspectionModule._BackgroundMode = PopupDialogLib.BackgroundMode.TransparentBar;
            this.btnEditInspectionModule._Behavior = PopupDialogLib.ButtonBehavior.Click;
            this.btnEditInspectionModule._IsPressed = false;
            this.btnEditInspectionModule._ShowButton = PopupDialogLib.ShowMode.ShowWithBorder;
            this.btnEditInspectionModule._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnEditInspectionModule._UnpressedText = "btnEditInspectionModule";
            this.btnEditInspectionModule._UserPaint = false;
            this.btnEditInspectionModule.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditInspectionModule.ForeColor = System.Drawing.Color.White;
            this.btnEditInspectionModule.Location = new System.Drawing.Point(861, 730);
            this.btnEditInspectionModule.MaximumSize = new System.Drawing.Size(700, 47);
            this.btnEditInspectionModule.MinimumSize = new System.Drawing.Size(300, 47);
            this.btnEditInspectionModule.Name = "btnEditInspectionModule";
            this.btnEditInspectionModule.Padding = new System.Windows.Forms.Padding(14);
            this.btnEditInspectionModule.Size = new System.Drawing.Size(350, 47);
            this.btnEditInspectionModule.TabIndex = 43;
            this.btnEditInspectionModule.TextAlign = ContentAlignment.MiddleCenter;
            this.btnEditInspectionModule.Click += new System.EventHandler(this.Event_btnEditInspectionModule_Click);
            // 
            // lblDateTime
            // 
            this.lblDateTime.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateTime.Location = new System.Drawing.Point(0, 0);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(270, 23);
            this.lblDateTime.TabIndex = 39;
            this.lblDateTime.Text = "lblDateTime";
            this.lblDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnNewInspectionModule
            // 
            this.btnNewInspectionModule._BackgroundMode = PopupDialogLib.BackgroundMode.TransparentBar;
            this.btnNewInspectionModule._Behavior = PopupDialogLib.ButtonBehavior.Click;
            this.btnNewInspectionModule._IsPressed = false;
            this.btnNewInspectionModule._ShowButton = PopupDialogLib.ShowMode.ShowWithBorder;
            this.btnNewInspectionModule._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnNewInspectionModule._UnpressedText = "btnNewInspectionModule";
            this.btnNewInspectionModule._UserPaint = false;
            this.btnNewInspectionModule.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNewInspectionModule.ForeColor = System.Drawing.Color.White;
            this.btnNewInspectionModule.Location = new System.Drawing.Point(861, 666);
            this.btnNewInspectionModule.MaximumSize = new System.Drawing.Size(700, 47);
            this.btnNewInspectionModule.MinimumSize = new System.Drawing.Size(300, 47);
            this.btnNewInspectionModule.Name = "btnNewInspectionModule";
            this.btnNewInspectionModule.Padding = new System.Windows.Forms.Padding(14);
            this.btnNewInspectionModule.Size = new System.Drawing.Size(350, 47);
            this.btnNewInspectionModule.TabIndex = 42;
            this.btnNewInspectionModule.TextAlign = ContentAlignment.MiddleCenter;
            this.btnNewInspectionModule.Click += new System.EventHandler(this.Event_btnNewInspectionModule_Click);
            // 
            // btnEditLane
            // 
            this.btnEditLane._BackgroundMode = PopupDialogLib.BackgroundMode.TransparentBar;
            this.btnEditLane._Behavior = PopupDialogLib.ButtonBehavior.Click;
            this.btnEditLane._IsPressed = false;
            this.btnEditLane._ShowButton = PopupDialogLib.ShowMode.ShowWithBorder;
            this.btnEditLane._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnEditLane._UnpressedText = "btnEditLane";
            this.btnEditLane._UserPaint = false;
            this.btnEditLane.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditLane.ForeColor = System.Drawing.Color.White;
            this.btnEditLane.Location = new System.Drawing.Point(861, 602);
            this.btnEditLane.MaximumSize = new System.Drawing.Size(700, 47);
            this.btnEditLane.MinimumSize = new System.Drawing.Size(300, 47);
            this.btnEditLane.Name = "btnEditLane";
            this.btnEditLane.Padding = new System.Windows.Forms.Padding(14);
            this.btnEditLane.Size = new System.Drawing.Size(350, 47);
            this.btnEditLane.TabIndex = 41;
            this.btnEditLane.TextAlign = ContentAlignment.MiddleCenter;
            this.btnEditLane.Click += new System.EventHandler(this.Event_btnEditLane_Click);
            // 
            // btnEditSensor
            // 
            this.btnEditSensor._BackgroundMode = PopupDialogLib.BackgroundMode.TransparentBar;
            this.btnEditSensor._Behavior = PopupDialogLib.ButtonBehavior.Click;
            this.btnEditSensor._IsPressed = false;
            this.btnEditSensor._ShowButton = PopupDialogLib.ShowMode.ShowWithBorder;
            this.btnEditSensor._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnEditSensor._UnpressedText = "btnEditSensor";
            this.btnEditSensor._UserPaint = false;
            this.btnEditSensor.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditSensor.ForeColor = System.Drawing.Color.White;
            this.btnEditSensor.Location = new System.Drawing.Point(861, 794);
            this.btnEditSensor.MaximumSize = new System.Drawing.Size(700, 47);
            this.btnEditSensor.MinimumSize = new System.Drawing.Size(300, 47);
            this.btnEditSensor.Name = "btnEditSensor";
            this.btnEditSensor.Padding = new System.Windows.Forms.Padding(14);
            this.btnEditSensor.Size = new System.Drawing.Size(350, 47);
            this.btnEditSensor.TabIndex = 45;
            this.btnEditSensor.TextAlign = ContentAlignment.MiddleCenter;
            this.btnEditSensor.Click += new System.EventHandler(this.Event_btnEditCamera_Click);
            // 
            // pushButtonConfiguration
            // 
            this.pushButtonConfiguration.ContextMenuStrip = this.pPopupMenuToolBox;
            this.pushButtonConfiguration.DisabledImage = (System.Drawing.Bitmap)null;
            this.pushButtonConfiguration.HoldDown = false;
            this.pushButtonConfiguration.IsPressed = false;
            this.pushButtonConfiguration.Location = new System.Drawing.Point(0, 0);
            this.pushButtonConfiguration.Name = "pushButtonConfiguration";
            this.pushButtonConfiguration.PressedImage = (System.Drawing.Bitmap)null;
            this.pushButtonConfiguration.Size = new System.Drawing.Size(64, 64);
            this.pushButtonConfiguration.TabIndex = 19;
            this.pushButtonConfiguration.UnpressedImage = (System.Drawing.Bitmap)null;
            this.pushButtonConfiguration.ButtonPressed += new System.EventHandler(this.Event_pushButtonConfiguration_ButtonPressed);
            // 
            // toolStripLabelHelpMenuTitle
            // 
            this.toolStripLabelHelpMenuTitle.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabelHelpMenuTitle.ForeColor = System.Drawing.Color.DarkBlue;
            this.toolStripLabelHelpMenuTitle.Name = "toolStripLabelHelpMenuTitle";
            this.toolStripLabelHelpMenuTitle.Size = new System.Drawing.Size(163, 31);
            this.toolStripLabelHelpMenuTitle.Text = "`Help Menu";
            // 
            // tsmiLaunchWindowsExplorer
            // 
            this.tsmiLaunchWindowsExplorer.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiLaunchWindowsExplorer.Name = "tsmiLaunchWindowsExplorer";
            this.tsmiLaunchWindowsExplorer.Size = new System.Drawing.Size(340, 30);
            this.tsmiLaunchWindowsExplorer.Text = "`Launch Windows Explorer";
            this.tsmiLaunchWindowsExplorer.Click += new System.EventHandler(this.Event_tsmiLaunchWindowsExplorer_Click);
            // 
            // tsepHelpMenu
            // 
            this.tsepHelpMenu.ForeColor = System.Drawing.Color.DarkBlue;
            this.tsepHelpMenu.Name = "tsepHelpMenu";
            this.tsepHelpMenu.Size = new System.Drawing.Size(337, 6);
            // 
            // transPictureBoxDivider1
            // 
            this.transPictureBoxDivider1.Location = new System.Drawing.Point(0, 0);
            this.transPictureBoxDivider1.Name = "transPictureBoxDivider1";
            this.transPictureBoxDivider1.Size = new System.Drawing.Size(100, 50);
            this.transPictureBoxDivider1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.transPictureBoxDivider1.TabIndex = 15;
            this.transPictureBoxDivider1.TabStop = false;
            // 
            // pushButtonLanguage
            // 
            this.pushButtonLanguage.DisabledImage = (System.Drawing.Bitmap)null;
            this.pushButtonLanguage.HoldDown = false;
            this.pushButtonLanguage.IsPressed = false;
            this.pushButtonLanguage.Location = new System.Drawing.Point(0, 0);
            this.pushButtonLanguage.Name = "pushButtonLanguage";
            this.pushButtonLanguage.PressedImage = (System.Drawing.Bitmap)null;
            this.pushButtonLanguage.Size = new System.Drawing.Size(64, 64);
            this.pushButtonLanguage.TabIndex = 14;
            this.pushButtonLanguage.UnpressedImage = (System.Drawing.Bitmap)null;
            this.pushButtonLanguage.ButtonPressed += new System.EventHandler(this.Event_pushButtonLanguage_ButtonPressed);
            // 
            // pushButtonHelp
            // 
            this.pushButtonHelp.ContextMenuStrip = this.pPopupMenuHelpMenu;
            this.pushButtonHelp.DisabledImage = (System.Drawing.Bitmap)null;
            this.pushButtonHelp.HoldDown = false;
            this.pushButtonHelp.IsPressed = false;
            this.pushButtonHelp.Location = new System.Drawing.Point(0, 0);
            this.pushButtonHelp.Name = "pushButtonHelp";
            this.pushButtonHelp.PressedImage = (System.Drawing.Bitmap)null;
            this.pushButtonHelp.Size = new System.Drawing.Size(64, 64);
            this.pushButtonHelp.TabIndex = 13;
            this.pushButtonHelp.UnpressedImage = (System.Drawing.Bitmap)null;
            this.pushButtonHelp.ButtonPressed += new System.EventHandler(this.Event_pushButtonHelp_ButtonPressed);
            // 
            // tsmiReadSupportPackage
            // 
            this.tsmiReadSupportPackage.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiReadSupportPackage.ForeColor = System.Drawing.Color.Black;
            this.tsmiReadSupportPackage.Name = "tsmiReadSupportPackage";
            this.tsmiReadSupportPackage.Size = new System.Drawing.Size(340, 30);
            this.tsmiReadSupportPackage.Text = "`Read Support Package";
            this.tsmiReadSupportPackage.Click += new System.EventHandler(this.Event_tsmiReadSupportPackage_Click);
            // 
            // tsmiCreateSupportPackage
            // 
            this.tsmiCreateSupportPackage.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiCreateSupportPackage.ForeColor = System.Drawing.Color.Black;
            this.tsmiCreateSupportPackage.Name = "tsmiContactSupport";
            this.tsmiCreateSupportPackage.Size = new System.Drawing.Size(340, 30);
            this.tsmiCreateSupportPackage.Text = "`Create Support Package";
            this.tsmiCreateSupportPackage.Click += new System.EventHandler(this.Event_tsmiCreateSupportPackage_Click);
            // 
            // tsmiRemoteSupport
            // 
            this.tsmiRemoteSupport.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiRemoteSupport.ForeColor = System.Drawing.Color.Black;
            this.tsmiRemoteSupport.Name = "tsmiRemoteSupport";
            this.tsmiRemoteSupport.Size = new System.Drawing.Size(340, 30);
            this.tsmiRemoteSupport.Text = "`Remote Support";
            this.tsmiRemoteSupport.Click += new System.EventHandler(this.Event_tsmiRemoteSupport_Click);
            // 
            // pushButtonWizard
            // 
            this.pushButtonWizard.ContextMenuStrip = this.pPopupMenuWizard;
            this.pushButtonWizard.DisabledImage = (System.Drawing.Bitmap)null;
            this.pushButtonWizard.HoldDown = false;
            this.pushButtonWizard.IsPressed = false;
            this.pushButtonWizard.Location = new System.Drawing.Point(0, 0);
            this.pushButtonWizard.Name = "pushButtonWizard";
            this.pushButtonWizard.PressedImage = (System.Drawing.Bitmap)null;
            this.pushButtonWizard.Size = new System.Drawing.Size(64, 64);
            this.pushButtonWizard.TabIndex = 13;
            this.pushButtonWizard.UnpressedImage = (System.Drawing.Bitmap)null;
            this.pushButtonWizard.ButtonPressed += new System.EventHandler(this.Event_pushButtonWizard_ButtonPressed);
            // 
            // pPopupMenuToolBox
            // 
            this.pPopupMenuToolBox._Mode = PopupDialogLib.PPopupMenu.Mode.Blue;
            this.pPopupMenuToolBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
            this.pPopupMenuToolBox.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPopupMenuToolBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelToolBoxTitle,
            this.toolStripSeparatorToolBox,
            this.toolStripMenuItemHardwareWebPages,
            this.toolStripMenuItemRediscoverNewHardware,
            this.toolStripMenuItemAddSimulatedDevicesForTesting,
            this.toolStripMenuItemInspectionModulePresetEditor});
            this.pPopupMenuToolBox.Name = "pPopupMenuToolBox";
            this.pPopupMenuToolBox.ShowImageMargin = false;
            this.pPopupMenuToolBox.Size = new System.Drawing.Size(337, 145);
            // 
            // toolStripLabelToolBoxTitle
            // 
            this.toolStripLabelToolBoxTitle.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabelToolBoxTitle.ForeColor = System.Drawing.Color.DarkBlue;
            this.toolStripLabelToolBoxTitle.Name = "toolStripLabelToolBoxTitle";
            this.toolStripLabelToolBoxTitle.Size = new System.Drawing.Size(142, 28);
            this.toolStripLabelToolBoxTitle.Text = "`Tools Menu";
            // 
            // toolStripSeparatorToolBox
            // 
            this.toolStripSeparatorToolBox.ForeColor = System.Drawing.Color.DarkBlue;
            this.toolStripSeparatorToolBox.Name = "toolStripSeparatorToolBox";
            this.toolStripSeparatorToolBox.Size = new System.Drawing.Size(333, 6);
            // 
            // toolStripMenuItemHardwareWebPages
            // 
            this.toolStripMenuItemHardwareWebPages.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemHardwareWebPages.Name = "toolStripMenuItemHardwareWebPages";
            this.toolStripMenuItemHardwareWebPages.Size = new System.Drawing.Size(336, 26);
            this.toolStripMenuItemHardwareWebPages.Text = "`Hardware Web Pages";
            this.toolStripMenuItemHardwareWebPages.Click += new System.EventHandler(this.Event_toolStripMenuItemHardwareWebPages_Click);
            // 
            // toolStripMenuItemRediscoverNewHardware
            // 
            this.toolStripMenuItemRediscoverNewHardware.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemRediscoverNewHardware.Name = "toolStripMenuItemRediscoverNewHardware";
            this.toolStripMenuItemRediscoverNewHardware.Size = new System.Drawing.Size(336, 26);
            this.toolStripMenuItemRediscoverNewHardware.Text = "`Rediscover New Hardware";
            this.toolStripMenuItemRediscoverNewHardware.Click += new System.EventHandler(this.Event_toolStripMenuItemRediscoverNewHardware_Click);
            // 
            // toolStripMenuItemAddSimulatedDevicesForTesting
            // 
            this.toolStripMenuItemAddSimulatedDevicesForTesting.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemAddSimulatedDevicesForTesting.Name = "toolStripMenuItemAddSimulatedDevicesForTesting";
            this.toolStripMenuItemAddSimulatedDevicesForTesting.Size = new System.Drawing.Size(336, 26);
            this.toolStripMenuItemAddSimulatedDevicesForTesting.Text = "`Add Simulated Devices for Testing";
            this.toolStripMenuItemAddSimulatedDevicesForTesting.Click += new System.EventHandler(this.Event_toolStripMenuItemAddSimulatedDevicesForTesting_Click);
            // 
            // toolStripMenuItemInspectionModulePresetEditor
            // 
            this.toolStripMenuItemInspectionModulePresetEditor.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemInspectionModulePresetEditor.Name = "toolStripMenuItemInspectionModulePresetEditor";
            this.toolStripMenuItemInspectionModulePresetEditor.Size = new System.Drawing.Size(336, 26);
            this.toolStripMenuItemInspectionModulePresetEditor.Text = "`Inspection Module Preset Editor";
            this.toolStripMenuItemInspectionModulePresetEditor.Click += new System.EventHandler(this.Event_toolStripMenuItemInspectionModulePresetEditor_Click);
            // 
            // btnNewLane
            // 
            this.btnNewLane._BackgroundMode = PopupDialogLib.BackgroundMode.TransparentBar;
            this.btnNewLane._Behavior = PopupDialogLib.ButtonBehavior.Click;
            this.btnNewLane._IsPressed = false;
            this.btnNewLane._ShowButton = PopupDialogLib.ShowMode.ShowWithBorder;
            this.btnNewLane._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnNewLane._UnpressedText = "btnNewLane";
            this.btnNewLane._UserPaint = false;
            this.btnNewLane.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNewLane.ForeColor = System.Drawing.Color.White;
            this.btnNewLane.Location = new System.Drawing.Point(861, 538);
            this.btnNewLane.MaximumSize = new System.Drawing.Size(700, 47);
            this.btnNewLane.MinimumSize = new System.Drawing.Size(300, 47);
            this.btnNewLane.Name = "btnNewLane";
            this.btnNewLane.Padding = new System.Windows.Forms.Padding(14);
            this.btnNewLane.Size = new System.Drawing.Size(350, 47);
            this.btnNewLane.TabIndex = 40;
            this.btnNewLane.TextAlign = ContentAlignment.MiddleCenter;
            this.btnNewLane.Click += new System.EventHandler(this.Event_btnNewLane_Click);
            // 
            // pPopupMenuWizard
            // 
            this.pPopupMenuWizard._Mode = PopupDialogLib.PPopupMenu.Mode.Blue;
            this.pPopupMenuWizard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
            this.pPopupMenuWizard.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPopupMenuWizard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelWizardTitle,
            this.toolStripSeparatorWizard,
            this.toolStripMenuItemWizardNewLane,
            this.toolStripMenuItemWizardEditLane,
            this.toolStripMenuItemWizardNewInspectionModule,
            this.toolStripMenuItemWizardEditInspectionModule,
            this.toolStripMenuItemWizardEditCamera});
            this.pPopupMenuWizard.Name = "pPopupMenuWizard";
            this.pPopupMenuWizard.ShowImageMargin = false;
            this.pPopupMenuWizard.Size = new System.Drawing.Size(312, 171);
            // 
            // pPopupMenuHelpMenu
            // 
            this.pPopupMenuHelpMenu._Mode = PopupDialogLib.PPopupMenu.Mode.Blue;
            this.pPopupMenuHelpMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
            this.pPopupMenuHelpMenu.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPopupMenuHelpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelHelpMenuTitle,
            this.tsepHelpMenu,
            this.tsmiCreateSupportPackage,
            this.tsmiRemoteSupport,
            this.tsmiReadSupportPackage,
            this.tsmiLaunchWindowsExplorer});
            this.pPopupMenuHelpMenu.Name = "pPopupMenuHelpMenu";
            this.pPopupMenuHelpMenu.ShowImageMargin = false;
            this.pPopupMenuHelpMenu.Size = new System.Drawing.Size(312, 171);
            // 
            // toolStripLabelWizardTitle
            // 
            this.toolStripLabelWizardTitle.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabelWizardTitle.ForeColor = System.Drawing.Color.DarkBlue;
            this.toolStripLabelWizardTitle.Name = "toolStripLabelWizardTitle";
            this.toolStripLabelWizardTitle.Size = new System.Drawing.Size(157, 28);
            this.toolStripLabelWizardTitle.Text = "`Wizard Menu";
            // 
            // toolStripSeparatorWizard
            // 
            this.toolStripSeparatorWizard.ForeColor = System.Drawing.Color.DarkBlue;
            this.toolStripSeparatorWizard.Name = "toolStripSeparatorWizard";
            this.toolStripSeparatorWizard.Size = new System.Drawing.Size(308, 6);
            // 
            // toolStripMenuItemWizardNewLane
            // 
            this.toolStripMenuItemWizardNewLane.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemWizardNewLane.Name = "toolStripMenuItemWizardNewLane";
            this.toolStripMenuItemWizardNewLane.Size = new System.Drawing.Size(311, 26);
            this.toolStripMenuItemWizardNewLane.Text = "`Add New Lane";
            this.toolStripMenuItemWizardNewLane.Click += new System.EventHandler(this.Event_btnNewLane_Click);
            // 
            // toolStripMenuItemWizardEditLane
            // 
            this.toolStripMenuItemWizardEditLane.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemWizardEditLane.Name = "toolStripMenuItemWizardEditLane";
            this.toolStripMenuItemWizardEditLane.Size = new System.Drawing.Size(311, 26);
            this.toolStripMenuItemWizardEditLane.Text = "`Edit Existing Lane";
            this.toolStripMenuItemWizardEditLane.Click += new System.EventHandler(this.Event_btnEditLane_Click);
            // 
            // toolStripMenuItemWizardNewInspectionModule
            // 
            this.toolStripMenuItemWizardNewInspectionModule.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemWizardNewInspectionModule.Name = "toolStripMenuItemWizardNewInspectionModule";
            this.toolStripMenuItemWizardNewInspectionModule.Size = new System.Drawing.Size(311, 26);
            this.toolStripMenuItemWizardNewInspectionModule.Text = "`Add New Inspection Module";
            this.toolStripMenuItemWizardNewInspectionModule.Click += new System.EventHandler(this.Event_btnNewInspectionModule_Click);
            // 
            // toolStripMenuItemWizardEditInspectionModule
            // 
            this.toolStripMenuItemWizardEditInspectionModule.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemWizardEditInspectionModule.Name = "toolStripMenuItemWizardEditInspectionModule";
            this.toolStripMenuItemWizardEditInspectionModule.Size = new System.Drawing.Size(311, 26);
            this.toolStripMenuItemWizardEditInspectionModule.Text = "`Edit Existing Inspection Module";
            this.toolStripMenuItemWizardEditInspectionModule.Click += new System.EventHandler(this.Event_btnEditInspectionModule_Click);
            // 
            // toolStripMenuItemWizardEditCamera
            // 
            this.toolStripMenuItemWizardEditCamera.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemWizardEditCamera.Name = "toolStripMenuItemWizardEditCamera";
            this.toolStripMenuItemWizardEditCamera.Size = new System.Drawing.Size(311, 26);
            this.toolStripMenuItemWizardEditCamera.Text = "`Edit Camera";
            this.toolStripMenuItemWizardEditCamera.Click += new System.EventHandler(this.Event_btnEditCamera_Click);
            // 
            // hlpWelcome
            // 
            this.hlpWelcome.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hlpWelcome.Location = new System.Drawing.Point(488, 158);
            this.hlpWelcome.Name = "hlpWelcome";
            this.hlpWelcome.Size = new System.Drawing.Size(723, 350);
            this.hlpWelcome.Multiline = true;
            this.hlpWelcome.TabIndex = 0;
            this.hlpWelcome.Text = "";
            // 
            // hlpContext
            // 
            this.hlpContext._AutoAdjustFontSize = false;
            this.hlpContext._BackgroundMode = PopupDialogLib.BackgroundMode.TransparentBar;
            this.hlpContext._CornerSize_pix = 20;
            this.hlpContext._LineSkip_em = 0.27F;
            this.hlpContext._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShowItem;
            this.hlpContext._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShowItem;
            this.hlpContext._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.hlpContext._UserPaint = false;
            this.hlpContext.BackColor = System.Drawing.Color.White;
            this.hlpContext.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hlpContext.Location = new System.Drawing.Point(488, 538);
            this.hlpContext.Name = "hlpContext";
            this.hlpContext.Padding = new System.Windows.Forms.Padding(17);
            this.hlpContext.Size = new System.Drawing.Size(350, 303);
            this.hlpContext.TabIndex = 48;
            this.hlpContext.Text = "lblInfo";
            this.hlpContext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormDiscoveryOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(1920, 1200);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.treeViewSystem);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnEditInspectionModule);
            this.Controls.Add(this.lblDateTime);
            this.Controls.Add(this.btnNewInspectionModule);
            this.Controls.Add(this.btnEditLane);
            this.Controls.Add(this.btnEditSensor);
            this.Controls.Add(this.pushButtonConfiguration);
            this.Controls.Add(this.btnNewLane);
            this.Controls.Add(this.transPictureBoxDivider1);
            this.Controls.Add(this.pushButtonLanguage);
            this.Controls.Add(this.pushButtonHelp);
            this.Controls.Add(this.pushButtonWizard);
            this.Controls.Add(this.hlpWelcome);
            this.Controls.Add(hlpContext);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(37, 100);
            this.Name = "FormDiscoveryOverview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "`FormDiscoveryOverview";
            ((System.ComponentModel.ISupportInitialize)(this.treeViewSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditInspectionModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNewInspectionModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditLane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditSensor)).EndInit();
            this.pPopupMenuToolBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNewLane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxDivider1)).EndInit();
            this.pPopupMenuWizard.ResumeLayout(false);
            this.pPopupMenuHelpMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
