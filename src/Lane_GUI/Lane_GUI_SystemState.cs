using System;
using System.Collections.Generic;
using Selmerix.Localization;
using LaneConfigurationLib;
using Logging;
using Misc.Intellispec.Startup;
using Environment;
using RemoteClassLib;

namespace Lane_GUI
{
    /// <summary>
    /// Lane GUI system state errors.
    /// </summary>
    internal class Lane_GUI_SystemState
    {
        /// <summary>
        /// Determines whether system state allows the specified actions.
        /// </summary>
        /// <param name="action">Action.</param>
        /// <returns><c>true</c> if action is allowed; otherwise, <c>false</c>.</returns>
        public static bool IsAllowed(UIAction action)
        {
            // Yeah, kinda silly. Just workin the initial idea.
            if (UIAction.GoOnline == action)
            {
                // Going online is refused only when a blocking error is present and the lane is
                // not fully simulated; every other action, and going online with no blocking
                // error, is allowed.
                if (ErrorsPresentThatDenyOnline())
                {
                    // The simulation check runs only after an error is found, so the remote
                    // simulation query is skipped in the normal case.
                    if (false == IsLaneFullySimulated())
                    {
                        return false;
                    }
                }
            }
            return true;
        } // IsAllowed()

        /// <summary>
        /// Determines whether bit flags represent erors that deny ability to go online.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if an error is declared that denies going online; otherwise, <c>false</c>.
        /// </returns>
        private static bool ErrorsPresentThatDenyOnline()
        {
            // Only the closed communication port error blocks going online; add flags here to make
            // other current errors block it too.
            SystemStateErrors givenFlags = SystemStateErrors.PartTrackerClosedCommPort;

            // Masking the current errors with the blocking set means errors outside the set never
            // deny online.
            SystemStateErrors denyFlags = Lane_GUI_SystemState.CheckForCurrentErrors() & givenFlags;

            return SystemStateErrors.None != denyFlags;
        } // ErrorsPresentThatDenyOnline()

        /// <summary>
        /// Determines whether the lanes is fully simulated.
        /// This is used to determine whether an error that normally would bar
        /// online mode should be ignored in this special case.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the lanes is fully simulated; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsLaneFullySimulated()
        {
            // If force non-simulated, then return not fully simulated
            if (Environment.SeriesV.Testing.PretendNotFullySimulated.On)
            {
                // The testing switch wins over every other check, so a fully simulated lane can
                // still be treated as real.
                return false;
            }

            // A part tracker IP address of zero means no part tracker is configured, so nothing
            // real can be fed.
            LaneConfiguration lcf = LaneConfiguration.Instance();

            // No part tracker, then fully simulated
            if (0 == lcf.PartTracker_IPAddress)
            {
                return true;
            }

            // We don't care about simulation settings of non-enabled sensors, so filter for that
            int maskEnabled = 0;
            {
                // Sensors are mapped to bits by index, so sensor 0 is bit 0 and sensor 3 is bit 3.
                // Past 31 sensors the shift count wraps, because C# masks an int shift to five
                // bits.
                int nSensors = lcf.NumberOfSensors;
                for (int ndxSensor = 0; ndxSensor < nSensors; ndxSensor++)
                {
                    SensorConfiguration sensor = lcf.SensorConfiguration[ndxSensor];
                    if (true == sensor.Enabled)
                    {
                        maskEnabled |= 1 << ndxSensor;
                    }
                }
            }

            // Query simulation mode of all sensors and restrict to enabled
            int nSimulationMode = RemoteCommands.Instance().GetSimulationMode();
            // Example: enabled mask 0b0101 and simulation mode 0b0111 give 0b0101, which equals
            // the enabled mask, so the lane counts as fully simulated. Simulated but disabled
            // sensors are ignored.
            int maskSimulationModeEnabled = nSimulationMode & maskEnabled;

            // If lane is fully simulated, return as such
            if (maskSimulationModeEnabled == maskEnabled)
            {
                return true;
            }
            return false;
        } // IsLaneFullySimulated()

        /// <summary>
        /// Check all error that have or can be determined.
        /// </summary>
        /// <returns>The current errors.</returns>
        public static SystemStateErrors CheckForCurrentErrors()
        {
            SystemStateErrors errors = SystemStateErrors.None;

            // Only the closed port state is detected here. Any other error flag is never reported
            // by this method.
            if (true == LaneConfiguration.Instance().IsInPartTrackerClosedCommunicationPortState)
            {
                errors |= SystemStateErrors.PartTrackerClosedCommPort;
            }

            return errors;
        } // CheckForCurrentErrors()

        /// <summary>
        /// Create extended error details from given errors.
        /// </summary>
        /// <param name="errors">Errors.</param>
        /// <returns>The details.</returns>
        public static SystemStateErrorsDetails CreateDetails(SystemStateErrors errors)
        {
            SystemStateErrorsDetails details = new SystemStateErrorsDetails();

            SystemStateErrors pt = SystemStateErrors.PartTrackerClosedCommPort;
            // The error is tested as a full bit match, so a combined flag counts only when all of
            // its bits are set.
            if (pt == (errors & pt))
            {
                LaneConfiguration lcf = LaneConfiguration.Instance();
                SystemStateErrorItemDetails det = new SystemStateErrorItemDetails(pt);
                // The time stamp lets the message list tell whether the port closed after this
                // lane started.
                det.TimeStamp = lcf.PartTrackerClosedCommunicationPortTime;
                det.PartTrackerType = lcf.PartTrackerType;
                details.Add(det);
                // The handled bit is cleared, so anything left over goes into one generic item.
                errors &= ~pt;
            }
            if (0 != (int)errors)
            {
                // Leftover flags are kept as a single item. ListErrors shows no text for them and
                // does not count them in its return value.
                details.Add(new SystemStateErrorItemDetails(errors));
            }

            return details;
        } // CreateDetails(SystemStateErrors)

        /// <summary>
        /// List given errors in a messge list.
        /// </summary>
        /// <param name="errors">Errors.</param>
        /// <param name="msgs">Message list.</param>
        /// <returns><c>true</c> if errors are declared; otherwise, <c>false</c>.</returns>
        public static bool ListErrors(SystemStateErrors errors, RecursiveMsgList msgs)
        {
            return ListErrors(CreateDetails(errors), msgs);
        } // ListErrors(SystemStateErrors, RecursiveMsgList)

        /// <summary>
        /// List given error details in a message list.
        /// </summary>
        /// <param name="errors">The error defintions.</param>
        /// <param name="msgs">Messages.</param>
        /// <returns><c>true</c> if errors are declared; otherwise, <c>false</c>.</returns>
        public static bool ListErrors(SystemStateErrorsDetails errors, RecursiveMsgList msgs)
        {
            bool bRet = false;
            foreach (SystemStateErrorItemDetails det in errors)
            {
                // Items whose Error is not a known single flag, such as the leftover item, add no
                // messages.
                switch (det.Error)
                {
                    case SystemStateErrors.PartTrackerClosedCommPort:
                        {
                            bRet = true;

                            msgs.Add(Msg.S(Str.The_part_tracker_had_closed_its_communication_port_.Dflt));
                            msgs.Add(SpacingMsg.NewLine);
                            msgs.Add(Msg.S(Str.Problem_occured_on_R0.DateTime, (ArgBase)det.TimeStamp));
                            msgs.Add(SpacingMsg.NewLine);
                            msgs.Add(Msg.S(Str.Part_tracker_was_not_reset_.Dflt));
                            // A port closing after startup means no restart has happened since, so
                            // the restart hint is added only then.
                            if (det.TimeStamp > errors.LaneStartupTime)
                            {
                                msgs.Add(SpacingMsg.NewLine);
                                msgs.Add(Msg.S(Str.Lane_was_not_restarted_.Dflt));
                            }
                            msgs.Add(SpacingMsg.NewLine);
                            msgs.Add(SpacingMsg.NewLine);
                            msgs.Add(Msg.S(Str.To_resolve_this_problem_first_reset_the_part_tracker_then_restart_the_system_.Dflt));
                            msgs.Add(SpacingMsg.NewLine);
                            msgs.Add(SpacingMsg.NewLine);

                            // How to reset depends upon part tracker type
                            //
                            if (LaneConfiguration.PartTracker_t.Type2 == det.PartTrackerType)
                            {
                                msgs.Add(Msg.S(Str.To_reset_the_part_tracker_turn_off_the_power_to_the_part_tracker_then_turn_power_back_on_.Dflt));
                            }
                            else
                            {
                                msgs.Add(Msg.S(Str.To_reset_the_part_tracker_turn_off_the_power_to_the_part_tracker_WAIT_FOR_ONE_MINUTE_and_turn_power_back_on_.Dflt));
                            }
                            break;
                        } // PartTracker case
                } // Switch to list specific error
            }
            return bRet;
        } // ListErrors(SystemStateErrorsDetails, RecursiveMsgList)

        /// <summary>
        /// Shows the errors.
        /// </summary>
        /// <param name="errors">Errors.</param>
        /// <returns>true if errors show; otherwise, false.</returns>
        public static bool ShowErrors(SystemStateErrors errors)
        {
            return ShowErrors(CreateDetails(errors));
        } // ShowErrors()

        /// <summary>
        /// Shows the errors.
        /// </summary>
        /// <param name="errors">Errors.</param>
        /// <returns>true if errors show; otherwise, false.</returns>
        public static bool ShowErrors(SystemStateErrorsDetails errors)
        {

            // Any item shows the dialog, including a leftover-only item that adds no text, so the
            // dialog can open with an empty message list.
            if (errors.Count > 0)
            {
                RecursiveMsgList msgs = new RecursiveMsgList();

                ListErrors(errors, msgs);

                LaneConfiguration lcf = LaneConfiguration.Instance();
                PopupDialogLib.PMessageBoxV2.Settings settings = new PopupDialogLib.PMessageBoxV2.Settings(
                    msgs,
                    Msg.F(Str.Invalid_System_State.Caption),
                    Msg.F(Str.Lane_R0_.Dflt, (ArgBase)(Name)lcf.Name));
                settings._MaximumWidth = 1200;
                settings._Icon = System.Windows.Forms.MessageBoxIcon.Hand;
                PopupDialogLib.PMessageBoxV2.Show(settings);
                return true;
            }
            return false;
        } // ShowErrors()

        /// <summary>
        /// Check system state and display errors to user.
        /// </summary>
        /// <param name="errorsToCheck">System digest errors to check.</param>
        /// <param name="ignoreErrorsRecoverableIfFullySimulated">if set to <c>true</c> [ignore errors recoverable if fully simulated].</param>
        /// <returns><c>true</c> if errors were found and popup dialog shoot; <c>false</c> otherwise.</returns>
        /// <remarks>Used internally by GUI.</remarks>
        public static bool CheckForAndDisplayErrors(SystemStateErrors errorsToCheck, bool ignoreErrorsRecoverableIfFullySimulated)
        {
            // Only errors the caller asks about are shown, even if other current errors exist.
            SystemStateErrors foundErrors = CheckForCurrentErrors() & errorsToCheck;

            // If fully simulated, we can ignore errors that would normally bar going online
            // because there isn't any risk about production
            if (ignoreErrorsRecoverableIfFullySimulated && IsLaneFullySimulated())
            {
                // Only the closed port error is dropped for a simulated lane. Other requested
                // errors are still shown.
                foundErrors &= ~SystemStateErrors.PartTrackerClosedCommPort;
            }

            return ShowErrors(foundErrors);
        } // CheckForAndDisplayErrors()

        /// <summary>
        /// Check system state and return errors to user.
        /// </summary>
        /// <param name="errorsToCheck">System digest errors to check.</param>
        /// <returns>Details of the errors found.</returns>
        /// <remarks>Used by remoting callers.</remarks>
        public static SystemStateErrorsDetails RemoteCheckForErrors(SystemStateErrors errorsToCheck)
        {
            // This does not apply the simulation exemption, unlike the GUI check, so remote
            // callers always see the port error.
            SystemStateErrors foundErrors = CheckForCurrentErrors() & errorsToCheck;
            return CreateDetails(foundErrors);
        } // RemoteCheckForErrors()

        /// <summary>
        /// Checks system state at startup and clears any errors that are recoverable.
        /// </summary>
        /// <param name="errorsToCheck">System digest errors to check.</param>
        /// <returns><c>true</c> if an error was found and the error is cleared; <c>false</c> otherwise.</returns>
        /// <remarks>Used internally by GUI.</remarks>
        public static bool CheckRTStartup(SystemStateErrors errorsToCheck)
        {
            bool bRet = false;

            // Check and attempt to clear communication port closed since lane was
            if (SystemStateErrors.PartTrackerClosedCommPort == (errorsToCheck & SystemStateErrors.PartTrackerClosedCommPort))
            {
                LaneConfiguration lcf = LaneConfiguration.Instance();
                if (true == lcf.IsInPartTrackerClosedCommunicationPortState)
                {
                    // A reference time of zero means the part tracker was reset before this
                    // startup.
                    PartTrackerCommands.SyncTimeReference syncTimes = PartTrackerCommands.Instance().GetSyncTimesAsBeforePTStartup();

                    // Intellitrainer lane doesn't reboot, so we have to fake a rest
                    // by stretching this until the Intellitrainer is started again
                    bool bIntellitrainer = (Utility.GuiUtility.IsIntellitrainer() || Environment.SeriesV.Debugging.ForcePartSimulation.On);
                    if (bIntellitrainer)
                    {
                        // Value 1 acts as if the tracker was reset. Value 2 uses the current
                        // counter, which is nonzero, to act as if it was not reset. Any other
                        // value keeps the real reference.
                        switch (Environment.SeriesV.Testing.PretendPartTrackerReset.Value)
                        {
                            case 1: // Reset
                                {
                                    syncTimes.RefTime_highResTicks = 0;
                                    break;
                                }
                            case 2: // Leave as is (Not Reset)
                                {
                                    syncTimes.RefTime_highResTicks = Misc.Timing.HighResTimer.HighResCounterTicks;
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }
                    }

                    // If ErrorReference has been cleared, then tracker was reset...
                    //
                    if (0 == syncTimes.RefTime_highResTicks)
                    { // Ref time zero, tracker was reset and lane rebooted
                        Log.writeDiagnostic(Msg.L("@Part tracker closed its communication port state cleared - lane and part tracker were restarted."));

                        // Clearing the time to MinValue marks the closed port state as cleared.
                        lcf.PartTrackerClosedCommunicationPortTime = DateTime.MinValue;

                        bRet = true;
                    }
                    else // Ref time different than before tracker was reset
                    { // Ref time non-zero (getting here means comm failure, currentLaneNotSyncedErrors displayed if needed)
                        // The error is kept and logged, and it is passed to the startup error
                        // dialog, so going online stays blocked.
                        MsgS msg = Msg.S(Str.The_part_tracker_had_closed_its_communication_port_but_the_part_tracker_was_not_restarted_as_required_.Dflt);
                        RecursiveMsgList msgs = new RecursiveMsgList();
                        msgs.Add(msg);
                        Log.writeError(msg);

                        msgs.Add(SpacingMsg.NewLine);
                        msgs.Add(Msg.S(Str.Problem_occured_on_R0.DateTime, (ArgBase)lcf.PartTrackerClosedCommunicationPortTime));

                        // Log startup errors that show up on lane startup error dialog
                        StartupErrors.Instance().Add(msgs);
                    }
                }
            }

            return bRet;
        } // CheckRTStartup(SystemStateErrors)

    } // Lane_GUI_SystemState class
} // Lane_GUI namespace
