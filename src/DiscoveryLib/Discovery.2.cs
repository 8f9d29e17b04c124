/*
 * Reconciles a saved discovery configuration of lanes, inspection modules and sensors, each
 * identified by MAC address, with the hardware actually found on the network, and writes the
 * result into per-lane configuration files. CheckConfiguration loads the saved configuration. For
 * a new system it warns the user and renames the lane folders to backups, then calls
 * DiscoverHardwareDevices. That method appends found cameras to DiscoveredDevices and then runs
 * CheckForUnusedHardware and CheckForMissingHardware, which set the static counters.
 * UpdateLaneConfigurationFiles resolves each configured MAC into an IP address, server index and
 * model name through DiscoveredDevices, so it gives real addresses only after discovery has filled
 * that list. CheckCameraFirmware is separate: it runs an external firmware tool and waits for the
 * cameras to come back.
 */
using System;
using Misc.UtilityClasses;
using Misc.Intellispec;
using PopupDialogLib;
using System.Windows.Forms;

namespace DiscoveryLib
{
    public class Discovery
    {
        /// <summary>
        /// Set by CheckForUnusedHardware to the number of discovered devices that no lane
        /// references. CheckConfiguration hands it back as DiscNewDevices.
        /// </summary>
        public static int NewDeviceCount = 0;
        /// <summary>
        /// The part-tracker share of NewDeviceCount, counted in the same pass.
        /// </summary>
        public static int NewPartTrackerCount = 0;
        /// <summary>
        /// Set by CheckForMissingHardware to the number of configured MAC addresses with no
        /// matching discovered device. This covers part trackers, the four LCB slots per module,
        /// sensors, and gateways of sensors that use one.
        /// </summary>
        public static int MissingDeviceCount = 0;
        /// <summary>
        /// The part-tracker share of MissingDeviceCount, one per lane whose tracker was not found.
        /// </summary>
        public static int MissingPartTrackerCount = 0;

        public static bool IsNewSystem = false;
        /// <summary>
        /// Created on the first DiscoverHardwareDevices call and reused on every later call.
        /// </summary>
        private static PDN_Discovery m_HWDiscovery = null;

        /// <summary>
        /// For each lane, creates or loads the lane configuration in the LaneConfiguration
        /// singleton. It overwrites the singleton's fields with the discovery values and flattens
        /// the sensors of all inspection modules into one array, then saves. Because every lane
        /// goes through the same singleton instance, each lane must be loaded or saved before its
        /// fields are written.
        /// </summary>
        public static void UpdateLaneConfigurationFiles()
        {
            for (int LaneIndex = 0; LaneIndex < DiscoveryConfiguration.NumberOfLanes; LaneIndex++)
            {
                int LaneNumber = LaneIndex + 1;

                // The total sensor count over all of the lane's modules is used only to create
                // image subfolders. For example, modules with 3 and 2 sensors give 5, so the
                // folders "Sensor 1" through "Sensor 5" are created.
                int NumberOfSensorConfigurations = 0;
                if (DiscoveryConfiguration.LaneConfiguration[LaneIndex].NumberOfInspectionModules > 0)
                {
                    for (int MID_Index = 0; MID_Index < DiscoveryConfiguration.LaneConfiguration[LaneIndex].NumberOfInspectionModules; MID_Index++)
                    {
                        NumberOfSensorConfigurations += DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[MID_Index].NumberOfSensors;
                    }
                }


                // Create the Lane folder & related subfolders...
                if (!System.IO.Directory.Exists(GUIElementsLib.ProjectFileLocations.BuildLaneDirectoryPath(LaneNumber)))
                {
                    //Lane configuration does not exist -- just create a default and save it...
                    System.IO.Directory.CreateDirectory(GUIElementsLib.ProjectFileLocations.BuildLaneDirectoryPath(LaneNumber));
                    System.IO.Directory.CreateDirectory(GUIElementsLib.ProjectFileLocations.BuildImagesPath(LaneNumber));
                    // Writes the singleton's current contents under this lane number so that a
                    // lane file exists. The fields set below are then written again by the final
                    // Save at the end of the loop body.
                    LaneConfigurationLib.LaneConfiguration.Instance().Save(LaneNumber, true);
                    for (int SensorIndex = 0; SensorIndex < NumberOfSensorConfigurations; SensorIndex++)
                    {
                        // ... then the sub-folders for image files.
                        string SensorFolderPath = GUIElementsLib.ProjectFileLocations.BuildImagesPath(LaneNumber) + @"\" + "Sensor " + (SensorIndex + 1);
                        // Folder numbers are 1-based, matching the flat sensor index plus one used
                        // by the loop below.
                        System.IO.Directory.CreateDirectory(SensorFolderPath);
                    }

                }
                else
                {
                    //Lane configuration does exist - Load lane configuration...
                    LaneConfigurationLib.LaneConfiguration.Instance().Load(LaneNumber);
                }

                // Update lane configuration with "Discovery Values"...

                // Name...
                LaneConfigurationLib.LaneConfiguration.Instance().Name = DiscoveryConfiguration.LaneConfiguration[LaneIndex].Name;

                // PartTracker_IPAddress...
                LaneConfigurationLib.LaneConfiguration.Instance().PartTracker_IPAddress = FindIPAddress(DiscoveryConfiguration.LaneConfiguration[LaneIndex].PartTracker_MACAddress);


                // NumberOfRejecters
                LaneConfigurationLib.LaneConfiguration.Instance().NumberOfRejecters = DiscoveryLib.DiscoveryConfiguration.LaneConfiguration[LaneIndex].NumberOfRejecters;


                // ConfiguredPartType
                LaneConfigurationLib.LaneConfiguration.Instance().ConfiguredPartType = DiscoveryLib.DiscoveryConfiguration.LaneConfiguration[LaneIndex].ConfiguredPartType;

                // EnableCorrelation
                LaneConfigurationLib.LaneConfiguration.Instance().EnableCorrelation = DiscoveryLib.DiscoveryConfiguration.LaneConfiguration[LaneIndex].EnableCorrelation;

                // PartTrackerType
                LaneConfigurationLib.LaneConfiguration.Instance().PartTrackerType = DiscoveryLib.DiscoveryConfiguration.LaneConfiguration[LaneIndex].PartTrackerType;


                // ... then the sensors...
                int SensorIndex2 = 0;
                // SensorIndex2 is the flat slot in the lane's sensor array and keeps counting
                // across modules. For example, module 0 with 2 sensors fills slots 0 and 1, and
                // module 1 starts at slot 2.
                for (int MID_Index = 0; MID_Index < DiscoveryConfiguration.LaneConfiguration[LaneIndex].NumberOfInspectionModules; MID_Index++)
                {
                    // Each pass reads one module's discovery record. Per-sensor values come from
                    // its SensorConfiguration array, while module-wide values such as the LCB MACs
                    // are shared by all its sensors.
                    InspectionModuleDiscoveryConfiguration CurrentInspectionModuleDiscoveryConfiguration = DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[MID_Index];

                   
                    // We store Sensors in one big array[max] but we store the "Inspection-Module offset"
                    //  because it needs to remember which insp module it belongs to

                    int InspectionModuleIndexOffset = SensorIndex2;

                    // SensorIndex is the position inside the current module and is stored below as
                    // InspectionModuleSensorIndex. SensorIndex2 is the flat slot that this
                    // iteration writes into.
                    for (int SensorIndex = 0; SensorIndex < CurrentInspectionModuleDiscoveryConfiguration.NumberOfSensors; SensorIndex++)
                    {
                        // Name...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].Name = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].Name;

                        // SensorType...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].SensorType = ConvertSensorType(CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].SensorType);

                        // SensorIPAddress...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].SensorIPAddress = FindIPAddress(CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].MACAddress);
                        // ... but leave the MAC here for now (some stuff still uses it during initialization)
                        for (int j = 0; j < 6; j++)
                        { LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].Sensor_MACAddress[j] = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].MACAddress.Address[j]; }


                        // DataDepth...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].DataDepth = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].Depth;
                        // DataHeight...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].DataHeight = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].Height;
                        // DataWidth...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].DataWidth = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].Width;
                        // Exposure...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].Exposure = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].Exposure;

                        // LCB IP addresses...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].LCB1_IPAddress = FindIPAddress(CurrentInspectionModuleDiscoveryConfiguration.LCB1_MACAddress);
                        // All sensors of one module receive the same four LCB IP addresses, taken
                        // from the module's LCB MACs rather than from the sensor.
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].LCB2_IPAddress = FindIPAddress(CurrentInspectionModuleDiscoveryConfiguration.LCB2_MACAddress);
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].LCB3_IPAddress = FindIPAddress(CurrentInspectionModuleDiscoveryConfiguration.LCB3_MACAddress);
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].LCB4_IPAddress = FindIPAddress(CurrentInspectionModuleDiscoveryConfiguration.LCB4_MACAddress);


                        // Gateway_IPAddress...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].Gateway_IPAddress = FindIPAddress(CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].Gateway_MACAddress);


                        // UseGateway...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].UseGateway = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].UseGateway;

                        // HasFocusControl...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].HasFocusControl = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].HasFocusControl;
                        // HasApertureControl...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].HasApertureControl = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].HasApertureControl;
                        // HasZaxisControl...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].HasZaxisControl = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].HasZaxisControl;
                        // ZaxisStepSize
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].ZaxisStepSize = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].ZaxisStepSize;
                        // ZaxisCurrent
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].ZaxisCurrent = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].ZaxisCurrent;
                        // ZaxisSlew
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].ZaxisSlew = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].ZaxisSlew;
                        // ZaxisLimitType
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].ZaxisLimitType = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].ZaxisLimitType;

                        //LaneConfiguration::Calibration::NormalizationLocal was once stored in LaneConfiguration.
                        //  It was moved to Sensor Configuration, but migration code must remain
                        //  This is the Discovery part of the migration...
                        var discovery_nlocal = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].CameraLighting.Calibration.NormalizationLocal;
                        // This must run before the whole CameraLighting value is replaced on the
                        // next statement. It copies the lane's existing NormalizationLocal into
                        // the discovery record, so the lane's value is kept when the lighting
                        // settings are overwritten.
                        CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].CameraLighting.Calibration.NormalizationLocal = discovery_nlocal;
                        // CameraLighting...
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].CameraLighting = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].CameraLighting;

                        // The configuration number and the in-module index let a flat slot be
                        // traced back to the module and sensor it came from.
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].InspectionModuleConfigurationNumber = CurrentInspectionModuleDiscoveryConfiguration.ConfigurationNumber;

                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].InspectionModuleSensorIndex = SensorIndex;

                        // SharesSensor is stored relative to the module, and -1 means the sensor
                        // shares with none. Other values get the module's starting offset added to
                        // become a flat slot. For example, an offset of 3 and a SharesSensor of 1
                        // give slot 4.
                        if (CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].CameraLighting.SharesSensor != -1)
                        {
                            LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].CameraLighting.SharesSensor = CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].CameraLighting.SharesSensor + InspectionModuleIndexOffset;
                        }

                        // Returns 0 when the sensor's MAC is not among the discovered devices.
                        LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2].ServerIndex = FindServerIndex(CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].MACAddress);

						// Returns an empty string when the device or its camera data is not found.
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[SensorIndex2]._SensorModelName = Discovery.FindDeviceModelName(CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].MACAddress);

						// Moves to the next flat slot. Its final value is the lane's total sensor
						// count stored below.
						SensorIndex2++;
                    }
                }

                // NumberOfSensors...
                LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors = SensorIndex2;

                // The second save for a newly created lane, and the only save for an existing one.
                // It persists every discovery value written above.
                LaneConfigurationLib.LaneConfiguration.Instance().Save(LaneNumber, true);

            }
        }

        /// <summary>
        /// Moves a lane folder aside to the first free backup name, formed by appending "_DBAK" and
        /// a three-digit counter to the lane folder path. Returns true when the move succeeds and
        /// also when there is no lane folder to move. Errors are passed to the default handler:
        /// fatal ones are rethrown and the rest return false.
        /// </summary>
        private static bool RenameLaneDirectoryToBackup(int laneIndex)
        {
            try
            {
                var sDirPath = GUIElementsLib.ProjectFileLocations.BuildLaneDirectoryPath(laneIndex + 1);
                if (System.IO.Directory.Exists(sDirPath))
                {
                    var bkupDirIndex = 0;
                    // The counter starts at 0 and is zero-padded to three digits, so the first
                    // candidate ends in "_DBAK000", then "_DBAK001", and so on.
                    var sBkupDir = string.Format("_DBAK{0:D3}", bkupDirIndex);
                    var sBkupDirPath = sDirPath + sBkupDir;
                    // A candidate is skipped if either a folder or a file already has that name,
                    // because Directory.Move cannot overwrite either.
                    while (System.IO.Directory.Exists(sBkupDirPath) ||
                            System.IO.File.Exists(sBkupDirPath))
                    {
                        bkupDirIndex++;
                        sBkupDir = string.Format("_DBAK{0:D3}", bkupDirIndex);
                        sBkupDirPath = sDirPath + sBkupDir;
                    }
                    System.IO.Directory.Move(sDirPath, sBkupDirPath);
                }

                return true;
            }
            catch (Exception ex)
            {
                Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
                if (Misc.Exceptions.DefaultExceptionHandler.IsFatalException(ex))
                {
                    throw;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true only if the folder exists and holds at least one file anywhere in its
        /// subtree. Empty folder trees and missing folders give false. Non-fatal errors also give
        /// false, and fatal ones are rethrown.
        /// </summary>
        private static bool IsDirectoryWithFiles(string sDirPath)
        {
            try
            {
                if (System.IO.Directory.Exists(sDirPath))
                {
                    var asSubFiles = System.IO.Directory.GetFiles(sDirPath, "*.*", System.IO.SearchOption.AllDirectories);
                    var fFiles = (asSubFiles.Length > 0);
                    return fFiles;
                }
                return false;
            }
            catch (Exception ex)
            {
                Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
                if (Misc.Exceptions.DefaultExceptionHandler.IsFatalException(ex))
                {
                    throw;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true when a saved configuration exists and either the hardware matches it (no
        /// new and no missing devices) or one of the early-exit cases applies. Returns false for a
        /// new system, for a mismatch, and for a cancel. cancelled is set only when backup is
        /// refused or fails, and cancelledByUser tells those two apart. discoveredCameras stays
        /// null unless hardware discovery runs.
        /// </summary>
        public static bool CheckConfiguration(out Camera.DiscoveredCameras  discoveredCameras, out bool IsNewSystem, out int DiscNewDevices, out bool cancelled, out bool cancelledByUser)
        {
            cancelledByUser = false;
            cancelled = false;

            // Load's result says whether the discovery configuration file existed. A missing file
            // is what marks the system as new.
            var fDiscoveryConfigurationFileExists = DiscoveryConfiguration.Load();

            DiscoveryConfiguration.ApplyExistingSettingsFromLanes();

            IsNewSystem = !fDiscoveryConfigurationFileExists;
            discoveredCameras = null;
            DiscNewDevices = 0;

            if (IsNewSystem)
            {
                // Warn the user before deleting/moving files in an existing system's project
                // folders...
                var fSomeLaneFilesExist = false;
                // Scans lanes 1 to 8 and stops after the first lane that has files. Within one
                // lane, all five folders are still checked, because |= on bool evaluates both
                // sides.
                for (var i = 0; (i < 8) && (!fSomeLaneFilesExist); i++)
                {
                    var laneNumber = i + 1;
                    fSomeLaneFilesExist |= IsDirectoryWithFiles(GUIElementsLib.ProjectFileLocations.BuildLaneConfigurationDirectoryPath(laneNumber));
                    fSomeLaneFilesExist |= IsDirectoryWithFiles(
                                    GUIElementsLib.ProjectFileLocations.BuildImagesPath(laneNumber));
                    fSomeLaneFilesExist |= IsDirectoryWithFiles(
                                    GUIElementsLib.ProjectFileLocations.BuildInspectionTemplatesPath(laneNumber));
                    fSomeLaneFilesExist |= IsDirectoryWithFiles(
                                    GUIElementsLib.ProjectFileLocations.BuildPartProgramPath(laneNumber));
                    fSomeLaneFilesExist |= IsDirectoryWithFiles(
                                    GUIElementsLib.ProjectFileLocations.BuildLaneDirectoryPath(laneNumber, "Statistics"));
                }
                // The warning is shown only when some lane folder already contains files. A new
                // system with empty or missing folders goes straight to the backup step.
                if (fSomeLaneFilesExist)
                {
                    var sWarnMsg = new Selmerix.Localization.RecursiveMsgList();
                    sWarnMsg.Add(Selmerix.Localization.Msg.S("`Intellispec believes this is a new system ("
                        + "no Discovery configuration file found)."));
                    sWarnMsg.Add(Selmerix.Localization.SpacingMsg.NewLine);
                    sWarnMsg.Add(Selmerix.Localization.SpacingMsg.NewLine);
                    sWarnMsg.Add(Selmerix.Localization.Msg.S("`All existing configuration data will be lost ("
                        + "a backup will be created)."));
                    sWarnMsg.Add(Selmerix.Localization.SpacingMsg.NewLine);
                    sWarnMsg.Add(Selmerix.Localization.SpacingMsg.NewLine);
                    sWarnMsg.Add(Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Do_you_wish_to_continue_.Dflt));

                    var result = PopupDialogLib.PMessageBox.Show(
                        sWarnMsg,
                        Selmerix.Localization.Msg.F_Caps(Selmerix.Localization.Str.Warning.MessageCaption),
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning);
                    // OK or Yes continues. Cancel, or closing the box, aborts with both cancel
                    // flags set and with no folders touched.
                    if ((result != DialogResult.OK) && (result != DialogResult.Yes))
                    {
                        cancelled = true;
                        cancelledByUser = true;
                        return false;
                    }
                }

                // Backup existing lane configuration directories to make room for new system...
                for (var laneIndex = 0; laneIndex < 8; laneIndex++)
                {
                    try
                    {
                        // Every one of lanes 1 to 8 is backed up, and a lane without a folder
                        // counts as success. On the first failure the user sees the folder path,
                        // and the method returns false with cancelled set but cancelledByUser
                        // clear. Lanes already renamed stay renamed.
                        var fRenameSucceeded = RenameLaneDirectoryToBackup(laneIndex);
                        if (!fRenameSucceeded)
                        {
                            var sFailMsg = new Selmerix.Localization.RecursiveMsgList();
                            sFailMsg.Add(Selmerix.Localization.Msg.S("`Backup failed. Cannot proceed."));
                            sFailMsg.Add(Selmerix.Localization.SpacingMsg.NewLine);
                            sFailMsg.Add(Selmerix.Localization.SpacingMsg.NewLine);
                            sFailMsg.Add(Selmerix.Localization.Msg.S("`Please make sure that the following directory and any file it contains are not in use:"));
                            sFailMsg.Add(Selmerix.Localization.SpacingMsg.NewLine);
                            sFailMsg.Add(Selmerix.Localization.SpacingMsg.NewLine);
                            sFailMsg.Add(Selmerix.Localization.Msg.L(
                                GUIElementsLib.ProjectFileLocations.BuildLaneDirectoryPath(laneIndex + 1)));
                            PMessageBox.Show(
                                    sFailMsg,
                                    Selmerix.Localization.Msg.F_Caps(Selmerix.Localization.Str.Error.Dflt),
                                    MessageBoxIcon.Error);
                            cancelled = true;
                            cancelledByUser = false;
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // When the handler returns true the exception is rethrown. Otherwise the
                        // loop carries on with the next lane.
                        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                        {
                            throw;
                        }
                    }
                }
            }

            // "DiscNewDevices" is a bit misleading, because this is the "All Devices" count
            DiscNewDevices = Discovery.NewDeviceCount;

            // For an existing configuration there are two early exits that skip hardware discovery
            // entirely, leaving discoveredCameras null. DiscNewDevices then holds whatever
            // NewDeviceCount had from an earlier run, which is 0 if none has run.
            if (fDiscoveryConfigurationFileExists)
            {
                // Check for the special case with zeros for all Lane PartTracker_MACAddresses...
                if (DiscoveryLib.DiscoveryConfiguration.LaneConfiguration[0].PartTracker_MACAddress.IsNull() && DiscoveryLib.DiscoveryConfiguration.LaneConfiguration[1].PartTracker_MACAddress.IsNull() && DiscoveryLib.DiscoveryConfiguration.LaneConfiguration[2].PartTracker_MACAddress.IsNull() && DiscoveryLib.DiscoveryConfiguration.LaneConfiguration[3].PartTracker_MACAddress.IsNull() && DiscoveryLib.DiscoveryConfiguration.LaneConfiguration[4].PartTracker_MACAddress.IsNull() && DiscoveryLib.DiscoveryConfiguration.LaneConfiguration[5].PartTracker_MACAddress.IsNull() && DiscoveryLib.DiscoveryConfiguration.LaneConfiguration[6].PartTracker_MACAddress.IsNull() && DiscoveryLib.DiscoveryConfiguration.LaneConfiguration[7].PartTracker_MACAddress.IsNull())
                {
                    // "DiscNewDevices" is a bit misleading, because this is the "All Devices" count (for a special case with no cameras)
                    DiscNewDevices = Discovery.NewDeviceCount;

                    // All eight lanes having a null part-tracker MAC is treated as a configuration
                    // with nothing to check.
                    return true;
                }
                else if (Utility.GuiUtility.IsIntellitrainer())
                {
                    DiscNewDevices = Discovery.NewDeviceCount;

                    return true;
                }
            }


            // Under the IsIntellitrainer check no hardware is scanned, so a new system reaches the
            // return below with discoveredCameras null and the counters unchanged.
            if (Utility.GuiUtility.IsIntellitrainer() == false)
            {
                DiscoverHardwareDevices(out discoveredCameras);
            }

            // "DiscNewDevices" is a bit misleading, because this is the "All Devices" count (for a new system)
            DiscNewDevices = Discovery.NewDeviceCount;

            // An existing system passes only when nothing is new and nothing is missing. A new
            // system always returns false here.
            if (!IsNewSystem)
            {
                if (NewDeviceCount == 0 && MissingDeviceCount == 0)
                    return true;						// Configuration file and hardware agree
                else
                    return false;						// differences exist
            }

            return false;
        }


        /// <summary>
        /// Runs full discovery and drops the camera list. The static counters and DiscoveredDevices
        /// are still updated.
        /// </summary>
        public static void DiscoverHardwareDevices()
        {
            Camera.DiscoveredCameras discoveredCameras;

            DiscoverHardwareDevices(out discoveredCameras);
        }

        /// <summary>
        /// Runs PDN discovery, then camera discovery, and appends each camera to DiscoveredDevices
        /// starting at its current Count. The unused and missing checks run last because both read
        /// the completed DiscoveredDevices list.
        /// </summary>
        public static void DiscoverHardwareDevices( out Camera.DiscoveredCameras discoveredCameras  )
        {
            if (m_HWDiscovery == null)
                m_HWDiscovery = new PDN_Discovery();

            m_HWDiscovery.DiscoverAllPDN();

            // Camera Discovery...
            Camera.DiscoveredCameras myDiscoveredCameras = new Camera.DiscoveredCameras();

            // Cameras are initialised, scanned and released in that order. Everything copied
            // afterwards comes from myDiscoveredCameras, not from a live camera.
            Camera.InitCameras();

            Camera.DiscoverCameras(myDiscoveredCameras);

            Camera.ReleaseCameras();


            // Add camera data to the master-discovered-device list...
            if (myDiscoveredCameras.NumberOfCameras > 0)
            {
                for (var cameraIndex = 0; cameraIndex < myDiscoveredCameras.NumberOfCameras; cameraIndex++)
                {
                    // Set Device Type...
                    DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = (myDiscoveredCameras.Data[cameraIndex].IsColor ? DeviceTypes.ColorCamera : DeviceTypes.MonochromeCamera);
                    // Assign camera a name...
                    DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Camera_R0.Dflt, (cameraIndex + 1));
                    // Assign camera MAC-address
                    for (int i = 0; i < 6; i++)
                        DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Address[i] = myDiscoveredCameras.Data[cameraIndex].MACAddress[i];
                    // Assign camera IP-address
                    DiscoveredDevices.Devices[DiscoveredDevices.Count].IPAddress = myDiscoveredCameras.Data[cameraIndex].IPAddress;
                    DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorHeight = myDiscoveredCameras.Data[cameraIndex].SensorHeight;
                    DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorWidth = myDiscoveredCameras.Data[cameraIndex].SensorWidth;
                    DiscoveredDevices.Devices[DiscoveredDevices.Count].ServerIndex = myDiscoveredCameras.Data[cameraIndex].ServerIndex;

                    // Save the GenIcam-XML-Camera-Config data with the device description...
                    DiscoveredDevices.Devices[DiscoveredDevices.Count].CameraData_ = myDiscoveredCameras.Data[cameraIndex];

                    // Count is raised only after every field is set, so all the writes above
                    // target the same new slot.
                    DiscoveredDevices.Count++;
                }
            }

            CheckForUnusedHardware();
            CheckForMissingHardware();

            discoveredCameras = myDiscoveredCameras;
        }


        /// <summary>
        /// Marks each discovered device whose MAC appears in the configuration slot that matches
        /// its type. Part trackers are checked against lane tracker MACs, lighting controllers
        /// against module LCB MACs, stepper controllers against sensor gateway MACs, and cameras
        /// and BrinoRel controllers against sensor MACs. Devices of any other type are never
        /// marked, so they are counted as new. The unassigned list is then rebuilt from every
        /// unmarked device.
        /// </summary>
        public static void CheckForUnusedHardware()
        {
            // This array runs parallel to DiscoveredDevices.Devices, with entry i belonging to
            // device i.
            bool[] DevicePresentInUse = new bool[200];

            // Setup bool array...
            for (int Index = 0; Index < 200; Index++)
            {
                DevicePresentInUse[Index] = false;
            }

            // With no discovered devices or no lanes, nothing is marked, so every discovered
            // device is treated as unassigned.
            if (DiscoveredDevices.Count > 0 && DiscoveryConfiguration.NumberOfLanes > 0)
            {
                // Check to see if each discovered device is used in the Discovery Lane Configuration...
                for (int Index = 0; Index < DiscoveredDevices.Count; Index++)
                {
                    switch (DiscoveredDevices.Devices[Index].DeviceType)
                    {
                        case DeviceTypes.PartTracker:
                            // Part Tracker...
                            for (int LaneIndex = 0; LaneIndex < DiscoveryConfiguration.NumberOfLanes; LaneIndex++)
                            {
                                // The first lane whose tracker MAC matches marks the device and
                                // ends the search for this device.
                                if (DiscoveredDevices.Devices[Index].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[LaneIndex].PartTracker_MACAddress))
                                { DevicePresentInUse[Index] = true; break; }
                            }
                            break;
                        case DeviceTypes.LightingController:
                            // Lighting Controller...
                            for (int LaneIndex = 0; LaneIndex < DiscoveryConfiguration.NumberOfLanes; LaneIndex++)
                            {
                                if (DiscoveryConfiguration.LaneConfiguration[LaneIndex].NumberOfInspectionModules > 0)
                                {
                                    for (int MID_Index = 0; MID_Index < DiscoveryConfiguration.LaneConfiguration[LaneIndex].NumberOfInspectionModules; MID_Index++)
                                    {
                                        InspectionModuleDiscoveryConfiguration CurrentInspectionModuleDiscoveryConfiguration = DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[MID_Index];

                                        // Each break leaves only the module loop, but once the
                                        // entry is true the remaining lanes cannot clear it.
                                        if (DiscoveredDevices.Devices[Index].MACAddress.Compare(CurrentInspectionModuleDiscoveryConfiguration.LCB1_MACAddress))
                                        { DevicePresentInUse[Index] = true; break; }

                                        if (DiscoveredDevices.Devices[Index].MACAddress.Compare(CurrentInspectionModuleDiscoveryConfiguration.LCB2_MACAddress))
                                        { DevicePresentInUse[Index] = true; break; }

                                        if (DiscoveredDevices.Devices[Index].MACAddress.Compare(CurrentInspectionModuleDiscoveryConfiguration.LCB3_MACAddress))
                                        { DevicePresentInUse[Index] = true; break; }

                                        if (DiscoveredDevices.Devices[Index].MACAddress.Compare(CurrentInspectionModuleDiscoveryConfiguration.LCB4_MACAddress))
                                        { DevicePresentInUse[Index] = true; break; }
                                    }
                                }
                            }
                            break;
                        case DeviceTypes.StepperController:
                            // Stepper Controller...
                            for (int LaneIndex = 0; LaneIndex < DiscoveryConfiguration.NumberOfLanes; LaneIndex++)
                            {
                                if (DiscoveryConfiguration.LaneConfiguration[LaneIndex].NumberOfInspectionModules > 0)
                                {
                                    for (int MID_Index = 0; MID_Index < DiscoveryConfiguration.LaneConfiguration[LaneIndex].NumberOfInspectionModules; MID_Index++)
                                    {
                                        InspectionModuleDiscoveryConfiguration CurrentInspectionModuleDiscoveryConfiguration = DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[MID_Index];

                                        if (CurrentInspectionModuleDiscoveryConfiguration.NumberOfSensors > 0)
                                        {
                                            for (int SensorIndex = 0; SensorIndex < CurrentInspectionModuleDiscoveryConfiguration.NumberOfSensors; SensorIndex++)
                                            {
                                                // Stepper controllers are matched against gateway
                                                // MACs whether or not the sensor's UseGateway is
                                                // set.
                                                if (DiscoveredDevices.Devices[Index].MACAddress.Compare(CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].Gateway_MACAddress))
                                                { DevicePresentInUse[Index] = true; break; }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case DeviceTypes.BrinoRelController:
                        case DeviceTypes.MonochromeCamera:
                        case DeviceTypes.ColorCamera:
                            // Sensor devices...
                            for (int LaneIndex = 0; LaneIndex < DiscoveryConfiguration.NumberOfLanes; LaneIndex++)
                            {
                                if (DiscoveryConfiguration.LaneConfiguration[LaneIndex].NumberOfInspectionModules > 0)
                                {
                                    for (int MID_Index = 0; MID_Index < DiscoveryConfiguration.LaneConfiguration[LaneIndex].NumberOfInspectionModules; MID_Index++)
                                    {
                                        InspectionModuleDiscoveryConfiguration CurrentInspectionModuleDiscoveryConfiguration = DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[MID_Index];

                                        if (CurrentInspectionModuleDiscoveryConfiguration.NumberOfSensors > 0)
                                        {
                                            for (int SensorIndex = 0; SensorIndex < CurrentInspectionModuleDiscoveryConfiguration.NumberOfSensors; SensorIndex++)
                                            {
                                                if (DiscoveredDevices.Devices[Index].MACAddress.Compare(CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].MACAddress))
                                                { DevicePresentInUse[Index] = true; break; }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            // Ignore, because we don't need to be concerned with these devices...
                            break;
                    }
                }
            }

            // Now take all the unused devices, and add them to the Un-Assigned devices list...

            NewDeviceCount = 0;
            // Both new-device counts and the unassigned list are reset here, so each call rebuilds
            // them from scratch instead of adding to earlier results.
            NewPartTrackerCount = 0;
            DiscoveryConfiguration.NumberOfUnassignedDevices = 0;
            for (int DevIndex = 0; DevIndex < DiscoveredDevices.Count; DevIndex++)
            {
                if (DevicePresentInUse[DevIndex] == false)
                {
                    NewDeviceCount++;
                    if (DiscoveredDevices.Devices[DevIndex].DeviceType == DeviceTypes.PartTracker)
                        NewPartTrackerCount++;

                    // Unassigned devices keep their discovery order. The list index is the running
                    // count of unused devices, not the device's index.
                    DiscoveryConfiguration.UnassignedDevices[DiscoveryConfiguration.NumberOfUnassignedDevices] = DiscoveredDevices.Devices[DevIndex];
                    DiscoveryConfiguration.NumberOfUnassignedDevices++;
                }
            }

        }


        /// <summary>
        /// Counts configured MAC addresses that have no discovered device, one per occurrence, so a
        /// MAC used in two slots counts twice. All four LCB slots of every module are checked. A
        /// sensor's gateway is checked only when its UseGateway is set.
        /// </summary>
        public static void CheckForMissingHardware()
        {
            MissingDeviceCount = 0;
            MissingPartTrackerCount = 0;

            if (DiscoveryConfiguration.NumberOfLanes > 0)
            {
                for (int LaneIndex = 0; LaneIndex < DiscoveryConfiguration.NumberOfLanes; LaneIndex++)
                {
                    // Every lane adds to both counters when its part tracker is absent.
                    if (!DiscoveredDevices.DeviceIsPresent(DiscoveryConfiguration.LaneConfiguration[LaneIndex].PartTracker_MACAddress))
                    {
                        MissingDeviceCount++;
                        MissingPartTrackerCount++;
                    }

                    if (DiscoveryConfiguration.LaneConfiguration[LaneIndex].NumberOfInspectionModules > 0)
                    {
                        for (int MID_Index = 0; MID_Index < DiscoveryConfiguration.LaneConfiguration[LaneIndex].NumberOfInspectionModules; MID_Index++)
                        {
                            InspectionModuleDiscoveryConfiguration CurrentInspectionModuleDiscoveryConfiguration = DiscoveryConfiguration.LaneConfiguration[LaneIndex].InspectionModuleConfiguration[MID_Index];

                            if (!DiscoveredDevices.DeviceIsPresent(CurrentInspectionModuleDiscoveryConfiguration.LCB1_MACAddress))
                                MissingDeviceCount++;

                            if (!DiscoveredDevices.DeviceIsPresent(CurrentInspectionModuleDiscoveryConfiguration.LCB2_MACAddress))
                                MissingDeviceCount++;

                            if (!DiscoveredDevices.DeviceIsPresent(CurrentInspectionModuleDiscoveryConfiguration.LCB3_MACAddress))
                                MissingDeviceCount++;

                            if (!DiscoveredDevices.DeviceIsPresent(CurrentInspectionModuleDiscoveryConfiguration.LCB4_MACAddress))
                                MissingDeviceCount++;

                            if (CurrentInspectionModuleDiscoveryConfiguration.NumberOfSensors > 0)
                            {
                                for (int SensorIndex = 0; SensorIndex < CurrentInspectionModuleDiscoveryConfiguration.NumberOfSensors; SensorIndex++)
                                {
                                    if (!DiscoveredDevices.DeviceIsPresent(CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].MACAddress))
                                    {
                                        MissingDeviceCount++;
                                    }

                                    if (CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].UseGateway)
                                    {
                                        // A gateway is counted as missing only for sensors
                                        // configured to use one.
                                        if (!DiscoveredDevices.DeviceIsPresent(CurrentInspectionModuleDiscoveryConfiguration.SensorConfiguration[SensorIndex].Gateway_MACAddress))
                                        MissingDeviceCount++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Maps a MAC to an IP address. A null MAC gives 0. A non-null MAC with no discovered
        /// device gives 1, which keeps it apart from the null case. Otherwise it gives the IP of
        /// the first discovered device with an equal MAC, found by a linear scan.
        /// </summary>
        private static uint FindIPAddress(MACAddress MAC)
        {
            uint IPAddress;

            if (MAC.IsNull())
            {
                IPAddress = 0;
            }
            else
            {
                IPAddress = 1;		// Intialize to something other than 0 (reserve 0 for on MacAddress) for nonparticipating devices that will be assigned 0x..:00:00 later in the code

                for (int Index = 0; Index < DiscoveredDevices.Count; Index++)
                {
                    if (MAC.Compare(DiscoveredDevices.Devices[Index].MACAddress))
                    {
                        IPAddress = DiscoveredDevices.Devices[Index].IPAddress;
                        break;
                    }
                }
            }
            return IPAddress;
        }
        
        
        /// <summary>
        /// Gives the server index of the discovered device with this MAC, or 0 when there is none.
        /// </summary>
        private static int FindServerIndex(MACAddress MAC)
        {
            int serverIndex;

            DeviceDescription camera = DiscoveredDevices.GetDescriptionForDeviceAt(MAC);
            if (camera == null)
            {
                serverIndex = 0;
            }
            else
            {
                serverIndex = camera.ServerIndex;
            }
            return serverIndex;
        }

		/// <summary>
		/// Gives the model name held in a discovered device's camera data. It falls back to an
		/// empty string when the MAC is unknown, when the device has no camera data (for example,
		/// one not added by camera discovery), or when the name itself is null.
		/// </summary>
		public static string FindDeviceModelName(MACAddress MAC)
        {
            string SensorModelName;

            DeviceDescription camera = DiscoveredDevices.GetDescriptionForDeviceAt(MAC);
            if (camera == null)
            {
                SensorModelName = "";
            }
            else
            {
                // We receive "deviceId" in discovery.xml-file...
                if (camera.CameraData_ == null) { SensorModelName = ""; }
                else { SensorModelName = camera.CameraData_.Value.DeviceModelName ?? ""; }
            }
            return SensorModelName;
        }


        /// <summary>
        /// Both multi-camera master and slave are treated as monochrome sensors, and so is any
        /// device type not listed.
        /// </summary>
        private static SensorTypes ConvertSensorType(DeviceTypes DeviceType)
        {
            switch (DeviceType)
            {
                case DeviceTypes.MultiCameraMaster:
                case DeviceTypes.MultiCameraSlave:
                case DeviceTypes.MonochromeCamera:
                    return SensorTypes.MonochromeCamera;
				case DeviceTypes.ColorCamera:
                    return SensorTypes.ColorCamera;
                case DeviceTypes.BrinoRelController:
                    return SensorTypes.BrinoRelController;

                default:
                    return SensorTypes.MonochromeCamera;
            }
        }


        /// <summary>
        /// Makes sure GENIEDIR is set, deletes any old firmware report, runs the device manager
        /// tool under that folder's bin directory and waits for it to finish. A report file present
        /// afterwards is taken to mean that firmware was updated. In that case the method polls
        /// once a second, for up to 180 seconds, until as many cameras respond as were discovered.
        /// </summary>
        public static void CheckCameraFirmware(Camera.DiscoveredCameras discoveredCameras)
        {
            bool good;
            int cameraCount;
            int cameraCountIndex;
            int delayCnt;
            string genieDir;
            bool resetInProcess;
            string DalsaPath;
            string DalsaArg;

            good = true;
			genieDir = System.Environment.GetEnvironmentVariable("GENIEDIR");
			// When the variable is missing, a default path is set. SetEnvironmentVariable with no
			// target changes only the current process, and the value is then read back.
			if (genieDir == null)
			{
				System.Environment.SetEnvironmentVariable("GENIEDIR", "C:\\DALSA\\GENIE");
				genieDir = System.Environment.GetEnvironmentVariable("GENIEDIR");
			}

			var firmwareReportPath = genieDir + @"\bin\report.txt"; 
			var firmwareReport = new System.IO.FileInfo(firmwareReportPath);
			if (firmwareReport.Exists)
			{
				// Deleting a report left over from an earlier run means that any report found
				// afterwards comes from this run.
				firmwareReport.Delete();
			}

			var waitMessage = new PMessageBoxNonModal();

			waitMessage.SetPreferredTopOffset(50);
			waitMessage.Show(
					Selmerix.Localization.Msg.S("`The system is checking camera firmware for proper revision."),
					Selmerix.Localization.Msg.F("`Please Wait..."),  
					MessageBoxIcon.Information);
			
	
			DalsaPath = genieDir + @"\bin\CorDeviceManager.exe";

			DalsaArg = @"/bcor tiger_gige_vision /f";
			// When the tool cannot be started, an error is shown and the reset wait below is
			// skipped.
			if (!Misc.UtilityClasses.ProcessUtility.RunProcessWait(DalsaPath, DalsaArg))
			{
				var failMsg = new Selmerix.Localization.RecursiveMsgList();
				failMsg.Add(Selmerix.Localization.SpacingMsg.NewLine);
				failMsg.Add(Selmerix.Localization.SpacingMsg.NewLine);
				failMsg.Add(Selmerix.Localization.Msg.S("`Camera firmware check failed to start."));
				PopupDialogLib.PMessageBox.Show(failMsg, MessageBoxIcon.Error);
				good = false;
			}
			waitMessage.Close();
			System.Threading.Thread.Sleep(1000);
			// FileInfo caches its Exists state, so Refresh is needed after the tool ran and the
			// one-second pause passed.
			firmwareReport.Refresh();	//in case we made one while we were working

            
			if (good && firmwareReport.Exists)
			{
				var progressMessage = new Selmerix.Localization.RecursiveMsgList();
				progressMessage.Add(Selmerix.Localization.Msg.S("`Camera firmware was updated. Please wait while the cameras are reset."));
				var progressForm = new PMessageBoxNonModal();
				progressForm.Show(
					progressMessage, 
					Selmerix.Localization.Msg.F("`Please Wait..."), 
					MessageBoxIcon.Information);

				cameraCount = discoveredCameras.NumberOfCameras;
				cameraCountIndex = 0;
				resetInProcess = false;
				delayCnt = 0;
				// Each failed poll sleeps one second, so the wait lasts about three minutes at
				// most. If zero cameras were discovered, the success test can never pass, so the
				// loop runs the full 180 polls and then shows the timeout message.
				while (!resetInProcess && (delayCnt < 180))
				{
					cameraCountIndex = Camera.NumberOfCamerasResponding();
					if ((cameraCountIndex >= discoveredCameras.NumberOfCameras) && (discoveredCameras.NumberOfCameras != 0))
					{
						resetInProcess = true;
					}
					else
					{
						System.Threading.Thread.Sleep(1000);
						delayCnt++;
					}
				}
				progressForm.Close();
				// Reached only when the poll limit ran out before enough cameras responded, and
				// the user is asked to reset the hardware by hand.
				if (!resetInProcess)
				{
					var resetMsg = new Selmerix.Localization.RecursiveMsgList();
					resetMsg.Add(Selmerix.Localization.SpacingMsg.NewLine);
					resetMsg.Add(Selmerix.Localization.SpacingMsg.NewLine);
					resetMsg.Add(Selmerix.Localization.Msg.S("`Resetting the cameras timed out before succeeding."));
					resetMsg.Add(Selmerix.Localization.Msg.S("`Please reset the camera hardware."));
					PopupDialogLib.PMessageBox.Show(resetMsg);
				}
			}
        }


    }
}
