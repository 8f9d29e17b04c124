using System.Windows.Forms;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Style;
using LidorSystems.IntegralUI.Style;
using PopupDialogLib;
using StrLib;
using OverviewControlsLib;

namespace DiscoveryLib
{
    public partial class FormDiscoveryOverview : Form
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var treeViewColorStyle1 = new TreeViewColorStyle();
            var watermarkImage1 = new WatermarkImage();
            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof (FormDiscoveryOverview));
            treeViewSystem = new LidorSystems.IntegralUI.Lists.TreeView();
            timerUpdate = new Timer(components);
            imageListTreeIcons = new ImageList(components);
            ucControlButtons = new ucTransControlButtonStrip();
            lblHeader = new BitmapLabel();
            btnEditInspectionModule = new PTransTextButtonV2();
            lblDateTime = new TransLabel();
            btnNewInspectionModule = new PTransTextButtonV2();
            btnEditLane = new PTransTextButtonV2();
            btnEditSensor = new PTransTextButtonV2();
            pushButtonConfiguration = new PushButton();
            pPopupMenuToolBox = new PPopupMenu(components);
            toolStripLabelToolBoxTitle = new ToolStripLabel();
            toolStripSeparatorToolBox = new ToolStripSeparator();
            toolStripMenuItemHardwareWebPages = new ToolStripMenuItem();
            toolStripMenuItemRediscoverNewHardware = new ToolStripMenuItem();
            toolStripMenuItemAddSimulatedDevicesForTesting = new ToolStripMenuItem();
            toolStripMenuItemInspectionModulePresetEditor = new ToolStripMenuItem();
            btnNewLane = new PTransTextButtonV2();
            transPictureBoxDivider1 = new TransPictureBox();
            pushButtonLanguage = new PushButton();
            pushButtonHelp = new PushButton();
            pushButtonWizard = new PushButton();
            pPopupMenuWizard = new PPopupMenu(components);
            toolStripLabelWizardTitle = new ToolStripLabel();
            toolStripSeparatorWizard = new ToolStripSeparator();
            toolStripMenuItemWizardNewLane = new ToolStripMenuItem();
            toolStripMenuItemWizardEditLane = new ToolStripMenuItem();
            toolStripMenuItemWizardNewInspectionModule = new ToolStripMenuItem();
            toolStripMenuItemWizardEditInspectionModule = new ToolStripMenuItem();
            toolStripMenuItemWizardEditCamera = new ToolStripMenuItem();
            hlpWelcome = new PTransHelpBoxV2();
            hlpContext = new PTransHelpBoxV2();
            ((System.ComponentModel.ISupportInitialize) (treeViewSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (btnEditInspectionModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (btnNewInspectionModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (btnEditLane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (btnEditSensor)).BeginInit();
            pPopupMenuToolBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (btnNewLane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (transPictureBoxDivider1)).BeginInit();
            pPopupMenuWizard.SuspendLayout();
            SuspendLayout();
            // 
            // treeViewSystem
            // 
            treeViewSystem.AllowDrag = true;
            treeViewSystem.AllowDrop = true;
            treeViewColorStyle1.BorderColor = System.Drawing.Color.Transparent;
            treeViewColorStyle1.Transparency = 100;
            treeViewSystem.ColorStyle = treeViewColorStyle1;
            treeViewSystem.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            treeViewSystem.ContentPanel.Location = new System.Drawing.Point(3, 3);
            treeViewSystem.ContentPanel.Name = "";
            treeViewSystem.ContentPanel.TabIndex = 3;
            treeViewSystem.ContentPanel.TabStop = false;
            treeViewSystem.Cursor = System.Windows.Forms.Cursors.Default;
            treeViewSystem.DragDropMode = DragDropMode.ItemMove;
            treeViewSystem.ImageIndex = 0;
            treeViewSystem.Location = new System.Drawing.Point(0, 0);
            treeViewSystem.Name = "treeViewSystem";
            treeViewSystem.SelectedImageIndex = 0;
            treeViewSystem.Size = new System.Drawing.Size(0, 0);
            treeViewSystem.TabIndex = 7;
            treeViewSystem.VisualStyle = VisualStyle.Panel;
            treeViewSystem.WatermarkImage = watermarkImage1;
            treeViewSystem.MouseDoubleClick += Event_treeViewSystem_MouseDoubleClick;
            treeViewSystem.MouseClick += Event_treeViewSystem_MouseClick;
            treeViewSystem.DragLeave += Event_treeViewSystem_DragLeave;
            treeViewSystem.DragDrop += Event_treeViewSystem_DragDrop;
            treeViewSystem.ItemDrag += Event_treeViewSystem_ItemDrag;
            treeViewSystem.DragOver += Event_treeViewSystem_DragOver;
            // 
            // timerUpdate
            // 
            timerUpdate.Enabled = true;
            timerUpdate.Interval = 1000;
            timerUpdate.Tick += Event_timerUpdate_Tick;
            // 
            // imageListTreeIcons
            // 
            imageListTreeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer) (componentResourceManager.GetObject("imageListTreeIcons.ImageStream")));
            imageListTreeIcons.TransparentColor = System.Drawing.Color.Transparent;
            imageListTreeIcons.Images.SetKeyName(0, "openfolder.ico");
            imageListTreeIcons.Images.SetKeyName(1, "openfolder.ico");
            imageListTreeIcons.Images.SetKeyName(2, "partTracker.ico");
            imageListTreeIcons.Images.SetKeyName(3, "inspectionSystem.ico");
            imageListTreeIcons.Images.SetKeyName(4, "cameraSettings.ico");
            imageListTreeIcons.Images.SetKeyName(5, "lightingCtrl.ico");
            imageListTreeIcons.Images.SetKeyName(6, "focusAperature.ico");
            imageListTreeIcons.Images.SetKeyName(7, "BRINOREL.png");
            imageListTreeIcons.Images.SetKeyName(8, "openfolder.ico");
            // 
            // ucControlButtons
            // 
            ucControlButtons._BackgroundMode = BackgroundMode.TransparentPane;
            ucControlButtons._ButtonGap = 10;
            ucControlButtons._ButtonSize = 85;
            ucControlButtons._EnableButtons = ControlButtons.Close | ControlButtons.OK | ControlButtons.Cancel | ControlButtons.Apply | ControlButtons.Minimize | ControlButtons.Maximize;
            ucControlButtons._ShowButtons = ControlButtons.OK | ControlButtons.Cancel;
            ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            ucControlButtons._UserPaint = false;
            ucControlButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ucControlButtons.AutoSize = true;
            ucControlButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            ucControlButtons.Location = new System.Drawing.Point(86, 299);
            ucControlButtons.Name = "ucControlButtons";
            ucControlButtons.Size = new System.Drawing.Size(194, 88);
            ucControlButtons.TabIndex = 50;
            ucControlButtons.ButtonClicked += Event_ucControlButtons_ButtonClicked;
            // 
            // lblHeader
            // 
            lblHeader._VAdjust = 0;
            lblHeader.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            lblHeader.ForeColor = System.Drawing.Color.White;
            lblHeader.Location = new System.Drawing.Point(0, 0);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(256, 54);
            lblHeader.TabIndex = 0;
            lblHeader.Text = "lblHeader";
            lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnEditInspectionModule
            // 
            btnEditInspectionModule._BackgroundMode = BackgroundMode.TransparentPane;
            btnEditInspectionModule._Behavior = ButtonBehavior.PushAndRelease;
            btnEditInspectionModule._IsPressed = false;
            btnEditInspectionModule._ShowButton = ShowMode.YES;
            btnEditInspectionModule._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnEditInspectionModule._UnpressedText = "btnEditInspectionModule";
            btnEditInspectionModule._UserPaint = false;
            btnEditInspectionModule.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            btnEditInspectionModule.ForeColor = System.Drawing.Color.White;
            btnEditInspectionModule.Location = new System.Drawing.Point(861, 730);
            btnEditInspectionModule.MaximumSize = new System.Drawing.Size(700, 47);
            btnEditInspectionModule.MinimumSize = new System.Drawing.Size(300, 47);
            btnEditInspectionModule.Name = "btnEditInspectionModule";
            btnEditInspectionModule.Padding = new System.Windows.Forms.Padding(14);
            btnEditInspectionModule.Size = new System.Drawing.Size(350, 47);
            btnEditInspectionModule.TabIndex = 43;
            btnEditInspectionModule.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnEditInspectionModule.Click += Event_btnEditInspectionModule_Click;
            // 
            // lblDateTime
            // 
            lblDateTime.Font = new System.Drawing.Font("Arial Unicode MS", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            lblDateTime.Location = new System.Drawing.Point(0, 0);
            lblDateTime.Name = "lblDateTime";
            lblDateTime.Size = new System.Drawing.Size(270, 23);
            lblDateTime.TabIndex = 39;
            lblDateTime.Text = "lblDateTime";
            lblDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnNewInspectionModule
            // 
            btnNewInspectionModule._BackgroundMode = BackgroundMode.TransparentPane;
            btnNewInspectionModule._Behavior = ButtonBehavior.PushAndRelease;
            btnNewInspectionModule._IsPressed = false;
            btnNewInspectionModule._ShowButton = ShowMode.YES;
            btnNewInspectionModule._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnNewInspectionModule._UnpressedText = "btnNewInspectionModule";
            btnNewInspectionModule._UserPaint = false;
            btnNewInspectionModule.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            btnNewInspectionModule.ForeColor = System.Drawing.Color.White;
            btnNewInspectionModule.Location = new System.Drawing.Point(861, 666);
            btnNewInspectionModule.MaximumSize = new System.Drawing.Size(700, 47);
            btnNewInspectionModule.MinimumSize = new System.Drawing.Size(300, 47);
            btnNewInspectionModule.Name = "btnNewInspectionModule";
            btnNewInspectionModule.Padding = new System.Windows.Forms.Padding(14);
            btnNewInspectionModule.Size = new System.Drawing.Size(350, 47);
            btnNewInspectionModule.TabIndex = 42;
            btnNewInspectionModule.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnNewInspectionModule.Click += Event_btnNewInspectionModule_Click;
            // 
            // btnEditLane
            // 
            btnEditLane._BackgroundMode = BackgroundMode.TransparentPane;
            btnEditLane._Behavior = ButtonBehavior.PushAndRelease;
            btnEditLane._IsPressed = false;
            btnEditLane._ShowButton = ShowMode.YES;
            btnEditLane._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnEditLane._UnpressedText = "btnEditLane";
            btnEditLane._UserPaint = false;
            btnEditLane.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            btnEditLane.ForeColor = System.Drawing.Color.White;
            btnEditLane.Location = new System.Drawing.Point(861, 602);
            btnEditLane.MaximumSize = new System.Drawing.Size(700, 47);
            btnEditLane.MinimumSize = new System.Drawing.Size(300, 47);
            btnEditLane.Name = "btnEditLane";
            btnEditLane.Padding = new System.Windows.Forms.Padding(14);
            btnEditLane.Size = new System.Drawing.Size(350, 47);
            btnEditLane.TabIndex = 41;
            btnEditLane.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnEditLane.Click += Event_btnEditLane_Click;
            // 
            // btnEditSensor
            // 
            btnEditSensor._BackgroundMode = BackgroundMode.TransparentPane;
            btnEditSensor._Behavior = ButtonBehavior.PushAndRelease;
            btnEditSensor._IsPressed = false;
            btnEditSensor._ShowButton = ShowMode.YES;
            btnEditSensor._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnEditSensor._UnpressedText = "btnEditSensor";
            btnEditSensor._UserPaint = false;
            btnEditSensor.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            btnEditSensor.ForeColor = System.Drawing.Color.White;
            btnEditSensor.Location = new System.Drawing.Point(861, 794);
            btnEditSensor.MaximumSize = new System.Drawing.Size(700, 47);
            btnEditSensor.MinimumSize = new System.Drawing.Size(300, 47);
            btnEditSensor.Name = "btnEditSensor";
            btnEditSensor.Padding = new System.Windows.Forms.Padding(14);
            btnEditSensor.Size = new System.Drawing.Size(350, 47);
            btnEditSensor.TabIndex = 45;
            btnEditSensor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnEditSensor.Click += Event_btnEditCamera_Click;
            // 
            // pushButtonConfiguration
            // 
            pushButtonConfiguration.ContextMenuStrip = pPopupMenuToolBox;
            pushButtonConfiguration.DisabledImage = null;
            pushButtonConfiguration.HoldDown = false;
            pushButtonConfiguration.IsPressed = false;
            pushButtonConfiguration.Location = new System.Drawing.Point(0, 0);
            pushButtonConfiguration.Name = "pushButtonConfiguration";
            pushButtonConfiguration.PressedImage = null;
            pushButtonConfiguration.Size = new System.Drawing.Size(64, 64);
            pushButtonConfiguration.TabIndex = 19;
            pushButtonConfiguration.UnpressedImage = null;
            pushButtonConfiguration.ButtonPressed += Event_pushButtonConfiguration_ButtonPressed;
            // 
            // pPopupMenuToolBox
            // 
            pPopupMenuToolBox._Mode = PPopupMenu.Mode.classic;
            pPopupMenuToolBox.BackColor = System.Drawing.Color.FromArgb(((System.Int32) (((System.Byte) (175)))), ((System.Int32) (((System.Byte) (196)))), ((System.Int32) (((System.Byte) (230)))));
            pPopupMenuToolBox.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            pPopupMenuToolBox.Items.AddRange(new ToolStripItem[] {
            toolStripLabelToolBoxTitle,
            toolStripSeparatorToolBox,
            toolStripMenuItemHardwareWebPages,
            toolStripMenuItemRediscoverNewHardware,
            toolStripMenuItemAddSimulatedDevicesForTesting,
            toolStripMenuItemInspectionModulePresetEditor});
            pPopupMenuToolBox.Name = "pPopupMenuToolBox";
            pPopupMenuToolBox.ShowImageMargin = false;
            pPopupMenuToolBox.Size = new System.Drawing.Size(337, 145);
            // 
            // toolStripLabelToolBoxTitle
            // 
            toolStripLabelToolBoxTitle.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            toolStripLabelToolBoxTitle.ForeColor = System.Drawing.Color.DarkBlue;
            toolStripLabelToolBoxTitle.Name = "toolStripLabelToolBoxTitle";
            toolStripLabelToolBoxTitle.Size = new System.Drawing.Size(142, 28);
            toolStripLabelToolBoxTitle.Text = "`Tools Menu";
            // 
            // toolStripSeparatorToolBox
            // 
            toolStripSeparatorToolBox.ForeColor = System.Drawing.Color.DarkBlue;
            toolStripSeparatorToolBox.Name = "toolStripSeparatorToolBox";
            toolStripSeparatorToolBox.Size = new System.Drawing.Size(333, 6);
            // 
            // toolStripMenuItemHardwareWebPages
            // 
            toolStripMenuItemHardwareWebPages.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            toolStripMenuItemHardwareWebPages.Name = "toolStripMenuItemHardwareWebPages";
            toolStripMenuItemHardwareWebPages.Size = new System.Drawing.Size(336, 26);
            toolStripMenuItemHardwareWebPages.Text = "`Hardware Web Pages";
            toolStripMenuItemHardwareWebPages.Click += Event_toolStripMenuItemHardwareWebPages_Click;
            // 
            // toolStripMenuItemRediscoverNewHardware
            // 
            toolStripMenuItemRediscoverNewHardware.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            toolStripMenuItemRediscoverNewHardware.Name = "toolStripMenuItemRediscoverNewHardware";
            toolStripMenuItemRediscoverNewHardware.Size = new System.Drawing.Size(336, 26);
            toolStripMenuItemRediscoverNewHardware.Text = "`Rediscover New Hardware";
            toolStripMenuItemRediscoverNewHardware.Click += Event_toolStripMenuItemRediscoverNewHardware_Click;
            // 
            // toolStripMenuItemAddSimulatedDevicesForTesting
            // 
            toolStripMenuItemAddSimulatedDevicesForTesting.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            toolStripMenuItemAddSimulatedDevicesForTesting.Name = "toolStripMenuItemAddSimulatedDevicesForTesting";
            toolStripMenuItemAddSimulatedDevicesForTesting.Size = new System.Drawing.Size(336, 26);
            toolStripMenuItemAddSimulatedDevicesForTesting.Text = "`Add Simulated Devices for Testing";
            toolStripMenuItemAddSimulatedDevicesForTesting.Click += Event_toolStripMenuItemAddSimulatedDevicesForTesting_Click;
            // 
            // toolStripMenuItemInspectionModulePresetEditor
            // 
            toolStripMenuItemInspectionModulePresetEditor.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            toolStripMenuItemInspectionModulePresetEditor.Name = "toolStripMenuItemInspectionModulePresetEditor";
            toolStripMenuItemInspectionModulePresetEditor.Size = new System.Drawing.Size(336, 26);
            toolStripMenuItemInspectionModulePresetEditor.Text = "`Inspection Module Preset Editor";
            toolStripMenuItemInspectionModulePresetEditor.Click += Event_toolStripMenuItemInspectionModulePresetEditor_Click;
            // 
            // btnNewLane
            // 
            btnNewLane._BackgroundMode = BackgroundMode.TransparentPane;
            btnNewLane._Behavior = ButtonBehavior.PushAndRelease;
            btnNewLane._IsPressed = false;
            btnNewLane._ShowButton = ShowMode.YES;
            btnNewLane._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnNewLane._UnpressedText = "btnNewLane";
            btnNewLane._UserPaint = false;
            btnNewLane.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            btnNewLane.ForeColor = System.Drawing.Color.White;
            btnNewLane.Location = new System.Drawing.Point(861, 538);
            btnNewLane.MaximumSize = new System.Drawing.Size(700, 47);
            btnNewLane.MinimumSize = new System.Drawing.Size(300, 47);
            btnNewLane.Name = "btnNewLane";
            btnNewLane.Padding = new System.Windows.Forms.Padding(14);
            btnNewLane.Size = new System.Drawing.Size(350, 47);
            btnNewLane.TabIndex = 40;
            btnNewLane.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnNewLane.Click += Event_btnNewLane_Click;
            // 
            // transPictureBoxDivider1
            // 
            transPictureBoxDivider1.Location = new System.Drawing.Point(0, 0);
            transPictureBoxDivider1.Name = "transPictureBoxDivider1";
            transPictureBoxDivider1.Size = new System.Drawing.Size(100, 50);
            transPictureBoxDivider1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            transPictureBoxDivider1.TabIndex = 15;
            transPictureBoxDivider1.TabStop = false;
            // 
            // pushButtonLanguage
            // 
            pushButtonLanguage.DisabledImage = null;
            pushButtonLanguage.HoldDown = false;
            pushButtonLanguage.IsPressed = false;
            pushButtonLanguage.Location = new System.Drawing.Point(0, 0);
            pushButtonLanguage.Name = "pushButtonLanguage";
            pushButtonLanguage.PressedImage = null;
            pushButtonLanguage.Size = new System.Drawing.Size(64, 64);
            pushButtonLanguage.TabIndex = 14;
            pushButtonLanguage.UnpressedImage = null;
            pushButtonLanguage.ButtonPressed += Event_pushButtonLanguage_ButtonPressed;
            // 
            // pushButtonHelp
            // 
            pushButtonHelp.DisabledImage = null;
            pushButtonHelp.HoldDown = false;
            pushButtonHelp.IsPressed = false;
            pushButtonHelp.Location = new System.Drawing.Point(0, 0);
            pushButtonHelp.Name = "pushButtonHelp";
            pushButtonHelp.PressedImage = null;
            pushButtonHelp.Size = new System.Drawing.Size(64, 64);
            pushButtonHelp.TabIndex = 13;
            pushButtonHelp.UnpressedImage = null;
            pushButtonHelp.ButtonPressed += Event_pushButtonHelp_ButtonPressed;
            // 
            // pushButtonWizard
            // 
            pushButtonWizard.ContextMenuStrip = pPopupMenuWizard;
            pushButtonWizard.DisabledImage = null;
            pushButtonWizard.HoldDown = false;
            pushButtonWizard.IsPressed = false;
            pushButtonWizard.Location = new System.Drawing.Point(0, 0);
            pushButtonWizard.Name = "pushButtonWizard";
            pushButtonWizard.PressedImage = null;
            pushButtonWizard.Size = new System.Drawing.Size(64, 64);
            pushButtonWizard.TabIndex = 13;
            pushButtonWizard.UnpressedImage = null;
            pushButtonWizard.ButtonPressed += Event_pushButtonWizard_ButtonPressed;
            // 
            // pPopupMenuWizard
            // 
            pPopupMenuWizard._Mode = PPopupMenu.Mode.classic;
            pPopupMenuWizard.BackColor = System.Drawing.Color.FromArgb(((System.Int32) (((System.Byte) (175)))), ((System.Int32) (((System.Byte) (196)))), ((System.Int32) (((System.Byte) (230)))));
            pPopupMenuWizard.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            pPopupMenuWizard.Items.AddRange(new ToolStripItem[] {
            toolStripLabelWizardTitle,
            toolStripSeparatorWizard,
            toolStripMenuItemWizardNewLane,
            toolStripMenuItemWizardEditLane,
            toolStripMenuItemWizardNewInspectionModule,
            toolStripMenuItemWizardEditInspectionModule,
            toolStripMenuItemWizardEditCamera});
            pPopupMenuWizard.Name = "pPopupMenuWizard";
            pPopupMenuWizard.ShowImageMargin = false;
            pPopupMenuWizard.Size = new System.Drawing.Size(312, 171);
            // 
            // toolStripLabelWizardTitle
            // 
            toolStripLabelWizardTitle.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            toolStripLabelWizardTitle.ForeColor = System.Drawing.Color.DarkBlue;
            toolStripLabelWizardTitle.Name = "toolStripLabelWizardTitle";
            toolStripLabelWizardTitle.Size = new System.Drawing.Size(157, 28);
            toolStripLabelWizardTitle.Text = "`Wizard Menu";
            // 
            // toolStripSeparatorWizard
            // 
            toolStripSeparatorWizard.ForeColor = System.Drawing.Color.DarkBlue;
            toolStripSeparatorWizard.Name = "toolStripSeparatorWizard";
            toolStripSeparatorWizard.Size = new System.Drawing.Size(308, 6);
            // 
            // toolStripMenuItemWizardNewLane
            // 
            toolStripMenuItemWizardNewLane.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            toolStripMenuItemWizardNewLane.Name = "toolStripMenuItemWizardNewLane";
            toolStripMenuItemWizardNewLane.Size = new System.Drawing.Size(311, 26);
            toolStripMenuItemWizardNewLane.Text = "`Add New Lane";
            toolStripMenuItemWizardNewLane.Click += Event_btnNewLane_Click;
            // 
            // toolStripMenuItemWizardEditLane
            // 
            toolStripMenuItemWizardEditLane.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            toolStripMenuItemWizardEditLane.Name = "toolStripMenuItemWizardEditLane";
            toolStripMenuItemWizardEditLane.Size = new System.Drawing.Size(311, 26);
            toolStripMenuItemWizardEditLane.Text = "`Edit Existing Lane";
            toolStripMenuItemWizardEditLane.Click += Event_btnEditLane_Click;
            // 
            // toolStripMenuItemWizardNewInspectionModule
            // 
            toolStripMenuItemWizardNewInspectionModule.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            toolStripMenuItemWizardNewInspectionModule.Name = "toolStripMenuItemWizardNewInspectionModule";
            toolStripMenuItemWizardNewInspectionModule.Size = new System.Drawing.Size(311, 26);
            toolStripMenuItemWizardNewInspectionModule.Text = "`Add New Inspection Module";
            toolStripMenuItemWizardNewInspectionModule.Click += Event_btnNewInspectionModule_Click;
            // 
            // toolStripMenuItemWizardEditInspectionModule
            // 
            toolStripMenuItemWizardEditInspectionModule.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            toolStripMenuItemWizardEditInspectionModule.Name = "toolStripMenuItemWizardEditInspectionModule";
            toolStripMenuItemWizardEditInspectionModule.Size = new System.Drawing.Size(311, 26);
            toolStripMenuItemWizardEditInspectionModule.Text = "`Edit Existing Inspection Module";
            toolStripMenuItemWizardEditInspectionModule.Click += Event_btnEditInspectionModule_Click;
            // 
            // toolStripMenuItemWizardEditCamera
            // 
            toolStripMenuItemWizardEditCamera.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            toolStripMenuItemWizardEditCamera.Name = "toolStripMenuItemWizardEditCamera";
            toolStripMenuItemWizardEditCamera.Size = new System.Drawing.Size(311, 26);
            toolStripMenuItemWizardEditCamera.Text = "`Edit Camera";
            toolStripMenuItemWizardEditCamera.Click += Event_btnEditCamera_Click;
            // 
            // hlpWelcome
            // 
            hlpWelcome._AutoAdjustFontSize = false;
            hlpWelcome._BackgroundMode = BackgroundMode.TransparentPane;
            hlpWelcome._CornerSize_pix = 20;
            hlpWelcome._LineSkip_em = 0.27f;
            hlpWelcome._ShowBorderOutline = ShowMode.NO;
            hlpWelcome._ShowTextOutline = ShowMode.NO;
            hlpWelcome._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            hlpWelcome._UseEqualVerticalSpacing = true;
            hlpWelcome._UserPaint = false;
            hlpWelcome.BackColor = System.Drawing.Color.White;
            hlpWelcome.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            hlpWelcome.Location = new System.Drawing.Point(488, 158);
            hlpWelcome.Name = "hlpWelcome";
            hlpWelcome.Padding = new System.Windows.Forms.Padding(17);
            hlpWelcome.Size = new System.Drawing.Size(723, 350);
            hlpWelcome.TabIndex = 49;
            hlpWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // hlpContext
            // 
            hlpContext._AutoAdjustFontSize = false;
            hlpContext._BackgroundMode = BackgroundMode.TransparentPane;
            hlpContext._CornerSize_pix = 20;
            hlpContext._LineSkip_em = 0.27f;
            hlpContext._ShowBorderOutline = ShowMode.NO;
            hlpContext._ShowTextOutline = ShowMode.NO;
            hlpContext._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            hlpContext._UseEqualVerticalSpacing = true;
            hlpContext._UserPaint = false;
            hlpContext.BackColor = System.Drawing.Color.White;
            hlpContext.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            hlpContext.Location = new System.Drawing.Point(488, 538);
            hlpContext.Name = "hlpContext";
            hlpContext.Padding = new System.Windows.Forms.Padding(17);
            hlpContext.Size = new System.Drawing.Size(350, 303);
            hlpContext.TabIndex = 48;
            hlpContext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormDiscoveryOverview
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            ClientSize = new System.Drawing.Size(1920, 1200);
            Controls.Add(ucControlButtons);
            Controls.Add(treeViewSystem);
            Controls.Add(lblHeader);
            Controls.Add(btnEditInspectionModule);
            Controls.Add(lblDateTime);
            Controls.Add(btnNewInspectionModule);
            Controls.Add(btnEditLane);
            Controls.Add(btnEditSensor);
            Controls.Add(pushButtonConfiguration);
            Controls.Add(btnNewLane);
            Controls.Add(transPictureBoxDivider1);
            Controls.Add(pushButtonLanguage);
            Controls.Add(pushButtonHelp);
            Controls.Add(pushButtonWizard);
            Controls.Add(hlpWelcome);
            Controls.Add(hlpContext);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Location = new System.Drawing.Point(37, 100);
            Name = "FormDiscoveryOverview";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "`FormDiscoveryOverview";
            ((System.ComponentModel.ISupportInitialize) (treeViewSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (btnEditInspectionModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (btnNewInspectionModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (btnEditLane)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (btnEditSensor)).EndInit();
            pPopupMenuToolBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (btnNewLane)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (transPictureBoxDivider1)).EndInit();
            pPopupMenuWizard.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
