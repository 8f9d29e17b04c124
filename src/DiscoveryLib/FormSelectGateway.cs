/*
 * Builds a popup that offers up to eight discovered stepper controllers not held elsewhere, and
 * writes the one the operator presses into the shared DiscoveryConfiguration. The chosen address
 * goes either into a lane's Gateway_MACAddress or into one sensor's Gateway_MACAddress. The
 * constructor does the main work: it fills the fixed buttons in discovery order, records which
 * DiscoveredDevices entry each button stands for, and marks the current assignment as pressed.
 * With exactly one candidate, the constructor assigns it at once. A later press returns the old
 * address to the unassigned pool, takes the new one out of it, copies it in and closes through
 * OnOK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Misc.GUI;
using Misc.Exceptions;
using Selmerix.Localization;

namespace DiscoveryLib {
    /// <summary>
    /// This dialog picks a stepper controller not used elsewhere. It becomes the servo gateway of a
    /// lane, or the focus device of one sensor.
    /// </summary>
    public class FormSelectGateway : PopupDialogLib.PopupDialogBase {
	#region Declarations
	// --------------------------------------------
	// Field variables
	// --------------------------------------------
		private readonly Selmerix.Localization.StrDict m_text = new StrDict();

		/// <summary>
		/// One entry per fixed button, in slot order; the constructor fills it once
		/// InitializeComponent has created the buttons.
		/// </summary>
		private PopupDialogLib.PTransDevice[] m_pTransDeviceFocus;
		/// <summary>
		/// Slot to DiscoveredDevices index. For example, if stepper controllers sit at discovered
		/// indices 1, 3 and 4 and index 3 is held elsewhere, this becomes {1, 4, ...} and slot 1
		/// stands for device 4.
		/// </summary>
		private int[]							m_FocusDeviceIndex;
		/// <summary>
		/// Number of filled slots, 0 to 8; entries of m_FocusDeviceIndex at or above it are unused.
		/// </summary>
		private int								m_FocusDeviceCount;
		/// <summary>
		/// Indexes LaneConfiguration directly in the constructor and in the press handler, so it
		/// must name an existing lane.
		/// </summary>
		private readonly int					m_LaneNumber;
		/// <summary>
		/// Inspection module and sensor indices; both are -1 when the dialog assigns the lane
		/// gateway.
		/// </summary>
		private readonly int					m_InspectNumber;
		private readonly int					m_SensorNumber;
		/// <summary>
		/// Set once in the constructor; every later read and write chooses between the lane field
		/// and the sensor field by this flag.
		/// </summary>
		private bool							m_bGatewayAtLane;
		#endregion

		#region Constructors
	// --------------------------------------------
	// Constructors
	// --------------------------------------------
		public FormSelectGateway(int Lane, int Inspect, int Sensor) {
			m_LaneNumber	 = Lane;
			m_InspectNumber	 = Inspect;
			m_SensorNumber	 = Sensor;
			try {
				// Both Inspect and Sensor at -1 means the choice is the lane's servo gateway. Any
				// other pair means it is a sensor's focus device.
				m_bGatewayAtLane = (Inspect == -1) && (Sensor == -1);
				// Creates the eight button controls, so it must run before they are gathered into
				// m_pTransDeviceFocus.
				InitializeComponent();
				// Fills m_text before the Title line below calls GetText. It also calls ReSetText,
				// which reads m_bGatewayAtLane, so the flag is set first.
				SetText();
				
				Name sensorName = (Name)"";
				// The sensor name is read only when all three indices are set. In lane mode it
				// stays empty and is not used in the title.
				if((m_LaneNumber != -1) && (m_InspectNumber != -1) && (m_SensorNumber != -1)) {
					// This chain has no range or null checks, so in sensor mode the three indices
					// must name an existing sensor.
					sensorName = (Name)DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber]
										  .SensorConfiguration[m_SensorNumber].Name;
				}

				// Title is set here, separately from the window Text that ReSetText sets from the
				// same keys.
				this.Title = m_bGatewayAtLane
					? GetText("@Assign Servo Gateway")
					: GetText("@Assign Focus Device") + TextHelper.Space + TextHelper.SurroundWith_Parens((string)sensorName);
				
				// The dialog has exactly eight fixed device buttons. Slot order here is the order
				// devices fill them.
				m_pTransDeviceFocus		 = new PopupDialogLib.PTransDevice[8] {pTransDeviceFocus1, pTransDeviceFocus2, pTransDeviceFocus3, pTransDeviceFocus4, pTransDeviceFocus5, pTransDeviceFocus6, pTransDeviceFocus7, pTransDeviceFocus8};
				// Every button gets the project font before any of them is filled.
				for(int i = 0; i < m_pTransDeviceFocus.Length; i++)
					m_pTransDeviceFocus[i].Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont14;
				// Sized to the eight slots, matching the button array.
				m_FocusDeviceIndex		 = new int[8];
				m_FocusDeviceCount		 = 0;
				// Only stepper controllers are offered.
				for(int discoLp = 0; discoLp < DiscoveredDevices.Count; discoLp++)
					if(DiscoveredDevices.Devices[discoLp].DeviceType == DeviceTypes.StepperController) {
						// see if this device is already in use somewhere else
						bool deviceInUse = false;
						// In sensor mode the current lane's gateway is never counted as in use, so
						// it can still be offered here.
						if(DiscoveryConfiguration.NumberOfLanes > 0) {
							// The scan checks every lane's gateway and every sensor's focus device
							// against this controller. In lane mode inspLp and sensLp are never
							// -1, so the focus devices of this lane's own sensors also count as in
							// use.
							for(int laneLp = 0; laneLp < DiscoveryConfiguration.NumberOfLanes; laneLp++) {
								// A lane's gateway counts as in use only when it belongs to
								// another lane. The current lane's own gateway stays in the list
								// so it can be shown pressed.
								if(laneLp != m_LaneNumber
									 && DiscoveredDevices.Devices[discoLp].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[laneLp].Gateway_MACAddress))
									deviceInUse = true;
								if(DiscoveryConfiguration.LaneConfiguration[laneLp].NumberOfInspectionModules > 0) {
									for(int inspLp = 0; inspLp < DiscoveryConfiguration.LaneConfiguration[laneLp].NumberOfInspectionModules; inspLp++) {
										InspectionModuleDiscoveryConfiguration iconfig													 = DiscoveryConfiguration.LaneConfiguration[laneLp]
											.InspectionModuleConfiguration[inspLp];
										if(iconfig.NumberOfSensors > 0)
											for(int sensLp = 0; sensLp < iconfig.NumberOfSensors; sensLp++)
												if(DiscoveredDevices.Devices[discoLp].MACAddress.Compare(iconfig.SensorConfiguration[sensLp].Gateway_MACAddress))
													if((laneLp != m_LaneNumber) || (inspLp != m_InspectNumber) || (sensLp != m_SensorNumber))
														deviceInUse = true;
									}
								}
							}
						}
						// Free controllers beyond the eighth get no slot and are not offered.
						if(!deviceInUse && m_FocusDeviceCount < m_pTransDeviceFocus.Length) {
							// we're using this one
							m_pTransDeviceFocus[m_FocusDeviceCount].Address																												 = DiscoveredDevices.Devices[discoLp].MACAddress.MACToString();
							m_pTransDeviceFocus[m_FocusDeviceCount].DeviceName																											 = DiscoveredDevices.Devices[discoLp].Name;
							m_pTransDeviceFocus[m_FocusDeviceCount].Visible																												 = true;
							// This maps the button slot back to the entry in DiscoveredDevices.
							// The press handler and the single-device assignment rely on it.
							m_FocusDeviceIndex[m_FocusDeviceCount]																														 = discoLp;
							// The device already assigned to this lane or sensor shows as pressed.
							if(m_bGatewayAtLane)
								m_pTransDeviceFocus[m_FocusDeviceCount].IsPressed																										 = DiscoveredDevices.Devices[discoLp].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].Gateway_MACAddress);
							else
								m_pTransDeviceFocus[m_FocusDeviceCount].IsPressed																										
								= DiscoveredDevices.Devices[discoLp].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[
									m_InspectNumber].SensorConfiguration[m_SensorNumber].Gateway_MACAddress);
							// Advances only for offered devices, so the filled slots stay
							// contiguous from 0.
							m_FocusDeviceCount++;
						}
					}
				// Slots with no device are hidden, so only the first m_FocusDeviceCount buttons
				// can be pressed.
				if(m_FocusDeviceCount < 8) {
					for(int k = m_FocusDeviceCount; k < 8; k++) {
						m_pTransDeviceFocus[k].Visible = false;
					}
				}
				// When only one device is free, it is written into the configuration while the
				// dialog is being built, before the operator sees it.
				if(m_FocusDeviceCount == 1) {
					// if only one device left, assign it
					MACAddress current = m_bGatewayAtLane ? DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].Gateway_MACAddress
						: DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Gateway_MACAddress;
					// The pool exchange runs only when the single device differs from the current
					// assignment. An unchanged assignment leaves the pool as it is.
					if(!DiscoveredDevices.Devices[m_FocusDeviceIndex[0]].MACAddress.Compare(current)) {
						// The old address returns to the pool before the Copy below overwrites it.
						DiscoveryConfiguration.AddUnassignedDevice(current);
						DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_FocusDeviceIndex[0]].MACAddress);
					}
					if(m_bGatewayAtLane)
						DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_FocusDeviceIndex[0]].MACAddress);
					else
						DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].
							Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_FocusDeviceIndex[0]].MACAddress);
					// A single free device always lands in slot 0.
					m_pTransDeviceFocus[0].IsPressed = true;
				}
				// Runs after every slot's Visible and IsPressed state is final.
				DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceFocus);
			}
			catch(Exception ex) {
				// Any failure while building the dialog is rethrown wrapped in
				// PropagatedException.
				throw new PropagatedException(ex);
			}
		}
		#endregion

		#region Event handlers
	// --------------------------------------------
	// Event handlers
	// --------------------------------------------
		protected override void OnLoad(System.EventArgs e) {
			// Screen placement waits for the base load, so it uses the dialog's final Width and
			// Height.
			base.OnLoad(e);
			DoLayout();
		}

		private void DoLayout() {
			LayoutHelper.PlaceOnScreen(this, this.Width, this.Height);       // center it
		}

		private void SetText() {
			// Clearing first means each call rebuilds the key table from the default strings.
			m_text.Clear();
			m_text.Add("@Assign Focus Device", Str.Assign_Focus_Device.Dflt);
			m_text.Add("@Assign Servo Gateway", Str.Assign_Servo_Gateway.Dflt);
			m_text.Add("@Select the device to use as this lane's servo gateway.", Str.Select_the_device_to_use_as_this_lane_s_servo_gateway_.Dflt);
			m_text.Add("@Select the device to use as this sensor's focus device.", Str.Select_the_device_to_use_as_this_sensor_s_focus_device_.Dflt);
			// Fallback shown in the title when the sensor's name cannot be read.
			m_text.Add("@No Name", Str.No_Name.DefaultName);
			// Set all localizable text items.
			ReSetText();
		}

		/// <summary>
		/// Lane mode needs no name. Sensor mode looks the sensor name up again, checking each
		/// level.
		/// </summary>
		private void ReSetText() {
			// Sets the localizable text of the dialog; called during creation.
			if(m_bGatewayAtLane) {
				this.Text = GetText("@Assign Servo Gateway");
				pTransHelpBoxSelectFocusDevice.Text = GetText("@Select the device to use as this lane's servo gateway.");
			}
			else {
				Name sensorName = (Name)GetText("@No Name");
				// Each index is checked against bounds and null, and the name falls back to "No
				// Name" when any level is missing.
				if((m_LaneNumber >= 0) && (m_LaneNumber < DiscoveryConfiguration.LaneConfiguration.Length)) {
					LaneDiscoveryConfiguration laneConfig = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber];
					if((laneConfig != null) && (m_InspectNumber >= 0) && (m_InspectNumber < laneConfig.InspectionModuleConfiguration.Length)) {
						InspectionModuleDiscoveryConfiguration inspModuleConfig = laneConfig.InspectionModuleConfiguration[m_InspectNumber];
						if((inspModuleConfig != null) && (m_SensorNumber >= 0) && (m_SensorNumber < inspModuleConfig.SensorConfiguration.Length)) {
							SensorDiscoveryConfiguration sensorConfig = inspModuleConfig.SensorConfiguration[m_SensorNumber];
							if((sensorConfig != null) && sensorConfig.Name != null)
								sensorName = (Name)sensorConfig.Name;
						}
					}
				}
				// Replaces the designer placeholder text with the localized title.
				this.Text = GetText("@Assign Focus Device") + TextHelper.Space + TextHelper.SurroundWith_Parens((string)sensorName);
				pTransHelpBoxSelectFocusDevice.Text = GetText("@Select the device to use as this sensor's focus device.");
			}
		}
		#endregion

		#region PTransDeviceFocus
		/// <summary>
		/// Looks up a key that SetText registered; args fill any placeholders in the format.
		/// </summary>
		private string GetText(string sKeyFormat, params ArgBase[] args) {
			return m_text.GetText(sKeyFormat, args);
		}

		/// <summary>
		/// Button N calls the shared handler with slot N-1.
		/// </summary>
		private void pTransDeviceFocus1_ButtonPressed(object sender, EventArgs e) { pTransDeviceFocus_ButtonPressed(0); }
		private void pTransDeviceFocus2_ButtonPressed(object sender, EventArgs e) { pTransDeviceFocus_ButtonPressed(1); }
		private void pTransDeviceFocus3_ButtonPressed(object sender, EventArgs e) { pTransDeviceFocus_ButtonPressed(2); }
		private void pTransDeviceFocus4_ButtonPressed(object sender, EventArgs e) { pTransDeviceFocus_ButtonPressed(3); }
		private void pTransDeviceFocus5_ButtonPressed(object sender, EventArgs e) { pTransDeviceFocus_ButtonPressed(4); }
		private void pTransDeviceFocus6_ButtonPressed(object sender, EventArgs e) { pTransDeviceFocus_ButtonPressed(5); }
		private void pTransDeviceFocus7_ButtonPressed(object sender, EventArgs e) { pTransDeviceFocus_ButtonPressed(6); }
		private void pTransDeviceFocus8_ButtonPressed(object sender, EventArgs e) { pTransDeviceFocus_ButtonPressed(7); }
		/// <summary>
		/// Index is a slot number 0 to 7. Only slots below m_FocusDeviceCount are visible and hold
		/// a mapped device.
		/// </summary>
		private void pTransDeviceFocus_ButtonPressed(int Index) {
			// Pressing the device that is already assigned skips the exchange and only closes the
			// dialog.
			if(m_bGatewayAtLane) {
				// update gateway at lane level
				if(!DiscoveredDevices.Devices[m_FocusDeviceIndex[Index]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].Gateway_MACAddress)) {
					// The previous gateway goes back to the unassigned pool, and the newly chosen
					// one leaves it, before the assignment is overwritten.
					DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].Gateway_MACAddress);
					DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_FocusDeviceIndex[Index]].MACAddress);
					DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_FocusDeviceIndex[Index]].MACAddress);
				}
			}
			else {
				// update gateway at sensor level
				if(!DiscoveredDevices.Devices[m_FocusDeviceIndex[Index]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[
					m_InspectNumber].SensorConfiguration[m_SensorNumber].Gateway_MACAddress)) {
					// The same pool exchange as the lane case, applied to the sensor's focus
					// device.
					DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].
						SensorConfiguration[m_SensorNumber].Gateway_MACAddress);
					DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_FocusDeviceIndex[Index]].MACAddress);
					DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].
						Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_FocusDeviceIndex[Index]].MACAddress);
				}
			}
			// Any press ends the dialog as if OK had been chosen, so a click is the selection.
			OnOK(this, new EventArgs());
		}
		#endregion

		#region Dispose method
	// --------------------------------------------
	// Dispose method
	// --------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
		// Disposes the designer container when there is one; the base class handles the rest.
		if( disposing ) {
			if (components != null) 
				components.Dispose();
		}
		base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Help text above the buttons; ReSetText sets it for the current mode.
		/// </summary>
		private PopupDialogLib.PTransHelpBox pTransHelpBoxSelectFocusDevice;
		private PopupDialogLib.PTransDevice pTransDeviceFocus8;
		private PopupDialogLib.PTransDevice pTransDeviceFocus7;
		private PopupDialogLib.PTransDevice pTransDeviceFocus6;
		private PopupDialogLib.PTransDevice pTransDeviceFocus5;
		private PopupDialogLib.PTransDevice pTransDeviceFocus4;
		private PopupDialogLib.PTransDevice pTransDeviceFocus3;
		private PopupDialogLib.PTransDevice pTransDeviceFocus2;
		/// <summary>
		/// The eight device buttons. InitializeComponent wires each one to the handler that passes
		/// its slot number.
		/// </summary>
		private PopupDialogLib.PTransDevice pTransDeviceFocus1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Designer layout: two columns of four buttons at x 50 and 348, in rows 88 pixels apart
		/// starting at y 233. The constructor then decides which buttons are shown. Texts that
		/// start with a backtick are placeholders that ReSetText replaces.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectGateway));
			this.pTransHelpBoxSelectFocusDevice = new PopupDialogLib.PTransHelpBox();
			this.pTransDeviceFocus8 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus7 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus6 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus5 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus4 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus3 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus2 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceFocus1 = new PopupDialogLib.PTransDevice();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(460, 594);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(560, 594);
			// 
			// buttonUndo
			// 
			this.buttonUndo.Location = new System.Drawing.Point(360, 594);
			// 
			// pTransHelpBoxSelectFocusDevice
			// 
			this.pTransHelpBoxSelectFocusDevice.BackColor = System.Drawing.Color.White;
			this.pTransHelpBoxSelectFocusDevice.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.pTransHelpBoxSelectFocusDevice.Location = new System.Drawing.Point(141, 87);
			this.pTransHelpBoxSelectFocusDevice.Name = "pTransHelpBoxSelectFocusDevice";
			this.pTransHelpBoxSelectFocusDevice.Size = new System.Drawing.Size(378, 107);
			this.pTransHelpBoxSelectFocusDevice.TabIndex = 76;
			this.pTransHelpBoxSelectFocusDevice.Text = "`Click on a focus device to select it.  If there is only one available, it will a" +
    "lready be selected.";
			this.pTransHelpBoxSelectFocusDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pTransDeviceFocus8
			// 
			this.pTransDeviceFocus8.Address = "";
			this.pTransDeviceFocus8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus8.BackgroundImage")));
			this.pTransDeviceFocus8.DeviceName = null;
			this.pTransDeviceFocus8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.MVPSensor;
			this.pTransDeviceFocus8.IsPressed = false;
			this.pTransDeviceFocus8.Location = new System.Drawing.Point(348, 497);
			this.pTransDeviceFocus8.Name = "pTransDeviceFocus8";
			this.pTransDeviceFocus8.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus8.TabIndex = 75;
			this.pTransDeviceFocus8.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus8_ButtonPressed);
			// 
			// pTransDeviceFocus7
			// 
			this.pTransDeviceFocus7.Address = "";
			this.pTransDeviceFocus7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus7.BackgroundImage")));
			this.pTransDeviceFocus7.DeviceName = null;
			this.pTransDeviceFocus7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.MVPSensor;
			this.pTransDeviceFocus7.IsPressed = false;
			this.pTransDeviceFocus7.Location = new System.Drawing.Point(348, 409);
			this.pTransDeviceFocus7.Name = "pTransDeviceFocus7";
			this.pTransDeviceFocus7.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus7.TabIndex = 74;
			this.pTransDeviceFocus7.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus7_ButtonPressed);
			// 
			// pTransDeviceFocus6
			// 
			this.pTransDeviceFocus6.Address = "";
			this.pTransDeviceFocus6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus6.BackgroundImage")));
			this.pTransDeviceFocus6.DeviceName = null;
			this.pTransDeviceFocus6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.MVPSensor;
			this.pTransDeviceFocus6.IsPressed = false;
			this.pTransDeviceFocus6.Location = new System.Drawing.Point(348, 321);
			this.pTransDeviceFocus6.Name = "pTransDeviceFocus6";
			this.pTransDeviceFocus6.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus6.TabIndex = 73;
			this.pTransDeviceFocus6.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus6_ButtonPressed);
			// 
			// pTransDeviceFocus5
			// 
			this.pTransDeviceFocus5.Address = "";
			this.pTransDeviceFocus5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus5.BackgroundImage")));
			this.pTransDeviceFocus5.DeviceName = null;
			this.pTransDeviceFocus5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.MVPSensor;
			this.pTransDeviceFocus5.IsPressed = false;
			this.pTransDeviceFocus5.Location = new System.Drawing.Point(348, 233);
			this.pTransDeviceFocus5.Name = "pTransDeviceFocus5";
			this.pTransDeviceFocus5.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus5.TabIndex = 72;
			this.pTransDeviceFocus5.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus5_ButtonPressed);
			// 
			// pTransDeviceFocus4
			// 
			this.pTransDeviceFocus4.Address = "";
			this.pTransDeviceFocus4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus4.BackgroundImage")));
			this.pTransDeviceFocus4.DeviceName = null;
			this.pTransDeviceFocus4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.MVPSensor;
			this.pTransDeviceFocus4.IsPressed = false;
			this.pTransDeviceFocus4.Location = new System.Drawing.Point(50, 497);
			this.pTransDeviceFocus4.Name = "pTransDeviceFocus4";
			this.pTransDeviceFocus4.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus4.TabIndex = 71;
			this.pTransDeviceFocus4.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus4_ButtonPressed);
			// 
			// pTransDeviceFocus3
			// 
			this.pTransDeviceFocus3.Address = "";
			this.pTransDeviceFocus3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus3.BackgroundImage")));
			this.pTransDeviceFocus3.DeviceName = null;
			this.pTransDeviceFocus3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.MVPSensor;
			this.pTransDeviceFocus3.IsPressed = false;
			this.pTransDeviceFocus3.Location = new System.Drawing.Point(50, 409);
			this.pTransDeviceFocus3.Name = "pTransDeviceFocus3";
			this.pTransDeviceFocus3.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus3.TabIndex = 70;
			this.pTransDeviceFocus3.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus3_ButtonPressed);
			// 
			// pTransDeviceFocus2
			// 
			this.pTransDeviceFocus2.Address = "";
			this.pTransDeviceFocus2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus2.BackgroundImage")));
			this.pTransDeviceFocus2.DeviceName = null;
			this.pTransDeviceFocus2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.MVPSensor;
			this.pTransDeviceFocus2.IsPressed = false;
			this.pTransDeviceFocus2.Location = new System.Drawing.Point(50, 321);
			this.pTransDeviceFocus2.Name = "pTransDeviceFocus2";
			this.pTransDeviceFocus2.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus2.TabIndex = 69;
			this.pTransDeviceFocus2.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus2_ButtonPressed);
			// 
			// pTransDeviceFocus1
			// 
			this.pTransDeviceFocus1.Address = "";
			this.pTransDeviceFocus1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceFocus1.BackgroundImage")));
			this.pTransDeviceFocus1.DeviceName = null;
			this.pTransDeviceFocus1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.MVPSensor;
			this.pTransDeviceFocus1.IsPressed = false;
			this.pTransDeviceFocus1.Location = new System.Drawing.Point(50, 233);
			this.pTransDeviceFocus1.Name = "pTransDeviceFocus1";
			this.pTransDeviceFocus1.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceFocus1.TabIndex = 68;
			this.pTransDeviceFocus1.ButtonPressed += new System.EventHandler(this.pTransDeviceFocus1_ButtonPressed);
			// 
			// FormSelectGateway
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(660, 694);
			this.Controls.Add(this.pTransHelpBoxSelectFocusDevice);
			this.Controls.Add(this.pTransDeviceFocus8);
			this.Controls.Add(this.pTransDeviceFocus7);
			this.Controls.Add(this.pTransDeviceFocus6);
			this.Controls.Add(this.pTransDeviceFocus5);
			this.Controls.Add(this.pTransDeviceFocus4);
			this.Controls.Add(this.pTransDeviceFocus3);
			this.Controls.Add(this.pTransDeviceFocus2);
			this.Controls.Add(this.pTransDeviceFocus1);
			this.EnableUndo = true;
			this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
			this.Name = "FormSelectGateway";
			this.Text = "`FormSelectGateway";
			this.Controls.SetChildIndex(this.buttonUndo, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus1, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus2, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus3, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus4, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus5, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus6, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus7, 0);
			this.Controls.SetChildIndex(this.pTransDeviceFocus8, 0);
			this.Controls.SetChildIndex(this.pTransHelpBoxSelectFocusDevice, 0);
			this.ResumeLayout(false);

		}
    }
}
