/*
 * Exposes the lane GUI to another process through .NET remoting as one long-lived
 * MarshalByRefObject. Each public method forwards a request to shared state or singletons: the
 * main lane form in Program.FormLane, the lane configuration, the remote command and statistics
 * objects, CurrentUser, CurrentLanguageSettings and GlobalSettings. Most methods wrap the call in
 * a try block and pass any exception to DefaultExceptionHandler.Handle. If it returns true the
 * exception is rethrown to the remote caller; otherwise the method returns a neutral fallback such
 * as false, 0, an empty string or empty collections. A few methods call straight through with no
 * local catch, one re-posts itself onto the form's UI thread, and two open dialogs on threads they
 * start themselves.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Win32;
using Misc.Computer;
using Misc.EventHandling; 
using Misc.Intellispec;
using Misc.Intellispec.Startup;

namespace Lane_GUI
{
    public class LaneRemote : MarshalByRefObject
    {
        /// <summary>
        /// Length of the PPDs and Rejecters arrays and the second dimension of ActiveRejecters in
        /// GetRejectAndPartDelays. Only the first NumberOfSensors slots are filled; the rest keep
        /// their default of 0 or false.
        /// </summary>
        const int MAX_SENSORS   = 8;
        /// <summary>
        /// Number of reject delays returned (RejecterDelay1 to RejecterDelay4) and the first
        /// dimension of ActiveRejecters.
        /// </summary>
        const int MAX_REJECTORS = 4;

        /// <summary>
        /// GetWalkByStatus always returns this many entries, one per group index from 0 to 15.
        /// </summary>
        const int WALKBY_BUFFER_SIZE = 16;

        /// <summary>
        /// Reloads users and then permissions into fresh instances, collecting any messages in a
        /// single recorder. It then recomputes the current user's tech-role flag against the
        /// reloaded permissions and raises the form's permissions event.
        /// </summary>
        public void ReloadUsersAndPermissions()
        {
            Misc.Text.Message.Recorder logger = new Misc.Text.Message.Recorder();
            PermissionsLib.Users.ReloadInstance(logger);
            PermissionsLib.Permissions.ReloadInstance(logger);
            // The log is written only when either reload recorded at least one message.
            if (logger.Count > 0) logger.writeToLog();
            // This has to run after both reloads, because it queries the reloaded Permissions
            // instance for the user already stored in CurrentUser.
            CurrentUser.SetHasSelmerixTechRole(PermissionsLib.Permissions.Instance().HasSelmerixTechRole(CurrentUser._User));
            // FormLane can be null here; in that case the permissions event is skipped but the
            // reloaded data and role flag are still in place.
            if (Program.FormLane != null)
            {
                Program.FormLane.TriggerPermissionsUpdateEvent();
            }
        }

        /// <summary>
        /// Returns new LanguageSettings objects built from the current ones rather than the stored
        /// instances themselves.
        /// </summary>
        public void GetLanguageSettings(out LanguageSettings languageSettings, out LanguageSettings languageSettingsForReports)
        {
            languageSettings = new LanguageSettings(CurrentLanguageSettings._LanguageSettings);
            languageSettingsForReports = new LanguageSettings(CurrentLanguageSettings._ReportLanguageSettings);
        }

        /// <summary>
        /// Replaces both settings objects with the instances passed in. Both assignments happen
        /// inside CurrentLanguageSettings._Lock and between SuspendNotify and ResumeNotify.
        /// </summary>
        public void SetLanguageSettings(
            LanguageSettings settings,
            LanguageSettings settingsForReports)
        {
            lock (CurrentLanguageSettings._Lock)
            {
                CurrentLanguageSettings.SuspendNotify();

                CurrentLanguageSettings._LanguageSettings = settings;
                CurrentLanguageSettings._ReportLanguageSettings = settingsForReports;

                CurrentLanguageSettings.ResumeNotify();
            }
        }

        public void ReloadLanguages()
        {
            // Resources are reloaded before listeners are notified, so handlers that reread
            // strings get the reloaded ones.
            Selmerix.Localization.ResStr.ReLoad();
            LanguageState.Instance().TriggerNotifyAll();
        }

        public void NotifyTimeZoneInformationChanged()
        {
            // These .NET calls drop cached time-zone and culture data, so later conversions and
            // formatting read the current system settings again.
            TimeZoneInfo.ClearCachedData();
            System.Globalization.CultureInfo.CurrentCulture.ClearCachedData();
        }

        public GoOnlineVetoReason CanGoOnline()
        {
            // No local catch: an exception from the form goes straight back to the remote caller.
            return Program.FormLane.CanGoOnline();
        }

        public SystemStateErrorsDetails CheckForErrors(SystemStateErrors errorsToCheck)
        {
            return Lane_GUI_SystemState.RemoteCheckForErrors(errorsToCheck);
        }

        public string GetAlarmMessage()
        {
            string strAlarmMessage = "";

            // The empty initial value is always overwritten by the form's result.
            strAlarmMessage = Program.FormLane.GetAlarmMessageFromAlarms();

            return strAlarmMessage;
        }

        /// <summary>
        /// Uses the standard pattern: when the handler does not ask for a rethrow, the lane is
        /// reported as OFFLINE.
        /// </summary>
        public OnlineState GetOnline()
        {
            try
            {
                return Program.FormLane.GetOnline();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                return OnlineState.OFFLINE;
            }
        }

        /// <remarks>
        ///   Catch any exceptions on our end. Even though this is a OneWay method
        ///   it will report exceptions caused by delegate problems back to the
        ///   service process.
        /// </remarks>
        [System.Runtime.Remoting.Messaging.OneWay]
        public void GoOnline()
        {
            try
            {
                // Runs on the remoting thread; unlike NotifyOtherLaneActivated, this method does
                // not marshal to the form's thread itself.
                Program.FormLane.GoOnline(true);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        /// <remarks>
        ///   Catch any exceptions on our end. Even though this is a OneWay method
        ///   it will report exceptions caused by delegate problems back to the
        ///   service process.
        /// </remarks>
        [System.Runtime.Remoting.Messaging.OneWay]
        public void GoOffline()
        {
            try
            {
                Program.FormLane.GoOffline(true);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        /// <remarks>
        ///   Catch any exceptions on our end. Even though this is a OneWay method
        ///   it will report exceptions caused by delegate problems back to the
        ///   service process.
        /// </remarks>
        [System.Runtime.Remoting.Messaging.OneWay]
        public void NotifyOtherLaneActivated(int ndxLane)
        {
            try
            {
                // When called on a non-UI thread, the method queues itself onto the form's thread
                // with BeginInvoke and returns at once without waiting. The queued call finds
                // InvokeRequired false and does the work there.
                if (Program.FormLane.InvokeRequired)
                {
                    // The cast turns the method group into a delegate that BeginInvoke can take,
                    // with ndxLane as its single argument.
                    Program.FormLane.BeginInvoke((Action<int>)NotifyOtherLaneActivated, ndxLane);
                    return;
                }
                TraceLine(TracingFlags.REMOTING, "Other lane activated: " + ndxLane);
                // ndxLane is zero-based; for example, lane index 2 is stored as ActiveLaneID 3.
                GlobalSettings.ActiveLaneID = ndxLane + 1;  // global settings are 1 based
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        /// <summary>
        /// Copies the lane summary trend series for GraphType into a float array. It returns true
        /// only when the series holds data. TimePerUpdate is read first, so it is set on both the
        /// data and the empty paths.
        /// </summary>
        public bool GetTrendData(RemoteClassLib.StatisticsCommands.TrendGraphType GraphType, out float[] DataValues, out float AxisIncrement, out int FirstPointIndex, out int DataSize, out int TimePerUpdate)
        {
            try
            {
                TimePerUpdate = LaneConfigurationLib.LaneConfiguration.Instance().TimePerUpdate;
                RemoteClassLib.StatisticsCommands.TrendSeriesData DataVal;
                // The series comes back through an out struct; only its first DataSize values are
                // copied below.
                RemoteClassLib.StatisticsCommands.Instance().GetLaneSummaryTrendData(out DataVal, GraphType, true);
                if (DataVal.DataSize > 0)
                {
                    DataSize = DataVal.DataSize;
                    DataValues = new float[DataVal.DataSize];

                    for (int i = 0; i < DataVal.DataSize; i++)
                    {
                        // Each value is cast to float; for example, a series with DataSize 3
                        // produces a 3-element array.
                        DataValues[i] = (float)DataVal.DataValue[i];
                    }

                    AxisIncrement   = DataVal.AxisIncrement;
                    FirstPointIndex = DataVal.FirstPointIndex;

                    return true;
                }
                else
                {
                    // An empty series still produces a one-element array, not an empty one.
                    // Callers should go by the false return and DataSize 0 rather than the array
                    // length.
                    DataValues = new float[1];
                    DataSize = 0;
                    AxisIncrement = 1.0f;
                    FirstPointIndex = 0;

                    return false;
                }
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                // The fallback values match the empty-series path, plus a TimePerUpdate of 1.
                DataValues = new float[1];
                DataSize = 0;
                AxisIncrement = 1.0f;
                FirstPointIndex = 0;
                TimePerUpdate = 1; // non-zero, in case anyone after this divides by zero
                return false;
            }
        }

        /// <summary>
        /// Reports the lane's total and rejected part counts from the reject-rate data. Both counts
        /// are 0 when a handled exception occurs.
        /// </summary>
        public void GetStatistics(out int TotalParts, out int DefectiveParts)
        {
            try
            {
                RemoteClassLib.StatisticsCommands.RejectData RejectData;
                RemoteClassLib.StatisticsCommands.Instance().GetLaneRejectRate(out RejectData);
                TotalParts = RejectData.Total;
                DefectiveParts = RejectData.Rejected;
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                TotalParts = 0;
                DefectiveParts = 0;
            }
        }

        public void SetSystemThumbnailWindow(int SensorIndex, IntPtr hBorder, IntPtr hImage)
        {
            try
            {
                // The window handles are passed through unchanged for the given sensor index.
                RemoteClassLib.ImageCommands.Instance().SetSystemThumbnailWindow(SensorIndex, hBorder, hImage);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        /// <remarks>
        ///   Catch any exceptions on our end. Even though this is a OneWay method
        ///   it will report exceptions caused by delegate problems back to the
        ///   service process.
        /// </remarks>
        [System.Runtime.Remoting.Messaging.OneWay]
        public void ChangeSystemThumbnail(int SensorIndex, System.Drawing.Size imageSize)
        {
            try
            {
                // Calls the same heartbeat-images method as ChangeSystemThumbnailSensor below, but
                // with a local catch.
                Lane_GUI_HeartbeatImages.Instance().ChangeSystemThumbnailSensor(SensorIndex, imageSize);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        /// <remarks>
        ///   Catch any exceptions on our end. Even though this is a OneWay method
        ///   it will report exceptions caused by delegate problems back to the
        ///   service process.
        /// </remarks>
        [System.Runtime.Remoting.Messaging.OneWay]
        public void RefreshSystemThumbnail(int SensorIndex)
        {
            try
            {
                Lane_GUI_HeartbeatImages.Instance().RefreshSystemThumbnail(SensorIndex);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        /// <remarks>
        ///   Catch any exceptions on our end. Even though this is a OneWay method
        ///   it will report exceptions caused by delegate problems back to the
        ///   service process.
        /// </remarks>
        [System.Runtime.Remoting.Messaging.OneWay]
        public void SuspendSystemThumbnails(int flagsSensorsToSuspend)
        {
            try
            {
                // The flags value is passed through unchanged.
                RemoteClassLib.ImageCommands.Instance().SuspendSystemThumbnails(flagsSensorsToSuspend);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        [System.Runtime.Remoting.Messaging.OneWay]
        public void ChangeSystemThumbnailSensor(int newSensorIndex, System.Drawing.Size imageSize)
        {
            // No local catch, so failures here are not passed to DefaultExceptionHandler.
            Lane_GUI_HeartbeatImages.Instance().ChangeSystemThumbnailSensor(newSensorIndex, imageSize);
        }

        public void GetWalkByStatus(out ImageLib.GroupStatusType[] Status)
        {
            // The array is allocated before the try block, so a handled failure still returns 16
            // entries. Entries not reached before the failure keep the enum's default value.
            Status = new ImageLib.GroupStatusType[WALKBY_BUFFER_SIZE];
            try
            {
                for (int i = 0; i < WALKBY_BUFFER_SIZE; i++)
                {
                    Status[i] = Program.FormLane.GetWalkByGroupStatus(i);
                }
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public bool AnyEnabledSensors()
        {
            try
            {
                // Falls back to false, which reports no enabled sensors.
                return Program.FormLane.AnySensorIsEnabled();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                return false;
            }
        }

        public bool SelectLaneWalkByView()
        {
            try
            {
                // The result comes from the form's attempt to open the walk-by view, and is false
                // if that attempt fails with a handled exception.
                return Program.FormLane.OpenLaneWalkByView();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                return false;
            }
        }

        public int GetPartProgramSelection()
        {
            try
            {
                // A handled failure reports selection 0.
                return Program.FormLane.GetPartProgramSelection();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                return 0;
            }
        }

        public bool GetAllXrayUnitsPowered()
        {
            try
            {
                return Program.FormLane.GetAllXrayUnitsPowered();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                return false;
            }
        }

        public void SetPartProgramSelection(int Selection)
        {
            try
            {
                // Goes through the form's remote-specific setter rather than setting the value
                // directly.
                Program.FormLane.RemoteSetPartProgramSelection(Selection);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        /// <summary>
        /// Splits the form's descriptor list into three parallel lists, so index i in each list
        /// refers to the same part program. On a handled failure all three lists are empty.
        /// </summary>
        public void GetPartProgramDescriptors(out List<string> partNames, out List<int> partIDs, out List<bool> partLoaded)
        {
            try
            {
                List<PartProgramDescriptor> descriptors = Program.FormLane.GetPartProgramDescriptors();

                partNames = new List<string>(descriptors.Count);
                partIDs = new List<int>(descriptors.Count);
                partLoaded = new List<bool>(descriptors.Count);

                foreach (PartProgramDescriptor d in descriptors)
                {
                    partNames.Add(d._Name);
                    partIDs.Add(d._ID.Value);
                    partLoaded.Add(d._IsLoaded);
                }
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                partNames = new List<string>();
                partIDs = new List<int>();
                partLoaded = new List<bool>();
            }
        }

        /// <summary>
        /// Collects reject timing and wiring for the whole lane. It reads four configured reject
        /// delays, then each configured sensor's name, part-present delay and rejecter selection.
        /// If a part program is current, it also builds a matrix indexed [rejecter, sensor] that
        /// marks which rejecters that program uses for each sensor.
        /// </summary>
        public void GetRejectAndPartDelays(out List<string> sensorNames, out int[] PPDs, out int[] rejectDelays, out int[] Rejecters, out bool [,] ActiveRejecters, out bool UseInspectionBasedReject)
        {
            try
            {
                rejectDelays = new int[MAX_REJECTORS];
                rejectDelays[0] = LaneConfigurationLib.LaneConfiguration.Instance().RejecterDelay1;
                rejectDelays[1] = LaneConfigurationLib.LaneConfiguration.Instance().RejecterDelay2;
                rejectDelays[2] = LaneConfigurationLib.LaneConfiguration.Instance().RejecterDelay3;
                rejectDelays[3] = LaneConfigurationLib.LaneConfiguration.Instance().RejecterDelay4;
                // cSensors bounds every per-sensor loop below; sensorNames ends up with exactly
                // cSensors entries.
                int cSensors = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors;
                PPDs = new int[MAX_SENSORS];
                Rejecters = new int[MAX_SENSORS];
                sensorNames = new List<string>();
                for (int i = 0; i < cSensors; ++i)
                {
                    sensorNames.Add(LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].Name);
                    PPDs[i] = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].PartPresentDelay;
                    Rejecters[i] = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].RejecterSelection;
                }


                InspectionManagerLib.InspectionManager im = InspectionManagerLib.InspectionManager.Instance();
                // A current part program may be absent; then ActiveRejecters stays all false.
                InspectionManagerLib.InspectionPartProgram ipp = im._CurrentPartProgram;

                ActiveRejecters = new bool[MAX_REJECTORS, MAX_SENSORS];
                if (ipp != null)
                {
                    for (int sensorIndex=0; sensorIndex<cSensors; sensorIndex++)
                    {
                        // A fresh array for each sensor is filled by reference by the part
                        // program.
                        bool[] listOfRejecters = new bool[MAX_REJECTORS];
                        ipp.GetListOfRejectersBySensor(ref listOfRejecters, sensorIndex);
                        for (int rejecterIndex=0; rejecterIndex < MAX_REJECTORS; rejecterIndex++)
                        {
                            // The matrix is transposed relative to the per-sensor list. For
                            // example, if sensor 1's list is {true,false,false,true}, then
                            // ActiveRejecters[0,1] and [3,1] become true.
                            ActiveRejecters[rejecterIndex, sensorIndex] = listOfRejecters[rejecterIndex];
                        }
                    }
                }
                UseInspectionBasedReject = LaneConfigurationLib.LaneConfiguration.Instance().InspectionBasedRejectEnabled;
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                // The fallback arrays have the same sizes as the success path, so callers can
                // index them the same way either way.
                rejectDelays = new int[MAX_REJECTORS];
                sensorNames = new List<string>();
                PPDs = new int[MAX_SENSORS];
                Rejecters = new int[MAX_SENSORS];
                UseInspectionBasedReject = false;
                ActiveRejecters = new bool[MAX_REJECTORS, MAX_SENSORS];
            }
        }

        /// <summary>
        /// Builds parallel lists of sensor names and reject-enabled flags, one entry per configured
        /// sensor. Each flag is the inverse of that sensor's DisableRejecter setting.
        /// </summary>
        public void GetRejectEnabledStates(out List<string> sensorNames, out List<bool> rejectsEnabled)
        {
            try
            {
                int cSensors = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors;
                sensorNames = new List<string>(cSensors);
                rejectsEnabled = new List<bool>(cSensors);
                for (int i = 0; i < cSensors; ++i)
                {
                    sensorNames.Add(LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].Name);
                    bool DisableRejecter = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].DisableRejecter;
                    bool bEnabled = !DisableRejecter;
                    rejectsEnabled.Add(bEnabled);
                }
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                sensorNames = new List<string>(0);
                rejectsEnabled = new List<bool>(0);
            }
        }

        public void SetUser(int userID, string userName)
        {
            try
            {
                // A null userName produces a null user, and that null is stored and passed to both
                // the role check and the form.
                User user = userName == null ? null : new User(userName, (UserID)userID);
                // CurrentUser is updated before the form is told, so the statistics resets below
                // act as whoever was set last.
                CurrentUser._User = user;
                CurrentUser.SetHasSelmerixTechRole(PermissionsLib.Permissions.Instance().HasSelmerixTechRole(user));
                Program.FormLane.SetUser(user);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public void SetBiometricLogingAvailable(bool isAvailable)
        {
            // Only sets the global flag; there is no local catch.
            GlobalSettings.BiometricLoginAvailable = isAvailable;
        }

        public int GetLoginSelection()            
        {
            try
            {
                // A handled failure reports selection 0.
                return Program.FormLane.GetLoginSelection();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                return 0;
            }

        }

        public bool ModalFormIsOpen()
        {
            try
            {
                return Program.FormLane.ModalFormIsOpen();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                return false;
            }
        }

        public bool AllowBiometricLogin()
        {
            // With no modal form open, biometric login is always allowed; with one open, it is
            // allowed only while the editor is open. Because ModalFormIsOpen returns false on a
            // handled failure, that case also allows login.
            return ModalFormIsOpen() ? Program.FormLane._IsEditorOpen : true;
        }

        public void Shutdown()
        {
            try
            {
                Program.FormLane.ShutDown();              
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }
                
        public SystemResources PrepareShutDown_QueryResourcesNeeded()
        {
            // No local catch; exceptions reach the remote caller directly.
            return Program.FormLane.PrepareShutDown_QueryResourcesNeeded();
        }
        
        public void PrepareShutDown()
        {
            try
            {
                Program.FormLane.PrepareShutDown();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public void SimulateRTCrash(int mode)
        {
            // The mode is passed through unchanged, with no local catch.
            RemoteClassLib.RemoteCommands.Instance().SimulateRTCrash(mode);
        }

        public void NotifyPreparingSupportPackage(int laneIndex)
        {
            // The zero-based lane index is converted to one-based before the form sees it, so
            // index 0 becomes lane 1.
            int lane = laneIndex + 1;
            Program.FormLane.NotifyPreparingSupportPackage(lane);
        }

        public void NotifyMergeAlarmSettingsEditFile(Misc.Intellispec.AlarmSourceTypes sourcesUpated)
        {
            try
            {
                Program.FormLane.NotifyMergeAlarmSettingsEditFile(sourcesUpated);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public void NotifySharedSettingsChanged(int ndxLaneCaller, RemoteClassLib.SystemSharedLaneSettings appliesTo)
        {
            try
            {
                Program.FormLane.NotifySharedSettingsChanged(ndxLaneCaller, appliesTo);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public void PostCrossLaneCommand(RemoteClassLib.LaneCommand cmd)
        {
            try
            {
                // Only LaneAny commands are handled, by the snapshot-sampling singleton. Any other
                // target throws NotImplementedException, and that exception goes through the same
                // handler as every other failure below.
                switch (cmd.SendTo)
                {
                    case RemoteClassLib.LaneCommand.Target.LaneAny:
                        Lane_GUI_SnapshotSampling.Instance().HandleCrossLaneCommand(cmd);
                        break;
                    default:
                        throw new NotImplementedException(cmd.SendTo.ToString());
                }
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public void SystemAlertStateChanged()
        {
            try
            {
                Program.FormLane.SystemAlertStateChanged();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public void EnvironmentChanged()
        {
            try
            {
                // Environment values are reread from the registry before the form's change event
                // runs, so its handler sees the new values.
                Environment.Environment.readFromRegistry();
                Program.FormLane.Event_EnviromentChanged(false);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public bool IsInAlarm()
        {
            try
            {
                return Program.FormLane.IsInAlarm();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                return false;
            }
        }

        public void SetDefectDatabaseEnable(bool enable)
        {
            try
            {
                // The bool is sent as 1 for enabled and 0 for disabled.
                RemoteClassLib.RemoteCommands.Instance().SetDefectDBEnabled(enable ? 1 : 0);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }
        
        /// <summary>
        /// Reads both defect flags from the lane configuration with no local catch.
        /// </summary>
        public DefectWritingInfo GetDefectWritingInfo()
        {
            return new DefectWritingInfo()
                {
                    DefectDBEnabled = LaneConfigurationLib.LaneConfiguration.Instance().SaveDefectsInDatabase,
                    DefectRecordingEnabled = LaneConfigurationLib.LaneConfiguration.Instance().SaveDefectiveImages
                };
        }

        public void SetDefectWritingInfo(DefectWritingInfo info)
        {
            try
            {
                // Both flags are stored in the configuration and saved before the remote commands
                // run. If Save throws, neither remote command is sent.
                LaneConfigurationLib.LaneConfiguration.Instance().SaveDefectiveImages = info.DefectRecordingEnabled;
                LaneConfigurationLib.LaneConfiguration.Instance().SaveDefectsInDatabase = info.DefectDBEnabled;
                LaneConfigurationLib.LaneConfiguration.Instance().Save();
 
                RemoteClassLib.RemoteCommands.Instance().SetSaveDefectImagesEnabled(info.DefectRecordingEnabled);
                // The database flag uses the asynchronous command, while the image flag above uses
                // the plain one.
                RemoteClassLib.RemoteCommands.Instance().SetDefectDBEnabled_async(info.DefectDBEnabled);
            }
            catch (System.Exception e)
            {
                if (DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public void SetSaveDefectRateInfo(Int32 minWriteTimePerPart_ms, Int32 minDelayAfterWrite_ms)
        {
            // Millisecond values are passed through unchanged, with no local catch.
            RemoteClassLib.RemoteCommands.Instance().SetSaveDefectRateInfo(minWriteTimePerPart_ms, minDelayAfterWrite_ms);
        }

        public void NotifyDefectRecordingPrepared(DefectDB.DefectDataTypes whichDDTypes)
        {
            try
            {
                Lane_GUI_DefectDB.Instance().NotifyDefectRecordingPrepared(whichDDTypes);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public void ResetStatistics()
        {
            try
            {
                // The reset is attributed to the user last stored by SetUser, which can be null.
                Program.FormLane.ResetStatistics(CurrentUser._User);               
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }
        public void ResetLastNStatistics()
        {
            try
            {
                Program.FormLane.ResetLastNStatistics(CurrentUser._User);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }
        public void ResetStatisticsAndClearDefectImages()
        {
            try
            {
                Program.FormLane.ResetStatisticsAndClearDefectImages(CurrentUser._User);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public DateTime GetStatisticsLastReset()
        {
            try
            {
                return Program.FormLane.GetStatisticsLastReset();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                // A handled failure returns this fixed early DateTime instead of a real reset
                // time.
                return new DateTime(1900, 1, 1);
            }
        }

        public string GetLaneName()
        {
            try
            {
                return Program.FormLane.GetLaneName();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                return "";
            }
        }

        public string GetSensorName(int SensorIndex)
        {
            try
            {
                return Program.FormLane.GetSensorName(SensorIndex);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                return "";
            }
        }

        public GroupPartTypeID GetPartType()
        {
            try
            {
                return Program.FormLane.GetPartType();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                // A handled failure reports the undefined part type.
                return GroupPartTypeID.UndefinedPartType;
            }
        }

        public void SetUPSAlarmState(bool value)
        {
            try
            {
                Program.FormLane.SetUPSAlarmState(value);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public void SetTemperatureAlarmState(bool value)
        {
            try
            {
                Program.FormLane.SetTemperatureAlarmState(value);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }
        public string GetCurrencyUnits()
        {
            try
            {
                // The label text comes from the configuration's CostTrendLabel.
                return LaneConfigurationLib.LaneConfiguration.Instance().CostTrendLabel;
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                return "";
            }
        }

        /// <summary>
        /// Thread body for the lane report dialog. oParams must be a boxed IntPtr holding the owner
        /// window handle, and a new reports object is created on each call.
        /// </summary>
        private void ShowStatisticsPrintLaneReportDialog_(object oParams)
        {
            IntPtr hWndOwner = (IntPtr)oParams;
            Win32Window owner = new Win32Window(hWndOwner);
            try
            {
                Lane_GUI_Reports local_LaneGUI_Reports = new Lane_GUI_Reports();
                local_LaneGUI_Reports.CreateCurrentLaneSummaryReport(owner);
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public void ShowStatisticsPrintLaneReportDialog(IntPtr hWndOwner)
        {
            // The dialog runs on its own single-threaded-apartment thread, as WinForms UI
            // requires, so the remote call returns without waiting for the report dialog to close.
            Thread thread = new Thread(ShowStatisticsPrintLaneReportDialog_);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start(hWndOwner);
        }

        private void ShowBackgroundProgressDialog_(object oParams)
        {
            IntPtr hWndOwner = (IntPtr)oParams;
            Win32Window owner = new Win32Window(hWndOwner);
            try
            {
                // The progress form shows the configured lane name as its title and is disposed by
                // the using block when the dialog closes.
                using (BackgroundProgressHandling.FormBackgroundProgressManager BPRForm = new BackgroundProgressHandling.FormBackgroundProgressManager(
                          new BackgroundProgressHandling.FormBackgroundProgressManager.Settings()
                            {
                                LaneTitle = LaneConfigurationLib.LaneConfiguration.Instance().Name,
                            }
                           )
                       )
                {
                    BPRForm.TopMost = true;
                    // ShowDialog blocks this worker thread until the user closes the form, with
                    // the wrapped handle as owner.
                    BPRForm.ShowDialog(owner);
                }
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public void ShowBackgroundProgressDialog(IntPtr hWndOwner)
        {
            Thread thread = new Thread(ShowBackgroundProgressDialog_);
            // Returns immediately; the progress dialog lives on the new thread.
            thread.Start(hWndOwner);
        }

        public string GetVersion()
        {
            try
            {
                // A handled failure returns an empty version string.
                return BuildInfoAccess.GetVersionString();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
                return "";
            }
        }

        public void ResetPrivateStatistics()
        {
            try
            {
                RemoteClassLib.StatisticsCommands.Instance().ResetPrivateStatistics();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public void StartOPCServices()
        {
            try
            {
                RemoteClassLib.RemoteCommands.Instance().StartOPCServices();
            }
            catch (System.Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        public void SetSystemStartupComplete()
        {
            // Only sets the startup-complete flag; nothing here ever clears it.
            StartupInfo.Instance()._SystemStartupComplete = true;
        }

        public int GetStartupErrorCount()
        {
            return StartupErrors.Instance().Count;
        }

        public string GetStartupErrorMessage(int index, Selmerix.Localization.Msg.Mode mode)
        {
            // Valid indexes are those below GetStartupErrorCount; the index and mode go straight
            // to StartupErrors.
            return StartupErrors.Instance().GetMessage(index, mode);
        }

        public bool IsLaneCorrelationForwarding()
        {
            return LaneConfigurationLib.LaneConfiguration.Instance().HasCorrelationForwarding;
        }

        public bool IsLaneCorrelationForwardingSlave()
        {
            // True only when correlation forwarding is configured and this lane is not the master.
            // With forwarding off, both this check and the master check return false.
            return LaneConfigurationLib.LaneConfiguration.Instance().HasCorrelationForwarding &&
                    !LaneConfigurationLib.LaneConfiguration.Instance().IsCorrelationForwardingMaster;
        }

        public bool IsLaneCorrelationForwardingMaster()
        {
            return LaneConfigurationLib.LaneConfiguration.Instance().HasCorrelationForwarding &&
                    LaneConfigurationLib.LaneConfiguration.Instance().IsCorrelationForwardingMaster;
        }

        public void ConfigureSaveEveryImage(bool Enabled, int Line, int Shift, string Label, string Path, int Limit)
        {
            // The save-every-image settings are sent only while the lane is ONLINE; in any other
            // state the call does nothing, without an error.
            if (Program.FormLane.GetOnline() == OnlineState.ONLINE)
            {
                RemoteClassLib.RemoteCommands.Instance().ConfigureSaveEveryImage(Enabled, Line, Shift, Label, Path, Limit);
            }
        }

        public void ConfigureHangDump(HangDumpSettings settings)
        {
            // Passes the settings straight to TimerManager, with no local catch.
            TimerManager.ConfigureHangDump(settings);
        }

        /// <remark>
        ///   .NET apps use "leases" to monitor the lifetimes of remote objects and to control the
        ///   creation, deletion and expiration of their client proxies.
        ///   By default when an instance of a MarshalByRef class is created the proxy will
        ///   have a limited life. This is obviously not what we want, the objects we export
        ///   are "global", to control this life we simply treat the object as a singleton and 
        ///   override the InitializeLifetimeService Method.
        /// </remark>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Traces under the CURRENTTASK flags, so output appears only when those flags are enabled.
        /// </summary>
        private void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.CURRENTTASK, fmt, args);
        }

        private void TraceLine_Forced(string fmt, params object[] args)
        {
            // Passing ALL always satisfies the check below, so this line is traced no matter which
            // tracing flags are set.
            TraceLine(TracingFlags.ALL, fmt, args);
        }

        private void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // A line is written when the requested flags are enabled in Tracing or when the flags
            // are exactly ALL; each line is tagged with the class name.
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.ALL)
            {
                Misc.Intellispec.DebugOut.TraceLine("LaneRemote", fmt, args);
            }
        }
    }
}
