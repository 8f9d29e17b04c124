/*
 * Lists discovered devices of the BrinoRelController type whose MAC no other lane, inspection
 * module and sensor slot holds, on up to eight device buttons, and writes the chosen MAC into the
 * one slot given to the constructor. The constructor scans the shared DiscoveredDevices list
 * against the DiscoveryConfiguration tree, records which device sits behind each button, hides
 * unused buttons and lays out the rest. With exactly one candidate it assigns that device at once.
 * A press goes through a per-button handler to one shared routine, which moves the old MAC back to
 * the unassigned pool, copies in the new one and closes the dialog through OnOK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using PopupDialogLib;
using GUIElementsLib;
using Misc.GUI;
using Selmerix.Localization;

namespace DiscoveryLib
{
	/// <summary>
	/// Popup that lists discovered mass controllers not used by any other sensor slot and assigns
	/// the picked one to a single lane, inspection module and sensor slot.
	/// </summary>
	public class FormSelectBrinoRelController : PopupDialogLib.PopupDialogBase
	{
		/// <summary>
		/// The eight device buttons in forward order, so button position i is element i; the
		/// constructor fills them from position 0 upward.
		/// </summary>
		private PTransDevice[] m_pTransDeviceBrinoRelControllerDevice;
		/// <summary>
		/// Maps each button position to that device's index in DiscoveredDevices.Devices, so a
		/// press can reach the device behind it.
		/// </summary>
		private int[] m_BrinoRelControllerDeviceIndex;
		/// <summary>
		/// Number of buttons filled so far, which is also the position the next candidate takes.
		/// </summary>
		private int m_BrinoRelControllerDeviceCount;
		/// <summary>
		/// Fixed at construction, these three indexes pick the one slot whose name is shown in the
		/// title and whose MAC is read and overwritten.
		/// </summary>
		private readonly int m_LaneNumber;
		private readonly int m_InspectNumber;
		private readonly int m_SensorNumber;

		/// <summary>
		/// Holds the "@" text keys that SetText adds with their default strings; GetText reads them
		/// back.
		/// </summary>
		readonly StrDict m_text = new StrDict();


		/// <summary>
		/// Lane, Inspect and Sensor are zero-based indexes into DiscoveryConfiguration and must be
		/// in range, because the configuration is indexed with them without checks.
		/// </summary>
		public FormSelectBrinoRelController(int Lane, int Inspect, int Sensor)
		{
			m_LaneNumber = Lane;
			m_InspectNumber = Inspect;
			m_SensorNumber = Sensor;

			InitializeComponent();
			// Must come after the slot fields are set, because the title reads the sensor name
			// from the configuration at those indexes.
			SetText();

			// Set buttons.
			m_pTransDeviceBrinoRelControllerDevice = new PTransDevice[] { pTransDeviceBrinoRelControllerDevice1, pTransDeviceBrinoRelControllerDevice2, pTransDeviceBrinoRelControllerDevice3, pTransDeviceBrinoRelControllerDevice4, pTransDeviceBrinoRelControllerDevice5, pTransDeviceBrinoRelControllerDevice6, pTransDeviceBrinoRelControllerDevice7, pTransDeviceBrinoRelControllerDevice8 };
			// Every button gets the same font, whether or not it is filled later.
			for (int i = 0; i < m_pTransDeviceBrinoRelControllerDevice.Length; i++)
			{
				m_pTransDeviceBrinoRelControllerDevice[i].Font = ProjectFonts.SelmerixDefaultFont14;
			}

			// Find Sensors that are not already assigned.
			m_BrinoRelControllerDeviceIndex = new int[8];
			m_BrinoRelControllerDeviceCount = 0;
			// Candidates are taken in DiscoveredDevices order, so the first eight unassigned
			// matching devices get buttons and any later ones are left out.
			for (int i = 0; i < DiscoveredDevices.Count; i++)
			{
				if (IsBrinoRelController(DiscoveredDevices.Devices[i].DeviceType))
				{
					bool bAssigned = false;

					// If there are no lanes, no device counts as assigned, and every matching
					// device is a candidate until the eight buttons are full.
					if (DiscoveryConfiguration.NumberOfLanes > 0)
					{
						for (int iLane = 0; iLane < DiscoveryConfiguration.NumberOfLanes; iLane++)
						{
							if (DiscoveryConfiguration.LaneConfiguration[iLane].NumberOfInspectionModules > 0)
							{
								for (int iInspect = 0; iInspect < DiscoveryConfiguration.LaneConfiguration[iLane].NumberOfInspectionModules; iInspect++)
								{
									InspectionModuleDiscoveryConfiguration inspectionConfig = DiscoveryConfiguration.LaneConfiguration[iLane].InspectionModuleConfiguration[iInspect];
									if (inspectionConfig.NumberOfSensors > 0)
									{
										for (int iSensor = 0; iSensor < inspectionConfig.NumberOfSensors; iSensor++)
										{
											// A device counts as assigned if its MAC matches any
											// sensor slot in any lane and module. For example, a
											// device held by lane 1, module 0, sensor 2 is left
											// out when this dialog edits lane 0, module 0, sensor
											// 0.
											if (DiscoveredDevices.Devices[i].MACAddress.Compare(inspectionConfig.SensorConfiguration[iSensor].MACAddress))
											{
												// A match on this same slot does not count as
												// assigned, so the device already in this slot stays
												// in the list and can be shown pressed.
												if ((iLane != m_LaneNumber) || (iInspect != m_InspectNumber) || (iSensor != m_SensorNumber))
												{
													bAssigned = true;
												}
											}
										}
									}
								}
							}
						}
					}
					// The length check caps the list at eight buttons; a ninth unassigned device
					// is skipped, but the scan still runs to the end of the list.
					if (!bAssigned && (m_BrinoRelControllerDeviceCount < m_pTransDeviceBrinoRelControllerDevice.Length))
					{
						// The button shows the MAC as text plus the discovered name, and becomes
						// visible only here.
						m_pTransDeviceBrinoRelControllerDevice[m_BrinoRelControllerDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
						m_pTransDeviceBrinoRelControllerDevice[m_BrinoRelControllerDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
						m_pTransDeviceBrinoRelControllerDevice[m_BrinoRelControllerDeviceCount].Visible = true;
						m_BrinoRelControllerDeviceIndex[m_BrinoRelControllerDeviceCount] = i;
						// Marks the button whose MAC is the one this slot already holds.
						m_pTransDeviceBrinoRelControllerDevice[m_BrinoRelControllerDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress);
						m_BrinoRelControllerDeviceCount++;
					}
				}
			}

			// Set any buttons we did not use.
			if (m_BrinoRelControllerDeviceCount < m_pTransDeviceBrinoRelControllerDevice.Length)
			{
				// Unfilled buttons are hidden so the layout helper spaces only the listed devices.
				for (int i = m_BrinoRelControllerDeviceCount; i < m_pTransDeviceBrinoRelControllerDevice.Length; i++)
				{
					m_pTransDeviceBrinoRelControllerDevice[i].Visible = false;
				}
			}

			// If there is only 1 device, assigned it already.
			if (1 == m_BrinoRelControllerDeviceCount)
			{
				// This writes the slot's MAC as soon as the form is constructed, before the
				// operator presses anything.
				if (!DiscoveredDevices.Devices[m_BrinoRelControllerDeviceIndex[0]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress))
				{
					// The same swap as in the button handler: the slot's old MAC goes back to the
					// unassigned pool, and the new one is taken out of it.
					DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress);
					DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_BrinoRelControllerDeviceIndex[0]].MACAddress);
				}
				// The Copy runs whether or not the MACs differed; when they already match, it
				// rewrites the same value.
				DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress.Copy(DiscoveredDevices.Devices[m_BrinoRelControllerDeviceIndex[0]].MACAddress);
				// Button 0 is the only filled one here. The constructor does not close the dialog,
				// so it still opens with that button shown pressed.
				m_pTransDeviceBrinoRelControllerDevice[0].IsPressed = true;
			}

			// Space devices vertically. (For buttons that are visible.)
			DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceBrinoRelControllerDevice);
		}

		/// <summary>
		/// OnLoad override.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// The base call comes first, so the base dialog's load handling and the Load event run
			// before the form is placed.
			base.OnLoad(e);
			// Runs on load rather than in the constructor, once the form's final size is set.
			DoLayout();
		}

		private void DoLayout()
		{
			// Places the form using its current width and height.
			LayoutHelper.PlaceOnScreen(this, this.Width, this.Height);
		}

		private void SetText()
		{
			// Build string dictionary.
			m_text.Clear();

			// ReSetText passes these keys to GetText unchanged, so the key strings there must
			// match these exactly, including the leading "@".
			m_text.Add("@Select the device to use as this mass sensor.", Str.Select_the_device_to_use_as_this_mass_sensor_.Dflt);
			m_text.Add("@Assign Mass Sensor", Str.Assign_Mass_Sensor.Dflt);

			ReSetText();
		}

		private void ReSetText()
		{
			// Get name.
			var name = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Name;

			// Title.
			this.pTransHelpBoxSelectBrinoRelControllerDevice1.Text = GetText("@Select the device to use as this mass sensor.") + " (" + name + ")";
			// Sets both the dialog title and the window text to the same string.
			Title = Text = GetText("@Assign Mass Sensor") + " (" + name + ")";
		}

		/// <summary>
		/// Passes the key and any arguments on to m_text; the calls in this file pass no arguments.
		/// </summary>
		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}

		#region Momentary Pushbuttons.
		/// <summary>
		/// Each of the eight handlers passes its fixed button position to the shared routine: 0 for
		/// button 1 up to 7 for button 8. That position indexes m_BrinoRelControllerDeviceIndex, so
		/// only buttons the constructor filled and made visible lead to a valid device.
		/// </summary>
		private void pTransDeviceBrinoRelControllerDevice1_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceBrinoRelControllerDevice_ButtonPressed(0);
		}

		private void pTransDeviceBrinoRelControllerDevice2_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceBrinoRelControllerDevice_ButtonPressed(1);
		}

		private void pTransDeviceBrinoRelControllerDevice3_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceBrinoRelControllerDevice_ButtonPressed(2);
		}

		private void pTransDeviceBrinoRelControllerDevice4_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceBrinoRelControllerDevice_ButtonPressed(3);
		}

		private void pTransDeviceBrinoRelControllerDevice5_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceBrinoRelControllerDevice_ButtonPressed(4);
		}

		private void pTransDeviceBrinoRelControllerDevice6_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceBrinoRelControllerDevice_ButtonPressed(5);
		}

		private void pTransDeviceBrinoRelControllerDevice7_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceBrinoRelControllerDevice_ButtonPressed(6);
		}

		private void pTransDeviceBrinoRelControllerDevice8_ButtonPressed(object sender, EventArgs e)
		{
			pTransDeviceBrinoRelControllerDevice_ButtonPressed(7);
		}

		/// <summary>
		/// Index is the button position (0 to 7), not a device index. Pressing the device the slot
		/// already holds changes nothing and just closes the dialog.
		/// </summary>
		private void pTransDeviceBrinoRelControllerDevice_ButtonPressed(int Index)
		{
			// If the MAC address is not already assigned, move any that was assigned to unassigned list.
			if (!DiscoveredDevices.Devices[m_BrinoRelControllerDeviceIndex[Index]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress))
			{
				// The old MAC must go back to the pool before the Copy below overwrites it, or it
				// would be lost.
				DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress);
				// Delete from Unassigned Devices.
				DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_BrinoRelControllerDeviceIndex[Index]].MACAddress);
				// Copy writes into the slot's existing MAC object instead of replacing the
				// reference.
				DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress.Copy(DiscoveredDevices.Devices[m_BrinoRelControllerDeviceIndex[Index]].MACAddress);
			}
			// Close this menu. (Use to always press ok button.)
			OnOK(this, new EventArgs());
		}
		#endregion

		/// <summary>
		/// True only for the BrinoRelController value; the constructor uses it to skip every other
		/// discovered device type.
		/// </summary>
		private bool IsBrinoRelController(DeviceTypes DeviceType)
		{
			return (DeviceType == DeviceTypes.BrinoRelController);
		}

		protected override void Dispose(bool disposing)
		{
			// The component container is disposed only on an explicit dispose; the base dialog
			// then releases its own resources.
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the help box and eight device buttons in two columns of four, at x 33 and x 325,
		/// stepping 88 pixels down from y 196. It also moves the base dialog's Undo, OK and Cancel
		/// buttons to a row at y 562 and wires each button's ButtonPressed to its handler. The
		/// constructor later passes the buttons to DiscoveryLayoutHelpers.DoLayout, which spaces
		/// the visible ones.
		/// </summary>
		private void InitializeComponent()
		{
			this.pTransHelpBoxSelectBrinoRelControllerDevice1 = new PopupDialogLib.PTransHelpBox();
			this.pTransDeviceBrinoRelControllerDevice8 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceBrinoRelControllerDevice7 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceBrinoRelControllerDevice6 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceBrinoRelControllerDevice5 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceBrinoRelControllerDevice4 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceBrinoRelControllerDevice3 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceBrinoRelControllerDevice2 = new PopupDialogLib.PTransDevice();
			this.pTransDeviceBrinoRelControllerDevice1 = new PopupDialogLib.PTransDevice();
			this.SuspendLayout();
			// 
			// DialogButtonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(417, 562);
			// 
			// DialogButtonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(517, 562);
			// 
			// DialogButtonUndo
			// 
			this.buttonUndo.Location = new System.Drawing.Point(317, 562);
			// 
			// pTransHelpBoxSelectBrinoRelControllerDevice1
			// 
			this.pTransHelpBoxSelectBrinoRelControllerDevice1.BackColor = System.Drawing.Color.White;
			this.pTransHelpBoxSelectBrinoRelControllerDevice1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransHelpBoxSelectBrinoRelControllerDevice1.Location = new System.Drawing.Point(114, 75);
			this.pTransHelpBoxSelectBrinoRelControllerDevice1.Name = "pTransHelpBoxSelectBrinoRelControllerDevice1";
			this.pTransHelpBoxSelectBrinoRelControllerDevice1.Size = new System.Drawing.Size(378, 88);
			this.pTransHelpBoxSelectBrinoRelControllerDevice1.TabIndex = 68;
			this.pTransHelpBoxSelectBrinoRelControllerDevice1.Text = "`Click on the device below  that corresponds to this Mass Controller.";
			this.pTransHelpBoxSelectBrinoRelControllerDevice1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pTransDeviceBrinoRelControllerDevice8
			// 
			this.pTransDeviceBrinoRelControllerDevice8.Address = "";
			this.pTransDeviceBrinoRelControllerDevice8.DeviceName = null;
			this.pTransDeviceBrinoRelControllerDevice8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
			this.pTransDeviceBrinoRelControllerDevice8.IsPressed = false;
			this.pTransDeviceBrinoRelControllerDevice8.Location = new System.Drawing.Point(325, 460);
			this.pTransDeviceBrinoRelControllerDevice8.Name = "pTransDeviceBrinoRelControllerDevice8";
			this.pTransDeviceBrinoRelControllerDevice8.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceBrinoRelControllerDevice8.TabIndex = 67;
			this.pTransDeviceBrinoRelControllerDevice8.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice8_ButtonPressed);
			// 
			// pTransDeviceBrinoRelControllerDevice7
			// 
			this.pTransDeviceBrinoRelControllerDevice7.Address = "";
			this.pTransDeviceBrinoRelControllerDevice7.DeviceName = null;
			this.pTransDeviceBrinoRelControllerDevice7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
			this.pTransDeviceBrinoRelControllerDevice7.IsPressed = false;
			this.pTransDeviceBrinoRelControllerDevice7.Location = new System.Drawing.Point(325, 372);
			this.pTransDeviceBrinoRelControllerDevice7.Name = "pTransDeviceBrinoRelControllerDevice7";
			this.pTransDeviceBrinoRelControllerDevice7.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceBrinoRelControllerDevice7.TabIndex = 66;
			this.pTransDeviceBrinoRelControllerDevice7.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice7_ButtonPressed);
			// 
			// pTransDeviceBrinoRelControllerDevice6
			// 
			this.pTransDeviceBrinoRelControllerDevice6.Address = "";
			this.pTransDeviceBrinoRelControllerDevice6.DeviceName = null;
			this.pTransDeviceBrinoRelControllerDevice6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
			this.pTransDeviceBrinoRelControllerDevice6.IsPressed = false;
			this.pTransDeviceBrinoRelControllerDevice6.Location = new System.Drawing.Point(325, 284);
			this.pTransDeviceBrinoRelControllerDevice6.Name = "pTransDeviceBrinoRelControllerDevice6";
			this.pTransDeviceBrinoRelControllerDevice6.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceBrinoRelControllerDevice6.TabIndex = 65;
			this.pTransDeviceBrinoRelControllerDevice6.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice6_ButtonPressed);
			// 
			// pTransDeviceBrinoRelControllerDevice5
			// 
			this.pTransDeviceBrinoRelControllerDevice5.Address = "";
			this.pTransDeviceBrinoRelControllerDevice5.DeviceName = null;
			this.pTransDeviceBrinoRelControllerDevice5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
			this.pTransDeviceBrinoRelControllerDevice5.IsPressed = false;
			this.pTransDeviceBrinoRelControllerDevice5.Location = new System.Drawing.Point(325, 196);
			this.pTransDeviceBrinoRelControllerDevice5.Name = "pTransDeviceBrinoRelControllerDevice5";
			this.pTransDeviceBrinoRelControllerDevice5.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceBrinoRelControllerDevice5.TabIndex = 64;
			this.pTransDeviceBrinoRelControllerDevice5.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice5_ButtonPressed);
			// 
			// pTransDeviceBrinoRelControllerDevice4
			// 
			this.pTransDeviceBrinoRelControllerDevice4.Address = "";
			this.pTransDeviceBrinoRelControllerDevice4.DeviceName = null;
			this.pTransDeviceBrinoRelControllerDevice4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
			this.pTransDeviceBrinoRelControllerDevice4.IsPressed = false;
			this.pTransDeviceBrinoRelControllerDevice4.Location = new System.Drawing.Point(33, 460);
			this.pTransDeviceBrinoRelControllerDevice4.Name = "pTransDeviceBrinoRelControllerDevice4";
			this.pTransDeviceBrinoRelControllerDevice4.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceBrinoRelControllerDevice4.TabIndex = 63;
			this.pTransDeviceBrinoRelControllerDevice4.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice4_ButtonPressed);
			// 
			// pTransDeviceBrinoRelControllerDevice3
			// 
			this.pTransDeviceBrinoRelControllerDevice3.Address = "";
			this.pTransDeviceBrinoRelControllerDevice3.DeviceName = null;
			this.pTransDeviceBrinoRelControllerDevice3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
			this.pTransDeviceBrinoRelControllerDevice3.IsPressed = false;
			this.pTransDeviceBrinoRelControllerDevice3.Location = new System.Drawing.Point(33, 372);
			this.pTransDeviceBrinoRelControllerDevice3.Name = "pTransDeviceBrinoRelControllerDevice3";
			this.pTransDeviceBrinoRelControllerDevice3.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceBrinoRelControllerDevice3.TabIndex = 62;
			this.pTransDeviceBrinoRelControllerDevice3.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice3_ButtonPressed);
			// 
			// pTransDeviceBrinoRelControllerDevice2
			// 
			this.pTransDeviceBrinoRelControllerDevice2.Address = "";
			this.pTransDeviceBrinoRelControllerDevice2.DeviceName = null;
			this.pTransDeviceBrinoRelControllerDevice2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
			this.pTransDeviceBrinoRelControllerDevice2.IsPressed = false;
			this.pTransDeviceBrinoRelControllerDevice2.Location = new System.Drawing.Point(33, 284);
			this.pTransDeviceBrinoRelControllerDevice2.Name = "pTransDeviceBrinoRelControllerDevice2";
			this.pTransDeviceBrinoRelControllerDevice2.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceBrinoRelControllerDevice2.TabIndex = 61;
			this.pTransDeviceBrinoRelControllerDevice2.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice2_ButtonPressed);
			// 
			// pTransDeviceBrinoRelControllerDevice1
			// 
			this.pTransDeviceBrinoRelControllerDevice1.Address = "";
			this.pTransDeviceBrinoRelControllerDevice1.DeviceName = null;
			this.pTransDeviceBrinoRelControllerDevice1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.BrinoRelController;
			this.pTransDeviceBrinoRelControllerDevice1.IsPressed = false;
			this.pTransDeviceBrinoRelControllerDevice1.Location = new System.Drawing.Point(33, 196);
			this.pTransDeviceBrinoRelControllerDevice1.Name = "pTransDeviceBrinoRelControllerDevice1";
			this.pTransDeviceBrinoRelControllerDevice1.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceBrinoRelControllerDevice1.TabIndex = 60;
			this.pTransDeviceBrinoRelControllerDevice1.ButtonPressed += new System.EventHandler(this.pTransDeviceBrinoRelControllerDevice1_ButtonPressed);
			// 
			// FormSelectBrinoRelController
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(617, 662);
			this.Controls.Add(this.pTransHelpBoxSelectBrinoRelControllerDevice1);
			this.Controls.Add(this.pTransDeviceBrinoRelControllerDevice8);
			this.Controls.Add(this.pTransDeviceBrinoRelControllerDevice7);
			this.Controls.Add(this.pTransDeviceBrinoRelControllerDevice6);
			this.Controls.Add(this.pTransDeviceBrinoRelControllerDevice5);
			this.Controls.Add(this.pTransDeviceBrinoRelControllerDevice4);
			this.Controls.Add(this.pTransDeviceBrinoRelControllerDevice3);
			this.Controls.Add(this.pTransDeviceBrinoRelControllerDevice2);
			this.Controls.Add(this.pTransDeviceBrinoRelControllerDevice1);
			this.EnableUndo = true;
			this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
			this.Name = "FormSelectBrinoRelController";
			this.Text = "`FormSelectBrinoRelController";
			this.Controls.SetChildIndex(this.buttonUndo, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.pTransDeviceBrinoRelControllerDevice1, 0);
			this.Controls.SetChildIndex(this.pTransDeviceBrinoRelControllerDevice2, 0);
			this.Controls.SetChildIndex(this.pTransDeviceBrinoRelControllerDevice3, 0);
			this.Controls.SetChildIndex(this.pTransDeviceBrinoRelControllerDevice4, 0);
			this.Controls.SetChildIndex(this.pTransDeviceBrinoRelControllerDevice5, 0);
			this.Controls.SetChildIndex(this.pTransDeviceBrinoRelControllerDevice6, 0);
			this.Controls.SetChildIndex(this.pTransDeviceBrinoRelControllerDevice7, 0);
			this.Controls.SetChildIndex(this.pTransDeviceBrinoRelControllerDevice8, 0);
			this.Controls.SetChildIndex(this.pTransHelpBoxSelectBrinoRelControllerDevice1, 0);
			this.ResumeLayout(false);
		}
		private IContainer components;
		/// <summary>
		/// The prompt box near the top; ReSetText replaces its designer text with the localized
		/// prompt plus the sensor name.
		/// </summary>
		private PTransHelpBox pTransHelpBoxSelectBrinoRelControllerDevice1;
		/// <summary>
		/// These fields are declared from 8 down to 1, but the constructor's array holds them in
		/// forward order, 1 to 8.
		/// </summary>
		private PTransDevice pTransDeviceBrinoRelControllerDevice8;
		private PTransDevice pTransDeviceBrinoRelControllerDevice7;
		private PTransDevice pTransDeviceBrinoRelControllerDevice6;
		private PTransDevice pTransDeviceBrinoRelControllerDevice5;
		private PTransDevice pTransDeviceBrinoRelControllerDevice4;
		private PTransDevice pTransDeviceBrinoRelControllerDevice3;
		private PTransDevice pTransDeviceBrinoRelControllerDevice2;
		private PTransDevice pTransDeviceBrinoRelControllerDevice1;
	}
}
