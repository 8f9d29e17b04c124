/*
 * Runs a touch-screen wizard that edits one sensor's camera entry in the global discovery
 * configuration, located by lane, inspection-module and sensor index. The constructor first
 * snapshots the entry. It then registers the name, camera-device, optional focus-device,
 * parameters and finish panels as numbered steps, and opens the name step. Every navigation path
 * closes the current step, which writes its panel back into the live entry, before opening the
 * target step, which reads from that entry. The device steps list discovered devices not already
 * claimed elsewhere, using eight fixed buttons. Cancel copies the snapshot back, and OK commits
 * the current step and moves MAC addresses between the unassigned-device pool and this sensor.
 */
using System;
using System.Windows.Forms;
using Discovery;
using PopupDialogLib;

namespace DiscoveryLib
{
	/// <summary>
	/// Inherits the step machinery used below (AddStep, CurrentStep, SetWizardName,
	/// SetFunctionalArea and the OK, Cancel, Next, Back and step-selected hooks) and overrides
	/// those hooks to route them through the step numbers held in this class.
	/// </summary>
	public class FormCameraWizard : ResizableWizardBase
	{
        // message text stuff
        #region Message Text

        private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

        #endregion Message Text
        #region Controls

        /// <summary>
        /// Container for designer components. Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// One panel per wizard step. Each panel is 1043 by 700 and is handed to AddStep in the
		/// constructor, so the order of the AddStep calls decides which panel gets which step
		/// number.
		/// </summary>
		private PTransPanel panelSelectCameraDevice;
		private PTransHelpBox pTransHelpBoxSelectCameraDevice1;
		/// <summary>
		/// The eight camera-device buttons are gathered into m_pTransDeviceCameraDevice in slot
		/// order 1..8 by InitSelectCameraDeviceStep. Their designer names are never used directly
		/// after that.
		/// </summary>
		private PTransDevice pTransDeviceCameraDevice8;
		private PTransDevice pTransDeviceCameraDevice7;
		private PTransDevice pTransDeviceCameraDevice6;
		private PTransDevice pTransDeviceCameraDevice5;
		private PTransDevice pTransDeviceCameraDevice4;
		private PTransDevice pTransDeviceCameraDevice3;
		private PTransDevice pTransDeviceCameraDevice2;
		private PTransDevice pTransDeviceCameraDevice1;
		private PTransPanel panelFinish;
		private PTransLabel pTransLabelFinished;
		private PTransHelpBox helpBoxFinish1;
		private PTransPanel panelCameraParameters;
		/// <summary>
		/// Parameter text boxes. Their contents are loaded from and parsed back into the live
		/// camera entry by the parameters step, and only the exposure box is enabled by the
		/// designer.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxExposure;
		private System.Windows.Forms.TextBox textBoxDepth;
		private System.Windows.Forms.TextBox textBoxHeight;
		private System.Windows.Forms.TextBox textBoxWidth;
		/// <summary>
		/// A numeric keypad that types into whichever parameter text box was clicked last. It has
		/// no target until the first click.
		/// </summary>
		private PopupDialogLib.KeypadControl keypadControl1;
		private PTransLabel labelDepth;
		private PTransLabel labelHeight;
		private PTransLabel labelWidth;
		private PTransLabel labelExposure;
		private PTransHelpBox helpBoxParameters1;
		private PTransPanel panelCameraName;
		/// <summary>
		/// An on-screen keyboard bound permanently to textBoxCameraName by InitCameraNameStep.
		/// </summary>
		private PopupDialogLib.KeyboardControl keyboardControl2;
		private PTransHelpBox helpBoxCameraName1;
		private System.Windows.Forms.TextBox textBoxCameraName;
		private PTransPanel panelSelectFocusDevice;
		private PTransHelpBox pTransHelpBoxSelectFocusDevice;
		/// <summary>
		/// The eight focus-device buttons are gathered into m_pTransDeviceFocus in slot order 1..8
		/// by InitSelectFocusDeviceStep.
		/// </summary>
		private PTransDevice pTransDeviceFocus8;
		private PTransDevice pTransDeviceFocus7;
		private PTransDevice pTransDeviceFocus6;
		private PTransDevice pTransDeviceFocus5;
		private PTransDevice pTransDeviceFocus4;
		private PTransDevice pTransDeviceFocus3;
		private PTransDevice pTransDeviceFocus2;
		private PTransDevice pTransDeviceFocus1;
        private PTransTableLayoutPanel pTransTableLayoutPanel1;
		private PTransLabel lblExposureTimeUnits;
		private PTransLabel lblHeightUnits;
		private PTransLabel lblWidthUnits;
		private PTransLabel lblDepthUnits;

        /// <summary>
        /// Raised after the name, camera-device and focus-device steps close, so a listener can
        /// refresh its view of the configuration. Each raise is guarded against having no
        /// subscribers.
        /// </summary>
        public event System.EventHandler UpdateTree;		
        #endregion Controls

		#region Member Variables
		/// <summary>
		/// Step numbers, which must match the order of the AddStep calls. Without a gateway the
		/// steps are name 0, camera 1, parameters 2 and finish 3. The focus step stays at -1, a
		/// value OpenStep and CloseStep never receive, so that branch is dead. The constructor
		/// renumbers them to 0, 1, 2, 3, 4 when the focus panel is added.
		/// </summary>
		int CameraNameStep = 0;
        int SelectCameraDeviceStep = 1;
		int SelectFocusDeviceStep = -1;
		int CameraParametersStep = 2;
		int FinishStep = 3;

		// basic information
		int m_LaneNumber;
		/// <summary>
		/// Together with the lane number above, these indices locate the edited entry in
		/// DiscoveryConfiguration. The camera-device step also uses them to skip this sensor's own
		/// slot when it looks for MAC addresses already in use.
		/// </summary>
		int m_InspectNumber;
		int m_SensorNumber;
		/// <summary>
		/// Set to false at the end of the constructor. OnCancel asks before discarding only when
		/// this flag is true.
		/// </summary>
		bool m_ConfigurationIsModified;	// tracks the dirty flag for this sublevel
		/// <summary>
		/// A reference to the live entry inside DiscoveryConfiguration, so every step writes
		/// straight into the global configuration. m_SaveConfig holds the snapshot that Cancel
		/// restores.
		/// </summary>
		SensorDiscoveryConfiguration m_CameraConfig;	// these config pointers are mainly for readability
		SensorDiscoveryConfiguration m_SaveConfig;

		// last step number
		int m_LastStepNumber;

		// camera device selection step
		PTransDevice [] m_pTransDeviceCameraDevice;
		/// <summary>
		/// Maps each visible button slot (0..7) to its index in DiscoveredDevices.Devices. Button
		/// handlers use it to find the device behind a pressed slot.
		/// </summary>
		int [] m_CameraDeviceIndex;
		/// <summary>
		/// The number of button slots filled by the last OpenSelectCameraDeviceStep. Slots at this
		/// index and above are hidden.
		/// </summary>
		int m_CameraDeviceCount;

		// focus device selection step
		PTransDevice [] m_pTransDeviceFocus;
		/// <summary>
		/// The focus-step counterpart of m_CameraDeviceIndex. It maps slot 0..7 to an index in
		/// DiscoveredDevices.Devices.
		/// </summary>
		int [] m_FocusDeviceIndex;
		/// <summary>
		/// The number of focus slots filled by the last OpenSelectFocusDeviceStep.
		/// </summary>
		int m_FocusDeviceCount;
        #endregion Member Variables

        #region Construct/tear

		/// <summary>
		/// Disposes the component container when called from Dispose() rather than from a
		/// finalizer, then always lets the base class release its own resources.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if(components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose (disposing);
		}

		/// <summary>
		/// Builds the five step panels and their child controls, wires the device-button and
		/// text-box events, and adds the panels to the form. Most visible texts set here are
		/// replaced at runtime by ReSetText or the step Open methods.
		/// </summary>
		private void InitializeComponent ()
		{
			// Supplies the background images for the keypad, the keyboard, the focus panel and
			// each focus button from the form's resources.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (FormCameraWizard));
			this.panelSelectCameraDevice = new PopupDialogLib.PTransPanel();
			this.pTransHelpBoxSelectCameraDevice1 = new PopupDialogLib.PTransHelpBox();
			this.pTransDeviceCameraDevice8 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceCameraDevice7 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceCameraDevice6 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceCameraDevice5 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceCameraDevice4 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceCameraDevice3 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceCameraDevice2 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceCameraDevice1 = new PopupDialogLib.PTransDevice();
			this.panelFinish = new PopupDialogLib.PTransPanel();
			this.pTransLabelFinished = new PopupDialogLib.PTransLabel();
			this.helpBoxFinish1 = new PopupDialogLib.PTransHelpBox();
			this.panelCameraParameters = new PopupDialogLib.PTransPanel();
            this.pTransTableLayoutPanel1 = new PopupDialogLib.PTransTableLayoutPanel();
            this.labelWidth = new PopupDialogLib.PTransLabel();
            this.textBoxExposure = new System.Windows.Forms.TextBox();
            this.labelHeight = new PopupDialogLib.PTransLabel();
            this.textBoxDepth = new System.Windows.Forms.TextBox();
            this.labelDepth = new PopupDialogLib.PTransLabel();
            this.textBoxHeight = new System.Windows.Forms.TextBox();
            this.labelExposure = new PopupDialogLib.PTransLabel();
            this.textBoxWidth = new System.Windows.Forms.TextBox();
            this.lblHeightUnits = new PopupDialogLib.PTransLabel();
            this.lblWidthUnits = new PopupDialogLib.PTransLabel();
            this.lblDepthUnits = new PopupDialogLib.PTransLabel();
            this.lblExposureTimeUnits = new PopupDialogLib.PTransLabel();
            this.keypadControl1 = new PopupDialogLib.KeypadControl();
            this.helpBoxParameters1 = new PopupDialogLib.PTransHelpBox();
            this.panelCameraName = new PopupDialogLib.PTransPanel();
            this.keyboardControl2 = new PopupDialogLib.KeyboardControl();
            this.helpBoxCameraName1 = new PopupDialogLib.PTransHelpBox();
            this.textBoxCameraName = new System.Windows.Forms.TextBox();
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
            // Layout is suspended on every container while it is filled and resumed at the end, so
            // the children are laid out once rather than after each Add.
            this.panelSelectCameraDevice.SuspendLayout();
            this.panelFinish.SuspendLayout();
            this.panelCameraParameters.SuspendLayout();
            this.pTransTableLayoutPanel1.SuspendLayout();
            this.panelCameraName.SuspendLayout();
            this.panelSelectFocusDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSelectCameraDevice
            // 
            this.panelSelectCameraDevice._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            // Each panel is placed at its own offset, and all five share the same 1043 by 700
            // size.
            this.panelSelectCameraDevice.BackColor = System.Drawing.Color.White;
            this.panelSelectCameraDevice.Controls.Add(this.pTransHelpBoxSelectCameraDevice1);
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
            // pTransHelpBoxSelectCameraDevice1
            // 
            this.pTransHelpBoxSelectCameraDevice1.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxSelectCameraDevice1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxSelectCameraDevice1.Location = new System.Drawing.Point(16, 9);
            this.pTransHelpBoxSelectCameraDevice1.Name = "pTransHelpBoxSelectCameraDevice1";
            this.pTransHelpBoxSelectCameraDevice1.Size = new System.Drawing.Size(378, 88);
            this.pTransHelpBoxSelectCameraDevice1.TabIndex = 59;
            // Placeholder only. OpenSelectCameraDeviceStep overwrites this text with the localized
            // prompt plus the camera name.
            this.pTransHelpBoxSelectCameraDevice1.Text = "`Click on the device at the right that corresponds to this Camera.";
            this.pTransHelpBoxSelectCameraDevice1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransDeviceCameraDevice8
            // 
            this.pTransDeviceCameraDevice8.Address = "";
            // Address and DeviceName stay empty until OpenSelectCameraDeviceStep fills the slot
            // from a discovered device.
            this.pTransDeviceCameraDevice8.DeviceName = null;
            this.pTransDeviceCameraDevice8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
            this.pTransDeviceCameraDevice8.IsPressed = false;
            // The buttons are stacked 88 pixels apart, from y = 7 for slot 1 to y = 623 for slot
            // 8. DiscoveryLayoutHelpers.DoLayout is run on the array each time the step opens.
            this.pTransDeviceCameraDevice8.Location = new System.Drawing.Point(567, 623);
            this.pTransDeviceCameraDevice8.Name = "pTransDeviceCameraDevice8";
            this.pTransDeviceCameraDevice8.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceCameraDevice8.TabIndex = 58;
            this.pTransDeviceCameraDevice8.Text = "\r\n";
            // Both events of slot 8 route to the shared handlers with zero-based index 7. Every
            // button follows this slot-minus-one convention.
            this.pTransDeviceCameraDevice8.DoubleClick += new System.EventHandler(this.pTransDeviceCameraDevice8_DoubleClick);
            this.pTransDeviceCameraDevice8.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice8_ButtonPressed);
            // 
            // pTransDeviceCameraDevice7
            // 
            this.pTransDeviceCameraDevice7.Address = "";
            this.pTransDeviceCameraDevice7.DeviceName = null;
            this.pTransDeviceCameraDevice7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.pTransDeviceCameraDevice6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.pTransDeviceCameraDevice5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.pTransDeviceCameraDevice4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.pTransDeviceCameraDevice3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.pTransDeviceCameraDevice2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.pTransDeviceCameraDevice1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.panelFinish._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            this.panelFinish.BackColor = System.Drawing.Color.White;
            // The finish panel holds only a large label and a help box, and both texts are
            // replaced by ReSetText.
            this.panelFinish.Controls.Add(this.pTransLabelFinished);
            this.panelFinish.Controls.Add(this.helpBoxFinish1);
            this.panelFinish.Location = new System.Drawing.Point(237, 181);
            this.panelFinish.Name = "panelFinish";
            this.panelFinish.Size = new System.Drawing.Size(1043, 700);
            this.panelFinish.TabIndex = 7;
            // 
            // pTransLabelFinished
            // 
            this.pTransLabelFinished._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            this.pTransLabelFinished.AutoSize = true;
            this.pTransLabelFinished.Font = new System.Drawing.Font("Arial Unicode MS", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransLabelFinished.Location = new System.Drawing.Point(411, 314);
            this.pTransLabelFinished.Name = "pTransLabelFinished";
            this.pTransLabelFinished.Size = new System.Drawing.Size(236, 64);
            this.pTransLabelFinished.TabIndex = 31;
            // Placeholder, overwritten with the localized "Finished" text in ReSetText.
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
            // panelCameraParameters
            // 
            this.panelCameraParameters._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            this.panelCameraParameters.BackColor = System.Drawing.Color.White;
            this.panelCameraParameters.Controls.Add(this.pTransTableLayoutPanel1);
            this.panelCameraParameters.Controls.Add(this.keypadControl1);
            this.panelCameraParameters.Controls.Add(this.helpBoxParameters1);
            // The panel font is inherited by the parameter text boxes, which set no font of their
            // own.
            this.panelCameraParameters.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelCameraParameters.Location = new System.Drawing.Point(253, 197);
            this.panelCameraParameters.Name = "panelCameraParameters";
            this.panelCameraParameters.Size = new System.Drawing.Size(1043, 700);
            this.panelCameraParameters.TabIndex = 59;
            // 
            // pTransTableLayoutPanel1
            // 
            this.pTransTableLayoutPanel1._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            this.pTransTableLayoutPanel1.AutoSize = true;
            // A 3-column by 4-row grid. Column 0 holds the captions, column 1 the value boxes and
            // column 2 the unit labels. Rows run width, height, depth, exposure.
            this.pTransTableLayoutPanel1.ColumnCount = 3;
            this.pTransTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pTransTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pTransTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            // This Controls.Add overload takes (control, column, row). For example,
            // textBoxExposure goes to column 1, row 3, which is the last row.
            this.pTransTableLayoutPanel1.Controls.Add(this.labelWidth, 0, 0);
            this.pTransTableLayoutPanel1.Controls.Add(this.textBoxExposure, 1, 3);
            this.pTransTableLayoutPanel1.Controls.Add(this.labelHeight, 0, 1);
            this.pTransTableLayoutPanel1.Controls.Add(this.textBoxDepth, 1, 2);
            this.pTransTableLayoutPanel1.Controls.Add(this.labelDepth, 0, 2);
            this.pTransTableLayoutPanel1.Controls.Add(this.textBoxHeight, 1, 1);
            this.pTransTableLayoutPanel1.Controls.Add(this.labelExposure, 0, 3);
            this.pTransTableLayoutPanel1.Controls.Add(this.textBoxWidth, 1, 0);
            this.pTransTableLayoutPanel1.Controls.Add(this.lblHeightUnits, 2, 1);
            this.pTransTableLayoutPanel1.Controls.Add(this.lblWidthUnits, 2, 0);
            this.pTransTableLayoutPanel1.Controls.Add(this.lblDepthUnits, 2, 2);
            this.pTransTableLayoutPanel1.Controls.Add(this.lblExposureTimeUnits, 2, 3);
            this.pTransTableLayoutPanel1.Location = new System.Drawing.Point(433, 26);
            this.pTransTableLayoutPanel1.Name = "pTransTableLayoutPanel1";
            this.pTransTableLayoutPanel1.RowCount = 4;
            this.pTransTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pTransTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pTransTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pTransTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pTransTableLayoutPanel1.Size = new System.Drawing.Size(440, 215);
            this.pTransTableLayoutPanel1.TabIndex = 40;
            // 
            // labelWidth
            // 
            this.labelWidth._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            this.labelWidth.AutoSize = true;
            this.labelWidth.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWidth.Location = new System.Drawing.Point(3, 8);
            this.labelWidth.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(79, 28);
            this.labelWidth.TabIndex = 0;
            this.labelWidth.Text = "`Width";
            // 
            // textBoxExposure
            // 
            this.textBoxExposure.Location = new System.Drawing.Point(186, 162);
            this.textBoxExposure.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.textBoxExposure.Name = "textBoxExposure";
            this.textBoxExposure.Size = new System.Drawing.Size(100, 36);
            this.textBoxExposure.TabIndex = 39;
            // Placeholder, replaced by OpenCameraParametersStep before the panel is shown.
            this.textBoxExposure.Text = "999";
            this.textBoxExposure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxExposure.Click += new System.EventHandler(this.textBoxExposure_Click);
            // 
            // labelHeight
            // 
            this.labelHeight._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            this.labelHeight.AutoSize = true;
            this.labelHeight.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeight.Location = new System.Drawing.Point(3, 59);
            this.labelHeight.Margin = new System.Windows.Forms.Padding(3, 20, 3, 0);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(87, 28);
            this.labelHeight.TabIndex = 3;
            this.labelHeight.Text = "`Height";
            // 
            // textBoxDepth
            // 
            this.textBoxDepth.Enabled = false;
            this.textBoxDepth.Location = new System.Drawing.Point(186, 108);
            this.textBoxDepth.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.textBoxDepth.Name = "textBoxDepth";
            this.textBoxDepth.Size = new System.Drawing.Size(100, 36);
            this.textBoxDepth.TabIndex = 38;
            this.textBoxDepth.Text = "999";
            this.textBoxDepth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxDepth.Click += new System.EventHandler(this.textBoxDepth_Click);
            // 
            // labelDepth
            // 
            this.labelDepth._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            this.labelDepth.AutoSize = true;
            this.labelDepth.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDepth.Location = new System.Drawing.Point(3, 113);
            this.labelDepth.Margin = new System.Windows.Forms.Padding(3, 20, 3, 0);
            this.labelDepth.Name = "labelDepth";
            this.labelDepth.Size = new System.Drawing.Size(82, 28);
            this.labelDepth.TabIndex = 5;
            this.labelDepth.Text = "`Depth";
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.Enabled = false;
            this.textBoxHeight.Location = new System.Drawing.Point(186, 54);
            this.textBoxHeight.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new System.Drawing.Size(100, 36);
            this.textBoxHeight.TabIndex = 37;
            this.textBoxHeight.Text = "999";
            this.textBoxHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxHeight.Click += new System.EventHandler(this.textBoxHeight_Click);
            // 
            // labelExposure
            // 
            this.labelExposure._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            this.labelExposure.AutoSize = true;
            this.labelExposure.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExposure.Location = new System.Drawing.Point(3, 167);
            this.labelExposure.Margin = new System.Windows.Forms.Padding(3, 20, 3, 0);
            this.labelExposure.Name = "labelExposure";
            this.labelExposure.Size = new System.Drawing.Size(177, 28);
            this.labelExposure.TabIndex = 7;
            this.labelExposure.Text = "`Exposure Time";
            // 
            // textBoxWidth
            // 
            this.textBoxWidth.Enabled = false;
            this.textBoxWidth.Location = new System.Drawing.Point(186, 0);
            // The width row uses a zero top margin where the other rows use 15, which lines the
            // first box up with its caption's 8-pixel margin.
            this.textBoxWidth.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.textBoxWidth.Name = "textBoxWidth";
            this.textBoxWidth.Size = new System.Drawing.Size(100, 36);
            this.textBoxWidth.TabIndex = 36;
            this.textBoxWidth.Text = "999";
            this.textBoxWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxWidth.Click += new System.EventHandler(this.textBoxWidth_Click);
            // 
            // lblHeightUnits
            // 
            this.lblHeightUnits._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            this.lblHeightUnits.AutoSize = true;
            this.lblHeightUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeightUnits.Location = new System.Drawing.Point(292, 59);
            this.lblHeightUnits.Margin = new System.Windows.Forms.Padding(3, 20, 3, 0);
            this.lblHeightUnits.Name = "lblHeightUnits";
            this.lblHeightUnits.Size = new System.Drawing.Size(72, 28);
            this.lblHeightUnits.TabIndex = 40;
            // Placeholder, replaced by the localized "pixels" unit in ReSetText. The other unit
            // labels are replaced the same way.
            this.lblHeightUnits.Text = "pixels";
            // 
            // lblWidthUnits
            // 
            this.lblWidthUnits._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            this.lblWidthUnits.AutoSize = true;
            this.lblWidthUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWidthUnits.Location = new System.Drawing.Point(292, 8);
            this.lblWidthUnits.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.lblWidthUnits.Name = "lblWidthUnits";
            this.lblWidthUnits.Size = new System.Drawing.Size(72, 28);
            this.lblWidthUnits.TabIndex = 41;
            this.lblWidthUnits.Text = "pixels";
            // 
            // lblDepthUnits
            // 
            this.lblDepthUnits._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            this.lblDepthUnits.AutoSize = true;
            this.lblDepthUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepthUnits.Location = new System.Drawing.Point(292, 113);
            this.lblDepthUnits.Margin = new System.Windows.Forms.Padding(3, 20, 3, 0);
            this.lblDepthUnits.Name = "lblDepthUnits";
            this.lblDepthUnits.Size = new System.Drawing.Size(145, 28);
            this.lblDepthUnits.TabIndex = 42;
            this.lblDepthUnits.Text = "bits per pixel";
            // 
            // lblExposureTimeUnits
            // 
            this.lblExposureTimeUnits._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            this.lblExposureTimeUnits.AutoSize = true;
            this.lblExposureTimeUnits.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExposureTimeUnits.Location = new System.Drawing.Point(292, 167);
            this.lblExposureTimeUnits.Margin = new System.Windows.Forms.Padding(3, 20, 3, 0);
            this.lblExposureTimeUnits.Name = "lblExposureTimeUnits";
            this.lblExposureTimeUnits.Size = new System.Drawing.Size(37, 28);
            this.lblExposureTimeUnits.TabIndex = 43;
            // Replaced by the localized microseconds unit in ReSetText.
            this.lblExposureTimeUnits.Text = "us";
            // 
            // keypadControl1
            // 
            this.keypadControl1._BackColor = PopupDialogLib.PTransGroupBox.BackColors.Transparent;
            this.keypadControl1.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Transparent;
            this.keypadControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keypadControl1.BackgroundImage")));
            this.keypadControl1.ClearSelected = false;
            // Layout 1 is also set again in InitCameraParametersStep, so both places must agree if
            // it changes.
            this.keypadControl1.KeyLayout = 1;
            this.keypadControl1.Location = new System.Drawing.Point(433, 267);
            this.keypadControl1.Name = "keypadControl1";
            this.keypadControl1.Size = new System.Drawing.Size(316, 355);
            this.keypadControl1.TabIndex = 35;
            // Null until one of the parameter boxes is clicked. Until then, keypad presses have no
            // box to edit.
            this.keypadControl1.TargetControl = null;
            // 
            // helpBoxParameters1
            // 
            this.helpBoxParameters1.BackColor = System.Drawing.Color.White;
            this.helpBoxParameters1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpBoxParameters1.Location = new System.Drawing.Point(11, 15);
            this.helpBoxParameters1.Name = "helpBoxParameters1";
            this.helpBoxParameters1.Size = new System.Drawing.Size(378, 105);
            this.helpBoxParameters1.TabIndex = 32;
            this.helpBoxParameters1.Text = "`Click on a number and then use the key pad to edit the value.";
            this.helpBoxParameters1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelCameraName
            // 
            this.panelCameraName._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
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
            this.keyboardControl2._BackColor = PopupDialogLib.PTransGroupBox.BackColors.Transparent;
            this.keyboardControl2.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Transparent;
            this.keyboardControl2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyboardControl2.BackgroundImage")));
            this.keyboardControl2.KeyLayout = 0;
            // This position is overridden in the constructor right after InitializeComponent.
            this.keyboardControl2.Location = new System.Drawing.Point(42, 174);
            this.keyboardControl2.Name = "keyboardControl2";
            this.keyboardControl2.Size = new System.Drawing.Size(958, 411);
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
            this.panelSelectFocusDevice._BackgroundMode = PopupDialogLib.BackgroundMode.BackgroundImage;
            this.panelSelectFocusDevice.BackColor = System.Drawing.Color.White;
            // Only the focus panel and its buttons load a background image from resources. The
            // camera-device panel sets none.
            this.panelSelectFocusDevice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSelectFocusDevice.BackgroundImage")));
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
            this.panelSelectFocusDevice.Location = new System.Drawing.Point(400, 173);
            this.panelSelectFocusDevice.Name = "panelSelectFocusDevice";
            this.panelSelectFocusDevice.Size = new System.Drawing.Size(1043, 700);
            this.panelSelectFocusDevice.TabIndex = 63;
            // 
            // pTransHelpBoxSelectFocusDevice
            // 
            this.pTransHelpBoxSelectFocusDevice.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxSelectFocusDevice.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxSelectFocusDevice.Location = new System.Drawing.Point(18, 21);
            this.pTransHelpBoxSelectFocusDevice.Name = "pTransHelpBoxSelectFocusDevice";
            this.pTransHelpBoxSelectFocusDevice.Size = new System.Drawing.Size(378, 107);
            this.pTransHelpBoxSelectFocusDevice.TabIndex = 67;
            // Placeholder, overwritten by OpenSelectFocusDeviceStep with the localized prompt and
            // the camera name.
            this.pTransHelpBoxSelectFocusDevice.Text = "`Click on a focus device to select it.  If there is only one available, it will a" +
    "lready be selected.";
            this.pTransHelpBoxSelectFocusDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransDeviceFocus8
            // 
            this.pTransDeviceFocus8.Address = "";
            this.pTransDeviceFocus8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus8.BackgroundImage")));
            this.pTransDeviceFocus8.DeviceName = null;
            // Focus buttons use the stepper-controller device type, which matches the filter in
            // OpenSelectFocusDeviceStep.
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
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1843, 1047);
            // All five step panels are children of the form itself. Only one of them is meant to
            // be visible per step, which the wizard base is relied on to switch.
            this.Controls.Add(this.panelCameraParameters);
            this.Controls.Add(this.panelSelectFocusDevice);
            this.Controls.Add(this.panelSelectCameraDevice);
            this.Controls.Add(this.panelCameraName);
            this.Controls.Add(this.panelFinish);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FormCameraWizard";
            this.Text = "`FormCameraWizard";
            // SetChildIndex(x, 0) brings x to the front, so each call pushes the previous one
            // back. The OK and Cancel buttons are set last and end up above every step panel.
            this.Controls.SetChildIndex(this.panelFinish, 0);
            this.Controls.SetChildIndex(this.panelCameraName, 0);
            this.Controls.SetChildIndex(this.panelSelectCameraDevice, 0);
            this.Controls.SetChildIndex(this.panelSelectFocusDevice, 0);
            this.Controls.SetChildIndex(this.panelCameraParameters, 0);
            this.Controls.SetChildIndex(this.transButtonOK, 0);
            this.Controls.SetChildIndex(this.transButtonCancel, 0);
            // Resumes layout in the reverse nesting order of the suspends. PerformLayout runs only
            // on the containers holding auto-sized children.
            this.panelSelectCameraDevice.ResumeLayout(false);
            this.panelFinish.ResumeLayout(false);
            this.panelFinish.PerformLayout();
            this.panelCameraParameters.ResumeLayout(false);
            this.panelCameraParameters.PerformLayout();
            this.pTransTableLayoutPanel1.ResumeLayout(false);
            this.pTransTableLayoutPanel1.PerformLayout();
            this.panelCameraName.ResumeLayout(false);
            this.panelCameraName.PerformLayout();
            this.panelSelectFocusDevice.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion


		// initialize with lane, inspect, sensor indices
		public FormCameraWizard(int Lane, int Inspect, int Sensor)
			: base(DisplayMode.NoCaption_NoClientBorder)
		{
			// The three indices are stored before anything else because the device step later
			// compares every configured sensor's position against them.
			m_LaneNumber = Lane;
			m_InspectNumber = Inspect;
			m_SensorNumber = Sensor;
			// Indexes straight into the global configuration. An out-of-range lane, inspect or
			// sensor index throws here, before any control exists.
			m_CameraConfig = DiscoveryConfiguration.LaneConfiguration[Lane].InspectionModuleConfiguration[Inspect].SensorConfiguration[Sensor];

			// Must run before SetText and the Init methods, which all touch controls created here.
			InitializeComponent();

			// Moves the keyboard from its designer position of (42, 174) to (10, 200).
			keyboardControl2.Location = new System.Drawing.Point(10, 200);

			// Needs m_CameraConfig already set, because ReSetText puts the camera name into the
			// wizard title.
			SetText();

			// The Init methods only bind controls and build the slot arrays. No configuration
			// values are read until a step is opened.
			InitCameraNameStep();
    		InitSelectCameraDeviceStep();
			InitSelectFocusDeviceStep();
			InitCameraParametersStep();
			InitFinishStep();

			// A separate, detached entry that receives the snapshot. Cancel copies it back into
			// m_CameraConfig.
			m_SaveConfig = new SensorDiscoveryConfiguration();

			// The snapshot is taken before any step opens. Opening a device step can already
			// change the live entry, for example by auto-selecting a single device.
			SaveCameraConfiguration();

            // Each AddStep appends a step in call order, so the name, camera, focus (if any),
            // parameters and finish panels become steps 0, 1, 2, 3, 4 or 0, 1, 2, 3.
            SetFunctionalArea(GetText("@Discovery"));
			AddStep(panelCameraName, GetText("@Camera Name"));
			AddStep(panelSelectCameraDevice, GetText("@Camera"));
			// Only gateway-based cameras get the focus step. Renumbering here keeps the step
			// fields in line with the extra AddStep that follows.
			if(m_CameraConfig.UseGateway)
			{
				SelectFocusDeviceStep = 2;
				CameraParametersStep = 3; 
				FinishStep = 4;
				AddStep(panelSelectFocusDevice, GetText("@Focus Device"));
			}
			else
			{
				// Without a gateway the focus panel is hidden and its step number stays -1, so
				// navigation never opens or closes it.
				panelSelectFocusDevice.Visible = false;
			}

			// With a gateway these calls produce steps 3 and 4. Without one they produce steps 2
			// and 3, matching the field defaults.
			AddStep(panelCameraParameters, GetText("@Parameters [CAMERA]"));
			AddStep(panelFinish, GetText("@Finished"));

			// Marks the upper bound for OnNext, so Next on the finish step does nothing.
			m_LastStepNumber = FinishStep;
			m_ConfigurationIsModified = false;

			// The first step is opened explicitly because no CloseStep or OpenStep pair runs on
			// construction. CurrentStep is then set to step 0 to match.
			OpenCameraNameStep();
			CurrentStep = CameraNameStep;
		}
		#region Messages

        /// <summary>
        /// Fills the key-to-text table with default localized strings, then applies them to the
        /// controls through ReSetText. The table is cleared first, so calling this again does not
        /// add the same keys twice.
        /// </summary>
        private void SetText()
		{
            m_text.Clear();
            // Keys carry a leading @ and match the GetText calls exactly. A key that is misspelled
            // in either place is not found in the table.
            m_text.Add("@Camera Configuration", Selmerix.Localization.Str.Camera_Configuration.Dflt);
            m_text.Add("@Camera", Selmerix.Localization.Str.Camera.Dflt);
            m_text.Add("@Camera Name", Selmerix.Localization.Str.Camera_Name.Dflt);
            m_text.Add("@Camera Wizard", Selmerix.Localization.Str.Camera_Wizard.Dflt);
            m_text.Add("@Select the device to use as this camera's focus device.", Selmerix.Localization.Str.Select_the_device_to_use_as_this_camera_s_focus_device_.Dflt);
            m_text.Add("@To change a value, first click the value then use the key pad. Values that are grayed out can't be changed.", Selmerix.Localization.Str.To_change_a_value_first_click_the_value_then_use_the_key_pad_Values_that_are_grayed_out_can_t_be_changed_.Dflt);
            m_text.Add("@Select the device to use as this camera.", Selmerix.Localization.Str.Select_the_device_to_use_as_this_camera_.Dflt);
            // Width, height and depth use the image-resolution variants of their strings rather
            // than the default ones.
            m_text.Add("@Depth", Selmerix.Localization.Str.Depth.ImageResolution);
            m_text.Add("@Discovery", Selmerix.Localization.Str.Discovery.Dflt);
            m_text.Add("@Rename the camera.", Selmerix.Localization.Str.Rename_the_camera_.Dflt);
            m_text.Add("@Exposure Time", Selmerix.Localization.Str.Exposure_Time.Dflt);
            m_text.Add("@Finished", Selmerix.Localization.Str.Finished.Dflt);
            m_text.Add("@Focus Device", Selmerix.Localization.Str.Focus_Device.Dflt);
            m_text.Add("@Height", Selmerix.Localization.Str.Height.ImageResolution);
            m_text.Add("@Parameters [CAMERA]", Selmerix.Localization.Str.Parameters.Camera);
            m_text.Add("@Width", Selmerix.Localization.Str.Width.ImageResolution);
            m_text.Add("@pixels", Selmerix.Localization.Str.pixels.Unit);
            m_text.Add("@bits per pixel", Selmerix.Localization.Str.bits_per_pixel.Dflt);
            // The key contains the micro sign, and lblExposureTimeUnits requests the same
            // character in ReSetText.
            m_text.Add("@µs", Selmerix.Localization.Str.us.Dflt);
            // Applies the freshly loaded table to the controls and the wizard title.
            ReSetText();
		}

        
        // This function fills out any dynamic text based on the configuration.
        // It should be called when static text is initialized.
        private void ReSetText()
		{
            // The title is rebuilt as "<Camera Configuration> (<name>)". CloseCameraNameStep
            // repeats the same expression after a rename.
            SetWizardName(GetText("@Camera Configuration") + " (" + (string)(Selmerix.Localization.Name)m_CameraConfig.Name + ")");

			// Sets the form caption, which is separate from the wizard name shown in the title
			// above.
			Text = GetText("@Camera Wizard");
			helpBoxCameraName1.Text = GetText("@Rename the camera.");
			helpBoxParameters1.Text = GetText("@To change a value, first click the value then use the key pad. Values that are grayed out can't be changed.");
			labelExposure.Text = GetText("@Exposure Time");
			labelWidth.Text = GetText("@Width");
			labelHeight.Text = GetText("@Height");
			labelDepth.Text = GetText("@Depth");
			helpBoxFinish1.Text = GetText("@Finished");
			pTransLabelFinished.Text = GetText("@Finished");
            lblWidthUnits.Text = GetText("@pixels");
            lblHeightUnits.Text = GetText("@pixels");
            lblDepthUnits.Text = GetText("@bits per pixel");
            lblExposureTimeUnits.Text = GetText("@µs");
        }

        /// <summary>
        /// Gets a message from the string table
        /// </summary>
        /// <param name="sKeyFormat"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
        {
            // Delegates to the string table. The args are extra values the table can use in the
            // text found for the key.
            return m_text.GetText(sKeyFormat, args);
        }

		#endregion Messages

        #region event handling

		/// <summary>
		/// Restores the snapshot and cancels. When the dirty flag is set, the user is asked first,
		/// and any answer other than Yes or OK leaves the wizard open with its edits intact.
		/// </summary>
		protected override void OnCancel(Object sender, EventArgs e)
		{
			if(m_ConfigurationIsModified)
			{
				DialogResult Response = PMessageBox.DiscardChanges();
				if(Response == DialogResult.Yes || Response == DialogResult.OK)
				{
					// Restore runs before the base cancel, so the global configuration is back to
					// its starting values by the time the wizard closes.
					RestoreCameraConfiguration();
					base.OnCancel(sender, e);
				}
			}
			else
			{
				// With no recorded changes, the snapshot is still copied back. This undoes live
				// edits such as a device auto-selected when a step opened.
				RestoreCameraConfiguration();
				base.OnCancel(sender, e);
			}
		}
		/// <summary>
		/// Commits the visible step first. Otherwise a name typed on the name step, or values typed
		/// on the parameters step, would never reach the live entry.
		/// </summary>
		protected override void OnOK(Object sender, EventArgs e)
		{
			CloseStep(CurrentStep);

			// Runs when the camera MAC differs from the snapshot. For example, if this sensor had
			// address A and the user picked B, then A returns to the unassigned pool and B leaves
			// it.
			if(m_CameraConfig.MACAddress.Compare(m_SaveConfig.MACAddress) == false)
			{
				// there was a change to the MAC Address
				DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.MACAddress);
				// The add happens before the remove, which matters only if the pool treats the two
				// addresses as equal.
				DiscoveryConfiguration.RemoveUnassignedDevice(m_CameraConfig.MACAddress);
			}

			// Runs after the MAC bookkeeping, so the base OK sees the configuration in its final
			// state.
			base.OnOK(sender, e);
		}
		/// <summary>
		/// Advances one step. The current step is closed first so its edits reach m_CameraConfig,
		/// and the next Open then reads them. For example, the width chosen on the camera step
		/// appears in the parameters step.
		/// </summary>
		protected override void OnNext()
		{
			// Next on the last step is ignored. Steps are numbered contiguously from 0, so
			// CurrentStep + 1 is always an existing step here.
			if(CurrentStep != m_LastStepNumber)
			{
				CloseStep(CurrentStep);
				OpenStep(CurrentStep + 1);
				CurrentStep++;
			}
		}
		/// <summary>
		/// Moves back one step with the same close-then-open order as OnNext. Back on step 0 is
		/// ignored.
		/// </summary>
		protected override void OnBack()
		{
			if(CurrentStep != 0)
			{
				CloseStep(CurrentStep);
				OpenStep(CurrentStep - 1);
				CurrentStep--;
			}
		}
		/// <summary>
		/// Jumps straight to a chosen step. Selecting the current step closes and reopens it, which
		/// commits its edits and then reloads the panel from the entry.
		/// </summary>
		protected override void OnStepSelected(int iStep)
		{
			// No range check is made here. A number that matches none of the step fields opens
			// nothing, but CurrentStep still takes that number.
			CloseStep(CurrentStep);
			OpenStep(iStep);
			CurrentStep = iStep;
		}


		/// <summary>
		/// Dispatches by comparing against the step fields rather than fixed constants, because the
		/// focus step's presence shifts the later numbers.
		/// </summary>
		private void OpenStep(int StepNumber)
		{
			if(StepNumber == CameraNameStep)
			{
				OpenCameraNameStep();
			}
			else if(StepNumber == SelectCameraDeviceStep)
			{
				OpenSelectCameraDeviceStep();
			}
			else if(StepNumber == SelectFocusDeviceStep)
			{
				OpenSelectFocusDeviceStep();
			}
			else if(StepNumber == CameraParametersStep)
			{
				OpenCameraParametersStep();
			}
			else if(StepNumber == FinishStep)
			{
				OpenFinishStep();
			}
		}
		/// <summary>
		/// Mirror of OpenStep. Each Close method writes its panel back into m_CameraConfig, and the
		/// device steps also clear the address when nothing is selected.
		/// </summary>
		private void CloseStep(int StepNumber)
		{
			if(StepNumber == CameraNameStep)
			{
				CloseCameraNameStep();
			}
			else if(StepNumber == SelectCameraDeviceStep)
			{
				CloseSelectCameraDeviceStep();
			}
			else if(StepNumber == SelectFocusDeviceStep)
			{
				CloseSelectFocusDeviceStep();
			}
			else if(StepNumber == CameraParametersStep)
			{
				CloseCameraParametersStep();
			}
			else if(StepNumber == FinishStep)
			{
				CloseFinishStep();
			}

		}

		/// <summary>
		/// Copies the eight editable fields into m_SaveConfig. MAC addresses go through the address
		/// objects' Copy method rather than by reference assignment. Any exception goes to the
		/// default handler, which decides whether to rethrow.
		/// </summary>
		private void SaveCameraConfiguration()
		{
			try{
			m_SaveConfig.Name = m_CameraConfig.Name;
			m_SaveConfig.SensorType = m_CameraConfig.SensorType;
			m_SaveConfig.MACAddress.Copy(m_CameraConfig.MACAddress);
			m_SaveConfig.Gateway_MACAddress.Copy(m_CameraConfig.Gateway_MACAddress);
			m_SaveConfig.Width = m_CameraConfig.Width;
			m_SaveConfig.Height = m_CameraConfig.Height;
			m_SaveConfig.Depth = m_CameraConfig.Depth;
			m_SaveConfig.Exposure = m_CameraConfig.Exposure;
            }
            catch (Exception ex)
            {
                // When the handler returns false, the exception is swallowed and the snapshot may
                // be only partly filled.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
		}
		/// <summary>
		/// Reverses SaveCameraConfiguration field by field, covering the same eight fields. Any
		/// field outside this list keeps whatever the wizard left in it.
		/// </summary>
		private void RestoreCameraConfiguration()
		{
			m_CameraConfig.Name = m_SaveConfig.Name;
			m_CameraConfig.SensorType = m_SaveConfig.SensorType;
			m_CameraConfig.MACAddress.Copy(m_SaveConfig.MACAddress);
			m_CameraConfig.Gateway_MACAddress.Copy(m_SaveConfig.Gateway_MACAddress);
			m_CameraConfig.Width = m_SaveConfig.Width;
			m_CameraConfig.Height = m_SaveConfig.Height;
			m_CameraConfig.Depth = m_SaveConfig.Depth;
			m_CameraConfig.Exposure = m_SaveConfig.Exposure;
		}
		/// <summary>
		/// Binds the on-screen keyboard to the name box once. Its key presses then edit the name
		/// without any further wiring.
		/// </summary>
		private void InitCameraNameStep()
		{
			keyboardControl2.TargetControl = textBoxCameraName;	// connect keyboard to its target (sneaky)
			keyboardControl2.BackGroundColor = PTransGroupBox.BackColors.White;
		}
		/// <summary>
		/// Loads the live name into the box each time the step opens, so edits discarded elsewhere
		/// are not shown again.
		/// </summary>
		private void OpenCameraNameStep()
		{
			textBoxCameraName.Text = m_CameraConfig.Name;
		}
		/// <summary>
		/// Commits the typed name, refreshes the wizard title with it, and notifies listeners so
		/// they can show the new name.
		/// </summary>
		private void CloseCameraNameStep()
		{
			m_CameraConfig.Name = textBoxCameraName.Text;
            // Uses the same title format as ReSetText, so after a rename the title shows the new
            // name.
            SetWizardName(GetText("@Camera Configuration") + " (" + (string)(Selmerix.Localization.Name)m_CameraConfig.Name + ")");
            if (UpdateTree != null)
				UpdateTree(this, new EventArgs());
		}

		/// <summary>
		/// Builds the slot array in button order 1..8 and sizes the slot-to-device map to match.
		/// Both have length 8, and every loop over the camera buttons relies on that.
		/// </summary>
		private void InitSelectCameraDeviceStep()
		{
			m_pTransDeviceCameraDevice = new PTransDevice [8] {pTransDeviceCameraDevice1, pTransDeviceCameraDevice2, pTransDeviceCameraDevice3, pTransDeviceCameraDevice4, pTransDeviceCameraDevice5, pTransDeviceCameraDevice6, pTransDeviceCameraDevice7, pTransDeviceCameraDevice8};
			for(int i=0;i<m_pTransDeviceCameraDevice.Length;i++)
			{
				// Replaces the designer font on every camera button with the shared project font.
				m_pTransDeviceCameraDevice[i].Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont14;
			}
			
			m_CameraDeviceIndex = new int[8];
		}
		/// <summary>
		/// Rebuilds the camera button list from the current discovery results every time the step
		/// opens. Devices already assigned to another sensor position are dropped, and at most
		/// eight are shown.
		/// </summary>
		private void OpenSelectCameraDeviceStep()
		{
			// The count restarts at zero, so slots are refilled from the top on every open and
			// stale entries are hidden below.
			m_CameraDeviceCount = 0;
			// The help text is rebuilt on each open so it shows the camera's current name, which
			// the name step may just have changed.
			pTransHelpBoxSelectCameraDevice1.Text = GetText("@Select the device to use as this camera.") + " (" + (string)(Selmerix.Localization.Name)m_CameraConfig.Name + ")";
			for(int i=0;i<DiscoveredDevices.Count;i++)
			{
				// Only devices whose type counts as a camera become candidates. Focus controllers
				// and other types are skipped.
				if(IsCamera(DiscoveredDevices.Devices[i].DeviceType) == true)
				{
					// have a camera we haven't seen before...check to see if it's already used
					// on another lane
					bool bUsedElsewhere = false;
					// Scans every sensor in every module of every lane, including this lane, for a
					// sensor already holding this device's MAC address.
					if(DiscoveryConfiguration.NumberOfLanes > 0)
					{
						for(int j=0 ; j<DiscoveryConfiguration.NumberOfLanes ; j++)
						{
							if(DiscoveryConfiguration.LaneConfiguration[j].NumberOfInspectionModules > 0)
							{
								for(int k=0;k<DiscoveryConfiguration.LaneConfiguration[j].NumberOfInspectionModules;k++)
								{
									InspectionModuleDiscoveryConfiguration Cfg = DiscoveryConfiguration.LaneConfiguration[j].InspectionModuleConfiguration[k];
									if(Cfg.NumberOfSensors > 0)
									{
										for(int m=0;m<Cfg.NumberOfSensors;m++)
										{
											// A match at this sensor's own lane, module and sensor
											// position is allowed, so the camera already assigned
											// here stays selectable.
											if(DiscoveredDevices.Devices[i].MACAddress.Compare(Cfg.SensorConfiguration[m].MACAddress) == true)
											{
												// have a match (a new device has a zero MAC address so a zero'd 
												// new device won't count as being matched unless we're in the middle of a new sensor
												// configuration...scenario
												// - assign a new camera
												// - add a new sensor (same camera will match in the old location since new one
												// hasn't been assigned yet
												if(j != m_LaneNumber || k != m_InspectNumber || m != m_SensorNumber)
												{
													// there's a device match at a different location, so can't be used here
													bUsedElsewhere = true;
												}
											}
										}
									}
								}
							}
						}
					}
					// Devices past the eighth candidate are dropped without notice, because there
					// are only eight buttons.
					if(bUsedElsewhere == false && m_CameraDeviceCount < m_pTransDeviceCameraDevice.Length)
					{
						// The button shows the address as text and the device's discovered name.
						m_pTransDeviceCameraDevice[m_CameraDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
						m_pTransDeviceCameraDevice[m_CameraDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
						m_pTransDeviceCameraDevice[m_CameraDeviceCount].Visible = true;
						// Records which discovered device sits in this slot, so the press handlers
						// can read its address, type and size later.
						m_CameraDeviceIndex[m_CameraDeviceCount] = i;

						// paint it as if it's assigned
						m_pTransDeviceCameraDevice[m_CameraDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(m_CameraConfig.MACAddress);
						
						m_CameraDeviceCount++;
					}
				}
			}
			// Hides every unfilled slot, so buttons left over from a previous open with more
			// devices do not stay on screen.
			if(m_CameraDeviceCount < m_pTransDeviceCameraDevice.Length)
			{
				for(int i=m_CameraDeviceCount;i<m_pTransDeviceCameraDevice.Length;i++)
				{
					m_pTransDeviceCameraDevice[i].Visible = false;
				}
			}

			// meta-convenience...if there's only one device available to select, select it
			if(m_CameraDeviceCount == 1)
			{
				// Checks whether the only candidate is already this sensor's camera before
				// overwriting the address. The result decides whether exposure and depth are
				// reset.
				bool bSameCamera = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].MACAddress.Compare(m_CameraConfig.MACAddress);
				// The lone candidate is assigned as soon as the step opens, so this changes the
				// live entry even if the user just passes through.
				m_CameraConfig.MACAddress.Copy(DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].MACAddress);
				// A newly assigned camera gets exposure 250 and depth 1. Reopening the step with
				// the same camera keeps the user's values.
				if(bSameCamera == false)
				{
					m_CameraConfig.Exposure = 250;
					m_CameraConfig.Depth = 1;
				}
				// Type, width and height always follow the discovered device, even when it is the
				// same camera.
				m_CameraConfig.SensorType= DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].DeviceType;
				m_CameraConfig.Width = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].SensorWidth;
				m_CameraConfig.Height = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].SensorHeight;
				// Only slot 0 can be filled when the count is 1, so pressing it marks the
				// auto-selection.
				m_pTransDeviceCameraDevice[0].IsPressed = true;
			}
			// Arranges the button array after visibility has been settled for this open.
			DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceCameraDevice);
		}
		/// <summary>
		/// Leaves the address as set by the press handlers when a visible button is pressed. If
		/// none is pressed, it clears the camera MAC so the sensor ends up unassigned.
		/// </summary>
		private void CloseSelectCameraDeviceStep()
		{
			bool bHasSelectedDevice = false;
			// Hidden slots are skipped even if their pressed flag is left over from an earlier
			// open.
			for(int i=0 ; i<8 ; i++)
			{
				if(m_pTransDeviceCameraDevice[i].Visible == true &&
					m_pTransDeviceCameraDevice[i].IsPressed == true)
				{
					bHasSelectedDevice = true;
					break;
				}
			}
			if(bHasSelectedDevice == false)
			{
				m_CameraConfig.MACAddress.Clear();
			}
			
			// Notifies listeners after the address may have changed or been cleared.
			if(UpdateTree != null)
				UpdateTree(this, new EventArgs());
		}


		#region Device Selection Buttons
		
		// MAC ADDRESS 1
		private void pTransDeviceCameraDevice1_ButtonPressed(object sender, EventArgs e)
		{
			// Slot 1 maps to index 0. The eight handlers below differ only in the index they pass.
			pTransDeviceCameraDevice_ButtonPressed(0);
		}
		// MAC ADDRESS 2
		private void pTransDeviceCameraDevice2_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_ButtonPressed(1);
		}
		// MAC ADDRESS 3
		private void pTransDeviceCameraDevice3_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_ButtonPressed(2);
		}
		// MAC ADDRESS 4
		private void pTransDeviceCameraDevice4_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_ButtonPressed(3);
		}
		// MAC ADDRESS 5
		private void pTransDeviceCameraDevice5_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_ButtonPressed(4);
		}
		// MAC ADDRESS 6
		private void pTransDeviceCameraDevice6_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_ButtonPressed(5);
		}
		// MAC ADDRESS 7
		private void pTransDeviceCameraDevice7_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_ButtonPressed(6);
		}
		// MAC ADDRESS 8
		private void pTransDeviceCameraDevice8_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_ButtonPressed(7);
		}

		/// <summary>
		/// Assigns the device behind the pressed slot to this camera, then releases every other
		/// slot so at most one button stays pressed. The pressed slot's own state is left as the
		/// button set it.
		/// </summary>
		private void pTransDeviceCameraDevice_ButtonPressed(int Index)
		{
			{
				// Reads the device through the slot-to-device map filled by the last open. A slot
				// pressed after the discovery list changed would still point at the old index.
				m_CameraConfig.MACAddress.Copy(DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].MACAddress);
				// Unlike the auto-select path, a manual press always resets exposure to 250 and
				// depth to 1, even when the same camera is pressed again.
				m_CameraConfig.Exposure = 250;
				m_CameraConfig.Depth = 1;
				m_CameraConfig.SensorType= DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].DeviceType;
				m_CameraConfig.Width = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].SensorWidth;
				m_CameraConfig.Height = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].SensorHeight;
			}
			// need to clear all the others out
			for(int i=0;i<m_pTransDeviceCameraDevice.Length;i++)
			{
				// The loop covers all eight slots, hidden ones included, so no stale pressed flag
				// survives.
				if(i != Index)
				{
					m_pTransDeviceCameraDevice[i].IsPressed = false;
				}
			}
		}
		#endregion Device Selection Buttons

		#region Double Click Device Selector
		
		/// <summary>
		/// Slot 1 maps to index 0. The eight double-click handlers below differ only in the index
		/// they pass.
		/// </summary>
		private void pTransDeviceCameraDevice1_DoubleClick(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_DoubleClick(0);
		}
		private void pTransDeviceCameraDevice2_DoubleClick(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_DoubleClick(1);
		}
		private void pTransDeviceCameraDevice3_DoubleClick(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_DoubleClick(2);
		}
		private void pTransDeviceCameraDevice4_DoubleClick(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_DoubleClick(3);
		}
		private void pTransDeviceCameraDevice5_DoubleClick(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_DoubleClick(4);
		}
		private void pTransDeviceCameraDevice6_DoubleClick(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_DoubleClick(5);
		}
		private void pTransDeviceCameraDevice7_DoubleClick(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_DoubleClick(6);
		}
		private void pTransDeviceCameraDevice8_DoubleClick(object sender, EventArgs e)
		{
			pTransDeviceCameraDevice_DoubleClick(7);
		}
		/// <summary>
		/// Makes the same assignment as a single press, with exposure 250 and depth 1, marks the
		/// slot pressed and advances. OnNext then closes this step, which sees the pressed slot and
		/// keeps the address.
		/// </summary>
		private void pTransDeviceCameraDevice_DoubleClick(int Index)
		{
			m_CameraConfig.MACAddress.Copy(DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].MACAddress);
			m_CameraConfig.Exposure = 250;
			m_CameraConfig.Depth = 1;
			m_CameraConfig.SensorType= DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].DeviceType;
			m_CameraConfig.Width = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].SensorWidth;
			m_CameraConfig.Height = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].SensorHeight;
			m_pTransDeviceCameraDevice[Index].IsPressed = true;
			// On the last step OnNext does nothing, but this step is never the last, so the wizard
			// always moves on here.
			OnNext();
		}
		#endregion Double Click
		
		/// <summary>
		/// The focus-step counterpart of InitSelectCameraDeviceStep. It fixes eight slots in button
		/// order and a matching slot-to-device map.
		/// </summary>
		private void InitSelectFocusDeviceStep()
		{
			m_pTransDeviceFocus = new PTransDevice [8] {pTransDeviceFocus1, pTransDeviceFocus2, pTransDeviceFocus3, pTransDeviceFocus4, pTransDeviceFocus5, pTransDeviceFocus6, pTransDeviceFocus7, pTransDeviceFocus8};
			for(int i=0;i<m_pTransDeviceFocus.Length;i++)
			{
				m_pTransDeviceFocus[i].Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont14;
			}
			m_FocusDeviceIndex = new int[8];
		}
		/// <summary>
		/// Lists discovered stepper controllers as focus-device candidates and marks the one
		/// matching the current gateway address. A controller is dropped when a sensor on another
		/// lane already uses it as its gateway.
		/// </summary>
		private void OpenSelectFocusDeviceStep()
		{
			m_FocusDeviceCount = 0;

			// The conversion result is reused for the help text on the next line.
			Selmerix.Localization.Name camName = (Selmerix.Localization.Name)m_CameraConfig.Name;

			pTransHelpBoxSelectFocusDevice.Text = GetText("@Select the device to use as this camera's focus device.") + " (" + (string)camName + ")";
			for(int i=0;i<DiscoveredDevices.Count;i++)
			{
				// Only stepper controllers qualify. No other device type can become a focus
				// device.
				if(DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.StepperController)
				{
					{
						// if a sensor on another lane has it as its gateway,
						// it's treated as already used elsewhere
						bool bUsedElsewhere = false;
						if(DiscoveryConfiguration.NumberOfLanes > 0)
						{
							for(int j=0 ; j<DiscoveryConfiguration.NumberOfLanes ; j++)
							{
								// Only other lanes are scanned. Sensors on this lane, in any
								// module, are not checked, so a controller shared within the lane
								// stays selectable.
								if(j != m_LaneNumber)
								{
									if(DiscoveryConfiguration.LaneConfiguration[j].NumberOfInspectionModules > 0)
									{
										for(int k=0;k<DiscoveryConfiguration.LaneConfiguration[j].NumberOfInspectionModules;k++)
										{
											if(j != m_LaneNumber || k != m_InspectNumber)
											{
												InspectionModuleDiscoveryConfiguration Cfg = DiscoveryConfiguration.LaneConfiguration[j].InspectionModuleConfiguration[k];
												for(int m=0;m<Cfg.NumberOfSensors;m++)
												{
													// The comparison is against each sensor's gateway
													// address, not its camera address.
													if(DiscoveredDevices.Devices[i].MACAddress.Compare(Cfg.SensorConfiguration[m].Gateway_MACAddress) == true)
													{
														bUsedElsewhere = true;
													}
												}
											}
										}
									}
								}
							}
						}
						// As in the camera step, candidates past the eighth are not shown.
						if(bUsedElsewhere == false && m_FocusDeviceCount < m_pTransDeviceFocus.Length)
						{
							m_pTransDeviceFocus[m_FocusDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
							m_pTransDeviceFocus[m_FocusDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
							m_pTransDeviceFocus[m_FocusDeviceCount].Visible = true;
							m_FocusDeviceIndex[m_FocusDeviceCount] = i;

							// paint it as if it's assigned
							m_pTransDeviceFocus[m_FocusDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(m_CameraConfig.Gateway_MACAddress);
						
							m_FocusDeviceCount++;
						}
					}
				}
			}
			// Hides the unfilled focus slots. The literal 8 equals the array length set in
			// InitSelectFocusDeviceStep.
			if(m_FocusDeviceCount < 8)
			{
				for(int i=m_FocusDeviceCount;i<8;i++)
				{
					m_pTransDeviceFocus[i].Visible = false;
				}
			}
			// meta-convenience...if there's only one device available to select, select it
			if(m_FocusDeviceCount == 1)
			{
				// A single candidate becomes this camera's gateway as soon as the step opens. No
				// other field is changed.
				m_CameraConfig.Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_FocusDeviceIndex[0]].MACAddress);
				m_pTransDeviceFocus[0].IsPressed = true;
			}
			// Arranges the focus buttons after visibility has been settled.
			DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceFocus);
		}
		/// <summary>
		/// Clears the gateway address when no visible focus button is pressed, then notifies
		/// listeners.
		/// </summary>
		private void CloseSelectFocusDeviceStep()
		{
			bool bHasSelectedDevice = false;
			for(int i=0 ; i<8 ; i++)
			{
				if(m_pTransDeviceFocus[i].Visible == true &&
					m_pTransDeviceFocus[i].IsPressed == true)
				{
					bHasSelectedDevice = true;
					break;
				}
			}
			if(bHasSelectedDevice == false)
			{
				m_CameraConfig.Gateway_MACAddress.Clear();
			}
			if(UpdateTree != null)
				UpdateTree(this, new EventArgs());
		}


		/// <summary>
		/// Slot 1 maps to index 0. Each handler forwards its zero-based slot.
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
		/// Sets the gateway to the device behind the pressed slot and releases every other slot, so
		/// at most one focus device stays selected.
		/// </summary>
		private void pTransDeviceFocus_ButtonPressed(int Index)
		{
			{
				// Only the gateway address changes. Exposure, depth and size are left alone,
				// unlike the camera press.
				m_CameraConfig.Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_FocusDeviceIndex[Index]].MACAddress);
			}
			// need to clear all the others out
			for(int i=0;i<m_pTransDeviceFocus.Length;i++)
			{
				if(i != Index)
				{
					m_pTransDeviceFocus[i].IsPressed = false;
				}
			}
		}

		/// <summary>
		/// Slot 1 maps to index 0. Each handler forwards its zero-based slot.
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
		/// Selects the slot, sets the gateway and moves to the parameters step in one action.
		/// </summary>
		private void pTransDeviceFocus_DoubleClick(int Index)
		{
			m_pTransDeviceFocus[Index].IsPressed = true;
			m_CameraConfig.Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_FocusDeviceIndex[Index]].MACAddress);
			// OnNext closes the focus step first, which keeps the address because this slot is now
			// pressed.
			OnNext();
		}

		/// <summary>
		/// Sets the keypad layout and background again at runtime. The layout value repeats the
		/// designer setting.
		/// </summary>
		private void InitCameraParametersStep()
		{
			keypadControl1.KeyLayout = 1;
			keypadControl1.BackGroundColor = PTransGroupBox.BackColors.White;
		}
		/// <summary>
		/// Shows the live values. Depth is displayed as entry value times 8 to match the "bits per
		/// pixel" unit, so a stored 1 shows as 8 and a stored 2 as 16.
		/// </summary>
		private void OpenCameraParametersStep()
		{
			textBoxWidth.Text = m_CameraConfig.Width.ToString();
			textBoxHeight.Text = m_CameraConfig.Height.ToString();
			textBoxDepth.Text = (m_CameraConfig.Depth * 8).ToString();
			textBoxExposure.Text = m_CameraConfig.Exposure.ToString();
		}
		/// <summary>
		/// Parses each box into the entry independently. A box that fails to parse, for example
		/// when it is empty or holds "abc", leaves its field unchanged while the remaining boxes
		/// are still read, unless the handler asks for a rethrow.
		/// </summary>
		private void CloseCameraParametersStep()
		{
			try
			{
				int iTemp = 0;
				// int.Parse throws on non-numeric text and on values outside the int range, and
				// both cases go to the catch below.
				iTemp = int.Parse(textBoxWidth.Text);
				m_CameraConfig.Width = iTemp;
			}
            catch (Exception ex)
            {
                // When the handler returns false the error is swallowed and Width keeps its
                // previous value.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
			
			try
			{
				int iTemp = 0;
				iTemp = int.Parse(textBoxHeight.Text);
				m_CameraConfig.Height = iTemp;
			}
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
			try
			{
				int iTemp = 0;
				iTemp = int.Parse(textBoxDepth.Text);
				// Integer division converts bits back to entry units: 16 gives 2, 12 gives 1, and
				// 4 gives 0.
				iTemp /= 8;
				// Clamps to at least 1, so a typed 0 or 4 is stored as 1 and shows as 8 on the
				// next open.
				if(iTemp < 1) iTemp = 1;
				m_CameraConfig.Depth = iTemp;
			}
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
			try
			{
				int iTemp = 0;
				// Exposure is stored exactly as typed, with no range check here.
				iTemp = int.Parse(textBoxExposure.Text);
				m_CameraConfig.Exposure = iTemp;
			}
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
		}



		/// <summary>
		/// Points the keypad at the width box. While the designer keeps the box disabled it
		/// receives no clicks, so this runs only once the box is enabled.
		/// </summary>
		private void textBoxWidth_Click(object sender, EventArgs e)
		{
			keypadControl1.TargetControl = textBoxWidth;
		}

		private void textBoxHeight_Click(object sender, EventArgs e)
		{
			keypadControl1.TargetControl = textBoxHeight;
		}

		private void textBoxDepth_Click(object sender, EventArgs e)
		{
			keypadControl1.TargetControl = textBoxDepth;
		}

		private void textBoxExposure_Click(object sender, EventArgs e)
		{
			keypadControl1.TargetControl = textBoxExposure;
		}



		/// <summary>
		/// The finish step has nothing to load or commit. These empty handlers keep OpenStep and
		/// CloseStep uniform.
		/// </summary>
		private void InitFinishStep()
		{
		}
		private void OpenFinishStep()
		{
		}
		private void CloseFinishStep()
		{
		}

        #endregion event handling


        #region Methods

        /// <summary>
        /// This function determines if the device can be addressed as a camera.  It is mainly used to
        /// see if a camera configuration has candidates for how to set it up.  
        /// </summary>
        /// <param name="DeviceType"></param>
        /// <returns></returns>
        private bool IsCamera(DeviceTypes DeviceType)
        {
            // Delegates to the shared helper, so the set of types offered on the camera step is
            // decided there.
            return DeviceTypesHelper.IsCamera(DeviceType);
        }
        #endregion Methods

    }
}
