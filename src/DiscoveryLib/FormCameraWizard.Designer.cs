using System.Drawing;

namespace DiscoveryLib
{
   partial class FormCameraWizard
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose( bool disposing )
      {
         if( disposing && (components != null) )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCameraWizard));
         this.panelSelectCameraDevice = new PopupDialogLib.PTransPanel();
         this.helpBoxSelectCameraDevice1 = new PopupDialogLib.PTransHelpBox();
         this.pTransDeviceCameraDevice8 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceCameraDevice7 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceCameraDevice6 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceCameraDevice5 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceCameraDevice4 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceCameraDevice3 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceCameraDevice2 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceCameraDevice1 = new PopupDialogLib.PTransDevice();
         this.panelFinish = new PopupDialogLib.PTransPanel();
         this.lblFinished = new PopupDialogLib.PTransLabelV2();
         this.helpBoxFinish1 = new PopupDialogLib.PTransHelpBox();
         this.panelCameraParameters = new PopupDialogLib.PTransPanel();
         this.tlParameters = new PopupDialogLib.PTransTableLayoutPanel();
         this.lblSensorHeightUnits = new PopupDialogLib.PTransLabelV2();
         this.lblSensorWidthUnits = new PopupDialogLib.PTransLabelV2();
         this.lblWidth = new PopupDialogLib.PTransLabelV2();
         this.txtExposure = new System.Windows.Forms.TextBox();
         this.lblHeight = new PopupDialogLib.PTransLabelV2();
         this.txtDepth = new System.Windows.Forms.TextBox();
         this.lblDepth = new PopupDialogLib.PTransLabelV2();
         this.txtHeight = new System.Windows.Forms.TextBox();
         this.lblExposureTime = new PopupDialogLib.PTransLabelV2();
         this.txtWidth = new System.Windows.Forms.TextBox();
         this.lblHeightUnits = new PopupDialogLib.PTransLabelV2();
         this.lblWidthUnits = new PopupDialogLib.PTransLabelV2();
         this.lblDepthUnits = new PopupDialogLib.PTransLabelV2();
         this.lblExposureTimeUnits = new PopupDialogLib.PTransLabelV2();
         this.lblXOffset = new PopupDialogLib.PTransLabelV2();
         this.txtXOffset = new System.Windows.Forms.TextBox();
         this.lblXOffsetUnits = new PopupDialogLib.PTransLabelV2();
         this.lblYOffset = new PopupDialogLib.PTransLabelV2();
         this.lblYOffsetUnits = new PopupDialogLib.PTransLabelV2();
         this.txtYOffset = new System.Windows.Forms.TextBox();
         this.chkImageFlip = new PopupDialogLib.PTransCheckBoxV2();
         this.chkImageFlip2 = new PopupDialogLib.PTransCheckBoxV2();
         this.lblSensorWidth = new PopupDialogLib.PTransLabelV2();
         this.lblSensorHeight = new PopupDialogLib.PTransLabelV2();
         this.txtSensorWidth = new System.Windows.Forms.TextBox();
         this.txtSensorHeight = new System.Windows.Forms.TextBox();
         this.keypadControl1 = new PopupDialogLib.KeypadControl();
         this.helpBoxParameters1 = new PopupDialogLib.PTransHelpBox();
         this.panelCameraName = new PopupDialogLib.PTransPanel();
         this.keyboardControl2 = new PopupDialogLib.KeyboardControlV2();
         this.helpBoxCameraName1 = new PopupDialogLib.PTransHelpBox();
         this.textBoxCameraName = new System.Windows.Forms.TextBox();
         this.panelSelectFocusDevice = new PopupDialogLib.PTransPanel();
         this.helpBoxSelectFocusDevice = new PopupDialogLib.PTransHelpBox();
         this.pTransDeviceFocus8 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceFocus7 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceFocus6 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceFocus5 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceFocus4 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceFocus3 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceFocus2 = new PopupDialogLib.PTransDevice();
         this.pTransDeviceFocus1 = new PopupDialogLib.PTransDevice();
         this.panelSelectCameraDevice.SuspendLayout();
         this.panelFinish.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.lblFinished)).BeginInit();
         this.panelCameraParameters.SuspendLayout();
         this.tlParameters.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.lblSensorHeightUnits)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblSensorWidthUnits)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblWidth)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblHeight)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblDepth)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblExposureTime)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblHeightUnits)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblWidthUnits)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblDepthUnits)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblExposureTimeUnits)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblXOffset)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblXOffsetUnits)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblYOffset)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblYOffsetUnits)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblSensorWidth)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblSensorHeight)).BeginInit();
         this.panelCameraName.SuspendLayout();
         this.panelSelectFocusDevice.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelSelectCameraDevice
         // 
         this.panelSelectCameraDevice.BackColor = System.Drawing.Color.White;
         this.panelSelectCameraDevice.Controls.Add(this.helpBoxSelectCameraDevice1);
         this.panelSelectCameraDevice.Controls.Add(this.pTransDeviceCameraDevice8);
         this.panelSelectCameraDevice.Controls.Add(this.pTransDeviceCameraDevice7);
         this.panelSelectCameraDevice.Controls.Add(this.pTransDeviceCameraDevice6);
         this.panelSelectCameraDevice.Controls.Add(this.pTransDeviceCameraDevice5);
         this.panelSelectCameraDevice.Controls.Add(this.pTransDeviceCameraDevice4);
         this.panelSelectCameraDevice.Controls.Add(this.pTransDeviceCameraDevice3);
         this.panelSelectCameraDevice.Controls.Add(this.pTransDeviceCameraDevice2);
         this.panelSelectCameraDevice.Controls.Add(this.pTransDeviceCameraDevice1);
         this.panelSelectCameraDevice.Location = new System.Drawing.Point(229, 173);
         this.panelSelectCameraDevice.Name = "panelSelectCameraDevice";
         this.panelSelectCameraDevice.Size = new System.Drawing.Size(1043, 700);
         this.panelSelectCameraDevice.TabIndex = 6;
         // 
         // helpBoxSelectCameraDevice1
         // 
         this.helpBoxSelectCameraDevice1.BackColor = System.Drawing.Color.White;
         this.helpBoxSelectCameraDevice1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.helpBoxSelectCameraDevice1.Location = new System.Drawing.Point(16, 9);
         this.helpBoxSelectCameraDevice1.Name = "helpBoxSelectCameraDevice1";
         this.helpBoxSelectCameraDevice1.Size = new System.Drawing.Size(378, 88);
         this.helpBoxSelectCameraDevice1.TabIndex = 59;
         this.helpBoxSelectCameraDevice1.Text = "`Click on the device at the right that corresponds to this Camera.";
         this.helpBoxSelectCameraDevice1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // pTransDeviceCameraDevice8
         // 
         this.pTransDeviceCameraDevice8.Address = "";
         this.pTransDeviceCameraDevice8.DeviceName = null;
         this.pTransDeviceCameraDevice8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.TimingDevice;
         this.pTransDeviceCameraDevice8.IsPressed = false;
         this.pTransDeviceCameraDevice8.Location = new System.Drawing.Point(567, 623);
         this.pTransDeviceCameraDevice8.Name = "pTransDeviceCameraDevice8";
         this.pTransDeviceCameraDevice8.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceCameraDevice8.TabIndex = 58;
         this.pTransDeviceCameraDevice8.Text = "\r\n";
         this.pTransDeviceCameraDevice8.DoubleClick += new System.EventHandler(this.pTransDeviceCameraDevice8_DoubleClick);
         this.pTransDeviceCameraDevice8.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice8_ButtonPressed);
         // 
         // pTransDeviceCameraDevice7
         // 
         this.pTransDeviceCameraDevice7.Address = "";
         this.pTransDeviceCameraDevice7.DeviceName = null;
         this.pTransDeviceCameraDevice7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.TimingDevice;
         this.pTransDeviceCameraDevice7.IsPressed = false;
         this.pTransDeviceCameraDevice7.Location = new System.Drawing.Point(567, 535);
         this.pTransDeviceCameraDevice7.Name = "pTransDeviceCameraDevice7";
         this.pTransDeviceCameraDevice7.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceCameraDevice7.TabIndex = 57;
         this.pTransDeviceCameraDevice7.Text = "\r\n";
         this.pTransDeviceCameraDevice7.DoubleClick += new System.EventHandler(this.pTransDeviceCameraDevice7_DoubleClick);
         this.pTransDeviceCameraDevice7.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice7_ButtonPressed);
         // 
         // pTransDeviceCameraDevice6
         // 
         this.pTransDeviceCameraDevice6.Address = "";
         this.pTransDeviceCameraDevice6.DeviceName = null;
         this.pTransDeviceCameraDevice6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.TimingDevice;
         this.pTransDeviceCameraDevice6.IsPressed = false;
         this.pTransDeviceCameraDevice6.Location = new System.Drawing.Point(567, 447);
         this.pTransDeviceCameraDevice6.Name = "pTransDeviceCameraDevice6";
         this.pTransDeviceCameraDevice6.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceCameraDevice6.TabIndex = 56;
         this.pTransDeviceCameraDevice6.Text = "\r\n";
         this.pTransDeviceCameraDevice6.DoubleClick += new System.EventHandler(this.pTransDeviceCameraDevice6_DoubleClick);
         this.pTransDeviceCameraDevice6.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice6_ButtonPressed);
         // 
         // pTransDeviceCameraDevice5
         // 
         this.pTransDeviceCameraDevice5.Address = "";
         this.pTransDeviceCameraDevice5.DeviceName = null;
         this.pTransDeviceCameraDevice5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.TimingDevice;
         this.pTransDeviceCameraDevice5.IsPressed = false;
         this.pTransDeviceCameraDevice5.Location = new System.Drawing.Point(567, 359);
         this.pTransDeviceCameraDevice5.Name = "pTransDeviceCameraDevice5";
         this.pTransDeviceCameraDevice5.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceCameraDevice5.TabIndex = 55;
         this.pTransDeviceCameraDevice5.Text = "\r\n";
         this.pTransDeviceCameraDevice5.DoubleClick += new System.EventHandler(this.pTransDeviceCameraDevice5_DoubleClick);
         this.pTransDeviceCameraDevice5.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice5_ButtonPressed);
         // 
         // pTransDeviceCameraDevice4
         // 
         this.pTransDeviceCameraDevice4.Address = "";
         this.pTransDeviceCameraDevice4.DeviceName = null;
         this.pTransDeviceCameraDevice4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.TimingDevice;
         this.pTransDeviceCameraDevice4.IsPressed = false;
         this.pTransDeviceCameraDevice4.Location = new System.Drawing.Point(567, 271);
         this.pTransDeviceCameraDevice4.Name = "pTransDeviceCameraDevice4";
         this.pTransDeviceCameraDevice4.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceCameraDevice4.TabIndex = 54;
         this.pTransDeviceCameraDevice4.Text = "\r\n";
         this.pTransDeviceCameraDevice4.DoubleClick += new System.EventHandler(this.pTransDeviceCameraDevice4_DoubleClick);
         this.pTransDeviceCameraDevice4.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice4_ButtonPressed);
         // 
         // pTransDeviceCameraDevice3
         // 
         this.pTransDeviceCameraDevice3.Address = "";
         this.pTransDeviceCameraDevice3.DeviceName = null;
         this.pTransDeviceCameraDevice3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.TimingDevice;
         this.pTransDeviceCameraDevice3.IsPressed = false;
         this.pTransDeviceCameraDevice3.Location = new System.Drawing.Point(567, 183);
         this.pTransDeviceCameraDevice3.Name = "pTransDeviceCameraDevice3";
         this.pTransDeviceCameraDevice3.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceCameraDevice3.TabIndex = 53;
         this.pTransDeviceCameraDevice3.Text = "\r\n";
         this.pTransDeviceCameraDevice3.DoubleClick += new System.EventHandler(this.pTransDeviceCameraDevice3_DoubleClick);
         this.pTransDeviceCameraDevice3.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice3_ButtonPressed);
         // 
         // pTransDeviceCameraDevice2
         // 
         this.pTransDeviceCameraDevice2.Address = "";
         this.pTransDeviceCameraDevice2.DeviceName = null;
         this.pTransDeviceCameraDevice2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.TimingDevice;
         this.pTransDeviceCameraDevice2.IsPressed = false;
         this.pTransDeviceCameraDevice2.Location = new System.Drawing.Point(567, 95);
         this.pTransDeviceCameraDevice2.Name = "pTransDeviceCameraDevice2";
         this.pTransDeviceCameraDevice2.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceCameraDevice2.TabIndex = 52;
         this.pTransDeviceCameraDevice2.Text = "\r\n";
         this.pTransDeviceCameraDevice2.DoubleClick += new System.EventHandler(this.pTransDeviceCameraDevice2_DoubleClick);
         this.pTransDeviceCameraDevice2.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice2_ButtonPressed);
         // 
         // pTransDeviceCameraDevice1
         // 
         this.pTransDeviceCameraDevice1.Address = "";
         this.pTransDeviceCameraDevice1.DeviceName = null;
         this.pTransDeviceCameraDevice1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.TimingDevice;
         this.pTransDeviceCameraDevice1.IsPressed = false;
         this.pTransDeviceCameraDevice1.Location = new System.Drawing.Point(567, 7);
         this.pTransDeviceCameraDevice1.Name = "pTransDeviceCameraDevice1";
         this.pTransDeviceCameraDevice1.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceCameraDevice1.TabIndex = 51;
         this.pTransDeviceCameraDevice1.Text = "\r\n";
         this.pTransDeviceCameraDevice1.DoubleClick += new System.EventHandler(this.pTransDeviceCameraDevice1_DoubleClick);
         this.pTransDeviceCameraDevice1.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice1_ButtonPressed);
         // 
         // panelFinish
         // 
         this.panelFinish.BackColor = System.Drawing.Color.White;
         this.panelFinish.Controls.Add(this.lblFinished);
         this.panelFinish.Controls.Add(this.helpBoxFinish1);
         this.panelFinish.Location = new System.Drawing.Point(237, 181);
         this.panelFinish.Name = "panelFinish";
         this.panelFinish.Size = new System.Drawing.Size(1043, 700);
         this.panelFinish.TabIndex = 7;
         // 
         // lblFinished
         // 
         this.lblFinished._AutoAdjustFontSize = false;
         this.lblFinished._LineSkip_em = 0.1F;
         this.lblFinished._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
         this.lblFinished.AutoSize = true;
         this.lblFinished.Font = new System.Drawing.Font("Arial Unicode MS", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblFinished.Location = new System.Drawing.Point(411, 314);
         this.lblFinished.Name = "lblFinished";
         this.lblFinished.Size = new System.Drawing.Size(204, 35);
         this.lblFinished.TabIndex = 31;
         this.lblFinished.TabStop = false;
         this.lblFinished.Text = "`Finished";
         this.lblFinished.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
         // panelCameraParameters
         // 
         this.panelCameraParameters.BackColor = System.Drawing.Color.White;
         this.panelCameraParameters.Controls.Add(this.tlParameters);
         this.panelCameraParameters.Controls.Add(this.keypadControl1);
         this.panelCameraParameters.Controls.Add(this.helpBoxParameters1);
         this.panelCameraParameters.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.panelCameraParameters.Location = new System.Drawing.Point(253, 197);
         this.panelCameraParameters.Name = "panelCameraParameters";
         this.panelCameraParameters.Size = new System.Drawing.Size(1043, 700);
         this.panelCameraParameters.TabIndex = 59;
         // 
         // tlParameters
         // 
         this.tlParameters._BackgroundMode = PopupDialogLib.BackgroundMode.Automatic;
         this.tlParameters._BorderColor = System.Drawing.Color.Empty;
         this.tlParameters.AutoSize = true;
         this.tlParameters.ColumnCount = 3;
         this.tlParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlParameters.Controls.Add(this.lblSensorHeightUnits, 2, 1);
         this.tlParameters.Controls.Add(this.lblSensorWidthUnits, 2, 0);
         this.tlParameters.Controls.Add(this.lblWidth, 0, 2);
         this.tlParameters.Controls.Add(this.txtExposure, 1, 7);
         this.tlParameters.Controls.Add(this.lblHeight, 0, 3);
         this.tlParameters.Controls.Add(this.txtDepth, 1, 6);
         this.tlParameters.Controls.Add(this.lblDepth, 0, 6);
         this.tlParameters.Controls.Add(this.txtHeight, 1, 3);
         this.tlParameters.Controls.Add(this.lblExposureTime, 0, 7);
         this.tlParameters.Controls.Add(this.txtWidth, 1, 2);
         this.tlParameters.Controls.Add(this.lblHeightUnits, 2, 3);
         this.tlParameters.Controls.Add(this.lblWidthUnits, 2, 2);
         this.tlParameters.Controls.Add(this.lblDepthUnits, 2, 6);
         this.tlParameters.Controls.Add(this.lblExposureTimeUnits, 2, 7);
         this.tlParameters.Controls.Add(this.lblXOffset, 0, 4);
         this.tlParameters.Controls.Add(this.txtXOffset, 1, 4);
         this.tlParameters.Controls.Add(this.lblXOffsetUnits, 2, 4);
         this.tlParameters.Controls.Add(this.lblYOffset, 0, 5);
         this.tlParameters.Controls.Add(this.lblYOffsetUnits, 2, 5);
         this.tlParameters.Controls.Add(this.txtYOffset, 1, 5);
         this.tlParameters.Controls.Add(this.chkImageFlip, 0, 8);
         this.tlParameters.Controls.Add(this.chkImageFlip2, 0, 9);
         this.tlParameters.Controls.Add(this.lblSensorWidth, 0, 0);
         this.tlParameters.Controls.Add(this.lblSensorHeight, 0, 1);
         this.tlParameters.Controls.Add(this.txtSensorWidth, 1, 0);
         this.tlParameters.Controls.Add(this.txtSensorHeight, 1, 1);
         this.tlParameters.Location = new System.Drawing.Point(425, 17);
         this.tlParameters.Name = "tlParameters";
         this.tlParameters.RowCount = 10;
         this.tlParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
         this.tlParameters.Size = new System.Drawing.Size(577, 615);
         this.tlParameters.TabIndex = 40;
         // 
         // lblSensorHeightUnits
         // 
         this.lblSensorHeightUnits._AutoAdjustFontSize = true;
         this.lblSensorHeightUnits._LineSkip_em = 0.1F;
         this.lblSensorHeightUnits.AutoSize = true;
         this.lblSensorHeightUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblSensorHeightUnits.Location = new System.Drawing.Point(283, 54);
         this.lblSensorHeightUnits.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
         this.lblSensorHeightUnits.MaximumSize = new System.Drawing.Size(240, 0);
         this.lblSensorHeightUnits.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblSensorHeightUnits.Name = "lblSensorHeightUnits";
         this.lblSensorHeightUnits.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblSensorHeightUnits.Size = new System.Drawing.Size(213, 54);
         this.lblSensorHeightUnits.TabIndex = 56;
         this.lblSensorHeightUnits.TabStop = false;
         this.lblSensorHeightUnits.Text = "lblSensorHeightUnits";
         this.lblSensorHeightUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblSensorWidthUnits
         // 
         this.lblSensorWidthUnits._AutoAdjustFontSize = true;
         this.lblSensorWidthUnits._LineSkip_em = 0.1F;
         this.lblSensorWidthUnits.AutoSize = true;
         this.lblSensorWidthUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblSensorWidthUnits.Location = new System.Drawing.Point(283, 0);
         this.lblSensorWidthUnits.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
         this.lblSensorWidthUnits.MaximumSize = new System.Drawing.Size(240, 0);
         this.lblSensorWidthUnits.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblSensorWidthUnits.Name = "lblSensorWidthUnits";
         this.lblSensorWidthUnits.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblSensorWidthUnits.Size = new System.Drawing.Size(206, 54);
         this.lblSensorWidthUnits.TabIndex = 55;
         this.lblSensorWidthUnits.TabStop = false;
         this.lblSensorWidthUnits.Text = "lblSensorWidthUnits";
         this.lblSensorWidthUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblWidth
         // 
         this.lblWidth._AutoAdjustFontSize = true;
         this.lblWidth._LineSkip_em = 0.1F;
         this.lblWidth.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblWidth.Location = new System.Drawing.Point(0, 108);
         this.lblWidth.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
         this.lblWidth.MaximumSize = new System.Drawing.Size(245, 0);
         this.lblWidth.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblWidth.Name = "lblWidth";
         this.lblWidth.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblWidth.Size = new System.Drawing.Size(83, 54);
         this.lblWidth.TabIndex = 0;
         this.lblWidth.TabStop = false;
         this.lblWidth.Text = "lblWidth";
         this.lblWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // txtExposure
         // 
         this.txtExposure.Location = new System.Drawing.Point(177, 399);
         this.txtExposure.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
         this.txtExposure.Name = "txtExposure";
         this.txtExposure.Size = new System.Drawing.Size(100, 36);
         this.txtExposure.TabIndex = 39;
         this.txtExposure.Text = "999";
         this.txtExposure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.txtExposure.Click += new System.EventHandler(this.textBoxExposure_Click);
         // 
         // lblHeight
         // 
         this.lblHeight._AutoAdjustFontSize = true;
         this.lblHeight._LineSkip_em = 0.1F;
         this.lblHeight.AutoSize = true;
         this.lblHeight.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblHeight.Location = new System.Drawing.Point(0, 162);
         this.lblHeight.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
         this.lblHeight.MaximumSize = new System.Drawing.Size(245, 0);
         this.lblHeight.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblHeight.Name = "lblHeight";
         this.lblHeight.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblHeight.Size = new System.Drawing.Size(91, 54);
         this.lblHeight.TabIndex = 3;
         this.lblHeight.TabStop = false;
         this.lblHeight.Text = "lblHeight";
         this.lblHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // txtDepth
         // 
         this.txtDepth.Enabled = false;
         this.txtDepth.Location = new System.Drawing.Point(177, 345);
         this.txtDepth.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
         this.txtDepth.Name = "txtDepth";
         this.txtDepth.Size = new System.Drawing.Size(100, 36);
         this.txtDepth.TabIndex = 38;
         this.txtDepth.Text = "999";
         this.txtDepth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.txtDepth.Click += new System.EventHandler(this.textBoxDepth_Click);
         // 
         // lblDepth
         // 
         this.lblDepth._AutoAdjustFontSize = true;
         this.lblDepth._LineSkip_em = 0.1F;
         this.lblDepth.AutoSize = true;
         this.lblDepth.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblDepth.Location = new System.Drawing.Point(0, 330);
         this.lblDepth.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
         this.lblDepth.MaximumSize = new System.Drawing.Size(245, 0);
         this.lblDepth.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblDepth.Name = "lblDepth";
         this.lblDepth.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblDepth.Size = new System.Drawing.Size(85, 54);
         this.lblDepth.TabIndex = 5;
         this.lblDepth.TabStop = false;
         this.lblDepth.Text = "lblDepth";
         this.lblDepth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // txtHeight
         // 
         this.txtHeight.Enabled = false;
         this.txtHeight.Location = new System.Drawing.Point(177, 177);
         this.txtHeight.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
         this.txtHeight.Name = "txtHeight";
         this.txtHeight.Size = new System.Drawing.Size(100, 36);
         this.txtHeight.TabIndex = 37;
         this.txtHeight.Text = "999";
         this.txtHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.txtHeight.Click += new System.EventHandler(this.textBoxHeight_Click);
         this.txtHeight.Leave += new System.EventHandler(this.txtHeight_Leave);
         this.txtHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHeight_KeyPress);
         // 
         // lblExposureTime
         // 
         this.lblExposureTime._AutoAdjustFontSize = true;
         this.lblExposureTime._LineSkip_em = 0.1F;
         this.lblExposureTime.AutoSize = true;
         this.lblExposureTime.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblExposureTime.Location = new System.Drawing.Point(0, 384);
         this.lblExposureTime.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
         this.lblExposureTime.MaximumSize = new System.Drawing.Size(245, 0);
         this.lblExposureTime.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblExposureTime.Name = "lblExposureTime";
         this.lblExposureTime.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblExposureTime.Size = new System.Drawing.Size(171, 54);
         this.lblExposureTime.TabIndex = 7;
         this.lblExposureTime.TabStop = false;
         this.lblExposureTime.Text = "lblExposureTime";
         this.lblExposureTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // txtWidth
         // 
         this.txtWidth.Enabled = false;
         this.txtWidth.Location = new System.Drawing.Point(177, 123);
         this.txtWidth.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
         this.txtWidth.Name = "txtWidth";
         this.txtWidth.Size = new System.Drawing.Size(100, 36);
         this.txtWidth.TabIndex = 36;
         this.txtWidth.Text = "999";
         this.txtWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.txtWidth.Click += new System.EventHandler(this.textBoxWidth_Click);
         this.txtWidth.Leave += new System.EventHandler(this.txtWidth_Leave);
         this.txtWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWidth_KeyPress);
         // 
         // lblHeightUnits
         // 
         this.lblHeightUnits._AutoAdjustFontSize = true;
         this.lblHeightUnits._LineSkip_em = 0.1F;
         this.lblHeightUnits.AutoSize = true;
         this.lblHeightUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblHeightUnits.Location = new System.Drawing.Point(283, 162);
         this.lblHeightUnits.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
         this.lblHeightUnits.MaximumSize = new System.Drawing.Size(240, 0);
         this.lblHeightUnits.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblHeightUnits.Name = "lblHeightUnits";
         this.lblHeightUnits.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblHeightUnits.Size = new System.Drawing.Size(142, 54);
         this.lblHeightUnits.TabIndex = 40;
         this.lblHeightUnits.TabStop = false;
         this.lblHeightUnits.Text = "lblHeightUnits";
         this.lblHeightUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblWidthUnits
         // 
         this.lblWidthUnits._AutoAdjustFontSize = true;
         this.lblWidthUnits._LineSkip_em = 0.1F;
         this.lblWidthUnits.AutoSize = true;
         this.lblWidthUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblWidthUnits.Location = new System.Drawing.Point(283, 108);
         this.lblWidthUnits.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
         this.lblWidthUnits.MaximumSize = new System.Drawing.Size(240, 0);
         this.lblWidthUnits.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblWidthUnits.Name = "lblWidthUnits";
         this.lblWidthUnits.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblWidthUnits.Size = new System.Drawing.Size(135, 54);
         this.lblWidthUnits.TabIndex = 41;
         this.lblWidthUnits.TabStop = false;
         this.lblWidthUnits.Text = "lblWidthUnits";
         this.lblWidthUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblDepthUnits
         // 
         this.lblDepthUnits._AutoAdjustFontSize = true;
         this.lblDepthUnits._LineSkip_em = 0.1F;
         this.lblDepthUnits.AutoSize = true;
         this.lblDepthUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblDepthUnits.Location = new System.Drawing.Point(280, 330);
         this.lblDepthUnits.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
         this.lblDepthUnits.MaximumSize = new System.Drawing.Size(240, 0);
         this.lblDepthUnits.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblDepthUnits.Name = "lblDepthUnits";
         this.lblDepthUnits.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblDepthUnits.Size = new System.Drawing.Size(137, 54);
         this.lblDepthUnits.TabIndex = 42;
         this.lblDepthUnits.TabStop = false;
         this.lblDepthUnits.Text = "lblDepthUnits";
         this.lblDepthUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblExposureTimeUnits
         // 
         this.lblExposureTimeUnits._AutoAdjustFontSize = true;
         this.lblExposureTimeUnits._LineSkip_em = 0.1F;
         this.lblExposureTimeUnits.AutoSize = true;
         this.lblExposureTimeUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblExposureTimeUnits.Location = new System.Drawing.Point(280, 384);
         this.lblExposureTimeUnits.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
         this.lblExposureTimeUnits.MaximumSize = new System.Drawing.Size(240, 0);
         this.lblExposureTimeUnits.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblExposureTimeUnits.Name = "lblExposureTimeUnits";
         this.lblExposureTimeUnits.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblExposureTimeUnits.Size = new System.Drawing.Size(222, 54);
         this.lblExposureTimeUnits.TabIndex = 43;
         this.lblExposureTimeUnits.TabStop = false;
         this.lblExposureTimeUnits.Text = "lblExposureTimeUnits";
         this.lblExposureTimeUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblXOffset
         // 
         this.lblXOffset._AutoAdjustFontSize = true;
         this.lblXOffset._LineSkip_em = 0.1F;
         this.lblXOffset.AutoSize = true;
         this.lblXOffset.Location = new System.Drawing.Point(0, 216);
         this.lblXOffset.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
         this.lblXOffset.MaximumSize = new System.Drawing.Size(245, 0);
         this.lblXOffset.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblXOffset.Name = "lblXOffset";
         this.lblXOffset.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblXOffset.Size = new System.Drawing.Size(101, 54);
         this.lblXOffset.TabIndex = 44;
         this.lblXOffset.TabStop = false;
         this.lblXOffset.Text = "lblXOffset";
         this.lblXOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // txtXOffset
         // 
         this.txtXOffset.Enabled = false;
         this.txtXOffset.Location = new System.Drawing.Point(177, 231);
         this.txtXOffset.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
         this.txtXOffset.Name = "txtXOffset";
         this.txtXOffset.Size = new System.Drawing.Size(98, 36);
         this.txtXOffset.TabIndex = 45;
         this.txtXOffset.Text = "999";
         this.txtXOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.txtXOffset.Click += new System.EventHandler(this.textBoxXOffset_Click);
         this.txtXOffset.Leave += new System.EventHandler(this.txtXOffset_Leave);
         this.txtXOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtXOffset_KeyPress);
         // 
         // lblXOffsetUnits
         // 
         this.lblXOffsetUnits._AutoAdjustFontSize = true;
         this.lblXOffsetUnits._LineSkip_em = 0.1F;
         this.lblXOffsetUnits.AutoSize = true;
         this.lblXOffsetUnits.Location = new System.Drawing.Point(280, 216);
         this.lblXOffsetUnits.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
         this.lblXOffsetUnits.MaximumSize = new System.Drawing.Size(240, 0);
         this.lblXOffsetUnits.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblXOffsetUnits.Name = "lblXOffsetUnits";
         this.lblXOffsetUnits.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblXOffsetUnits.Size = new System.Drawing.Size(152, 54);
         this.lblXOffsetUnits.TabIndex = 46;
         this.lblXOffsetUnits.TabStop = false;
         this.lblXOffsetUnits.Text = "lblXOffsetUnits";
         this.lblXOffsetUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblYOffset
         // 
         this.lblYOffset._AutoAdjustFontSize = true;
         this.lblYOffset._LineSkip_em = 0.1F;
         this.lblYOffset.AutoSize = true;
         this.lblYOffset.Location = new System.Drawing.Point(0, 273);
         this.lblYOffset.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
         this.lblYOffset.MaximumSize = new System.Drawing.Size(245, 0);
         this.lblYOffset.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblYOffset.Name = "lblYOffset";
         this.lblYOffset.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblYOffset.Size = new System.Drawing.Size(101, 54);
         this.lblYOffset.TabIndex = 47;
         this.lblYOffset.TabStop = false;
         this.lblYOffset.Text = "lblYOffset";
         this.lblYOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblYOffsetUnits
         // 
         this.lblYOffsetUnits._AutoAdjustFontSize = true;
         this.lblYOffsetUnits._LineSkip_em = 0.1F;
         this.lblYOffsetUnits.AutoSize = true;
         this.lblYOffsetUnits.Location = new System.Drawing.Point(280, 273);
         this.lblYOffsetUnits.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
         this.lblYOffsetUnits.MaximumSize = new System.Drawing.Size(240, 0);
         this.lblYOffsetUnits.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblYOffsetUnits.Name = "lblYOffsetUnits";
         this.lblYOffsetUnits.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblYOffsetUnits.Size = new System.Drawing.Size(152, 54);
         this.lblYOffsetUnits.TabIndex = 48;
         this.lblYOffsetUnits.TabStop = false;
         this.lblYOffsetUnits.Text = "lblYOffsetUnits";
         this.lblYOffsetUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // txtYOffset
         // 
         this.txtYOffset.Enabled = false;
         this.txtYOffset.Location = new System.Drawing.Point(177, 288);
         this.txtYOffset.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
         this.txtYOffset.Name = "txtYOffset";
         this.txtYOffset.Size = new System.Drawing.Size(96, 36);
         this.txtYOffset.TabIndex = 49;
         this.txtYOffset.Text = "999";
         this.txtYOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.txtYOffset.Click += new System.EventHandler(this.textBoxYOffset_Click);
         this.txtYOffset.Leave += new System.EventHandler(this.txtYOffset_Leave);
         this.txtYOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtYOffset_KeyPress);
         // 
         // chkImageFlip
         // 
         this.chkImageFlip._AutoAdjustFontSize = true;
         this.chkImageFlip._BoxToTextGap = 10;
         this.chkImageFlip._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
         this.chkImageFlip._CheckboxSize = 41;
         this.chkImageFlip._CreateSuspended = default(Misc.GUI.SuspendedCreationMode);
         this.chkImageFlip._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
         this.chkImageFlip._FontSizeAtWhichToUseRegularStyle_points = 8F;
         this.chkImageFlip._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckboxCheckedDisabled;
         this.chkImageFlip._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckboxCheckedEnabled;
         this.chkImageFlip._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckboxUncheckedDisabled;
         this.chkImageFlip._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckboxUncheckedEnabled;
         this.chkImageFlip._LineSkip_em = 0.1F;
         this.chkImageFlip._MinFontSize_points = 8F;
         this.chkImageFlip.AutoSize = true;
         this.chkImageFlip.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.chkImageFlip.Checked = false;
         this.tlParameters.SetColumnSpan(this.chkImageFlip, 3);
         this.chkImageFlip.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.chkImageFlip.Location = new System.Drawing.Point(0, 468);
         this.chkImageFlip.Margin = new System.Windows.Forms.Padding(0, 30, 3, 0);
         this.chkImageFlip.MaximumSize = new System.Drawing.Size(490, 0);
         this.chkImageFlip.Name = "chkImageFlip";
         this.chkImageFlip.Padding = new System.Windows.Forms.Padding(1);
         this.chkImageFlip.Size = new System.Drawing.Size(198, 47);
         this.chkImageFlip.TabIndex = 50;
         this.chkImageFlip.Text = "chkImageFlip";
         // 
         // chkImageFlip2
         // 
         this.chkImageFlip2._AutoAdjustFontSize = true;
         this.chkImageFlip2._BoxToTextGap = 10;
         this.chkImageFlip2._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
         this.chkImageFlip2._CheckboxSize = 41;
         this.chkImageFlip2._CreateSuspended = default(Misc.GUI.SuspendedCreationMode);
         this.chkImageFlip2._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
         this.chkImageFlip2._FontSizeAtWhichToUseRegularStyle_points = 8F;
         this.chkImageFlip2._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckboxCheckedDisabled;
         this.chkImageFlip2._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckboxCheckedEnabled;
         this.chkImageFlip2._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckboxUncheckedDisabled;
         this.chkImageFlip2._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckboxUncheckedEnabled;
         this.chkImageFlip2._LineSkip_em = 0.1F;
         this.chkImageFlip2._MinFontSize_points = 8F;
         this.chkImageFlip2.AutoSize = true;
         this.chkImageFlip2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.chkImageFlip2.Checked = false;
         this.tlParameters.SetColumnSpan(this.chkImageFlip2, 3);
         this.chkImageFlip2.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.chkImageFlip2.Location = new System.Drawing.Point(0, 530);
         this.chkImageFlip2.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
         this.chkImageFlip2.MaximumSize = new System.Drawing.Size(490, 0);
         this.chkImageFlip2.Name = "chkImageFlip2";
         this.chkImageFlip2.Padding = new System.Windows.Forms.Padding(1);
         this.chkImageFlip2.Size = new System.Drawing.Size(210, 47);
         this.chkImageFlip2.TabIndex = 50;
         this.chkImageFlip2.Text = "chkImageFlip2";
         // 
         // lblSensorWidth
         // 
         this.lblSensorWidth._AutoAdjustFontSize = false;
         this.lblSensorWidth._LineSkip_em = 0.1F;
         this.lblSensorWidth.Location = new System.Drawing.Point(0, 0);
         this.lblSensorWidth.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
         this.lblSensorWidth.MaximumSize = new System.Drawing.Size(245, 0);
         this.lblSensorWidth.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblSensorWidth.Name = "lblSensorWidth";
         this.lblSensorWidth.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblSensorWidth.Size = new System.Drawing.Size(168, 54);
         this.lblSensorWidth.TabIndex = 51;
         this.lblSensorWidth.TabStop = false;
         this.lblSensorWidth.Text = "lblSensorWidth";
         this.lblSensorWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // lblSensorHeight
         // 
         this.lblSensorHeight._AutoAdjustFontSize = false;
         this.lblSensorHeight._LineSkip_em = 0.1F;
         this.lblSensorHeight.Location = new System.Drawing.Point(0, 54);
         this.lblSensorHeight.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
         this.lblSensorHeight.MaximumSize = new System.Drawing.Size(254, 0);
         this.lblSensorHeight.MinimumSize = new System.Drawing.Size(0, 54);
         this.lblSensorHeight.Name = "lblSensorHeight";
         this.lblSensorHeight.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
         this.lblSensorHeight.Size = new System.Drawing.Size(168, 54);
         this.lblSensorHeight.TabIndex = 52;
         this.lblSensorHeight.TabStop = false;
         this.lblSensorHeight.Text = "lblSensorHeight";
         this.lblSensorHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // txtSensorWidth
         // 
         this.txtSensorWidth.Enabled = false;
         this.txtSensorWidth.Location = new System.Drawing.Point(177, 15);
         this.txtSensorWidth.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
         this.txtSensorWidth.Name = "txtSensorWidth";
         this.txtSensorWidth.Size = new System.Drawing.Size(100, 36);
         this.txtSensorWidth.TabIndex = 53;
         this.txtSensorWidth.Text = "999";
         this.txtSensorWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // txtSensorHeight
         // 
         this.txtSensorHeight.Enabled = false;
         this.txtSensorHeight.Location = new System.Drawing.Point(177, 69);
         this.txtSensorHeight.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
         this.txtSensorHeight.Name = "txtSensorHeight";
         this.txtSensorHeight.Size = new System.Drawing.Size(100, 36);
         this.txtSensorHeight.TabIndex = 54;
         this.txtSensorHeight.Text = "999";
         this.txtSensorHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // keypadControl1
         // 
         this.keypadControl1._BackColor = PopupDialogLib.PTransGroupBox.BackColors.Gray3;
         this.keypadControl1._ClearKeyIsCancel = false;
         this.keypadControl1._NumberStyle = default(Misc.GUI.BasicNumberStyle);
         this.keypadControl1._OffsetX = 14;
         this.keypadControl1._OffsetY = 33;
         this.keypadControl1.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Gray3;
         this.keypadControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keypadControl1.BackgroundImage")));
         this.keypadControl1.ClearSelected = false;
         this.keypadControl1.KeyLayout = (PopupDialogLib.KeypadControl.KeypadLayout)1;
         this.keypadControl1.Location = new System.Drawing.Point(73, 195);
         this.keypadControl1.Name = "keypadControl1";
         this.keypadControl1.Size = new System.Drawing.Size(316, 355);
         this.keypadControl1.TabIndex = 35;
         this.keypadControl1.TargetControl = null;
         this.keypadControl1.KeyPressed += this.keypadControl1_KeyPressed;
         // 
         // helpBoxParameters1
         // 
         this.helpBoxParameters1.BackColor = System.Drawing.Color.White;
         this.helpBoxParameters1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.helpBoxParameters1.Location = new System.Drawing.Point(11, 15);
         this.helpBoxParameters1.Name = "helpBoxParameters1";
         this.helpBoxParameters1.Size = new System.Drawing.Size(378, 105);
         this.helpBoxParameters1.TabIndex = 32;
         this.helpBoxParameters1.Text = "helpBoxParameters1";
         this.helpBoxParameters1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // panelCameraName
         // 
         this.panelCameraName.BackColor = System.Drawing.Color.White;
         this.panelCameraName.Controls.Add(this.keyboardControl2);
         this.panelCameraName.Controls.Add(this.helpBoxCameraName1);
         this.panelCameraName.Controls.Add(this.textBoxCameraName);
         this.panelCameraName.Location = new System.Drawing.Point(261, 205);
         this.panelCameraName.Name = "panelCameraName";
         this.panelCameraName.Size = new System.Drawing.Size(1043, 700);
         this.panelCameraName.TabIndex = 60;
         // 
         // keyboardControl2
         // 
         this.keyboardControl2._BackColor = PopupDialogLib.PTransGroupBox.BackColors.Black2;
         this.keyboardControl2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyboardControl2.BackgroundImage")));
         this.keyboardControl2.Location = new System.Drawing.Point(42, 174);
         this.keyboardControl2.MaximumSize = new System.Drawing.Size(954, 402);
         this.keyboardControl2.MinimumSize = new System.Drawing.Size(954, 402);
         this.keyboardControl2.Name = "keyboardControl2";
         this.keyboardControl2.Size = new System.Drawing.Size(954, 402);
         this.keyboardControl2.TabIndex = 45;
         // 
         // helpBoxCameraName1
         // 
         this.helpBoxCameraName1.BackColor = System.Drawing.Color.White;
         this.helpBoxCameraName1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.helpBoxCameraName1.Location = new System.Drawing.Point(6, 14);
         this.helpBoxCameraName1.Name = "helpBoxCameraName1";
         this.helpBoxCameraName1.Size = new System.Drawing.Size(369, 63);
         this.helpBoxCameraName1.TabIndex = 30;
         this.helpBoxCameraName1.Text = "`Enter or edit the camera name.";
         this.helpBoxCameraName1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // textBoxCameraName
         // 
         this.textBoxCameraName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.textBoxCameraName.Location = new System.Drawing.Point(157, 110);
         this.textBoxCameraName.Name = "textBoxCameraName";
         this.textBoxCameraName.Size = new System.Drawing.Size(728, 36);
         this.textBoxCameraName.TabIndex = 0;
         // 
         // panelSelectFocusDevice
         // 
         this.panelSelectFocusDevice.BackColor = System.Drawing.Color.White;
         this.panelSelectFocusDevice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSelectFocusDevice.BackgroundImage")));
         this.panelSelectFocusDevice.Controls.Add(this.helpBoxSelectFocusDevice);
         this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus8);
         this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus7);
         this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus6);
         this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus5);
         this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus4);
         this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus3);
         this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus2);
         this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus1);
         this.panelSelectFocusDevice.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.panelSelectFocusDevice.Location = new System.Drawing.Point(400, 173);
         this.panelSelectFocusDevice.Name = "panelSelectFocusDevice";
         this.panelSelectFocusDevice.Size = new System.Drawing.Size(1043, 700);
         this.panelSelectFocusDevice.TabIndex = 63;
         // 
         // helpBoxSelectFocusDevice
         // 
         this.helpBoxSelectFocusDevice.BackColor = System.Drawing.Color.White;
         this.helpBoxSelectFocusDevice.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.helpBoxSelectFocusDevice.Location = new System.Drawing.Point(18, 21);
         this.helpBoxSelectFocusDevice.Name = "helpBoxSelectFocusDevice";
         this.helpBoxSelectFocusDevice.Size = new System.Drawing.Size(378, 107);
         this.helpBoxSelectFocusDevice.TabIndex = 67;
         this.helpBoxSelectFocusDevice.Text = "`Click on a focus device to select it.  If there is only one available, it will " +
    "already be selected.";
         this.helpBoxSelectFocusDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // pTransDeviceFocus8
         // 
         this.pTransDeviceFocus8.Address = "";
         this.pTransDeviceFocus8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus8.BackgroundImage")));
         this.pTransDeviceFocus8.DeviceName = null;
         this.pTransDeviceFocus8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
         this.pTransDeviceFocus8.IsPressed = false;
         this.pTransDeviceFocus8.Location = new System.Drawing.Point(567, 623);
         this.pTransDeviceFocus8.Name = "pTransDeviceFocus8";
         this.pTransDeviceFocus8.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceFocus8.TabIndex = 66;
         this.pTransDeviceFocus8.Text = "\r\n";
         this.pTransDeviceFocus8.DoubleClick += new System.EventHandler(this.pTransDeviceFocus8_DoubleClick);
         this.pTransDeviceFocus8.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus8_ButtonPressed);
         // 
         // pTransDeviceFocus7
         // 
         this.pTransDeviceFocus7.Address = "";
         this.pTransDeviceFocus7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus7.BackgroundImage")));
         this.pTransDeviceFocus7.DeviceName = null;
         this.pTransDeviceFocus7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
         this.pTransDeviceFocus7.IsPressed = false;
         this.pTransDeviceFocus7.Location = new System.Drawing.Point(567, 535);
         this.pTransDeviceFocus7.Name = "pTransDeviceFocus7";
         this.pTransDeviceFocus7.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceFocus7.TabIndex = 65;
         this.pTransDeviceFocus7.Text = "\r\n";
         this.pTransDeviceFocus7.DoubleClick += new System.EventHandler(this.pTransDeviceFocus7_DoubleClick);
         this.pTransDeviceFocus7.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus7_ButtonPressed);
         // 
         // pTransDeviceFocus6
         // 
         this.pTransDeviceFocus6.Address = "";
         this.pTransDeviceFocus6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus6.BackgroundImage")));
         this.pTransDeviceFocus6.DeviceName = null;
         this.pTransDeviceFocus6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
         this.pTransDeviceFocus6.IsPressed = false;
         this.pTransDeviceFocus6.Location = new System.Drawing.Point(567, 447);
         this.pTransDeviceFocus6.Name = "pTransDeviceFocus6";
         this.pTransDeviceFocus6.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceFocus6.TabIndex = 64;
         this.pTransDeviceFocus6.Text = "\r\n";
         this.pTransDeviceFocus6.DoubleClick += new System.EventHandler(this.pTransDeviceFocus6_DoubleClick);
         this.pTransDeviceFocus6.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus6_ButtonPressed);
         // 
         // pTransDeviceFocus5
         // 
         this.pTransDeviceFocus5.Address = "";
         this.pTransDeviceFocus5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus5.BackgroundImage")));
         this.pTransDeviceFocus5.DeviceName = null;
         this.pTransDeviceFocus5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
         this.pTransDeviceFocus5.IsPressed = false;
         this.pTransDeviceFocus5.Location = new System.Drawing.Point(567, 359);
         this.pTransDeviceFocus5.Name = "pTransDeviceFocus5";
         this.pTransDeviceFocus5.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceFocus5.TabIndex = 63;
         this.pTransDeviceFocus5.Text = "\r\n";
         this.pTransDeviceFocus5.DoubleClick += new System.EventHandler(this.pTransDeviceFocus5_DoubleClick);
         this.pTransDeviceFocus5.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus5_ButtonPressed);
         // 
         // pTransDeviceFocus4
         // 
         this.pTransDeviceFocus4.Address = "";
         this.pTransDeviceFocus4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus4.BackgroundImage")));
         this.pTransDeviceFocus4.DeviceName = null;
         this.pTransDeviceFocus4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
         this.pTransDeviceFocus4.IsPressed = false;
         this.pTransDeviceFocus4.Location = new System.Drawing.Point(567, 271);
         this.pTransDeviceFocus4.Name = "pTransDeviceFocus4";
         this.pTransDeviceFocus4.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceFocus4.TabIndex = 62;
         this.pTransDeviceFocus4.Text = "\r\n";
         this.pTransDeviceFocus4.DoubleClick += new System.EventHandler(this.pTransDeviceFocus4_DoubleClick);
         this.pTransDeviceFocus4.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus4_ButtonPressed);
         // 
         // pTransDeviceFocus3
         // 
         this.pTransDeviceFocus3.Address = "";
         this.pTransDeviceFocus3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus3.BackgroundImage")));
         this.pTransDeviceFocus3.DeviceName = null;
         this.pTransDeviceFocus3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
         this.pTransDeviceFocus3.IsPressed = false;
         this.pTransDeviceFocus3.Location = new System.Drawing.Point(567, 183);
         this.pTransDeviceFocus3.Name = "pTransDeviceFocus3";
         this.pTransDeviceFocus3.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceFocus3.TabIndex = 61;
         this.pTransDeviceFocus3.Text = "\r\n";
         this.pTransDeviceFocus3.DoubleClick += new System.EventHandler(this.pTransDeviceFocus3_DoubleClick);
         this.pTransDeviceFocus3.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus3_ButtonPressed);
         // 
         // pTransDeviceFocus2
         // 
         this.pTransDeviceFocus2.Address = "";
         this.pTransDeviceFocus2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus2.BackgroundImage")));
         this.pTransDeviceFocus2.DeviceName = null;
         this.pTransDeviceFocus2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
         this.pTransDeviceFocus2.IsPressed = false;
         this.pTransDeviceFocus2.Location = new System.Drawing.Point(567, 95);
         this.pTransDeviceFocus2.Name = "pTransDeviceFocus2";
         this.pTransDeviceFocus2.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceFocus2.TabIndex = 60;
         this.pTransDeviceFocus2.Text = "\r\n";
         this.pTransDeviceFocus2.DoubleClick += new System.EventHandler(this.pTransDeviceFocus2_DoubleClick);
         this.pTransDeviceFocus2.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus2_ButtonPressed);
         // 
         // pTransDeviceFocus1
         // 
         this.pTransDeviceFocus1.Address = "";
         this.pTransDeviceFocus1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus1.BackgroundImage")));
         this.pTransDeviceFocus1.DeviceName = null;
         this.pTransDeviceFocus1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.StepperController;
         this.pTransDeviceFocus1.IsPressed = false;
         this.pTransDeviceFocus1.Location = new System.Drawing.Point(567, 7);
         this.pTransDeviceFocus1.Name = "pTransDeviceFocus1";
         this.pTransDeviceFocus1.Size = new System.Drawing.Size(250, 70);
         this.pTransDeviceFocus1.TabIndex = 59;
         this.pTransDeviceFocus1.Text = "\r\n";
         this.pTransDeviceFocus1.DoubleClick += new System.EventHandler(this.pTransDeviceFocus1_DoubleClick);
         this.pTransDeviceFocus1.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus1_ButtonPressed);
         // 
         // FormCameraWizard
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.ClientSize = new System.Drawing.Size(1843, 1047);
         this.Controls.Add(this.panelCameraParameters);
         this.Controls.Add(this.panelSelectFocusDevice);
         this.Controls.Add(this.panelSelectCameraDevice);
         this.Controls.Add(this.panelCameraName);
         this.Controls.Add(this.panelFinish);
         this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
         this.Location = new System.Drawing.Point(0, 0);
         this.Name = "FormCameraWizard";
         this.Text = "`FormCameraWizard";
         this.Controls.SetChildIndex(this.panelFinish, 0);
         this.Controls.SetChildIndex(this.panelCameraName, 0);
         this.Controls.SetChildIndex(this.panelSelectCameraDevice, 0);
         this.Controls.SetChildIndex(this.panelSelectFocusDevice, 0);
         this.Controls.SetChildIndex(this.panelCameraParameters, 0);
         this.Controls.SetChildIndex(this.transButtonOK, 0);
         this.Controls.SetChildIndex(this.transButtonCancel, 0);
         this.panelSelectCameraDevice.ResumeLayout(false);
         this.panelFinish.ResumeLayout(false);
         this.panelFinish.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.lblFinished)).EndInit();
         this.panelCameraParameters.ResumeLayout(false);
         this.panelCameraParameters.PerformLayout();
         this.tlParameters.ResumeLayout(false);
         this.tlParameters.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.lblSensorHeightUnits)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblSensorWidthUnits)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblWidth)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblHeight)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblDepth)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblExposureTime)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblHeightUnits)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblWidthUnits)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblDepthUnits)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblExposureTimeUnits)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblXOffset)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblXOffsetUnits)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblYOffset)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblYOffsetUnits)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblSensorWidth)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lblSensorHeight)).EndInit();
         this.panelCameraName.ResumeLayout(false);
         this.panelCameraName.PerformLayout();
         this.panelSelectFocusDevice.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      #endregion

      private PopupDialogLib.PTransPanel panelSelectCameraDevice;
      private PopupDialogLib.PTransHelpBox helpBoxSelectCameraDevice1;
      private PopupDialogLib.PTransDevice pTransDeviceCameraDevice8;
      private PopupDialogLib.PTransDevice pTransDeviceCameraDevice7;
      private PopupDialogLib.PTransDevice pTransDeviceCameraDevice6;
      private PopupDialogLib.PTransDevice pTransDeviceCameraDevice5;
      private PopupDialogLib.PTransDevice pTransDeviceCameraDevice4;
      private PopupDialogLib.PTransDevice pTransDeviceCameraDevice3;
      private PopupDialogLib.PTransDevice pTransDeviceCameraDevice2;
      private PopupDialogLib.PTransDevice pTransDeviceCameraDevice1;
      private PopupDialogLib.PTransPanel panelFinish;
      private PopupDialogLib.PTransLabelV2 lblFinished;
      private PopupDialogLib.PTransHelpBox helpBoxFinish1;
      private PopupDialogLib.PTransPanel panelCameraParameters;
      private System.Windows.Forms.TextBox txtExposure;
      private System.Windows.Forms.TextBox txtDepth;
      private System.Windows.Forms.TextBox txtHeight;
      private System.Windows.Forms.TextBox txtWidth;
      private PopupDialogLib.KeypadControl keypadControl1;
      private PopupDialogLib.PTransLabelV2 lblDepth;
      private PopupDialogLib.PTransLabelV2 lblHeight;
      private PopupDialogLib.PTransLabelV2 lblWidth;
      private PopupDialogLib.PTransLabelV2 lblExposureTime;
      private PopupDialogLib.PTransHelpBox helpBoxParameters1;
      private PopupDialogLib.PTransPanel panelCameraName;
      private PopupDialogLib.KeyboardControlV2 keyboardControl2;
      private PopupDialogLib.PTransHelpBox helpBoxCameraName1;
      private System.Windows.Forms.TextBox textBoxCameraName;
      private PopupDialogLib.PTransPanel panelSelectFocusDevice;
      private PopupDialogLib.PTransHelpBox helpBoxSelectFocusDevice;
      private PopupDialogLib.PTransDevice pTransDeviceFocus8;
      private PopupDialogLib.PTransDevice pTransDeviceFocus7;
      private PopupDialogLib.PTransDevice pTransDeviceFocus6;
      private PopupDialogLib.PTransDevice pTransDeviceFocus5;
      private PopupDialogLib.PTransDevice pTransDeviceFocus4;
      private PopupDialogLib.PTransDevice pTransDeviceFocus3;
      private PopupDialogLib.PTransDevice pTransDeviceFocus2;
      private PopupDialogLib.PTransDevice pTransDeviceFocus1;
      private PopupDialogLib.PTransTableLayoutPanel tlParameters;
      private PopupDialogLib.PTransLabelV2 lblExposureTimeUnits;
      private PopupDialogLib.PTransLabelV2 lblHeightUnits;
      private PopupDialogLib.PTransLabelV2 lblWidthUnits;
      private PopupDialogLib.PTransLabelV2 lblDepthUnits;
      private PopupDialogLib.PTransLabelV2 lblXOffset;
      private System.Windows.Forms.TextBox txtXOffset;
      private PopupDialogLib.PTransLabelV2 lblXOffsetUnits;
      private PopupDialogLib.PTransLabelV2 lblYOffset;
      private PopupDialogLib.PTransLabelV2 lblYOffsetUnits;
      private System.Windows.Forms.TextBox txtYOffset;
      private PopupDialogLib.PTransCheckBoxV2 chkImageFlip;
      private PopupDialogLib.PTransCheckBoxV2 chkImageFlip2;
      private PopupDialogLib.PTransLabelV2 lblSensorWidth;
      private PopupDialogLib.PTransLabelV2 lblSensorHeight;
      private System.Windows.Forms.TextBox txtSensorWidth;
      private System.Windows.Forms.TextBox txtSensorHeight;
      private PopupDialogLib.PTransLabelV2 lblSensorHeightUnits;
      private PopupDialogLib.PTransLabelV2 lblSensorWidthUnits;
   }
}
