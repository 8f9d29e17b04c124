namespace DiscoveryLib
{
    partial class FormLaneWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLaneWizard));
            this.panelFinish = new PopupDialogLib.PTransPanel();
            this.pTransLabelFinished = new PopupDialogLib.PTransLabel();
            this.helpBoxFinish1 = new PopupDialogLib.PTransHelpBox();
            this.panelRejecters = new PopupDialogLib.PTransPanel();
            this.pTransPunchPanelNumberOfRejecters = new PopupDialogLib.PTransPunchPanel();
            this.helpBoxRejecters1 = new PopupDialogLib.PTransHelpBox();
            this.panelSelectPartTracker = new PopupDialogLib.PTransPanel();
            this.pTransDevicePT8 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT7 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT6 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT5 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT4 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT3 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT2 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT1 = new PopupDialogLib.PTransDevice();
            this.helpBoxSelectPartTracker1 = new PopupDialogLib.PTransHelpBox();
            this.panelLaneName = new PopupDialogLib.PTransPanel();
            this.keyboardControl1 = new PopupDialogLib.KeyboardControl();
            this.helpBoxLaneName1 = new PopupDialogLib.PTransHelpBox();
            this.textBoxLaneName = new System.Windows.Forms.TextBox();
            this.pTransPanelPartType = new PopupDialogLib.PTransPanel();
            this.listBoxPartType = new System.Windows.Forms.ListBox();
            this.partGraphic1 = new PopupDialogLib.PartGraphic();
            this.pTransHelpBoxPartType1 = new PopupDialogLib.PTransHelpBox();
            this.pTransPanelCorrelation = new PopupDialogLib.PTransPanel();
            this.pTransCheckBoxEnableCorrelation = new PopupDialogLib.PTransCheckBox();
            this.pTransHelpBox1 = new PopupDialogLib.PTransHelpBox();
            this.pRadio8ChanPT = new PopupDialogLib.PTransRadioButton();
            this.pRadio2ChanPT = new PopupDialogLib.PTransRadioButton();
            this.panelFinish.SuspendLayout();
            this.panelRejecters.SuspendLayout();
            this.panelSelectPartTracker.SuspendLayout();
            this.panelLaneName.SuspendLayout();
            this.pTransPanelPartType.SuspendLayout();
            this.pTransPanelCorrelation.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFinish
            // 
            this.panelFinish._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.panelFinish.BackColor = System.Drawing.Color.White;
            this.panelFinish.Controls.Add(this.pTransLabelFinished);
            this.panelFinish.Controls.Add(this.helpBoxFinish1);
            this.panelFinish.Location = new System.Drawing.Point(229, 173);
            this.panelFinish.Name = "panelFinish";
            this.panelFinish.Size = new System.Drawing.Size(1043, 700);
            this.panelFinish.TabIndex = 6;
            // 
            // pTransLabelFinished
            // 
            this.pTransLabelFinished._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.pTransLabelFinished.AutoSize = true;
            this.pTransLabelFinished.Font = new System.Drawing.Font("Arial Unicode MS", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabelFinished.Location = new System.Drawing.Point(411, 314);
            this.pTransLabelFinished.Name = "pTransLabelFinished";
            this.pTransLabelFinished.Size = new System.Drawing.Size(219, 64);
            this.pTransLabelFinished.TabIndex = 31;
            this.pTransLabelFinished.Text = "`Finished";
            // 
            // helpBoxFinish1
            // 
            this.helpBoxFinish1.BackColor = System.Drawing.Color.White;
            this.helpBoxFinish1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpBoxFinish1.Location = new System.Drawing.Point(11, 21);
            this.helpBoxFinish1.Name = "helpBoxFinish1";
            this.helpBoxFinish1.Size = new System.Drawing.Size(364, 94);
            this.helpBoxFinish1.TabIndex = 30;
            this.helpBoxFinish1.Text = "`Finish.";
            this.helpBoxFinish1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelRejecters
            // 
            this.panelRejecters._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.panelRejecters.BackColor = System.Drawing.Color.White;
            this.panelRejecters.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelRejecters.BackgroundImage")));
            this.panelRejecters.Controls.Add(this.pTransPunchPanelNumberOfRejecters);
            this.panelRejecters.Controls.Add(this.helpBoxRejecters1);
            this.panelRejecters.Location = new System.Drawing.Point(229, 173);
            this.panelRejecters.Name = "panelRejecters";
            this.panelRejecters.Size = new System.Drawing.Size(1043, 700);
            this.panelRejecters.TabIndex = 7;
            // 
            // pTransPunchPanelNumberOfRejecters
            // 
            this.pTransPunchPanelNumberOfRejecters.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransPunchPanelNumberOfRejecters.BackgroundImage")));
            this.pTransPunchPanelNumberOfRejecters.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransPunchPanelNumberOfRejecters.LayoutVertical = true;
            this.pTransPunchPanelNumberOfRejecters.Location = new System.Drawing.Point(488, 21);
            this.pTransPunchPanelNumberOfRejecters.Name = "pTransPunchPanelNumberOfRejecters";
            this.pTransPunchPanelNumberOfRejecters.NumberOfSelections = 1;
            this.pTransPunchPanelNumberOfRejecters.SelectedIndex = 0;
            this.pTransPunchPanelNumberOfRejecters.Size = new System.Drawing.Size(245, 339);
            this.pTransPunchPanelNumberOfRejecters.TabIndex = 31;
            // 
            // helpBoxRejecters1
            // 
            this.helpBoxRejecters1.BackColor = System.Drawing.Color.White;
            this.helpBoxRejecters1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpBoxRejecters1.Location = new System.Drawing.Point(34, 21);
            this.helpBoxRejecters1.Name = "helpBoxRejecters1";
            this.helpBoxRejecters1.Size = new System.Drawing.Size(378, 103);
            this.helpBoxRejecters1.TabIndex = 30;
            this.helpBoxRejecters1.Text = "`Click on a button to select the number of rejectors for this lane.";
            this.helpBoxRejecters1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelSelectPartTracker
            // 
            this.panelSelectPartTracker._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.panelSelectPartTracker.BackColor = System.Drawing.Color.White;
            this.panelSelectPartTracker.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSelectPartTracker.BackgroundImage")));
            this.panelSelectPartTracker.Controls.Add(this.pTransDevicePT8);
            this.panelSelectPartTracker.Controls.Add(this.pTransDevicePT7);
            this.panelSelectPartTracker.Controls.Add(this.pTransDevicePT6);
            this.panelSelectPartTracker.Controls.Add(this.pTransDevicePT5);
            this.panelSelectPartTracker.Controls.Add(this.pTransDevicePT4);
            this.panelSelectPartTracker.Controls.Add(this.pTransDevicePT3);
            this.panelSelectPartTracker.Controls.Add(this.pTransDevicePT2);
            this.panelSelectPartTracker.Controls.Add(this.pTransDevicePT1);
            this.panelSelectPartTracker.Controls.Add(this.helpBoxSelectPartTracker1);
            this.panelSelectPartTracker.Location = new System.Drawing.Point(229, 173);
            this.panelSelectPartTracker.Name = "panelSelectPartTracker";
            this.panelSelectPartTracker.Size = new System.Drawing.Size(1043, 700);
            this.panelSelectPartTracker.TabIndex = 8;
            // 
            // pTransDevicePT8
            // 
            this.pTransDevicePT8.Address = "";
            this.pTransDevicePT8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT8.BackgroundImage")));
            this.pTransDevicePT8.DeviceName = null;
            this.pTransDevicePT8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BuiltInPartTracker;
            this.pTransDevicePT8.IsPressed = false;
            this.pTransDevicePT8.Location = new System.Drawing.Point(450, 620);
            this.pTransDevicePT8.Name = "pTransDevicePT8";
            this.pTransDevicePT8.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT8.TabIndex = 66;
            this.pTransDevicePT8.DoubleClick += new System.EventHandler(this.pTransDevicePT8_DoubleClick);
            this.pTransDevicePT8.ButtonPressed += new System.EventHandler(this.pTransDevicePT8_ButtonPressed);
            // 
            // pTransDevicePT7
            // 
            this.pTransDevicePT7.Address = "";
            this.pTransDevicePT7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT7.BackgroundImage")));
            this.pTransDevicePT7.DeviceName = null;
            this.pTransDevicePT7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BuiltInPartTracker;
            this.pTransDevicePT7.IsPressed = false;
            this.pTransDevicePT7.Location = new System.Drawing.Point(450, 535);
            this.pTransDevicePT7.Name = "pTransDevicePT7";
            this.pTransDevicePT7.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT7.TabIndex = 65;
            this.pTransDevicePT7.DoubleClick += new System.EventHandler(this.pTransDevicePT7_DoubleClick);
            this.pTransDevicePT7.ButtonPressed += new System.EventHandler(this.pTransDevicePT7_ButtonPressed);
            // 
            // pTransDevicePT6
            // 
            this.pTransDevicePT6.Address = "";
            this.pTransDevicePT6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT6.BackgroundImage")));
            this.pTransDevicePT6.DeviceName = null;
            this.pTransDevicePT6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BuiltInPartTracker;
            this.pTransDevicePT6.IsPressed = false;
            this.pTransDevicePT6.Location = new System.Drawing.Point(450, 450);
            this.pTransDevicePT6.Name = "pTransDevicePT6";
            this.pTransDevicePT6.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT6.TabIndex = 64;
            this.pTransDevicePT6.DoubleClick += new System.EventHandler(this.pTransDevicePT6_DoubleClick);
            this.pTransDevicePT6.ButtonPressed += new System.EventHandler(this.pTransDevicePT6_ButtonPressed);
            // 
            // pTransDevicePT5
            // 
            this.pTransDevicePT5.Address = "";
            this.pTransDevicePT5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT5.BackgroundImage")));
            this.pTransDevicePT5.DeviceName = null;
            this.pTransDevicePT5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BuiltInPartTracker;
            this.pTransDevicePT5.IsPressed = false;
            this.pTransDevicePT5.Location = new System.Drawing.Point(450, 365);
            this.pTransDevicePT5.Name = "pTransDevicePT5";
            this.pTransDevicePT5.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT5.TabIndex = 63;
            this.pTransDevicePT5.DoubleClick += new System.EventHandler(this.pTransDevicePT5_DoubleClick);
            this.pTransDevicePT5.ButtonPressed += new System.EventHandler(this.pTransDevicePT5_ButtonPressed);
            // 
            // pTransDevicePT4
            // 
            this.pTransDevicePT4.Address = "";
            this.pTransDevicePT4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT4.BackgroundImage")));
            this.pTransDevicePT4.DeviceName = null;
            this.pTransDevicePT4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BuiltInPartTracker;
            this.pTransDevicePT4.IsPressed = false;
            this.pTransDevicePT4.Location = new System.Drawing.Point(450, 280);
            this.pTransDevicePT4.Name = "pTransDevicePT4";
            this.pTransDevicePT4.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT4.TabIndex = 62;
            this.pTransDevicePT4.DoubleClick += new System.EventHandler(this.pTransDevicePT4_DoubleClick);
            this.pTransDevicePT4.ButtonPressed += new System.EventHandler(this.pTransDevicePT4_ButtonPressed);
            // 
            // pTransDevicePT3
            // 
            this.pTransDevicePT3.Address = "";
            this.pTransDevicePT3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT3.BackgroundImage")));
            this.pTransDevicePT3.DeviceName = null;
            this.pTransDevicePT3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BuiltInPartTracker;
            this.pTransDevicePT3.IsPressed = false;
            this.pTransDevicePT3.Location = new System.Drawing.Point(450, 195);
            this.pTransDevicePT3.Name = "pTransDevicePT3";
            this.pTransDevicePT3.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT3.TabIndex = 61;
            this.pTransDevicePT3.DoubleClick += new System.EventHandler(this.pTransDevicePT3_DoubleClick);
            this.pTransDevicePT3.ButtonPressed += new System.EventHandler(this.pTransDevicePT3_ButtonPressed);
            // 
            // pTransDevicePT2
            // 
            this.pTransDevicePT2.Address = "";
            this.pTransDevicePT2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT2.BackgroundImage")));
            this.pTransDevicePT2.DeviceName = null;
            this.pTransDevicePT2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BuiltInPartTracker;
            this.pTransDevicePT2.IsPressed = false;
            this.pTransDevicePT2.Location = new System.Drawing.Point(450, 110);
            this.pTransDevicePT2.Name = "pTransDevicePT2";
            this.pTransDevicePT2.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT2.TabIndex = 60;
            this.pTransDevicePT2.DoubleClick += new System.EventHandler(this.pTransDevicePT2_DoubleClick);
            this.pTransDevicePT2.ButtonPressed += new System.EventHandler(this.pTransDevicePT2_ButtonPressed);
            // 
            // pTransDevicePT1
            // 
            this.pTransDevicePT1.Address = "";
            this.pTransDevicePT1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT1.BackgroundImage")));
            this.pTransDevicePT1.DeviceName = null;
            this.pTransDevicePT1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BuiltInPartTracker;
            this.pTransDevicePT1.IsPressed = false;
            this.pTransDevicePT1.Location = new System.Drawing.Point(450, 25);
            this.pTransDevicePT1.Name = "pTransDevicePT1";
            this.pTransDevicePT1.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT1.TabIndex = 59;
            this.pTransDevicePT1.DoubleClick += new System.EventHandler(this.pTransDevicePT1_DoubleClick);
            this.pTransDevicePT1.ButtonPressed += new System.EventHandler(this.pTransDevicePT1_ButtonPressed);
            // 
            // helpBoxSelectPartTracker1
            // 
            this.helpBoxSelectPartTracker1.BackColor = System.Drawing.Color.White;
            this.helpBoxSelectPartTracker1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpBoxSelectPartTracker1.Location = new System.Drawing.Point(17, 31);
            this.helpBoxSelectPartTracker1.Name = "helpBoxSelectPartTracker1";
            this.helpBoxSelectPartTracker1.Size = new System.Drawing.Size(378, 100);
            this.helpBoxSelectPartTracker1.TabIndex = 29;
            this.helpBoxSelectPartTracker1.Text = "`Click on the Part Tracker device to be used by this lane to select it.  If only" +
    " one Part Tracker is available, it is already selected.  Click next to continue" +
    ".";
            this.helpBoxSelectPartTracker1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLaneName
            // 
            this.panelLaneName._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.panelLaneName.BackColor = System.Drawing.Color.White;
            this.panelLaneName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLaneName.BackgroundImage")));
            this.panelLaneName.Controls.Add(this.keyboardControl1);
            this.panelLaneName.Controls.Add(this.helpBoxLaneName1);
            this.panelLaneName.Controls.Add(this.textBoxLaneName);
            this.panelLaneName.Location = new System.Drawing.Point(229, 173);
            this.panelLaneName.Name = "panelLaneName";
            this.panelLaneName.Size = new System.Drawing.Size(1043, 700);
            this.panelLaneName.TabIndex = 9;
            // 
            // keyboardControl1
            // 
            this.keyboardControl1._BackColor = PopupDialogLib.PTransGroupBox.BackColors.CHALK;
            this.keyboardControl1.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.CHALK;
            this.keyboardControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyboardControl1.BackgroundImage")));
            this.keyboardControl1.KeyLayout = PopupDialogLib.KeyboardControl.KeyboardLayouts.AlphaNumeric;
            this.keyboardControl1.Location = new System.Drawing.Point(46, 198);
            this.keyboardControl1.Name = "keyboardControl1";
            this.keyboardControl1.Size = new System.Drawing.Size(958, 411);
            this.keyboardControl1.TabIndex = 31;
            // 
            // helpBoxLaneName1
            // 
            this.helpBoxLaneName1.BackColor = System.Drawing.Color.White;
            this.helpBoxLaneName1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpBoxLaneName1.Location = new System.Drawing.Point(11, 21);
            this.helpBoxLaneName1.Name = "helpBoxLaneName1";
            this.helpBoxLaneName1.Size = new System.Drawing.Size(364, 94);
            this.helpBoxLaneName1.TabIndex = 30;
            this.helpBoxLaneName1.Text = "`Rename lane.";
            this.helpBoxLaneName1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxLaneName
            // 
            this.textBoxLaneName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLaneName.Location = new System.Drawing.Point(151, 145);
            this.textBoxLaneName.Name = "textBoxLaneName";
            this.textBoxLaneName.Size = new System.Drawing.Size(728, 36);
            this.textBoxLaneName.TabIndex = 0;
            // 
            // pTransPanelPartType
            // 
            this.pTransPanelPartType._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.pTransPanelPartType.BackColor = System.Drawing.Color.White;
            this.pTransPanelPartType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransPanelPartType.BackgroundImage")));
            this.pTransPanelPartType.Controls.Add(this.listBoxPartType);
            this.pTransPanelPartType.Controls.Add(this.partGraphic1);
            this.pTransPanelPartType.Controls.Add(this.pTransHelpBoxPartType1);
            this.pTransPanelPartType.Controls.Add(this.pTransPanelCorrelation);
            this.pTransPanelPartType.Location = new System.Drawing.Point(229, 173);
            this.pTransPanelPartType.Name = "pTransPanelPartType";
            this.pTransPanelPartType.Size = new System.Drawing.Size(1043, 700);
            this.pTransPanelPartType.TabIndex = 59;
            // 
            // listBoxPartType
            // 
            this.listBoxPartType.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxPartType.FormattingEnabled = true;
            this.listBoxPartType.ItemHeight = 28;
            this.listBoxPartType.Location = new System.Drawing.Point(444, 68);
            this.listBoxPartType.Name = "listBoxPartType";
            this.listBoxPartType.Size = new System.Drawing.Size(543, 480);
            this.listBoxPartType.TabIndex = 32;
            this.listBoxPartType.SelectedIndexChanged += new System.EventHandler(this.listBoxPartType_SelectedIndexChanged);
            // 
            // partGraphic1
            // 
            this.partGraphic1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("partGraphic1.BackgroundImage")));
            this.partGraphic1.Location = new System.Drawing.Point(21, 134);
            this.partGraphic1.Name = "partGraphic1";
            this.partGraphic1._SelectedGroup = -1;
            this.partGraphic1.Size = new System.Drawing.Size(400, 385);
            this.partGraphic1.TabIndex = 31;
            // 
            // pTransHelpBoxPartType1
            // 
            this.pTransHelpBoxPartType1.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxPartType1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxPartType1.Location = new System.Drawing.Point(13, 21);
            this.pTransHelpBoxPartType1.Name = "pTransHelpBoxPartType1";
            this.pTransHelpBoxPartType1.Size = new System.Drawing.Size(378, 63);
            this.pTransHelpBoxPartType1.TabIndex = 30;
            this.pTransHelpBoxPartType1.Text = "`Select a part type from the list.";
            this.pTransHelpBoxPartType1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransPanelCorrelation
            // 
            this.pTransPanelCorrelation._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.pTransPanelCorrelation.BackColor = System.Drawing.Color.White;
            this.pTransPanelCorrelation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransPanelCorrelation.BackgroundImage")));
            this.pTransPanelCorrelation.Controls.Add(this.pRadio8ChanPT);
            this.pTransPanelCorrelation.Controls.Add(this.pRadio2ChanPT);
            this.pTransPanelCorrelation.Controls.Add(this.pTransCheckBoxEnableCorrelation);
            this.pTransPanelCorrelation.Controls.Add(this.pTransHelpBox1);
            this.pTransPanelCorrelation.Location = new System.Drawing.Point(0, 0);
            this.pTransPanelCorrelation.Name = "pTransPanelCorrelation";
            this.pTransPanelCorrelation.Size = new System.Drawing.Size(1043, 700);
            this.pTransPanelCorrelation.TabIndex = 60;
            // 
            // pTransCheckBoxEnableCorrelation
            // 
            this.pTransCheckBoxEnableCorrelation.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransCheckBoxEnableCorrelation.Location = new System.Drawing.Point(17, 209);
            this.pTransCheckBoxEnableCorrelation.Name = "pTransCheckBoxEnableCorrelation";
            this.pTransCheckBoxEnableCorrelation.Size = new System.Drawing.Size(505, 41);
            this.pTransCheckBoxEnableCorrelation.TabIndex = 31;
            this.pTransCheckBoxEnableCorrelation.Text = "`Enable Correlation";
            this.pTransCheckBoxEnableCorrelation.UseVisualStyleBackColor = true;
            // 
            // pTransHelpBox1
            // 
            this.pTransHelpBox1.BackColor = System.Drawing.Color.White;
            this.pTransHelpBox1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBox1.Location = new System.Drawing.Point(10, 20);
            this.pTransHelpBox1.Name = "pTransHelpBox1";
            this.pTransHelpBox1.Size = new System.Drawing.Size(378, 94);
            this.pTransHelpBox1.TabIndex = 30;
            this.pTransHelpBox1.Text = "`This will enable machine part correlation.";
            this.pTransHelpBox1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pRadio8ChanPT
            // 
            this.pRadio8ChanPT.AutoSize = true;
            this.pRadio8ChanPT.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pRadio8ChanPT.Location = new System.Drawing.Point(336, 288);
            this.pRadio8ChanPT.Name = "pRadio8ChanPT";
            this.pRadio8ChanPT.Size = new System.Drawing.Size(296, 40);
            this.pRadio8ChanPT.TabIndex = 35;
            this.pRadio8ChanPT.TabStop = true;
            this.pRadio8ChanPT.Text = "`8-Channel Part Tracker";
            this.pRadio8ChanPT.UseVisualStyleBackColor = true;
            // 
            // pRadio2ChanPT
            // 
            this.pRadio2ChanPT.AutoSize = true;
            this.pRadio2ChanPT.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pRadio2ChanPT.Location = new System.Drawing.Point(25, 288);
            this.pRadio2ChanPT.Name = "pRadio2ChanPT";
            this.pRadio2ChanPT.Size = new System.Drawing.Size(296, 40);
            this.pRadio2ChanPT.TabIndex = 34;
            this.pRadio2ChanPT.TabStop = true;
            this.pRadio2ChanPT.Text = "`2-Channel Part Tracker";
            this.pRadio2ChanPT.UseVisualStyleBackColor = true;
            // 
            // FormLaneWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1843, 1047);
            this.Controls.Add(this.pTransPanelPartType);
            this.Controls.Add(this.panelLaneName);
            this.Controls.Add(this.panelSelectPartTracker);
            this.Controls.Add(this.panelRejecters);
            this.Controls.Add(this.panelFinish);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FormLaneWizard";
            this.Text = "`FormLaneWizard";
            this.Controls.SetChildIndex(this.transButtonOK, 0);
            this.Controls.SetChildIndex(this.transButtonCancel, 0);
            this.Controls.SetChildIndex(this.panelFinish, 0);
            this.Controls.SetChildIndex(this.panelRejecters, 0);
            this.Controls.SetChildIndex(this.panelSelectPartTracker, 0);
            this.Controls.SetChildIndex(this.panelLaneName, 0);
            this.Controls.SetChildIndex(this.pTransPanelPartType, 0);
            this.panelFinish.ResumeLayout(false);
            this.panelFinish.PerformLayout();
            this.panelRejecters.ResumeLayout(false);
            this.panelSelectPartTracker.ResumeLayout(false);
            this.panelLaneName.ResumeLayout(false);
            this.panelLaneName.PerformLayout();
            this.pTransPanelPartType.ResumeLayout(false);
            this.pTransPanelCorrelation.ResumeLayout(false);
            this.pTransPanelCorrelation.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private PopupDialogLib.PTransPanel panelFinish;
        private PopupDialogLib.PTransHelpBox helpBoxFinish1;
        private PopupDialogLib.PTransPanel panelRejecters;
        private PopupDialogLib.PTransHelpBox helpBoxRejecters1;
        private PopupDialogLib.PTransPanel panelSelectPartTracker;
        private PopupDialogLib.PTransHelpBox helpBoxSelectPartTracker1;
        private PopupDialogLib.PTransPanel panelLaneName;
        private PopupDialogLib.KeyboardControl keyboardControl1;
        private PopupDialogLib.PTransHelpBox helpBoxLaneName1;
        private System.Windows.Forms.TextBox textBoxLaneName;
        private PopupDialogLib.PTransLabel pTransLabelFinished;
        private PopupDialogLib.PTransDevice pTransDevicePT1;
        private PopupDialogLib.PTransDevice pTransDevicePT2;
        private PopupDialogLib.PTransDevice pTransDevicePT3;
        private PopupDialogLib.PTransDevice pTransDevicePT4;
        private PopupDialogLib.PTransDevice pTransDevicePT5;
        private PopupDialogLib.PTransDevice pTransDevicePT6;
        private PopupDialogLib.PTransDevice pTransDevicePT7;
        private PopupDialogLib.PTransDevice pTransDevicePT8;
        private PopupDialogLib.PTransPunchPanel pTransPunchPanelNumberOfRejecters;
        private PopupDialogLib.PTransPanel pTransPanelPartType;
        private PopupDialogLib.PartGraphic partGraphic1;
        private PopupDialogLib.PTransHelpBox pTransHelpBoxPartType1;
        private PopupDialogLib.PTransPanel pTransPanelCorrelation;
        private PopupDialogLib.PTransCheckBox pTransCheckBoxEnableCorrelation;
        private PopupDialogLib.PTransHelpBox pTransHelpBox1;
        private System.Windows.Forms.ListBox listBoxPartType;
        private PopupDialogLib.PTransRadioButton pRadio8ChanPT;
        private PopupDialogLib.PTransRadioButton pRadio2ChanPT;
    }
}
