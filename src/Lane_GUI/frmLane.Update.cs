/*
 * Handles status and error reports from the lane's background processing on the UI thread, and
 * runs OPC online, offline and part program change requests. Update receives a report object,
 * branches on its runtime type, and then logs, traces, shows dialogs, changes the lane state or
 * passes the report to helper classes. Lane, sensor, rejector and machine part alarm flags are
 * gathered during that handling and raised together at the end of Update. OPC requests reach
 * ProcessOPCRequest through Update; it calls GoOnline, GoOffline and SelectPartProgram, and
 * WaitPumpingMessages keeps the form responsive while it waits for state changes.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LaneConfigurationLib;
using Logging;
using ModelViewLib;
using Misc.Intellispec;
using Permissions = PermissionsLib.Permissions;
using PermissionsLib;
using PopupDialogLib;
using static RemoteClassLib.ImageCommands;
using static RemoteClassLib.PartTrackerCommands;
using static RemoteClassLib.RemoteCommands;
using ImageLib;
using Misc;
using Selmerix.Localization;
using RestoreSupportPackage;
using System.Diagnostics.CodeAnalysis;

namespace Lane_GUI
{
    public partial class frmLane : Form, IView, IBackground, ISharedCaller, ILaneGUI
    {
        /// <summary>
        /// performs the main job of the Update function
        /// </summary>
        /// <param name="sender">sender</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public unsafe void Update(Object sender)
        {
            // if we are trying to change properties from some other thread, run this function
            // in the proper thread.
            if (InvokeRequired)
            {
                // Queues the same call on the UI thread with the same sender and returns at once,
                // so the caller never blocks; the handling below then runs only on the thread that
                // owns the form.
                BeginInvoke(new Action<Object>(Update), sender);
                return;
            }
            
            // The alarm arrays are sized from the current configuration, one slot per sensor,
            // rejecter and machine part. Branches OR flags into laneAlarms, and the RaiseAlarms
            // call at the end of Update raises whatever was gathered.
            LaneConfiguration laneConfig = LaneConfiguration.Instance();
            Misc.Intellispec.LaneAlarmTypes laneAlarms = 0;
            SensorAlarmTypes[] sensorAlarms = new SensorAlarmTypes[laneConfig.NumberOfSensors];
            RejectorAlarmTypes[] rejectorAlarms = new RejectorAlarmTypes[laneConfig.NumberOfRejecters];
            MachinePartAlarmTypes[] machinePartAlarms = new MachinePartAlarmTypes[laneConfig.NumberOfMachineParts];

            // Starts from an empty alarm set, so only flags added while handling this one report
            // are raised.
            ResetAlarmsToRaise(ref laneAlarms, sensorAlarms, rejectorAlarms, machinePartAlarms);

            // Keeps -1 unless a MassErrorReporting sets it, so the catch handler below can log
            // which sensor index was being handled when the exception occurred.
            int sensorIndex = -1;
            if (sender is ProcessingComplete)
            {
                // Completion reports only go to alternate part processing; they add no alarms
                // here.
                UpdateAlternatePartProcessing((ProcessingComplete)sender);
            }
            else if (sender is GLDAlarmReporting)
            {
                GLDAlarmReporting gLDAlarm = (GLDAlarmReporting)sender;

                // set up array of closure pinhole messages
                var pinholeMsgs = new[]
                              {
                                  Msg.F(Str.Air_Supply_Low.ClosurePinhole),
                                  Msg.F(Str.Line_Jam.ClosurePinhole)
                              };

                // ErrorCode indexes the pinhole message array: 0 and 1 pick its two entries, and 2
                // or higher falls back to the unknown alarm code message with the raw number.
                var pictureMsg = (gLDAlarm.ErrorCode < pinholeMsgs.Length)
                    ? pinholeMsgs[gLDAlarm.ErrorCode]
                    : Msg.F(Str.Unknown_Alarm_code_eq_R0.Dflt, gLDAlarm.ErrorCode);

                //Update the log file
                LocalizableMsg sensorAlarmMsg = Msg.S(Str.Alarm_R0_was_triggered_for_sensor_R1_.Dflt,
                    pictureMsg, (Name)LaneConfiguration.Instance().SensorConfiguration[gLDAlarm.sensorIndex].Name);
                Log.writeInfo(sensorAlarmMsg);
                // max_count_reached adds a second log line saying that further pinhole alarm
                // reports are suspended.
                if (gLDAlarm.max_count_reached)
                {
                    sensorAlarmMsg = Msg.S(Str.Closure_Pinhole_Detection_alarm_reporting_will_be_suspended_due_to_repeated_alarms_.Dflt);
                    Log.writeInfo(sensorAlarmMsg);
                }

                TraceLine(TracingFlags.Pinholes,
                    "Closure Pinhole Detector alarm reported on {0}; alarm = {1}",
                    LaneConfiguration.Instance().SensorConfiguration[gLDAlarm.sensorIndex].Name, pictureMsg.ToEnglishString()
                    );
            }
            else if (sender is StockChange)
            {
                // Lighting is adjusted on a stock change only while the lane is online. Holdoff is
                // set before the adjustment is triggered, so processing lighting is held while the
                // adjuster works.
                if (_IsOnline)
                {
                    Lane_GUI_LightMeter.LightingAdjuster.Instance().SetHoldoffProcessingLighting();
                    Lane_GUI_LightMeter.LightingAdjuster.Instance().TriggerAdjustLighting();
                }
            }
            else if (sender is MassErrorReporting)
            {
                // Any exception in the mass error handling, such as a bad sensor index, is caught
                // and traced with the index, so one bad report does not stop Update from raising
                // alarms.
                try
                {
                    MassErrorReporting error = (MassErrorReporting)sender;
                    // sensorIndex is stored before any branch uses it, so the catch handler can
                    // report it.
                    sensorIndex = error.sensorIndex;
                    if (error.massErrorCode == MassErrorCodes.MASS_CHANNELD_SAMPLE_COUNT_WITH_TIMEOUT_BLOB_IMAGE)
                    {
                        if (_IsOnline)
                        {
                            // Sample counts go into massData only while the lane is online and the
                            // simulated PD encoder is enabled; other reports of this kind are
                            // dropped.
                            if(PartTrackerCommandsHelpers.IsSimulatedPDEncoderEnabled())
                            {
                                // dataLock guards massData, which may be read from other threads.
                                lock(dataLock)
                                {
                                    // Here the report's code field holds the sample value for that
                                    // sensor, not an error code.
                                    massData[error.sensorIndex] = error.code;
                                }
                            }
                        }
                    }
                    else if (error.massErrorCode == MassErrorCodes.MASS_CHANNELC_EXCEPTION)
                    {
                        var msg = Msg.F(Str.Excessive_Mass_Controller_Errors_on_Sensor_R0_on_Lane_R1_.Dflt,
                                        (Name)LaneConfiguration.Instance().SensorConfiguration[error.sensorIndex].Name,
                                        (Name)LaneConfiguration.Instance().Name);
                        Log.writeError(msg);

                        // The dialog repeats the logged error as separate lines: a heading, the
                        // lane name and the sensor name.
                        MsgList_ItemList msgList = new MsgList_ItemList();
                        msgList.AddLine(Msg.F(Str.Excessive_Mass_Controller_Errors.Dflt));
                        msgList.AddLine(Msg.F(Str.Lane_R0_.Dflt, (Name)LaneConfiguration.Instance().Name));
                        msgList.AddLine(Msg.F(Str.Sensor_R0.Generic, (Name)LaneConfiguration.Instance().SensorConfiguration[error.sensorIndex].Name));
                        PMessageBox.Show(msgList, Msg.F_Caps(Str.Mass_Controller_Exception.Dflt), MessageBoxIcon.Error);
                    }
                    else if (error.massErrorCode == MassErrorCodes.MASS_ERROR_REPORTING)
                    {
                        int errorCode = error.code;

                        MsgF errorDesc;

                        // Maps the controller's error byte to a description. For example, 0xCC
                        // gives the checksum error text, and any value outside the four listed
                        // gives the unknown error text, while the raw code still appears in hex.
                        switch (errorCode)
                        {
                            case 0xAA:
                                errorDesc = Msg.F(Str.Sensor_Error.Dflt);
                                break;
                            case 0xBB:
                                errorDesc = Msg.F(Str.Trigger_Error.Dflt);
                                break;
                            case 0xCC:
                                errorDesc = Msg.F(Str.Checksum_Error.Dflt);
                                break;
                            case 0xDD:
                                errorDesc = Msg.F(Str.EEPROM_Error.Dflt);
                                break;
                            default:
		                        errorDesc = Msg.F(Str.Unknown_Error.Dflt);
                                break; 
                        }

                        var msg = Msg.F(Str.Mass_Controller_Error_on_Sensor_R0_on_Lane_R1_Error_code_eq_R2_R3_.Dflt,
                                                                (Name)LaneConfiguration.Instance().SensorConfiguration[error.sensorIndex].Name, 
                                                                (Name)LaneConfiguration.Instance().Name,
                                                                (Literal)String.Format("0x{0:X}", error.code),
                                                                errorDesc);
                        Log.writeError(msg);
                    }
                    else if (error.massErrorCode == MassErrorCodes.MASS_CHANNELA_BACKLIGHT_TOO_LOW)
                    {
                        var msg = Msg.S(Str.Backlight_on_sensor_R0_on_Lane_R1_is_too_low_.Dflt,
                                   (Name)LaneConfiguration.Instance().SensorConfiguration[error.sensorIndex].Name, 
                                   (Name)LaneConfiguration.Instance().Name );
                        Log.writeWarning(msg);
                    }
                    else if (error.massErrorCode == MassErrorCodes.MASS_CHANNELA_BACKLIGHT_TOO_HIGH)
                    {
                        var msg = Msg.S(Str.Backlight_on_sensor_R0_on_Lane_R1_is_too_high_.Dflt,
                                   (Name)LaneConfiguration.Instance().SensorConfiguration[error.sensorIndex].Name,
                                   (Name)LaneConfiguration.Instance().Name);
                        Log.writeWarning(msg);
                    }
                    else if (error.massErrorCode == MassErrorCodes.MASS_CHANNELB_EXCEPTION)
                    {
                        // The lighting error is logged and shown only when the simulated PD
                        // encoder is off; with simulation on, this report is ignored.
                        if (!PartTrackerCommandsHelpers.IsSimulatedPDEncoderEnabled())
                        {
                            var msg = Msg.F(Str.Excessive_Mass_Lighting_Errors_on_Sensor_R0_on_Lane_R1_.Dflt,
                                            (Name)LaneConfiguration.Instance().SensorConfiguration[error.sensorIndex].Name,
                                            (Name)LaneConfiguration.Instance().Name);
                            Log.writeError(msg);

                            MsgList_ItemList msgList = new MsgList_ItemList();
                            msgList.AddLine(Msg.S(Str.Mass_backlight_is_out_of_range_.Dflt));
                            msgList.AddLine(Msg.F(Str.Lane_R0_.Dflt, (Name)LaneConfiguration.Instance().Name));
                            msgList.AddLine(Msg.F(Str.Sensor_R0.Generic, (Name)LaneConfiguration.Instance().SensorConfiguration[error.sensorIndex].Name));
                            PMessageBox.Show(msgList, Msg.F_Caps(Str.Mass_Lighting_Exception.Dflt), MessageBoxIcon.Error); 
                        }
                    }
                    else if (error.massErrorCode == MassErrorCodes.MASS_CHANNELC_EXCESSIVE_CORRELATION_ERRORS)
                    {
                        // In this branch the report's sensorIndex is used as an index into
                        // MachinePartName, not SensorConfiguration.
                        var msg = Msg.S(Str.Excessive_Correlation_Errors_on_machine_part_R0_.Dflt,
                                   (Name)LaneConfiguration.Instance().MachinePartName[error.sensorIndex]);
                        Log.writeError(msg);
                        // Forced tracing writes the English text to the trace whatever tracing
                        // flags are set.
                        TraceLine_Forced(msg.ToEnglishString());
                    }
                }
                catch (Exception ex)
                {
                    // Reports only the exception message and the index recorded before the
                    // failure, or -1 if none was recorded.
                    TraceLine_Forced("Error in LaneGUI Update, handling MassErrorReport: {0};  index ={1}\r\n", ex.Message, sensorIndex);
                }
            }
            else if (sender is RTErrorReport)
            {
                Lane_GUI_RTErrorReports.Report((RTErrorReport)sender);
            }
            else if (sender is PartTrackerExceptions)
            {
                // Each exception check below is independent rather than an else-if chain, so one
                // report can match several cases. A report that matches none is shown as unknown
                // at the end.
                bool exceptionHandled = false;
                PartTrackerExceptions ptException = (PartTrackerExceptions)sender;

                // A trigger exception that starts alternate part processing counts as handled, and
                // the later checks still run.
                if (IsPartProcessingAfterTriggerException(ptException))
                {
                    exceptionHandled = true;
                    TriggerAlternatePartProcessing();
                }

                if (Lane_GUI_RemotePartProgramSwitching.Instance().IsRPPSException(ptException))
                {
                    exceptionHandled = true;
                    Lane_GUI_RemotePartProgramSwitching.Instance().HandleRPPSException(ptException);
                }

                if (CheckException(PartTrackerExceptions.CommunicationTemporarilyLost, ptException))
                {
                    var commLossMsg = Msg.S(Str.Temporarily_lost_communication_to_the_Part_Tracker_on_Lane_R0_Take_Lane_R1_R0_offline_and_put_back_online_.to_continue_.Dflt,
                                            (Name)LaneConfiguration.Instance().Name,
                                            Misc.Intellispec.GlobalSettings.LaneID);
                    Log.writeWarning(commLossMsg);

                    laneAlarms |= Misc.Intellispec.LaneAlarmTypes.PartTrackerCommunicationLost;
                    // Communication loss raises its alarm immediately and then clears the set, so
                    // the lane alarm is already raised before the offline switch and the dialog
                    // below. The final RaiseAlarms at the end of Update does not repeat it.
                    Lane_GUI_Alarms.Instance().RaiseAlarms(laneAlarms, sensorAlarms, rejectorAlarms, machinePartAlarms);
                    ResetAlarmsToRaise(ref laneAlarms, sensorAlarms, rejectorAlarms, machinePartAlarms);

                    // If the configuration asks for it, the lane goes offline before any dialog,
                    // and the user is then not asked.
                    if (LaneConfiguration.Instance().IsTakeLaneOfflineOnTempCommLossLogic())
                    {
                        GoOffline();
                    }

                    // displayOnce is set while the dialog is open. If another comm-loss report is
                    // handled while the dialog is still showing, it does not open a second dialog.
                    if (!displayOnce)
                    {
                        displayOnce = true;

                        IMsg displayMsg = commLossMsg;
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        Misc.Intellispec.OnlineState onlineState = GetOnline();
                        // The user is asked about going offline only while the lane is online or
                        // going online. Otherwise the message is shown with a plain OK button.
                        if (onlineState == Misc.Intellispec.OnlineState.Online || onlineState == Misc.Intellispec.OnlineState.GoingOnline)
                        {
                            // ask the user whether the lane should go offline
                            RecursiveMsgList questionMsg = new RecursiveMsgList();
                            questionMsg.Add(commLossMsg);
                            questionMsg.Add(SpacingMsg.NewLine);
                            questionMsg.Add(SpacingMsg.NewLine);
                            questionMsg.Add(Msg.S(Str.Do_you_want_to_go_offline_.Dflt));
                            displayMsg = questionMsg;
                            buttons = MessageBoxButtons.YesNo;
                        }

                        DialogResult result = PMessageBox.Show(displayMsg, Msg.F_Caps(Str.Part_Tracker_Exception.Dflt), buttons, MessageBoxIcon.Exclamation);
                        // With an OK-only dialog there is nothing to decide, so the answer is
                        // examined only when Yes/No was offered.
                        if (buttons != MessageBoxButtons.OK)
                        {
                            if (result == DialogResult.OK || result == DialogResult.Yes)
                            {
                                // Going offline from the dialog still needs the GoOffline
                                // permission for the current user; without it, a permission
                                // message is shown instead.
                                if (Permissions.Instance().HasPermission(Misc.Intellispec.CurrentUser._User, Permission.GoOffline))
                                {
                                    GoOffline();
                                }
                                else
                                {
                                    PMessageBox.Show((IMsg)Msg.S(Str.You_don_t_have_permission_to_do_this_.Dflt), Msg.F_Caps(Str.Go_offline.Dflt));
                                }
                            }
                        }

                        // Cleared once the dialog and any resulting action are done, so a later
                        // comm-loss report can show a dialog again.
                        displayOnce = false;
                    }

                    exceptionHandled = true;
                }

                if (CheckException(PartTrackerExceptions.CommunicationPortClosed, ptException))
                {
                    // The closed-port time is recorded and saved only when the lane is not already
                    // in the closed-port state, so repeated reports do not move the first recorded
                    // time.
                    if (!laneConfig.IsInPartTrackerClosedCommunicationPortState)
                    {
                        laneConfig.PartTrackerClosedCommunicationPortTime = DateTime.Now;
                        laneConfig.Save();
                    }

                    var portClosedMsg = Msg.S(Str.The_Part_Tracker_has_closed_its_communication_port_on_Lane_R0_Reset_the_Part_Tracker_and_restart_the_.application_.Dflt,
                                              (Name)LaneConfiguration.Instance().Name);
                    Log.writeWarning(portClosedMsg);

                    laneAlarms |= Misc.Intellispec.LaneAlarmTypes.PartTrackerPortClosed;
                    // Raised and cleared before GoOffline and the dialog for the same reason as
                    // the comm-loss case.
                    Lane_GUI_Alarms.Instance().RaiseAlarms(laneAlarms, sensorAlarms, rejectorAlarms, machinePartAlarms);
                    ResetAlarmsToRaise(ref laneAlarms, sensorAlarms, rejectorAlarms, machinePartAlarms);

                    // A closed port always takes the lane offline; the user is not asked.
                    GoOffline();

                    PMessageBox.Show((IMsg)portClosedMsg, Msg.F_Caps(Str.Part_Tracker_Exception.Dflt), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    exceptionHandled = true;
                }

                // exceptions that need no further action
                PartTrackerExceptions[] silentExceptions = new[]
                              {
                                  PartTrackerExceptions.Informational_1,
                                  PartTrackerExceptions.Informational_2,
                                  PartTrackerExceptions.Informational_3,
                                  PartTrackerExceptions.Informational_4,
                                  PartTrackerExceptions.Informational_5,
                                  PartTrackerExceptions.Informational_6,
                                  PartTrackerExceptions.Informational_7,
                                  PartTrackerExceptions.Informational_8
                              };

                // Matching any informational code marks the report handled, with no logging, alarm
                // or dialog.
                for (int i = 0; i < silentExceptions.Length; i++)
                {
                    if (CheckException(silentExceptions[i], ptException))
                    {
                        exceptionHandled = true;
                    }
                }

                // Timing errors only add an alarm flag; that flag is raised by the final
                // RaiseAlarms call.
                if (CheckException(PartTrackerExceptions.TimingErrors, ptException))
                {
                    exceptionHandled = true;
                    laneAlarms |= Misc.Intellispec.LaneAlarmTypes.PartTrackerTimingError;
                }

                if (CheckException(PartTrackerExceptions.TrackerReset, ptException))
                {
                    TraceLine("Tracker was reset.");
                    exceptionHandled = true;
                }

                if (CheckException(PartTrackerExceptions.ExtendedIO_ClearAlarms, ptException))
                {
                    // Clears alarms as the extended IO alarm user, so the clear is attributed to
                    // that source.
                    m_Alarms.ClearAllAlarms(Misc.Intellispec.User.AlarmExtendedIO.ID);
                    exceptionHandled = true;
                }

                if (CheckException(PartTrackerExceptions.ExtendedIO_ResetStatistics, ptException))
                {
                    ResetStatisticsAndClearDefectImages_LaneOrigin(Misc.Intellispec.User.ExtendedIO);
                    exceptionHandled = true;
                }

                // Inputs 3 and 4 are accepted only so they do not reach the unknown exception
                // message.
                if (CheckException(PartTrackerExceptions.ExtendedIO_Input3, ptException))
                {
                    exceptionHandled = true;
                }

                if (CheckException(PartTrackerExceptions.ExtendedIO_Input4, ptException))
                {
                    exceptionHandled = true;
                }

                if (CheckException(PartTrackerExceptions.UdpZeroLengthPacket, ptException))
                {
                    var zeroLengthMsg = Msg.S(Str.Part_Tracker_UDP_zero_length_packet_exception_on_lane_R0_R1_.Dflt,
                                              Misc.Intellispec.GlobalSettings.LaneID,
                                              (Name)LaneConfiguration.Instance().Name);
                    Log.writeWarning(zeroLengthMsg);

                    laneAlarms |= Misc.Intellispec.LaneAlarmTypes.PartTrackerZeroLengthPacket;
                    exceptionHandled = true;
                }

                // Buffer overflow only adds an alarm flag, with no log entry or dialog.
                if (CheckException(PartTrackerExceptions.CommunicationBufferOverflow, ptException))
                {
                    laneAlarms |= Misc.Intellispec.LaneAlarmTypes.PartTrackerBufferOverflow;
                    exceptionHandled = true;
                }

                if (!exceptionHandled)
                {
                    // The exception text is built in English for the log, and the raw integer
                    // value of the exception is passed as the code.
                    StringBuilder exceptionText = new StringBuilder();
                    PartTrackerExceptionsHelper.GetMessageArray(exceptionText, ptException, Msg.Mode.English);

                    var unknownMsg = Msg.S(Str.Unknown_part_tracker_exception_R0_code_eq_0xR1_on_lane_R2_R3_.Dflt,
                                           (Literal)exceptionText.ToString(),
                                           (int)ptException,
                                           Misc.Intellispec.GlobalSettings.LaneID,
                                           (Name)LaneConfiguration.Instance().Name);
                    Log.writeWarning(unknownMsg);

                    PMessageBox.Show((IMsg)unknownMsg, Msg.F_Caps(Str.Part_Tracker_Exception.Dflt), MessageBoxIcon.Exclamation);
                }
            }
            else if (sender is ImageFileError)
            {
                ImageFileError msg = (ImageFileError)sender;
                // new string(char*) reads the fixed buffer up to its first null character, so the
                // error text is expected to be null terminated within the buffer.
                string errorText = new string(&msg.Error.FixedElementField);

                RecursiveMsgList msgList = new RecursiveMsgList();
                msgList.Add(Msg.F(Str.Unable_to_open_file_for_writing_.Dflt));
                msgList.Add(SpacingMsg.NewLine);
                msgList.Add(
                    Msg.F(Str.Message_R0_.Dflt, (Literal)errorText)
                    );

                // The error dialog shows a fixed heading, a blank line and then the reported text.
                PMessageBox.Show(msgList, Msg.F(Str.Error.Dflt), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (sender is FreezeOnDefectLockMessage)
            {
                var fodLock = (FreezeOnDefectLockMessage)sender;

                // Lock messages go to either the sensor or the lane freeze-on-defect handler
                // depending on their LaneOrSensor field.
                if (fodLock.LaneOrSensor == FOD_LaneOrSensor.Sensor)
                    FOD_UpdateSensor(fodLock);
                else
                    FOD_UpdateLane(fodLock);
            }
            else if (sender is SaveEveryImageError)
            {
                var saveImageError = (SaveEveryImageError)sender;

                var msg = Msg.S(Str.Error_saving_every_image_R0_saved_R1_lost_including_last_R2_.Dflt,
                                saveImageError.TotalImagesSaved,
                                saveImageError.TotalImagesLost,
                                saveImageError.ConsecutiveImagesLost);

                Log.writeError(msg);

                // Uses a non-modal message, so this branch does not wait for the user before
                // raising the ErrorSavingImages alarm below.
                PMessageBox.ShowNonModalMessage(msg,
                    Msg.F(Str.Error_Saving_Images.Caption),
                    MessageBoxIcon.Error);

                laneAlarms |= Misc.Intellispec.LaneAlarmTypes.ErrorSavingImages;
            }
            else if (sender is OPCRequest)
            {
                OPCRequest opcRequest = ((OPCRequest)sender);
                // convert the request from the shared memory structure to a string
                string requestString = "";
                // Copies at most 510 elements and never more than the reported Length, converting
                // each element to a char. For example, Length 9 holding "GoOffline" gives that
                // 9-character string.
                for (int i = 0; i < Math.Min(opcRequest.Length, 510); i++)
                {
                    requestString += (char)(&opcRequest.Text.FixedElementField)[i];
                }

                ProcessOPCRequest(requestString);
            }

            // Raises every alarm flag gathered for this report; for reports that added none, it
            // gets the empty set left by ResetAlarmsToRaise.
            Lane_GUI_Alarms.Instance().RaiseAlarms(laneAlarms, sensorAlarms, rejectorAlarms, machinePartAlarms);
        }

        /// <summary>
        /// Process an OPC command requesting a state change.
        /// </summary>
        private bool ProcessOPCRequest(string theRequest)
        {
            // remember if the request had a valid format and could be processed.
            bool isValidRequest = true;

            // Requests are compared exactly and case-sensitively. GoOnline and GoOffline act only
            // when the lane is not already in the requested state.
            if (theRequest == "GoOnline")
            {
                if (!_IsOnline)
                {
                    GoOnline();
                }
            }
            else if (theRequest == "GoOffline")
            {
                if (_IsOnline)
                {
                    GoOffline();
                }
            }
            else if ((theRequest.Length > 11) && (theRequest.Substring(0, 11) == "SelectPart:"))
            {
                string selectedPartProgram = theRequest.Substring(11);

                // Put the lane offline first if necessary then change over the part program
                bool wasLaneOnline = _IsOnline;

                // The part program is changed only while offline. This waits in one-second steps,
                // still pumping UI messages, for up to 60 seconds while the lane leaves the online state.
                if (_IsOnline)
                {
                    GoOffline();

                    // Wait up to one minute for the lane to finish.
                    for (int i = 0; i < 60; i++)
                    {
                        // Checks once per second whether the on/offline transition has ended, so
                        // the whole wait lasts from about one to sixty seconds.
                        WaitPumpingMessages(1000);
                        if (_IsOnOfflineTransition == false)
                        {
                            break;
                        }
                    }
                }

                // If the lane is still online after the wait, no part program is selected and the
                // request is reported as not processed.
                if (!_IsOnline)
                {
                    SelectPartProgram(selectedPartProgram);

                    if (wasLaneOnline)
                    {
                        // Waits one more second after the selection before asking the lane to go
                        // online again.
                        WaitPumpingMessages(1000);
                        GoOnline();
                        // Wait up to one minute for the lane to go online.
                        for (int i = 0; i < 60; i++)
                        {
                            WaitPumpingMessages(1000);
                            if (_IsOnOfflineTransition == false)
                            {
                                break;
                            }
                        }

                        // Returns false if the lane did not get back online within the wait, even
                        // though the part program was changed.
                        if (!_IsOnline)
                        {
                            isValidRequest = false;
                        }
                    }
                }
                else
                {
                    isValidRequest = false;
                }
            }

            // The other request strings always return true; only the part program branch can
            // return false.
            return isValidRequest;
        }

        /// <summary>
        /// Waits for the given time while keeping the form's messages processed.
        /// </summary>
        private static void WaitPumpingMessages(int milliseconds)
        {
            // Uses a Stopwatch instead of counting sleeps, so the time spent in DoEvents counts
            // toward the wait.
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                // Processing queued window messages here lets the form repaint and run other
                // queued work, such as queued Update calls, while the caller waits on the UI
                // thread. For 1000 ms this runs about 100 rounds of DoEvents and a 10 ms sleep.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
