namespace DiscoveryLib
{
    partial class FormPresetEditor
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPresetEditor));
            this.contextMenuStrip1 = new PopupDialogLib.PPopupMenu(this.components);
            this.MenuItemClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemClearRow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemSetAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetRow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCancel = new PopupDialogLib.PTransCancelButton();
            this.btnOK = new PopupDialogLib.PTransOKButton();
            this.btnEditPreset = new PopupDialogLib.PTransTextButton();
            this.btnSavePreset = new PopupDialogLib.PTransTextButton();
            this.btnSaveAsNewPreset = new PopupDialogLib.PTransTextButton();
            this.panelCalibration = new PopupDialogLib.PTransPanel();
            this.groupCalibrationCamera = new PopupDialogLib.PTransGroupBox();
            this.cmbCalibrationCamera = new PopupDialogLib.PTransComboBox();
            this.lblCalibrationCamera = new PopupDialogLib.PTransLabel();
            this.group2 = new PopupDialogLib.PTransGroupBox();
            this.txtFOV = new System.Windows.Forms.TextBox();
            this.txtCalibrationMaxPulse = new System.Windows.Forms.TextBox();
            this.lblInches = new PopupDialogLib.PTransLabel();
            this.lblMicroseconds = new PopupDialogLib.PTransLabel();
            this.lblMaxPulseDuration = new PopupDialogLib.PTransLabel();
            this.lblFOV = new PopupDialogLib.PTransLabel();
            this.group1 = new PopupDialogLib.PTransGroupBox();
            this.chkUseNormalization = new PopupDialogLib.PTransCheckBox();
            this.txtCalibrationCustom = new System.Windows.Forms.TextBox();
            this.txtCalibrationUltraviolet = new System.Windows.Forms.TextBox();
            this.txtCalibrationMidInfrared = new System.Windows.Forms.TextBox();
            this.txtCalibrationNearInfrared = new System.Windows.Forms.TextBox();
            this.lblNonVisible = new PopupDialogLib.PTransLabel();
            this.lblCalibrationColorCustom = new System.Windows.Forms.Label();
            this.lblCalibrationColorUltraviolet = new System.Windows.Forms.Label();
            this.lblCalibrationColorMidInfrared = new System.Windows.Forms.Label();
            this.lblCalibrationColorNearInfrared = new System.Windows.Forms.Label();
            this.lblCalibrationNearInfrared = new PopupDialogLib.PTransLabel();
            this.lblCalibrationMidInfrared = new PopupDialogLib.PTransLabel();
            this.lblCalibrationCustom = new PopupDialogLib.PTransLabel();
            this.lblCalibrationUltraviolet = new PopupDialogLib.PTransLabel();
            this.txtCalibrationWhite = new System.Windows.Forms.TextBox();
            this.txtCalibrationBlue = new System.Windows.Forms.TextBox();
            this.txtCalibrationGreen = new System.Windows.Forms.TextBox();
            this.txtCalibrationRed = new System.Windows.Forms.TextBox();
            this.lblVisible = new PopupDialogLib.PTransLabel();
            this.lblCalibrationColorWhite = new System.Windows.Forms.Label();
            this.lblCalibrationColorBlue = new System.Windows.Forms.Label();
            this.lblCalibrationColorGreen = new System.Windows.Forms.Label();
            this.lblCalibrationColorRed = new System.Windows.Forms.Label();
            this.lblCalibrationBlue = new PopupDialogLib.PTransLabel();
            this.lblCalibrationGreen = new PopupDialogLib.PTransLabel();
            this.lblCalibrationRed = new PopupDialogLib.PTransLabel();
            this.lblCalibrationWhite = new PopupDialogLib.PTransLabel();
            this.keypadControl1 = new PopupDialogLib.KeypadControl();
            this.btnUseDefaults = new PopupDialogLib.PTransTextButton();
            this.panelControllerBoardAssignment = new PopupDialogLib.PTransPanel();
            this.group4 = new PopupDialogLib.PTransGroupBox();
            this.cmbAssignSensor = new PopupDialogLib.PTransComboBox();
            this.lblAssignSensor = new PopupDialogLib.PTransLabel();
            this.group3 = new PopupDialogLib.PTransGroupBox();
            this.btnAssignSequential = new PopupDialogLib.PTransTextButton();
            this.btnClearAllAssignments = new PopupDialogLib.PTransTextButton();
            this.groupSelectedArray = new PopupDialogLib.PTransGroupBox();
            this.lblAssignArray = new PopupDialogLib.PTransLabel();
            this.cmbArray = new PopupDialogLib.PTransComboBox();
            this.picSelectedArray = new System.Windows.Forms.PictureBox();
            this.cmbOutput = new PopupDialogLib.PTransComboBox();
            this.cmbBoxStrobe = new PopupDialogLib.PTransComboBox();
            this.cmbBoard = new PopupDialogLib.PTransComboBox();
            this.txtOutput16 = new System.Windows.Forms.TextBox();
            this.txtOutput15 = new System.Windows.Forms.TextBox();
            this.txtOutput14 = new System.Windows.Forms.TextBox();
            this.txtOutput13 = new System.Windows.Forms.TextBox();
            this.txtOutput12 = new System.Windows.Forms.TextBox();
            this.txtOutput11 = new System.Windows.Forms.TextBox();
            this.txtOutput10 = new System.Windows.Forms.TextBox();
            this.txtOutput9 = new System.Windows.Forms.TextBox();
            this.txtOutput8 = new System.Windows.Forms.TextBox();
            this.txtOutput7 = new System.Windows.Forms.TextBox();
            this.txtOutput6 = new System.Windows.Forms.TextBox();
            this.txtOutput5 = new System.Windows.Forms.TextBox();
            this.txtOutput4 = new System.Windows.Forms.TextBox();
            this.txtOutput3 = new System.Windows.Forms.TextBox();
            this.txtOutput2 = new System.Windows.Forms.TextBox();
            this.txtOutput1 = new System.Windows.Forms.TextBox();
            this.btnClear16 = new PopupDialogLib.PTransTextButton();
            this.btnClear15 = new PopupDialogLib.PTransTextButton();
            this.btnClear14 = new PopupDialogLib.PTransTextButton();
            this.btnClear13 = new PopupDialogLib.PTransTextButton();
            this.btnClear12 = new PopupDialogLib.PTransTextButton();
            this.btnClear11 = new PopupDialogLib.PTransTextButton();
            this.btnClear10 = new PopupDialogLib.PTransTextButton();
            this.btnClear9 = new PopupDialogLib.PTransTextButton();
            this.btnClear8 = new PopupDialogLib.PTransTextButton();
            this.btnClear7 = new PopupDialogLib.PTransTextButton();
            this.btnClear6 = new PopupDialogLib.PTransTextButton();
            this.btnClear5 = new PopupDialogLib.PTransTextButton();
            this.btnClear4 = new PopupDialogLib.PTransTextButton();
            this.btnClear3 = new PopupDialogLib.PTransTextButton();
            this.btnClear2 = new PopupDialogLib.PTransTextButton();
            this.btnClear1 = new PopupDialogLib.PTransTextButton();
            this.btnAssign16 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe16 = new System.Windows.Forms.TextBox();
            this.txtBoard16 = new System.Windows.Forms.TextBox();
            this.lblZoneColor16 = new System.Windows.Forms.Label();
            this.lblZone16 = new PopupDialogLib.PTransLabel();
            this.btnAssign15 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe15 = new System.Windows.Forms.TextBox();
            this.txtBoard15 = new System.Windows.Forms.TextBox();
            this.lblZoneColor15 = new System.Windows.Forms.Label();
            this.lblZone15 = new PopupDialogLib.PTransLabel();
            this.btnAssign14 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe14 = new System.Windows.Forms.TextBox();
            this.txtBoard14 = new System.Windows.Forms.TextBox();
            this.lblZoneColor14 = new System.Windows.Forms.Label();
            this.lblZone14 = new PopupDialogLib.PTransLabel();
            this.btnAssign13 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe13 = new System.Windows.Forms.TextBox();
            this.txtBoard13 = new System.Windows.Forms.TextBox();
            this.lblZoneColor13 = new System.Windows.Forms.Label();
            this.lblZone13 = new PopupDialogLib.PTransLabel();
            this.btnAssign12 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe12 = new System.Windows.Forms.TextBox();
            this.txtBoard12 = new System.Windows.Forms.TextBox();
            this.lblZoneColor12 = new System.Windows.Forms.Label();
            this.lblZone12 = new PopupDialogLib.PTransLabel();
            this.btnAssign11 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe11 = new System.Windows.Forms.TextBox();
            this.txtBoard11 = new System.Windows.Forms.TextBox();
            this.lblZoneColor11 = new System.Windows.Forms.Label();
            this.lblZone11 = new PopupDialogLib.PTransLabel();
            this.btnAssign10 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe10 = new System.Windows.Forms.TextBox();
            this.txtBoard10 = new System.Windows.Forms.TextBox();
            this.lblZoneColor10 = new System.Windows.Forms.Label();
            this.lblZone10 = new PopupDialogLib.PTransLabel();
            this.btnAssign9 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe9 = new System.Windows.Forms.TextBox();
            this.txtBoard9 = new System.Windows.Forms.TextBox();
            this.lblZoneColor9 = new System.Windows.Forms.Label();
            this.lblZone9 = new PopupDialogLib.PTransLabel();
            this.btnAssign8 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe8 = new System.Windows.Forms.TextBox();
            this.txtBoard8 = new System.Windows.Forms.TextBox();
            this.lblZoneColor8 = new System.Windows.Forms.Label();
            this.lblZone8 = new PopupDialogLib.PTransLabel();
            this.btnAssign7 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe7 = new System.Windows.Forms.TextBox();
            this.txtBoard7 = new System.Windows.Forms.TextBox();
            this.lblZoneColor7 = new System.Windows.Forms.Label();
            this.lblZone7 = new PopupDialogLib.PTransLabel();
            this.btnAssign6 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe6 = new System.Windows.Forms.TextBox();
            this.txtBoard6 = new System.Windows.Forms.TextBox();
            this.lblZoneColor6 = new System.Windows.Forms.Label();
            this.lblZone6 = new PopupDialogLib.PTransLabel();
            this.btnAssign5 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe5 = new System.Windows.Forms.TextBox();
            this.txtBoard5 = new System.Windows.Forms.TextBox();
            this.lblZoneColor5 = new System.Windows.Forms.Label();
            this.lblZone5 = new PopupDialogLib.PTransLabel();
            this.btnAssign4 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe4 = new System.Windows.Forms.TextBox();
            this.txtBoard4 = new System.Windows.Forms.TextBox();
            this.lblZoneColor4 = new System.Windows.Forms.Label();
            this.lblZone4 = new PopupDialogLib.PTransLabel();
            this.btnAssign3 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe3 = new System.Windows.Forms.TextBox();
            this.txtBoard3 = new System.Windows.Forms.TextBox();
            this.lblZoneColor3 = new System.Windows.Forms.Label();
            this.lblZone3 = new PopupDialogLib.PTransLabel();
            this.btnAssign2 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe2 = new System.Windows.Forms.TextBox();
            this.txtBoard2 = new System.Windows.Forms.TextBox();
            this.lblZoneColor2 = new System.Windows.Forms.Label();
            this.lblZone2 = new PopupDialogLib.PTransLabel();
            this.btnAssign1 = new PopupDialogLib.PTransTextButton();
            this.txtStrobe1 = new System.Windows.Forms.TextBox();
            this.txtBoard1 = new System.Windows.Forms.TextBox();
            this.lblZoneColor1 = new System.Windows.Forms.Label();
            this.lblZone1 = new PopupDialogLib.PTransLabel();
            this.panelConfiguration = new PopupDialogLib.PTransPanel();
            this.cmbSharesSensor = new PopupDialogLib.PTransComboBox();
            this.chkSharesSensor = new PopupDialogLib.PTransCheckBox();
            this.groupConfigCamera = new PopupDialogLib.PTransGroupBox();
            this.cmbConfigSensor = new PopupDialogLib.PTransComboBox();
            this.lblConfigCamera = new PopupDialogLib.PTransLabel();
            this.lblC = new PopupDialogLib.PTransLabel();
            this.lblU = new PopupDialogLib.PTransLabel();
            this.lblM = new PopupDialogLib.PTransLabel();
            this.lblN = new PopupDialogLib.PTransLabel();
            this.lblW = new PopupDialogLib.PTransLabel();
            this.lblB = new PopupDialogLib.PTransLabel();
            this.lblG = new PopupDialogLib.PTransLabel();
            this.lblR = new PopupDialogLib.PTransLabel();
            this.lblSC = new PopupDialogLib.PTransLabel();
            this.lblNonVisibleColors = new PopupDialogLib.PTransLabel();
            this.lblVisibleColors = new PopupDialogLib.PTransLabel();
            this.lblSelectedColor = new PopupDialogLib.PTransLabel();
            this.btnConfigurationMidInfrared = new System.Windows.Forms.Button();
            this.btnConfigurationCustom = new System.Windows.Forms.Button();
            this.btnConfigurationGreen = new System.Windows.Forms.Button();
            this.btnConfigurationUltraviolet = new System.Windows.Forms.Button();
            this.btnConfigurationWhite = new System.Windows.Forms.Button();
            this.btnConfigurationNearInfrared = new System.Windows.Forms.Button();
            this.btnSelectedColor = new System.Windows.Forms.Button();
            this.btnConfigurationRed = new System.Windows.Forms.Button();
            this.btnConfigurationBlue = new System.Windows.Forms.Button();
            this.picArray8 = new System.Windows.Forms.PictureBox();
            this.picArray7 = new System.Windows.Forms.PictureBox();
            this.picArray6 = new System.Windows.Forms.PictureBox();
            this.picArray5 = new System.Windows.Forms.PictureBox();
            this.picArray4 = new System.Windows.Forms.PictureBox();
            this.picArray3 = new System.Windows.Forms.PictureBox();
            this.picArray2 = new System.Windows.Forms.PictureBox();
            this.picArray1 = new System.Windows.Forms.PictureBox();
            this.picArrayKeyboard8 = new System.Windows.Forms.PictureBox();
            this.picArrayKeyboard7 = new System.Windows.Forms.PictureBox();
            this.picArrayKeyboard6 = new System.Windows.Forms.PictureBox();
            this.picArrayKeyboard5 = new System.Windows.Forms.PictureBox();
            this.picArrayKeyboard4 = new System.Windows.Forms.PictureBox();
            this.picArrayKeyboard3 = new System.Windows.Forms.PictureBox();
            this.picArrayKeyboard2 = new System.Windows.Forms.PictureBox();
            this.picArrayKeyboard1 = new System.Windows.Forms.PictureBox();
            this.btnReset = new PopupDialogLib.PTransTextButton();
            this.lblConfiguationeEnable = new PopupDialogLib.PTransLabel();
            this.chkConfigurationEnable8 = new PopupDialogLib.PTransCheckBox();
            this.chkConfigurationEnable7 = new PopupDialogLib.PTransCheckBox();
            this.chkConfigurationEnable6 = new PopupDialogLib.PTransCheckBox();
            this.chkConfigurationEnable5 = new PopupDialogLib.PTransCheckBox();
            this.chkConfigurationEnable4 = new PopupDialogLib.PTransCheckBox();
            this.chkConfigurationEnable3 = new PopupDialogLib.PTransCheckBox();
            this.chkConfigurationEnable2 = new PopupDialogLib.PTransCheckBox();
            this.chkConfigurationEnable1 = new PopupDialogLib.PTransCheckBox();
            this.lblConfigurationNumberOfZones = new PopupDialogLib.PTransLabel();
            this.lblConfigurationArrayType = new PopupDialogLib.PTransLabel();
            this.lblConfigurationArrayName = new PopupDialogLib.PTransLabel();
            this.panelArrayColors8 = new PopupDialogLib.PTransPanel();
            this.button8_16 = new System.Windows.Forms.Button();
            this.button8_15 = new System.Windows.Forms.Button();
            this.button8_8 = new System.Windows.Forms.Button();
            this.button8_14 = new System.Windows.Forms.Button();
            this.button8_7 = new System.Windows.Forms.Button();
            this.button8_13 = new System.Windows.Forms.Button();
            this.button8_6 = new System.Windows.Forms.Button();
            this.button8_5 = new System.Windows.Forms.Button();
            this.button8_12 = new System.Windows.Forms.Button();
            this.button8_11 = new System.Windows.Forms.Button();
            this.button8_4 = new System.Windows.Forms.Button();
            this.button8_10 = new System.Windows.Forms.Button();
            this.button8_3 = new System.Windows.Forms.Button();
            this.button8_9 = new System.Windows.Forms.Button();
            this.button8_2 = new System.Windows.Forms.Button();
            this.button8_1 = new System.Windows.Forms.Button();
            this.cmbNumberOfZones8 = new PopupDialogLib.PTransComboBox();
            this.cmbArrayType8 = new PopupDialogLib.PTransComboBox();
            this.txtArrayName8 = new System.Windows.Forms.TextBox();
            this.panelArrayColors7 = new PopupDialogLib.PTransPanel();
            this.button7_16 = new System.Windows.Forms.Button();
            this.button7_15 = new System.Windows.Forms.Button();
            this.button7_8 = new System.Windows.Forms.Button();
            this.button7_14 = new System.Windows.Forms.Button();
            this.button7_7 = new System.Windows.Forms.Button();
            this.button7_13 = new System.Windows.Forms.Button();
            this.button7_6 = new System.Windows.Forms.Button();
            this.button7_5 = new System.Windows.Forms.Button();
            this.button7_12 = new System.Windows.Forms.Button();
            this.button7_11 = new System.Windows.Forms.Button();
            this.button7_4 = new System.Windows.Forms.Button();
            this.button7_10 = new System.Windows.Forms.Button();
            this.button7_3 = new System.Windows.Forms.Button();
            this.button7_9 = new System.Windows.Forms.Button();
            this.button7_2 = new System.Windows.Forms.Button();
            this.button7_1 = new System.Windows.Forms.Button();
            this.cmbNumberOfZones7 = new PopupDialogLib.PTransComboBox();
            this.cmbArrayType7 = new PopupDialogLib.PTransComboBox();
            this.txtArrayName7 = new System.Windows.Forms.TextBox();
            this.panelArrayColors6 = new PopupDialogLib.PTransPanel();
            this.button6_16 = new System.Windows.Forms.Button();
            this.button6_15 = new System.Windows.Forms.Button();
            this.button6_8 = new System.Windows.Forms.Button();
            this.button6_14 = new System.Windows.Forms.Button();
            this.button6_7 = new System.Windows.Forms.Button();
            this.button6_13 = new System.Windows.Forms.Button();
            this.button6_6 = new System.Windows.Forms.Button();
            this.button6_5 = new System.Windows.Forms.Button();
            this.button6_12 = new System.Windows.Forms.Button();
            this.button6_11 = new System.Windows.Forms.Button();
            this.button6_4 = new System.Windows.Forms.Button();
            this.button6_10 = new System.Windows.Forms.Button();
            this.button6_3 = new System.Windows.Forms.Button();
            this.button6_9 = new System.Windows.Forms.Button();
            this.button6_2 = new System.Windows.Forms.Button();
            this.button6_1 = new System.Windows.Forms.Button();
            this.cmbNumberOfZones6 = new PopupDialogLib.PTransComboBox();
            this.cmbArrayType6 = new PopupDialogLib.PTransComboBox();
            this.txtArrayName6 = new System.Windows.Forms.TextBox();
            this.panelArrayColors5 = new PopupDialogLib.PTransPanel();
            this.button5_16 = new System.Windows.Forms.Button();
            this.button5_15 = new System.Windows.Forms.Button();
            this.button5_8 = new System.Windows.Forms.Button();
            this.button5_14 = new System.Windows.Forms.Button();
            this.button5_7 = new System.Windows.Forms.Button();
            this.button5_13 = new System.Windows.Forms.Button();
            this.button5_6 = new System.Windows.Forms.Button();
            this.button5_5 = new System.Windows.Forms.Button();
            this.button5_12 = new System.Windows.Forms.Button();
            this.button5_11 = new System.Windows.Forms.Button();
            this.button5_4 = new System.Windows.Forms.Button();
            this.button5_10 = new System.Windows.Forms.Button();
            this.button5_3 = new System.Windows.Forms.Button();
            this.button5_9 = new System.Windows.Forms.Button();
            this.button5_2 = new System.Windows.Forms.Button();
            this.button5_1 = new System.Windows.Forms.Button();
            this.cmbNumberOfZones5 = new PopupDialogLib.PTransComboBox();
            this.cmbArrayType5 = new PopupDialogLib.PTransComboBox();
            this.txtArrayName5 = new System.Windows.Forms.TextBox();
            this.panelArrayColors4 = new PopupDialogLib.PTransPanel();
            this.button4_16 = new System.Windows.Forms.Button();
            this.button4_15 = new System.Windows.Forms.Button();
            this.button4_8 = new System.Windows.Forms.Button();
            this.button4_14 = new System.Windows.Forms.Button();
            this.button4_7 = new System.Windows.Forms.Button();
            this.button4_13 = new System.Windows.Forms.Button();
            this.button4_6 = new System.Windows.Forms.Button();
            this.button4_5 = new System.Windows.Forms.Button();
            this.button4_12 = new System.Windows.Forms.Button();
            this.button4_11 = new System.Windows.Forms.Button();
            this.button4_4 = new System.Windows.Forms.Button();
            this.button4_10 = new System.Windows.Forms.Button();
            this.button4_3 = new System.Windows.Forms.Button();
            this.button4_9 = new System.Windows.Forms.Button();
            this.button4_2 = new System.Windows.Forms.Button();
            this.button4_1 = new System.Windows.Forms.Button();
            this.cmbNumberOfZones4 = new PopupDialogLib.PTransComboBox();
            this.cmbArrayType4 = new PopupDialogLib.PTransComboBox();
            this.txtArrayName4 = new System.Windows.Forms.TextBox();
            this.panelArrayColors3 = new PopupDialogLib.PTransPanel();
            this.button3_16 = new System.Windows.Forms.Button();
            this.button3_15 = new System.Windows.Forms.Button();
            this.button3_8 = new System.Windows.Forms.Button();
            this.button3_14 = new System.Windows.Forms.Button();
            this.button3_7 = new System.Windows.Forms.Button();
            this.button3_13 = new System.Windows.Forms.Button();
            this.button3_6 = new System.Windows.Forms.Button();
            this.button3_5 = new System.Windows.Forms.Button();
            this.button3_12 = new System.Windows.Forms.Button();
            this.button3_11 = new System.Windows.Forms.Button();
            this.button3_4 = new System.Windows.Forms.Button();
            this.button3_10 = new System.Windows.Forms.Button();
            this.button3_3 = new System.Windows.Forms.Button();
            this.button3_9 = new System.Windows.Forms.Button();
            this.button3_2 = new System.Windows.Forms.Button();
            this.button3_1 = new System.Windows.Forms.Button();
            this.cmbNumberOfZones3 = new PopupDialogLib.PTransComboBox();
            this.cmbArrayType3 = new PopupDialogLib.PTransComboBox();
            this.txtArrayName3 = new System.Windows.Forms.TextBox();
            this.panelArrayColors2 = new PopupDialogLib.PTransPanel();
            this.button2_16 = new System.Windows.Forms.Button();
            this.button2_15 = new System.Windows.Forms.Button();
            this.button2_8 = new System.Windows.Forms.Button();
            this.button2_14 = new System.Windows.Forms.Button();
            this.button2_7 = new System.Windows.Forms.Button();
            this.button2_13 = new System.Windows.Forms.Button();
            this.button2_6 = new System.Windows.Forms.Button();
            this.button2_5 = new System.Windows.Forms.Button();
            this.button2_12 = new System.Windows.Forms.Button();
            this.button2_11 = new System.Windows.Forms.Button();
            this.button2_4 = new System.Windows.Forms.Button();
            this.button2_10 = new System.Windows.Forms.Button();
            this.button2_3 = new System.Windows.Forms.Button();
            this.button2_9 = new System.Windows.Forms.Button();
            this.button2_2 = new System.Windows.Forms.Button();
            this.button2_1 = new System.Windows.Forms.Button();
            this.cmbNumberOfZones2 = new PopupDialogLib.PTransComboBox();
            this.cmbArrayType2 = new PopupDialogLib.PTransComboBox();
            this.txtArrayName2 = new System.Windows.Forms.TextBox();
            this.panelArrayColors1 = new PopupDialogLib.PTransPanel();
            this.button1_16 = new System.Windows.Forms.Button();
            this.button1_15 = new System.Windows.Forms.Button();
            this.button1_8 = new System.Windows.Forms.Button();
            this.button1_14 = new System.Windows.Forms.Button();
            this.button1_7 = new System.Windows.Forms.Button();
            this.button1_13 = new System.Windows.Forms.Button();
            this.button1_6 = new System.Windows.Forms.Button();
            this.button1_5 = new System.Windows.Forms.Button();
            this.button1_12 = new System.Windows.Forms.Button();
            this.button1_11 = new System.Windows.Forms.Button();
            this.button1_4 = new System.Windows.Forms.Button();
            this.button1_10 = new System.Windows.Forms.Button();
            this.button1_3 = new System.Windows.Forms.Button();
            this.button1_9 = new System.Windows.Forms.Button();
            this.button1_2 = new System.Windows.Forms.Button();
            this.button1_1 = new System.Windows.Forms.Button();
            this.cmbNumberOfZones1 = new PopupDialogLib.PTransComboBox();
            this.cmbArrayType1 = new PopupDialogLib.PTransComboBox();
            this.txtArrayName1 = new System.Windows.Forms.TextBox();
            this.pTransPunchPanel1 = new PopupDialogLib.PTransPunchPanel();
            this.panelSystem = new PopupDialogLib.PTransPanel();
            this.group6 = new PopupDialogLib.PTransGroupBox();
            this.lblSensorName = new PopupDialogLib.PTransLabel();
            this.lblFocusGateway = new PopupDialogLib.PTransLabel();
            this.lblSensorType = new PopupDialogLib.PTransLabel();
            this.chkGateway6 = new PopupDialogLib.PTransCheckBox();
            this.chkGateway5 = new PopupDialogLib.PTransCheckBox();
            this.chkGateway4 = new PopupDialogLib.PTransCheckBox();
            this.chkGateway3 = new PopupDialogLib.PTransCheckBox();
            this.chkGateway2 = new PopupDialogLib.PTransCheckBox();
            this.chkGateway1 = new PopupDialogLib.PTransCheckBox();
            this.cmbSensorType6 = new PopupDialogLib.PTransComboBox();
            this.cmbSensorType5 = new PopupDialogLib.PTransComboBox();
            this.cmbSensorType4 = new PopupDialogLib.PTransComboBox();
            this.cmbSensorType3 = new PopupDialogLib.PTransComboBox();
            this.cmbSensorType2 = new PopupDialogLib.PTransComboBox();
            this.cmbSensorType1 = new PopupDialogLib.PTransComboBox();
            this.txtSensorName6 = new System.Windows.Forms.TextBox();
            this.lblSensor6 = new PopupDialogLib.PTransLabel();
            this.picSensorName6 = new System.Windows.Forms.PictureBox();
            this.txtSensorName5 = new System.Windows.Forms.TextBox();
            this.lblSensor5 = new PopupDialogLib.PTransLabel();
            this.picSensorName5 = new System.Windows.Forms.PictureBox();
            this.txtSensorName4 = new System.Windows.Forms.TextBox();
            this.lblSensor4 = new PopupDialogLib.PTransLabel();
            this.picSensorName4 = new System.Windows.Forms.PictureBox();
            this.txtSensorName3 = new System.Windows.Forms.TextBox();
            this.lblSensor3 = new PopupDialogLib.PTransLabel();
            this.picSensorName3 = new System.Windows.Forms.PictureBox();
            this.txtSensorName2 = new System.Windows.Forms.TextBox();
            this.lblSensor2 = new PopupDialogLib.PTransLabel();
            this.picSensorName2 = new System.Windows.Forms.PictureBox();
            this.txtSensorName1 = new System.Windows.Forms.TextBox();
            this.lblSensor1 = new PopupDialogLib.PTransLabel();
            this.picSensorName1 = new System.Windows.Forms.PictureBox();
            this.group5 = new PopupDialogLib.PTransGroupBox();
            this.horizontalNumericSliderNumberOfSensors = new PopupDialogLib.HorizontalNumericSlider();
            this.lblNumberOfSensors = new PopupDialogLib.PTransLabel();
            this.horizontalNumericSliderNumberOfLCBs = new PopupDialogLib.HorizontalNumericSlider();
            this.lblNumberOfLCBs = new PopupDialogLib.PTransLabel();
            this.btnNewPreset = new PopupDialogLib.PTransTextButton();
            this.groupTabs = new PopupDialogLib.PTransGroupBox();
            this.panelModule = new PopupDialogLib.PTransPanel();
            this.lblModuleNameInfo = new PopupDialogLib.PTransLabel();
            this.txtConfigurationName = new System.Windows.Forms.TextBox();
            this.lblConfigurationName = new PopupDialogLib.PTransLabel();
            this.picNameKeyboard = new System.Windows.Forms.PictureBox();
            this.lblPanelModule = new PopupDialogLib.PTransLabel();
            this.lblEditing = new PopupDialogLib.PTransLabel();
            this.lblSaveAsNewInfo = new PopupDialogLib.PTransLabel();
            this.pTransTableLayoutPanel1 = new PopupDialogLib.PTransTableLayoutPanel();
            this.contextMenuStrip1.SuspendLayout();
            this.panelCalibration.SuspendLayout();
            this.groupCalibrationCamera.SuspendLayout();
            this.group2.SuspendLayout();
            this.group1.SuspendLayout();
            this.panelControllerBoardAssignment.SuspendLayout();
            this.group4.SuspendLayout();
            this.group3.SuspendLayout();
            this.groupSelectedArray.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSelectedArray)).BeginInit();
            this.panelConfiguration.SuspendLayout();
            this.groupConfigCamera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picArray8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArray7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArray6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArray5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArray4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArray3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArray2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArray1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArrayKeyboard8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArrayKeyboard7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArrayKeyboard6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArrayKeyboard5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArrayKeyboard4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArrayKeyboard3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArrayKeyboard2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArrayKeyboard1)).BeginInit();
            this.panelArrayColors8.SuspendLayout();
            this.panelArrayColors7.SuspendLayout();
            this.panelArrayColors6.SuspendLayout();
            this.panelArrayColors5.SuspendLayout();
            this.panelArrayColors4.SuspendLayout();
            this.panelArrayColors3.SuspendLayout();
            this.panelArrayColors2.SuspendLayout();
            this.panelArrayColors1.SuspendLayout();
            this.panelSystem.SuspendLayout();
            this.group6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSensorName6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSensorName5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSensorName4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSensorName3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSensorName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSensorName1)).BeginInit();
            this.group5.SuspendLayout();
            this.groupTabs.SuspendLayout();
            this.panelModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNameKeyboard)).BeginInit();
            this.pTransTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1._Mode = ((PopupDialogLib.PPopupMenu.Mode)(0));
            this.contextMenuStrip1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemClearAll,
            this.MenuItemClearRow,
            this.toolStripSeparator1,
            this.MenuItemSetAll,
            this.MenuItemSetRow});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(146, 114);
            // 
            // MenuItemClearAll
            // 
            this.MenuItemClearAll.Name = "MenuItemClearAll";
            this.MenuItemClearAll.Size = new System.Drawing.Size(145, 26);
            this.MenuItemClearAll.Text = "`Clear All";
            this.MenuItemClearAll.Click += new System.EventHandler(this.Event_MenuItemClearAll_Click);
            // 
            // MenuItemClearRow
            // 
            this.MenuItemClearRow.Name = "MenuItemClearRow";
            this.MenuItemClearRow.Size = new System.Drawing.Size(145, 26);
            this.MenuItemClearRow.Text = "`Clear Row";
            this.MenuItemClearRow.Click += new System.EventHandler(this.Event_MenuItemClearRow_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(142, 6);
            // 
            // MenuItemSetAll
            // 
            this.MenuItemSetAll.Name = "MenuItemSetAll";
            this.MenuItemSetAll.Size = new System.Drawing.Size(145, 26);
            this.MenuItemSetAll.Text = "`Set All";
            this.MenuItemSetAll.Click += new System.EventHandler(this.Event_MenuItemSetAll_Click);
            // 
            // MenuItemSetRow
            // 
            this.MenuItemSetRow.Name = "MenuItemSetRow";
            this.MenuItemSetRow.Size = new System.Drawing.Size(145, 26);
            this.MenuItemSetRow.Text = "`Set Row";
            this.MenuItemSetRow.Click += new System.EventHandler(this.Event_MenuItemSetRow_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.DisabledImage")));
            this.btnCancel.HoldDown = false;
            this.btnCancel.IsPressed = false;
            this.btnCancel.Location = new System.Drawing.Point(1363, 1006);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedImage = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.PressedImage")));
            this.btnCancel.Size = new System.Drawing.Size(89, 89);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UnpressedImage = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.UnpressedImage")));
            this.btnCancel.ButtonPressed += new System.EventHandler(this.Event_btnCancel_ButtonPressed);
            // 
            // btnOK
            // 
            this.btnOK.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.DisabledImage")));
            this.btnOK.HoldDown = false;
            this.btnOK.IsPressed = false;
            this.btnOK.Location = new System.Drawing.Point(1268, 1006);
            this.btnOK.Name = "btnOK";
            this.btnOK.PressedImage = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.PressedImage")));
            this.btnOK.Size = new System.Drawing.Size(89, 89);
            this.btnOK.TabIndex = 4;
            this.btnOK.UnpressedImage = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.UnpressedImage")));
            this.btnOK.ButtonPressed += new System.EventHandler(this.Event_btnOK_ButtonPressed);
            // 
            // btnEditPreset
            // 
            this.btnEditPreset._BackgroundMode = PopupDialogLib.BackgroundMode.Gradient;
            this.btnEditPreset.AutoSize = true;
            this.btnEditPreset.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnEditPreset.DisabledImage")));
            this.btnEditPreset.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditPreset.ForeColor = System.Drawing.Color.White;
            this.btnEditPreset.IsPressed = false;
            this.btnEditPreset.Location = new System.Drawing.Point(3, 28);
            this.btnEditPreset.Margin = new System.Windows.Forms.Padding(3, 0, 20, 0);
            this.btnEditPreset.MinimumSize = new System.Drawing.Size(120, 48);
            this.btnEditPreset.Name = "btnEditPreset";
            this.btnEditPreset.Padding = new System.Windows.Forms.Padding(10, 8, 10, 10);
            this.btnEditPreset.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnEditPreset.PressedImage")));
            this.btnEditPreset.Size = new System.Drawing.Size(120, 48);
            this.btnEditPreset.TabIndex = 5;
            this.btnEditPreset.Text = "`Edit Preset";
            this.btnEditPreset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEditPreset.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnEditPreset.UnpressedImage")));
            this.btnEditPreset.ButtonPressed += new System.EventHandler(this.Event_btnEditPreset_ButtonPressed);
            // 
            // btnSavePreset
            // 
            this.btnSavePreset._BackgroundMode = PopupDialogLib.BackgroundMode.Gradient;
            this.btnSavePreset.AutoSize = true;
            this.btnSavePreset.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnSavePreset.DisabledImage")));
            this.btnSavePreset.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSavePreset.ForeColor = System.Drawing.Color.White;
            this.btnSavePreset.IsPressed = false;
            this.btnSavePreset.Location = new System.Drawing.Point(289, 28);
            this.btnSavePreset.Margin = new System.Windows.Forms.Padding(3, 0, 20, 0);
            this.btnSavePreset.MinimumSize = new System.Drawing.Size(120, 48);
            this.btnSavePreset.Name = "btnSavePreset";
            this.btnSavePreset.Padding = new System.Windows.Forms.Padding(8, 8, 8, 10);
            this.btnSavePreset.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnSavePreset.PressedImage")));
            this.btnSavePreset.Size = new System.Drawing.Size(123, 48);
            this.btnSavePreset.TabIndex = 6;
            this.btnSavePreset.Text = "`Save Preset";
            this.btnSavePreset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSavePreset.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnSavePreset.UnpressedImage")));
            this.btnSavePreset.ButtonPressed += new System.EventHandler(this.Event_btnSavePreset_ButtonPressed);
            // 
            // btnSaveAsNewPreset
            // 
            this.btnSaveAsNewPreset._BackgroundMode = PopupDialogLib.BackgroundMode.Gradient;
            this.btnSaveAsNewPreset.AutoSize = true;
            this.btnSaveAsNewPreset.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnSaveAsNewPreset.DisabledImage")));
            this.btnSaveAsNewPreset.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveAsNewPreset.ForeColor = System.Drawing.Color.White;
            this.btnSaveAsNewPreset.IsPressed = false;
            this.btnSaveAsNewPreset.Location = new System.Drawing.Point(435, 28);
            this.btnSaveAsNewPreset.MinimumSize = new System.Drawing.Size(120, 48);
            this.btnSaveAsNewPreset.Name = "btnSaveAsNewPreset";
            this.btnSaveAsNewPreset.Padding = new System.Windows.Forms.Padding(8, 8, 8, 10);
            this.btnSaveAsNewPreset.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnSaveAsNewPreset.PressedImage")));
            this.btnSaveAsNewPreset.Size = new System.Drawing.Size(186, 48);
            this.btnSaveAsNewPreset.TabIndex = 7;
            this.btnSaveAsNewPreset.Text = "`Save As New Preset";
            this.btnSaveAsNewPreset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveAsNewPreset.UnpressedImage = ((System.Drawing.Image)(resources.GetObject("btnSaveAsNewPreset.UnpressedImage")));
            this.btnSaveAsNewPreset.ButtonPressed += new System.EventHandler(this.Event_btnSaveAsNewPreset_ButtonPressed);
            // 
            // panelCalibration
            // 
            this.panelCalibration._BackgroundMode = PopupDialogLib.BackgroundMode.Gradient;
            this.panelCalibration.BackColor = System.Drawing.Color.White;
            this.panelCalibration.Controls.Add(this.groupCalibrationCamera);
            this.panelCalibration.Controls.Add(this.group2);
            this.panelCalibration.Controls.Add(this.group1);
            this.panelCalibration.Controls.Add(this.keypadControl1);
            this.panelCalibration.Controls.Add(this.btnUseDefaults);
            this.panelCalibration.Location = new System.Drawing.Point(20, 20);
            this.panelCalibration.Name = "panelCalibration";
            this.panelCalibration.Size = new System.Drawing.Size(1385, 900);
            this.panelCalibration.TabIndex = 8;
            // 
            // groupCalibrationCamera
            // 
            this.groupCalibrationCamera.BackGroundColor = ((PopupDialogLib.PTransGroupBox.BackColors)(1));
            this.groupCalibrationCamera.Controls.Add(this.cmbCalibrationCamera);
            this.groupCalibrationCamera.Controls.Add(this.lblCalibrationCamera);
            this.groupCalibrationCamera.Location = new System.Drawing.Point(13, 19);
            this.groupCalibrationCamera.Name = "groupCalibrationCamera";
            this.groupCalibrationCamera.Size = new System.Drawing.Size(515, 280);
            this.groupCalibrationCamera.TabIndex = 199;
            // 
            // cmbCalibrationCamera
            // 
            this.cmbCalibrationCamera._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Width;
            this.cmbCalibrationCamera._BackgroundMode = PopupDialogLib.BackgroundMode.Gradient;
            this.cmbCalibrationCamera.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCalibrationCamera.Location = new System.Drawing.Point(135, 64);
            this.cmbCalibrationCamera.Margin = new System.Windows.Forms.Padding(7, 3, 3, 7);
            this.cmbCalibrationCamera.MinimumSize = new System.Drawing.Size(200, 0);
            this.cmbCalibrationCamera.Name = "cmbCalibrationCamera";
            this.cmbCalibrationCamera.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbCalibrationCamera.SelectedIndex = -1;
            this.cmbCalibrationCamera.SelectedItem = null;
            this.cmbCalibrationCamera.Size = new System.Drawing.Size(250, 35);
            this.cmbCalibrationCamera.TabIndex = 164;
            this.cmbCalibrationCamera.Text = "cmbCalibrationCamera";
            this.cmbCalibrationCamera.SelectedIndexChanged += new System.EventHandler(this.Event_cmbCalibrationCamera_SelectedIndexChanged);
            // 
            // lblCalibrationCamera
            // 
            this.lblCalibrationCamera._BackgroundMode = PopupDialogLib.BackgroundMode.Gradient;
            this.lblCalibrationCamera.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalibrationCamera.Location = new System.Drawing.Point(64, 17);
            this.lblCalibrationCamera.Name = "lblCalibrationCamera";
            this.lblCalibrationCamera.Size = new System.Drawing.Size(387, 31);
            this.lblCalibrationCamera.TabIndex = 163;
            this.lblCalibrationCamera.Text = "`Camera";
            this.lblCalibrationCamera.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // group2
            // 
            this.group2.BackGroundColor = ((PopupDialogLib.PTransGroupBox.BackColors)(1));
            this.group2.Controls.Add(this.txtFOV);
            this.group2.Controls.Add(this.txtCalibrationMaxPulse);
            this.group2.Controls.Add(this.lblInches);
            this.group2.Controls.Add(this.lblMicroseconds);
            this.group2.Controls.Add(this.lblMaxPulseDuration);
            this.group2.Controls.Add(this.lblFOV);
            this.group2.Location = new System.Drawing.Point(16, 313);
            this.group2.Name = "group2";
            this.group2.Size = new System.Drawing.Size(516, 349);
            this.group2.TabIndex = 48;
            // 
            // txtFOV
            // 
            this.txtFOV.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFOV.Location = new System.Drawing.Point(227, 214);
            this.txtFOV.Name = "txtFOV";
            this.txtFOV.Size = new System.Drawing.Size(79, 36);
            this.txtFOV.TabIndex = 47;
            this.txtFOV.Click += new System.EventHandler(this.Event_txtFOV_Click);
            // 
            // txtCalibrationMaxPulse
            // 
            this.txtCalibrationMaxPulse.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCalibrationMaxPulse.Location = new System.Drawing.Point(233, 100);
            this.txtCalibrationMaxPulse.Name = "txtCalibrationMaxPulse";
            this.txtCalibrationMaxPulse.Size = new System.Drawing.Size(73, 36);
            this.txtCalibrationMaxPulse.TabIndex = 46;
            this.txtCalibrationMaxPulse.Click += new System.EventHandler(this.Event_txtCalibrationMaxPulse_Click);
            // 
            // lblInches
            // 
            this.lblInches._BackgroundMode = PopupDialogLib.BackgroundMode.Gradient;
            this.lblInches.AutoSize = true;
            this.lblInches.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInches.Location = new System.Drawing.Point(330, 217);
            this.lblInches.Name = "lblInches";
            this.lblInches.Size = new System.Drawing.Size(88, 28);
            this.lblInches.TabIndex = 45;
            this.lblInches.Text = "`inches";
            // 
            // lblMicroseconds
            // 
            this.lblMicroseconds._BackgroundMode = PopupDialogLib.BackgroundMode.Gradient;
            this.lblMicroseconds.AutoSize = true;
            this.lblMicroseconds.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMicroseconds.Location = new System.Drawing.Point(326, 103);
            this.lblMicroseconds.Name = "lblMicroseconds";
            this.lblMicroseconds.Size = new System.Drawing.Size(165, 28);
            this.lblMicroseconds.TabIndex = 43;
            this.lblMicroseconds.Text = "`microseconds";
            // 
            // lblMaxPulseDuration
            // 
            this.lblMaxPulseDuration._BackgroundMode = PopupDialogLib.BackgroundMode.Gradient;
            this.lblMaxPulseDuration.AutoSize = true;
            this.lblMaxPulseDuration.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxPulseDuration.Location = new System.Drawing.Point(14, 104);
            this.lblMaxPulseDuration.Name = "lblMaxPulseDuration";
            this.lblMaxPulseDuration.Size = new System.Drawing.Size(224, 28);
            this.lblMaxPulseDuration.TabIndex = 42;
            this.lblMaxPulseDuration.Text = "`Max Pulse Duration";
            // 
            // lblFOV
            // 
            this.lblFOV._BackgroundMode = PopupDialogLib.BackgroundMode.Gradient;
            this.lblFOV.AutoSize = true;
            this.lblFOV.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFOV.Location = new System.Drawing.Point(14, 217);
            this.lblFOV.Name = "lblFOV";
            this.lblFOV.Size = new System.Drawing.Size(222, 28);
            this.lblFOV.TabIndex = 44;
            this.lblFOV.Text = "`Field of View (FOV)";
            // 
            // group1
            // 
            this.group1.BackGroundColor = ((PopupDialogLib.PTransGroupBox.BackColors)(1));
            this.group1.Controls.Add(this.chkUseNormalization);
            this.group1.Controls.Add(this.txtCalibrationCustom);
            this.group1.Controls.Add(this.txtCalibrationUltraviolet);
            this.group1.Controls.Add(this.txtCalibrationMidInfrared);
            this.group1.Controls.Add(this.txtCalibrationNearInfrared);
            this.group1.Controls.Add(this.lblNonVisible);
            this.group1.Controls.Add(this.lblCalibrationColorCustom);
            this.group1.Controls.Add(this.lblCalibrationColorUltraviolet);
            this.group1.Controls.Add(this.lblCalibrationColorMidInfrared);
            this.group1.Controls.Add(this.lblCalibrationColorNearInfrared);
            this.group1.Controls.Add(this.lblCalibrationNearInfrared);
            this.group1.Controls.Add(this.lblCalibrationMidInfrared);
            this.group1.Controls.Add(this.lblCalibrationCustom);
            this.group1.Controls.Add(this.lblCalibrationUltraviolet);
            this.group1.Controls.Add(this.txtCalibrationWhite);
            this.group1.Controls.Add(this.txtCalibrationBlue);
            this.group1.Controls.Add(this.txtCalibrationGreen);
            this.group1.Controls.Add(this.txtCalibrationRed);
            this.group1.Controls.Add(this.lblVisible);
            this.group1.Controls.Add(this.lblCalibrationColorWhite);
            this.group1.Controls.Add(this.lblCalibrationColorBlue);
            this.group1.Controls.Add(this.lblCalibrationColorGreen);
            this.group1.Controls.Add(this.lblCalibrationColorRed);
            this.group1.Controls.Add(this.lblCalibrationBlue);
            this.group1.Controls.Add(this.lblCalibrationGreen);
            this.group1.Controls.Add(this.lblCalibrationRed);
            this.group1.Controls.Add(this.lblCalibrationWhite);
            this.group1.Location = new System.Drawing.Point(559, 22);
            this.group1.Name = "group1";
            this.group1.Size = new System.Drawing.Size(379, 640);
            this.group1.TabIndex = 47;
            // 
            // chkUseNormalization
            // 
            this.chkUseNormalization.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUseNormalization.Location = new System.Drawing.Point(46, 504);
            this.chkUseNormalization.Name = "chkUseNormalization";
            this.chkUseNormalization.Size = new System.Drawing.Size(253, 44);
            this.chkUseNormalization.TabIndex = 69;
            this.chkUseNormalization.Text = "`Use Normalization";
            this.chkUseNormalization.UseVisualStyleBackColor = true;
            // 
            // txtCalibrationCustom
            // 
            this.txtCalibrationCustom.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCalibrationCustom.Location = new System.Drawing.Point(231, 445);
            this.txtCalibrationCustom.Name = "txtCalibrationCustom";
            this.txtCalibrationCustom.Size = new System.Drawing.Size(100, 36);
            this.txtCalibrationCustom.TabIndex = 68;
            this.txtCalibrationCustom.Click += new System.EventHandler(this.Event_txtCalibrationColor_Click);
            // 
            // txtCalibrationUltraviolet
            // 
            this.txtCalibrationUltraviolet.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCalibrationUltraviolet.Location = new System.Drawing.Point(231, 400);
            this.txtCalibrationUltraviolet.Name = "txtCalibrationUltraviolet";
            this.txtCalibrationUltraviolet.Size = new System.Drawing.Size(100, 36);
            this.txtCalibrationUltraviolet.TabIndex = 67;
            this.txtCalibrationUltraviolet.Click += new System.EventHandler(this.Event_txtCalibrationColor_Click);
            // 
            // txtCalibrationMidInfrared
            // 
            this.txtCalibrationMidInfrared.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCalibrationMidInfrared.Location = new System.Drawing.Point(231, 355);
            this.txtCalibrationMidInfrared.Name = "txtCalibrationMidInfrared";
            this.txtCalibrationMidInfrared.Size = new System.Drawing.Size(100, 36);
            this.txtCalibrationMidInfrared.TabIndex = 66;
            this.txtCalibrationMidInfrared.Click += new System.EventHandler(this.Event_txtCalibrationColor_Click);
            // 
            // txtCalibrationNearInfrared
            // 
            this.txtCalibrationNearInfrared.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCalibrationNearInfrared.Location = new System.Drawing.Point(231, 311);
            this.txtCalibrationNearInfrared.Name = "txtCalibrationNearInfrared";
            this.txtCalibrationNearInfrared.Size = new System.Drawing.Size(100, 36);
            this.txtCalibrationNearInfrared.TabIndex = 65;
            this.txtCalibrationNearInfrared.Click += new System.EventHandler(this.Event_txtCalibrationColor_Click);
            // 
            // lblNonVisible
            // 
            this.lblNonVisible._BackgroundMode = PopupDialogLib.BackgroundMode.Gradient;
            this.lblNonVisible.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNonVisible.Location = new System.Drawing.Point(38, 261);
            this.lblNonVisible.Name = "lblNonVisible";
            this.lblNonVisible.Size = new System.Drawing.Size(285, 25);
            this.lblNonVisible.TabIndex = 64;
            this.lblNonVisible.Text = "`Non-Visible";
            this.lblNonVisible.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalibrationColorCustom
            // 
            this.lblCalibrationColorCustom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCalibrationColorCustom.Location = new System.Drawing.Point(184, 443);
            this.lblCalibrationColorCustom.Name = "lblCalibrationColorCustom";
            this.lblCalibrationColorCustom.Size = new System.Drawing.Size(32, 32);
            this.lblCalibrationColorCustom.TabIndex = 63;
            // 
            // lblCalibrationColorUltraviolet
            // 
            this.lblCalibrationColorUltraviolet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCalibrationColorUltraviolet.Location = new System.Drawing.Point(184, 398);
            this.lblCalibrationColorUltraviolet.Name = "lblCalibrationColorUltraviolet";
            this.lblCalibrationColorUltraviolet.Size = new System.Drawing.Size(32, 32);
            this.lblCalibrationColorUltraviolet.TabIndex = 62;
            // 
            // lblCalibrationColorMidInfrared
            // 
            this.lblCalibrationColorMidInfrared.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCalibrationColorMidInfrared.Location = new System.Drawing.Point(184, 354);
            this.lblCalibrationColorMidInfrared.Name = "lblCalibrationColorMidInfrared";
            this.lblCalibrationColorMidInfrared.Size = new System.Drawing.Size(32, 32);
            this.lblCalibrationColorMidInfrared.TabIndex = 61;
            // 
            // lblCalibrationColorNearInfrared
            // 
            this.lblCalibrationColorNearInfrared.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCalibrationColorNearInfrared.Location = new System.Drawing.Point(184, 310);
            this.lblCalibrationColorNearInfrared.Name = "lblCalibrationColorNearInfrared";
            this.lblCalibrationColorNearInfrared.Size = new System.Drawing.Size(32, 32);
            this.lblCalibrationColorNearInfrared.TabIndex = 60;
            // 
            // lblCalibrationNearInfrared
            // 
            this.lblCalibrationNearInfrared._BackgroundMode = PopupDialogLib.BackgroundMode.Gradient;
            this.lblCalibrationNearInfrared.AutoSize = true;
            this.lblCalibrationNearInfrared.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalibrationNearInfrared.Location = new System.Drawing.Point(42, 314);
            this.lblCalibrationNearInfrared.Name = "lblCalibrationNearInfrared";
            this.lblCalibrationNearInfrared.Size = new System.Drawing.Size(159, 28);
            this.lblCalibrationNearInfrared.TabIndex = 56;
            this.lblCalibrationNearInfrared.Text = "`Near Infrared";
            // 
            // lblCalibrationMidInfrared
            // 
            this.lblCalibrationMidInfrared._BackgroundMode = PopupDialogLib.BackgroundMode.Gradient;
            this.lblCalibrationMidInfrared.AutoSize = true;
            this.lblCalibrationMidInfrared.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalibrationMidInfrared.Location = new System.Drawing.Point(42, 358);
            this.lblCalibrationMidInfrared.Name = "lblCalibrationMidInfrared";
            this.lblCalibrationMidInfrared.Size = new System.Drawing.Size(146, 28);
            this.lblCalibrationMidInfrared.TabIndex = 57;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
            this.InitializeComponentPart7();
        }

        #endregion
    }
}
