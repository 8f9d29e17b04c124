/*
 * Lets the operator pick a lighting controller board for one slot (LCB1 to LCB4) of one inspection
 * module in one lane, and writes the choice straight into the shared DiscoveryConfiguration. The
 * constructor scans DiscoveredDevices for lighting controllers and drops any whose MAC address is
 * stored in a slot other than the one being edited. It fills up to 16 device buttons in discovery
 * order and records in m_LCBDeviceIndex which discovered device each button stands for. A button
 * press runs pTransDeviceLCB_ButtonPressed, which swaps the old and new boards on the unassigned
 * list, copies the new MAC address into the slot and closes through OnOK. When exactly one board
 * is free, the constructor does the same swap itself before the dialog is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PopupDialogLib;
using GUIElementsLib;

using Selmerix.Localization;

namespace DiscoveryLib
{
	/// <summary>
	/// Dialog that lists the lighting controller boards not used by any other slot and writes the
	/// chosen one into one slot of one inspection module.
	/// </summary>
	public class FormSelectLightingControllerBoard : PopupDialogBase
	{
		/// <summary>
		/// Keyed texts with their defaults, filled by SetText and read through GetText when
		/// ReSetText builds the title and help text.
		/// </summary>
		readonly StrDict m_text = new StrDict();
		
		/// <summary>
		/// The 16 buttons in position order. A position here is the same index that the per-button
		/// handlers pass and that m_LCBDeviceIndex uses.
		/// </summary>
		private PTransDevice[] m_pTransDeviceLCB;
		private int[] m_LCBDeviceIndex;
		
		/// <summary>
		/// Count of free boards shown, from 0 to 16. During the scan it is also the next button
		/// position to fill.
		/// </summary>
		private int m_LCBDeviceCount;
		
		/// <summary>
		/// Fixed for the dialog's life. Every read and write of the slot goes through
		/// LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].
		/// </summary>
		private readonly int m_LaneNumber;
		private readonly int m_InspectNumber;
		private readonly int m_LCBNumber;
		
		private System.ComponentModel.IContainer components;
		private PopupDialogLib.PTransDevice pTransDeviceLCB16;
		private PopupDialogLib.PTransDevice pTransDeviceLCB15;
		private PopupDialogLib.PTransDevice pTransDeviceLCB14;
		private PopupDialogLib.PTransDevice pTransDeviceLCB13;
		private PopupDialogLib.PTransDevice pTransDeviceLCB12;
		private PopupDialogLib.PTransDevice pTransDeviceLCB11;
		private PopupDialogLib.PTransDevice pTransDeviceLCB10;
		private PopupDialogLib.PTransDevice pTransDeviceLCB9;
		private PopupDialogLib.PTransDevice pTransDeviceLCB8;
		private PopupDialogLib.PTransDevice pTransDeviceLCB7;
		private PopupDialogLib.PTransDevice pTransDeviceLCB6;
		private PopupDialogLib.PTransDevice pTransDeviceLCB5;
		private PopupDialogLib.PTransDevice pTransDeviceLCB4;
		private PopupDialogLib.PTransDevice pTransDeviceLCB3;
		private PopupDialogLib.PTransDevice pTransDeviceLCB2;
		private PopupDialogLib.PTransDevice pTransDeviceLCB1;
		private PopupDialogLib.PTransHelpBox pTransHelpBoxSelectLCB;
		
		/// <summary>
		/// Lane and Inspect index LaneConfiguration and InspectionModuleConfiguration. LCB selects
		/// slot 0 to 3, matching LCB1 to LCB4. Any other value leaves every button unpressed, and a
		/// press only closes the dialog.
		/// </summary>
		public FormSelectLightingControllerBoard(int Lane, int Inspect, int LCB)
		{
			// These are set before SetText, because ReSetText reads the module name through them.
			m_LaneNumber = Lane;
			m_InspectNumber = Inspect;
			m_LCBNumber = LCB;
			
			// Must run before SetText, because ReSetText writes pTransHelpBoxSelectLCB.Text and
			// that control is created here.
			InitializeComponent();
			
			SetText();
			
			// The order must match the fixed indexes 0 to 15 that the per-button handlers pass.
			m_pTransDeviceLCB = new PopupDialogLib.PTransDevice[] {pTransDeviceLCB1, pTransDeviceLCB2,
				pTransDeviceLCB3, pTransDeviceLCB4, pTransDeviceLCB5, pTransDeviceLCB6,
				pTransDeviceLCB7, pTransDeviceLCB8, pTransDeviceLCB9, pTransDeviceLCB10,
				pTransDeviceLCB11, pTransDeviceLCB12, pTransDeviceLCB13, pTransDeviceLCB14,
				pTransDeviceLCB15, pTransDeviceLCB16};
			
			for(int i = 0; i < m_pTransDeviceLCB.Length; i++)
			{
				// All 16 buttons get the font, including those hidden later.
				m_pTransDeviceLCB[i].Font = ProjectFonts.SelmerixDefaultFont14;
			}
			
			// Holds one entry per button. Only the first m_LCBDeviceCount entries are filled.
			m_LCBDeviceIndex = new int[16];
			
			m_LCBDeviceCount = 0;
			
			// Only entries whose DeviceType is LightingController are considered. Devices of other
			// types never get a button.
			for(int i = 0; i < DiscoveredDevices.Count; i++)
			{
				if(DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.LightingController)
				{
					bool isAssigned = false;
					
					// With no lanes, or lanes with no modules, nothing counts as taken, so every
					// discovered lighting controller is listed, up to 16.
					if(DiscoveryConfiguration.NumberOfLanes > 0)
					{
						for(int j = 0; j < DiscoveryConfiguration.NumberOfLanes; j++)
						{
							if(DiscoveryConfiguration.LaneConfiguration[j].NumberOfInspectionModules > 0)
							{
								for(int k = 0; k < DiscoveryConfiguration.LaneConfiguration[j].NumberOfInspectionModules; k++)
								{
									if(DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[j].InspectionModuleConfiguration[k].LCB1_MACAddress))
									{
										// A match with the slot being edited does not count as
										// taken. This keeps the board already in this slot in the
										// list so it can be shown pressed. A match in any other
										// lane, module or slot hides the board.
										if((j != m_LaneNumber) || (k != m_InspectNumber) || (m_LCBNumber != 0))
										{
											isAssigned = true;
											// This leaves only the module loop. The lane loop
											// keeps running, but isAssigned stays true, so the
											// result is the same.
											break;
										}
									}
									
									// Each module's four slots are checked in turn. For example,
									// when editing lane 0, module 1, slot 2, a board stored in
									// LCB3 of that module stays listed, but the same board found
									// in LCB2 of that module is hidden because m_LCBNumber is not
									// 1.
									if(DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[j].InspectionModuleConfiguration[k].LCB2_MACAddress))
									{
										if((j != m_LaneNumber) || (k != m_InspectNumber) || (m_LCBNumber != 1))
										{
											isAssigned = true;
											break;
										}
									}
									
									if(DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[j].InspectionModuleConfiguration[k].LCB3_MACAddress))
									{
										if((j != m_LaneNumber) || (k != m_InspectNumber) || (m_LCBNumber != 2))
										{
											isAssigned = true;
											break;
										}
									}
									
									if(DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[j].InspectionModuleConfiguration[k].LCB4_MACAddress))
									{
										if((j != m_LaneNumber) || (k != m_InspectNumber) || (m_LCBNumber != 3))
										{
											isAssigned = true;
											break;
										}
									}
								}
							}
						}
					}
					
					// Free boards beyond the sixteenth are skipped and cannot be chosen in this
					// dialog.
					if(isAssigned == false && m_LCBDeviceCount < m_pTransDeviceLCB.Length)
					{
						// The button shows the MAC address as text and the discovered device name.
						m_pTransDeviceLCB[m_LCBDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
						m_pTransDeviceLCB[m_LCBDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
						m_pTransDeviceLCB[m_LCBDeviceCount].Visible = true;
						
						// Maps a button position to a DiscoveredDevices index. The press handler
						// depends on it. Buttons fill in discovery order, so if devices 2 and 5
						// are free, button 0 maps to 2 and button 1 to 5.
						m_LCBDeviceIndex[m_LCBDeviceCount] = i;
						
						// Pre-presses the button of the board already stored in the edited slot.
						switch(m_LCBNumber)
						{
							// For a board kept by the exemption above, this comparison is true, so
							// its button starts pressed. Every other listed board compares false
							// and stays unpressed.
							case 0:
								m_pTransDeviceLCB[m_LCBDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB1_MACAddress);
								break;
							case 1:
								m_pTransDeviceLCB[m_LCBDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB2_MACAddress);
								break;
							case 2:
								m_pTransDeviceLCB[m_LCBDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB3_MACAddress);
								break;
							case 3:
								m_pTransDeviceLCB[m_LCBDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB4_MACAddress);
								break;
						}
						
						// It is incremented only when a board is listed, so the filled positions
						// stay contiguous from 0.
						m_LCBDeviceCount++;
					}
				}
			}
			
			// Unfilled buttons are hidden. With no free boards, all 16 are hidden.
			if(m_LCBDeviceCount < 16)
			{
				for(int i = m_LCBDeviceCount; i < 16; i++)
				{
					m_pTransDeviceLCB[i].Visible = false;
				}
			}
			
			// With exactly one free board, it is written to the configuration before the operator
			// presses anything, and its button is shown pressed.
			if(m_LCBDeviceCount == 1)
			{
				// The swap follows the same order as the press handler. If the only free board
				// already sits in the slot, Compare is true and nothing is written. With
				// m_LCBNumber outside 0 to 3, no case runs and no write happens.
				switch(m_LCBNumber)
				{
					case 0:
						if(!DiscoveredDevices.Devices[m_LCBDeviceIndex[0]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB1_MACAddress))
						{
							// The address the slot held before is put back on the unassigned list
							// before the slot is overwritten.
							DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB1_MACAddress);
							DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_LCBDeviceIndex[0]].MACAddress);
							DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB1_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[0]].MACAddress);
						}
						break;
					case 1:
						if(!DiscoveredDevices.Devices[m_LCBDeviceIndex[0]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB2_MACAddress))
						{
							DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB2_MACAddress);
							DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_LCBDeviceIndex[0]].MACAddress);
							DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB2_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[0]].MACAddress);
						}
						break;
					case 2:
						if(!DiscoveredDevices.Devices[m_LCBDeviceIndex[0]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB3_MACAddress))
						{
							DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB3_MACAddress);
							DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_LCBDeviceIndex[0]].MACAddress);
							DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB3_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[0]].MACAddress);
						}
						break;
					case 3:
						if(!DiscoveredDevices.Devices[m_LCBDeviceIndex[0]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB4_MACAddress))
						{
							DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB4_MACAddress);
							DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_LCBDeviceIndex[0]].MACAddress);
							DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB4_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[0]].MACAddress);
						}
						break;
				}
				
				// Button 0 is the only visible button here. It is pressed whichever case ran,
				// including when no write happened.
				m_pTransDeviceLCB[0].IsPressed = true;
			}
			
			// This runs after Visible has been set on every button.
			DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceLCB);
		}

		#region Form Load
		/// <summary>
		/// The base load runs first, then the dialog is placed on screen. The buttons themselves
		/// were already laid out in the constructor.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			DoLayout();
		}

		/// <summary>
		/// Layout controls on the Dialog
		/// </summary>
		void DoLayout()
		{
			// Passes the form and its current designer size to the shared layout helper.
			Misc.GUI.LayoutHelper.PlaceOnScreen(this, Width, Height);
		}
		#endregion Form Load
		
		#region Text
		private void SetText()
		{
			// Clearing first lets SetText start from a fresh set of keys each time it is called.
			m_text.Clear();
			// The key strings must match exactly the ones ReSetText passes to GetText. Dflt
			// supplies the text stored for each key.
			m_text.Add("@Assign Lighting Controller", Selmerix.Localization.Str.Assign_Lighting_Controller.Dflt);
			m_text.Add("@Select the device to use as this module's lighting controller.", Selmerix.Localization.Str.Select_the_device_to_use_as_this_module_s_lighting_controller_.Dflt);
			
			ReSetText();
		}
		
		private void ReSetText()
		{
			Selmerix.Localization.Name moduleName;
			
			// Reads the name of the module being edited. This needs valid lane and module indexes,
			// as every other access in the dialog does.
			moduleName = (Name)DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].Name;

			// The module name is appended to both the title and the help text, so the operator
			// sees which module is being edited.
			this.Text = Title = GetText("@Assign Lighting Controller") + " (" + (string)moduleName + ")";
			// This replaces the designer's help text at run time.
			pTransHelpBoxSelectLCB.Text = GetText("@Select the device to use as this module's lighting controller.") + " (" + (string)moduleName + ")";
		}
		
		private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
		{
			// Looks the key up in m_text and passes any format arguments through. The callers in
			// this dialog pass none.
			return m_text.GetText(sKeyFormat, args);
		}
		#endregion Text
		
		#region Events
		#region Other
		private void pTransDeviceLCB1_ButtonPressed(object sender, System.EventArgs e)
		{
			// Each of the 16 handlers is wired in InitializeComponent to its own button's
			// ButtonPressed event and forwards a fixed position from 0 to 15.
			pTransDeviceLCB_ButtonPressed(0);
		}
		
		private void pTransDeviceLCB2_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(1);
		}
		
		private void pTransDeviceLCB3_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(2);
		}
		
		private void pTransDeviceLCB4_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(3);
		}
		
		private void pTransDeviceLCB5_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(4);
		}
		
		private void pTransDeviceLCB6_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(5);
		}
		
		private void pTransDeviceLCB7_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(6);
		}
		
		private void pTransDeviceLCB8_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(7);
		}
		
		private void pTransDeviceLCB9_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(8);
		}
		
		private void pTransDeviceLCB10_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(9);
		}
		
		private void pTransDeviceLCB11_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(10);
		}
		
		private void pTransDeviceLCB12_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(11);
		}
		
		private void pTransDeviceLCB13_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(12);
		}
		
		private void pTransDeviceLCB14_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(13);
		}
		
		private void pTransDeviceLCB15_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(14);
		}
		
		private void pTransDeviceLCB16_ButtonPressed(object sender, System.EventArgs e)
		{
			pTransDeviceLCB_ButtonPressed(15);
		}
		
		/// <summary>
		/// Index is a button position. Only positions below m_LCBDeviceCount are visible and have a
		/// filled entry in m_LCBDeviceIndex.
		/// </summary>
		private void pTransDeviceLCB_ButtonPressed(int Index)
		{
			switch(m_LCBNumber)
			{
				// Example with m_LCBNumber 0 and Index 1, where m_LCBDeviceIndex[1] is 5: device
				// 5's MAC is compared with LCB1_MACAddress. If they differ, the old LCB1 address
				// goes onto the unassigned list, device 5 comes off it, and LCB1 is copied from
				// device 5.
				case 0:
					// Picking the board already in the slot changes neither the configuration nor
					// the unassigned list, but the dialog still closes below.
					if(!DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB1_MACAddress))
					{
						// The order matters. The old board goes back to the unassigned list while
						// the slot still holds its address. The new board is then taken off the
						// list, and only then is the slot overwritten.
						DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB1_MACAddress);
						DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
						
						DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB1_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
					}
					break;
				// Cases 1 to 3 repeat the same steps for LCB2 to LCB4. With m_LCBNumber outside 0
				// to 3, no case runs, nothing is written, and the press only closes the dialog.
				case 1:
					if(!DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB2_MACAddress))
					{
						DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB2_MACAddress);
						DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
						
						DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB2_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
					}
					break;
				case 2:
					if(!DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB3_MACAddress))
					{
						DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB3_MACAddress);
						DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
						
						DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB3_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
					}
					break;
				case 3:
					if(!DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB4_MACAddress))
					{
						DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB4_MACAddress);
						DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
						
						DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].LCB4_MACAddress.Copy(DiscoveredDevices.Devices[m_LCBDeviceIndex[Index]].MACAddress);
					}
					break;
			}
			
			// Every press confirms and closes the dialog, so no separate OK is needed.
			OnOK(this, new System.EventArgs());
		}
		#endregion Other
		#endregion Events

		#region --- Designer Code ---
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit dispose. The base call then disposes the
			// form and its child controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectLightingControllerBoard));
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
			this.SuspendLayout();
			//
			// buttonOK
			//
			this.buttonOK.Location = new System.Drawing.Point(407, 892);
			//
			// buttonCancel
			//
			this.buttonCancel.Location = new System.Drawing.Point(507, 892);
			//
			// buttonUndo
			//
			this.buttonUndo.Location = new System.Drawing.Point(307, 892);
			//
			// pTransDeviceLCB16
			//
			this.pTransDeviceLCB16.Address = "";
			this.pTransDeviceLCB16.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB16.BackgroundImage")));
			this.pTransDeviceLCB16.DeviceName = null;
			this.pTransDeviceLCB16.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB16.IsPressed = false;
			this.pTransDeviceLCB16.Location = new System.Drawing.Point(313, 799);
			this.pTransDeviceLCB16.Name = "pTransDeviceLCB16";
			this.pTransDeviceLCB16.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB16.TabIndex = 108;
			this.pTransDeviceLCB16.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB16_ButtonPressed);
			//
			// pTransDeviceLCB15
			//
			this.pTransDeviceLCB15.Address = "";
			this.pTransDeviceLCB15.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB15.BackgroundImage")));
			this.pTransDeviceLCB15.DeviceName = null;
			this.pTransDeviceLCB15.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB15.IsPressed = false;
			this.pTransDeviceLCB15.Location = new System.Drawing.Point(313, 713);
			this.pTransDeviceLCB15.Name = "pTransDeviceLCB15";
			this.pTransDeviceLCB15.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB15.TabIndex = 107;
			this.pTransDeviceLCB15.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB15_ButtonPressed);
			//
			// pTransDeviceLCB14
			//
			this.pTransDeviceLCB14.Address = "";
			this.pTransDeviceLCB14.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB14.BackgroundImage")));
			this.pTransDeviceLCB14.DeviceName = null;
			this.pTransDeviceLCB14.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB14.IsPressed = false;
			this.pTransDeviceLCB14.Location = new System.Drawing.Point(313, 627);
			this.pTransDeviceLCB14.Name = "pTransDeviceLCB14";
			this.pTransDeviceLCB14.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB14.TabIndex = 106;
			this.pTransDeviceLCB14.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB14_ButtonPressed);
			//
			// pTransDeviceLCB13
			//
			this.pTransDeviceLCB13.Address = "";
			this.pTransDeviceLCB13.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB13.BackgroundImage")));
			this.pTransDeviceLCB13.DeviceName = null;
			this.pTransDeviceLCB13.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB13.IsPressed = false;
			this.pTransDeviceLCB13.Location = new System.Drawing.Point(313, 541);
			this.pTransDeviceLCB13.Name = "pTransDeviceLCB13";
			this.pTransDeviceLCB13.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB13.TabIndex = 105;
			this.pTransDeviceLCB13.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB13_ButtonPressed);
			//
			// pTransDeviceLCB12
			//
			this.pTransDeviceLCB12.Address = "";
			this.pTransDeviceLCB12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB12.BackgroundImage")));
			this.pTransDeviceLCB12.DeviceName = null;
			this.pTransDeviceLCB12.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB12.IsPressed = false;
			this.pTransDeviceLCB12.Location = new System.Drawing.Point(313, 455);
			this.pTransDeviceLCB12.Name = "pTransDeviceLCB12";
			this.pTransDeviceLCB12.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB12.TabIndex = 104;
			this.pTransDeviceLCB12.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB12_ButtonPressed);
			//
			// pTransDeviceLCB11
			//
			this.pTransDeviceLCB11.Address = "";
			this.pTransDeviceLCB11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB11.BackgroundImage")));
			this.pTransDeviceLCB11.DeviceName = null;
			this.pTransDeviceLCB11.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB11.IsPressed = false;
			this.pTransDeviceLCB11.Location = new System.Drawing.Point(313, 369);
			this.pTransDeviceLCB11.Name = "pTransDeviceLCB11";
			this.pTransDeviceLCB11.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB11.TabIndex = 103;
			this.pTransDeviceLCB11.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB11_ButtonPressed);
			//
			// pTransDeviceLCB10
			//
			this.pTransDeviceLCB10.Address = "";
			this.pTransDeviceLCB10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB10.BackgroundImage")));
			this.pTransDeviceLCB10.DeviceName = null;
			this.pTransDeviceLCB10.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB10.IsPressed = false;
			this.pTransDeviceLCB10.Location = new System.Drawing.Point(313, 283);
			this.pTransDeviceLCB10.Name = "pTransDeviceLCB10";
			this.pTransDeviceLCB10.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB10.TabIndex = 102;
			this.pTransDeviceLCB10.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB10_ButtonPressed);
			//
			// pTransDeviceLCB9
			//
			this.pTransDeviceLCB9.Address = "";
			this.pTransDeviceLCB9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB9.BackgroundImage")));
			this.pTransDeviceLCB9.DeviceName = null;
			this.pTransDeviceLCB9.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB9.IsPressed = false;
			this.pTransDeviceLCB9.Location = new System.Drawing.Point(313, 197);
			this.pTransDeviceLCB9.Name = "pTransDeviceLCB9";
			this.pTransDeviceLCB9.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB9.TabIndex = 101;
			this.pTransDeviceLCB9.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB9_ButtonPressed);
			//
			// pTransDeviceLCB8
			//
			this.pTransDeviceLCB8.Address = "";
			this.pTransDeviceLCB8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB8.BackgroundImage")));
			this.pTransDeviceLCB8.DeviceName = null;
			this.pTransDeviceLCB8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB8.IsPressed = false;
			this.pTransDeviceLCB8.Location = new System.Drawing.Point(37, 799);
			this.pTransDeviceLCB8.Name = "pTransDeviceLCB8";
			this.pTransDeviceLCB8.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB8.TabIndex = 100;
			this.pTransDeviceLCB8.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB8_ButtonPressed);
			//
			// pTransDeviceLCB7
			//
			this.pTransDeviceLCB7.Address = "";
			this.pTransDeviceLCB7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB7.BackgroundImage")));
			this.pTransDeviceLCB7.DeviceName = null;
			this.pTransDeviceLCB7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB7.IsPressed = false;
			this.pTransDeviceLCB7.Location = new System.Drawing.Point(37, 713);
			this.pTransDeviceLCB7.Name = "pTransDeviceLCB7";
			this.pTransDeviceLCB7.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB7.TabIndex = 99;
			this.pTransDeviceLCB7.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB7_ButtonPressed);
			//
			// pTransDeviceLCB6
			//
			this.pTransDeviceLCB6.Address = "";
			this.pTransDeviceLCB6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB6.BackgroundImage")));
			this.pTransDeviceLCB6.DeviceName = null;
			this.pTransDeviceLCB6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB6.IsPressed = false;
			this.pTransDeviceLCB6.Location = new System.Drawing.Point(37, 627);
			this.pTransDeviceLCB6.Name = "pTransDeviceLCB6";
			this.pTransDeviceLCB6.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB6.TabIndex = 98;
			this.pTransDeviceLCB6.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB6_ButtonPressed);
			//
			// pTransDeviceLCB5
			//
			this.pTransDeviceLCB5.Address = "";
			this.pTransDeviceLCB5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB5.BackgroundImage")));
			this.pTransDeviceLCB5.DeviceName = null;
			this.pTransDeviceLCB5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB5.IsPressed = false;
			this.pTransDeviceLCB5.Location = new System.Drawing.Point(37, 541);
			this.pTransDeviceLCB5.Name = "pTransDeviceLCB5";
			this.pTransDeviceLCB5.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB5.TabIndex = 97;
			this.pTransDeviceLCB5.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB5_ButtonPressed);
			//
			// pTransDeviceLCB4
			//
			this.pTransDeviceLCB4.Address = "";
			this.pTransDeviceLCB4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB4.BackgroundImage")));
			this.pTransDeviceLCB4.DeviceName = null;
			this.pTransDeviceLCB4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB4.IsPressed = false;
			this.pTransDeviceLCB4.Location = new System.Drawing.Point(37, 455);
			this.pTransDeviceLCB4.Name = "pTransDeviceLCB4";
			this.pTransDeviceLCB4.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB4.TabIndex = 96;
			this.pTransDeviceLCB4.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB4_ButtonPressed);
			//
			// pTransDeviceLCB3
			//
			this.pTransDeviceLCB3.Address = "";
			this.pTransDeviceLCB3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB3.BackgroundImage")));
			this.pTransDeviceLCB3.DeviceName = null;
			this.pTransDeviceLCB3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB3.IsPressed = false;
			this.pTransDeviceLCB3.Location = new System.Drawing.Point(37, 369);
			this.pTransDeviceLCB3.Name = "pTransDeviceLCB3";
			this.pTransDeviceLCB3.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB3.TabIndex = 95;
			this.pTransDeviceLCB3.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB3_ButtonPressed);
			//
			// pTransDeviceLCB2
			//
			this.pTransDeviceLCB2.Address = "";
			this.pTransDeviceLCB2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB2.BackgroundImage")));
			this.pTransDeviceLCB2.DeviceName = null;
			this.pTransDeviceLCB2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB2.IsPressed = false;
			this.pTransDeviceLCB2.Location = new System.Drawing.Point(37, 283);
			this.pTransDeviceLCB2.Name = "pTransDeviceLCB2";
			this.pTransDeviceLCB2.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB2.TabIndex = 94;
			this.pTransDeviceLCB2.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB2_ButtonPressed);
			//
			// pTransDeviceLCB1
			//
			this.pTransDeviceLCB1.Address = "";
			this.pTransDeviceLCB1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDeviceLCB1.BackgroundImage")));
			this.pTransDeviceLCB1.DeviceName = null;
			this.pTransDeviceLCB1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.LightingController;
			this.pTransDeviceLCB1.IsPressed = false;
			this.pTransDeviceLCB1.Location = new System.Drawing.Point(37, 197);
			this.pTransDeviceLCB1.Name = "pTransDeviceLCB1";
			this.pTransDeviceLCB1.Size = new System.Drawing.Size(250, 70);
			this.pTransDeviceLCB1.TabIndex = 93;
			this.pTransDeviceLCB1.ButtonPressed += new System.EventHandler(this.pTransDeviceLCB1_ButtonPressed);
			//
			// pTransHelpBoxSelectLCB
			//
			this.pTransHelpBoxSelectLCB.BackColor = System.Drawing.Color.White;
			this.pTransHelpBoxSelectLCB.Font = new System.Drawing.Font("Arial Unicode MS", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pTransHelpBoxSelectLCB.Location = new System.Drawing.Point(114, 80);
			this.pTransHelpBoxSelectLCB.Name = "pTransHelpBoxSelectLCB";
			this.pTransHelpBoxSelectLCB.Size = new System.Drawing.Size(378, 93);
			this.pTransHelpBoxSelectLCB.TabIndex = 92;
			this.pTransHelpBoxSelectLCB.Text = "`Click on a lighting controller board to select it.";
			this.pTransHelpBoxSelectLCB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// FormSelectLightingControllerBoard
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(607, 992);
			this.Controls.Add(this.pTransDeviceLCB16);
			this.Controls.Add(this.pTransDeviceLCB15);
			this.Controls.Add(this.pTransDeviceLCB14);
			this.Controls.Add(this.pTransDeviceLCB13);
			this.Controls.Add(this.pTransDeviceLCB12);
			this.Controls.Add(this.pTransDeviceLCB11);
			this.Controls.Add(this.pTransDeviceLCB10);
			this.Controls.Add(this.pTransDeviceLCB9);
			this.Controls.Add(this.pTransDeviceLCB8);
			this.Controls.Add(this.pTransDeviceLCB7);
			this.Controls.Add(this.pTransDeviceLCB6);
			this.Controls.Add(this.pTransDeviceLCB5);
			this.Controls.Add(this.pTransDeviceLCB4);
			this.Controls.Add(this.pTransDeviceLCB3);
			this.Controls.Add(this.pTransDeviceLCB2);
			this.Controls.Add(this.pTransDeviceLCB1);
			this.Controls.Add(this.pTransHelpBoxSelectLCB);
			this.EnableUndo = true;
			this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75f, System.Drawing.FontStyle.Bold);
			this.Name = "FormSelectLightingControllerBoard";
			this.Text = "`FormSelectLightingControllerBoard";
			this.Controls.SetChildIndex(this.buttonUndo, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.pTransHelpBoxSelectLCB, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB1, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB2, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB3, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB4, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB5, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB6, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB7, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB8, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB9, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB10, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB11, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB12, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB13, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB14, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB15, 0);
			this.Controls.SetChildIndex(this.pTransDeviceLCB16, 0);
			this.ResumeLayout(false);
			
		}
		#endregion
		#endregion
	}
}
