/*
 * Shuts down the lane form and the singleton subsystems it uses, and drives motorized servos to
 * their starting and home positions. Cleanup runs once: it calls Instance() on each singleton,
 * then signals the form's shutdown handle and may wait and complete parts. It then unsubscribes
 * event handlers and tears down each subsystem in its own try/catch. Next it asks the real-time
 * process, through named events, to stop and waits for it, then closes the form and releases its
 * handles and timers. The servo methods read gateway and per-servo settings from LaneConfiguration
 * and drive a single ServoDevice through each configured servo in turn.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LaneConfigurationLib;
using Misc;
using Misc.GUI;
using Misc.Threads;
using Misc.Computer;
using Misc.Intellispec;
using Misc.Exceptions;
using Misc.Synchronization;
using InspectionManagerLib;
using GUIElementsLib;
using TreeViewLib;
using Logging;
using ModelViewLib;
using BackgroundProgressHandling;
using RemoteClassLib;
using PopupDialogLib;
using Environment;
using Selmerix.Localization;

namespace Lane_GUI
{
    public partial class frmLane
    {
        /// <summary>
        /// Tears the form down in a fixed order: singletons are looked up, then threads are
        /// signalled, then handlers are removed, then subsystems are torn down, then the real-time
        /// process is asked to stop, and finally the form is closed and its own resources are
        /// released.
        /// </summary>
        public void Cleanup()
        {
            // A second call returns immediately, so CleanupAndExit and any other caller can invoke
            // this without tearing anything down twice.
            if (m_cleanupCalled)
            {
                return;
            }

            // The flag is set before any teardown starts, so a call that arrives while this method
            // is still running also returns early.
            m_cleanupCalled = true;

            // Force initialization of singleton instances before they are shut down
            PartTreeView.Instance();
            Lane_GUI_Alarms.Instance();
            Lane_GUI_System_SharedActions.Instance();

            PartTrackerCommands.Instance();
            RemoteCommands.Instance();
            InspectionEditCommands.Instance();
            AlarmCommands.Instance();
            ImageCommands.Instance();
            StatisticsCommands.Instance();
            Messenger.Instance();

            BackgroundProgressManager.Instance();

            Lane_GUI_DefectDB.Instance();

            InspectionAutoLearn.AutoLearnManager.Instance();

            Lane_GUI_LightMeter.LightingAdjuster.Instance();
            Lane_GUI_ReportProblems.Instance();
            Lane_GUI_SnapshotSampling.Instance();

            // Wakes every thread waiting on this handle; the handle itself is closed only near the
            // end of this method, after those threads have had time to see it.
            m_whShutDownThreads.Set();

            // Worked example: m_OfflineTimeoutCount 5 gives waitedSeconds 0 and timeout 3, so the
            // method sleeps 3 s. A count of 3 gives timeout 1, so it sleeps 1 s. A count of 2 or
            // less gives timeout 0 or below, so there is no sleep.
            int waitedSeconds = (5 - m_OfflineTimeoutCount);
            int timeout = 3 - waitedSeconds;

            if (timeout > 0)
            {
                System.Threading.Thread.Sleep(timeout * 1000);
                // CompleteAllParts runs only on the path that slept; when timeout is 0 or less,
                // parts are not completed here.
                RemoteCommands.Instance().CompleteAllParts();
            }

            // Removing these handlers first stops the listeners from calling back into the form
            // while its parts are being disposed below.
            m_forcedRejectStateListener.ForcedRejectStateChanged -= Event_ForcedRejectStateChanged;
            m_permissionsListener.PermissionsChanged -= Event_PermissionsChanged;

            m_printScreenRequestListener.PrintScreenRequest -= Event_PrintScreenRequest;

            m_inspectionNameDisplayModeListener.InspectionNameDisplayModeChanged -= Event_InspectionNameDisplayModeChanged;

            m_activeLaneListener.ActiveLaneChanged -= Event_ActiveLaneChanged;

            InspectionManager.Instance().TreeStateChanged -= Event_TreeStateChanged;

            // Each child form is disposed only if it was created and is not already disposed, so
            // both a never-opened form and a form the user already closed are skipped.
            if ((m_ImageAutoSaveForm != null) && !m_ImageAutoSaveForm.IsDisposed)
            {
                m_ImageAutoSaveForm.Dispose();
            }

            if ((m_ForcedRejectForm != null) && !m_ForcedRejectForm.IsDisposed)
            {
                m_ForcedRejectForm.Dispose();
            }

            // From here on, every step sits in its own try/catch that passes the exception to
            // DefaultExceptionHandler and moves on, so a failing subsystem does not stop the
            // teardown of the ones after it.
            try
            {
                Lane_GUI_SnapshotSampling.Instance().ShutDown();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                // Dispose of Light Meter
                Lane_GUI_LightMeter.LightingAdjuster.Instance().ShutDown();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                InspectionAutoLearn.AutoLearnManager.Instance().Cleanup();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                BackgroundProgressManager.Instance().ShutDown();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                Lane_GUI_DefectDB.Instance().Dispose();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                PartTreeView.Instance().Dispose();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                Lane_GUI_Alarms.Instance().Cleanup();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                // The form's handler is removed from the shared actions before that object's own
                // Cleanup runs below.
                Lane_GUI_System_SharedActions.Instance().DialogAction -= Event_SharedDialogAction;
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                Lane_GUI_System_SharedActions.Instance().Cleanup();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                // Stops the global events thread, using m_shutDownGlobalEventsThread as its stop
                // signal, before the timers and command objects it may use are shut down.
                ThreadHelper.ShutDownThread(m_globalEventsThread, m_shutDownGlobalEventsThread, 2000, 2000, false);
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                m_timerManager.ShutDown();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                WarningsOption.EnabledChanged -= Event_WarningsEnabledChanged;
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                // This form is detached from the part tracker and remote commands here; their
                // Cleanup calls come later, after the other command objects.
                PartTrackerCommands.Instance().Detach(this);
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                RemoteCommands.Instance().Detach(this);
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                InspectionEditCommands.Instance().Cleanup();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                AlarmCommands.Instance().Cleanup();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                ImageCommands.Instance().Dispose();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                StatisticsCommands.Instance().Cleanup();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                PartTrackerCommands.Instance().Cleanup();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                RemoteCommands.Instance().Cleanup();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                Lane_GUI_ReportProblems.Instance().Cleanup();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                Messenger.Instance().Dispose();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                // Signal RT process to shut down and wait
                // When the RT threads are done, the RT process signals the "all threads exited" event
                string eventIntellispecShutDownThreadsExitedName = "RTShutDownAllThreadsExited" + GlobalSettings.LaneID;

                // The event name and the shutdown request name both end in LaneID, so each lane
                // pairs with its own real-time process. The manual-reset event is created or
                // opened before the request is set, so a signal from the real-time process stays
                // set even if it arrives before WaitOne starts.
                using (System.Threading.EventWaitHandle whAllThreadsExitedEvent = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.ManualReset, eventIntellispecShutDownThreadsExitedName))
                {
                    string RTShutDownEventName = "RTProcessShutDownRequested" + GlobalSettings.LaneID;

                    // OpenExisting throws if the real-time process has not created this event; the
                    // catch below then handles it, and the wait is skipped.
                    System.Threading.EventWaitHandle RTShutDownEvent = System.Threading.EventWaitHandle.OpenExisting(RTShutDownEventName);

                    RTShutDownEvent.Set();
                    // Waits up to 30 s. On timeout the failure is traced and logged, and cleanup
                    // still goes on to close the form.
                    bool allRTThreadsExited = whAllThreadsExitedEvent.WaitOne(30000, false);
                    if (!allRTThreadsExited)
                    {
                        TraceLine_Forced("Timeout while waiting for all RT threads to exit.");
                        Log.writeDiagnostic(Msg.L("@Timeout while waiting for all RT threads to exit."));
                    }
                }
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                // The form is closed only after its subsystems and the real-time process have been
                // shut down.
                Close();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }

            try
            {
                // These handles and timers are released after Close. They share one try block, so
                // an exception from any of them skips the releases after it.
                m_whSystemOverviewStartupComplete.Close();
                m_whShutDownThreads.Close();

                m_timerStateDisplay.Dispose();
                m_timerBackgroundRefresh.Dispose();
                m_timerStateUpdate.Dispose();

                m_FOD.Dispose();
                m_alternateProcessing.Dispose();
            }
            catch (Exception ex)
            {
                DefaultExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Event_ActiveLaneChanged - fires when the m_activeLaneListener detects
        /// a change in the active lane ID.  Resumes display updates when this lane
        /// becomes active, suspends them otherwise
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ActiveLaneChanged(object sender, EventArgs e)
        {
            try
            {
                // Toggles display refresh by lane. The display resumes only when this lane becomes
                // active and either the active lane has been 0 at least once or the installation
                // runs as lane-only. Any other lane suspends it.
                TraceLine(TracingFlags.GLOBAL_EVENTS, "Event_ActiveLaneChanged: {0}", GlobalSettings.ActiveLaneID);

                if (GlobalSettings.ActiveLaneID == GlobalSettings.LaneID)
                {
                    if ( m_systemOverviewActiveOnce || GlobalSettings.IsLaneOnly)
                    {
                        ResumeDisplayUpdate(false);
                    }
                }
                else
                {
                    // Example for lane 2: the active lane changes to 0, so updates are suspended
                    // and m_systemOverviewActiveOnce becomes true. A later change to 2 then
                    // resumes updates. Before any change to 0, a change to 2 resumes nothing
                    // unless IsLaneOnly is set.
                    SuspendDisplayUpdate(false);

                    // Only system overview machine can set the active lane to 0
                    if ( GlobalSettings.ActiveLaneID == 0 )
                    {
                        m_systemOverviewActiveOnce = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when DefaultExceptionHandler returns true;
                // otherwise it is swallowed and the event source carries on.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        /// <summary>
        /// Application.Exit is called even if Cleanup already ran earlier, because Cleanup then
        /// just returns.
        /// </summary>
        public void CleanupAndExit()
        {
            Cleanup();
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Initializes servo positions. Only for use with Chroma servos.
        /// </summary>
        private void InitServos()
        {

            // Each configured servo is initialized in index order on one shared ServoDevice: its
            // registers are loaded, then it is initialized, then its emergency stop is cleared,
            // then it is homed, and its range is found if needed.
            LaneConfiguration laneConfiguration = LaneConfiguration.Instance();

            // IPAddress of PC connected to servos
            // tcp | ip therefore uint.
            uint servoGateway_IPAddress = laneConfiguration.Gateway_IPAddress;

            // DEBUG Option: In case of simulated server, overwrites servoGateway_IPAddress
            bool gateway_IPAddressUnavailable = false;
            // When part simulation is forced, the simulation gateway always replaces the real one.
            // The flag is true only when the real address is 0 and the simulation address is not.
            // Example: real 0 and simulation non-zero means a failed connect is not reported. Real
            // non-zero and simulation 0 makes the address 0, so nothing runs.
            if (Environment.SeriesV.Debugging.ForcePartSimulation.On == true)
            {
                gateway_IPAddressUnavailable = (servoGateway_IPAddress == 0) && (laneConfiguration.Simulation_Gateway_IPAddress != 0);
                servoGateway_IPAddress = laneConfiguration.Simulation_Gateway_IPAddress;
            }

            // The loop below indexes Servo by this count, so the Servo list must hold at least
            // NumberOfServos entries.
            int servoCount = laneConfiguration.NumberOfServos;



            // Only do this if LaneConfiguration contains a server configuration
            if (servoGateway_IPAddress != 0)
            {


                // Show progress message
                PMessageBoxNonModal progressMessagePopup = new PMessageBoxNonModal();
                // The progress popup is non-modal, so the method continues while it is shown; it
                // is closed after every servo has been handled.
                progressMessagePopup.SetPreferredTopOffset(150);
                progressMessagePopup.Show(Msg.F(Str.Initializing_Positions.MotorizedProgressMessage), Msg.F( Str.Please_Wait_.Dflt ),  MessageBoxIcon.Asterisk);

                using (ChromaPulseLib.ServoDevice servo = new ChromaPulseLib.ServoDevice())
                {

                    // One connection to the gateway serves all servos; each iteration reloads the
                    // device's registers from that servo's configuration before any call.
                    if (servo.Connect(servoGateway_IPAddress) == true)
                    {


                        // Initialize each servo
                        for (int index = 0; index < servoCount; index++)
                        {

                            LaneConfigurationLib.ServoConfiguration sc = LaneConfigurationLib.LaneConfiguration.Instance().Servo[index];

                            servo.CommGateway = sc.CommGateway;
                            servo.CommCircuit = sc.CommCircuit;
                            servo.CommSettings = sc.CommSettings;
                            servo.Driver = sc.Driver;
                            servo.Address1 = sc.Address1;
                            servo.Address2 = sc.Address2;
                            servo.Custom1 = sc.Custom1;
                            servo.Custom2 = sc.Custom2;



                            // Call Initialize
                            if (servo.Initialize() == false)
                            {
                                ReportServoError(Msg.F(Str.Error_Initializing_Device.Dflt), sc, servo);
                            }
                            else
                            {

                                // Clear Emergency Stop
                                if (ClearEmergencyStop(sc, servo) == true)
                                {


                                    // Call FindHome
                                    if (servo.FindHome() == false)
                                    {
                                        ReportServoError(Msg.F(Str.Error_Locating_Home_Position.Servo), sc, servo);
                                    }



                                    // Find the range when limits are not configured
                                    if ((String.IsNullOrEmpty(sc.ForwardLimit) == true) || (String.IsNullOrEmpty(sc.ReverseLimit) == true))
                                    {

                                        // Call FindRange
                                        string forwardSetpoint = "";
                                        string reverseSetpoint = "";
                                        // FindRange fills both setpoints through ref. Only on
                                        // success are they written into the servo configuration
                                        // and the lane configuration saved, which happens once for
                                        // each servo that needed a range.
                                        if (servo.FindRange(ref forwardSetpoint, ref reverseSetpoint) == false)
                                        {
                                            ReportServoError(Msg.F(Str.Error_Finding_Range.Servo), sc, servo);
                                        }
                                        else
                                        {


                                            sc.ForwardLimit = forwardSetpoint;
                                            sc.ReverseLimit = reverseSetpoint;
                                            laneConfiguration.Save();

                                        }
                                    }

                                }

                            }
                        }



                    }
                    else if( gateway_IPAddressUnavailable == false )
                    {
                        ReportServoError(Msg.F(Str.Communication_Failure.Device));
                    }



                    // Hide progress message
                    progressMessagePopup.Close();
                    // Processes pending window messages so the closed popup is removed from the
                    // screen before the caller continues.
                    Application.DoEvents();

                }
            }
        }

        /// <summary>
        /// Returns all servos to 'home' positions. Only for use with Chroma servos.
        /// </summary>
        private void HomeServos()
        {

            // Moves only ChromaLABS_V_200 servos. Unlike InitServos, it has no simulation override
            // and requires both a non-zero gateway address and at least one servo.
            LaneConfiguration laneConfiguration = LaneConfiguration.Instance();

            // IPAddress of PC connected to servos
            // tcp | ip therefore uint.
            uint servoGateway_IPAddress = laneConfiguration.Gateway_IPAddress;
            int servoCount = laneConfiguration.NumberOfServos;


            // Only do this if LaneConfiguration contains a server configuration
            if ((servoGateway_IPAddress != 0) && (servoCount > 0))
            {

                // The only time we need to move the servo is when we're running semi-homing mode.
                bool atLeastOneFoundSemiHomingServo = false;
                // If no configured servo uses the ChromaLABS_V_200 driver, the method returns
                // before showing the popup or connecting.
                for (int index = 0; index < servoCount; index++)
                {

                    if (laneConfiguration.Servo[index].Driver == ChromaPulseLib.ServoDevice.DriverType.ChromaLABS_V_200 )
                        atLeastOneFoundSemiHomingServo = true;

                }
                if (atLeastOneFoundSemiHomingServo == false)
                    return;
                


                // Show progress message
                PMessageBoxNonModal progressMessagePopup = new PMessageBoxNonModal();
                progressMessagePopup.SetPreferredTopOffset(150);
                progressMessagePopup.Show(Msg.S(Str.Returning_to_Home_Positions_.MotorizedProgress), Msg.F( Str.Please_Wait_.Dflt ),  MessageBoxIcon.Asterisk);



                using (ChromaPulseLib.ServoDevice servo = new ChromaPulseLib.ServoDevice())
                {

                    if (servo.Connect(servoGateway_IPAddress) == true)
                    {


                        // Home each servo
                        for (int servoIndex = 0; servoIndex < servoCount; servoIndex++)
                        {

                            // Servos with other drivers are skipped. Only the communication and
                            // address registers are loaded here; Custom1 and Custom2 are not set.
                            LaneConfigurationLib.ServoConfiguration sc = laneConfiguration.Servo[servoIndex];



                            // Prepare only the registers used by the Chroma Semi-Homing mode
                            if (sc.Driver != ChromaPulseLib.ServoDevice.DriverType.ChromaLABS_V_200)
                                continue;

                            servo.CommGateway = sc.CommGateway;
                            servo.CommCircuit = sc.CommCircuit;
                            servo.CommSettings = sc.CommSettings;
                            servo.Driver = sc.Driver;
                            servo.Address1 = sc.Address1;
                            servo.Address2 = sc.Address2;



                            // Clear Emergency Stop
                            if (ClearEmergencyStop(sc, servo) == true)
                            {


                                // Call PrepareToDrive
                                if (servo.PrepareToDrive() == true)
                                {
                                    string backOffSetpoint = null;
                                    // A back-off setpoint is chosen only for the PittLamina
                                    // profiles. Every other profile leaves it null, so the servo
                                    // is prepared but not moved.
                                    switch ( laneConfiguration.ServoProfile )
                                    {

                                        case LaneConfigurationLib.ServoProfiles.PittLamina:
                                        case LaneConfigurationLib.ServoProfiles.PittLaminaBack:

                                            switch (servoIndex)
                                            {
                                                // Only servos 0 and 1 get a setpoint; index 2 and
                                                // above leave it null and are not driven.
                                                case 0:
                                                    // Servo #0: home position not known, so zero.
                                                    backOffSetpoint = "0"; 
                                                    break;

                                                case 1:
                                                    // Servo #1 backs off 50 counts short of its forward limit.
                                                    System.Globalization.CultureInfo cultureInfo_en_US = System.Globalization.CultureInfo.GetCultureInfo("en-US");  // Servo manual always uses US culture conventions.
                                                    int forwardLimit;
                                                    // Example: ForwardLimit "12000" gives the setpoint
                                                    // "11950". An empty or non-numeric limit fails
                                                    // TryParse, leaves the setpoint null, and servo 1 is
                                                    // not driven.
                                                    if (Int32.TryParse(sc.ForwardLimit, out forwardLimit) == true)
                                                    {
                                                        backOffSetpoint = (forwardLimit - 50).ToString(cultureInfo_en_US);
                                                    }
                                                    break;
                                            }
                                            break;
                                    }


                                    // Only home the back off, if one is required.
                                    if (backOffSetpoint != null)
                                    {
                                        // Call DriveToSetpoint
                                        if (servo.DriveToSetpoint(backOffSetpoint) == false)
                                        {
                                            ReportServoError(Msg.S(Str.Could_not_drive_servo_to_home_position_.Dflt), sc, servo);
                                        }
                                    }
                                }
                                else
                                {
                                    // When PrepareToDrive fails, no setpoint is chosen and the
                                    // servo is not driven.
                                    ReportServoError(Msg.S(Str.Could_not_prepare_to_drive_servo_.Dflt), sc, servo);
                                }

                            }
                        }
                    }
                    else
                    {
                        ReportServoError(Msg.F(Str.Communication_Failure.Device));
                    }

                }
                // The popup is closed after the device has been disposed by the using block.
                progressMessagePopup.Close();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Zeroes the lane alarm value through ref and each element of the three arrays in place,
        /// so the caller's arrays are cleared. Empty arrays are left as they are, and a null array
        /// throws when its Length is read.
        /// </summary>
        private static void ResetAlarmsToRaise( ref LaneAlarmTypes laneAlarmsToRaise, SensorAlarmTypes[] sensorAlarmsToRaise, 
                                                RejectorAlarmTypes[] rejectorAlarmsToRaise, MachinePartAlarmTypes[] machinePartAlarmsToRaise )
        {
            // Clear Alarms

            laneAlarmsToRaise = 0;

            for (int index = 0; index < sensorAlarmsToRaise.Length; index++)
                sensorAlarmsToRaise[index] = 0;

            for( int index = 0; index < rejectorAlarmsToRaise.Length; index++ )
                rejectorAlarmsToRaise[index] = 0;

            for (int index = 0; index < machinePartAlarmsToRaise.Length; index++)
                machinePartAlarmsToRaise[index] = 0;

        }






    }
}
