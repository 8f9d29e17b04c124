using System;
using System.IO;
using System.Windows.Forms;

using Exceptions = Misc.Exceptions;
using Localization = Selmerix.Localization;

using Misc;
using Misc.Intellispec;

using Logging;

using LaneConfigurationLib;

namespace DiscoveryLib
{
	/// <summary>
	/// This class is used to search for hardware devices and correlate them with lane configuration files.
	/// </summary>
	public class Discovery
	{
		public static bool IsNewSystem = false;
		private static PDN_Discovery m_HWDiscovery = null;

		/// <summary>
		/// Set by CheckForUnusedHardware and CheckForMissingHardware and read by
		/// CheckConfiguration. They keep the last computed values between calls.
		/// </summary>
		public static int NewDeviceCount;
		public static int NewPartTrackerCount;
		public static int MissingDeviceCount;
		public static int MissingPartTrackerCount;

		public static void UpdateLaneConfigurationFiles()
		{

			for (int i = 0; i < DiscoveryConfiguration.NumberOfLanes; i++)
			{
				// Discovery lanes are indexed from 0, while lane numbers and paths start at 1.
				int laneNumber = i + 1;

				int totalSensorCount = 0;

				// If there are no inspection modules, create the required directories.  If there are inspection modules, calculate the number of sensors
				// and then create the required directories.
				if (DiscoveryConfiguration.LaneConfiguration[i].NumberOfInspectionModules > 0) // i = 0 based, but lanes are 1 based
				{
					for (int g = 0; g < DiscoveryConfiguration.LaneConfiguration[i].NumberOfInspectionModules; g++)
					{
						totalSensorCount += DiscoveryConfiguration.LaneConfiguration[i].InspectionModuleConfiguration[g].NumberOfSensors;
					}
				}

				// Sensor image folders are created only together with a new lane directory. An
				// existing lane is loaded instead, so sensors added later get no Sensor n folder
				// here.
				if (!Directory.Exists(GUIElementsLib.ProjectFileLocations.BuildLaneDirectoryPath(laneNumber)))
				{
					Directory.CreateDirectory(GUIElementsLib.ProjectFileLocations.BuildLaneDirectoryPath(laneNumber));
					Directory.CreateDirectory(GUIElementsLib.ProjectFileLocations.BuildImagesPath(laneNumber));    //Create Lane n\Images
					// Writes a file for the new lane before its fields are filled in. The
					// completed configuration is saved again at the end of this loop pass.
					LaneConfigurationLib.LaneConfiguration.Instance().Save(laneNumber, true);

					// Create the sensor directories.
					for (int sensorIndex = 0; sensorIndex < totalSensorCount; sensorIndex++)
					{
						string imagesPath = GUIElementsLib.ProjectFileLocations.BuildImagesPath(laneNumber);
						imagesPath = imagesPath + @"\Sensor " + (sensorIndex + 1).ToString();
						Directory.CreateDirectory(imagesPath);
					}
				}
				else
				{
					LaneConfigurationLib.LaneConfiguration.Instance().Load(laneNumber);
				}

				LaneConfigurationLib.LaneConfiguration.Instance().Name = DiscoveryConfiguration.LaneConfiguration[i].Name;

				// We can only update the IP address and not the MAC Address.  This is only applicable for a conversion from an x.xx Intellispec to an x.xx+1
                //Intellispec system.  The part tracker IP Address was never originally stored in the lane configuration files and because it has a fixed address
				// there was no need to update this.

				LaneConfigurationLib.LaneConfiguration.Instance().PartTracker_IPAddress = FindIPAddress(DiscoveryConfiguration.LaneConfiguration[i].PartTracker_MACAddress);
				LaneConfigurationLib.LaneConfiguration.Instance().PDNIO_IPAddress = FindIPAddress(DiscoveryConfiguration.LaneConfiguration[i].PDNIO_MACAddress);
				LaneConfigurationLib.LaneConfiguration.Instance().Gateway_IPAddress = FindIPAddress(DiscoveryConfiguration.LaneConfiguration[i].Gateway_MACAddress);
				LaneConfigurationLib.LaneConfiguration.Instance().NumberOfRejecters  = DiscoveryConfiguration.LaneConfiguration[i].NumberOfRejecters;
				LaneConfigurationLib.LaneConfiguration.Instance().ConfiguredPartType = Misc.Intellispec.GroupPartTypeID.FromIndex(DiscoveryConfiguration.LaneConfiguration[i].ConfiguredPartType);
                LaneConfigurationLib.LaneConfiguration.Instance().EnableCorrelation = DiscoveryConfiguration.LaneConfiguration[i].EnableCorrelation;
                LaneConfigurationLib.LaneConfiguration.Instance().CorrelationForwarding = DiscoveryConfiguration.LaneConfiguration[i].EnableCorrelationForwarding ? LaneConfigurationLib.LaneConfiguration.CorrelationForwarding_t.SlaveNormal : LaneConfigurationLib.LaneConfiguration.CorrelationForwarding_t.Off;
                LaneConfigurationLib.LaneConfiguration.Instance().CorrelationForwardingMaster = DiscoveryConfiguration.LaneConfiguration[i].EnableCorrelationForwardingMaster;
                LaneConfigurationLib.LaneConfiguration.Instance().CorrelationForwardingMachinePartAlignment = DiscoveryConfiguration.LaneConfiguration[i].CorrelationForwardingMachinePartAlignment;
				LaneConfigurationLib.LaneConfiguration.Instance().PartTrackerType = DiscoveryConfiguration.LaneConfiguration[i].PartTrackerType;

				// Flattens the sensors of all modules into one lane-wide index. Modules with 2 and
				// 3 sensors fill entries 0-1 and 2-4, and NumberOfSensors becomes 5.
				int sensorOverallIndex = 0;

				// Now, loop through the other hardware, but use the sensor configurations to store the MAC Addresses.

				for (int inspectionIndex = 0; inspectionIndex < DiscoveryConfiguration.LaneConfiguration[i].NumberOfInspectionModules; inspectionIndex++)
				{
					InspectionModuleDiscoveryConfiguration iModule = DiscoveryConfiguration.LaneConfiguration[i].InspectionModuleConfiguration[inspectionIndex];
					int iModStartSensorIndex = sensorOverallIndex;

					for (int iSensorIndex = 0; iSensorIndex < iModule.NumberOfSensors; iSensorIndex++)
					{
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].Name  = iModule.SensorConfiguration[iSensorIndex].Name;				
	
						// For muxed configurations the device type value itself is stored as the
						// mux code, and 0 means no mux.
						if (DeviceTypesHelper.IsMuxedCameraConfig(iModule.SensorConfiguration[iSensorIndex].SensorType))
						{
							LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].MuxedCameraConfiguration = (int)iModule.SensorConfiguration[iSensorIndex].SensorType;
						}
						else
						{
							LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].MuxedCameraConfiguration = 0; // no mux
						}
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].SensorType = ConvertSensorType(iModule.SensorConfiguration[iSensorIndex].SensorType);
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].PixelEncodingType = iModule.SensorConfiguration[iSensorIndex].PixelEncodingType;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].DualSnapType = iModule.SensorConfiguration[iSensorIndex].DualSnapType;

						for (int s_MACIndex = 0; s_MACIndex < 6; s_MACIndex++)
						{
							LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].Sensor_MACAddress[s_MACIndex] = iModule.SensorConfiguration[iSensorIndex].MACAddress.Address[s_MACIndex];
							LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].Sensor_MACAddress2[s_MACIndex] = iModule.SensorConfiguration[iSensorIndex].MACAddress2.Address[s_MACIndex];
						}

						// For Tallelix when the SH-15 is assigned, we need to change the MAC Address for sensors that are not the first in the list.
						// This is because, when the SH-15 is assigned, it has been automatically assigned to the first sensor in the Inspection Module by
						// the IsMuxedCameraConfig() routine.  This is the only time where this matters, for all other legacy recipes the camera is
						// assigned to the first sensor in the IM and the correct MAC Address is assigned.  Note that after discovery this second sensor
						// in the IM would report cable not connected because the MAC Address is wrong.

						if (iSensorIndex > 0 && iModule.ConfigurationNumber == 70)   // IP_70 ---- SH-Series
						{
							// This overwrites the MAC in the discovery configuration itself, not
							// only in the lane copy. The Sensor_MACAddress bytes above were copied
							// before this change. The IP address, server index and model name
							// below are looked up with the first sensor's MAC.
							iModule.SensorConfiguration[iSensorIndex].MACAddress = iModule.SensorConfiguration[0].MACAddress;
						}
						// Store IP Address
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].SensorIPAddress = FindIPAddress(iModule.SensorConfiguration[iSensorIndex].MACAddress);
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].SensorIPAddress2 = FindIPAddress(iModule.SensorConfiguration[iSensorIndex].MACAddress2);

						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].DataDepth = iModule.SensorConfiguration[iSensorIndex].Depth;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].T4KAnalogInputNumber = iModule.SensorConfiguration[iSensorIndex].T4KAnalogInputNumber;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].DataHeight = iModule.SensorConfiguration[iSensorIndex].Height;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].DataWidth = iModule.SensorConfiguration[iSensorIndex].Width;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].CameraXoffset = iModule.SensorConfiguration[iSensorIndex].CameraXOffset;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].CameraYoffset = iModule.SensorConfiguration[iSensorIndex].CameraYOffset;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].Exposure = iModule.SensorConfiguration[iSensorIndex].Exposure;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].ImageFlip = iModule.SensorConfiguration[iSensorIndex].ImageFlip;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].ImageFlipMux2 = iModule.SensorConfiguration[iSensorIndex].ImageFlipMux2;
						
						// LCB addresses belong to the module, so every sensor in the module
						// receives the same four LCB IPs.
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].LCB1_IPAddress = FindIPAddress(iModule.LCB1_MACAddress);
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].LCB2_IPAddress = FindIPAddress(iModule.LCB2_MACAddress);
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].LCB3_IPAddress = FindIPAddress(iModule.LCB3_MACAddress);
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].LCB4_IPAddress = FindIPAddress(iModule.LCB4_MACAddress);
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].Gateway_IPAddress = FindIPAddress(iModule.SensorConfiguration[iSensorIndex].Gateway_MACAddress);
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].UseGateway	= iModule.SensorConfiguration[iSensorIndex].UseGateway;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].HasFocusControl	= iModule.SensorConfiguration[iSensorIndex].HasFocusControl;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].HasApertureControl	= iModule.SensorConfiguration[iSensorIndex].HasApertureControl;

						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].HasZaxisControl		= iModule.SensorConfiguration[iSensorIndex].HasZaxisControl;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].ZaxisStepSize		= iModule.SensorConfiguration[iSensorIndex].ZaxisStepSize;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].ZaxisCurrent			= iModule.SensorConfiguration[iSensorIndex].ZaxisCurrent;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].ZaxisSlew			= iModule.SensorConfiguration[iSensorIndex].ZaxisSlew;
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].ZaxisLimitType		= iModule.SensorConfiguration[iSensorIndex].ZaxisLimitType;

						bool? discoveryNormalizationLocal = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].CameraLighting.Calibration.NormalizationLocal;
						iModule.SensorConfiguration[iSensorIndex].CameraLighting.Calibration.NormalizationLocal = discoveryNormalizationLocal;

						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].CameraLighting = iModule.SensorConfiguration[iSensorIndex].CameraLighting;

						// New for version 398/8: Special handling of configuration number.  For TalleLix, do not rely on multicamera master/slave
						// config numbers.  These were broken for 398/8 - and should not be fixed until Intellispec 5...  All systems only have
						// one module, so just assign the config number based on the sensor type.

						if (IsTallelix(iModule.SensorConfiguration[iSensorIndex].SensorType))
						{
							// TalleLix sensors get a configuration number derived from their own
							// type rather than the module's number.
							LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].InspectionModuleConfigurationNumber = ConvertSensorTypeToConfigNumber(iModule.SensorConfiguration[iSensorIndex].SensorType);
						}
						else
						{
							LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].InspectionModuleConfigurationNumber = iModule.ConfigurationNumber;
						}
						// The inspection module configuration number is used in all sensor oriented dialogs to determine what controls to present to
						// the user.  If we do not discover the source sensor for a dual snap we don't really know what the original sensor was....
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].InspectionModuleSensorIndex = iSensorIndex;
						if (iModule.SensorConfiguration[iSensorIndex].CameraLighting.SharesSensor != -1) // need to fix the index if we're looking at a module with more than 1 sensor module
						{
							// SharesSensor holds an index within the module, but the lane file
							// numbers sensors across all modules. Example: module 0 has 2 sensors,
							// so module 1 starts at 2, and a module 1 sensor sharing with its
							// module's sensor 1 becomes 3. A value of -1 means no sharing and is
							// left as copied.
							LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].CameraLighting.SharesSensor = iModule.SensorConfiguration[iSensorIndex].CameraLighting.SharesSensor + iModStartSensorIndex;
						}

						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex].ServerIndex = FindServerIndex(iModule.SensorConfiguration[iSensorIndex].MACAddress);
						LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensorOverallIndex]._SensorModelName = FindDeviceModelName(iModule.SensorConfiguration[iSensorIndex].MACAddress);

						sensorOverallIndex++;
					}
				}
				// Equals totalSensorCount computed at the top of the lane loop.
				LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors = sensorOverallIndex;

				LaneConfigurationLib.LaneConfiguration.Instance().Save(laneNumber, true);

			}
		}

		private static int ConvertSensorTypeToConfigNumber(DeviceTypes devType)
		{
			// Returns 130 for any type outside the seven TalleLix types.
			// UpdateLaneConfigurationFiles calls this only after IsTallelix, so the cases here must
			// match the types listed in IsTallelix.
			int retVal = 130;
			switch (devType)
			{
				case DeviceTypes.Accoustic:
					retVal = 56;
					break;
				case DeviceTypes.CockedCrown:
					retVal = 57;
					break;
				case DeviceTypes.DSC:
					retVal = 51;
					break;
				case DeviceTypes.Force:
					retVal = 52;
					break;
				case DeviceTypes.HighFrequency:
					retVal = 54;
					break;
				case DeviceTypes.XRay:
					retVal = 53;
					break;
				case DeviceTypes.Proximity:
					retVal = 55;
					break;
			}
			return retVal;
		}

		private static bool IsTallelix(DeviceTypes devType)
		{
			bool retVal = false;
			// These are the same seven types as in ConvertSensorTypeToConfigNumber and the
			// HSPICamera group in ConvertSensorType. A type added to one list needs adding to the
			// others.
			if (devType == DeviceTypes.Accoustic|| devType == DeviceTypes.CockedCrown ||
				devType == DeviceTypes.DSC || devType == DeviceTypes.Force || 
				devType == DeviceTypes.HighFrequency || devType == DeviceTypes.XRay || 
				devType == DeviceTypes.Proximity)
			{
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Renames the directory of zero-based laneIndex (lane laneIndex + 1) to the first free
		/// backup name. Returns true when there is nothing to move. On a non-fatal exception it
		/// reports through the default handler and returns false; fatal exceptions are rethrown.
		/// </summary>
		private static bool RenameLaneDirectoryToBackup(int laneIndex)
		{
			try
			{
				string fromDir  = GUIElementsLib.ProjectFileLocations.BuildLaneDirectoryPath(laneIndex + 1);
				if (Directory.Exists(fromDir))
				{
					int extentionIdx = 0;
					// Suffixes run _DBAK000, _DBAK001 and so on. D3 pads to at least three digits,
					// so _DBAK999 is followed by _DBAK1000. Both directory and file names are
					// checked because Directory.Move fails when the destination already exists.
					string extention = string.Format("_DBAK{0:D3}", extentionIdx); //_DBAK000
					string toDir = fromDir + extention;

					while (Directory.Exists(toDir) || File.Exists(toDir))
					{
						extentionIdx++;
						extention = string.Format("_DBAK{0:D3}", extentionIdx);
						toDir = fromDir + extention;
					}

					Directory.Move(fromDir, toDir);
				}

				return true;
			}
			catch (Exception ex)
			{
				Exceptions.DefaultExceptionHandler.Handle(ex);
				if (Exceptions.DefaultExceptionHandler.IsFatalException(ex))
				{
					throw;
				}
				return false;
			}
		}

		/// <summary>
		/// True only when the directory exists and holds at least one file somewhere beneath it, so
		/// a tree of empty folders counts as no data. Non-fatal errors also return false, so a
		/// directory that cannot be read is not treated as existing data.
		/// </summary>
		private static bool IsDirectoryWithFiles(string sDirPath)
		{
			try
			{
				if (Directory.Exists(sDirPath))
				{
					string[] files = Directory.GetFiles(sDirPath, "*.*", SearchOption.AllDirectories);
					return files.Length > 0;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				Exceptions.DefaultExceptionHandler.Handle(ex);
				if (Exceptions.DefaultExceptionHandler.IsFatalException(ex))
				{
					throw;
				}
				return false;
			}
		}

		/// <summary>
		/// This routine checks the discovery configuration and searches the hardware to see what additional hardware has been added or deleted from the system
		/// since discovery was last run.  This routine is called at startup.
		/// </summary>
		public static bool CheckConfiguration(out  Camera.DiscoveredCameras discoveredCameras, out bool IsNewSystem, out int DiscNewDevices,
												out bool cancelled, out bool cancelledByUser)
		{
			// The out parameter IsNewSystem hides the static field of the same name, and this
			// method sets only the out parameter. Returns false when cancelled or for a new
			// system. For an existing system it returns true only when nothing was added and
			// nothing assigned is missing.
			cancelledByUser = false;
			cancelled = false;

			bool loaded = DiscoveryConfiguration.Load();

			DiscoveryConfiguration.ApplyExistingSettingsFromLanes();

			// The flag IsNewSystem determines which discovery tasks to execute once the application completes initializing.  For
			// a new system, the discover hardware option is presented to user, and the device limits are checked to make sure we
			// have enough available.  For a system that is not new, then the camera server initializing process happens.

			IsNewSystem = !loaded;

			discoveredCameras = null;
			DiscNewDevices = 0;

			// Always covers eight lanes, regardless of DiscoveryConfiguration.NumberOfLanes, so
			// data left in lanes that are no longer configured is still detected and backed up.
			bool[] hasExistingData = new bool[8];
			if (IsNewSystem)
			{
				bool hasAnyExistingLaneData = false;
				for (int i = 0; i < 8; i++)
				{
					int laneNumber = i + 1;
					hasAnyExistingLaneData |= IsDirectoryWithFiles(GUIElementsLib.ProjectFileLocations.BuildLaneConfigurationDirectoryPath(laneNumber));
					hasAnyExistingLaneData |= IsDirectoryWithFiles(GUIElementsLib.ProjectFileLocations.BuildImagesPath(laneNumber));
					hasAnyExistingLaneData |= IsDirectoryWithFiles(GUIElementsLib.ProjectFileLocations.BuildInspectionTemplatesPath(laneNumber));
					hasAnyExistingLaneData |= IsDirectoryWithFiles(GUIElementsLib.ProjectFileLocations.BuildPartProgramPath(laneNumber));
					hasAnyExistingLaneData |= IsDirectoryWithFiles(GUIElementsLib.ProjectFileLocations.BuildLaneStatisticsPath(laneNumber));
					// hasAnyExistingLaneData is never reset between lanes, so once one lane has
					// files, that lane and every later lane are marked. The only effect is extra
					// rename attempts, and RenameLaneDirectoryToBackup returns true when the lane
					// directory does not exist.
					hasExistingData[i] = hasAnyExistingLaneData;
				}

				if (hasAnyExistingLaneData)
				{
					Localization.RecursiveMsgList msgList = new Localization.RecursiveMsgList();
					msgList.Add(Localization.Msg.S(Localization.Str.Intellispec_believes_this_is_a_new_system_no_Discovery_configuration_file_found_.Dflt));
					msgList.Add(Localization.SpacingMsg.NewLine);
					msgList.Add(Localization.SpacingMsg.NewLine);
					msgList.Add(Localization.Msg.S(Localization.Str.All_existing_configuration_data_will_be_lost_a_backup_will_be_created_.Dflt));
					msgList.Add(Localization.SpacingMsg.NewLine);
					msgList.Add(Localization.SpacingMsg.NewLine);
					msgList.Add(Localization.Msg.S(Localization.Str.Do_you_wish_to_continue_.Dflt));


					DialogResult result = PopupDialogLib.PMessageBox.Show(msgList, Localization.Msg.F_Caps(Localization.Str.Warning.MessageCaption), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
					// The box offers OK and Cancel. Any other result, including closing it,
					// cancels, and at that point nothing has been renamed yet.
					if (result != DialogResult.Yes && result != DialogResult.OK)
					{
						cancelled = true;
						cancelledByUser = true;
						return false;
					}
				}

				for (int i = 0; i < 8; i++)
				{
					try
					{
						if (hasExistingData[i])
						{
							bool success = RenameLaneDirectoryToBackup(i);
							// After a failure the remaining lanes are not renamed, and lanes
							// already moved stay moved.
							if (!success) // fatal but we don't want to save anymore data until things are cleaned up
							{
								Localization.RecursiveMsgList msgList = new Localization.RecursiveMsgList();
								msgList.Add(Localization.Msg.S(Localization.Str.Backup_failed_Cannot_proceed_.Dflt));
								msgList.Add(Localization.SpacingMsg.NewLine);
								msgList.Add(Localization.SpacingMsg.NewLine);
								msgList.Add(Localization.Msg.S(Localization.Str.Please_make_sure_that_the_following_directory_and_any_file_it_contains_are_not_in_use_.Dflt));
								msgList.Add(Localization.SpacingMsg.NewLine);
								msgList.Add(Localization.SpacingMsg.NewLine);
								msgList.Add(Localization.Msg.L(GUIElementsLib.ProjectFileLocations.BuildLaneDirectoryPath(i + 1)));

								PopupDialogLib.PMessageBox.Show(msgList, Localization.Msg.F_Caps(Localization.Str.Error.Dflt), MessageBoxIcon.Error);
								cancelled = true;
								cancelledByUser = false;

								return false;
							}
						}
					}
					catch (Exception ex)
					{
						// Unlike the other handlers in this class, the rethrow here depends on the
						// return value of Handle, not on IsFatalException.
						if (Exceptions.DefaultExceptionHandler.Handle(ex))
						{
							throw;
						}
					}
				}
			}

			// Here, regardless of whether we load the file or not (i.e., regardless of whether this is a new system or not), we check to see if we can find the system

			DiscNewDevices = NewDeviceCount;  // CheckForUnusedHardware() sets this value

			// Changed so availability of Part Tracker will determine whether we discover anything.  If there is no part tracker, then we assume this is a DIN system
			// and that there is nothing to discover
			if (loaded)
			{
				// && binds tighter than ||, so this reads as "no lane has a part tracker MAC, or
				// this is Intellitrainer". Either case returns true without discovering anything
				// and leaves discoveredCameras null. Assumes LaneConfiguration has at least eight
				// entries.
				if (DiscoveryConfiguration.LaneConfiguration[0].PartTracker_MACAddress.IsNull() // Lane 1
					&& DiscoveryConfiguration.LaneConfiguration[1].PartTracker_MACAddress.IsNull() 	// Lane 2
					&& DiscoveryConfiguration.LaneConfiguration[2].PartTracker_MACAddress.IsNull() 	// Lane 3
					&& DiscoveryConfiguration.LaneConfiguration[3].PartTracker_MACAddress.IsNull() 	// Lane 4
					&& DiscoveryConfiguration.LaneConfiguration[4].PartTracker_MACAddress.IsNull() 	// Lane 5
					&& DiscoveryConfiguration.LaneConfiguration[5].PartTracker_MACAddress.IsNull() 	// Lane 6
					&& DiscoveryConfiguration.LaneConfiguration[6].PartTracker_MACAddress.IsNull() 	// Lane 7
					&& DiscoveryConfiguration.LaneConfiguration[7].PartTracker_MACAddress.IsNull()	// Lane 8
					|| Utility.GuiUtility.IsIntellitrainer())
				{
					DiscNewDevices = NewDeviceCount;
					return true;
				}
			}

			// Discovery is skipped for Intellitrainer and when part simulation is forced. The
			// device counts then keep whatever the previous discovery left.
			if (!Utility.GuiUtility.IsIntellitrainer() && Environment.SeriesV.Debugging.ForcePartSimulation.Off)
			{
				DiscoverHardwareDevices(out discoveredCameras);
			}

			DiscNewDevices = NewDeviceCount;

			// If this is an existing system, then this is the only check we need to do.
			// Because if this is a new system, then all devices that would increase the count would 
			// have been added and this would always return true.

			if (IsNewSystem)
				return false;

			// Reached only for an existing system, which counts as unchanged when no new devices
			// appeared and no assigned device is missing.
			return (NewDeviceCount == 0 && MissingDeviceCount == 0);
		}

		public static void DiscoverHardwareDevices()
		{
			Camera.DiscoveredCameras discoveredCameras;
			DiscoverHardwareDevices(out discoveredCameras);
		}

		public static void DiscoverHardwareDevices(out Camera.DiscoveredCameras discoveredCameras)
		{
			// The PDN_Discovery instance is created on first use and reused by every later
			// discovery.
			if (m_HWDiscovery == null)
				m_HWDiscovery = new PDN_Discovery();
			// The list is cleared before the PDN scan, and cameras are appended after it starting
			// at the current Count.
			DiscoveredDevices.Clear();
			m_HWDiscovery.DiscoverAllPDN();

			// Default for cameras (new version for 362/16)

			discoveredCameras = new Camera.DiscoveredCameras();
			Camera.FindCameras(discoveredCameras);

			// Add in the camera servers

			if (discoveredCameras.NumberOfCameras > 0)
			{
				for (int i = 0; i < discoveredCameras.NumberOfCameras; i++)
				{
					DiscoveredDevices.Devices[DiscoveredDevices.Count].DeviceType = (
						discoveredCameras.Data[i].IsColor ?
						DeviceTypes.ColorCamera :
						DeviceTypes.MonochromeCamera);
					// Cameras are numbered from 1 in the order FindCameras reports them, not by
					// MAC.
					DiscoveredDevices.Devices[DiscoveredDevices.Count].Name = Localization.Msg.F(Localization.Str.Camera_R0.Dflt, (i+1));
					for (int j = 0; j < 6; j++)
					{
						DiscoveredDevices.Devices[DiscoveredDevices.Count].MACAddress.Address[j] = discoveredCameras.Data[i].MACAddress[j];
					}
					DiscoveredDevices.Devices[DiscoveredDevices.Count].IPAddress = discoveredCameras.Data[i].IPAddress;
					DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorHeight = discoveredCameras.Data[i].SensorHeight;
					DiscoveredDevices.Devices[DiscoveredDevices.Count].SensorWidth = discoveredCameras.Data[i].SensorWidth;
					DiscoveredDevices.Devices[DiscoveredDevices.Count].ServerIndex = discoveredCameras.Data[i].ServerIndex;

					DiscoveredDevices.Devices[DiscoveredDevices.Count].CameraData_ = discoveredCameras.Data[i];

					DiscoveredDevices.Count++;
				}
			}

			if (LaneConfigurationLib.LaneConfiguration.IsTracingFlagSet(TracingFlags.Discovery))
			{
				DiscoveredDevices.Dump();
			}

			// Both checks run against the list just built. The missing-hardware check runs without
			// logging, so it only updates the counts.
			CheckForUnusedHardware();
			CheckForMissingHardware(false);

		}

		public static void CheckForUnusedHardware()
		{
			// useFound is indexed by position in DiscoveredDevices, so this assumes no more than
			// 200 discovered devices.
			bool[] useFound = new bool[200];
			bool foundPixelEncodingChange = false;

			int i;
			for (i = 0; i < 200; i++)
			{
				useFound[i] = false;
			}

			if (DiscoveredDevices.Count > 0 && DiscoveryConfiguration.NumberOfLanes > 0)
			{
				int deviceIndex;
				int laneIndex;
				int inspectionIndex;
				int sensorIndex;

				for (deviceIndex = 0; deviceIndex < DiscoveredDevices.Count; deviceIndex++)
				{
					bool deviceHasPixelEncodingInfo = DiscoveredDevices.Devices[deviceIndex].CameraData_.HasValue;
					// Device types not listed in this switch are never marked as used, so they
					// always count as new, unassigned devices.
					switch (DiscoveredDevices.Devices[deviceIndex].DeviceType)
					{
						//
						// Managing these 'non-sensor' type cameras
						//
						case DeviceTypes.PartTracker:
						case DeviceTypes.GateLeakDetector:
							for (laneIndex = 0; laneIndex < DiscoveryConfiguration.NumberOfLanes; laneIndex++)
							{
								if (DiscoveredDevices.Devices[deviceIndex].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[laneIndex].PartTracker_MACAddress))
								{
									useFound[deviceIndex] = true;
									break;
								}
							}
							break;

						case DeviceTypes.RabbitIO:
							for (laneIndex = 0; laneIndex < DiscoveryConfiguration.NumberOfLanes; laneIndex++)
							{
								if (DiscoveredDevices.Devices[deviceIndex].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[laneIndex].PDNIO_MACAddress))
								{
									useFound[deviceIndex] = true;
									break;
								}
							}
							break;

						//
						// Managing the LCB lighting controllers
						//
						case DeviceTypes.LightingController:
							for (laneIndex = 0; laneIndex < DiscoveryConfiguration.NumberOfLanes; laneIndex++)
							{
								if (DiscoveryConfiguration.LaneConfiguration[laneIndex].NumberOfInspectionModules > 0)
								{
									for (inspectionIndex = 0; inspectionIndex < DiscoveryConfiguration.LaneConfiguration[laneIndex].NumberOfInspectionModules; inspectionIndex++)
									{
										InspectionModuleDiscoveryConfiguration inspMod = DiscoveryConfiguration.LaneConfiguration[laneIndex].InspectionModuleConfiguration[inspectionIndex];
										if (DiscoveredDevices.Devices[deviceIndex].MACAddress.Compare(inspMod.LCB1_MACAddress))
										{
											useFound[deviceIndex] = true;
											// This break leaves only the module loop, and the lane
											// loop keeps searching. That changes nothing, because
											// useFound stays true.
											break;
										}
										else if (DiscoveredDevices.Devices[deviceIndex].MACAddress.Compare(inspMod.LCB2_MACAddress))
										{
											useFound[deviceIndex] = true;
											break;
										}
										else if (DiscoveredDevices.Devices[deviceIndex].MACAddress.Compare(inspMod.LCB3_MACAddress))
										{
											useFound[deviceIndex] = true;
											break;
										}
										else if (DiscoveredDevices.Devices[deviceIndex].MACAddress.Compare(inspMod.LCB4_MACAddress))
										{
											useFound[deviceIndex] = true;
											break;
										}
									}
								}
							}
							break;

						//
						// Managing the gateway packages
						//
						case DeviceTypes.StepperController:
							for (laneIndex = 0; laneIndex < DiscoveryConfiguration.NumberOfLanes; laneIndex++)
							{
								// Lane Configurartion level 
								if (DiscoveredDevices.Devices[deviceIndex].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[laneIndex].Gateway_MACAddress))
								{
									useFound[deviceIndex] = true;
									break;
								}
								
								// Sensor Configuration Level
								if (DiscoveryConfiguration.LaneConfiguration[laneIndex].NumberOfInspectionModules > 0)
								{
									for (inspectionIndex = 0; inspectionIndex < DiscoveryConfiguration.LaneConfiguration[laneIndex].NumberOfInspectionModules; inspectionIndex++)
									{
										InspectionModuleDiscoveryConfiguration inspMod = DiscoveryConfiguration.LaneConfiguration[laneIndex].InspectionModuleConfiguration[inspectionIndex];
										if (inspMod.NumberOfSensors > 0)
										{
											for (sensorIndex = 0; sensorIndex < inspMod.NumberOfSensors; sensorIndex++)
											{
												if (DiscoveredDevices.Devices[deviceIndex].MACAddress.Compare(inspMod.SensorConfiguration[sensorIndex].Gateway_MACAddress))
												{
													useFound[deviceIndex] = true;
													break;
												}
											}
										}
									}
								}
							}
							break;

						//
						// Cameras (of any kind)
						//
						case DeviceTypes.T4000:
						case DeviceTypes.SIM:
						case DeviceTypes.BrinoRelController:
						case DeviceTypes.NSI_Laser:
						case DeviceTypes.NSI_Contrast:
						case DeviceTypes.MonochromeCamera:
						case DeviceTypes.ColorCamera:
							for (laneIndex = 0; laneIndex < DiscoveryConfiguration.NumberOfLanes; laneIndex++)
							{
								if (DiscoveryConfiguration.LaneConfiguration[laneIndex].NumberOfInspectionModules > 0)
								{
									for (inspectionIndex = 0; inspectionIndex < DiscoveryConfiguration.LaneConfiguration[laneIndex].NumberOfInspectionModules; inspectionIndex++)
									{
										InspectionModuleDiscoveryConfiguration inspMod = DiscoveryConfiguration.LaneConfiguration[laneIndex].InspectionModuleConfiguration[inspectionIndex];
										if (inspMod.NumberOfSensors > 0)
										{
											for (sensorIndex = 0; sensorIndex < inspMod.NumberOfSensors; sensorIndex++)
											{
												// Primary MAC address
												if (DiscoveredDevices.Devices[deviceIndex].MACAddress.Compare(inspMod.SensorConfiguration[sensorIndex].MACAddress))
												{
													useFound[deviceIndex] = true;

													// When the camera reports a pixel encoding that
													// differs from the saved one, the discovery
													// configuration takes the camera's value. The save
													// happens once, after all devices are checked.
													if (deviceHasPixelEncodingInfo
														&& inspMod.SensorConfiguration[sensorIndex].PixelEncodingType != DiscoveredDevices.Devices[deviceIndex].CameraData_.Value.PixelEncodingType)
													{
														inspMod.SensorConfiguration[sensorIndex].PixelEncodingType = DiscoveredDevices.Devices[deviceIndex].CameraData_.Value.PixelEncodingType;
														foundPixelEncodingChange = true;
													}
													break;
												}
												else 	// Secondary MAC address
												{
													// MACAddress2 is compared only for muxed camera
													// configurations. For other sensor types, a device
													// matching that field is not treated as used.
													if (DeviceTypesHelper.IsMuxedCameraConfig(inspMod.SensorConfiguration[sensorIndex].SensorType))
													{
														// if this is a maxed camera configuration, then check MAC Address 2.
														if (DiscoveredDevices.Devices[deviceIndex].MACAddress.Compare(inspMod.SensorConfiguration[sensorIndex].MACAddress2))
														{
															useFound[deviceIndex] = true;

															if (deviceHasPixelEncodingInfo
																&& inspMod.SensorConfiguration[sensorIndex].PixelEncodingType != DiscoveredDevices.Devices[deviceIndex].CameraData_.Value.PixelEncodingType)
															{
																inspMod.SensorConfiguration[sensorIndex].PixelEncodingType = DiscoveredDevices.Devices[deviceIndex].CameraData_.Value.PixelEncodingType;
																foundPixelEncodingChange = true;
															}
															break;
														}
													}
												}

											}
										}
									}
								}
							}
							break;
					}
				}
			}

			// The counts and the unassigned list are rebuilt on every call, so they reflect only
			// the current DiscoveredDevices.
			NewDeviceCount = 0;
			NewPartTrackerCount = 0;
			DiscoveryConfiguration.NumberOfUnassignedDevices = 0;

			for (i = 0; i < DiscoveredDevices.Count; i++)
			{
				if (!useFound[i])
				{
					NewDeviceCount++;
					if (DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.PartTracker)
					{
						NewPartTrackerCount++;
					}

					// Unassigned devices keep their discovery order.
					DiscoveryConfiguration.UnassignedDevices[DiscoveryConfiguration.NumberOfUnassignedDevices] = DiscoveredDevices.Devices[i];
					DiscoveryConfiguration.NumberOfUnassignedDevices++;
				}
			}

			if (foundPixelEncodingChange)
			{
				DiscoveryConfiguration.Save();
			}
		}

		public static void LogMissingHardware()
		{

			CheckForMissingHardware(true);
		}

		private static void CheckForMissingHardware(bool log)
		{
			// Missing counts are recomputed from zero on each call. With log false, only the
			// counts change.
			MissingDeviceCount = 0;
			MissingPartTrackerCount = 0;

			if (DiscoveryConfiguration.NumberOfLanes > 0)
			{
				for (int lane = 0; lane < DiscoveryConfiguration.NumberOfLanes; lane++)
				{
					Log.LogEntryList missingList = new Log.LogEntryList(Log.LogType.Warning);

					// Part Tracker
					if (!DiscoveredDevices.DeviceIsPresent(DiscoveryConfiguration.LaneConfiguration[lane].PartTracker_MACAddress))
					{
						MissingDeviceCount++;
						MissingPartTrackerCount++;
						if (log)
						{
							missingList.add(0, Localization.Msg.S(Localization.Str.Part_tracker_with_MAC_address_R0_is_assigned_but_missing_.Dflt,
								(Localization.Literal)DiscoveryConfiguration.LaneConfiguration[lane].PartTracker_MACAddress.ToString()));
						}
					}

					// PDN IO
					if (!DiscoveredDevices.DeviceIsPresent(DiscoveryConfiguration.LaneConfiguration[lane].PDNIO_MACAddress))
					{
						MissingDeviceCount++;
						if (log)
						{
							missingList.add(0, Localization.Msg.S(Localization.Str.PDN_I_O_with_MAC_address_R0_is_assigned_but_missing_.Dflt,
								(Localization.Literal)DiscoveryConfiguration.LaneConfiguration[lane].PDNIO_MACAddress.ToString()));
						}
					}

					// Gateway Package (pdn) (Lane Level)
					if (!DiscoveredDevices.DeviceIsPresent(DiscoveryConfiguration.LaneConfiguration[lane].Gateway_MACAddress))
					{
						MissingDeviceCount++;
						if (log)
						{
							missingList.add(0, Localization.Msg.S(Localization.Str.Servo_gateway_with_MAC_address_R0_is_assigned_but_missing_.Dflt,
								(Localization.Literal)DiscoveryConfiguration.LaneConfiguration[lane].Gateway_MACAddress.ToString()));
						}
					}

					if (DiscoveryConfiguration.LaneConfiguration[lane].NumberOfInspectionModules > 0)
					{
						for (int module = 0; module < DiscoveryConfiguration.LaneConfiguration[lane].NumberOfInspectionModules; module++)
						{
							InspectionModuleDiscoveryConfiguration inspMod = DiscoveryConfiguration.LaneConfiguration[lane].InspectionModuleConfiguration[module];

							// LCB (lighting controller) (IM Level)							
							if (!DiscoveredDevices.DeviceIsPresent(inspMod.LCB1_MACAddress))
							{
								MissingDeviceCount++;
								if (log)
								{
									missingList.add(0, Localization.Msg.S(Localization.Str.Lighting_controller_with_MAC_address_R0_is_assigned_but_missing_.Dflt,
										(Localization.Literal)inspMod.LCB1_MACAddress.ToString()));
								}
							}
							if (!DiscoveredDevices.DeviceIsPresent(inspMod.LCB2_MACAddress))
							{
								MissingDeviceCount++;
								if (log)
								{
									missingList.add(0, Localization.Msg.S(Localization.Str.Lighting_controller_with_MAC_address_R0_is_assigned_but_missing_.Dflt,
										(Localization.Literal)inspMod.LCB2_MACAddress.ToString()));
								}
							}
							if (!DiscoveredDevices.DeviceIsPresent(inspMod.LCB3_MACAddress))
							{
								MissingDeviceCount++;
								if (log)
								{
									missingList.add(0, Localization.Msg.S(Localization.Str.Lighting_controller_with_MAC_address_R0_is_assigned_but_missing_.Dflt,
										(Localization.Literal)inspMod.LCB3_MACAddress.ToString()));
								}
							}
							if (!DiscoveredDevices.DeviceIsPresent(inspMod.LCB4_MACAddress))
							{
								MissingDeviceCount++;
								if (log)
								{
									missingList.add(0, Localization.Msg.S(Localization.Str.Lighting_controller_with_MAC_address_R0_is_assigned_but_missing_.Dflt,
										(Localization.Literal)inspMod.LCB4_MACAddress.ToString()));
								}
							}

							// Sensor (Sensor Level)							
							if (inspMod.NumberOfSensors > 0)
							{
								for (int sensor = 0; sensor < inspMod.NumberOfSensors; sensor++)
								{
									// Here we want to log if (1) the actual MAC is all zeros to begin with or (2) the sensor is not present
									SensorDiscoveryConfiguration sensMod = inspMod.SensorConfiguration[sensor];
									bool isMissing = false;
									if (!DiscoveredDevices.DeviceIsPresent(sensMod.MACAddress))
									{
										MissingDeviceCount++;
										isMissing = true;
									
									}
									if (log)
									{
										// When logging, a sensor whose configured MAC is all zeros
										// is listed even if DeviceIsPresent reports it present.
										// The count follows DeviceIsPresent only.
										if (sensMod.MACAddress.IsNull() || isMissing == true)
											missingList.add(0, Localization.Msg.S(Localization.Str.Sensor_R0_R1_with_MAC_address_R2_is_missing_.Dflt,
																sensor + 1, (Localization.Name)sensMod.Name, (Localization.Literal)sensMod.MACAddress.ToString()));
									}

									// Camera-stepper Gateway (pdn) (Sensor Level)
									if (inspMod.SensorConfiguration[sensor].UseGateway)
									{
										if (!DiscoveredDevices.DeviceIsPresent(inspMod.SensorConfiguration[sensor].Gateway_MACAddress))
										{
											MissingDeviceCount++;
											if (log)
											{
												missingList.add(0, Localization.Msg.S(Localization.Str.Camera_stepper_gateway_with_MAC_address_R0_is_assigned_but_missing_.Dflt,
													(Localization.Literal)sensMod.Gateway_MACAddress.ToString()));
											}
										}
									}
								}
							}
						}
					}
					// Each lane's misses are written as one entry, headed by the 1-based lane
					// number and name. A lane with nothing missing writes nothing.
					if (missingList.Entries.Count > 0)
					{
						Log.LogEntryList entry = new Log.LogEntryList(Log.LogType.Warning);
						entry.add(0, Localization.Msg.S(Localization.Str.Lane_R0_R1_has_missing_hardware_.Dflt, lane + 1, (Localization.Name)DiscoveryConfiguration.LaneConfiguration[lane].Name));
						entry.add(1, missingList);
    
						Logging.Log.write(entry);
					}
				}
			}
		}

		/// <summary>
		/// Returns 0 when the MAC is null, all zeros, or not among the discovered devices; the
		/// first matching device wins. A device that is not found is therefore saved with IP 0.
		/// </summary>
		private static UInt32 FindIPAddress(MACAddress MAC)
		{
			UInt32 retVal = 0; // MACAddress is not initiallized so we always return a zero if we cannot locate - i.e. default constructor

			if (MAC != null && !MAC.IsNull())
			{
				for (int i = 0; i < DiscoveredDevices.Count; i++)
				{
					if (MAC.Compare(DiscoveredDevices.Devices[i].MACAddress))
					{
						retVal = DiscoveredDevices.Devices[i].IPAddress;
						break;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Returns 0 when the MAC is not discovered, and 0 is also a valid server index.
		/// </summary>
		private static int FindServerIndex(MACAddress MAC)
		{
			DeviceDescription desc = DiscoveredDevices.GetDescriptionForDeviceAt(MAC);
			if (desc == null)
				return 0;
			return desc.ServerIndex;
		}

		/// <summary>
		/// Returns an empty string, never null, when the device is not discovered, has no camera
		/// data, or reports no model name.
		/// </summary>
		public static string FindDeviceModelName(MACAddress MAC)
		{
			DeviceDescription desc = DiscoveredDevices.GetDescriptionForDeviceAt(MAC);
			if (desc == null || !desc.CameraData_.HasValue)
				return "";
			return desc.CameraData_.Value.DeviceModelName ?? "";
		}

		// Converts a DeviceType (from hardware) to a SensorType (the way Intellispec must see a sensor)
		public static Misc.Intellispec.SensorTypes ConvertSensorType(DeviceTypes DeviceType)
		{
			// Muxed camera types collapse to the plain camera sensor type.
			// UpdateLaneConfigurationFiles keeps the mux kind separately in
			// MuxedCameraConfiguration. Types not listed here return NotConfigured.
			switch (DeviceType)
			{
				// There are two auto-focus motor driver types, but if we find an i-Mass we assume it is in a single axis configuration.
				case DeviceTypes.BrinoRelController:
					return SensorTypes.MassSensor;

				case DeviceTypes.SIM:
					return SensorTypes.SIM;

				// The two Siemen's camera types
				case DeviceTypes.NSI_Laser:
					return SensorTypes.NSI_Laser;
				case DeviceTypes.NSI_Contrast :
					return SensorTypes.NSI_Contrast;

				// Cameras (need to split the color and mono cameras
				case DeviceTypes.DSC:
				case DeviceTypes.Force:
				case DeviceTypes.XRay:
				case DeviceTypes.HighFrequency:
				case DeviceTypes.Proximity:
				case DeviceTypes.Accoustic:
				case DeviceTypes.CockedCrown:
					// All seven TalleLix types map to HSPICamera. They are told apart by the number
					// from ConvertSensorTypeToConfigNumber.
					return SensorTypes.HSPICamera;
				case DeviceTypes.MonochromeCamera:
				case DeviceTypes.MultiCameraSlave:
				case DeviceTypes.MultiCameraMaster:
					// 1.24 project: need to include MuxedCamera devices
				case DeviceTypes.MuxedMonoCameras:
				case DeviceTypes.MuxedMonoCamerasSBS:
					return SensorTypes.GrayscaleCamera;
				case DeviceTypes.ColorCamera:
					// 1.24 project: need to include MuxedCamera devices
				case DeviceTypes.MuxedColorCameras:
				case DeviceTypes.MuxedColorCamerasSBS:
					return SensorTypes.ColorCamera;

					// Leak detector
				case DeviceTypes.GateLeakDetector:
					return SensorTypes.GateLeakDetector;
			}

			// Should never be here
			return SensorTypes.Unspecified;
		}

	}
}
