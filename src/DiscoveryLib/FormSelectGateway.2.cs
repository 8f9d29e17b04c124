/*
 * Dialog that lets the user pick which discovered stepper controller becomes the
 * Gateway_MACAddress of one sensor, chosen by lane, inspection module and sensor number. The
 * constructor scans DiscoveredDevices and drops stepper controllers whose MAC is already the
 * gateway of a sensor in another lane. It shows up to eight of the rest on fixed buttons and
 * pre-presses the one matching the sensor's current gateway. m_FocusDeviceIndex maps each visible
 * button back to its device, so a press can write that MAC into DiscoveryConfiguration and update
 * its unassigned list. When exactly one candidate remains, the constructor makes that assignment
 * itself.
 */
namespace           DiscoveryLib
{
	using System.Windows.Forms;

    public partial class FormSelectGateway : PopupDialogLib.PopupDialogBase
    {
        /// <summary>
        /// String table filled by SetText; every caption here goes through GetText on it, so
        /// SetText must run before any GetText call.
        /// </summary>
        private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

        /// <summary>
        /// The eight designer buttons in slot order, with slot 0 holding pTransDeviceFocus1 through
        /// slot 7 holding pTransDeviceFocus8.
        /// </summary>
        PopupDialogLib.PTransDevice[]   m_pTransDeviceFocus;
        /// <summary>
        /// For each filled slot, the index into DiscoveredDevices.Devices of the device shown
        /// there; only entries below m_FocusDeviceCount are set.
        /// </summary>
        int[]                           m_FocusDeviceIndex;
        /// <summary>
        /// Number of filled slots, from 0 to 8; slots from this value upward are hidden.
        /// </summary>
        int                             m_FocusDeviceCount;

        /// <summary>
        /// Together these three numbers select the sensor configuration whose gateway this dialog
        /// edits.
        /// </summary>
        private readonly int            m_LaneNumber;
        private readonly int            m_InspectNumber;
        private readonly int            m_SensorNumber;

        public FormSelectGateway(int Lane, int Inspect, int Sensor)
        {
            m_LaneNumber = Lane;
            m_InspectNumber = Inspect;
            m_SensorNumber = Sensor;

            try
            {
                InitializeComponent();
                SetText();
                // Indexes the configuration without range checks, so the three numbers must be
                // valid here even though ReSetText checks them.
                Selmerix.Localization.Name Name = (Selmerix.Localization.Name)DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[Inspect].SensorConfiguration[Sensor].Name;

                Title = GetText("@Assign Focus Device") + " (" + (string)Name + ")";

                m_pTransDeviceFocus = new PopupDialogLib.PTransDevice[8] { pTransDeviceFocus1, pTransDeviceFocus2, pTransDeviceFocus3, pTransDeviceFocus4, 
                                                                           pTransDeviceFocus5, pTransDeviceFocus6, pTransDeviceFocus7, pTransDeviceFocus8 };
                for (int i = 0; i < m_pTransDeviceFocus.Length; i++)
                {
                    m_pTransDeviceFocus[i].Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont14;
                }

                m_FocusDeviceIndex = new int[8];
                m_FocusDeviceCount = 0;

                // Example: with devices 0 to 4, where only 1 and 3 are stepper controllers unused
                // by another lane, slot 0 shows device 1 and slot 1 shows device 3.
                // m_FocusDeviceIndex starts {1, 3}, and m_FocusDeviceCount ends at 2.
                for(int i=0;i<DiscoveredDevices.Count;i++)
                {
                    if(DiscoveredDevices.Devices[i].DeviceType==DeviceTypes.StepperController)
                    {
                        // Set to true when this device's MAC equals the gateway of any sensor in a
                        // lane other than m_LaneNumber; such a device is not offered.
                        bool KeepDevice = false;

                        if(DiscoveryConfiguration.NumberOfLanes>0)
                        {
                            for(int lane=0;lane<DiscoveryConfiguration.NumberOfLanes;lane++)
                            {
                                // The current lane is skipped entirely, so gateways of other
                                // sensors in the same lane never hide a device.
                                if(lane!=m_LaneNumber)
                                {
                                    if(DiscoveryConfiguration.LaneConfiguration[lane].NumberOfInspectionModules>0)
                                    {
                                        for(int inspect=0;inspect<DiscoveryConfiguration.LaneConfiguration[lane].NumberOfInspectionModules;inspect++)
                                        {
                                            InspectionModuleDiscoveryConfiguration IMConfig = DiscoveryConfiguration.LaneConfiguration[lane].InspectionModuleConfiguration[inspect];
                                            if(IMConfig.NumberOfSensors>0)
                                            {
                                                for(int sensor=0;sensor<IMConfig.NumberOfSensors;sensor++)
                                                {
                                                    if(DiscoveredDevices.Devices[i].MACAddress.Compare(IMConfig.SensorConfiguration[sensor].Gateway_MACAddress))
                                                    {
                                                        if((lane!=m_LaneNumber) || (inspect!=m_InspectNumber) || (sensor!=m_SensorNumber))
                                                        {
                                                            KeepDevice = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Candidates beyond the eighth are left out, because there are only eight
                        // slots.
                        if(!KeepDevice && m_FocusDeviceCount < m_pTransDeviceFocus.Length)
                        {
                            m_pTransDeviceFocus[m_FocusDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
                            m_pTransDeviceFocus[m_FocusDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
                            m_pTransDeviceFocus[m_FocusDeviceCount].Visible = true;

                            m_FocusDeviceIndex[m_FocusDeviceCount] = i;

                            // Pre-press the slot whose device is already this sensor's gateway so
                            // that the current choice is visible.
                            if(DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Gateway_MACAddress))
                            {
                                m_pTransDeviceFocus[m_FocusDeviceCount].IsPressed = true;
                            }
                            else
                            {
                                m_pTransDeviceFocus[m_FocusDeviceCount].IsPressed = false;
                            }

                            m_FocusDeviceCount++;
                        }
                    }
                }

                // Hide the slots that got no device, so only filled buttons can be seen.
                if(m_FocusDeviceCount<8)
                {
                    for(int i=m_FocusDeviceCount;i<8;i++)
                    {
                        m_pTransDeviceFocus[i].Visible = false;
                    }
                }

                // With a single candidate the choice is made without user input. The sensor's
                // gateway becomes that device, and its slot is shown pressed.
                if(m_FocusDeviceCount==1)
                {
                    if(DiscoveredDevices.Devices[m_FocusDeviceIndex[0]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Gateway_MACAddress)==false)
                    {
                        // Order matters: the old gateway address goes back to the unassigned list
                        // before Copy replaces it with the chosen device's address.
                        DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Gateway_MACAddress);
                        DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_FocusDeviceIndex[0]].MACAddress);
                    }
                    DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_FocusDeviceIndex[0]].MACAddress);
                    m_pTransDeviceFocus[0].IsPressed = true;
                }

                // Hands the button array, now with visibility set, to the shared layout helper.
                DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceFocus);

            }
            catch(System.Exception ex)
            {
                // Any failure during construction is rethrown wrapped in PropagatedException.
                throw new Misc.Exceptions.PropagatedException(ex);
            }
        }

        /// <summary>
        /// Positions the form on screen once it loads, using its current width and height.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        private void DoLayout()
        {
            Misc.GUI.LayoutHelper.PlaceOnScreen(this, this.Width, this.Height);
        }

        /// <summary>
        /// Registers every key this dialog looks up with its default text, then applies the
        /// captions through ReSetText.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();

            m_text.Add("@Assign Focus Device", Selmerix.Localization.Str.Assign_Focus_Device.Dflt);
            m_text.Add("@Select the device to use as this sensor's focus device.", Selmerix.Localization.Str.Select_the_device_to_use_as_this_sensor_s_focus_device_.Dflt);
            // Fallback sensor name used by ReSetText when no name is configured.
            m_text.Add("@No Name", "`No Name");

            ReSetText();
        }

        private void ReSetText()
        {
            Selmerix.Localization.Name oName = (Selmerix.Localization.Name)GetText("@No Name");
            if(m_LaneNumber >= 0 && m_LaneNumber < DiscoveryConfiguration.LaneConfiguration.Length)
            {
                LaneDiscoveryConfiguration oLaneDiscovery = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber];
                if(oLaneDiscovery != null && m_InspectNumber >= 0 && m_InspectNumber < oLaneDiscovery.InspectionModuleConfiguration.Length)
                {
                    InspectionModuleDiscoveryConfiguration imConfig = oLaneDiscovery.InspectionModuleConfiguration[m_InspectNumber];
                    if(imConfig != null && m_SensorNumber >= 0 && m_SensorNumber < imConfig.SensorConfiguration.Length)
                    {
                        SensorDiscoveryConfiguration sensorConfig = imConfig.SensorConfiguration[m_SensorNumber];
                        if(sensorConfig != null && sensorConfig.Name != null)
                        {
                            oName = (Selmerix.Localization.Name)sensorConfig.Name;
                        }
                    }
                }
            }

            this.Text = GetText("@Assign Focus Device") + " (" + (string)oName + ")";

            this.pTransHelpBoxSelectFocusDevice.Text = GetText("@Select the device to use as this sensor's focus device.") + " (" + (string)oName + ")";
        }

        /// <summary>
        /// Looks up a key in m_text, passing any format arguments through.
        /// </summary>
        private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
        {
            return this.m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Each of the eight designer handlers forwards its zero-based slot, with button 1 giving 0
        /// through button 8 giving 7.
        /// </summary>
        private void pTransDeviceFocus1_ButtonPressed(object sender, System.EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(0);
        }

        private void pTransDeviceFocus2_ButtonPressed(object sender, System.EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(1);
        }

        private void pTransDeviceFocus3_ButtonPressed(object sender, System.EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(2);
        }

        private void pTransDeviceFocus4_ButtonPressed(object sender, System.EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(3);
        }

        private void pTransDeviceFocus5_ButtonPressed(object sender, System.EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(4);
        }

        private void pTransDeviceFocus6_ButtonPressed(object sender, System.EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(5);
        }

        private void pTransDeviceFocus7_ButtonPressed(object sender, System.EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(6);
        }

        private void pTransDeviceFocus8_ButtonPressed(object sender, System.EventArgs e)
        {
            pTransDeviceFocus_ButtonPressed(7);
        }

        /// <summary>
        /// Index must be below m_FocusDeviceCount so that m_FocusDeviceIndex[Index] is set; this
        /// holds as long as only visible buttons raise ButtonPressed.
        /// </summary>
        private void pTransDeviceFocus_ButtonPressed(int Index)
        {
            // Pressing the device that is already the gateway leaves the configuration as it is.
            // Otherwise the old gateway returns to the unassigned list, the new device is removed
            // from it, and its MAC is then copied in, old address first as in the constructor.
            if(DiscoveredDevices.Devices[m_FocusDeviceIndex[Index]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Gateway_MACAddress)==false)
            {
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Gateway_MACAddress);
                DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_FocusDeviceIndex[Index]].MACAddress);
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Gateway_MACAddress.Copy(DiscoveredDevices.Devices[m_FocusDeviceIndex[Index]].MACAddress);
            }
            // In both cases the base OnOK handler runs next, so one press both selects a device
            // and takes the OK path.
            OnOK(this, new System.EventArgs());
        }
    }
}
