/*
 * Runs the OK and Cancel handling and the toolbar and button commands of the discovery overview
 * dialog. All of them read and edit the shared DiscoveryConfiguration. OnOK checks that
 * configuration lane by lane and gathers every problem into one RecursiveMsgList. It then checks
 * correlation forwarding, may ask the user to accept a warning, copies changed servo profiles into
 * each lane's LaneConfiguration files, saves, and closes the form. The lane and inspection module
 * buttons open modal wizards that edit the configuration in place, then refresh the tree through
 * UpdateOverview. The rediscovery and simulated-device commands add entries to DiscoveredDevices
 * and rebuild the tree. Several handlers share one pattern: DefaultExceptionHandler.Handle
 * returning true rethrows, and otherwise the internal error message is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Selmerix.Localization;
namespace DiscoveryLib
{
    public partial class FormDiscoveryOverview : Form, PopupDialogLib.IBackground
    {
        /// <summary>
        /// Overrideable OK function. This has the primary functions of evaluating system configuration and making sure all necessary sub configuration have been performed.
        /// </summary>

        /// User pressed OK; see if the system configuration is valid and close the form if it is OK

        protected virtual void OnOK()
        {
            // Every check below adds to FullMessageList rather than stopping early, so the user
            // sees all problems in one box. Any exception reaches the outer catch and rethrows
            // only when DefaultExceptionHandler.Handle returns true.
            try
            {
                // GoodToClose turns false on any blocking error. MustAppendNL is set only by the
                // total-sensor warning and turns the final step into an OK/Cancel prompt.
                // Something records whether a block is already in the list, so the next block gets
                // a three-newline separator first.
                bool GoodToClose = true;
                bool MustAppendNL = false;
                bool Something = false;
                RecursiveMsgList FullMessageList = new RecursiveMsgList();

                int LaneCount = DiscoveryConfiguration.NumberOfLanes;
                // With no lanes, every per-lane and correlation check is skipped because
                // GoodToClose is already false, and only this one message is shown.
                if (LaneCount == 0)
                {
                    FullMessageList.Add(Msg.S(Str.You_must_create_at_least_one_lane_.Dflt));
                    Something = true;
                    GoodToClose = false;
                }

                if (GoodToClose)
                {
                    // These two lists collect one formatted lane name plus a newline per offending
                    // lane. They are inserted under their headings after the loop, so each heading
                    // appears once however many lanes fail.
                    RecursiveMsgList LaneWithNoSensorList = new RecursiveMsgList();
                    RecursiveMsgList LaneWithTooManyChannelsList = new RecursiveMsgList();
                    int NumLaneWithNoSensor = 0;
                    int TotalSensorsUsed = 0;
                    // Lane indexes here are 0-based into LaneConfiguration. The servo save further
                    // down turns them into 1-based lane numbers.
                    for (int Lane = 0; Lane < LaneCount; Lane++)
                    {
                        LaneDiscoveryConfiguration LaneRef = DiscoveryConfiguration.LaneConfiguration[Lane];
                        int SensorsUsedPerLane = 0;
                        bool LaneOK = true;
                        // Look to see if this is a properly configured Closure Pinhole Detector
                        if (LaneRef.NumberOfInspectionModules == 0 && LaneRef.PartTrackerType == LaneConfigurationLib.LaneConfiguration.PartTracker_t.AutomaticClosureInspect)
                        {
                            // Auto configure the settings for the Closure Pinhole Detector
                            LaneRef.NumberOfInspectionModules = 1;
                            // The auto-filled lane gets one module named GLD holding a single
                            // GateLeakDetector sensor. That sensor takes the lane's part tracker
                            // MAC address and uses 1x1 sizes with no aperture, focus or Z-axis
                            // control. It is stored in slot 0 through the copy constructor, so the
                            // lane now has one module with one sensor and passes the checks below.
                            SensorDiscoveryConfiguration GldSdc = new SensorDiscoveryConfiguration();
                            GldSdc.SensorType = DeviceTypes.GateLeakDetector;
                            GldSdc.MACAddress = LaneRef.PartTracker_MACAddress;
                            GldSdc.HasApertureControl = false;
                            GldSdc.HasFocusControl = false;
                            GldSdc.HasZaxisControl = false;
                            GldSdc.Height = 1;
                            GldSdc.Name = "GLD";
                            GldSdc.SensorWidth = 1;
                            GldSdc.UseGateway = false;
                            GldSdc.Width = 1;
                            LaneRef.InspectionModuleConfiguration[0] = new InspectionModuleDiscoveryConfiguration();
                            LaneRef.InspectionModuleConfiguration[0].Name = "GLD";
                            LaneRef.ConfiguredPartType = 0;
                            LaneRef.InspectionModuleConfiguration[0].NumberOfSensors = 1;
                            LaneRef.InspectionModuleConfiguration[0].ConfigurationNumber = 999;
                            LaneRef.InspectionModuleConfiguration[0].SensorConfiguration[0] = new SensorDiscoveryConfiguration(GldSdc);
                            LaneRef.NumberOfInspectionModules = 1;
                            LaneRef.InspectionModuleConfiguration[0].NumberOfLightingControllerBoards = 0;
                        }
                        // Look for any blatant errors in the configuration
                        if (LaneRef.NumberOfInspectionModules == 0)
                        {
                            // A lane with no inspection modules goes into the same "no sensor"
                            // list as a lane whose module has zero sensors.
                            LaneOK = false;
                        }
                        else
                        {
                            for (int i = 0; i < LaneRef.NumberOfInspectionModules; i++)
                            {
                                // Only closure-inspect lanes may hold a module with zero sensors.
                                // For any other part tracker type, one empty module flags the
                                // whole lane.
                                if (LaneRef.InspectionModuleConfiguration[i].NumberOfSensors == 0 && LaneRef.PartTrackerType != LaneConfigurationLib.LaneConfiguration.PartTracker_t.AutomaticClosureInspect)
                                {
                                    LaneOK = false;
                                }
                                // Sensor counts are added up even for lanes already flagged, so
                                // the per-lane and total limits see every configured sensor.
                                int SensorsUsedPerModule = LaneRef.InspectionModuleConfiguration[i].NumberOfSensors;
                                TotalSensorsUsed += SensorsUsedPerModule;
                                SensorsUsedPerLane += SensorsUsedPerModule;
                            }
                        }
                        if (!LaneOK)
                        {
                            LaneWithNoSensorList.Add(Msg.F(Str.R0.Dflt, (Name)LaneRef.Name));
                            LaneWithNoSensorList.Add(SpacingMsg.NewLine);
                            NumLaneWithNoSensor++;
                        }
                        // The per-lane limit is more than 8 summed over the lane's modules.
                        // Modules of 3 and 6 give 9, so the lane is listed. Modules of 4 and 4
                        // give exactly 8 and pass.
                        if (SensorsUsedPerLane > 8)
                        {
                            LaneWithTooManyChannelsList.Add(Msg.F(Str.R0.Dflt, (Name)LaneRef.Name));
                            LaneWithTooManyChannelsList.Add(SpacingMsg.NewLine);
                        }

                    }
                    // Ok, now see if we have any lanes with no sensors and deal with it
                    if (NumLaneWithNoSensor > 0)
                    {
                        // Lanes without sensors block closing. Their heading and list are added as
                        // one nested block after any lane-count message.
                        GoodToClose = false;
                        RecursiveMsgList NoSensorMsgSpecData = new RecursiveMsgList();
                        NoSensorMsgSpecData.Add(Msg.S(Str.The_following_lanes_have_no_sensor_.Dflt));
                        NoSensorMsgSpecData.Add(SpacingMsg.NewLine);
                        NoSensorMsgSpecData.Add(SpacingMsg.NewLine);
                        NoSensorMsgSpecData.Add(LaneWithNoSensorList);
                        // Something is already true only when an earlier block exists, so the
                        // first block in the dialog never starts with blank lines.
                        if (Something)
                        {
                            FullMessageList.Add(SpacingMsg.NewLine);
                            FullMessageList.Add(SpacingMsg.NewLine);
                            FullMessageList.Add(SpacingMsg.NewLine);
                        }
                        FullMessageList.Add(NoSensorMsgSpecData);
                        Something = true;
                    }
                    // The too-many-sensors test uses the list's emptiness rather than a counter.
                    // Each lane over the per-lane limit adds exactly one name and one newline to
                    // it.
                    if (!LaneWithTooManyChannelsList.IsEmpty)
                    {
                        GoodToClose = false;
                        RecursiveMsgList TooManySensorMsgSpecData = new RecursiveMsgList();
                        // The limit 8 is passed into the localized text as its argument, so the
                        // message and the comparison above must be changed together.
                        TooManySensorMsgSpecData.Add(Msg.S(Str.The_following_lanes_have_more_than_the_maximum_number_R0_of_supported_sensors_.Dflt, 8));
                        TooManySensorMsgSpecData.Add(SpacingMsg.NewLine);
                        TooManySensorMsgSpecData.Add(SpacingMsg.NewLine);
                        TooManySensorMsgSpecData.Add(LaneWithTooManyChannelsList);
                        if (Something)
                        {
                            FullMessageList.Add(SpacingMsg.NewLine);
                            FullMessageList.Add(SpacingMsg.NewLine);
                            FullMessageList.Add(SpacingMsg.NewLine);
                        }
                        FullMessageList.Add(TooManySensorMsgSpecData);
                        Something = true;
                    }
                    if (GoodToClose)
                    {
                        // The total across all lanes is only a recommendation. Two lanes of 5
                        // sensors pass the per-lane limit but total 10, which adds a warning
                        // without clearing GoodToClose.
                        if (TotalSensorsUsed > 8)
                        {
                            MustAppendNL = true;
                            if (Something)
                            {
                                FullMessageList.Add(SpacingMsg.NewLine);
                                FullMessageList.Add(SpacingMsg.NewLine);
                                FullMessageList.Add(SpacingMsg.NewLine);
                            }
                            FullMessageList.Add(Msg.S(Str.Recommended_system_maximum_is_eight_sensors_but_you_have_configured_a_total_of_R0_sensors_.Dflt, TotalSensorsUsed));
                            Something = true;
                        }
                    }
                }
                if (GoodToClose)
                {
                    // Correlation forwarding is checked only after the lane checks pass. A null
                    // list from FindCorrelationMastersAndSlaves skips this step entirely.
                    List<int>[] MasterSlaveList = FindCorrelationMastersAndSlaves();

                    if (MasterSlaveList != null)
                    {
                        RecursiveMsgList CorrelErrorList = CheckCorrelationForwardingConsistency(MasterSlaveList);
                        if (CorrelErrorList == null)
                        {
                            // Looks good; go ahead and correct the part alignment on all systems
                            for (int i = 0; i < MasterSlaveList[0].Count; i++)
                            {
                                // The two lists are paired by position: entry i of list 0 goes
                                // with entry i of list 1. Alignment is written only when
                                // CheckCorrelationForwardingConsistency returns null, meaning no
                                // error list.
                                SetCorrelationForwardingMachinePartAlignment(MasterSlaveList[0][i], MasterSlaveList[1][i]);
                            }
                        }
                        else
                        {
                            // We have a problem
                            if (Something)
                            {
                                FullMessageList.Add(SpacingMsg.NewLine);
                                FullMessageList.Add(SpacingMsg.NewLine);
                                FullMessageList.Add(SpacingMsg.NewLine);
                            }
                            // A correlation error block is added like the others and blocks
                            // closing, so no alignment is changed on any machine.
                            FullMessageList.Add(CorrelErrorList);
                            Something = true;
                            GoodToClose = false;
                        }
                    }
                }
                if (GoodToClose)
                {
                    bool OkToSave = true;
                    // When only the total-sensor warning is present, the user chooses. Cancel
                    // leaves the form open with nothing saved, and OK continues to the save.
                    if (MustAppendNL)
                    {
                        DialogResult dlgRes = PopupDialogLib.PMessageBoxV2.Show(FullMessageList, Msg.F(Str.Warning.MessageCaption), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (dlgRes == DialogResult.No || dlgRes == DialogResult.Cancel)
                            OkToSave = false;
                    }
                    if (OkToSave)
                    {
                        // Save servo profile configuration
                        try
                        {
                            // This pass pushes each lane's ServoProfile from the discovery
                            // configuration into that lane's own LaneConfiguration storage.
                            for (int Lane = 0; Lane < DiscoveryConfiguration.NumberOfLanes; Lane++)
                            {
                                // The same LaneConfiguration instance is used on each pass, and
                                // each Load replaces its contents with the lane numbered Lane + 1.
                                LaneConfigurationLib.LaneConfiguration life = LaneConfigurationLib.LaneConfiguration.Instance();
                                int LaneNumber = Lane + 1;
                                // A lane is skipped when its project directory does not exist or
                                // its Load returns false, so new lanes without files get no servo
                                // settings here.
                                if (Directory.Exists(GUIElementsLib.ProjectFileLocations.BuildLaneDirectoryPath(LaneNumber)))
                                {
                                    if (life.Load(LaneNumber))
                                    {
                                        // Presets are written only when the profile actually
                                        // changed. A lane that keeps its profile keeps any servo
                                        // settings the user edited.
                                        if (DiscoveryConfiguration.LaneConfiguration[Lane].ServoProfile != life.ServoProfile)
                                        {
                                            // Something changed with the servo profile
                                            life.ServoProfile = DiscoveryConfiguration.LaneConfiguration[Lane].ServoProfile;
                                            switch (life.ServoProfile)
                                            {
                                                // Choosing None or Script stores the new profile but
                                                // leaves the existing Servo entries and
                                                // NumberOfServos as they were.
                                                case LaneConfigurationLib.ServoProfiles.None:
                                                    break;

                                                case LaneConfigurationLib.ServoProfiles.Script:
                                                    break;

                                                case LaneConfigurationLib.ServoProfiles.Single_Lift_Axis:
                                                // Both lift profiles reset servo 0 to the same Lift
                                                // defaults, with Address1 "0". Only the two-axis
                                                // profile goes on to set servo 1.
                                                case LaneConfigurationLib.ServoProfiles.Lift_Axis_and_Rail_Axis:
                                                    {
                                                        // Preset the displayed type and servo numbers that differ depending on the profile
                                                        life.Servo[0].DisplayedType = LaneConfigurationLib.ServoConfiguration.DisplayedT.Lift;
                                                        life.Servo[0].Name = "Lift";
                                                        life.Servo[0].Description = "Sets the vertical position of the cameras to match the bottle height.";
                                                        life.Servo[0].Notes = "";
                                                        life.Servo[0].CommGateway = ChromaPulseLib.ServoDevice.CommGatewayType.Serial;
                                                        life.Servo[0].CommCircuit = ChromaPulseLib.ServoDevice.CommCircuitType.USB;
                                                        life.Servo[0].CommSettings = "115200,N,8,1";
                                                        life.Servo[0].Address1 = "0"; // Default communications port;
                                                        life.Servo[0].Address2 = "";
                                                        life.Servo[0].Custom1 = "VR=2000;TA=2;TD=0.25";
                                                        life.Servo[0].Custom2 = "";
                                                        life.Servo[0].Driver = ChromaPulseLib.ServoDevice.DriverType.DeziController;
                                                        life.Servo[0].ControlMode = ChromaPulseLib.ServoDevice.ControlModeType.Position;
                                                        life.Servo[0].DriveForwardText = "Raise Bottle";
                                                        life.Servo[0].DriveReverseText = "Lower Bottle";
                                                        life.Servo[0].ForwardLimitText = "Bottom Limit Reached";
                                                        life.Servo[0].ReverseLimitText = "Top Limit Reached";

                                                        // The rail servo takes Address1 "1" and its own
                                                        // Custom1 string, and NumberOfServos is set to 2 so
                                                        // both entries count.
                                                        if (life.ServoProfile == LaneConfigurationLib.ServoProfiles.Lift_Axis_and_Rail_Axis)
                                                        {
                                                            // Preset the displayed type and servo numbers that differ depending on the profile
                                                            life.NumberOfServos = 2;
                                                            life.Servo[1].DisplayedType = LaneConfigurationLib.ServoConfiguration.DisplayedT.Rails;
                                                            life.Servo[1].Name = "Rails";
                                                            life.Servo[1].Description = "Sets the distance between the guide rails to match the bottle width.";
                                                            life.Servo[1].Notes = "";
                                                            life.Servo[1].CommGateway = ChromaPulseLib.ServoDevice.CommGatewayType.Serial;
                                                            life.Servo[1].CommCircuit = ChromaPulseLib.ServoDevice.CommCircuitType.USB;
                                                            life.Servo[1].CommSettings = "115200,N,8,1";
                                                            life.Servo[1].Address1 = "1"; // Default communications port;
                                                            life.Servo[1].Address2 = "";
                                                            life.Servo[1].Custom1 = "VS=20;VR=200;TA=2;TD=0.25";
                                                            life.Servo[1].Custom2 = "";
                                                            life.Servo[1].Driver = ChromaPulseLib.ServoDevice.DriverType.DeziController;
                                                            life.Servo[1].ControlMode = ChromaPulseLib.ServoDevice.ControlModeType.Position;
                                                            life.Servo[1].DriveForwardText = "Wider";
                                                            life.Servo[1].DriveReverseText = "Narrower";
                                                            life.Servo[1].ForwardLimitText = "Wide Limit Reached";
                                                            life.Servo[1].ReverseLimitText = "Narrow Limit Reached";
                                                        }
                                                        else
                                                        {
                                                            // Servo Profile == Single_Lift_Axis -- Leave in place as placeholder for single servo profiles
                                                            life.NumberOfServos = 1;
                                                        }
                                                        break;
                                                    }
                                                default:
                                                    break;
                                            }
                                        }
                                        // Every lane that loaded is saved, whether or not its
                                        // profile changed.
                                        life.Save(LaneNumber, true);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure in the servo pass is only traced. The discovery
                            // configuration is still saved and the form still closes with OK.
                            TraceLine("Exception in FormDiscoveryOverview OnOK {0}", ex.Message);
                            TraceLine("");
                        }
                        DiscoveryConfiguration.Save();
                        // Setting DialogResult on a form shown modally closes it and returns OK to
                        // the caller.
                        DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    // Any blocking error shows the whole collected message list and leaves the
                    // form open, so the user can correct the configuration and press OK again.
                    PopupDialogLib.PMessageBoxV2.Show(FullMessageList);
                }
            }
            catch (Exception x)
            {
                // A true result from the handler rethrows the exception to the caller. Otherwise
                // the exception ends here and the form stays open.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }
        protected virtual void OnCancel()
        {
            // The configuration is loaded again before closing with Cancel, so the shared
            // DiscoveryConfiguration is read back instead of keeping what OnOK would have saved.
            DiscoveryConfiguration.Load();
            DialogResult = DialogResult.Cancel;

        }

        #region Hardware web pages ========================================================================================================
        #region Hardware web pages toolstrip =================


        private void Event_toolStripMenuItemHardwareWebPages_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Rediscover toolstrip =================
        /// <summary>
        /// Rediscover new hardware devices.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_toolStripMenuItemRediscoverNewHardware_Click(object sender, EventArgs e)
        {
            try
            {
                // The non-modal wait box is shown first and given a second on screen before
                // discovery starts. All of this runs on the UI thread.
                PopupDialogLib.PMessageBoxNonModal msg = new PopupDialogLib.PMessageBoxNonModal();
                msg.SetPreferredTopOffset(75);
                msg.Show(Msg.S(Str.The_system_is_checking_for_new_hardware_.Dflt), Msg.F(Str.Please_Wait_.Dflt), MessageBoxIcon.Information);
                Thread.Sleep(1000);

                // The tree is rebuilt only after discovery returns and the wait box is closed. It
                // is then fully expanded so newly found devices are visible.
                Discovery.DiscoverHardwareDevices();

                msg.Close();

                UpdateOverview(RebuildType.Rebuild);
                treeViewSystem.ExpandAll();
            }
            catch (Exception ex)
            {
                // A true result from the handler rethrows. Otherwise the exception is absorbed and
                // the generic internal error message is shown.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }
        private void Event_toolStripMenuItemAddSimulatedDevicesForTesting_Click(object sender, EventArgs e)
        {
            // Two (2) Part Trackers.
            for (int i = 0; i < 2; i++)
            {
                // Each simulated device is written into the slot at index Count, and Count is
                // raised only after that slot is filled. AddUnassignedDevice then reads the same
                // slot through Count - 1. One click adds 22 devices, so the array needs that many
                // free entries past Count.
                DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = DeviceTypes.PartTracker;
                DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Clear();
                // Each address is cleared, then only its first byte is set, in a separate range
                // per type. Part trackers use 1 to 2, cameras 11 to 14, brinoRel controllers 21 to
                // 24, steppers 31 to 34 and lighting controllers 41 to 48. The displayed name
                // reuses the same number.
                DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Address[0] = (byte)(i + 1);
                DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Msg.F(Str.Part_Tracker_R0.Dflt, i + 1);
                DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorWidth = 0;
                DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorHeight = 0;
                DiscoveredDevices.Count++;
                // Registering the address as unassigned makes the new device available for
                // assignment to a lane. This handler does not check for existing entries, so a
                // second click adds another 22 with the same addresses.
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveredDevices.Devices[DiscoveredDevices.Count - 1].MACAddress);
            }

            // Four (4) Monochrome Cameras.
            for (int i = 0; i < 4; i++)
            {
                DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = DeviceTypes.MonochromeCamera;
                DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Clear();
                DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Address[0] = (byte)(i + 11);
                DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Msg.F(Str.Camera_R0.Dflt, i + 11);
                // Only cameras and brinoRel controllers get a 640x480 sensor size. The other
                // simulated types use 0x0.
                DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorWidth = 640;
                DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorHeight = 480;
                DiscoveredDevices.Count++;
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveredDevices.Devices[DiscoveredDevices.Count - 1].MACAddress);
            }

            // Four (4) brinoRel Controllers.
            for (int i = 0; i < 4; i++)
            {
                DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = DeviceTypes.BrinoRelController;
                DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Clear();
                DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Address[0] = (byte)(i + 21);
                DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Msg.F(Str.Mass_R0.Dflt, i + 21);
                DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorWidth = 640;
                DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorHeight = 480;
                DiscoveredDevices.Count++;
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveredDevices.Devices[DiscoveredDevices.Count - 1].MACAddress);
            }

            // Four (4) Stepper Controllers.
            for (int i = 0; i < 4; i++)
            {
                DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = DeviceTypes.StepperController;
                DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Clear();
                DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Address[0] = (byte)(i + 31);
                DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Msg.F(Str.Focus_R0.Dflt, i + 31);
                DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorWidth = 0;
                DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorHeight = 0;
                DiscoveredDevices.Count++;
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveredDevices.Devices[DiscoveredDevices.Count - 1].MACAddress);
            }

            // Eight (8) Lighting Controllers.
            for (int i = 0; i < 8; i++)
            {
                DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = DeviceTypes.LightingController;
                DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Clear();
                DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Address[0] = (byte)(i + 41);
                DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Msg.F(Str.Lighting_Controller_R0.Dflt, i + 41);
                DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorWidth = 0;
                DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorHeight = 0;
                DiscoveredDevices.Count++;
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveredDevices.Devices[DiscoveredDevices.Count - 1].MACAddress);
            }

            // One Rebuild after all five loops is enough because the tree is redrawn from
            // DiscoveredDevices and the configuration.
            UpdateOverview(RebuildType.Rebuild);
        }
        #endregion

        #region Preset Editor toolstrip =================
        /// <summary>
        /// Preset editor.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        private void Event_toolStripMenuItemInspectionModulePresetEditor_Click(object sender, EventArgs e)
        {
            try
            {
                // The preset editor is shown modally with this form as owner and disposed by the
                // using block when it closes.
                using (FormPresetEditor dlg = new FormPresetEditor())
                {
                    dlg.ShowDialog(this);
                }
            }
            catch (Exception x)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(x))
                    throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }

        }
        #endregion
        #endregion

        #region New Lane button =========================================================================================================================
        private void Event_btnNewLane_Click(object sender, EventArgs e)
        {
            // The New Lane button reuses the Add Lane menu handler, so both paths behave the same.
            Event_toolStripMenuItemAddLane_Click(sender, e);

        }
        #endregion

        #region Edit Lane button =========================================================================================================================
        private void Event_btnEditLane_Click(object sender, EventArgs e)
        {
            try
            {
                // The real work is in Event_btnEditLane_Click_. This wrapper only adds the shared
                // exception handling.
                Event_btnEditLane_Click_(sender, e);
            }
            catch (Exception x)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(x))
                    throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }

        }
        private void Event_btnEditLane_Click_(object sender, EventArgs e)
        {
            // A negative lane index makes LaneConfig null and skips the wizard. For
            // closure-inspect lanes the only extra step is a trace line, and the wizard still
            // opens.
            int LaneIdx = GetLaneIndex();
            LaneDiscoveryConfiguration LaneConfig = LaneIdx >= 0 ? DiscoveryConfiguration.LaneConfiguration[LaneIdx] : null;
            if (LaneConfig != null && LaneConfig.PartTrackerType == LaneConfigurationLib.LaneConfiguration.PartTracker_t.AutomaticClosureInspect)
            {
                TraceLine("GLD");
            }
            if (LaneIdx >= 0)
            {
                SelectNode(NodeType.LaneNode, LaneIdx, 0, 0);
                using (FormLaneWizard dlg = new FormLaneWizard(LaneIdx))
                {
                    SelectNode(NodeType.LaneNode, LaneIdx, 0, 0);  // Redo selection since Next/Back navigation might have changed it

                    // UpdateTree lets the wizard refresh this form's tree while it is open. The
                    // FormClosed handler detaches it again once the wizard closes.
                    dlg.UpdateTree += new EventHandler(Event_form_UpdateTree);
                    dlg.FormClosed += new FormClosedEventHandler(Event_formLaneWizard_FormClosed);
                    dlg.ShowDialog(this);
                    // After the wizard returns, the tree is updated in place rather than rebuilt,
                    // whatever the wizard's result.
                    UpdateOverview(RebuildType.Update);


                }
            }
        }
        void Event_formLaneWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormLaneWizard frm = (FormLaneWizard)sender;
            // A new delegate of the same method and target equals the one added earlier, so this
            // removal detaches the original subscription.
            frm.UpdateTree -= new EventHandler(Event_form_UpdateTree);
        }
        #endregion

        #region New Sensor button =========================================================================================================================
        private void Event_btnNewInspectionModule_Click(object sender, EventArgs e)
        {

            try
            {
                Event_btnNewInspectionModule_Click_(sender, e);
            }
            catch (Exception x)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(x))
                    throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Each Tallelix device type maps to the node type of a generic type. Any type with no case
        /// here returns SystemNode.
        /// </summary>
        private NodeType GetNodeType(DeviceTypes devType)
        {
            // Starts from SystemNode, so any device type without a case below, TapSim among them,
            // falls through to SystemNode after a trace line.
            NodeType nt = NodeType.SystemNode;

            // Each Tallelix model shares a node type with one generic type, for example
            // Tallelix_II and DSC both give NodeType.DSC, so the node type alone does not tell
            // them apart.
            switch (devType)
            {
                case DeviceTypes.DTLC: nt = NodeType.DTLC; break;
                case DeviceTypes.SIM: nt = NodeType.SIM; break;
                case DeviceTypes.Tallelix_II: nt = NodeType.DSC; break;
                case DeviceTypes.Tallelix_Inspector: nt = NodeType.Force; break;
                case DeviceTypes.Tallelix_III: nt = NodeType.XRay; break;
                case DeviceTypes.Tallelix_v600: nt = NodeType.HighFrequency; break;
                case DeviceTypes.Tallelix_Gateway: nt = NodeType.Proximity; break;
                case DeviceTypes.Tallelix_Analyzer: nt = NodeType.Accoustic; break;
                case DeviceTypes.Tallelix_Plus: nt = NodeType.CockedCrown; break;
                case DeviceTypes.DSC: nt = NodeType.DSC; break;
                case DeviceTypes.Force: nt = NodeType.Force; break;
                case DeviceTypes.XRay: nt = NodeType.XRay; break;
                case DeviceTypes.HighFrequency: nt = NodeType.HighFrequency; break;
                case DeviceTypes.Proximity: nt = NodeType.Proximity; break;
                case DeviceTypes.Accoustic: nt = NodeType.Accoustic; break;
                case DeviceTypes.CockedCrown: nt = NodeType.CockedCrown; break;
                case DeviceTypes.NSI_Contrast: nt = NodeType.NSI_Contrast; break;
                case DeviceTypes.GateLeakDetector: nt = NodeType.GateLeakDetector; break;
                case DeviceTypes.NSI_Laser: nt = NodeType.NSI_Laser; break;
                default: TraceLine(""); break;
                    // If you get the trace yellow line than you forgot to add an NSI device to system overview 
            }
            return nt;
        }
        /// <summary>
        /// TapSim counts as Tallelix here even though GetNodeType maps it to SystemNode. DTLC, SIM,
        /// the NSI types and GateLeakDetector are not counted.
        /// </summary>
        private bool IsTallelix(DeviceTypes devType)
        {
            // This covers the Tallelix types, TapSim, and the generic types that GetNodeType maps
            // them to.
            return (devType == DeviceTypes.Tallelix_II
         || devType == DeviceTypes.Tallelix_Inspector
         || devType == DeviceTypes.Tallelix_III
         || devType == DeviceTypes.Tallelix_v600
         || devType == DeviceTypes.Tallelix_Gateway
         || devType == DeviceTypes.Tallelix_Analyzer
         || devType == DeviceTypes.Tallelix_Plus
         || devType == DeviceTypes.TapSim
         || devType == DeviceTypes.DSC
         || devType == DeviceTypes.Force
         || devType == DeviceTypes.XRay
         || devType == DeviceTypes.HighFrequency
         || devType == DeviceTypes.Proximity
         || devType == DeviceTypes.Accoustic
         || devType == DeviceTypes.CockedCrown
         );
        }
        private void Event_btnNewInspectionModule_Click_(object sender, EventArgs e)
        {
            // Closure-inspect lanes only get an information box, and a negative lane index does
            // nothing, so neither reaches the preset dialog.
            int LaneIdx = GetLaneIndex();
            LaneDiscoveryConfiguration LaneConfig = LaneIdx >= 0 ? DiscoveryConfiguration.LaneConfiguration[LaneIdx] : null;
            if (LaneConfig != null && LaneConfig.PartTrackerType == LaneConfigurationLib.LaneConfiguration.PartTracker_t.AutomaticClosureInspect)
            {
                PopupDialogLib.PMessageBox.Show(Msg.S(Str.This_is_an_invalid_operation_on_a_Closure_Pinhole_Detector_lane_.Dflt), Msg.F(Str.Add_Inspection_Module.Dflt), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (LaneIdx >= 0)
            {
                using (FormSelectInspectionModule dlg = new FormSelectInspectionModule(GetText("@Add Inspection Module")))
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        TraceLine("");
                        // The preset is loaded into the slot at index NumberOfInspectionModules,
                        // the first unused one, before the count is raised to include it. A lane
                        // with 2 modules loads into slot 2 and then reports 3.
                        PresetDatabase.LoadPreset(dlg._PresetNumber, DiscoveryConfiguration.LaneConfiguration[LaneIdx].InspectionModuleConfiguration[DiscoveryConfiguration.LaneConfiguration[LaneIdx].NumberOfInspectionModules]); // Don't use the function in GLOBAL modules since that's not in the DLL
                        DiscoveryConfiguration.LaneConfiguration[LaneIdx].NumberOfInspectionModules++;
                        UpdateOverview(RebuildType.Rebuild);
                        // The wizard edits the module just added, at index count - 1.
                        using (FormInspectionModuleWizard wizard = new FormInspectionModuleWizard(LaneIdx, DiscoveryConfiguration.LaneConfiguration[LaneIdx].NumberOfInspectionModules - 1))
                        {
                            SelectNode(NodeType.InspectionModuleNode, LaneIdx, DiscoveryConfiguration.LaneConfiguration[LaneIdx].NumberOfInspectionModules - 1, 0);  // Redo selection since Next/Back navigation might have changed it
                            wizard.UpdateTree += new EventHandler(Event_form_UpdateTree);
                            if (wizard.ShowDialog(this) == DialogResult.OK)
                            {
                                // Only an OK result from the wizard keeps the new module, followed
                                // by an in-place tree update.
                                ReRegisterControl("@Inspection module added.", hlpContext);
                                UpdateOverview(RebuildType.Update);
                            }
                            else
                            {
                                // On any other result the count drops back, so the loaded slot is
                                // no longer counted as a module, and the tree is rebuilt without
                                // it.
                                DiscoveryConfiguration.LaneConfiguration[LaneIdx].NumberOfInspectionModules--;
                                UpdateOverview(RebuildType.Rebuild);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Edit Sensor button =========================================================================================================================
        private void Event_btnEditInspectionModule_Click(object sender, EventArgs e)
        {
            try
            {
                // Closure-inspect lanes get an information box instead of an editor, the same as
                // when adding a module.
                int LaneIdx = GetLaneIndex();
                LaneDiscoveryConfiguration LaneConfig = LaneIdx >= 0 ? DiscoveryConfiguration.LaneConfiguration[LaneIdx] : null;
                if (LaneConfig != null && LaneConfig.PartTrackerType == LaneConfigurationLib.LaneConfiguration.PartTracker_t.AutomaticClosureInspect)
                {
                    PopupDialogLib.PMessageBox.Show(Msg.S(Str.This_is_an_invalid_operation_on_a_Closure_Pinhole_Detector_lane_.Dflt), Msg.F(Str.Edit_Inspection_Module.Dflt), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (LaneIdx >= 0)
                {
                    // A negative module index from GetInspectIndex means nothing is opened.
                    int InspectNumber = GetInspectIndex(LaneIdx);
                    if (InspectNumber >= 0)
                    {
                        int ConfigurationNumber = DiscoveryConfiguration.LaneConfiguration[LaneIdx].InspectionModuleConfiguration[InspectNumber].ConfigurationNumber;
                        // Modules whose ConfigurationNumber is 130 or 70 open
                        // LoadEditT4kInterfaceForm instead of the inspection module wizard.
                        if (ConfigurationNumber == 130 || ConfigurationNumber == 70)
                        {
                            LoadEditT4kInterfaceForm(LaneIdx, InspectNumber, -1);
                        }
                        else
                        {
                            using (FormInspectionModuleWizard dlg = new FormInspectionModuleWizard(LaneIdx, InspectNumber))
                            {
                                // The module node is reselected after the wizard is created, and
                                // the tree is updated in place once it closes.
                                SelectNode(NodeType.InspectionModuleNode, LaneIdx, InspectNumber, 0);  // Redo selection since Next/Back navigation might have changed it
                                dlg.UpdateTree += new EventHandler(Event_form_UpdateTree);
                                dlg.ShowDialog(this);
                                UpdateOverview(RebuildType.Update);
                            }
                        }
                    }
                }
            }
            catch (Exception x)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(x))
                    throw;
                Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }
        #endregion
    }
}
