namespace System_Overview
{
  partial class FormSystemOverview
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSystemOverview));
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.transLabelDateTime = new OverviewControlsLib.TransLabel();
      this.transPictureBoxLogAlert = new OverviewControlsLib.TransPictureBox();
      this.transPictureBoxUPSAlarm = new OverviewControlsLib.TransPictureBox();
      this.transPictureBoxTemperatureAlarm = new OverviewControlsLib.TransPictureBox();
      this.transPictureExperimentalBomb = new OverviewControlsLib.TransPictureBox();
      this.loginControl1 = new OverviewControlsLib.LoginControl();
      this.pushButtonHome = new OverviewControlsLib.PushButton();
      this.pushButtonAlarms = new OverviewControlsLib.PushButton();
      this.pPopupAlarms = new PopupDialogLib.PPopupMenu(this.components);
      this.toolStripLabelAlarmsTitle = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuUPSAlarm = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuOverTempAlarm = new System.Windows.Forms.ToolStripMenuItem();
      this.pushButtonConfiguration = new OverviewControlsLib.PushButton();
      this.pPopupMenuToolBox = new PopupDialogLib.PPopupMenu(this.components);
      this.toolStripLabelToolBoxTitle = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSeparatorToolBox = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemLogReader = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemResetSystemStatistics = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemPrintSystemReport = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemCPUTemperature = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemUPSInformation = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemHardwareWebPages = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemChartConfiguration = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiNPPS = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiNPPSConfigure = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemOPCConfiguration = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiDefectWriting = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiDefectWritingConfigure = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemSystem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemGoOnlineAtStartup = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemDateTime = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemPrinter = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiSaveEveryImage = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiCleanTouchScreen = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemSerialNumber = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemForcedEngineeringMode = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemForcedEngineeringModeEnable = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemExitSystem = new System.Windows.Forms.ToolStripMenuItem();
      this.transPictureBoxDivider1 = new OverviewControlsLib.TransPictureBox();
      this.transPictureBoxDivider2 = new OverviewControlsLib.TransPictureBox();
      this.pushButtonLanguage = new OverviewControlsLib.PushButton();
      this.pushButtonHelp = new OverviewControlsLib.PushButton();
      this.pPopupMenuHelpMenu = new PopupDialogLib.PPopupMenu(this.components);
      this.toolStripLabelHelpMenuTitle = new System.Windows.Forms.ToolStripLabel();
      this.tsepHelpMenu = new System.Windows.Forms.ToolStripSeparator();
      this.tsmiHelpDocuments = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiRemoteSupport = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiConfigureHangDump = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.pushButtonBackupRestore = new OverviewControlsLib.PushButton();
      this.pPopupMenuBackupRestore = new PopupDialogLib.PPopupMenu(this.components);
      this.toolStripLabelBackupRestoreMenuTitle = new System.Windows.Forms.ToolStripLabel();
      this.tssBackupRestore = new System.Windows.Forms.ToolStripSeparator();
      this.tsmiDiskImagingSoftware = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiCreateSupportPackage = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiRestoreSupportPackage = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiLaunchWindowsExplorer = new System.Windows.Forms.ToolStripMenuItem();
      this.pushButtonStar = new OverviewControlsLib.PushButton();
      this.pPopupMenuStar = new PopupDialogLib.PPopupMenu(this.components);
      this.toolStripLabelStarTitle = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSeparatorStar = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemPrintScreen = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiOPCTestClient = new System.Windows.Forms.ToolStripMenuItem();
      this.bitmapLabelHeader = new OverviewControlsLib.BitmapLabel();
      this.pPopupMenuStatistics1 = new PopupDialogLib.PPopupMenu(this.components);
      this.toolStripMenuItemResetStatisticsOnAllLanes = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemResetLastNStatisticsOnAllLanes = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsReset1 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemLastNStatisticsReset1 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsPrintLaneReport1 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsLastReset1 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripLabelStatisticsTitle = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSeparatorStatistics = new System.Windows.Forms.ToolStripSeparator();
      this.pPopupMenuStatistics2 = new PopupDialogLib.PPopupMenu(this.components);
      this.toolStripMenuItemStatisticsReset2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemLastNStatisticsReset2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsPrintLaneReport2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsLastReset2 = new System.Windows.Forms.ToolStripMenuItem();
      this.pPopupMenuStatistics3 = new PopupDialogLib.PPopupMenu(this.components);
      this.toolStripMenuItemStatisticsReset3 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemLastNStatisticsReset3 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsPrintLaneReport3 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsLastReset3 = new System.Windows.Forms.ToolStripMenuItem();
      this.pPopupMenuStatistics4 = new PopupDialogLib.PPopupMenu(this.components);
      this.toolStripMenuItemStatisticsReset4 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemLastNStatisticsReset4 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsPrintLaneReport4 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsLastReset4 = new System.Windows.Forms.ToolStripMenuItem();
      this.pPopupMenuStatistics5 = new PopupDialogLib.PPopupMenu(this.components);
      this.toolStripMenuItemStatisticsReset5 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemLastNStatisticsReset5 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsPrintLaneReport5 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsLastReset5 = new System.Windows.Forms.ToolStripMenuItem();
      this.pPopupMenuStatistics6 = new PopupDialogLib.PPopupMenu(this.components);
      this.toolStripMenuItemStatisticsReset6 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemLastNStatisticsReset6 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsPrintLaneReport6 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsLastReset6 = new System.Windows.Forms.ToolStripMenuItem();
      this.pPopupMenuStatistics7 = new PopupDialogLib.PPopupMenu(this.components);
      this.toolStripMenuItemStatisticsReset7 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemLastNStatisticsReset7 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsPrintLaneReport7 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsLastReset7 = new System.Windows.Forms.ToolStripMenuItem();
      this.pPopupMenuStatistics8 = new PopupDialogLib.PPopupMenu(this.components);
      this.toolStripMenuItemStatisticsReset8 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemLastNStatisticsReset8 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsPrintLaneReport8 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatisticsLastReset8 = new System.Windows.Forms.ToolStripMenuItem();
      ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxLogAlert)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxUPSAlarm)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxTemperatureAlarm)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.transPictureExperimentalBomb)).BeginInit();
      this.pPopupAlarms.SuspendLayout();
      this.pPopupMenuToolBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxDivider1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxDivider2)).BeginInit();
      this.pPopupMenuHelpMenu.SuspendLayout();
      this.pPopupMenuBackupRestore.SuspendLayout();
      this.pPopupMenuStar.SuspendLayout();
      this.pPopupMenuStatistics1.SuspendLayout();
      this.pPopupMenuStatistics2.SuspendLayout();
      this.pPopupMenuStatistics3.SuspendLayout();
      this.pPopupMenuStatistics4.SuspendLayout();
      this.pPopupMenuStatistics5.SuspendLayout();
      this.pPopupMenuStatistics6.SuspendLayout();
      this.pPopupMenuStatistics7.SuspendLayout();
      this.pPopupMenuStatistics8.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(124, 6);
      // 
      // transLabelDateTime
      // 
      this.transLabelDateTime.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.transLabelDateTime.Location = new System.Drawing.Point(200, 200);
      this.transLabelDateTime.Name = "transLabelDateTime";
      this.transLabelDateTime.Size = new System.Drawing.Size(270, 23);
      this.transLabelDateTime.TabIndex = 39;
      this.transLabelDateTime.Text = "`label1";
      this.transLabelDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // transPictureBoxLogAlert
      // 
      this.transPictureBoxLogAlert.Location = new System.Drawing.Point(0, 0);
      this.transPictureBoxLogAlert.Name = "transPictureBoxLogAlert";
      this.transPictureBoxLogAlert.Size = new System.Drawing.Size(32, 32);
      this.transPictureBoxLogAlert.TabIndex = 40;
      this.transPictureBoxLogAlert.TabStop = false;
      this.transPictureBoxLogAlert.Visible = false;
      // 
      // transPictureBoxUPSAlarm
      // 
      this.transPictureBoxUPSAlarm.Location = new System.Drawing.Point(0, 0);
      this.transPictureBoxUPSAlarm.Name = "transPictureBoxUPSAlarm";
      this.transPictureBoxUPSAlarm.Size = new System.Drawing.Size(32, 32);
      this.transPictureBoxUPSAlarm.TabIndex = 41;
      this.transPictureBoxUPSAlarm.TabStop = false;
      this.transPictureBoxUPSAlarm.Visible = false;
      // 
      // transPictureBoxTemperatureAlarm
      // 
      this.transPictureBoxTemperatureAlarm.Location = new System.Drawing.Point(0, 0);
      this.transPictureBoxTemperatureAlarm.Name = "transPictureBoxTemperatureAlarm";
      this.transPictureBoxTemperatureAlarm.Size = new System.Drawing.Size(32, 32);
      this.transPictureBoxTemperatureAlarm.TabIndex = 42;
      this.transPictureBoxTemperatureAlarm.TabStop = false;
      this.transPictureBoxTemperatureAlarm.Visible = false;
      // 
      // transPictureExperimentalBomb
      // 
      this.transPictureExperimentalBomb.Location = new System.Drawing.Point(0, 0);
      this.transPictureExperimentalBomb.Name = "transPictureExperimentalBomb";
      this.transPictureExperimentalBomb.Size = new System.Drawing.Size(64, 64);
      this.transPictureExperimentalBomb.TabIndex = 43;
      this.transPictureExperimentalBomb.TabStop = false;
      this.transPictureExperimentalBomb.Visible = false;
      this.transPictureExperimentalBomb.Click += new System.EventHandler(this.Event_transPictureExperimentalBomb_Click);
      // 
      // loginControl1
      // 
      this.loginControl1._DebugBackColor = null;
      this.loginControl1._OverrideText = null;
      this.loginControl1._TextWhenNoneSelected = "";
      this.loginControl1.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.loginControl1.ForeColor = System.Drawing.Color.Black;
      this.loginControl1.Location = new System.Drawing.Point(0, 0);
      this.loginControl1.Name = "loginControl1";
      this.loginControl1.Size = new System.Drawing.Size(221, 41);
      this.loginControl1.TabIndex = 27;
      this.loginControl1.UserName = null;
      this.loginControl1.LoginPressed += new System.EventHandler(this.Event_loginControl1_LoginPressed);
      this.loginControl1.MenuSelected += new System.EventHandler(this.Event_loginControl1_MenuSelected);
      // 
      // pushButtonHome
      // 
      this.pushButtonHome.DisabledImage = null;
      this.pushButtonHome.HoldDown = false;
      this.pushButtonHome.IsPressed = false;
      this.pushButtonHome.Location = new System.Drawing.Point(12, 6);
      this.pushButtonHome.Name = "pushButtonHome";
      this.pushButtonHome.PressedImage = null;
      this.pushButtonHome.Size = new System.Drawing.Size(64, 64);
      this.pushButtonHome.TabIndex = 21;
      this.pushButtonHome.UnpressedImage = null;
      // 
      // pushButtonAlarms
      // 
      this.pushButtonAlarms.ContextMenuStrip = this.pPopupAlarms;
      this.pushButtonAlarms.DisabledImage = null;
      this.pushButtonAlarms.HoldDown = false;
      this.pushButtonAlarms.IsPressed = false;
      this.pushButtonAlarms.Location = new System.Drawing.Point(0, 0);
      this.pushButtonAlarms.Name = "pushButtonAlarms";
      this.pushButtonAlarms.PressedImage = null;
      this.pushButtonAlarms.Size = new System.Drawing.Size(64, 64);
      this.pushButtonAlarms.TabIndex = 20;
      this.pushButtonAlarms.UnpressedImage = null;
      this.pushButtonAlarms.ButtonPressed += new System.EventHandler(this.Event_pushButtonAlarms_ButtonPressed);
      // 
      // pPopupAlarms
      // 
      this.pPopupAlarms._Mode = PopupDialogLib.PPopupMenu.Mode.IsDropDown;
      this.pPopupAlarms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelAlarmsTitle,
            this.toolStripSeparator4,
            this.toolStripMenuUPSAlarm,
            this.toolStripMenuOverTempAlarm});
      this.pPopupAlarms.Name = "pPopupAlarms";
      this.pPopupAlarms.ShowImageMargin = false;
      this.pPopupAlarms.Size = new System.Drawing.Size(321, 113);
      // 
      // toolStripLabelAlarmsTitle
      // 
      this.toolStripLabelAlarmsTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripLabelAlarmsTitle.ForeColor = System.Drawing.Color.DarkBlue;
      this.toolStripLabelAlarmsTitle.Name = "toolStripLabelAlarmsTitle";
      this.toolStripLabelAlarmsTitle.Size = new System.Drawing.Size(195, 36);
      this.toolStripLabelAlarmsTitle.Text = "`Alarms Menu";
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(317, 6);
      // 
      // toolStripMenuUPSAlarm
      // 
      this.toolStripMenuUPSAlarm.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuUPSAlarm.Name = "toolStripMenuUPSAlarm";
      this.toolStripMenuUPSAlarm.Size = new System.Drawing.Size(320, 32);
      this.toolStripMenuUPSAlarm.Text = "`UPS Alarm";
      this.toolStripMenuUPSAlarm.Click += new System.EventHandler(this.Event_toolStripMenuUPSAlarm_Click);
      // 
      // toolStripMenuOverTempAlarm
      // 
      this.toolStripMenuOverTempAlarm.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuOverTempAlarm.Name = "toolStripMenuOverTempAlarm";
      this.toolStripMenuOverTempAlarm.Size = new System.Drawing.Size(320, 32);
      this.toolStripMenuOverTempAlarm.Text = "`Over Temperature Alarm";
      this.toolStripMenuOverTempAlarm.Click += new System.EventHandler(this.Event_toolStripMenuOverTempAlarm_Click);
      // 
      // pushButtonConfiguration
      // 
      this.pushButtonConfiguration.ContextMenuStrip = this.pPopupMenuToolBox;
      this.pushButtonConfiguration.DisabledImage = null;
      this.pushButtonConfiguration.HoldDown = false;
      this.pushButtonConfiguration.IsPressed = false;
      this.pushButtonConfiguration.Location = new System.Drawing.Point(0, 0);
      this.pushButtonConfiguration.Name = "pushButtonConfiguration";
      this.pushButtonConfiguration.PressedImage = null;
      this.pushButtonConfiguration.Size = new System.Drawing.Size(64, 64);
      this.pushButtonConfiguration.TabIndex = 19;
      this.pushButtonConfiguration.UnpressedImage = null;
      this.pushButtonConfiguration.ButtonPressed += new System.EventHandler(this.Event_pushButtonConfiguration_ButtonPressed);
      // 
      // pPopupMenuToolBox
      // 
      this.pPopupMenuToolBox._Mode = PopupDialogLib.PPopupMenu.Mode.IsDropDown;
      this.pPopupMenuToolBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
      this.pPopupMenuToolBox.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.pPopupMenuToolBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelToolBoxTitle,
            this.toolStripSeparatorToolBox,
            this.toolStripMenuItemLogReader,
            this.toolStripMenuItemResetSystemStatistics,
            this.toolStripMenuItemPrintSystemReport,
            this.toolStripSeparator2,
            this.toolStripMenuItemCPUTemperature,
            this.toolStripMenuItemUPSInformation,
            this.toolStripMenuItemHardwareWebPages,
            this.toolStripMenuItemChartConfiguration,
            this.tsmiNPPS,
            this.toolStripMenuItemOPCConfiguration,
            this.tsmiDefectWriting,
            this.toolStripMenuItemSystem,
            this.toolStripSeparator1,
            this.toolStripMenuItemExitSystem});
      this.pPopupMenuToolBox.Name = "pPopupMenuToolBox";
      this.pPopupMenuToolBox.ShowImageMargin = false;
      this.pPopupMenuToolBox.Size = new System.Drawing.Size(316, 445);
      this.pPopupMenuToolBox.Opening += new System.ComponentModel.CancelEventHandler(this.Event_pPopupMenuToolBox_Opening);
      // 
      // toolStripLabelToolBoxTitle
      // 
      this.toolStripLabelToolBoxTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripLabelToolBoxTitle.ForeColor = System.Drawing.Color.DarkBlue;
      this.toolStripLabelToolBoxTitle.Name = "toolStripLabelToolBoxTitle";
      this.toolStripLabelToolBoxTitle.Size = new System.Drawing.Size(177, 36);
      this.toolStripLabelToolBoxTitle.Text = "`Tools Menu";
      // 
      // toolStripSeparatorToolBox
      // 
      this.toolStripSeparatorToolBox.ForeColor = System.Drawing.Color.DarkBlue;
      this.toolStripSeparatorToolBox.Name = "toolStripSeparatorToolBox";
      this.toolStripSeparatorToolBox.Size = new System.Drawing.Size(312, 6);
      // 
      // toolStripMenuItemLogReader
      // 
      this.toolStripMenuItemLogReader.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemLogReader.Name = "toolStripMenuItemLogReader";
      this.toolStripMenuItemLogReader.Size = new System.Drawing.Size(315, 32);
      this.toolStripMenuItemLogReader.Text = "`Log Reader";
      this.toolStripMenuItemLogReader.Click += new System.EventHandler(this.Event_toolStripMenuItemLogReader_Click);
      // 
      // toolStripMenuItemResetSystemStatistics
      // 
      this.toolStripMenuItemResetSystemStatistics.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemResetSystemStatistics.Name = "toolStripMenuItemResetSystemStatistics";
      this.toolStripMenuItemResetSystemStatistics.Size = new System.Drawing.Size(315, 32);
      this.toolStripMenuItemResetSystemStatistics.Text = "`Reset System Statistics";
      this.toolStripMenuItemResetSystemStatistics.Click += new System.EventHandler(this.Event_toolStripMenuItemResetSystemStatistics_Click);
      // 
      // toolStripMenuItemPrintSystemReport
      // 
      this.toolStripMenuItemPrintSystemReport.Enabled = false;
      this.toolStripMenuItemPrintSystemReport.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemPrintSystemReport.Name = "toolStripMenuItemPrintSystemReport";
      this.toolStripMenuItemPrintSystemReport.Size = new System.Drawing.Size(315, 32);
      this.toolStripMenuItemPrintSystemReport.Text = "`Print System Report";
      this.toolStripMenuItemPrintSystemReport.Visible = false;
      this.toolStripMenuItemPrintSystemReport.Click += new System.EventHandler(this.Event_toolStripMenuItemPrintSystemReport_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(312, 6);
      // 
      // toolStripMenuItemCPUTemperature
      // 
      this.toolStripMenuItemCPUTemperature.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
      this.toolStripMenuItemCPUTemperature.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemCPUTemperature.ForeColor = System.Drawing.Color.Black;
      this.toolStripMenuItemCPUTemperature.Name = "toolStripMenuItemCPUTemperature";
      this.toolStripMenuItemCPUTemperature.Size = new System.Drawing.Size(315, 32);
      this.toolStripMenuItemCPUTemperature.Text = "`CPU Temperature";
      this.toolStripMenuItemCPUTemperature.Click += new System.EventHandler(this.Event_toolStripMenuItemCPUTemperature_Click);
      // 
      // toolStripMenuItemUPSInformation
      // 
      this.toolStripMenuItemUPSInformation.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemUPSInformation.Name = "toolStripMenuItemUPSInformation";
      this.toolStripMenuItemUPSInformation.Size = new System.Drawing.Size(315, 32);
      this.toolStripMenuItemUPSInformation.Text = "`UPS Information";
      this.toolStripMenuItemUPSInformation.Click += new System.EventHandler(this.Event_toolStripMenuItemUPSInformation_Click);
      // 
      // toolStripMenuItemHardwareWebPages
      // 
      this.toolStripMenuItemHardwareWebPages.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemHardwareWebPages.Name = "toolStripMenuItemHardwareWebPages";
      this.toolStripMenuItemHardwareWebPages.Size = new System.Drawing.Size(315, 32);
      this.toolStripMenuItemHardwareWebPages.Text = "`Hardware Web Pages";
      this.toolStripMenuItemHardwareWebPages.Click += new System.EventHandler(this.Event_toolStripMenuItemHardwareWebPages_Click);
      // 
      // toolStripMenuItemChartConfiguration
      // 
      this.toolStripMenuItemChartConfiguration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemChartConfiguration.Name = "toolStripMenuItemChartConfiguration";
      this.toolStripMenuItemChartConfiguration.Size = new System.Drawing.Size(315, 32);
      this.toolStripMenuItemChartConfiguration.Text = "`Chart Configuration";
      this.toolStripMenuItemChartConfiguration.Click += new System.EventHandler(this.Event_toolStripMenuItemChartConfiguration_Click);
      // 
      // tsmiNPPS
      // 
      this.tsmiNPPS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNPPSConfigure});
      this.tsmiNPPS.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tsmiNPPS.Name = "tsmiNPPS";
      this.tsmiNPPS.Size = new System.Drawing.Size(315, 32);
      // 
      // tsmiNPPSConfigure
      // 
      this.tsmiNPPSConfigure.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tsmiNPPSConfigure.Name = "tsmiNPPSConfigure";
      this.tsmiNPPSConfigure.Size = new System.Drawing.Size(72, 22);
      this.tsmiNPPSConfigure.Visible = false;
      this.tsmiNPPSConfigure.Click += new System.EventHandler(this.Event_tsmiNPPSConfigure_Click);
      // 
      // toolStripMenuItemOPCConfiguration
      // 
      this.toolStripMenuItemOPCConfiguration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemOPCConfiguration.Name = "toolStripMenuItemOPCConfiguration";
      this.toolStripMenuItemOPCConfiguration.Size = new System.Drawing.Size(315, 32);
      this.toolStripMenuItemOPCConfiguration.Text = "`OPC Configuration";
      this.toolStripMenuItemOPCConfiguration.Click += new System.EventHandler(this.Event_toolStripMenuItemOPCConfiguration_Click);
      // 
      // tsmiDefectWriting
      // 
      this.tsmiDefectWriting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDefectWritingConfigure});
      this.tsmiDefectWriting.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tsmiDefectWriting.Name = "tsmiDefectWriting";
      this.tsmiDefectWriting.Size = new System.Drawing.Size(315, 32);
      // 
      // tsmiDefectWritingConfigure
      // 
      this.tsmiDefectWritingConfigure.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tsmiDefectWritingConfigure.Name = "tsmiDefectWritingConfigure";
      this.tsmiDefectWritingConfigure.Size = new System.Drawing.Size(72, 22);
      this.tsmiDefectWritingConfigure.Click += new System.EventHandler(this.Event_tsmiDefectWritingConfigure_Click);
      // 
      // toolStripMenuItemSystem
      // 
      this.toolStripMenuItemSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemGoOnlineAtStartup,
            this.toolStripMenuItemDateTime,
            this.toolStripMenuItemPrinter,
            this.tsmiSaveEveryImage,
            this.tsmiCleanTouchScreen,
            this.toolStripMenuItemSerialNumber,
            this.toolStripMenuItemForcedEngineeringMode});
      this.toolStripMenuItemSystem.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemSystem.Name = "toolStripMenuItemSystem";
      this.toolStripMenuItemSystem.Size = new System.Drawing.Size(315, 32);
      this.toolStripMenuItemSystem.Text = "`System";
      // 
      // toolStripMenuItemGoOnlineAtStartup
      // 
      this.toolStripMenuItemGoOnlineAtStartup.Name = "toolStripMenuItemGoOnlineAtStartup";
      this.toolStripMenuItemGoOnlineAtStartup.Size = new System.Drawing.Size(455, 32);
      this.toolStripMenuItemGoOnlineAtStartup.Text = "`Go Online At Startup";
      this.toolStripMenuItemGoOnlineAtStartup.Click += new System.EventHandler(this.Event_MenuItemGoOnlineAtStartup_Click);
      // 
      // toolStripMenuItemDateTime
      // 
      this.toolStripMenuItemDateTime.Name = "toolStripMenuItemDateTime";
      this.toolStripMenuItemDateTime.Size = new System.Drawing.Size(455, 32);
      this.toolStripMenuItemDateTime.Text = "`Set Date and Time";
      this.toolStripMenuItemDateTime.Click += new System.EventHandler(this.Event_MenuItemDateTime_Click);
      // 
      // toolStripMenuItemPrinter
      // 
      this.toolStripMenuItemPrinter.Name = "toolStripMenuItemPrinter";
      this.toolStripMenuItemPrinter.Size = new System.Drawing.Size(455, 32);
      this.toolStripMenuItemPrinter.Text = "`Setup Printer";
      this.toolStripMenuItemPrinter.Click += new System.EventHandler(this.Event_MenuItemPrinter_Click);
      // 
      // tsmiSaveEveryImage
      // 
      this.tsmiSaveEveryImage.Name = "tsmiSaveEveryImage";
      this.tsmiSaveEveryImage.Size = new System.Drawing.Size(455, 32);
      this.tsmiSaveEveryImage.Text = "`Save Every Image";
      this.tsmiSaveEveryImage.Click += new System.EventHandler(this.Event_tsmiSaveEveryImage_Click);
      // 
      // tsmiCleanTouchScreen
      // 
      this.tsmiCleanTouchScreen.Name = "tsmiCleanTouchScreen";
      this.tsmiCleanTouchScreen.Size = new System.Drawing.Size(455, 32);
      this.tsmiCleanTouchScreen.Text = "`Disable Touch Screen for Cleaning";
      this.tsmiCleanTouchScreen.Click += new System.EventHandler(this.Event_MenuCleanTouchScreen_Click);
      // 
      // toolStripMenuItemSerialNumber
      // 
      this.toolStripMenuItemSerialNumber.Name = "toolStripMenuItemSerialNumber";
      this.toolStripMenuItemSerialNumber.Size = new System.Drawing.Size(455, 32);
      this.toolStripMenuItemSerialNumber.Text = "`Set Serial Number";
      this.toolStripMenuItemSerialNumber.Click += new System.EventHandler(this.Event_MenuItemSerialNumber_Click);
      // 
      // toolStripMenuItemForcedEngineeringMode
      // 
      this.toolStripMenuItemForcedEngineeringMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemForcedEngineeringModeEnable});
      this.toolStripMenuItemForcedEngineeringMode.Name = "toolStripMenuItemForcedEngineeringMode";
      this.toolStripMenuItemForcedEngineeringMode.Size = new System.Drawing.Size(455, 32);
      this.toolStripMenuItemForcedEngineeringMode.Text = "`Forced Engineering Mode";
      // 
      // toolStripMenuItemForcedEngineeringModeEnable
      // 
      this.toolStripMenuItemForcedEngineeringModeEnable.Name = "toolStripMenuItemForcedEngineeringModeEnable";
      this.toolStripMenuItemForcedEngineeringModeEnable.Size = new System.Drawing.Size(164, 32);
      this.toolStripMenuItemForcedEngineeringModeEnable.Text = "`Enable";
      this.toolStripMenuItemForcedEngineeringModeEnable.Click += new System.EventHandler(this.Event_tsmiForcedEngineeringModeEnable_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(312, 6);
      // 
      // toolStripMenuItemExitSystem
      // 
      this.toolStripMenuItemExitSystem.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemExitSystem.ForeColor = System.Drawing.Color.Black;
      this.toolStripMenuItemExitSystem.Name = "toolStripMenuItemExitSystem";
      this.toolStripMenuItemExitSystem.Size = new System.Drawing.Size(315, 32);
      this.toolStripMenuItemExitSystem.Text = "`Exit System";
      this.toolStripMenuItemExitSystem.Click += new System.EventHandler(this.Event_toolStripMenuItemExitSystem_Click);
      // 
      // transPictureBoxDivider1
      // 
      this.transPictureBoxDivider1.Location = new System.Drawing.Point(377, 6);
      this.transPictureBoxDivider1.Name = "transPictureBoxDivider1";
      this.transPictureBoxDivider1.Size = new System.Drawing.Size(9, 64);
      this.transPictureBoxDivider1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.transPictureBoxDivider1.TabIndex = 15;
      this.transPictureBoxDivider1.TabStop = false;
      // 
      // transPictureBoxDivider2
      // 
      this.transPictureBoxDivider2.Location = new System.Drawing.Point(222, 6);
      this.transPictureBoxDivider2.Name = "transPictureBoxDivider2";
      this.transPictureBoxDivider2.Size = new System.Drawing.Size(100, 50);
      this.transPictureBoxDivider2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.transPictureBoxDivider2.TabIndex = 15;
      this.transPictureBoxDivider2.TabStop = false;
      // 
      // pushButtonLanguage
      // 
      this.pushButtonLanguage.DisabledImage = null;
      this.pushButtonLanguage.HoldDown = false;
      this.pushButtonLanguage.IsPressed = false;
      this.pushButtonLanguage.Location = new System.Drawing.Point(0, 0);
      this.pushButtonLanguage.Name = "pushButtonLanguage";
      this.pushButtonLanguage.PressedImage = null;
      this.pushButtonLanguage.Size = new System.Drawing.Size(64, 64);
      this.pushButtonLanguage.TabIndex = 14;
      this.pushButtonLanguage.UnpressedImage = null;
      this.pushButtonLanguage.ButtonPressed += new System.EventHandler(this.Event_pushButtonLanguage_ButtonPressed);
      // 
      // pushButtonHelp
      // 
      this.pushButtonHelp.ContextMenuStrip = this.pPopupMenuHelpMenu;
      this.pushButtonHelp.DisabledImage = null;
      this.pushButtonHelp.HoldDown = false;
      this.pushButtonHelp.IsPressed = false;
      this.pushButtonHelp.Location = new System.Drawing.Point(0, 0);
      this.pushButtonHelp.Name = "pushButtonHelp";
      this.pushButtonHelp.PressedImage = null;
      this.pushButtonHelp.Size = new System.Drawing.Size(64, 64);
      this.pushButtonHelp.TabIndex = 13;
      this.pushButtonHelp.UnpressedImage = null;
      this.pushButtonHelp.ButtonPressed += new System.EventHandler(this.Event_pushButtonHelp_ButtonPressed);
      // 
      // pPopupMenuHelpMenu
      // 
      this.pPopupMenuHelpMenu._Mode = PopupDialogLib.PPopupMenu.Mode.IsDropDown;
      this.pPopupMenuHelpMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
      this.pPopupMenuHelpMenu.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.pPopupMenuHelpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelHelpMenuTitle,
            this.tsepHelpMenu,
            this.tsmiHelpDocuments,
            this.tsmiRemoteSupport,
            this.tsmiConfigureHangDump,
            this.tsmiHelpAbout});
      this.pPopupMenuHelpMenu.Name = "pPopupMenuHelpMenu";
      this.pPopupMenuHelpMenu.ShowImageMargin = false;
      this.pPopupMenuHelpMenu.Size = new System.Drawing.Size(299, 177);
      // 
      // toolStripLabelHelpMenuTitle
      // 
      this.toolStripLabelHelpMenuTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripLabelHelpMenuTitle.ForeColor = System.Drawing.Color.DarkBlue;
      this.toolStripLabelHelpMenuTitle.Name = "toolStripLabelHelpMenuTitle";
      this.toolStripLabelHelpMenuTitle.Size = new System.Drawing.Size(165, 36);
      this.toolStripLabelHelpMenuTitle.Text = "`Help Menu";
      // 
      // tsepHelpMenu
      // 
      this.tsepHelpMenu.ForeColor = System.Drawing.Color.DarkBlue;
      this.tsepHelpMenu.Name = "tsepHelpMenu";
      this.tsepHelpMenu.Size = new System.Drawing.Size(295, 6);
      // 
      // tsmiHelpDocuments
      // 
      this.tsmiHelpDocuments.Name = "tsmiHelpDocuments";
      this.tsmiHelpDocuments.Size = new System.Drawing.Size(298, 32);
      this.tsmiHelpDocuments.Text = "`Help Documents";
      this.tsmiHelpDocuments.DropDownOpening += new System.EventHandler(this.Event_tsmiHelpDocuments_DropDownOpening);
      // 
      // tsmiRemoteSupport
      // 
      this.tsmiRemoteSupport.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tsmiRemoteSupport.ForeColor = System.Drawing.Color.Black;
      this.tsmiRemoteSupport.Name = "tsmiRemoteSupport";
      this.tsmiRemoteSupport.Size = new System.Drawing.Size(298, 32);
      this.tsmiRemoteSupport.Text = "`Remote Support";
      this.tsmiRemoteSupport.Click += new System.EventHandler(this.Event_tsmiRemoteSupport_Click);
      // 
      // tsmiConfigureHangDump
      // 
      this.tsmiConfigureHangDump.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tsmiConfigureHangDump.ForeColor = System.Drawing.Color.Black;
      this.tsmiConfigureHangDump.Name = "tsmiConfigureHangDump";
      this.tsmiConfigureHangDump.Size = new System.Drawing.Size(298, 32);
      this.tsmiConfigureHangDump.Text = "`Configure Hang Dump";
      this.tsmiConfigureHangDump.Click += new System.EventHandler(this.Event_tsmiConfigureHangDump_Click);
      // 
      // tsmiHelpAbout
      // 
      this.tsmiHelpAbout.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tsmiHelpAbout.ForeColor = System.Drawing.Color.Black;
      this.tsmiHelpAbout.Name = "tsmiHelpAbout";
      this.tsmiHelpAbout.Size = new System.Drawing.Size(298, 32);
      this.tsmiHelpAbout.Text = "`About";
      this.tsmiHelpAbout.Click += new System.EventHandler(this.Event_tsmiHelpAbout_Click);
      // 
      // pushButtonBackupRestore
      // 
      this.pushButtonBackupRestore.ContextMenuStrip = this.pPopupMenuBackupRestore;
      this.pushButtonBackupRestore.DisabledImage = null;
      this.pushButtonBackupRestore.HoldDown = false;
      this.pushButtonBackupRestore.IsPressed = false;
      this.pushButtonBackupRestore.Location = new System.Drawing.Point(0, 0);
      this.pushButtonBackupRestore.Name = "pushButtonBackupRestore";
      this.pushButtonBackupRestore.PressedImage = null;
      this.pushButtonBackupRestore.Size = new System.Drawing.Size(64, 64);
      this.pushButtonBackupRestore.TabIndex = 13;
      this.pushButtonBackupRestore.UnpressedImage = null;
      this.pushButtonBackupRestore.ButtonPressed += new System.EventHandler(this.Event_pushButtonBackupRestore_ButtonPressed);
      // 
      // pPopupMenuBackupRestore
      // 
      this.pPopupMenuBackupRestore._Mode = PopupDialogLib.PPopupMenu.Mode.IsDropDown;
      this.pPopupMenuBackupRestore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
      this.pPopupMenuBackupRestore.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
      this.pPopupMenuBackupRestore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelBackupRestoreMenuTitle,
            this.tssBackupRestore,
            this.tsmiCreateSupportPackage,
            this.tsmiRestoreSupportPackage,
            this.tsmiLaunchWindowsExplorer,
            this.tsmiDiskImagingSoftware});
      this.pPopupMenuBackupRestore.Name = "pPopupMenuBackupRestoreMenu";
      this.pPopupMenuBackupRestore.ShowImageMargin = false;
      this.pPopupMenuBackupRestore.Size = new System.Drawing.Size(407, 199);
      this.pPopupMenuBackupRestore.Text = "`Backup and Restore Menu";
      // 
      // toolStripLabelBackupRestoreMenuTitle
      // 
      this.toolStripLabelBackupRestoreMenuTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripLabelBackupRestoreMenuTitle.ForeColor = System.Drawing.Color.DarkBlue;
      this.toolStripLabelBackupRestoreMenuTitle.Name = "toolStripLabelBackupRestoreMenuTitle";
      this.toolStripLabelBackupRestoreMenuTitle.Size = new System.Drawing.Size(371, 36);
      this.toolStripLabelBackupRestoreMenuTitle.Text = "`Backup and Restore Menu";
      // 
      // tssBackupRestore
      // 
      this.tssBackupRestore.Name = "tssBackupRestore";
      this.tssBackupRestore.Size = new System.Drawing.Size(403, 6);
      // 
      // tsmiDiskImagingSoftware
      // 
      this.tsmiDiskImagingSoftware.Name = "tsmiDiskImagingSoftware";
      this.tsmiDiskImagingSoftware.Size = new System.Drawing.Size(406, 32);
      this.tsmiDiskImagingSoftware.Text = "`Disk Imaging Software";
      this.tsmiDiskImagingSoftware.Click += new System.EventHandler(this.Event_tsmiDiskImagingSoftware_Click);
      // 
      // tsmiCreateSupportPackage
      // 
      this.tsmiCreateSupportPackage.Name = "tsmiCreateSupportPackage";
      this.tsmiCreateSupportPackage.Size = new System.Drawing.Size(406, 32);
      this.tsmiCreateSupportPackage.Text = "`Create Support Package";
      this.tsmiCreateSupportPackage.Click += new System.EventHandler(this.Event_tsmiCreateSupportPackage_Click);
      // 
      // tsmiRestoreSupportPackage
      // 
      this.tsmiRestoreSupportPackage.Name = "tsmiRestoreSupportPackage";
      this.tsmiRestoreSupportPackage.Size = new System.Drawing.Size(406, 32);
      this.tsmiRestoreSupportPackage.Text = "`Restore from Support Package";
      this.tsmiRestoreSupportPackage.Click += new System.EventHandler(this.Event_tsmiRestoreSupportPackage_Click);
      // 
      // tsmiLaunchWindowsExplorer
      // 
      this.tsmiLaunchWindowsExplorer.Name = "tsmiLaunchWindowsExplorer";
      this.tsmiLaunchWindowsExplorer.Size = new System.Drawing.Size(406, 32);
      this.tsmiLaunchWindowsExplorer.Text = "`Launch Windows Explorer";
      this.tsmiLaunchWindowsExplorer.Click += new System.EventHandler(this.Event_tsmiLaunchWindowsExplorer_Click);
      // 
      // pushButtonStar
      // 
      this.pushButtonStar.ContextMenuStrip = this.pPopupMenuStar;
      this.pushButtonStar.DisabledImage = null;
      this.pushButtonStar.HoldDown = false;
      this.pushButtonStar.IsPressed = false;
      this.pushButtonStar.Location = new System.Drawing.Point(0, 0);
      this.pushButtonStar.Name = "pushButtonStar";
      this.pushButtonStar.PressedImage = null;
      this.pushButtonStar.Size = new System.Drawing.Size(64, 64);
      this.pushButtonStar.TabIndex = 13;
      this.pushButtonStar.UnpressedImage = null;
      this.pushButtonStar.ButtonPressed += new System.EventHandler(this.Event_pushButtonStar_ButtonPressed);
      // 
      // pPopupMenuStar
      // 
      this.pPopupMenuStar._Mode = PopupDialogLib.PPopupMenu.Mode.IsDropDown;
      this.pPopupMenuStar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(196)))), ((int)(((byte)(230)))));
      this.pPopupMenuStar.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.pPopupMenuStar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelStarTitle,
            this.toolStripSeparatorStar,
            this.toolStripMenuItemPrintScreen,
            this.tsmiOPCTestClient});
      this.pPopupMenuStar.Name = "pPopupMenuStar";
      this.pPopupMenuStar.ShowImageMargin = false;
      this.pPopupMenuStar.Size = new System.Drawing.Size(197, 81);
      // 
      // toolStripLabelStarTitle
      // 
      this.toolStripLabelStarTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripLabelStarTitle.ForeColor = System.Drawing.Color.DarkBlue;
      this.toolStripLabelStarTitle.Name = "toolStripLabelStarTitle";
      this.toolStripLabelStarTitle.Size = new System.Drawing.Size(159, 36);
      this.toolStripLabelStarTitle.Text = "`Star Menu";
      // 
      // toolStripSeparatorStar
      // 
      this.toolStripSeparatorStar.ForeColor = System.Drawing.Color.DarkBlue;
      this.toolStripSeparatorStar.Name = "toolStripSeparatorStar";
      this.toolStripSeparatorStar.Size = new System.Drawing.Size(193, 6);
      // 
      // toolStripMenuItemPrintScreen
      // 
      this.toolStripMenuItemPrintScreen.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemPrintScreen.Name = "toolStripMenuItemPrintScreen";
      this.toolStripMenuItemPrintScreen.Size = new System.Drawing.Size(196, 32);
      this.toolStripMenuItemPrintScreen.Text = "`Print Screen";
      this.toolStripMenuItemPrintScreen.Click += new System.EventHandler(this.Event_tsmiPrintScreen_Click);
      // 
      // tsmiOPCTestClient
      // 
      this.tsmiOPCTestClient.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tsmiOPCTestClient.ForeColor = System.Drawing.Color.Black;
      this.tsmiOPCTestClient.Name = "tsmiOPCTestClient";
      this.tsmiOPCTestClient.Size = new System.Drawing.Size(298, 32);
      this.tsmiOPCTestClient.Text = "`OPC Test Client";
      this.tsmiOPCTestClient.Click += new System.EventHandler(this.Event_tsmiOPCTestClient_Click);
      // 
      // bitmapLabelHeader
      // 
      this.bitmapLabelHeader._VAdjust = 0;
      this.bitmapLabelHeader.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bitmapLabelHeader.ForeColor = System.Drawing.Color.White;
      this.bitmapLabelHeader.Location = new System.Drawing.Point(0, 0);
      this.bitmapLabelHeader.Name = "bitmapLabelHeader";
      this.bitmapLabelHeader.Size = new System.Drawing.Size(256, 54);
      this.bitmapLabelHeader.TabIndex = 0;
      this.bitmapLabelHeader.Text = "`System Overview";
      this.bitmapLabelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // pPopupMenuStatistics1
      // 
      this.pPopupMenuStatistics1._Mode = PopupDialogLib.PPopupMenu.Mode.IsDropDown;
      this.pPopupMenuStatistics1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.pPopupMenuStatistics1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemResetStatisticsOnAllLanes,
            this.toolStripMenuItemResetLastNStatisticsOnAllLanes,
            this.toolStripMenuItemStatisticsReset1,
            this.toolStripMenuItemLastNStatisticsReset1,
            this.toolStripMenuItemStatisticsPrintLaneReport1,
            this.toolStripMenuItemStatisticsLastReset1});
      this.pPopupMenuStatistics1.Name = "pPopupMenuStatistics1";
      this.pPopupMenuStatistics1.ShowImageMargin = false;
      this.pPopupMenuStatistics1.Size = new System.Drawing.Size(443, 196);
      // 
      // toolStripMenuItemResetStatisticsOnAllLanes
      // 
      this.toolStripMenuItemResetStatisticsOnAllLanes.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemResetStatisticsOnAllLanes.Name = "toolStripMenuItemResetStatisticsOnAllLanes";
      this.toolStripMenuItemResetStatisticsOnAllLanes.Size = new System.Drawing.Size(442, 32);
      this.toolStripMenuItemResetStatisticsOnAllLanes.Text = "`Reset Statistics on All Lanes";
      this.toolStripMenuItemResetStatisticsOnAllLanes.Click += new System.EventHandler(this.Event_toolStripMenuItemResetStatisticsOnAllLanes_Click);
      // 
      // toolStripMenuItemResetLastNStatisticsOnAllLanes
      // 
      this.toolStripMenuItemResetLastNStatisticsOnAllLanes.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemResetLastNStatisticsOnAllLanes.Name = "toolStripMenuItemResetLastNStatisticsOnAllLanes";
      this.toolStripMenuItemResetLastNStatisticsOnAllLanes.Size = new System.Drawing.Size(442, 32);
      this.toolStripMenuItemResetLastNStatisticsOnAllLanes.Text = "`Reset Last-N Statistics on All Lanes";
      this.toolStripMenuItemResetLastNStatisticsOnAllLanes.Click += new System.EventHandler(this.Event_toolStripMenuItemResetLastNStatisticsOnAllLanes_Click);
      // 
      // toolStripMenuItemStatisticsReset1
      // 
      this.toolStripMenuItemStatisticsReset1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsReset1.Name = "toolStripMenuItemStatisticsReset1";
      this.toolStripMenuItemStatisticsReset1.Size = new System.Drawing.Size(442, 32);
      this.toolStripMenuItemStatisticsReset1.Text = "`Reset Lane Statistics";
      this.toolStripMenuItemStatisticsReset1.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsReset_Click);
      // 
      // toolStripMenuItemLastNStatisticsReset1
      // 
      this.toolStripMenuItemLastNStatisticsReset1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemLastNStatisticsReset1.Name = "toolStripMenuItemLastNStatisticsReset1";
      this.toolStripMenuItemLastNStatisticsReset1.Size = new System.Drawing.Size(442, 32);
      this.toolStripMenuItemLastNStatisticsReset1.Text = "`Reset Lane Last-N Statistics";
      this.toolStripMenuItemLastNStatisticsReset1.Click += new System.EventHandler(this.Event_toolStripMenuItemLastNStatisticsReset_Click);
      // 
      // toolStripMenuItemStatisticsPrintLaneReport1
      // 
      this.toolStripMenuItemStatisticsPrintLaneReport1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsPrintLaneReport1.Name = "toolStripMenuItemStatisticsPrintLaneReport1";
      this.toolStripMenuItemStatisticsPrintLaneReport1.Size = new System.Drawing.Size(442, 32);
      this.toolStripMenuItemStatisticsPrintLaneReport1.Text = "`Print Lane Report";
      this.toolStripMenuItemStatisticsPrintLaneReport1.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsPrintLaneReport_Click);
      // 
      // toolStripMenuItemStatisticsLastReset1
      // 
      this.toolStripMenuItemStatisticsLastReset1.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsLastReset1.Name = "toolStripMenuItemStatisticsLastReset1";
      this.toolStripMenuItemStatisticsLastReset1.Size = new System.Drawing.Size(442, 32);
      this.toolStripMenuItemStatisticsLastReset1.Text = "`Statistics Last Reset";
      this.toolStripMenuItemStatisticsLastReset1.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsLastReset_Click);
      // 
      // toolStripLabelStatisticsTitle
      // 
      this.toolStripLabelStatisticsTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripLabelStatisticsTitle.ForeColor = System.Drawing.Color.DarkBlue;
      this.toolStripLabelStatisticsTitle.Name = "toolStripLabelStatisticsTitle";
      this.toolStripLabelStatisticsTitle.Size = new System.Drawing.Size(226, 36);
      this.toolStripLabelStatisticsTitle.Text = "`Statistics Menu";
      // 
      // toolStripSeparatorStatistics
      // 
      this.toolStripSeparatorStatistics.ForeColor = System.Drawing.Color.DarkBlue;
      this.toolStripSeparatorStatistics.Name = "toolStripSeparatorStatistics";
      this.toolStripSeparatorStatistics.Size = new System.Drawing.Size(362, 6);
      // 
      // pPopupMenuStatistics2
      // 
      this.pPopupMenuStatistics2._Mode = PopupDialogLib.PPopupMenu.Mode.IsDropDown;
      this.pPopupMenuStatistics2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.pPopupMenuStatistics2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemStatisticsReset2,
            this.toolStripMenuItemLastNStatisticsReset2,
            this.toolStripMenuItemStatisticsPrintLaneReport2,
            this.toolStripMenuItemStatisticsLastReset2});
      this.pPopupMenuStatistics2.Name = "pPopupMenuStatistics2";
      this.pPopupMenuStatistics2.ShowImageMargin = false;
      this.pPopupMenuStatistics2.Size = new System.Drawing.Size(366, 132);
      // 
      // toolStripMenuItemStatisticsReset2
      // 
      this.toolStripMenuItemStatisticsReset2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsReset2.Name = "toolStripMenuItemStatisticsReset2";
      this.toolStripMenuItemStatisticsReset2.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsReset2.Text = "`Reset Lane Statistics";
      this.toolStripMenuItemStatisticsReset2.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsReset_Click);
      // 
      // toolStripMenuItemLastNStatisticsReset2
      // 
      this.toolStripMenuItemLastNStatisticsReset2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemLastNStatisticsReset2.Name = "toolStripMenuItemLastNStatisticsReset2";
      this.toolStripMenuItemLastNStatisticsReset2.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemLastNStatisticsReset2.Text = "`Reset Lane Last-N Statistics";
      this.toolStripMenuItemLastNStatisticsReset2.Click += new System.EventHandler(this.Event_toolStripMenuItemLastNStatisticsReset_Click);
      // 
      // toolStripMenuItemStatisticsPrintLaneReport2
      // 
      this.toolStripMenuItemStatisticsPrintLaneReport2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsPrintLaneReport2.Name = "toolStripMenuItemStatisticsPrintLaneReport2";
      this.toolStripMenuItemStatisticsPrintLaneReport2.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsPrintLaneReport2.Text = "`Print Lane Report";
      this.toolStripMenuItemStatisticsPrintLaneReport2.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsPrintLaneReport_Click);
      // 
      // toolStripMenuItemStatisticsLastReset2
      // 
      this.toolStripMenuItemStatisticsLastReset2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsLastReset2.Name = "toolStripMenuItemStatisticsLastReset2";
      this.toolStripMenuItemStatisticsLastReset2.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsLastReset2.Text = "`Statistics Last Reset";
      this.toolStripMenuItemStatisticsLastReset2.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsLastReset_Click);
      // 
      // pPopupMenuStatistics3
      // 
      this.pPopupMenuStatistics3._Mode = PopupDialogLib.PPopupMenu.Mode.IsDropDown;
      this.pPopupMenuStatistics3.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.pPopupMenuStatistics3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemStatisticsReset3,
            this.toolStripMenuItemLastNStatisticsReset3,
            this.toolStripMenuItemStatisticsPrintLaneReport3,
            this.toolStripMenuItemStatisticsLastReset3});
      this.pPopupMenuStatistics3.Name = "pPopupMenuStatistics3";
      this.pPopupMenuStatistics3.ShowImageMargin = false;
      this.pPopupMenuStatistics3.Size = new System.Drawing.Size(366, 132);
      // 
      // toolStripMenuItemStatisticsReset3
      // 
      this.toolStripMenuItemStatisticsReset3.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsReset3.Name = "toolStripMenuItemStatisticsReset3";
      this.toolStripMenuItemStatisticsReset3.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsReset3.Text = "`Reset Lane Statistics";
      this.toolStripMenuItemStatisticsReset3.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsReset_Click);
      // 
      // toolStripMenuItemLastNStatisticsReset3
      // 
      this.toolStripMenuItemLastNStatisticsReset3.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemLastNStatisticsReset3.Name = "toolStripMenuItemLastNStatisticsReset3";
      this.toolStripMenuItemLastNStatisticsReset3.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemLastNStatisticsReset3.Text = "`Reset Lane Last-N Statistics";
      this.toolStripMenuItemLastNStatisticsReset3.Click += new System.EventHandler(this.Event_toolStripMenuItemLastNStatisticsReset_Click);
      // 
      // toolStripMenuItemStatisticsPrintLaneReport3
      // 
      this.toolStripMenuItemStatisticsPrintLaneReport3.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsPrintLaneReport3.Name = "toolStripMenuItemStatisticsPrintLaneReport3";
      this.toolStripMenuItemStatisticsPrintLaneReport3.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsPrintLaneReport3.Text = "`Print Lane Report";
      this.toolStripMenuItemStatisticsPrintLaneReport3.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsPrintLaneReport_Click);
      // 
      // toolStripMenuItemStatisticsLastReset3
      // 
      this.toolStripMenuItemStatisticsLastReset3.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsLastReset3.Name = "toolStripMenuItemStatisticsLastReset3";
      this.toolStripMenuItemStatisticsLastReset3.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsLastReset3.Text = "`Statistics Last Reset";
      this.toolStripMenuItemStatisticsLastReset3.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsLastReset_Click);
      // 
      // pPopupMenuStatistics4
      // 
      this.pPopupMenuStatistics4._Mode = PopupDialogLib.PPopupMenu.Mode.IsDropDown;
      this.pPopupMenuStatistics4.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.pPopupMenuStatistics4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemStatisticsReset4,
            this.toolStripMenuItemLastNStatisticsReset4,
            this.toolStripMenuItemStatisticsPrintLaneReport4,
            this.toolStripMenuItemStatisticsLastReset4});
      this.pPopupMenuStatistics4.Name = "pPopupMenuStatistics4";
      this.pPopupMenuStatistics4.ShowImageMargin = false;
      this.pPopupMenuStatistics4.Size = new System.Drawing.Size(366, 132);
      // 
      // toolStripMenuItemStatisticsReset4
      // 
      this.toolStripMenuItemStatisticsReset4.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsReset4.Name = "toolStripMenuItemStatisticsReset4";
      this.toolStripMenuItemStatisticsReset4.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsReset4.Text = "`Reset Lane Statistics";
      this.toolStripMenuItemStatisticsReset4.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsReset_Click);
      // 
      // toolStripMenuItemLastNStatisticsReset4
      // 
      this.toolStripMenuItemLastNStatisticsReset4.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemLastNStatisticsReset4.Name = "toolStripMenuItemLastNStatisticsReset4";
      this.toolStripMenuItemLastNStatisticsReset4.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemLastNStatisticsReset4.Text = "`Reset Lane Last-N Statistics";
      this.toolStripMenuItemLastNStatisticsReset4.Click += new System.EventHandler(this.Event_toolStripMenuItemLastNStatisticsReset_Click);
      // 
      // toolStripMenuItemStatisticsPrintLaneReport4
      // 
      this.toolStripMenuItemStatisticsPrintLaneReport4.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsPrintLaneReport4.Name = "toolStripMenuItemStatisticsPrintLaneReport4";
      this.toolStripMenuItemStatisticsPrintLaneReport4.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsPrintLaneReport4.Text = "`Print Lane Report";
      this.toolStripMenuItemStatisticsPrintLaneReport4.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsPrintLaneReport_Click);
      // 
      // toolStripMenuItemStatisticsLastReset4
      // 
      this.toolStripMenuItemStatisticsLastReset4.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsLastReset4.Name = "toolStripMenuItemStatisticsLastReset4";
      this.toolStripMenuItemStatisticsLastReset4.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsLastReset4.Text = "`Statistics Last Reset";
      this.toolStripMenuItemStatisticsLastReset4.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsLastReset_Click);
      // 
      // pPopupMenuStatistics5
      // 
      this.pPopupMenuStatistics5._Mode = PopupDialogLib.PPopupMenu.Mode.IsDropDown;
      this.pPopupMenuStatistics5.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.pPopupMenuStatistics5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemStatisticsReset5,
            this.toolStripMenuItemLastNStatisticsReset5,
            this.toolStripMenuItemStatisticsPrintLaneReport5,
            this.toolStripMenuItemStatisticsLastReset5});
      this.pPopupMenuStatistics5.Name = "pPopupMenuStatistics5";
      this.pPopupMenuStatistics5.ShowImageMargin = false;
      this.pPopupMenuStatistics5.Size = new System.Drawing.Size(366, 132);
      // 
      // toolStripMenuItemStatisticsReset5
      // 
      this.toolStripMenuItemStatisticsReset5.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsReset5.Name = "toolStripMenuItemStatisticsReset5";
      this.toolStripMenuItemStatisticsReset5.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsReset5.Text = "`Reset Lane Statistics";
      this.toolStripMenuItemStatisticsReset5.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsReset_Click);
      // 
      // toolStripMenuItemLastNStatisticsReset5
      // 
      this.toolStripMenuItemLastNStatisticsReset5.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemLastNStatisticsReset5.Name = "toolStripMenuItemLastNStatisticsReset5";
      this.toolStripMenuItemLastNStatisticsReset5.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemLastNStatisticsReset5.Text = "`Reset Lane Last-N Statistics";
      this.toolStripMenuItemLastNStatisticsReset5.Click += new System.EventHandler(this.Event_toolStripMenuItemLastNStatisticsReset_Click);
      // 
      // toolStripMenuItemStatisticsPrintLaneReport5
      // 
      this.toolStripMenuItemStatisticsPrintLaneReport5.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsPrintLaneReport5.Name = "toolStripMenuItemStatisticsPrintLaneReport5";
      this.toolStripMenuItemStatisticsPrintLaneReport5.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsPrintLaneReport5.Text = "`Print Lane Report";
      this.toolStripMenuItemStatisticsPrintLaneReport5.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsPrintLaneReport_Click);
      // 
      // toolStripMenuItemStatisticsLastReset5
      // 
      this.toolStripMenuItemStatisticsLastReset5.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsLastReset5.Name = "toolStripMenuItemStatisticsLastReset5";
      this.toolStripMenuItemStatisticsLastReset5.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsLastReset5.Text = "`Statistics Last Reset";
      this.toolStripMenuItemStatisticsLastReset5.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsLastReset_Click);
      // 
      // pPopupMenuStatistics6
      // 
      this.pPopupMenuStatistics6._Mode = PopupDialogLib.PPopupMenu.Mode.IsDropDown;
      this.pPopupMenuStatistics6.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.pPopupMenuStatistics6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemStatisticsReset6,
            this.toolStripMenuItemLastNStatisticsReset6,
            this.toolStripMenuItemStatisticsPrintLaneReport6,
            this.toolStripMenuItemStatisticsLastReset6});
      this.pPopupMenuStatistics6.Name = "pPopupMenuStatistics6";
      this.pPopupMenuStatistics6.ShowImageMargin = false;
      this.pPopupMenuStatistics6.Size = new System.Drawing.Size(366, 132);
      // 
      // toolStripMenuItemStatisticsReset6
      // 
      this.toolStripMenuItemStatisticsReset6.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsReset6.Name = "toolStripMenuItemStatisticsReset6";
      this.toolStripMenuItemStatisticsReset6.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsReset6.Text = "`Reset Lane Statistics";
      this.toolStripMenuItemStatisticsReset6.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsReset_Click);
      // 
      // toolStripMenuItemLastNStatisticsReset6
      // 
      this.toolStripMenuItemLastNStatisticsReset6.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemLastNStatisticsReset6.Name = "toolStripMenuItemLastNStatisticsReset6";
      this.toolStripMenuItemLastNStatisticsReset6.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemLastNStatisticsReset6.Text = "`Reset Lane Last-N Statistics";
      this.toolStripMenuItemLastNStatisticsReset6.Click += new System.EventHandler(this.Event_toolStripMenuItemLastNStatisticsReset_Click);
      // 
      // toolStripMenuItemStatisticsPrintLaneReport6
      // 
      this.toolStripMenuItemStatisticsPrintLaneReport6.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsPrintLaneReport6.Name = "toolStripMenuItemStatisticsPrintLaneReport6";
      this.toolStripMenuItemStatisticsPrintLaneReport6.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsPrintLaneReport6.Text = "`Print Lane Report";
      this.toolStripMenuItemStatisticsPrintLaneReport6.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsPrintLaneReport_Click);
      // 
      // toolStripMenuItemStatisticsLastReset6
      // 
      this.toolStripMenuItemStatisticsLastReset6.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsLastReset6.Name = "toolStripMenuItemStatisticsLastReset6";
      this.toolStripMenuItemStatisticsLastReset6.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsLastReset6.Text = "`Statistics Last Reset";
      this.toolStripMenuItemStatisticsLastReset6.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsLastReset_Click);
      // 
      // pPopupMenuStatistics7
      // 
      this.pPopupMenuStatistics7._Mode = PopupDialogLib.PPopupMenu.Mode.IsDropDown;
      this.pPopupMenuStatistics7.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.pPopupMenuStatistics7.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemStatisticsReset7,
            this.toolStripMenuItemLastNStatisticsReset7,
            this.toolStripMenuItemStatisticsPrintLaneReport7,
            this.toolStripMenuItemStatisticsLastReset7});
      this.pPopupMenuStatistics7.Name = "pPopupMenuStatistics7";
      this.pPopupMenuStatistics7.ShowImageMargin = false;
      this.pPopupMenuStatistics7.Size = new System.Drawing.Size(366, 132);
      // 
      // toolStripMenuItemStatisticsReset7
      // 
      this.toolStripMenuItemStatisticsReset7.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsReset7.Name = "toolStripMenuItemStatisticsReset7";
      this.toolStripMenuItemStatisticsReset7.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsReset7.Text = "`Reset Lane Statistics";
      this.toolStripMenuItemStatisticsReset7.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsReset_Click);
      // 
      // toolStripMenuItemLastNStatisticsReset7
      // 
      this.toolStripMenuItemLastNStatisticsReset7.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemLastNStatisticsReset7.Name = "toolStripMenuItemLastNStatisticsReset7";
      this.toolStripMenuItemLastNStatisticsReset7.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemLastNStatisticsReset7.Text = "`Reset Lane Last-N Statistics";
      this.toolStripMenuItemLastNStatisticsReset7.Click += new System.EventHandler(this.Event_toolStripMenuItemLastNStatisticsReset_Click);
      // 
      // toolStripMenuItemStatisticsPrintLaneReport7
      // 
      this.toolStripMenuItemStatisticsPrintLaneReport7.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsPrintLaneReport7.Name = "toolStripMenuItemStatisticsPrintLaneReport7";
      this.toolStripMenuItemStatisticsPrintLaneReport7.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsPrintLaneReport7.Text = "`Print Lane Report";
      this.toolStripMenuItemStatisticsPrintLaneReport7.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsPrintLaneReport_Click);
      // 
      // toolStripMenuItemStatisticsLastReset7
      // 
      this.toolStripMenuItemStatisticsLastReset7.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsLastReset7.Name = "toolStripMenuItemStatisticsLastReset7";
      this.toolStripMenuItemStatisticsLastReset7.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsLastReset7.Text = "`Statistics Last Reset";
      this.toolStripMenuItemStatisticsLastReset7.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsLastReset_Click);
      // 
      // pPopupMenuStatistics8
      // 
      this.pPopupMenuStatistics8._Mode = PopupDialogLib.PPopupMenu.Mode.IsDropDown;
      this.pPopupMenuStatistics8.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.pPopupMenuStatistics8.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelStatisticsTitle,
            this.toolStripSeparatorStatistics,
            this.toolStripMenuItemStatisticsReset8,
            this.toolStripMenuItemLastNStatisticsReset8,
            this.toolStripMenuItemStatisticsPrintLaneReport8,
            this.toolStripMenuItemStatisticsLastReset8});
      this.pPopupMenuStatistics8.Name = "pPopupMenuStatistics";
      this.pPopupMenuStatistics8.ShowImageMargin = false;
      this.pPopupMenuStatistics8.Size = new System.Drawing.Size(366, 177);
      // 
      // toolStripMenuItemStatisticsReset8
      // 
      this.toolStripMenuItemStatisticsReset8.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsReset8.Name = "toolStripMenuItemStatisticsReset8";
      this.toolStripMenuItemStatisticsReset8.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsReset8.Text = "`Reset Lane Statistics";
      this.toolStripMenuItemStatisticsReset8.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsReset_Click);
      // 
      // toolStripMenuItemLastNStatisticsReset8
      // 
      this.toolStripMenuItemLastNStatisticsReset8.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemLastNStatisticsReset8.Name = "toolStripMenuItemLastNStatisticsReset8";
      this.toolStripMenuItemLastNStatisticsReset8.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemLastNStatisticsReset8.Text = "`Reset Lane Last-N Statistics";
      this.toolStripMenuItemLastNStatisticsReset8.Click += new System.EventHandler(this.Event_toolStripMenuItemLastNStatisticsReset_Click);
      // 
      // toolStripMenuItemStatisticsPrintLaneReport8
      // 
      this.toolStripMenuItemStatisticsPrintLaneReport8.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsPrintLaneReport8.Name = "toolStripMenuItemStatisticsPrintLaneReport8";
      this.toolStripMenuItemStatisticsPrintLaneReport8.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsPrintLaneReport8.Text = "`Print Lane Report";
      this.toolStripMenuItemStatisticsPrintLaneReport8.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsPrintLaneReport_Click);
      // 
      // toolStripMenuItemStatisticsLastReset8
      // 
      this.toolStripMenuItemStatisticsLastReset8.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemStatisticsLastReset8.Name = "toolStripMenuItemStatisticsLastReset8";
      this.toolStripMenuItemStatisticsLastReset8.Size = new System.Drawing.Size(365, 32);
      this.toolStripMenuItemStatisticsLastReset8.Text = "`Statistics Last Reset";
      this.toolStripMenuItemStatisticsLastReset8.Click += new System.EventHandler(this.Event_toolStripMenuItemStatisticsLastReset_Click);
      // 
      // FormSystemOverview
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(1920, 1185);
      this.Controls.Add(this.transPictureBoxLogAlert);
      this.Controls.Add(this.transPictureBoxUPSAlarm);
      this.Controls.Add(this.transPictureBoxTemperatureAlarm);
      this.Controls.Add(this.loginControl1);
      this.Controls.Add(this.pushButtonHome);
      this.Controls.Add(this.pushButtonAlarms);
      this.Controls.Add(this.pushButtonConfiguration);
      this.Controls.Add(this.transPictureBoxDivider1);
      this.Controls.Add(this.transPictureBoxDivider2);
      this.Controls.Add(this.pushButtonLanguage);
      this.Controls.Add(this.pushButtonHelp);
      this.Controls.Add(this.pushButtonBackupRestore);
      this.Controls.Add(this.transPictureExperimentalBomb);
      this.Controls.Add(this.pushButtonStar);
      this.Controls.Add(this.bitmapLabelHeader);
      this.Controls.Add(this.transLabelDateTime);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FormSystemOverview";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "`FormSystemOverview";
      this.Activated += new System.EventHandler(this.FormSystemOverview_Activated);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSystemOverview_FormClosed);
      ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxLogAlert)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxUPSAlarm)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxTemperatureAlarm)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.transPictureExperimentalBomb)).EndInit();
      this.pPopupAlarms.ResumeLayout(false);
      this.pPopupMenuToolBox.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxDivider1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.transPictureBoxDivider2)).EndInit();
      this.pPopupMenuHelpMenu.ResumeLayout(false);
      this.pPopupMenuBackupRestore.ResumeLayout(false);
      this.pPopupMenuStar.ResumeLayout(false);
      this.pPopupMenuStatistics1.ResumeLayout(false);
      this.pPopupMenuStatistics2.ResumeLayout(false);
      this.pPopupMenuStatistics3.ResumeLayout(false);
      this.pPopupMenuStatistics4.ResumeLayout(false);
      this.pPopupMenuStatistics5.ResumeLayout(false);
      this.pPopupMenuStatistics6.ResumeLayout(false);
      this.pPopupMenuStatistics7.ResumeLayout(false);
      this.pPopupMenuStatistics8.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private OverviewControlsLib.TransPictureBox transPictureBoxDivider2;
    private OverviewControlsLib.TransPictureBox transPictureBoxDivider1;
    private OverviewControlsLib.PushButton pushButtonLanguage;
    private OverviewControlsLib.PushButton pushButtonHelp;
    private OverviewControlsLib.PushButton pushButtonConfiguration;
    private OverviewControlsLib.PushButton pushButtonAlarms;
    private OverviewControlsLib.PushButton pushButtonHome;
    private PopupDialogLib.PPopupMenu pPopupMenuHelpMenu;
    private System.Windows.Forms.ToolStripLabel toolStripLabelHelpMenuTitle;
    private System.Windows.Forms.ToolStripSeparator tsepHelpMenu;
    private System.Windows.Forms.ToolStripMenuItem tsmiRemoteSupport;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExitSystem;
    private PopupDialogLib.PPopupMenu pPopupAlarms;
    private OverviewControlsLib.PushButton pushButtonBackupRestore;
    private PopupDialogLib.PPopupMenu pPopupMenuBackupRestore;
    private System.Windows.Forms.ToolStripLabel toolStripLabelBackupRestoreMenuTitle;
    private System.Windows.Forms.ToolStripSeparator tssBackupRestore;
    private System.Windows.Forms.ToolStripMenuItem tsmiCreateSupportPackage;
    private System.Windows.Forms.ToolStripMenuItem tsmiRestoreSupportPackage;
    private OverviewControlsLib.PushButton pushButtonStar;
    private PopupDialogLib.PPopupMenu pPopupMenuStar;
    private System.Windows.Forms.ToolStripLabel toolStripLabelStarTitle;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorStar;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPrintScreen;
    private System.Windows.Forms.ToolStripMenuItem tsmiCleanTouchScreen;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExperimentalGeneric;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemForcedEngineeringMode;
    private System.Windows.Forms.ToolStripMenuItem tsmiLaunchWindowsExplorer;
    private OverviewControlsLib.BitmapLabel bitmapLabelHeader;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHardwareWebPages;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPrinter;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDateTime;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGoOnlineAtStartup;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSerialNumber;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemForcedEngineeringModeEnable;
    private PopupDialogLib.PPopupMenu pPopupMenuStatistics1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetStatisticsOnAllLanes;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetLastNStatisticsOnAllLanes;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsReset1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLastNStatisticsReset1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsPrintLaneReport1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsLastReset1;
    private System.Windows.Forms.ToolStripLabel toolStripLabelStatisticsTitle;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorStatistics;
    private PopupDialogLib.PPopupMenu pPopupMenuStatistics2;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsReset2;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLastNStatisticsReset2;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsPrintLaneReport2;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsLastReset2;
    private PopupDialogLib.PPopupMenu pPopupMenuStatistics3;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsReset3;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLastNStatisticsReset3;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsPrintLaneReport3;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsLastReset3;
    private PopupDialogLib.PPopupMenu pPopupMenuStatistics4;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsReset4;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLastNStatisticsReset4;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsPrintLaneReport4;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsLastReset4;
    private PopupDialogLib.PPopupMenu pPopupMenuStatistics5;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsReset5;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLastNStatisticsReset5;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsPrintLaneReport5;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsLastReset5;
    private PopupDialogLib.PPopupMenu pPopupMenuStatistics6;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsReset6;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLastNStatisticsReset6;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsPrintLaneReport6;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsLastReset6;
    private PopupDialogLib.PPopupMenu pPopupMenuStatistics7;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsReset7;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLastNStatisticsReset7;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsPrintLaneReport7;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsLastReset7;
    private PopupDialogLib.PPopupMenu pPopupMenuStatistics8;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsReset8;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLastNStatisticsReset8;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsPrintLaneReport8;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatisticsLastReset8;
    private OverviewControlsLib.TransPictureBox transPictureBoxUPSAlarm;
    private OverviewControlsLib.TransPictureBox transPictureBoxTemperatureAlarm;
    private OverviewControlsLib.TransPictureBox transPictureBoxLogAlert;
    private System.Windows.Forms.ToolStripLabel toolStripLabelAlarmsTitle;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuUPSAlarm;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuOverTempAlarm;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCPUTemperature;
    private OverviewControlsLib.LoginControl loginControl1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUPSInformation;
    private System.Windows.Forms.ToolStripMenuItem tsmiHelpDocuments;
    private OverviewControlsLib.TransLabel transLabelDateTime;
    private System.Windows.Forms.ToolStripMenuItem tsmiHelpAbout;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSystem;
    private PopupDialogLib.PPopupMenu pPopupMenuToolBox;
    private System.Windows.Forms.ToolStripLabel toolStripLabelToolBoxTitle;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorToolBox;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLogReader;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetSystemStatistics;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemChartConfiguration;
    private System.Windows.Forms.ToolStripMenuItem tsmiConfigureHangDump;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPrintSystemReport;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOPCConfiguration;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem tsmiOPCTestClient;
    private System.Windows.Forms.ToolStripMenuItem tsmiSaveEveryImage;
    private OverviewControlsLib.TransPictureBox transPictureExperimentalBomb;
    private System.Windows.Forms.ToolStripMenuItem tsmiDiskImagingSoftware;
    private System.Windows.Forms.ToolStripMenuItem tsmiNPPS;
    private System.Windows.Forms.ToolStripMenuItem tsmiNPPSConfigure;
    private System.Windows.Forms.ToolStripMenuItem tsmiDefectWriting;
    private System.Windows.Forms.ToolStripMenuItem tsmiDefectWritingConfigure;
  }
}
