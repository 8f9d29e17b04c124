/*
 * Runs a set of lane checks each time the global online flag switches on, and formats alarm
 * trigger history as text. StartListening registers one static instance as an IsOnLine listener.
 * Notify then runs the camera speed, chute-full, setup-problem and simulation-mode checks in that
 * order, unless the lane is offline or a closed part-tracker comm port is reported. Setup problems
 * are shown in a single non-modal box that each later check replaces or closes. AlarmTriggerInfo2
 * turns raw alarm trigger data with file-time stamps into DateTime values and writes them line by
 * line through a writer the caller supplies.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

using Logging;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Text;
using static Misc.Text.Message;
using Misc.EventHandling;
using PermissionsLib;
using PopupDialogLib;
using RemoteClassLib;
using Utility;
using Selmerix.Localization;

namespace Lane_GUI
{
    /// <summary>
    /// Singleton listener; its only instance is created by the static field below and registered by
    /// StartListening.
    /// </summary>
    class Lane_GUI_GoOnline : IWeakReferenceListener
    {
        #region Static Constructor
        //
        //	Static Constructor - Other static members must come after this one because it references them
        //
        static readonly Lane_GUI_GoOnline s_instance = new Lane_GUI_GoOnline();
        //
        //	Constructor
        //
        Lane_GUI_GoOnline()
        {
        }
        #endregion
        #region Action of IWeakReferenceListener
        //
        //	Is called when Misc.Intellispec.GlobalSettings.IsOnLine changes.
        //	
        void IWeakReferenceListener.Notify(object sender, EventArgs args)
        {
            // The listener is notified on every change of IsOnLine, so a switch to offline ends
            // here without running any check.
            if(!GlobalSettings.IsOnLine)
                return;
            // If a closed part tracker comm port is found, it is reported and none of the
            // going-online checks run.
            if(Lane_GUI_SystemState.CheckForAndDisplayErrors(SystemStateErrors.PartTrackerClosedCommPort, true))
                return;
            CheckCameraSpeeds();
            CheckChuteFullValid();
            CheckForSetupProblems();
            WarnIfSimulationMode();
        }
        #endregion
        #region Going Online Tasks
        /// <summary>
        /// Asks each hardware camera for its link speed. Readings from 1 to 999 MBit/s are
        /// collected and reported in the log and in a message box. Negative readings are only
        /// traced, and zero is ignored.
        /// </summary>
        void CheckCameraSpeeds()
        {
            LaneConfigurationLib.LaneConfiguration laneConfig = LaneConfigurationLib.LaneConfiguration.Instance();
            int numSensors = laneConfig.NumberOfSensors;
            MsgFList_ItemList slowCameras = new MsgFList_ItemList();
            List<KeyValuePair<Int32, Int32>> speedReport = new List<KeyValuePair<Int32, Int32>>();
            for(int i = 0; i < numSensors; i++)
            {
                // A sensor counts as muxed when MuxedCameraConfiguration is above zero; muxed
                // sensors are queried twice, once for each camera behind the mux.
                bool isMuxed = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].MuxedCameraConfiguration > 0;
                LaneConfigurationLib.SensorConfiguration sens = laneConfig.SensorConfiguration[i];
                if(SensorTypeUtils.IsCamera(sens.SensorType))
                {
                    if(sens._SensorData.IsHardware())
                    {
                        // For a muxed sensor MuxIndex runs 0 then 1, selecting mux camera 1 then
                        // 2; otherwise the body runs once with no mux switching.
                        for(int MuxIndex = 0; MuxIndex < (isMuxed ? 2 : 1); ++MuxIndex)
                        {
                            if(isMuxed)
                            {
                                // The speed query takes only the sensor index, so the mux must
                                // point at the wanted camera before asking.
                                RemoteCommands.Instance().SetMuxCamera(i, MuxIndex + 1);
                            }

                            int speed = RemoteCommands.Instance().GetCameraConnectionSpeed_MBitPerSecond(i);
                            // The 1000 here is the same figure passed into the headline messages
                            // below.
                            if(speed < 1000)
                            {
                                // Negative values are status codes, not speeds; only -10 and -99
                                // produce a trace line, and any other negative value is dropped
                                // silently.
                                if(speed < 0)
                                {
                                    string cameraDesc = "camera #" + (i + 1) + " '" + sens.Name + "'";
                                    if(speed == -10)
                                    {
                                        Trace.WriteLine("Failed to check for ConnectionSpeed feature for " + cameraDesc);
                                    }
                                    if(speed == -99)
                                    {
                                        Trace.WriteLine("ConnectionSpeed feature is not available for " + cameraDesc);
                                    }
                                }
                                else
                                if(speed > 0)
                                {
                                    slowCameras.AddLine(Msg.F(Str.R0.Dflt, (Name)sens.Name), Msg.F(Str.R0_MBit_second.TransferSpeed, speed));
                                    // Sensor index and speed are kept separately for the log
                                    // lines; a muxed sensor can add two entries with the same
                                    // index.
                                    speedReport.Add(new KeyValuePair<Int32, Int32>(i, speed));
                                }
                            }
                            // The mux is set back to 0 after each query, so the next sensor or the
                            // next MuxIndex starts from a known state.
                            if(isMuxed)
                            {
                                RemoteCommands.Instance().SetMuxCamera(i, 0);
                            }
                        }
                    }
                }
            }
            // When every camera is fast enough, or none could be measured, nothing is logged or
            // shown.
            if(slowCameras._HasContent)
            {
                // The log gets one error headline plus one line per slow camera; the message box
                // below uses the formatted slowCameras table instead.
                Recorder alarmData = new Recorder();
                alarmData.add(MsgType.Error, Msg.S(Str.The_following_cameras_are_not_connected_at_the_correct_speed_R0_MBit_per_second_This_will_cause_improper_.operation_.Dflt, 1000));
                foreach(KeyValuePair<int ,int> camera in speedReport)
                {
                    int no = camera.Key;
                    int speed = camera.Value;
                    // The index is stored zero-based, so one is added to show the camera number
                    // the user sees.
                    alarmData.add(MsgType.Error, Msg.F(Str.Camera_R0_R1_is_connected_at_R2_MBit_per_second_.Dflt,
                        no + 1,
                        (Name)laneConfig.SensorConfiguration[no].Name,
                        speed));
                }
                alarmData.writeToLog();

                RecursiveMsgList msg = new RecursiveMsgList();
                msg.Add(Msg.S(Str.The_following_cameras_are_not_connected_at_the_correct_speed_R0_MBit_per_second_This_will_cause_improper_.operation_.Dflt, 1000));
                msg.Add(SpacingMsg.NewLine);
                msg.Add(SpacingMsg.NewLine);
                msg.Add(slowCameras);
                msg.Add(SpacingMsg.NewLine);
                msg.Add(SpacingMsg.NewLine);
                msg.Add(Msg.S(Str.Please_check_the_cabling_.Dflt));
                PMessageBox.Show(msg);
            }
        }
        void CheckChuteFullValid()
        {
            LaneConfigurationLib.LaneConfiguration laneConfig = LaneConfigurationLib.LaneConfiguration.Instance();
            // The warning needs both conditions: a two-minus-channel part tracker and the Chute
            // Full alarm enabled.
            if(laneConfig.PartTrackerType == LaneConfigurationLib.LaneConfiguration.PartTracker_t.TWO_MINUS_CHANNEL_PART_TRACKER 
               && laneConfig.AlarmConfiguration.GetSettingsForAlarm(LaneAlarmType.ChuteFull).AlarmEnable)
            {
                Log.writeWarning(Msg.S(Str.The_Chute_Full_alarm_is_enabled_but_this_lane_uses_a_two_minus_channel_part_tracker_this_may_prevent_.parts_from_being_rejected_.Dflt));
                PMessageBox.Show(Msg.S(Str.The_Chute_Full_alarm_is_enabled_but_this_lane_uses_a_two_minus_channel_part_tracker_this_may_prevent_.parts_from_being_rejected_.Dflt)
                               , Msg.F_Caps(Str.Warning.MessageCaption)
                               , System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        void CheckForSetupProblems()
        {
            TableMsg problemMsg;
            Log.LogEntryList logEntry;
            // A null problemMsg from the helper means no setup problem was found; logEntry is used
            // only when there is a problem.
            InspectionManagerLib.InspectionSetupProblemHelpers.CheckForSetupProblemBeforeOnLine(out problemMsg, out logEntry);

            if(problemMsg != null)
            {
                Log.write(logEntry);
                PMessageBoxV2.Settings settings = new PMessageBoxV2.Settings(
                    problemMsg,
                    Msg.F_Caps(Str.Inspection_Setup_Problem.Dflt),
                    Msg.F(Str.R0.Dflt, (Literal)LaneConfigurationLib.LaneConfiguration.Instance().Name)
                    ) {
                    _Icon = System.Windows.Forms.MessageBoxIcon.Warning,
                    _IsModal = false,
                };

                // Closes any earlier report and opens this one, so only the latest result is
                // visible.
                CurrentProblemsDisplayed.ReplaceMessage(settings);
            }
            else
            {
                // A clean check closes any report still open from an earlier run.
                CurrentProblemsDisplayed.RemoveMessage();
            }
        }
        /// <summary>
        /// Class CurrentProblemsDisplayer - manages the presentation of updating problem reports.
        /// InspectonSetupProblemChecking can be run later after lane online. Just letting users know
        /// there are problems is sufficient. It doesn't make going online 'fail'.
        /// So this class will keep a non-modal window open and update it with new results from
        /// checks. Only the topmost messagebox is kept open.
        /// </summary>
        private class CurrentProblemsDisplayed : IDisposable
        {
            /// <summary>
            /// Guards m_currentMessageBox and m_isDisposed; Show and Dispose call Remove while
            /// holding this lock, which works because C# locks are re-entrant on the same thread.
            /// </summary>
            readonly object m_lockObj = new object();
            PMessageBoxV2 m_currentMessageBox;
            bool m_isDisposed;

            /// <summary>
            /// One shared displayer, created at type initialization and used by the two static
            /// methods at the end of the class.
            /// </summary>
            static CurrentProblemsDisplayed s_currentProblems = new CurrentProblemsDisplayed();

            /// <summary>
            /// Closes and forgets the current box if there is one; after Dispose it does nothing.
            /// </summary>
            void Remove()
            {
                lock(m_lockObj)
                {
                    if(m_isDisposed)
                    { return; }

                    if(m_currentMessageBox != null)
                    {
                        // The handler is detached before Close so closing here does not fire
                        // Event_DialogClosed and run Remove a second time.
                        m_currentMessageBox.FormClosed -= Event_DialogClosed;
                        if(!m_currentMessageBox.IsDisposed)
                        {
                            m_currentMessageBox.Close();
                        }
                        m_currentMessageBox = null;
                    }
                }
            }
            void Show(PMessageBoxV2.Settings settings)
            {
                lock(m_lockObj)
                {
                    if(m_isDisposed)
                    { return; }

                    // Remove runs first so the previous box is closed before the new one is
                    // created.
                    Remove();

                    m_currentMessageBox = new PMessageBoxV2(settings);
                    m_currentMessageBox.FormClosed += Event_DialogClosed;
                    m_currentMessageBox.Show();
                }
            }            

            /// <summary>
            /// When the user closes the box, the stale reference is cleared; Close is then skipped
            /// if the form is already disposed.
            /// </summary>
            void Event_DialogClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
            {
                try
                {
                    Remove();
                }
                catch(Exception exc)
                {
                    // Exceptions are passed to DefaultExceptionHandler and rethrown only when it
                    // returns true.
                    if(DefaultExceptionHandler.Handle(exc))
                    { throw; }
                }
            }

            public void Dispose()
            {
                lock(m_lockObj)
                {
                    Remove();
                    // Set after Remove, so every later Show or Remove returns without touching any
                    // box.
                    m_isDisposed = true;
                }
            }

            public static void ReplaceMessage(PMessageBoxV2.Settings settings) { s_currentProblems.Show(settings); }
            public static void RemoveMessage() { s_currentProblems.Remove(); }
        }

        void WarnIfSimulationMode()
        {
            // No simulation warning is produced when GuiUtility.IsIntellitrainer returns true.
            if(GuiUtility.IsIntellitrainer()) { return; }

            // Bit i of the result marks sensor i as simulated, e.g. 5 (binary 101) flags sensors 0
            // and 2, listed as numbers 1 and 3.
            int inSimMode = RemoteCommands.Instance().GetSimulationMode();
            if(inSimMode == 0)
            { return; }

            LaneConfigurationLib.LaneConfiguration laneConfig = LaneConfigurationLib.LaneConfiguration.Instance();
            // The first argument to add is 0 for the headline and 1 for each sensor line under it.
            Log.LogEntryList logEntry = new Log.LogEntryList(Log.LogType.Warning);
            logEntry.add(0, Msg.S(Str.The_following_sensors_are_running_in_simulated_mode_.Dflt));
            for(int i = 0; i < laneConfig.NumberOfSensors; ++i)
            {
                int sensorMask = 1 << i;
                if((inSimMode & sensorMask) != 0)
                {
                    logEntry.add(1, Msg.F(Str.Sensor_R0_Number_R1_.Dflt,
                                                (Name)laneConfig.SensorConfiguration[i].Name,
                                                i + 1));
                }
            }
            // Only a log entry is written; unlike the other checks, no message box is shown.
            Log.write(logEntry);
        }
        #endregion

        /// <summary>
        /// Until this is called the instance is never registered, so no going-online check runs.
        /// </summary>
        public static void StartListening()
        {
            GlobalSettings.AddIsOnLineListener(s_instance);
        }

    }
    /// <summary>
    /// Read-only snapshot of one alarm's trigger history, built only through ConvertFrom.
    /// </summary>
    public class AlarmTriggerInfo2
    {
        public readonly DateTime _TimeCleared;
        public readonly DateTime _TimeFirstTriggered;
        public readonly DateTime _TimeLastTriggered;
        public readonly Int32 _TimesTriggered;
        public readonly UserID _ClearedBy_userID;
        private AlarmTriggerInfo2(DateTime dtCleared, DateTime dtFirst, DateTime dtLast, Int32 count, UserID clearedBy)
        {
            _TimeCleared = dtCleared;
            _TimeFirstTriggered = dtFirst;
            _TimeLastTriggered = dtLast;
            _TimesTriggered = count;
            _ClearedBy_userID = clearedBy;
        }
        /// <summary>
        /// FromFileTime reads each value as a Windows file time and converts it to local time.
        /// </summary>
        public static AlarmTriggerInfo2 ConvertFrom(RemoteClassLib.AlarmCommands.AlarmTriggerInfo info)
        {
            DateTime cleared = DateTime.FromFileTime(info._TimeCleared);
            DateTime first = DateTime.FromFileTime(info._TimeFirstTriggered);
            DateTime last = DateTime.FromFileTime(info._TimeLastTriggered);
            UserID user = (UserID)info._ClearedBy_userID;
            return new AlarmTriggerInfo2(cleared, first, last, info._TimesTriggered, user);
        }
        public void Dump(Action<string> writeLine)
        {
            // The "s" format puts a T between date and time; replacing it with a space gives a
            // plainer timestamp.
            writeLine("Cleared:         " + _TimeCleared.ToString("s").Replace('T', ' '));
            // The numeric id is the fallback; a known user replaces it with name and id. The
            // reserved alarm ids are checked last, so their labels win over both.
            string userName = _ClearedBy_userID.ToString();
            User user = Users.Instance().FindUser(_ClearedBy_userID);
            if(user != null)
                userName = user.Name + " (" + _ClearedBy_userID + ")";
            if((int)_ClearedBy_userID == AlarmCommands.AlarmUserSystemStartup)
                userName = "system startup";
            if((int)_ClearedBy_userID == AlarmCommands.AlarmUserNoUser)
                userName = "no user";
            if((int)_ClearedBy_userID == AlarmCommands.AlarmUserNormalOperationRestored)
                userName = "normal operation restored";
            if((int)_ClearedBy_userID == AlarmCommands.AlarmUserPartProgramChange)
                userName = "part program change";
            if((int)_ClearedBy_userID == AlarmCommands.AlarmUserExtendedIO)
                userName = "extended i/o";
            writeLine("Cleared By:      " + userName);
            writeLine("Times Triggered: " + _TimesTriggered);
            // With no recorded triggers, the trigger times are left out.
            if(_TimesTriggered <= 0)
                return;
            // One trigger prints a single time; more than one prints both first and last.
            if(_TimesTriggered == 1)
            {
                writeLine("When Triggered:   " + _TimeFirstTriggered.ToString("s").Replace('T', ' '));
            }
            else
            {
                writeLine("First Triggered:  " + _TimeFirstTriggered.ToString("s").Replace('T', ' '));
                writeLine("Last Triggered:   " + _TimeLastTriggered.ToString("s").Replace('T', ' '));
            }
        }
    }
}
