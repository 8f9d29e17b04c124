using System;
using System.Drawing;
using System.Windows.Forms;
using PopupDialogLib;
using Misc.GUI;
using Misc.Exceptions;
using Misc.Intellispec;
using GUIElementsLib;
using Selmerix.Localization;
namespace DiscoveryLib
{
    /// <summary>
    /// Each instance edits a single module, and the handlers write straight into the configuration
    /// the constructor reads from DiscoveryConfiguration. The only way to undo those edits is the
    /// snapshot in m_SaveConfig, which OnCancel writes back. Any new editable field therefore needs
    /// matching lines in SaveInspectConfiguration and RestoreInspectConfiguration, or Cancel will
    /// not undo it.
    /// </summary>
    public class FormInspectionModuleWizard : ResizableWizardBase
	{

		/// <summary>
		/// Each step field holds the wizard index of that step, or -1 when the step was not added.
		/// Indexes are never negative, so -1 never matches in OpenStep or CloseStep.
		/// </summary>
		private int SensorName1Step = -1;
		/// <summary>
		/// The device and gateway steps of a sensor follow its name step directly, so when present
		/// their indexes are the name step plus one and plus two.
		/// </summary>
		private int SelectSensorDevice1Step = -1;
		private int SelectFocusDevice1Step = -1;
		
		/// <summary>
		/// The second sensor's steps are also added when the configuration is muxed, even when the
		/// module has only one sensor.
		/// </summary>
		private int SensorName2Step = -1;
		private int SelectSensorDevice2Step = -1;
		private int SelectFocusDevice2Step = -1;

		/// <summary>
		/// Sensors three to six only get steps when NumberOfSensors is above 2, 3, 4 and 5
		/// respectively.
		/// </summary>
		private int SensorName3Step = -1;
		private int SelectSensorDevice3Step = -1;
		private int SelectFocusDevice3Step = -1;
		
		private int SensorName4Step = -1;
		private int SelectSensorDevice4Step = -1;
		private int SelectFocusDevice4Step = -1;

		private int SensorName5Step = -1;
		private int SelectSensorDevice5Step = -1;
		private int SelectFocusDevice5Step = -1;

		private int SensorName6Step = -1;
		private int SelectSensorDevice6Step = -1;
		private int SelectFocusDevice6Step = -1;

        /// <summary>
        /// The lighting steps are added after all sensor steps, so their indexes are always higher
        /// than those of any sensor step.
        /// </summary>
        private int SelectLightingDevice1Step = -1;	
        private int SelectLightingDevice2Step = -1;	
        private int SelectLightingDevice3Step = -1;	
        private int SelectLightingDevice4Step = -1;	

		/// <summary>
		/// The one name box is shared by all sensor name steps. OpenSensorNameStep loads it with
		/// the open sensor's name, and CloseSensorNameStep copies it back.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxSensorName;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// FinishStep is always given the last index, and the constructor also copies that index
		/// into m_LastStepNumber.
		/// </summary>
		private int FinishStep = -1;

		/// <summary>
		/// The lane and module indexes let the in-use scans tell this module's own stored addresses
		/// apart from those of every other module.
		/// </summary>
		private int m_LaneNumber;
		private int m_InspectNumber;

        /// <summary>
        /// This flag stays false until the last line of the constructor. ReSetText checks it before
        /// laying out the device button arrays, because those arrays are only built by the Init
        /// methods.
        /// </summary>
        private bool m_initialized;

		/// <summary>
		/// The constructor sets this flag to false. OnCancel reads it to decide whether to ask
		/// before discarding the edits.
		/// </summary>
		private bool m_ConfigurationIsModified;

		/// <summary>
		/// Zero-based index of the sensor the open step edits; set by each sensor open method
		/// before use.
		/// </summary>
		private int m_CurrentSensor;
		/// <summary>
		/// Zero-based lighting board slot, 0 to 3, that the open lighting step edits.
		/// </summary>
		private int m_CurrentLCB;

		/// <summary>
		/// OnNext compares CurrentStep with this value and does not advance once the Finish step is
		/// showing.
		/// </summary>
		private int m_LastStepNumber;

		/// <summary>
		/// The configuration read from DiscoveryConfiguration for this lane and module. Every step,
		/// handler and close method reads and writes it directly.
		/// </summary>
		private InspectionModuleDiscoveryConfiguration m_InspectConfig; 
		/// <summary>
		/// Separate snapshot of the module taken at start. It is restored on Cancel and compared
		/// against in OnOK.
		/// </summary>
		private InspectionModuleDiscoveryConfiguration m_SaveConfig; 

		/// <summary>
		/// The key table used by GetText. SetText fills it with one entry for each "@" key used in
		/// this class.
		/// </summary>
		private readonly StrDict m_text = new StrDict();

		/// <summary>
		/// Both flags are set once in the constructor from sensor 0. They decide where a chosen
		/// device address is stored and which fields a selection fills, for every sensor of this
		/// wizard.
		/// </summary>
		private bool m_isMuxedCamera;
		private bool m_isDualSnapCamera;

		/// <summary>
		/// The device buttons declared here are collected into arrays by the Init methods, so the
		/// per-button handlers can refer to them by position.
		/// </summary>
		PTransPanel panelSelectSensorDevice;
		PTransHelpBox pTransHelpBoxSelectSensorDevice1;
		PTransDevice pTransDeviceSensorDevice8;
		PTransDevice pTransDeviceSensorDevice7;
		PTransDevice pTransDeviceSensorDevice6;
		PTransDevice pTransDeviceSensorDevice5;
		PTransDevice pTransDeviceSensorDevice4;
		PTransDevice pTransDeviceSensorDevice3;
		PTransDevice pTransDeviceSensorDevice2;
		PTransDevice pTransDeviceSensorDevice1;
		PTransPanel panelFinish;
		PTransLabel pTransLabelFinished;
		PTransHelpBox helpBoxFinish1;
		PTransPanel panelSelectLightingDevices;
		PTransDevice pTransDeviceLCB16;
		PTransDevice pTransDeviceLCB15;
		PTransDevice pTransDeviceLCB14;
		PTransDevice pTransDeviceLCB13;
		PTransDevice pTransDeviceLCB12;
		PTransDevice pTransDeviceLCB11;
		PTransDevice pTransDeviceLCB10;
		PTransDevice pTransDeviceLCB9;
		PTransDevice pTransDeviceLCB8;
		PTransDevice pTransDeviceLCB7;
		PTransDevice pTransDeviceLCB6;
		PTransDevice pTransDeviceLCB5;
		PTransDevice pTransDeviceLCB4;
		PTransDevice pTransDeviceLCB3;
		PTransDevice pTransDeviceLCB2;
		PTransDevice pTransDeviceLCB1;
		PTransHelpBox pTransHelpBoxSelectLCB;
		PTransPanel panelSensorName;
		/// <summary>
		/// The on-screen keyboard in the name panel. InitSensorNameStep makes the name box its
		/// target, and DoLayout fits it to the panel width when the form loads.
		/// </summary>
		KeyboardControlV2 keyboardControl2;
		PTransHelpBox helpBoxSensorName1;
		PTransPanel panelSelectFocusDevice;
		PTransHelpBox pTransHelpBoxSelectFocusDevice;
		PTransDevice pTransDeviceFocus8;
		PTransDevice pTransDeviceFocus7;
		PTransDevice pTransDeviceFocus6;
		PTransDevice pTransDeviceFocus5;
		PTransDevice pTransDeviceFocus4;
		PTransDevice pTransDeviceFocus3;
		PTransDevice pTransDeviceFocus2;
		PTransDevice pTransDeviceFocus1;

		/// <summary>
		/// The components container is disposed only when Dispose is called explicitly, not from
		/// the finalizer. The base class then releases everything else.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Creates the five step panels and their child controls, places every panel at about the
		/// same spot in the form, and connects each device button's ButtonPressed and DoubleClick
		/// events to its own handler. The helper texts set here are later replaced by ReSetText or
		/// by the open methods.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInspectionModuleWizard));
            this.panelSelectSensorDevice = new PopupDialogLib.PTransPanel();
            this.pTransHelpBoxSelectSensorDevice1 = new PopupDialogLib.PTransHelpBox();
            this.pTransDeviceSensorDevice8 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceSensorDevice7 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceSensorDevice6 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceSensorDevice5 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceSensorDevice4 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceSensorDevice3 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceSensorDevice2 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceSensorDevice1 = new PopupDialogLib.PTransDevice();
            this.panelFinish = new PopupDialogLib.PTransPanel();
            this.pTransLabelFinished = new PopupDialogLib.PTransLabel();
            this.helpBoxFinish1 = new PopupDialogLib.PTransHelpBox();
            this.panelSelectLightingDevices = new PopupDialogLib.PTransPanel();
            this.pTransDeviceLCB16 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB15 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB14 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB13 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB12 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB11 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB10 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB9 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB8 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB7 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB6 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB5 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB4 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB3 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB2 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceLCB1 = new PopupDialogLib.PTransDevice();
            this.pTransHelpBoxSelectLCB = new PopupDialogLib.PTransHelpBox();
            this.panelSensorName = new PopupDialogLib.PTransPanel();
            this.keyboardControl2 = new PopupDialogLib.KeyboardControlV2();
            this.helpBoxSensorName1 = new PopupDialogLib.PTransHelpBox();
            this.textBoxSensorName = new System.Windows.Forms.TextBox();
            this.panelSelectFocusDevice = new PopupDialogLib.PTransPanel();
            this.pTransHelpBoxSelectFocusDevice = new PopupDialogLib.PTransHelpBox();
            this.pTransDeviceFocus8 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceFocus7 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceFocus6 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceFocus5 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceFocus4 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceFocus3 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceFocus2 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceFocus1 = new PopupDialogLib.PTransDevice();
            this.panelSelectSensorDevice.SuspendLayout();
            this.panelFinish.SuspendLayout();
            this.panelSelectLightingDevices.SuspendLayout();
            this.panelSensorName.SuspendLayout();
            this.panelSelectFocusDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSelectSensorDevice
            // 
            this.panelSelectSensorDevice.BackColor = System.Drawing.Color.White;
            this.panelSelectSensorDevice.BackgroundImage = resources.GetObject("panelSelectSensorDevice.BackgroundImage") as System.Drawing.Image;
            this.panelSelectSensorDevice.Controls.Add(this.pTransHelpBoxSelectSensorDevice1);
            this.panelSelectSensorDevice.Controls.Add(this.pTransDeviceSensorDevice8);
            this.panelSelectSensorDevice.Controls.Add(this.pTransDeviceSensorDevice7);
            this.panelSelectSensorDevice.Controls.Add(this.pTransDeviceSensorDevice6);
            this.panelSelectSensorDevice.Controls.Add(this.pTransDeviceSensorDevice5);
            this.panelSelectSensorDevice.Controls.Add(this.pTransDeviceSensorDevice4);
            this.panelSelectSensorDevice.Controls.Add(this.pTransDeviceSensorDevice3);
            this.panelSelectSensorDevice.Controls.Add(this.pTransDeviceSensorDevice2);
            this.panelSelectSensorDevice.Controls.Add(this.pTransDeviceSensorDevice1);
            this.panelSelectSensorDevice.Location = new System.Drawing.Point(229, 173);
            this.panelSelectSensorDevice.Name = "panelSelectSensorDevice";
            this.panelSelectSensorDevice.Size = new System.Drawing.Size(1043, 700);
            this.panelSelectSensorDevice.TabIndex = 6;
            // 
            // pTransHelpBoxSelectSensorDevice1
            // 
            this.pTransHelpBoxSelectSensorDevice1.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxSelectSensorDevice1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxSelectSensorDevice1.Location = new System.Drawing.Point(16, 9);
            this.pTransHelpBoxSelectSensorDevice1.Name = "pTransHelpBoxSelectSensorDevice1";
            this.pTransHelpBoxSelectSensorDevice1.Size = new System.Drawing.Size(378, 88);
            this.pTransHelpBoxSelectSensorDevice1.TabIndex = 59;
            this.pTransHelpBoxSelectSensorDevice1.Text = "`Click on the device at the right that corresponds to this sensor.";
            this.pTransHelpBoxSelectSensorDevice1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransDeviceSensorDevice8
            // 
            this.pTransDeviceSensorDevice8.Address = "";
            this.pTransDeviceSensorDevice8.BackgroundImage = resources.GetObject("pTransDeviceSensorDevice8.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceSensorDevice8.DeviceName = null;
            this.pTransDeviceSensorDevice8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
            this.pTransDeviceSensorDevice8.IsPressed = false;
            this.pTransDeviceSensorDevice8.Location = new System.Drawing.Point(450, 610);
            this.pTransDeviceSensorDevice8.Name = "pTransDeviceSensorDevice8";
            this.pTransDeviceSensorDevice8.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceSensorDevice8.TabIndex = 58;
            this.pTransDeviceSensorDevice8.ButtonPressed += new System.EventHandler(this.pTransDeviceSensorDevice8_ButtonPressed);
            this.pTransDeviceSensorDevice8.DoubleClick += new System.EventHandler(this.pTransDeviceSensorDevice8_DoubleClick);
            // 
            // pTransDeviceSensorDevice7
            // 
            this.pTransDeviceSensorDevice7.Address = "";
            this.pTransDeviceSensorDevice7.BackgroundImage = resources.GetObject("pTransDeviceSensorDevice7.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceSensorDevice7.DeviceName = null;
            this.pTransDeviceSensorDevice7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
            this.pTransDeviceSensorDevice7.IsPressed = false;
            this.pTransDeviceSensorDevice7.Location = new System.Drawing.Point(450, 525);
            this.pTransDeviceSensorDevice7.Name = "pTransDeviceSensorDevice7";
            this.pTransDeviceSensorDevice7.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceSensorDevice7.TabIndex = 57;
            this.pTransDeviceSensorDevice7.ButtonPressed += new System.EventHandler(this.pTransDeviceSensorDevice7_ButtonPressed);
            this.pTransDeviceSensorDevice7.DoubleClick += new System.EventHandler(this.pTransDeviceSensorDevice7_DoubleClick);
            // 
            // pTransDeviceSensorDevice6
            // 
            this.pTransDeviceSensorDevice6.Address = "";
            this.pTransDeviceSensorDevice6.BackgroundImage = resources.GetObject("pTransDeviceSensorDevice6.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceSensorDevice6.DeviceName = null;
            this.pTransDeviceSensorDevice6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
            this.pTransDeviceSensorDevice6.IsPressed = false;
            this.pTransDeviceSensorDevice6.Location = new System.Drawing.Point(450, 440);
            this.pTransDeviceSensorDevice6.Name = "pTransDeviceSensorDevice6";
            this.pTransDeviceSensorDevice6.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceSensorDevice6.TabIndex = 56;
            this.pTransDeviceSensorDevice6.ButtonPressed += new System.EventHandler(this.pTransDeviceSensorDevice6_ButtonPressed);
            this.pTransDeviceSensorDevice6.DoubleClick += new System.EventHandler(this.pTransDeviceSensorDevice6_DoubleClick);
            // 
            // pTransDeviceSensorDevice5
            // 
            this.pTransDeviceSensorDevice5.Address = "";
            this.pTransDeviceSensorDevice5.BackgroundImage = resources.GetObject("pTransDeviceSensorDevice5.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceSensorDevice5.DeviceName = null;
            this.pTransDeviceSensorDevice5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
            this.pTransDeviceSensorDevice5.IsPressed = false;
            this.pTransDeviceSensorDevice5.Location = new System.Drawing.Point(450, 355);
            this.pTransDeviceSensorDevice5.Name = "pTransDeviceSensorDevice5";
            this.pTransDeviceSensorDevice5.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceSensorDevice5.TabIndex = 55;
            this.pTransDeviceSensorDevice5.ButtonPressed += new System.EventHandler(this.pTransDeviceSensorDevice5_ButtonPressed);
            this.pTransDeviceSensorDevice5.DoubleClick += new System.EventHandler(this.pTransDeviceSensorDevice5_DoubleClick);
            // 
            // pTransDeviceSensorDevice4
            // 
            this.pTransDeviceSensorDevice4.Address = "";
            this.pTransDeviceSensorDevice4.BackgroundImage = resources.GetObject("pTransDeviceSensorDevice4.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceSensorDevice4.DeviceName = null;
            this.pTransDeviceSensorDevice4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
            this.pTransDeviceSensorDevice4.IsPressed = false;
            this.pTransDeviceSensorDevice4.Location = new System.Drawing.Point(450, 270);
            this.pTransDeviceSensorDevice4.Name = "pTransDeviceSensorDevice4";
            this.pTransDeviceSensorDevice4.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceSensorDevice4.TabIndex = 54;
            this.pTransDeviceSensorDevice4.ButtonPressed += new System.EventHandler(this.pTransDeviceSensorDevice4_ButtonPressed);
            this.pTransDeviceSensorDevice4.DoubleClick += new System.EventHandler(this.pTransDeviceSensorDevice4_DoubleClick);
            // 
            // pTransDeviceSensorDevice3
            // 
            this.pTransDeviceSensorDevice3.Address = "";
            this.pTransDeviceSensorDevice3.BackgroundImage = resources.GetObject("pTransDeviceSensorDevice3.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceSensorDevice3.DeviceName = null;
            this.pTransDeviceSensorDevice3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
            this.pTransDeviceSensorDevice3.IsPressed = false;
            this.pTransDeviceSensorDevice3.Location = new System.Drawing.Point(450, 185);
            this.pTransDeviceSensorDevice3.Name = "pTransDeviceSensorDevice3";
            this.pTransDeviceSensorDevice3.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceSensorDevice3.TabIndex = 53;
            this.pTransDeviceSensorDevice3.ButtonPressed += new System.EventHandler(this.pTransDeviceSensorDevice3_ButtonPressed);
            this.pTransDeviceSensorDevice3.DoubleClick += new System.EventHandler(this.pTransDeviceSensorDevice3_DoubleClick);
            // 
            // pTransDeviceSensorDevice2
            // 
            this.pTransDeviceSensorDevice2.Address = "";
            this.pTransDeviceSensorDevice2.BackgroundImage = resources.GetObject("pTransDeviceSensorDevice2.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceSensorDevice2.DeviceName = null;
            this.pTransDeviceSensorDevice2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
            this.pTransDeviceSensorDevice2.IsPressed = false;
            this.pTransDeviceSensorDevice2.Location = new System.Drawing.Point(450, 100);
            this.pTransDeviceSensorDevice2.Name = "pTransDeviceSensorDevice2";
            this.pTransDeviceSensorDevice2.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceSensorDevice2.TabIndex = 52;
            this.pTransDeviceSensorDevice2.ButtonPressed += new System.EventHandler(this.pTransDeviceSensorDevice2_ButtonPressed);
            this.pTransDeviceSensorDevice2.DoubleClick += new System.EventHandler(this.pTransDeviceSensorDevice2_DoubleClick);
            // 
            // pTransDeviceSensorDevice1
            // 
            this.pTransDeviceSensorDevice1.Address = "";
            this.pTransDeviceSensorDevice1.BackgroundImage = resources.GetObject("pTransDeviceSensorDevice1.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceSensorDevice1.DeviceName = null;
            this.pTransDeviceSensorDevice1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
            this.pTransDeviceSensorDevice1.IsPressed = false;
            this.pTransDeviceSensorDevice1.Location = new System.Drawing.Point(450, 15);
            this.pTransDeviceSensorDevice1.Name = "pTransDeviceSensorDevice1";
            this.pTransDeviceSensorDevice1.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceSensorDevice1.TabIndex = 51;
            this.pTransDeviceSensorDevice1.ButtonPressed += new System.EventHandler(this.pTransDeviceSensorDevice1_ButtonPressed);
            this.pTransDeviceSensorDevice1.DoubleClick += new System.EventHandler(this.pTransDeviceSensorDevice1_DoubleClick);
            // 
            // panelFinish
            // 
            this.panelFinish.BackColor = System.Drawing.Color.White;
            this.panelFinish.Controls.Add(this.pTransLabelFinished);
            this.panelFinish.Controls.Add(this.helpBoxFinish1);
            this.panelFinish.Location = new System.Drawing.Point(237, 181);
            this.panelFinish.Name = "panelFinish";
            this.panelFinish.Size = new System.Drawing.Size(1043, 700);
            this.panelFinish.TabIndex = 7;
            // 
            // pTransLabelFinished
            // 
            this.pTransLabelFinished.AutoSize = true;
            this.pTransLabelFinished.Font = new System.Drawing.Font("Arial Unicode MS", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabelFinished.Location = new System.Drawing.Point(411, 314);
            this.pTransLabelFinished.Name = "pTransLabelFinished";
            this.pTransLabelFinished.Size = new System.Drawing.Size(220, 56);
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
            // panelSelectLightingDevices
            // 
            this.panelSelectLightingDevices.BackColor = System.Drawing.Color.White;
            this.panelSelectLightingDevices.BackgroundImage = resources.GetObject("panelSelectLightingDevices.BackgroundImage") as System.Drawing.Image;
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB16);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB15);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB14);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB13);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB12);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB11);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB10);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB9);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB8);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB7);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB6);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB5);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB4);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB3);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB2);
            this.panelSelectLightingDevices.Controls.Add(this.pTransDeviceLCB1);
            this.panelSelectLightingDevices.Controls.Add(this.pTransHelpBoxSelectLCB);
            this.panelSelectLightingDevices.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSelectLightingDevices.Location = new System.Drawing.Point(245, 189);
            this.panelSelectLightingDevices.Name = "panelSelectLightingDevices";
            this.panelSelectLightingDevices.Size = new System.Drawing.Size(1043, 700);
            this.panelSelectLightingDevices.TabIndex = 58;
            // 
            // pTransDeviceLCB16
            // 
            this.pTransDeviceLCB16.Address = "";
            this.pTransDeviceLCB16.BackgroundImage = resources.GetObject("pTransDeviceLCB16.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB16.DeviceName = null;
            this.pTransDeviceLCB16.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB16.IsPressed = false;
            this.pTransDeviceLCB16.Location = new System.Drawing.Point(697, 623);
            this.pTransDeviceLCB16.Name = "pTransDeviceLCB16";
            this.pTransDeviceLCB16.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB16.TabIndex = 91;
            this.pTransDeviceLCB16.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB16_ButtonPressed);
            this.pTransDeviceLCB16.DoubleClick += new System.EventHandler(this.pTransDeviceLCB16_DoubleClick);
            // 
            // pTransDeviceLCB15
            // 
            this.pTransDeviceLCB15.Address = "";
            this.pTransDeviceLCB15.BackgroundImage = resources.GetObject("pTransDeviceLCB15.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB15.DeviceName = null;
            this.pTransDeviceLCB15.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB15.IsPressed = false;
            this.pTransDeviceLCB15.Location = new System.Drawing.Point(697, 537);
            this.pTransDeviceLCB15.Name = "pTransDeviceLCB15";
            this.pTransDeviceLCB15.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB15.TabIndex = 90;
            this.pTransDeviceLCB15.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB15_ButtonPressed);
            this.pTransDeviceLCB15.DoubleClick += new System.EventHandler(this.pTransDeviceLCB15_DoubleClick);
            // 
            // pTransDeviceLCB14
            // 
            this.pTransDeviceLCB14.Address = "";
            this.pTransDeviceLCB14.BackgroundImage = resources.GetObject("pTransDeviceLCB14.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB14.DeviceName = null;
            this.pTransDeviceLCB14.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB14.IsPressed = false;
            this.pTransDeviceLCB14.Location = new System.Drawing.Point(697, 451);
            this.pTransDeviceLCB14.Name = "pTransDeviceLCB14";
            this.pTransDeviceLCB14.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB14.TabIndex = 89;
            this.pTransDeviceLCB14.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB14_ButtonPressed);
            this.pTransDeviceLCB14.DoubleClick += new System.EventHandler(this.pTransDeviceLCB14_DoubleClick);
            // 
            // pTransDeviceLCB13
            // 
            this.pTransDeviceLCB13.Address = "";
            this.pTransDeviceLCB13.BackgroundImage = resources.GetObject("pTransDeviceLCB13.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB13.DeviceName = null;
            this.pTransDeviceLCB13.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB13.IsPressed = false;
            this.pTransDeviceLCB13.Location = new System.Drawing.Point(697, 365);
            this.pTransDeviceLCB13.Name = "pTransDeviceLCB13";
            this.pTransDeviceLCB13.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB13.TabIndex = 88;
            this.pTransDeviceLCB13.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB13_ButtonPressed);
            this.pTransDeviceLCB13.DoubleClick += new System.EventHandler(this.pTransDeviceLCB13_DoubleClick);
            // 
            // pTransDeviceLCB12
            // 
            this.pTransDeviceLCB12.Address = "";
            this.pTransDeviceLCB12.BackgroundImage = resources.GetObject("pTransDeviceLCB12.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB12.DeviceName = null;
            this.pTransDeviceLCB12.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB12.IsPressed = false;
            this.pTransDeviceLCB12.Location = new System.Drawing.Point(697, 279);
            this.pTransDeviceLCB12.Name = "pTransDeviceLCB12";
            this.pTransDeviceLCB12.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB12.TabIndex = 87;
            this.pTransDeviceLCB12.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB12_ButtonPressed);
            this.pTransDeviceLCB12.DoubleClick += new System.EventHandler(this.pTransDeviceLCB12_DoubleClick);
            // 
            // pTransDeviceLCB11
            // 
            this.pTransDeviceLCB11.Address = "";
            this.pTransDeviceLCB11.BackgroundImage = resources.GetObject("pTransDeviceLCB11.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB11.DeviceName = null;
            this.pTransDeviceLCB11.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB11.IsPressed = false;
            this.pTransDeviceLCB11.Location = new System.Drawing.Point(697, 193);
            this.pTransDeviceLCB11.Name = "pTransDeviceLCB11";
            this.pTransDeviceLCB11.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB11.TabIndex = 86;
            this.pTransDeviceLCB11.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB11_ButtonPressed);
            this.pTransDeviceLCB11.DoubleClick += new System.EventHandler(this.pTransDeviceLCB11_DoubleClick);
            // 
            // pTransDeviceLCB10
            // 
            this.pTransDeviceLCB10.Address = "";
            this.pTransDeviceLCB10.BackgroundImage = resources.GetObject("pTransDeviceLCB10.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB10.DeviceName = null;
            this.pTransDeviceLCB10.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB10.IsPressed = false;
            this.pTransDeviceLCB10.Location = new System.Drawing.Point(697, 107);
            this.pTransDeviceLCB10.Name = "pTransDeviceLCB10";
            this.pTransDeviceLCB10.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB10.TabIndex = 85;
            this.pTransDeviceLCB10.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB10_ButtonPressed);
            this.pTransDeviceLCB10.DoubleClick += new System.EventHandler(this.pTransDeviceLCB10_DoubleClick);
            // 
            // pTransDeviceLCB9
            // 
            this.pTransDeviceLCB9.Address = "";
            this.pTransDeviceLCB9.BackgroundImage = resources.GetObject("pTransDeviceLCB9.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB9.DeviceName = null;
            this.pTransDeviceLCB9.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB9.IsPressed = false;
            this.pTransDeviceLCB9.Location = new System.Drawing.Point(697, 21);
            this.pTransDeviceLCB9.Name = "pTransDeviceLCB9";
            this.pTransDeviceLCB9.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB9.TabIndex = 84;
            this.pTransDeviceLCB9.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB9_ButtonPressed);
            this.pTransDeviceLCB9.DoubleClick += new System.EventHandler(this.pTransDeviceLCB9_DoubleClick);
            // 
            // pTransDeviceLCB8
            // 
            this.pTransDeviceLCB8.Address = "";
            this.pTransDeviceLCB8.BackgroundImage = resources.GetObject("pTransDeviceLCB8.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB8.DeviceName = null;
            this.pTransDeviceLCB8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB8.IsPressed = false;
            this.pTransDeviceLCB8.Location = new System.Drawing.Point(421, 623);
            this.pTransDeviceLCB8.Name = "pTransDeviceLCB8";
            this.pTransDeviceLCB8.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB8.TabIndex = 83;
            this.pTransDeviceLCB8.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB8_ButtonPressed);
            this.pTransDeviceLCB8.DoubleClick += new System.EventHandler(this.pTransDeviceLCB8_DoubleClick);
            // 
            // pTransDeviceLCB7
            // 
            this.pTransDeviceLCB7.Address = "";
            this.pTransDeviceLCB7.BackgroundImage = resources.GetObject("pTransDeviceLCB7.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB7.DeviceName = null;
            this.pTransDeviceLCB7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB7.IsPressed = false;
            this.pTransDeviceLCB7.Location = new System.Drawing.Point(421, 537);
            this.pTransDeviceLCB7.Name = "pTransDeviceLCB7";
            this.pTransDeviceLCB7.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB7.TabIndex = 82;
            this.pTransDeviceLCB7.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB7_ButtonPressed);
            this.pTransDeviceLCB7.DoubleClick += new System.EventHandler(this.pTransDeviceLCB7_DoubleClick);
            // 
            // pTransDeviceLCB6
            // 
            this.pTransDeviceLCB6.Address = "";
            this.pTransDeviceLCB6.BackgroundImage = resources.GetObject("pTransDeviceLCB6.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB6.DeviceName = null;
            this.pTransDeviceLCB6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB6.IsPressed = false;
            this.pTransDeviceLCB6.Location = new System.Drawing.Point(421, 451);
            this.pTransDeviceLCB6.Name = "pTransDeviceLCB6";
            this.pTransDeviceLCB6.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB6.TabIndex = 81;
            this.pTransDeviceLCB6.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB6_ButtonPressed);
            this.pTransDeviceLCB6.DoubleClick += new System.EventHandler(this.pTransDeviceLCB6_DoubleClick);
            // 
            // pTransDeviceLCB5
            // 
            this.pTransDeviceLCB5.Address = "";
            this.pTransDeviceLCB5.BackgroundImage = resources.GetObject("pTransDeviceLCB5.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB5.DeviceName = null;
            this.pTransDeviceLCB5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB5.IsPressed = false;
            this.pTransDeviceLCB5.Location = new System.Drawing.Point(421, 365);
            this.pTransDeviceLCB5.Name = "pTransDeviceLCB5";
            this.pTransDeviceLCB5.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB5.TabIndex = 80;
            this.pTransDeviceLCB5.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB5_ButtonPressed);
            this.pTransDeviceLCB5.DoubleClick += new System.EventHandler(this.pTransDeviceLCB5_DoubleClick);
            // 
            // pTransDeviceLCB4
            // 
            this.pTransDeviceLCB4.Address = "";
            this.pTransDeviceLCB4.BackgroundImage = resources.GetObject("pTransDeviceLCB4.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB4.DeviceName = null;
            this.pTransDeviceLCB4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB4.IsPressed = false;
            this.pTransDeviceLCB4.Location = new System.Drawing.Point(421, 279);
            this.pTransDeviceLCB4.Name = "pTransDeviceLCB4";
            this.pTransDeviceLCB4.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB4.TabIndex = 79;
            this.pTransDeviceLCB4.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB4_ButtonPressed);
            this.pTransDeviceLCB4.DoubleClick += new System.EventHandler(this.pTransDeviceLCB4_DoubleClick);
            // 
            // pTransDeviceLCB3
            // 
            this.pTransDeviceLCB3.Address = "";
            this.pTransDeviceLCB3.BackgroundImage = resources.GetObject("pTransDeviceLCB3.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB3.DeviceName = null;
            this.pTransDeviceLCB3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB3.IsPressed = false;
            this.pTransDeviceLCB3.Location = new System.Drawing.Point(421, 193);
            this.pTransDeviceLCB3.Name = "pTransDeviceLCB3";
            this.pTransDeviceLCB3.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB3.TabIndex = 78;
            this.pTransDeviceLCB3.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB3_ButtonPressed);
            this.pTransDeviceLCB3.DoubleClick += new System.EventHandler(this.pTransDeviceLCB3_DoubleClick);
            // 
            // pTransDeviceLCB2
            // 
            this.pTransDeviceLCB2.Address = "";
            this.pTransDeviceLCB2.BackgroundImage = resources.GetObject("pTransDeviceLCB2.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB2.DeviceName = null;
            this.pTransDeviceLCB2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB2.IsPressed = false;
            this.pTransDeviceLCB2.Location = new System.Drawing.Point(421, 107);
            this.pTransDeviceLCB2.Name = "pTransDeviceLCB2";
            this.pTransDeviceLCB2.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB2.TabIndex = 77;
            this.pTransDeviceLCB2.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB2_ButtonPressed);
            this.pTransDeviceLCB2.DoubleClick += new System.EventHandler(this.pTransDeviceLCB2_DoubleClick);
            // 
            // pTransDeviceLCB1
            // 
            this.pTransDeviceLCB1.Address = "";
            this.pTransDeviceLCB1.BackgroundImage = resources.GetObject("pTransDeviceLCB1.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceLCB1.DeviceName = null;
            this.pTransDeviceLCB1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingControllerBoard;
            this.pTransDeviceLCB1.IsPressed = false;
            this.pTransDeviceLCB1.Location = new System.Drawing.Point(421, 21);
            this.pTransDeviceLCB1.Name = "pTransDeviceLCB1";
            this.pTransDeviceLCB1.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceLCB1.TabIndex = 76;
            this.pTransDeviceLCB1.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB1_ButtonPressed);
            this.pTransDeviceLCB1.DoubleClick += new System.EventHandler(this.pTransDeviceLCB1_DoubleClick);
            // 
            // pTransHelpBoxSelectLCB
            // 
            this.pTransHelpBoxSelectLCB.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxSelectLCB.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxSelectLCB.Location = new System.Drawing.Point(18, 21);
            this.pTransHelpBoxSelectLCB.Name = "pTransHelpBoxSelectLCB";
            this.pTransHelpBoxSelectLCB.Size = new System.Drawing.Size(378, 93);
            this.pTransHelpBoxSelectLCB.TabIndex = 75;
            this.pTransHelpBoxSelectLCB.Text = "`Click on a lighting controller board to select it.";
            this.pTransHelpBoxSelectLCB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelSensorName
            // 
            this.panelSensorName.BackColor = System.Drawing.Color.White;
            this.panelSensorName.BackgroundImage = resources.GetObject("panelSensorName.BackgroundImage") as System.Drawing.Image;
            this.panelSensorName.Controls.Add(this.keyboardControl2);
            this.panelSensorName.Controls.Add(this.helpBoxSensorName1);
            this.panelSensorName.Controls.Add(this.textBoxSensorName);
            this.panelSensorName.Location = new System.Drawing.Point(269, 213);
            this.panelSensorName.Name = "panelSensorName";
            this.panelSensorName.Size = new System.Drawing.Size(1043, 700);
            this.panelSensorName.TabIndex = 61;
            // 
            // keyboardControl2
            // 
            this.keyboardControl2._BackColor = PopupDialogLib.PTransGroupBox.BackColors.NavyBlue;
            this.keyboardControl2.BackgroundImage = resources.GetObject("keyboardControl2.BackgroundImage") as System.Drawing.Image;
            this.keyboardControl2.Location = new System.Drawing.Point(42, 164);
            this.keyboardControl2.Name = "keyboardControl2";
            this.keyboardControl2.Size = new System.Drawing.Size(958, 411);
            this.keyboardControl2.TabIndex = 45;
            // 
            // helpBoxSensorName1
            // 
            this.helpBoxSensorName1.BackColor = System.Drawing.Color.White;
            this.helpBoxSensorName1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpBoxSensorName1.Location = new System.Drawing.Point(6, 14);
            this.helpBoxSensorName1.Name = "helpBoxSensorName1";
            this.helpBoxSensorName1.Size = new System.Drawing.Size(369, 63);
            this.helpBoxSensorName1.TabIndex = 30;
            this.helpBoxSensorName1.Text = "`Enter or edit the sensor name.";
            this.helpBoxSensorName1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxSensorName
            // 
            this.textBoxSensorName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSensorName.Location = new System.Drawing.Point(157, 100);
            this.textBoxSensorName.Name = "textBoxSensorName";
            this.textBoxSensorName.Size = new System.Drawing.Size(728, 32);
            this.textBoxSensorName.TabIndex = 0;
            // 
            // panelSelectFocusDevice
            // 
            this.panelSelectFocusDevice.BackColor = System.Drawing.Color.White;
            this.panelSelectFocusDevice.BackgroundImage = resources.GetObject("panelSelectFocusDevice.BackgroundImage") as System.Drawing.Image;
            this.panelSelectFocusDevice.Controls.Add(this.pTransHelpBoxSelectFocusDevice);
            this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus8);
            this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus7);
            this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus6);
            this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus5);
            this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus4);
            this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus3);
            this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus2);
            this.panelSelectFocusDevice.Controls.Add(this.pTransDeviceFocus1);
            this.panelSelectFocusDevice.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSelectFocusDevice.Location = new System.Drawing.Point(229, 173);
            this.panelSelectFocusDevice.Name = "panelSelectFocusDevice";
            this.panelSelectFocusDevice.Size = new System.Drawing.Size(1043, 700);
            this.panelSelectFocusDevice.TabIndex = 62;
            // 
            // pTransHelpBoxSelectFocusDevice
            // 
            this.pTransHelpBoxSelectFocusDevice.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxSelectFocusDevice.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxSelectFocusDevice.Location = new System.Drawing.Point(18, 21);
            this.pTransHelpBoxSelectFocusDevice.Name = "pTransHelpBoxSelectFocusDevice";
            this.pTransHelpBoxSelectFocusDevice.Size = new System.Drawing.Size(378, 107);
            this.pTransHelpBoxSelectFocusDevice.TabIndex = 67;
            this.pTransHelpBoxSelectFocusDevice.Text = "`Click on a focus device to select it.  If there is only one available, it will al" +
                "ready be selected.";
            this.pTransHelpBoxSelectFocusDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransDeviceFocus8
            // 
            this.pTransDeviceFocus8.Address = "";
            this.pTransDeviceFocus8.BackgroundImage = resources.GetObject("pTransDeviceFocus8.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceFocus8.DeviceName = null;
            this.pTransDeviceFocus8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.FocusDevice;
            this.pTransDeviceFocus8.IsPressed = false;
            this.pTransDeviceFocus8.Location = new System.Drawing.Point(567, 623);
            this.pTransDeviceFocus8.Name = "pTransDeviceFocus8";
            this.pTransDeviceFocus8.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceFocus8.TabIndex = 66;
            this.pTransDeviceFocus8.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus8_ButtonPressed);
            this.pTransDeviceFocus8.DoubleClick += new System.EventHandler(this.pTransDeviceFocus8_DoubleClick);
            // 
            // pTransDeviceFocus7
            // 
            this.pTransDeviceFocus7.Address = "";
            this.pTransDeviceFocus7.BackgroundImage = resources.GetObject("pTransDeviceFocus7.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceFocus7.DeviceName = null;
            this.pTransDeviceFocus7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.FocusDevice;
            this.pTransDeviceFocus7.IsPressed = false;
            this.pTransDeviceFocus7.Location = new System.Drawing.Point(567, 535);
            this.pTransDeviceFocus7.Name = "pTransDeviceFocus7";
            this.pTransDeviceFocus7.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceFocus7.TabIndex = 65;
            this.pTransDeviceFocus7.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus7_ButtonPressed);
            this.pTransDeviceFocus7.DoubleClick += new System.EventHandler(this.pTransDeviceFocus7_DoubleClick);
            // 
            // pTransDeviceFocus6
            // 
            this.pTransDeviceFocus6.Address = "";
            this.pTransDeviceFocus6.BackgroundImage = resources.GetObject("pTransDeviceFocus6.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceFocus6.DeviceName = null;
            this.pTransDeviceFocus6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.FocusDevice;
            this.pTransDeviceFocus6.IsPressed = false;
            this.pTransDeviceFocus6.Location = new System.Drawing.Point(567, 447);
            this.pTransDeviceFocus6.Name = "pTransDeviceFocus6";
            this.pTransDeviceFocus6.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceFocus6.TabIndex = 64;
            this.pTransDeviceFocus6.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus6_ButtonPressed);
            this.pTransDeviceFocus6.DoubleClick += new System.EventHandler(this.pTransDeviceFocus6_DoubleClick);
            // 
            // pTransDeviceFocus5
            // 
            this.pTransDeviceFocus5.Address = "";
            this.pTransDeviceFocus5.BackgroundImage = resources.GetObject("pTransDeviceFocus5.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceFocus5.DeviceName = null;
            this.pTransDeviceFocus5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.FocusDevice;
            this.pTransDeviceFocus5.IsPressed = false;
            this.pTransDeviceFocus5.Location = new System.Drawing.Point(567, 359);
            this.pTransDeviceFocus5.Name = "pTransDeviceFocus5";
            this.pTransDeviceFocus5.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceFocus5.TabIndex = 63;
            this.pTransDeviceFocus5.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus5_ButtonPressed);
            this.pTransDeviceFocus5.DoubleClick += new System.EventHandler(this.pTransDeviceFocus5_DoubleClick);
            // 
            // pTransDeviceFocus4
            // 
            this.pTransDeviceFocus4.Address = "";
            this.pTransDeviceFocus4.BackgroundImage = resources.GetObject("pTransDeviceFocus4.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceFocus4.DeviceName = null;
            this.pTransDeviceFocus4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.FocusDevice;
            this.pTransDeviceFocus4.IsPressed = false;
            this.pTransDeviceFocus4.Location = new System.Drawing.Point(567, 271);
            this.pTransDeviceFocus4.Name = "pTransDeviceFocus4";
            this.pTransDeviceFocus4.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceFocus4.TabIndex = 62;
            this.pTransDeviceFocus4.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus4_ButtonPressed);
            this.pTransDeviceFocus4.DoubleClick += new System.EventHandler(this.pTransDeviceFocus4_DoubleClick);
            // 
            // pTransDeviceFocus3
            // 
            this.pTransDeviceFocus3.Address = "";
            this.pTransDeviceFocus3.BackgroundImage = resources.GetObject("pTransDeviceFocus3.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceFocus3.DeviceName = null;
            this.pTransDeviceFocus3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.FocusDevice;
            this.pTransDeviceFocus3.IsPressed = false;
            this.pTransDeviceFocus3.Location = new System.Drawing.Point(567, 183);
            this.pTransDeviceFocus3.Name = "pTransDeviceFocus3";
            this.pTransDeviceFocus3.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceFocus3.TabIndex = 61;
            this.pTransDeviceFocus3.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus3_ButtonPressed);
            this.pTransDeviceFocus3.DoubleClick += new System.EventHandler(this.pTransDeviceFocus3_DoubleClick);
            // 
            // pTransDeviceFocus2
            // 
            this.pTransDeviceFocus2.Address = "";
            this.pTransDeviceFocus2.BackgroundImage = resources.GetObject("pTransDeviceFocus2.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceFocus2.DeviceName = null;
            this.pTransDeviceFocus2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.FocusDevice;
            this.pTransDeviceFocus2.IsPressed = false;
            this.pTransDeviceFocus2.Location = new System.Drawing.Point(567, 95);
            this.pTransDeviceFocus2.Name = "pTransDeviceFocus2";
            this.pTransDeviceFocus2.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceFocus2.TabIndex = 60;
            this.pTransDeviceFocus2.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus2_ButtonPressed);
            this.pTransDeviceFocus2.DoubleClick += new System.EventHandler(this.pTransDeviceFocus2_DoubleClick);
            // 
            // pTransDeviceFocus1
            // 
            this.pTransDeviceFocus1.Address = "";
            this.pTransDeviceFocus1.BackgroundImage = resources.GetObject("pTransDeviceFocus1.BackgroundImage") as System.Drawing.Image;
            this.pTransDeviceFocus1.DeviceName = null;
            this.pTransDeviceFocus1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.FocusDevice;
            this.pTransDeviceFocus1.IsPressed = false;
            this.pTransDeviceFocus1.Location = new System.Drawing.Point(567, 7);
            this.pTransDeviceFocus1.Name = "pTransDeviceFocus1";
            this.pTransDeviceFocus1.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceFocus1.TabIndex = 59;
            this.pTransDeviceFocus1.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus1_ButtonPressed);
            this.pTransDeviceFocus1.DoubleClick += new System.EventHandler(this.pTransDeviceFocus1_DoubleClick);
            // 
            // FormInspectionModuleWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1843, 1047);
            this.Controls.Add(this.panelSelectFocusDevice);
            this.Controls.Add(this.panelSelectSensorDevice);
            this.Controls.Add(this.panelFinish);
            this.Controls.Add(this.panelSelectLightingDevices);
            this.Controls.Add(this.panelSensorName);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FormInspectionModuleWizard";
            this.Text = "`FormInspectionModuleWizard";
            this.Controls.SetChildIndex(this.transButtonOK, 0);
            this.Controls.SetChildIndex(this.transButtonCancel, 0);
            this.Controls.SetChildIndex(this.panelSensorName, 0);
            this.Controls.SetChildIndex(this.panelSelectLightingDevices, 0);
            this.Controls.SetChildIndex(this.panelFinish, 0);
            this.Controls.SetChildIndex(this.panelSelectSensorDevice, 0);
            this.Controls.SetChildIndex(this.panelSelectFocusDevice, 0);
            this.panelSelectSensorDevice.ResumeLayout(false);
            this.panelFinish.ResumeLayout(false);
            this.panelFinish.PerformLayout();
            this.panelSelectLightingDevices.ResumeLayout(false);
            this.panelSensorName.ResumeLayout(false);
            this.panelSensorName.PerformLayout();
            this.panelSelectFocusDevice.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Raised after each step close so a tree view can show the edited names and addresses.
        /// </summary>
        public event EventHandler UpdateTree;

        /// <summary>
        /// Lane and Inspect index the module in DiscoveryConfiguration. The steps added depend on
        /// the module's sensor count, gateway use, muxed or dual-snap mode, and lighting board
        /// count.
        /// </summary>
        public FormInspectionModuleWizard( int Lane, int Inspect)
            : base(ResizableWizardBase.DisplayMode.RunTime)
        {
            // Both indexes are also used in the in-use scans, so that the module being edited does
            // not count as another module holding a device.
            m_LaneNumber    = Lane;
            m_InspectNumber = Inspect;

            // Must be set before SetText, because ReSetText puts the module name into the wizard
            // title.
            m_InspectConfig = DiscoveryConfiguration.LaneConfiguration[Lane].InspectionModuleConfiguration[Inspect];

			// Controls must exist before anything below touches them. The keyboard settings, the
			// Init methods and the panel visibility all work on controls created by this call.
			InitializeComponent();

			// The keyboard is configured here, and its target is set in InitSensorNameStep. The
			// location given here is only a starting point, because DoLayout moves the keyboard
			// again on load.
			keyboardControl2._DisabledCharacters = "";
			keyboardControl2._HiddenCharacters = "\r";
			keyboardControl2.Location = new System.Drawing.Point(10, 200);

            // m_initialized is still false here, so ReSetText skips the button layout. The device
            // button arrays are only built by the Init calls below.
            SetText();

			// These Init calls must run before OpenStep(0) and before the layout calls at the end
			// of the constructor. Both read the button arrays and index tables that these methods
			// create.
			InitSensorNameStep();
			InitSelectSensorDeviceStep();
			InitSelectLightingDevicesStep();
			InitSelectFocusDeviceStep();

			InitFinishStep();

			// All step panels start hidden before any step is added.
			this.panelSensorName.Visible = false;
			this.panelSelectSensorDevice.Visible = false;
			this.panelSelectLightingDevices.Visible = false;
			this.panelSelectFocusDevice.Visible = false;

			// The functional-area caption goes through the same key lookup as the step titles, so
			// SetText must already have run.
			SetFunctionalArea(GetText("@Discovery"));

			// Counts the steps added so far. Before each AddStep it equals the index the new step
			// will get.
			int i = 0;

			// The snapshot object must exist before SaveInspectConfiguration fills it.
			// SaveInspectConfiguration copies addresses into this object's own address members
			// instead of sharing the live ones.
			m_SaveConfig = new InspectionModuleDiscoveryConfiguration();

			// Snapshot taken before any step can edit the configuration. It is the baseline both
			// for Cancel and for the unassigned-device bookkeeping in OnOK.
			SaveInspectConfiguration();
            // Muxed and dual-snap modes are decided once from sensor 0 and apply to every sensor
            // step of this wizard.
            m_isMuxedCamera = DeviceTypesHelper.IsMuxedCameraConfig(m_InspectConfig.SensorConfiguration[0].SensorType);
            // A DualSnapType of Unknown on sensor 0 means no dual-snap. Any other value turns on
            // dual-snap handling for the whole wizard.
            m_isDualSnapCamera = (m_InspectConfig.SensorConfiguration[0].DualSnapType != DualSnapTypes.Unknown);

            // These trace lines only write a marker to the trace output when a mode is detected.
            // They do not change behaviour.
            if(m_isMuxedCamera) System.Diagnostics.Trace.WriteLine("=========================   isMuxedCamera   ==========================");
            if(m_isDualSnapCamera) System.Diagnostics.Trace.WriteLine("=========================   isDualSnapCamera   ==========================");

            // Steps are numbered in the order they are added, and each present step gets the next
            // index. Example: two sensors, the first using a gateway, and one lighting board.
            // SensorName1=0, SelectSensorDevice1=1, SelectFocusDevice1=2, SensorName2=3,
            // SelectSensorDevice2=4, SelectLightingDevice1=5, Finish=6. Absent steps keep -1.
            if (m_InspectConfig.NumberOfSensors > 0)
            {
				// The first sensor takes two consecutive indexes, one for its name step and one
				// for its device step, and i moves past both.
				SensorName1Step             = i;
				SelectSensorDevice1Step     = i+1;						i += 2;

				AddStep(this.panelSensorName, GetText("@Sensor Name {0}", 1));
				AddStep(this.panelSelectSensorDevice, GetText("@Sensor {0}", 1));
                // A gateway step follows the device step only for a sensor that uses a gateway.
                // Otherwise the field stays -1 and neither OpenStep nor CloseStep can ever match
                // it.
                if (m_InspectConfig.SensorConfiguration[0].UseGateway)
				{
					SelectFocusDevice1Step 	= i;										i++;
					AddStep(this.panelSelectFocusDevice, GetText("@Gateway Device {0}", 1));
				}
            }

            // A muxed configuration always gets a second sensor pair, even when NumberOfSensors is
            // 1. That second pair reads SensorConfiguration[1], and its device choice is stored in
            // sensor 0's MACAddress2.
            if (m_InspectConfig.NumberOfSensors > 1 || m_isMuxedCamera)
            {
                SensorName2Step             = i;
                SelectSensorDevice2Step     = i + 1; i += 2;

                AddStep(this.panelSensorName          , GetText("@Sensor Name {0}", 2));
                AddStep(this.panelSelectSensorDevice  , GetText("@Sensor {0}", 2));
                // For a muxed module with a single sensor, this reads UseGateway from the entry at
                // index 1, which lies past NumberOfSensors.
                if (m_InspectConfig.SensorConfiguration[1].UseGateway)
                {
                    SelectFocusDevice2Step      = i;                                    i++;
                    AddStep(this.panelSelectFocusDevice   , GetText("@Gateway Device {0}", 2));
                }
            }

            // Sensors three to six repeat the same pattern, each gated on the sensor count. A
            // count above 6 adds no further sensor steps.
            if (m_InspectConfig.NumberOfSensors > 2)
            {
                SensorName3Step             = i;
                SelectSensorDevice3Step     = i + 1; i += 2;

                AddStep(this.panelSensorName          , GetText("@Sensor Name {0}", 3));
                AddStep(this.panelSelectSensorDevice  , GetText("@Sensor {0}", 3));
                if (m_InspectConfig.SensorConfiguration[2].UseGateway)
                {
                    SelectFocusDevice3Step      = i;                                    i++;
                    AddStep(this.panelSelectFocusDevice   , GetText("@Gateway Device {0}", 3));
                }
            }

            if (m_InspectConfig.NumberOfSensors > 3)
            {
                SensorName4Step             = i;
                SelectSensorDevice4Step     = i + 1; i += 2;

                AddStep(this.panelSensorName, GetText("@Sensor Name {0}", 4));
                AddStep(this.panelSelectSensorDevice, GetText("@Sensor {0}", 4));
                if (m_InspectConfig.SensorConfiguration[3].UseGateway)
                {
                    SelectFocusDevice4Step      = i;                                    i++;
                    AddStep(this.panelSelectFocusDevice, GetText("@Gateway Device {0}", 4));
                }
            }

            if (m_InspectConfig.NumberOfSensors > 4)
            {
                SensorName5Step             = i;
                SelectSensorDevice5Step     = i + 1; i += 2;

                AddStep(this.panelSensorName, GetText("@Sensor Name {0}", 5));
                AddStep(this.panelSelectSensorDevice, GetText("@Sensor {0}", 5));
                if (m_InspectConfig.SensorConfiguration[4].UseGateway)
                {
                    SelectFocusDevice5Step      = i;                                    i++;
                    AddStep(this.panelSelectFocusDevice, GetText("@Gateway Device {0}", 5));
                }
            }

            if (m_InspectConfig.NumberOfSensors > 5)
            {
                SensorName6Step             = i;
                SelectSensorDevice6Step     = i + 1; i += 2;

                AddStep(this.panelSensorName, GetText("@Sensor Name {0}", 6));
                AddStep(this.panelSelectSensorDevice, GetText("@Sensor {0}", 6));
                if (m_InspectConfig.SensorConfiguration[5].UseGateway)
                {
                    SelectFocusDevice6Step      = i; i++;
                    AddStep(this.panelSelectFocusDevice, GetText("@Gateway Device {0}", 6));
                }
            }

            // Each lighting board slot takes one index. There are at most four slots, whatever
            // NumberOfLightingControllerBoards holds.
            if (m_InspectConfig.NumberOfLightingControllerBoards > 0)
            {
                SelectLightingDevice1Step   = i;                        i++;
                AddStep(this.panelSelectLightingDevices, GetText("@Lighting Controller {0}", 1));
            }

            if (m_InspectConfig.NumberOfLightingControllerBoards > 1)
            {
                SelectLightingDevice2Step   = i;                        i++;
                AddStep(this.panelSelectLightingDevices, GetText("@Lighting Controller {0}", 2));
            }

            if (m_InspectConfig.NumberOfLightingControllerBoards > 2)
            {
                SelectLightingDevice3Step   = i;                        i++;
                AddStep(this.panelSelectLightingDevices, GetText("@Lighting Controller {0}", 3));
            }

            if (m_InspectConfig.NumberOfLightingControllerBoards > 3)
            {
                SelectLightingDevice4Step   = i;                        i++;
                AddStep(this.panelSelectLightingDevices, GetText("@Lighting Controller {0}", 4));
            }

            {
				// This block has no condition, so the Finish step is added even for a module with
				// no sensors and no boards, where it becomes step 0.
				FinishStep             = i;
				AddStep(this.panelFinish, GetText("@Finished"));
            }
			
			// The last index is always the Finish step, which is always added. OnNext stops there.
			this.m_LastStepNumber = i;

			// No edit has been made yet, so a Cancel at this point restores the snapshot without
			// asking.
			this.m_ConfigurationIsModified = false;

			// Both indexes start at zero. Whichever open method OpenStep(0) calls sets the index
			// its step uses.
			m_CurrentSensor  = 0;
			m_CurrentLCB     = 0;

			// Mirrors OnNext: the step is opened first and CurrentStep is set afterwards. Step 0
			// is the first sensor name if the module has sensors, otherwise the first lighting
			// board, otherwise Finish.
			this.OpenStep( 0);
			CurrentStep = 0;

            // Lays out the three button groups once the arrays exist; ReSetText repeats this on
            // later text changes.
            DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceLCB);
            DiscoveryLayoutHelpers.DoLayout(this.m_pTransDeviceFocus);
            DiscoveryLayoutHelpers.DoLayout(this.m_pTransDeviceSensor);

			// Set last, so that ReSetText also redoes the button layout when it is called from now
			// on.
			m_initialized = true;
		}

		/// <summary>
		/// Fitting the keyboard waits for OnLoad, when the keyboard has a parent panel whose width
		/// can be read.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			DoLayout();
		}

		/// <summary>
		/// Fits the on-screen keyboard inside its panel. Padding is reduced first; if it still does
		/// not fit, the keyboard is pinned to the left edge, otherwise it is centred.
		/// </summary>
		void DoLayout()
		{
			PopupDialogLib.KeyboardControlV2 k = keyboardControl2;

			Size ns = k._NeedsSize;
			int desiredWidth = ns.Width;
			int parentWidth = k.Parent.Width;
			// When the keyboard already fits from its current Left, nothing changes. Inside this
			// branch, width_Difference is measured against the parent width alone and does not
			// include Left.
			if (k.Left + desiredWidth > k.Parent.Width)
			{
				// Worked example: desired width 1100, parent 1043, so the difference is 57. With
				// padding 40 and 40 (total 80), each side becomes (80-57)/2 = 11, which removes 58
				// pixels in all. The needed width is then read again.
				int width_Difference = desiredWidth - k.Parent.Width;
				int new_Left;
				if (width_Difference > 0)
				{
					Padding pad = k.Padding;
					int totalHorizontalPadding = pad.Left + k.Padding.Right;
					// Both sides get the same new padding, which is half of what is left of the
					// total padding after taking away the overflow. The integer division rounds
					// down.
					int halfSideReduced = (totalHorizontalPadding - width_Difference)/2;
					// Padding cannot go below zero. When the overflow exceeds the total padding,
					// both sides become 0.
					if (halfSideReduced < 0)
						halfSideReduced = 0;
					k.Padding = new Padding(halfSideReduced, k.Padding.Top, halfSideReduced, k.Padding.Bottom);
					// The needed width is read again because the padding has changed. If it still
					// does not fit, the keyboard starts at 0. Otherwise it is centred: for
					// example, a remaining difference of -20 gives a Left of 10.
					width_Difference = k._NeedsSize.Width - k.Parent.Width; 
					if (width_Difference >= 0)
						new_Left = 0;
					else
						new_Left = (-width_Difference)/2;

				}
				else
				{
					// Here the keyboard is no wider than the parent but starts too far right.
					// Example: desired 1040, parent 1043, Left 10 gives a difference of -3, so
					// Left becomes 1.
					new_Left = (-width_Difference)/2;
				}
				k.Left = new_Left;
			}
		}

		/// <summary>
		/// Clears the table and rebuilds it from the Str entries, then reapplies every text. Each
		/// "@" key passed to GetText anywhere in this class needs an entry here.
		/// </summary>
		void SetText()
		{
			this.m_text.Clear();
			this.m_text.Add("@Discovery", Str.Discovery.Dflt);	
			this.m_text.Add("@Rename the sensor.", Str.Rename_the_sensor_.Dflt);	
			this.m_text.Add("@Finished", Str.Finished.Dflt);	
			this.m_text.Add("@Focus Device {0}", Str.Focus_Device_R0.Dflt);	
			// The gateway title key uses the Network form of its string, and the sensor title key
			// uses the Generic form. The other keys use Dflt.
			this.m_text.Add("@Gateway Device {0}", Str.Gateway_Device_R0.Network);	
			this.m_text.Add("@Inspection Module Wizard", Str.Inspection_Module_Wizard.Dflt);	
			this.m_text.Add("@Lighting Controller {0}", Str.Lighting_Controller_R0.Dflt);	
			this.m_text.Add("@Module Configuration", Str.Module_Configuration.Dflt);	
			this.m_text.Add("@Select the device to use as this sensor's focus device.", Str.Select_the_device_to_use_as_this_sensor_s_focus_device_.Dflt);	
			this.m_text.Add("@Select the device to use as this module's lighting controller.", Str.Select_the_device_to_use_as_this_module_s_lighting_controller_.Dflt);	
			this.m_text.Add("@Select the device to use as this sensor.", Str.Select_the_device_to_use_as_this_sensor_.Dflt);	
			this.m_text.Add("@Sensor {0}", Str.Sensor_R0.Generic);	
			this.m_text.Add("@Sensor Name {0}", Str.Sensor_Name_R0.Dflt);	
			ReSetText();
		}
		/// <summary>
		/// Re-applies every visible string after a text refresh. The button layout is only redone
		/// once the constructor has finished, because the button arrays do not exist earlier.
		/// </summary>
		void ReSetText()
		{
			// The wizard name is the "@Module Configuration" text followed by the module name in
			// parentheses, for example "Module Configuration (Inspect A)" if the text and name
			// read that way.
			SetWizardName(GetText("@Module Configuration") + TextHelper.Space + TextHelper.SurroundWith_Parens(m_InspectConfig.Name));
			this.Text = GetText("@Inspection Module Wizard");
			this.helpBoxSensorName1.Text = GetText("@Rename the sensor.");	
			this.helpBoxFinish1.Text = GetText("@Finished");
			this.pTransLabelFinished.Text = GetText("@Finished");
			// The theme colour is applied only under the Is6i theme. Under any other theme these
			// controls keep the colours they already have.
			if (ThemesHelper.Is6i)
			{
				this.helpBoxSensorName1.ForeColor = ThemesHelper.PelbezoBlueText;
				this.helpBoxFinish1.ForeColor = ThemesHelper.PelbezoBlueText;
				this.pTransLabelFinished.ForeColor = ThemesHelper.PelbezoBlueText;
			}
            if(m_initialized)
            {
                DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceLCB);
                DiscoveryLayoutHelpers.DoLayout(this.m_pTransDeviceFocus);
                DiscoveryLayoutHelpers.DoLayout(this.m_pTransDeviceSensor);
            }
		}
		/// <summary>
		/// Keys beginning with "@" are looked up in the table filled by SetText; args fill the {0}
		/// placeholders.
		/// </summary>
		string GetText(string sKeyFormat, params ArgBase[] args)
		{
			// The key and its arguments are passed to StrDict unchanged, so any formatting of the
			// {0} placeholders happens there.
			return this.m_text.GetText(sKeyFormat, args);
		}




		protected override void OnCancel(System.Object sender, System.EventArgs e)
		{
			// The discard prompt appears only when the modified flag is set. Either way the
			// snapshot is written back before the base class closes the wizard. Answering anything
			// other than OK or Yes keeps the wizard open with the edits intact.
			if (this.m_ConfigurationIsModified)
			{
				DialogResult r = PMessageBox.DiscardChanges();
                if (r == DialogResult.OK || r == DialogResult.Yes)
				{
					RestoreInspectConfiguration();
					base.OnCancel(sender, e);
				}
				else
                {
                    return;
                }

			}
            else
            {
                // With no recorded change, the snapshot is written back without asking. This also
                // undoes any automatic selection that an open method made on its own.
                RestoreInspectConfiguration();
                base.OnCancel(sender, e);
            }
		}

		protected override void OnOK(System.Object sender, System.EventArgs e)
		{
			// Closing the visible step first writes its pending name or selection into
			// m_InspectConfig, so the comparisons below see the final values.
			this.CloseStep(CurrentStep);

			// For every address that changed, the previously saved device goes back to the
			// unassigned pool and the newly chosen one is taken out of it. Unchanged addresses
			// leave the pool alone.
			if (m_InspectConfig.NumberOfSensors > 0)
            {
                // The loop bound is the current NumberOfSensors. Only RestoreInspectConfiguration
                // assigns that count in this class, and it assigns the saved value, so the bound
                // matches the snapshot.
                for (int i=0; i<m_InspectConfig.NumberOfSensors; i++)
                {
                    // Example: sensor 0 was saved with device A and now holds device B. A goes
                    // back into the unassigned pool and B is taken out of it. If the sensor still
                    // holds A, neither call is made.
                    if (!m_InspectConfig.SensorConfiguration[i].MACAddress.Compare(m_SaveConfig.SensorConfiguration[i].MACAddress))
                    {
                        DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.SensorConfiguration[i].MACAddress);
                        DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.SensorConfiguration[i].MACAddress);
                    }

                    // The second address is reconciled in the same way. In a muxed configuration
                    // this is where the device chosen on the second sensor step is stored.
                    if (!m_InspectConfig.SensorConfiguration[i].MACAddress2.Compare(m_SaveConfig.SensorConfiguration[i].MACAddress2))
                    {
                        DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.SensorConfiguration[i].MACAddress2);
                        DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.SensorConfiguration[i].MACAddress2);
                    }

                    // Gateway addresses are only reconciled for sensors that use a gateway.
                    if (m_InspectConfig.SensorConfiguration[i].UseGateway && !m_InspectConfig.SensorConfiguration[i].Gateway_MACAddress.Compare(m_SaveConfig.SensorConfiguration[i].Gateway_MACAddress))
                    {
                        DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.SensorConfiguration[i].Gateway_MACAddress);
                        DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.SensorConfiguration[i].Gateway_MACAddress);
                    }
                }
            }

			// Only board slots within NumberOfLightingControllerBoards take part; the remaining
			// slots are left out of the pool bookkeeping.
			if ((m_InspectConfig.NumberOfLightingControllerBoards > 0) && (!m_InspectConfig.LCB1_MACAddress.Compare(m_SaveConfig.LCB1_MACAddress)))
			{
				// Example: with two boards, if LCB2 changed from A to B, A returns to the pool and
				// B leaves it. The LCB3 and LCB4 checks are skipped because the board count is not
				// above 2.
				DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.LCB1_MACAddress);
                DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.LCB1_MACAddress);
			}
			if ((m_InspectConfig.NumberOfLightingControllerBoards > 1) && (!m_InspectConfig.LCB2_MACAddress.Compare(m_SaveConfig.LCB2_MACAddress)))
			{
				DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.LCB2_MACAddress);
                DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.LCB2_MACAddress);
			}
			if ((m_InspectConfig.NumberOfLightingControllerBoards > 2) && (!m_InspectConfig.LCB3_MACAddress.Compare(m_SaveConfig.LCB3_MACAddress)))
			{
				DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.LCB3_MACAddress);
                DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.LCB3_MACAddress);
			}
			if ((m_InspectConfig.NumberOfLightingControllerBoards > 3) && (!m_InspectConfig.LCB4_MACAddress.Compare(m_SaveConfig.LCB4_MACAddress)))
			{
				DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.LCB4_MACAddress);
                DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.LCB4_MACAddress);
			}

			// The base OK handling runs only after all pool updates are done.
			base.OnOK(sender, e);

		}

		/// <summary>
		/// Next does nothing on the last step, so Finish is never closed by Next.
		/// </summary>
		protected override void OnNext()
		{
			if (this.CurrentStep != this.m_LastStepNumber)
			{
				CloseStep(CurrentStep);
				// The new step is opened before CurrentStep is incremented.
				// OpenSelectSensorDeviceStep relies on this order to see which step the user came
				// from, so swapping these two lines changes where a lone muxed camera gets stored.
				OpenStep( CurrentStep+1);
				CurrentStep++;

			}
		}

        /// <summary>
        /// Works like OnNext in reverse: the current step closes, the previous index opens, and
        /// then CurrentStep is decremented.
        /// </summary>
        protected override void OnBack()
        {
            // Back does nothing on the first step.
            if (this.CurrentStep != 0)
            {
                CloseStep(CurrentStep);
                OpenStep(CurrentStep-1);
                CurrentStep--;
            }
        }

		/// <summary>
		/// The current step is always closed first, even when the same step is chosen again, so its
		/// edits are stored before it is reopened.
		/// </summary>
		protected override void OnStepSelected(int iStep)
		{          	
			CloseStep(CurrentStep);
			OpenStep( iStep);
			// CurrentStep is updated last, as in OnNext, so an open method can still see the step
			// being left.
			CurrentStep = iStep;              
		}

		
		/// <summary>
		/// A StepNumber that matches no step field opens nothing, and -1 never matches a real
		/// index.
		/// </summary>
		void OpenStep( int StepNumber)
		{
			// The step fields are distinct non-negative values or -1, so at most one branch
			// matches. The argument is the zero-based sensor or board slot that the step edits.
			if      (StepNumber == SensorName1Step)    OpenSensorNameStep(0);
			else if (StepNumber == SelectSensorDevice1Step)   OpenSelectSensorDeviceStep(0);
			else if (StepNumber == SelectFocusDevice1Step)   OpenSelectFocusDeviceStep(0);
			
			else if (StepNumber == SensorName2Step)    OpenSensorNameStep(1);
			else if (StepNumber == SelectSensorDevice2Step)   OpenSelectSensorDeviceStep(1);
			else if (StepNumber == SelectFocusDevice2Step)   OpenSelectFocusDeviceStep(1);

			else if (StepNumber == SensorName3Step)    OpenSensorNameStep(2); 
			else if (StepNumber == SelectSensorDevice3Step)   OpenSelectSensorDeviceStep(2);
			else if (StepNumber == SelectFocusDevice3Step)   OpenSelectFocusDeviceStep(2);
			        
			else if (StepNumber == SensorName4Step)    OpenSensorNameStep(3);
			else if (StepNumber == SelectSensorDevice4Step)   OpenSelectSensorDeviceStep(3);
			else if (StepNumber == SelectFocusDevice4Step)   OpenSelectFocusDeviceStep(3);
			        
			else if (StepNumber == SensorName5Step)    OpenSensorNameStep(4); 
			else if (StepNumber == SelectSensorDevice5Step)   OpenSelectSensorDeviceStep(4);
			else if (StepNumber == SelectFocusDevice5Step)   OpenSelectFocusDeviceStep(4);
			        
			else if (StepNumber == SensorName6Step)    OpenSensorNameStep(5);
			else if (StepNumber == SelectSensorDevice6Step)   OpenSelectSensorDeviceStep(5);
			else if (StepNumber == SelectFocusDevice6Step)   OpenSelectFocusDeviceStep(5);
			        
			else if (StepNumber == SelectLightingDevice1Step)   OpenSelectLightingDevicesStep(0);
			else if (StepNumber == SelectLightingDevice2Step)   OpenSelectLightingDevicesStep(1);
			else if (StepNumber == SelectLightingDevice3Step)   OpenSelectLightingDevicesStep(2);
			else if (StepNumber == SelectLightingDevice4Step)   OpenSelectLightingDevicesStep(3);

			else if (StepNumber == FinishStep)             OpenFinishStep();
		}
		
		/// <summary>
		/// The close methods take no argument. They rely on m_CurrentSensor or m_CurrentLCB still
		/// holding the value set by the last open, so every close must belong to the step whose
		/// open ran most recently.
		/// </summary>
		void CloseStep( int StepNumber)
		{
			if      (StepNumber == SensorName1Step)    CloseSensorNameStep();
			else if (StepNumber == SelectSensorDevice1Step)   CloseSelectSensorDeviceStep();
			else if (StepNumber == SelectFocusDevice1Step)   CloseSelectFocusDeviceStep();

			else if (StepNumber == SensorName2Step)    CloseSensorNameStep();
			else if (StepNumber == SelectSensorDevice2Step)   CloseSelectSensorDeviceStep();
			else if (StepNumber == SelectFocusDevice2Step)   CloseSelectFocusDeviceStep();

			else if (StepNumber == SensorName3Step)    CloseSensorNameStep();
			else if (StepNumber == SelectSensorDevice3Step)   CloseSelectSensorDeviceStep();
			else if (StepNumber == SelectFocusDevice3Step)   CloseSelectFocusDeviceStep();

			else if (StepNumber == SensorName4Step)    CloseSensorNameStep();
			else if (StepNumber == SelectSensorDevice4Step)   CloseSelectSensorDeviceStep();
			else if (StepNumber == SelectFocusDevice4Step)   CloseSelectFocusDeviceStep();

			else if (StepNumber == SensorName5Step)    CloseSensorNameStep();
			else if (StepNumber == SelectSensorDevice5Step)   CloseSelectSensorDeviceStep();
			else if (StepNumber == SelectFocusDevice5Step)   CloseSelectFocusDeviceStep();

			else if (StepNumber == SensorName6Step)    CloseSensorNameStep();
			else if (StepNumber == SelectSensorDevice6Step)   CloseSelectSensorDeviceStep();
			else if (StepNumber == SelectFocusDevice6Step)   CloseSelectFocusDeviceStep();

			else if (StepNumber == SelectLightingDevice1Step)   CloseSelectLightingDevicesStep();
			else if (StepNumber == SelectLightingDevice2Step)   CloseSelectLightingDevicesStep();
			else if (StepNumber == SelectLightingDevice3Step)   CloseSelectLightingDevicesStep();
			else if (StepNumber == SelectLightingDevice4Step)   CloseSelectLightingDevicesStep();

			else if (StepNumber == FinishStep)             CloseFinishStep();
		}

		/// <summary>
		/// Copies field by field into the separate m_SaveConfig object, using Copy for addresses.
		/// Only the listed fields and the first NumberOfSensors sensors are snapshotted. A field
		/// that must survive Cancel needs a line here and in RestoreInspectConfiguration.
		/// </summary>
		private void SaveInspectConfiguration()
		{
			try
			{
				// The name, the counts and the configuration number are copied by plain
				// assignment. The four board addresses and the per-sensor addresses are copied
				// with Copy into the snapshot's own address members.
				this.m_SaveConfig.Name                       = this.m_InspectConfig.Name;                 
				this.m_SaveConfig.NumberOfLightingControllerBoards = this.m_InspectConfig.NumberOfLightingControllerBoards;        
				this.m_SaveConfig.NumberOfSensors               = this.m_InspectConfig.NumberOfSensors; 
				this.m_SaveConfig.ConfigurationNumber           = this.m_InspectConfig.ConfigurationNumber;            
				this.m_SaveConfig.LCB1_MACAddress.Copy(this.m_InspectConfig.LCB1_MACAddress); 
				this.m_SaveConfig.LCB2_MACAddress.Copy(this.m_InspectConfig.LCB2_MACAddress);               
				this.m_SaveConfig.LCB3_MACAddress.Copy(this.m_InspectConfig.LCB3_MACAddress);               
				this.m_SaveConfig.LCB4_MACAddress.Copy(this.m_InspectConfig.LCB4_MACAddress);               

                // Only the first NumberOfSensors entries are saved. An entry past that count, such
                // as the second entry read by a muxed single-sensor module, is not part of the
                // snapshot.
                for (int i = 0; i < m_InspectConfig.NumberOfSensors; i++)
                {
                    this.m_SaveConfig.SensorConfiguration[i].Name = this.m_InspectConfig.SensorConfiguration[i].Name;
                    this.m_SaveConfig.SensorConfiguration[i].MACAddress.Copy(this.m_InspectConfig.SensorConfiguration[i].MACAddress);
                    this.m_SaveConfig.SensorConfiguration[i].MACAddress2.Copy(this.m_InspectConfig.SensorConfiguration[i].MACAddress2);
                    this.m_SaveConfig.SensorConfiguration[i].UseGateway = this.m_InspectConfig.SensorConfiguration[i].UseGateway;
                    this.m_SaveConfig.SensorConfiguration[i].Gateway_MACAddress.Copy(this.m_InspectConfig.SensorConfiguration[i].Gateway_MACAddress);
                }

			}
			catch (Exception e)
			{
			    // The error is rethrown only when the default handler asks for it; otherwise
			    // construction continues with a partly filled snapshot.
			    if (DefaultExceptionHandler.Handle(e))
			    {
			        throw;
			    }
			}
		}
		
		private void RestoreInspectConfiguration()
		{
			// NumberOfSensors is restored before the loop, so the loop bound is the saved count.
			this.m_InspectConfig.Name                       = this.m_SaveConfig.Name;                 
			this.m_InspectConfig.NumberOfLightingControllerBoards = this.m_SaveConfig.NumberOfLightingControllerBoards;        
			this.m_InspectConfig.NumberOfSensors               = this.m_SaveConfig.NumberOfSensors; 
			this.m_InspectConfig.ConfigurationNumber           = this.m_SaveConfig.ConfigurationNumber;            
			// All four board addresses are restored, whatever the board count, because the
			// snapshot saved all four.
			this.m_InspectConfig.LCB1_MACAddress.Copy(this.m_SaveConfig.LCB1_MACAddress); 
			this.m_InspectConfig.LCB2_MACAddress.Copy(this.m_SaveConfig.LCB2_MACAddress);               
			this.m_InspectConfig.LCB3_MACAddress.Copy(this.m_SaveConfig.LCB3_MACAddress);               
			this.m_InspectConfig.LCB4_MACAddress.Copy(this.m_SaveConfig.LCB4_MACAddress);               
            for (int i = 0; i < m_SaveConfig.NumberOfSensors; i++)
            {
                this.m_InspectConfig.SensorConfiguration[i].Name = this.m_SaveConfig.SensorConfiguration[i].Name;
                this.m_InspectConfig.SensorConfiguration[i].MACAddress.Copy(this.m_SaveConfig.SensorConfiguration[i].MACAddress);
                this.m_InspectConfig.SensorConfiguration[i].MACAddress2.Copy(this.m_SaveConfig.SensorConfiguration[i].MACAddress2);
                this.m_InspectConfig.SensorConfiguration[i].UseGateway = this.m_SaveConfig.SensorConfiguration[i].UseGateway;
                this.m_InspectConfig.SensorConfiguration[i].Gateway_MACAddress.Copy(this.m_SaveConfig.SensorConfiguration[i].Gateway_MACAddress);
            }
        }
		
    	#region SensorNameStep
		
		/// <summary>
		/// Makes the name box the keyboard's target control. The same box is reused for every
		/// sensor name step.
		/// </summary>
		void InitSensorNameStep()
		{
		    this.keyboardControl2.TargetControl = this.textBoxSensorName;
		}
		
		/// <summary>
		/// Remembers which sensor is open so CloseSensorNameStep writes the edited text back to the
		/// same slot.
		/// </summary>
		void OpenSensorNameStep(int SensorNumber)
		{
			m_CurrentSensor = SensorNumber;
			this.textBoxSensorName.Text = m_InspectConfig.SensorConfiguration[SensorNumber].Name;
		}
		
		void CloseSensorNameStep()
		{
			// The text box content becomes the sensor name on every close, whether the user moves
			// forward, back, jumps, or presses OK.
			m_InspectConfig.SensorConfiguration[m_CurrentSensor].Name = this.textBoxSensorName.Text;
            // Listeners are told after every step close so the tree can show the new name or
            // address.
            if(UpdateTree!=null)UpdateTree(this,new EventArgs());
		}
		#endregion

        #region SelectSensorDeviceStep

		/// <summary>
		/// Button i shows DiscoveredDevices.Devices[_SensorDeviceIndex[i]]. _SensorDeviceCount is
		/// the number of buttons filled by the last opening of this step.
		/// </summary>
		PTransDevice[]	m_pTransDeviceSensor;
		int[]	        _SensorDeviceIndex;
		int             _SensorDeviceCount;
		
		/// <summary>
		/// Puts the eight sensor buttons into an array in display order, so the handler for button
		/// n passes position n-1, which indexes both this array and _SensorDeviceIndex.
		/// </summary>
		void InitSelectSensorDeviceStep()
		{
		    this.m_pTransDeviceSensor  = new PTransDevice[] {this.pTransDeviceSensorDevice1, this.pTransDeviceSensorDevice2, this.pTransDeviceSensorDevice3, this.pTransDeviceSensorDevice4, 
		                                    this.pTransDeviceSensorDevice5, this.pTransDeviceSensorDevice6, this.pTransDeviceSensorDevice7, this.pTransDeviceSensorDevice8};
			for(int i=0; i<m_pTransDeviceSensor.Length; i++)
			{
			    // Every sensor button gets the same project font, which replaces the font it had
			    // before.
			    this.m_pTransDeviceSensor[i].Font = ProjectFonts.SelmerixDefaultFont14;
		    }
			// One entry per button. Entries at or after _SensorDeviceCount can hold values from an
			// earlier opening, and they are only read through buttons that are visible.
			_SensorDeviceIndex = new int[8];
		}
		
		/// <summary>
		/// Sensor types listed here are shown with the Force7 button style in the sensor step.
		/// </summary>
		private bool IsTallelix(DeviceTypes devType)
		{
			// Used only to choose the button style. Which devices are offered is decided by
			// IsSensor, not by this list.
			return devType == DeviceTypes.Force_3000_va ||
				devType == DeviceTypes.Force_6000_va || 
				devType == DeviceTypes.Force_2000_va ||
				devType == DeviceTypes.Force_4000_va ||
				devType == DeviceTypes.Force_0500_va ||
				devType == DeviceTypes.Force_1000_va ||
				devType == DeviceTypes.Force_8000_va ||
				devType == DeviceTypes.Deflection_7xx ||
				devType == DeviceTypes.DSC ||
				devType == DeviceTypes.Force ||
				devType == DeviceTypes.XRay ||
				devType == DeviceTypes.HighFrequency ||
				devType == DeviceTypes.Proximity ||
				devType == DeviceTypes.Accoustic ||
                devType == DeviceTypes.CockedCrown;
		}

		/// <summary>
		/// Fills up to 8 buttons with discovered devices of a matching kind that no other sensor
		/// holds. The button already matching this sensor's address starts pressed. When exactly
		/// one device qualifies, it is assigned at once.
		/// </summary>
		void OpenSelectSensorDeviceStep(int SensorNumber)
		{
			// The sensor index is set first, because IsSensor, the in-use checks, the button
			// handlers and the later close all read it.
			this.m_CurrentSensor = SensorNumber;
			// The count restarts at zero on every opening, so buttons are refilled from the first
			// one.
			_SensorDeviceCount = 0;

            // The name shown in the help text is read from the configuration, so it already
            // includes an edit from a name step closed just before this one.
            string SensorName = m_InspectConfig.SensorConfiguration[m_CurrentSensor].Name;

			this.pTransHelpBoxSelectSensorDevice1.Text = GetText("@Select the device to use as this sensor.") + " (" + SensorName + ")";
            if (ThemesHelper.Is6i)
            {
                this.pTransHelpBoxSelectSensorDevice1.ForeColor = ThemesHelper.PelbezoBlueText;
            }

            // Only these sensor types change the button style. Other types keep whatever style the
            // buttons already have, which is Camera from the designer unless an earlier opening
            // changed it.
            for (int j = 0; j < 8; j++)
            {
                if (m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType == DeviceTypes.BrinoRelController)
                {
                    m_pTransDeviceSensor[j].DeviceType = PTransDevice.DeviceTypes.BrinoRel550;
                }
                else if (IsTallelix(m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType))
                {
                    m_pTransDeviceSensor[j].DeviceType = PTransDevice.DeviceTypes.Force7;
                }
                else if (m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType == DeviceTypes.NSI_Laser)
                {
                    m_pTransDeviceSensor[j].DeviceType = PTransDevice.DeviceTypes.Laser;
                }
                else if (m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType == DeviceTypes.NSI_Contrast)
                {
                    m_pTransDeviceSensor[j].DeviceType = PTransDevice.DeviceTypes.Contrast;
                }
                // Invalidate makes each button repaint so that the new style becomes visible.
                m_pTransDeviceSensor[j].Invalidate();
            }

            for (int i = 0; i < DiscoveredDevices.Count; i++)
            {
                // Discovered devices beyond the eighth candidate are not offered.
                if (_SensorDeviceCount >= m_pTransDeviceSensor.Length)
                {
                    break;
                }
                // IsSensor reads m_CurrentSensor, which was set at the top of this method.
                if (IsSensor(DiscoveredDevices.Devices[i].DeviceType))
                {
                    bool inUse = false;
                    // A device is excluded when its primary address belongs to any sensor of any
                    // module, except this very sensor of this module.
                    if (DiscoveryConfiguration.NumberOfLanes > 0)
                    {
                        for (int ln = 0; ln < DiscoveryConfiguration.NumberOfLanes; ln++)
                        {
                            if (DiscoveryConfiguration.LaneConfiguration[ln].NumberOfInspectionModules > 0)
                            {
                                for (int insp = 0; insp < DiscoveryConfiguration.LaneConfiguration[ln].NumberOfInspectionModules; insp++)
                                {
                                    InspectionModuleDiscoveryConfiguration im = DiscoveryConfiguration.LaneConfiguration[ln].InspectionModuleConfiguration[insp];
                                    if (im.NumberOfSensors > 0)
                                    {
                                        for (int sen = 0; sen < im.NumberOfSensors; sen++)
                                        {
                                            if (DiscoveredDevices.Devices[i].MACAddress.Compare(im.SensorConfiguration[sen].MACAddress))
                                            {
                                                // Example: this wizard edits lane 0, module 1,
                                                // sensor 2. An address stored on lane 0, module 1,
                                                // sensor 2 is still offered. The same address stored
                                                // on sensor 0 of that module, or on any sensor of
                                                // another module, hides the device.
                                                if (ln != m_LaneNumber || insp != m_InspectNumber || sen != m_CurrentSensor)
                                                {
                                                    inUse = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (!inUse)
                    {
                        // Also excludes addresses given to other sensors of this module during
                        // this wizard session.
                        for (int sen = 0; sen < m_InspectConfig.NumberOfSensors; sen++)
                        {
                            if (sen != m_CurrentSensor && DiscoveredDevices.Devices[i].MACAddress.Compare(m_InspectConfig.SensorConfiguration[sen].MACAddress))
                            {
                                inUse = true;
                            }
                        }
                    }
                    // A dual-snap leader and the follower right after it may show each other's
                    // cameras, so an address held by the partner does not hide the device.
                    if (inUse)
                    {
                        // The leader check reads the entry after the current sensor, and the
                        // follower check reads the entry before it.
                        if (m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapType == DualSnapTypes.Leader && m_InspectConfig.SensorConfiguration[m_CurrentSensor + 1].DualSnapType == DualSnapTypes.Follower)
                        {
                            inUse = false; // leader selection is special case when cameras are already selected by the follower
                        }
                        else if (m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapType == DualSnapTypes.Follower && m_InspectConfig.SensorConfiguration[m_CurrentSensor - 1].DualSnapType == DualSnapTypes.Leader)
                        {
                            inUse = false; // follower selection is special case when cameras are already selected by the leader
                        }
                    }
                    // Each device still free takes the next unused button, so the shown buttons
                    // fill from the top without gaps. Button n always corresponds to
                    // _SensorDeviceIndex[n].
                    if (!inUse)
                    {
                        // The button shows the device address as text from MACToString, together
                        // with the device's discovered name.
                        m_pTransDeviceSensor[_SensorDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
                        m_pTransDeviceSensor[_SensorDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
                        m_pTransDeviceSensor[_SensorDeviceCount].Visible = true;
                        // Records which discovered device this button stands for. Presses and
                        // double-clicks find the device through this table, not by its position in
                        // DiscoveredDevices.
                        _SensorDeviceIndex[_SensorDeviceCount] = i;
                        // Buttons are reused between openings, so the pressed state is recomputed
                        // for every shown button.
                        m_pTransDeviceSensor[_SensorDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(m_InspectConfig.SensorConfiguration[m_CurrentSensor].MACAddress);
                        _SensorDeviceCount++;
                    }
                }
            }

            // Buttons left over from an earlier opening are hidden. The close step only honours
            // visible buttons, so a stale pressed state on a hidden button is ignored.
            if (_SensorDeviceCount < 8)
            {
                for (int i = _SensorDeviceCount; i < 8; i++)
                {
                    m_pTransDeviceSensor[i].Visible = false;
                }
            }
            // A single candidate is assigned without user input. It gets the same defaults a
            // button press gives: Exposure 250, ImageFlip 0, Depth 1.
            if (_SensorDeviceCount == 1)
            {
                m_InspectConfig.SensorConfiguration[m_CurrentSensor].Exposure = 250;
                m_InspectConfig.SensorConfiguration[m_CurrentSensor].ImageFlip = 0;
                m_InspectConfig.SensorConfiguration[m_CurrentSensor].Depth = 1;
                // CameraModel changes only when the device reports camera data. Otherwise the
                // model from before stays in place.
                if (DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.HasValue)
                {
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraModel = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.DeviceModelName;
                }

                // CurrentStep still holds the step being left, because OnNext opens the next step
                // before it increments CurrentStep. Arriving forward from the second sensor-name
                // step therefore matches, and the only candidate is stored as sensor 0's
                // MACAddress2. Arriving by Back, or by picking the step directly, does not match,
                // so the else branch runs.
                if (m_isMuxedCamera && CurrentStep == this.SensorName2Step)
                {
                    m_InspectConfig.SensorConfiguration[0].MACAddress2.Copy(DiscoveredDevices.Devices[_SensorDeviceIndex[0]].MACAddress);
                }
                else
                {
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].MACAddress.Copy(DiscoveredDevices.Devices[_SensorDeviceIndex[0]].MACAddress);
                }

                // Muxed sensors get their type from WhatMuxDeviceType, which looks at the camera's
                // width and colour, instead of copying the device type.
                if (m_isMuxedCamera)
                {
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType = WhatMuxDeviceType(DiscoveredDevices.Devices[_SensorDeviceIndex[0]]);
                    if (DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.HasValue)
                    {
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].PixelEncodingType = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.PixelEncodingType;
                    }
                }
                else
                {
                    // A dual-snap leader or follower takes its type from the device. When camera
                    // data is present it also takes exposure, encoding, offsets, sensor size and
                    // field of view from that data.
                    if (m_isDualSnapCamera && (m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapType == DualSnapTypes.Leader || m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapType == DualSnapTypes.Follower))
                    {
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].MACAddress.Copy(DiscoveredDevices.Devices[_SensorDeviceIndex[0]].MACAddress);

                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].DeviceType;
                        if (DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.HasValue)
                        {
                            // A follower's exposure depends on the model name: 6000 when it
                            // contains "1280", else 13000. A leader keeps 250.
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].Exposure = m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapType == DualSnapTypes.Follower ? (DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.DeviceModelName.Contains("1280") ? 6000 : 13000) : 250;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].PixelEncodingType = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.PixelEncodingType;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraXOffset = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.XOffset;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraYOffset = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.YOffset;

                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorWidth = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.SensorWidth;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorHeight = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.SensorHeight;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].Width = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.FOVWidth;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].Height = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.FOVHeight;
                        }
                    }
                    else
                    {
                        // A plain sensor takes the device type, then encoding and offsets from
                        // camera data or fixed defaults. SensorWidth and SensorHeight always come
                        // from the device description.
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].DeviceType;
                        if (DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.HasValue)
                        {
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapCapable = DeviceTypesHelper.IsDualSnapCapableCamera(DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.DeviceModelName);
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].PixelEncodingType = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.PixelEncodingType;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraXOffset = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.XOffset;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraYOffset = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.YOffset;
                        }
                        else
                        {
                            // Used when the device reports no camera data, so offsets and encoding
                            // still hold known values.
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].PixelEncodingType = PixelEncodingTypes.BayerGB; // BayerGB
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraXOffset = 0;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraYOffset = 0;
                        }
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorWidth = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].SensorWidth;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorHeight = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].SensorHeight;
                        if (DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.HasValue)
                        {
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].Width = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.FOVWidth;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].Height = DiscoveredDevices.Devices[_SensorDeviceIndex[0]].CameraData_.Value.FOVHeight;
                        }
                    }
                }
                // Shows the automatic choice as selected, so closing the step keeps it.
                m_pTransDeviceSensor[0].IsPressed = true;
            }
            // The sensor button group is laid out again after this opening has changed which
            // buttons are visible and what they show.
            DiscoveryLayoutHelpers.DoLayout(this.m_pTransDeviceSensor);
        }


		/// <summary>
		/// Example: no visible button is pressed, the address reports IsNull, and the sensor is not
		/// a follower, so Clear runs. A visible pressed button, an address that is not null, or a
		/// follower sensor each leave the stored address as it is.
		/// </summary>
		void CloseSelectSensorDeviceStep()
		{
			bool InUse = false;
			for(int i=0; i<8; i++)
			{
				// Only a visible pressed button counts as a selection; hidden buttons may keep a
				// pressed state from an earlier opening.
				if (m_pTransDeviceSensor[i].Visible && m_pTransDeviceSensor[i].IsPressed)
				{
					InUse = true;
					break;
				}
			}
			if (!InUse && m_InspectConfig.SensorConfiguration[m_CurrentSensor].MACAddress.IsNull() && m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapType != DualSnapTypes.Follower)
			{
				m_InspectConfig.SensorConfiguration[m_CurrentSensor].MACAddress.Clear();
			}
            // UpdateTree is raised on every close, whether or not the address changed.
            if (UpdateTree != null) UpdateTree(this, new EventArgs());
        }

        /// <summary>
        /// Each of the eight handlers only passes its button position, from 0 to 7, to the shared
        /// press handler below.
        /// </summary>
        private void pTransDeviceSensorDevice1_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_ButtonPressed(0);
        }
        private void pTransDeviceSensorDevice2_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_ButtonPressed(1);
        }
        private void pTransDeviceSensorDevice3_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_ButtonPressed(2);
        }
        private void pTransDeviceSensorDevice4_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_ButtonPressed(3);
        }
        private void pTransDeviceSensorDevice5_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_ButtonPressed(4);
        }
        private void pTransDeviceSensorDevice6_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_ButtonPressed(5);
        }
        private void pTransDeviceSensorDevice7_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_ButtonPressed(6);
        }
        private void pTransDeviceSensorDevice8_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_ButtonPressed(7);
        }


        /// <summary>
        /// Maps a discovered camera to a muxed sensor type. Field-of-view width comes from camera
        /// data when present, else from the sensor width. Examples: mono at width 1360 gives
        /// MuxedMonoCamerasSBS; colour at width 1280 gives MuxedColorCameras.
        /// </summary>
        private DeviceTypes WhatMuxDeviceType(DeviceDescription dd)
        {
            DeviceTypes dt = dd.DeviceType;
            int FovW = dd.CameraData_.HasValue? dd.CameraData_.Value.FOVWidth: dd.SensorWidth;
            int FovH = dd.CameraData_.HasValue? dd.CameraData_.Value.FOVHeight: dd.SensorHeight;
            // Only a width of exactly 1360 selects a side-by-side type. Any other width, such as
            // 1280, gives a plain muxed type, mono or colour.
            if (FovW == 1360 && dt != DeviceTypes.ColorCamera)
                return DeviceTypes.MuxedMonoCamerasSBS;
            if (FovW == 1360 && dt == DeviceTypes.ColorCamera)
                return DeviceTypes.MuxedColorCamerasSBS;
            if (FovW != 1360 && dt != DeviceTypes.ColorCamera)
                return DeviceTypes.MuxedMonoCameras;
            return DeviceTypes.MuxedColorCameras;
        }

        /// <summary>
        /// Shared by all eight sensor buttons. Index is the button position, translated to a
        /// discovered device through _SensorDeviceIndex. Every press resets Exposure, ImageFlip and
        /// Depth to the defaults.
        /// </summary>
        private void pTransDeviceSensorDevice_ButtonPressed(int Index)
        {
            // By the time a button is pressed, CurrentStep already equals the open step, so the
            // check is against the select step itself and not the name step. In a muxed
            // configuration the device picked on the second sensor step is written to sensor 0's
            // MACAddress2. The per-sensor settings below still go to m_CurrentSensor.
            if (m_isMuxedCamera && CurrentStep == this.SelectSensorDevice2Step)
            {
                m_InspectConfig.SensorConfiguration[0].MACAddress2.Copy(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].MACAddress);
            }
            else
            {
                m_InspectConfig.SensorConfiguration[m_CurrentSensor].MACAddress.Copy(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].MACAddress);
            }
            
            // Every press resets these three values, so pressing the same device again still
            // discards any exposure, flip or depth set earlier.
            m_InspectConfig.SensorConfiguration[m_CurrentSensor].Exposure = 250;
            m_InspectConfig.SensorConfiguration[m_CurrentSensor].ImageFlip = 0;
            m_InspectConfig.SensorConfiguration[m_CurrentSensor].Depth = 1;

            if (DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.HasValue)
            {
                m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraModel = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.DeviceModelName;
            }

            // As in the automatic assignment, a muxed sensor gets its type from WhatMuxDeviceType,
            // not from the device.
            if (m_isMuxedCamera)
            {
                m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType = WhatMuxDeviceType(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]]);

                // Pixel encoding is read only for camera devices that report camera data.
                if (DeviceTypesHelper.IsCamera(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].DeviceType) && DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.HasValue)
                {
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].PixelEncodingType = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.PixelEncodingType;
                }
            }
            else
            {
                // A dual-snap leader or follower keeps its DualSnapType; only the device-derived
                // fields below are replaced.
                if (m_isDualSnapCamera && (m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapType == DualSnapTypes.Leader || m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapType == DualSnapTypes.Follower))
                {
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].MACAddress.Copy(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].MACAddress);
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].DeviceType;

                    if (DeviceTypesHelper.IsCamera(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].DeviceType))
                    {
                        // This replaces the 250 set above only for a follower. The follower's
                        // value depends on whether the model string contains "1280".
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].Exposure = m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapType == DualSnapTypes.Follower ? (DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.DeviceModelName.Contains("1280") ? 6000 : 13000) : 250;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].PixelEncodingType = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.PixelEncodingType;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraXOffset = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.XOffset;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraYOffset = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.YOffset;

                        // Here SensorWidth and SensorHeight come from the device description,
                        // while the automatic assignment in OpenSelectSensorDeviceStep takes them
                        // from the camera data.
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorWidth = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].SensorWidth;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorHeight = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].SensorHeight;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].Width = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.FOVWidth;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].Height = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.FOVHeight;
                    }
                }
                else
                {
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].DeviceType;
                    if (DeviceTypesHelper.IsCamera(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].DeviceType))
                    {
                        if (DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.HasValue)
                        {
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapCapable = DeviceTypesHelper.IsDualSnapCapableCamera(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.DeviceModelName);
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].PixelEncodingType = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.PixelEncodingType;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraXOffset = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.XOffset;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraYOffset = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.YOffset;
                        }
                    }
                    else
                    {
                        // A device that is not a camera gets a fixed pixel encoding and zero
                        // offsets, so these fields never keep values left from an earlier camera.
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].PixelEncodingType = PixelEncodingTypes.BayerGB; // BayerGB
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraXOffset = 0;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraYOffset = 0;
                    }
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorWidth = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].SensorWidth;
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorHeight = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].SensorHeight;
                    // Width and height are only taken from cameras that report camera data. Other
                    // devices keep their previous values.
                    if (DeviceTypesHelper.IsCamera(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].DeviceType) && DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.HasValue)
                    {
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].Width = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.FOVWidth;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].Height = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.FOVHeight;
                    }
                }
            }
            // The press on Index is left to the button itself; only the other buttons are cleared,
            // giving single selection.
            for (int i = 0; i < 8; i++)
            {
                if (i != Index)
                {
                    m_pTransDeviceSensor[i].IsPressed = false;
                }
            }
        }

        /// <summary>
        /// Each of the eight double-click handlers only passes its button position to the shared
        /// double-click handler below.
        /// </summary>
        private void pTransDeviceSensorDevice1_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_DoubleClick(0);
        }
        private void pTransDeviceSensorDevice2_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_DoubleClick(1);
        }
        private void pTransDeviceSensorDevice3_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_DoubleClick(2);
        }
        private void pTransDeviceSensorDevice4_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_DoubleClick(3);
        }
        private void pTransDeviceSensorDevice5_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_DoubleClick(4);
        }
        private void pTransDeviceSensorDevice6_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_DoubleClick(5);
        }
        private void pTransDeviceSensorDevice7_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_DoubleClick(6);
        }
        private void pTransDeviceSensorDevice8_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSensorDevice_DoubleClick(7);
        }

        /// <summary>
        /// Does the same assignment as a single press, marks the button pressed, then advances. The
        /// close step run by OnNext sees the pressed visible button and keeps the address.
        /// </summary>
        private void pTransDeviceSensorDevice_DoubleClick(int Index)
        {
            // This uses the same muxed redirect as a single press. The double-click happens while
            // the select step is open, so CurrentStep already equals that step.
            if (m_isMuxedCamera && CurrentStep == this.SelectSensorDevice2Step)
            {
                m_InspectConfig.SensorConfiguration[0].MACAddress2.Copy(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].MACAddress);
            }
            else
            {
                m_InspectConfig.SensorConfiguration[m_CurrentSensor].MACAddress.Copy(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].MACAddress);
            }
            m_InspectConfig.SensorConfiguration[m_CurrentSensor].Exposure = 250;
            m_InspectConfig.SensorConfiguration[m_CurrentSensor].ImageFlip = 0;
            m_InspectConfig.SensorConfiguration[m_CurrentSensor].Depth = 1;

            if (DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.HasValue)
            {
                m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraModel = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.DeviceModelName;
            }

            if (m_isMuxedCamera)
            {
                m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType = WhatMuxDeviceType(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]]);

                if (DeviceTypesHelper.IsCamera(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].DeviceType) && DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.HasValue)
                {
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].PixelEncodingType = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.PixelEncodingType;
                }
            }
            else
            {
                if (m_isDualSnapCamera && (m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapType == DualSnapTypes.Leader || m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapType == DualSnapTypes.Follower))
                {
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].MACAddress.Copy(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].MACAddress);
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].DeviceType;

                    if (DeviceTypesHelper.IsCamera(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].DeviceType))
                    {
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].Exposure = m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapType == DualSnapTypes.Follower ? (DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.DeviceModelName.Contains("1280") ? 6000 : 13000) : 250;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].PixelEncodingType = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.PixelEncodingType;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraXOffset = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.XOffset;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraYOffset = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.YOffset;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorWidth = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].SensorWidth;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorHeight = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].SensorHeight;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].Width = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.FOVWidth;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].Height = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.FOVHeight;
                    }
                }
                else
                {
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].DeviceType;
                    if (DeviceTypesHelper.IsCamera(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].DeviceType))
                    {
                        if (DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.HasValue)
                        {
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].DualSnapCapable = DeviceTypesHelper.IsDualSnapCapableCamera(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.DeviceModelName);
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].PixelEncodingType = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.PixelEncodingType;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraXOffset = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.XOffset;
                            m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraYOffset = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.YOffset;
                        }
                    }
                    else
                    {
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].PixelEncodingType = PixelEncodingTypes.BayerGB; // BayerGB
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraXOffset = 0;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].CameraYOffset = 0;
                    }
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorWidth = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].SensorWidth;
                    m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorHeight = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].SensorHeight;
                    if (DeviceTypesHelper.IsCamera(DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].DeviceType) && DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.HasValue)
                    {
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].Width = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.FOVWidth;
                        m_InspectConfig.SensorConfiguration[m_CurrentSensor].Height = DiscoveredDevices.Devices[_SensorDeviceIndex[Index]].CameraData_.Value.FOVHeight;
                    }
                }
            }
            // Set before OnNext so CloseSelectSensorDeviceStep finds a visible pressed button.
            m_pTransDeviceSensor[Index].IsPressed = true;
            // OnNext closes this step first. The close finds this button visible and pressed and
            // keeps the address; then the next step opens.
            OnNext();
        }


        #endregion
        #region SelectFocusDeviceStep
		
		/// <summary>
		/// Button i shows DiscoveredDevices.Devices[m_FocusDeviceIndex[i]]; up to 8 focus
		/// candidates.
		/// </summary>
		PTransDevice[]	m_pTransDeviceFocus;
		int[]	        m_FocusDeviceIndex;
		int             m_FocusDeviceCount;

		/// <summary>
		/// Puts the eight focus buttons into an array in display order, like the sensor step, so
		/// that position n maps to m_FocusDeviceIndex[n].
		/// </summary>
		void InitSelectFocusDeviceStep()
		{
		    this.m_pTransDeviceFocus = new PTransDevice[] {this.pTransDeviceFocus1, this.pTransDeviceFocus2, this.pTransDeviceFocus3, this.pTransDeviceFocus4, 
		                                    this.pTransDeviceFocus5, this.pTransDeviceFocus6, this.pTransDeviceFocus7, this.pTransDeviceFocus8};
			for(int i=0; i<m_pTransDeviceFocus.Length; i++)
			{
			    this.m_pTransDeviceFocus[i].Font = ProjectFonts.SelmerixDefaultFont14;
            }
			m_FocusDeviceIndex = new int[8];
        }

		/// <summary>
		/// Offers stepper controllers not already in use as the gateway of the open sensor. When
		/// exactly one qualifies, it is assigned and pressed.
		/// </summary>
		void OpenSelectFocusDeviceStep(int SensorIndex)
		{
			// The sensor index is set first, because the in-use scan, the press handlers and the
			// close all index by m_CurrentSensor.
			m_CurrentSensor = SensorIndex;
			m_FocusDeviceCount = 0;
            string SensorName = m_InspectConfig.SensorConfiguration[m_CurrentSensor].Name;
			this.pTransHelpBoxSelectFocusDevice.Text = GetText("@Select the device to use as this sensor's focus device.") + " (" + SensorName + ")";

			for (int i=0; i<DiscoveredDevices.Count; i++)
			{
				// At most eight stepper controllers get a button. Any further matching devices are
				// not offered.
				if (m_FocusDeviceCount >= m_pTransDeviceFocus.Length)
				{
					break;
				}
				// Only stepper controllers are offered as gateway devices, whatever type the
				// sensor has.
				if (DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.StepperController)
				{
					bool inUse = false;
					if (DiscoveryConfiguration.NumberOfLanes > 0)
					{
						for (int ln=0; ln<DiscoveryConfiguration.NumberOfLanes; ln++)
						{
							// Any device used as a lane-level gateway is excluded, including the
							// gateway of this module's own lane.
							if (DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[ln].Gateway_MACAddress))
							{
								inUse = true;
							}
	                        if (DiscoveryConfiguration.LaneConfiguration[ln].NumberOfInspectionModules > 0)
		                    {
			                    for (int insp=0; insp<DiscoveryConfiguration.LaneConfiguration[ln].NumberOfInspectionModules; insp++)
				                {				
						            // In other modules, only the gateway of the same sensor slot
						            // as the open sensor is compared. This module's own entries
						            // are skipped.
						            if( DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[ln].InspectionModuleConfiguration[insp].SensorConfiguration[m_CurrentSensor].Gateway_MACAddress))
								    {
									    // Example: this wizard edits sensor 1 of lane 0, module 0.
									    // A device stored as sensor 1's gateway in lane 1, module
									    // 0 is hidden. A device stored as sensor 0's gateway in
									    // another module is still offered.
									    if( ln != m_LaneNumber ||insp != m_InspectNumber)
									    {
										    inUse = true;
									    }
								    }
								}
							}
						}
					}
					if (!inUse)
					{
                        m_pTransDeviceFocus[m_FocusDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
                        m_pTransDeviceFocus[m_FocusDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
						m_pTransDeviceFocus[m_FocusDeviceCount].Visible = true;
						m_FocusDeviceIndex[m_FocusDeviceCount] = i;
						// The button starts pressed when its device matches the gateway address
						// already stored for this sensor.
						m_pTransDeviceFocus[m_FocusDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(m_InspectConfig.SensorConfiguration[m_CurrentSensor].Gateway_MACAddress);
						m_FocusDeviceCount++;
					}
				}
			}
			// Leftover buttons are hidden so stale pressed states cannot count when the step
			// closes.
			if (m_FocusDeviceCount < 8)
			{
				for (int j=m_FocusDeviceCount; j<8; j++)
				{
				    m_pTransDeviceFocus[j].Visible = false;
				}
			}
			// A lone candidate is assigned automatically; with several, the saved choice stays
			// pressed if it is still offered.
			if (m_FocusDeviceCount == 1)
			{
				m_InspectConfig.SensorConfiguration[m_CurrentSensor].Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_FocusDeviceIndex[0]].MACAddress);
				m_pTransDeviceFocus[0].IsPressed = true;
			}

		    DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceFocus);
		}

        /// <summary>
        /// If no visible button is pressed when the step is left, the sensor's gateway address is
        /// cleared.
        /// </summary>
        void CloseSelectFocusDeviceStep()
		{
			bool InUse = false;
			for(int i= 0; i<8; i++)
			{
				if (m_pTransDeviceFocus[i].Visible && m_pTransDeviceFocus[i].IsPressed)
				{
					InUse = true;
					break;
				}
			}
			if (!InUse)
			{
				m_InspectConfig.SensorConfiguration[m_CurrentSensor].Gateway_MACAddress.Clear();
			}
            if(UpdateTree!=null)UpdateTree(this,new EventArgs());
		}

        /// <summary>
        /// Each of the eight focus handlers only passes its button position to the shared focus
        /// handler.
        /// </summary>
        private void pTransDeviceFocus1_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(0);
        }
        private void pTransDeviceFocus2_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(1);
        }
        private void pTransDeviceFocus3_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(2);
        }
        private void pTransDeviceFocus4_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(3);
        }
        private void pTransDeviceFocus5_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(4);
        }
        private void pTransDeviceFocus6_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(5);
        }
        private void pTransDeviceFocus7_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(6);
        }
        private void pTransDeviceFocus8_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(7);
        }

        /// <summary>
        /// Stores the chosen gateway and clears the other buttons so only one stays selected.
        /// </summary>
        private void pTransDeviceFocus_ButtonPressed(int Index)
        {
            m_InspectConfig.SensorConfiguration[m_CurrentSensor].Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_FocusDeviceIndex[Index]].MACAddress);
            for (int i = 0; i < 8; i++)
            {
                if (i != Index)
                {
                    m_pTransDeviceFocus[i].IsPressed = false;
                }
            }
        }



        /// <summary>
        /// Each focus double-click handler only passes its button position to the shared
        /// double-click handler.
        /// </summary>
        private void pTransDeviceFocus1_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceFocus_DoubleClick(0);
        }
        private void pTransDeviceFocus2_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceFocus_DoubleClick(1);
        }
        private void pTransDeviceFocus3_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceFocus_DoubleClick(2);
        }
        private void pTransDeviceFocus4_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceFocus_DoubleClick(3);
        }
        private void pTransDeviceFocus5_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceFocus_DoubleClick(4);
        }
        private void pTransDeviceFocus6_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceFocus_DoubleClick(5);
        }
        private void pTransDeviceFocus7_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceFocus_DoubleClick(6);
        }
        private void pTransDeviceFocus8_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceFocus_DoubleClick(7);
        }
        /// <summary>
        /// Selects and moves on. The pressed state is set first so the close step run by OnNext
        /// keeps the address.
        /// </summary>
        private void pTransDeviceFocus_DoubleClick(int Index)
        {
            m_pTransDeviceFocus[Index].IsPressed = true;
            m_InspectConfig.SensorConfiguration[m_CurrentSensor].Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_FocusDeviceIndex[Index]].MACAddress);
            OnNext();
        }

		#endregion

        #region SelectLightingDevicesStep
		
		/// <summary>
		/// Button i shows DiscoveredDevices.Devices[m_LCBDeviceIndex[i]]; up to 16 board
		/// candidates.
		/// </summary>
		PTransDevice[]	m_pTransDeviceLCB;
		int[]	        m_LCBDeviceIndex;
		int             m_LCBDeviceCount;
		
		/// <summary>
		/// Puts the sixteen board buttons into an array in the order LCB1 to LCB16, matching the
		/// positions 0 to 15 passed by the handlers.
		/// </summary>
		void InitSelectLightingDevicesStep()
		{
		    this.m_pTransDeviceLCB = new PTransDevice[] {this.pTransDeviceLCB1, this.pTransDeviceLCB2, this.pTransDeviceLCB3, this.pTransDeviceLCB4, 
		                                    this.pTransDeviceLCB5, this.pTransDeviceLCB6, this.pTransDeviceLCB7, this.pTransDeviceLCB8,
		                                    this.pTransDeviceLCB9, this.pTransDeviceLCB10, this.pTransDeviceLCB11, this.pTransDeviceLCB12,
		                                    this.pTransDeviceLCB13, this.pTransDeviceLCB14, this.pTransDeviceLCB15, this.pTransDeviceLCB16};
			for(int i=0; i<m_pTransDeviceLCB.Length; i++)
			{
			    this.m_pTransDeviceLCB[i].Font = ProjectFonts.SelmerixDefaultFont14;
			}
			m_LCBDeviceIndex = new int[16];
		}
		
		/// <summary>
		/// BoardNumber 0 to 3 selects the LCB1 to LCB4 address slot. Candidates are lighting
		/// controllers not already assigned elsewhere.
		/// </summary>
		void OpenSelectLightingDevicesStep(int BoardNumber)
		{
			// Chooses which of the four address slots the handlers and the close method write for
			// this step.
			m_CurrentLCB = BoardNumber;
			m_LCBDeviceCount = 0;
            string InspName = m_InspectConfig.Name;
			this.pTransHelpBoxSelectLCB.Text = GetText("@Select the device to use as this module's lighting controller.") + " (" + InspName + ")";
			for (int i=0; i<DiscoveredDevices.Count; i++)
			{
				// At most sixteen lighting controllers get a button. Any further matching devices
				// are not offered.
				if (m_LCBDeviceCount >= m_pTransDeviceLCB.Length)
				{
					break;
				}
				// Only devices of type LightingController are considered for a board slot.
				if (DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.LightingController)
				{
					bool inUse = false;
			        if (DiscoveryConfiguration.NumberOfLanes > 0)
			        {
				        for (int ln=0; ln<DiscoveryConfiguration.NumberOfLanes; ln++)
				        {
					        if (DiscoveryConfiguration.LaneConfiguration[ln].NumberOfInspectionModules > 0)
					        {
						        for (int insp=0; insp<DiscoveryConfiguration.LaneConfiguration[ln].NumberOfInspectionModules; insp++)
						        {
							        // A board is excluded when any module holds it in any slot,
							        // unless it is this module's own address for the slot being
							        // edited. The break only ends the module loop of the current
							        // lane.
							        if (DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[ln].InspectionModuleConfiguration[insp].LCB1_MACAddress))
							        {
								        // Example: this wizard edits slot 1 (LCB2) of this module.
								        // A device stored in this module's LCB2 is still offered.
								        // The same device stored in this module's LCB1, or in any
								        // slot of another module, is hidden.
								        if ((ln != m_LaneNumber) || (insp != m_InspectNumber) || (m_CurrentLCB != 0))
								        {
									        inUse = true;
									        break;
								        }
							        }
							        if (DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[ln].InspectionModuleConfiguration[insp].LCB2_MACAddress))
							        {
								        if ((ln != m_LaneNumber) || (insp != m_InspectNumber) || (1 != m_CurrentLCB))
								        {
									        inUse = true;
									        break;
								        }
							        }
							        if (DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[ln].InspectionModuleConfiguration[insp].LCB3_MACAddress))
							        {
								        if ((ln != m_LaneNumber) || (insp != m_InspectNumber) || (2 != m_CurrentLCB))
								        {
									        inUse = true;
									        break;
								        }
							        }
							        if (DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[ln].InspectionModuleConfiguration[insp].LCB4_MACAddress))
							        {
								        if ((ln != m_LaneNumber) || (insp != m_InspectNumber) || (3 != m_CurrentLCB))
								        {
									        inUse = true;
									        break;
								        }
							        }
						        }
					        }
				        }
			        }
			        // The scan above reads the saved configurations. This check reads the
			        // addresses edited in this session, which catches boards given to another slot
			        // of this module before OK.
			        if (!inUse)
			        {
				        // Also excludes boards assigned to this module's other slots during this
				        // session.
				        if ((m_CurrentLCB != 0) && (DiscoveredDevices.Devices[i].MACAddress.Compare(m_InspectConfig.LCB1_MACAddress)))
				        {
					        inUse = true;
				        }
				        if ((1 != m_CurrentLCB) && (DiscoveredDevices.Devices[i].MACAddress.Compare(m_InspectConfig.LCB2_MACAddress)))
				        {
					        inUse = true;
				        }
				        if ((2 != m_CurrentLCB) && (DiscoveredDevices.Devices[i].MACAddress.Compare(m_InspectConfig.LCB3_MACAddress)))
				        {
					        inUse = true;
				        }
				        if ((3 != m_CurrentLCB) && (DiscoveredDevices.Devices[i].MACAddress.Compare(m_InspectConfig.LCB4_MACAddress)))
				        {
					        inUse = true;
				        }
			        }
			        if (!inUse)
			        {
                        m_pTransDeviceLCB[m_LCBDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
                        m_pTransDeviceLCB[m_LCBDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
				        m_pTransDeviceLCB[m_LCBDeviceCount].Visible = true;
				        // The index table maps each button back to its discovered device. The
				        // pressed state below depends on the slot being edited.
				        m_LCBDeviceIndex[m_LCBDeviceCount] = i;
                        // The button starts pressed when it matches the address already stored for
                        // the slot being edited.
                        switch (m_CurrentLCB)
                        {
                            case 0:
				                m_pTransDeviceLCB[m_LCBDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(m_InspectConfig.LCB1_MACAddress);
                                break;
                            case 1:
                                m_pTransDeviceLCB[m_LCBDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(m_InspectConfig.LCB2_MACAddress);
                                break;
                            case 2:
                                m_pTransDeviceLCB[m_LCBDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(m_InspectConfig.LCB3_MACAddress);
                                break;
                            case 3:
                                m_pTransDeviceLCB[m_LCBDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(m_InspectConfig.LCB4_MACAddress);
				                break;
                        }
				        m_LCBDeviceCount++;
			        }
				}
			}
			// Leftover buttons are hidden so stale pressed states cannot count when the step
			// closes.
			if (m_LCBDeviceCount < 16)
			{
				for (int j=m_LCBDeviceCount; j<16; j++)
				{
				    m_pTransDeviceLCB[j].Visible = false;
				}
			}
			// Automatic selection happens only for the first board. Later slots always wait for
			// the user, even with a single candidate.
			if ((m_LCBDeviceCount == 1) && (m_CurrentLCB == 0))
			{
				m_InspectConfig.LCB1_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[0]].MACAddress);
				m_pTransDeviceLCB[0].IsPressed = true;
				
			}

		    DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceLCB);
		}

        /// <summary>
        /// If no visible button is pressed on leaving, the address of the slot being edited is
        /// cleared.
        /// </summary>
        void CloseSelectLightingDevicesStep()
		{
			bool InUse = false;
			for(int i= 0; i<16; i++)
			{
				if (m_pTransDeviceLCB[i].Visible && m_pTransDeviceLCB[i].IsPressed)
				{
					InUse = true;
					break;
				}
			}
			if (!InUse)
			{
				// Only the slot being edited is cleared. The other three slots keep their
				// addresses.
				switch( m_CurrentLCB)
				{
					case 0: m_InspectConfig.LCB1_MACAddress.Clear(); break;
					case 1: m_InspectConfig.LCB2_MACAddress.Clear(); break;
					case 2: m_InspectConfig.LCB3_MACAddress.Clear(); break;
					case 3: m_InspectConfig.LCB4_MACAddress.Clear(); break;
				}       
			}
            if(UpdateTree!=null)UpdateTree(this,new EventArgs());
		}

        /// <summary>
        /// Each of the sixteen board handlers only passes its button position to the shared board
        /// handler.
        /// </summary>
        private void pTransDeviceLCB1_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(0);
        }
        private void pTransDeviceLCB2_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(1);
        }
        private void pTransDeviceLCB3_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(2);
        }
        private void pTransDeviceLCB4_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(3);
        }
        private void pTransDeviceLCB5_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(4);
        }
        private void pTransDeviceLCB6_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(5);
        }
        private void pTransDeviceLCB7_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(6);
        }
        private void pTransDeviceLCB8_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(7);
        }
        private void pTransDeviceLCB9_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(8);
        }
        private void pTransDeviceLCB10_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(9);
        }
        private void pTransDeviceLCB11_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(10);
        }
        private void pTransDeviceLCB12_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(11);
        }
        private void pTransDeviceLCB13_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(12);
        }
        private void pTransDeviceLCB14_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(13);
        }
        private void pTransDeviceLCB15_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(14);
        }
        private void pTransDeviceLCB16_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceLCB_ButtonPressed(15);
        }

        /// <summary>
        /// Writes the chosen board into the slot being edited and clears the other fifteen buttons.
        /// </summary>
        private void pTransDeviceLCB_ButtonPressed(int Index)
        {
            // Index chooses the button and m_CurrentLCB chooses the slot. The same button
            // therefore writes LCB1 on the first board step and LCB2 on the second.
            switch (m_CurrentLCB)
            {
                case 0:
                    m_InspectConfig.LCB1_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
                    break;
                case 1:
                    m_InspectConfig.LCB2_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
                    break;
                case 2:
                    m_InspectConfig.LCB3_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
                    break;
                case 3:
                    m_InspectConfig.LCB4_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
                    break;
            }
            // Clears every other button so only one stays pressed. The pressed button keeps the
            // state it set itself.
            for (int i = 0; i < 16; i++)
            {
                if (i != Index)
                {
                    m_pTransDeviceLCB[i].IsPressed = false;
                }
            }
        }

        /// <summary>
        /// Each board double-click handler only passes its button position to the shared
        /// double-click handler.
        /// </summary>
        private void pTransDeviceLCB1_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(0);
        }
        private void pTransDeviceLCB2_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(1);
        }
        private void pTransDeviceLCB3_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(2);
        }
        private void pTransDeviceLCB4_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(3);
        }
        private void pTransDeviceLCB5_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(4);
        }
        private void pTransDeviceLCB6_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(5);
        }
        private void pTransDeviceLCB7_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(6);
        }
        private void pTransDeviceLCB8_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(7);
        }
        private void pTransDeviceLCB9_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(8);
        }
        private void pTransDeviceLCB10_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(9);
        }
        private void pTransDeviceLCB11_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(10);
        }
        private void pTransDeviceLCB12_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(11);
        }
        private void pTransDeviceLCB13_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(12);
        }
        private void pTransDeviceLCB14_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(13);
        }
        private void pTransDeviceLCB15_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(14);
        }
        private void pTransDeviceLCB16_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceLCB_DoubleClick(15);
        }

        /// <summary>
        /// Selects and advances. The button is marked pressed first so the close step keeps the
        /// address.
        /// </summary>
        private void pTransDeviceLCB_DoubleClick(int Index)
        {
            m_pTransDeviceLCB[Index].IsPressed = true;
            switch (m_CurrentLCB)
            {
                case 0:
                    m_InspectConfig.LCB1_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
                    break;
                case 1:
                    m_InspectConfig.LCB2_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
                    break;
                case 2:
                    m_InspectConfig.LCB3_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
                    break;
                case 3:
                    m_InspectConfig.LCB4_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
                    break;
            }
            OnNext();
        }

        #endregion

        #region FinishStep
		/// <summary>
		/// The Finish step shows only fixed text, so its initialise, open and close methods do
		/// nothing. They exist so that FinishStep has a target in OpenStep and CloseStep.
		/// </summary>
		void InitFinishStep()
		{
		}
		
		void OpenFinishStep()
		{
		}
		
		void CloseFinishStep()
		{
		}
        #endregion

		/// <summary>
		/// Any discovered camera qualifies when the open sensor is any kind of camera. Non-camera
		/// devices must match the sensor type exactly, except NSI_Laser and NSI_Contrast, which are
		/// always offered.
		/// </summary>
		private bool IsSensor( DeviceTypes DeviceType)
		{
			if (DeviceTypesHelper.IsCamera(DeviceType))
			{
				// Example: when the open sensor's type is not a camera, a discovered camera
				// returns false. A camera device is offered only to a sensor whose type is itself
				// a camera.
				return DeviceTypesHelper.IsCamera(m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType);
			}
			else
			{
				// Example: a discovered device of type Proximity, if that type is not a camera, is
				// offered only to a sensor of type Proximity. A device of type NSI_Laser or
				// NSI_Contrast is offered to any sensor that is not a camera.
				return ((DeviceType == m_InspectConfig.SensorConfiguration[m_CurrentSensor].SensorType) || 
                    (DeviceType == DeviceTypes.NSI_Laser) ||
                    (DeviceType == DeviceTypes.NSI_Contrast));
			}
		}

	}
}
