/*
 * Pre-flight checks and confirmation dialogs run before a lane goes on-line or X-Ray power is
 * applied. Each check reads the lane configuration singleton (and, for timing, the current part
 * program) and builds a message only when it finds a problem. The warning is shown through
 * PMessageBox with the second button as default, and the check returns a bool meaning "go ahead".
 * The parameterless entry points gather data from configuration and pass it to overloads that take
 * plain lists and arrays. Exceptions go to DefaultExceptionHandler, which either rethrows or lets
 * the method return a fixed fallback result.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Misc;
using Misc.Diagnostics;
using Misc.Exceptions;
using Selmerix.Localization;

using DiscoveryLib ;
using ImageLib;
using GUIElementsLib;
using LaneConfigurationLib;
using PopupDialogLib;
using InspectionManagerLib;
using RemoteClassLib;



namespace Lane_GUI
{
    public static class LaneDialogs
    {
        /// <summary>
        /// Fixed array sizes for the timing check: four rejecter delays and at most eight sensors'
        /// delays and assignments.
        /// </summary>
        const int MAX_REJECTORS = 4;
        const int MAX_SENSORS = 8;


        /// <summary>
        /// Builds two parallel lists, one entry per configured sensor in configuration order, and
        /// passes them to the overload. A rejecter counts as enabled when the sensor's
        /// DisableRejecter flag is false.
        /// </summary>
        public static bool CheckRejectsAndWarnBeforeGoOnline()
        {
            int numSensors = LaneConfiguration.Instance().NumberOfSensors;
            List<string> sensorNames = new List<string>(numSensors);
            List<bool> sensorRejectorsEnabled = new List<bool>(numSensors);

            for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; i++)
            {
                sensorNames.Add(LaneConfiguration.Instance().SensorConfiguration[i].Name);
                bool DisableRejecter = LaneConfiguration.Instance().SensorConfiguration[i].DisableRejecter;
                bool RejecterEnabled = !DisableRejecter;
                sensorRejectorsEnabled.Add(RejecterEnabled);
            
            }

            return CheckRejectsAndWarnBeforeGoOnline(sensorNames, sensorRejectorsEnabled);
        }
        /// <summary>
        /// Returns true as soon as any configured sensor has the SIM sensor type; with zero sensors
        /// it returns false.
        /// </summary>
        public static bool AnySIMs(){
          for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; i++)
            if (LaneConfiguration.Instance().SensorConfiguration[i].SensorType == Misc.Intellispec.SensorTypes.SIM)
          {
            return true;
          }
          return false;
        }

        /// <summary>
        /// Warns only when both conditions hold: at least one SIM sensor exists and a part-tracker
        /// simulation type other than NONE is set. The dialog is OK/Cancel with Cancel as the
        /// default, so the result is true only on OK. With no such conflict it returns true without
        /// showing anything.
        /// </summary>
        public static bool CheckSimProblemAndWarnBeforeGoOnline()
        {
            if (AnySIMs() && LaneConfiguration.Instance().PartTrackerSimulationType != PartTrackerCommands.PartTrackerHWSimulationTypes.PARTTRACKER_SIMTYPE_NONE)
            {
                RecursiveMsgList txtDlg = new RecursiveMsgList();
                txtDlg.Add
                                (
                                    SpacingMsg.NewLine,
                                    Msg.S("Going on-line with SIM or X-Ray sensors while in part simulation mode can result in part tracker errors and alarms because these sensors requires encoder pulses."),
                                    SpacingMsg.NewLine,
                                    SpacingMsg.NewLine,
                                    Msg.S(Str.Do_you_want_to_go_on_minus_line_anyway_.Dflt),
                                    SpacingMsg.NewLine
                                );
                DialogResult ret = PMessageBox.Show(txtDlg,
                                            Msg.F(Str.Warning.Dflt),
                                            MessageBoxButtons.OKCancel,
                                            MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button2);
                return ret == DialogResult.OK;
            }
            return true;


        }
        /// <summary>
        /// Entry i of each list describes the same sensor, and also configuration sensor i, because
        /// the counting loop reads that sensor's Enabled flag by position.
        /// </summary>
        public static bool CheckRejectsAndWarnBeforeGoOnline(List<string> sensorNames, List<bool> sensorRejectorsEnabled)
        {
            ArgumentCheck.FailOnNullR(0, sensorNames);
            ArgumentCheck.FailOnNullR(1, sensorRejectorsEnabled);

            // Mismatched lengths are rejected up front, because the later loops index both lists
            // together.
            if (sensorNames.Count != sensorRejectorsEnabled.Count)
                throw new ArgumentException(string.Format("Number of elements differs for arguments {0} != {1}", sensorNames.Count, sensorRejectorsEnabled.Count));

            try
            {
                int numRejectorsDisabled = 0, i = 0;
                // Only sensors that are themselves enabled are counted. Example: three sensors
                // with rejecters off but sensor 2 disabled gives a count of 2, not 3.
                foreach (bool Enabled in sensorRejectorsEnabled)
                {
                    if (LaneConfiguration.Instance().SensorConfiguration[i++].Enabled) //don't bother with disabled sensors
                        if (!Enabled)
                            numRejectorsDisabled++;

                }

                // With nothing counted, it returns true and shows no dialog.
                if (numRejectorsDisabled <= 0)
                    return true;

                // Compared against the full list length, so the lane-wide wording is used only
                // when every sensor is enabled and every rejecter is off. With one sensor disabled
                // the count can reach at most n-1, and the per-sensor list is shown instead.
                bool allDisabled = (numRejectorsDisabled == sensorRejectorsEnabled.Count);

                MsgList_ItemList txtDlg = new MsgList_ItemList();

                MsgF title;
                if (allDisabled)
                {
                    txtDlg.AddLine(Msg.S(Str.Rejecting_is_disabled_for_this_lane_), false);
                    title = Msg.F_Caps(Str.Lane_Reject_Disabled);
                }
                else
                {
                    txtDlg.AddLine(Msg.S(Str.Rejecting_is_disabled_for_the_following_sensors_on_this_lane_), true);

                    // This listing tests only the rejecter flag, so it names every sensor whose
                    // rejecter is off, whether or not that sensor is enabled.
                    for (int si = 0, n = sensorRejectorsEnabled.Count; si < n; si++)
                        if (!sensorRejectorsEnabled[si])
                            txtDlg.AddLine(Msg.F(Str.R0.Dflt, (Name)sensorNames[si]), si==0);
                    title = Msg.F_Caps(Str.Sensor_Reject_Disabled);
                }

                txtDlg.AddLine(Msg.S(Str.Do_you_want_to_go_on_minus_line_), true);

                // Yes/No with No as the default; OK is also accepted as consent.
                DialogResult ret = PMessageBox.Show(txtDlg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                return ret == DialogResult.OK || ret == DialogResult.Yes;
            }
            catch (Exception e)
            {
                
                // If the handler does not ask for a rethrow, control falls through to return true,
                // so the go-online path is not blocked.
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            return true;
        }

        /// <summary>
        /// Chooses the wording and buttons of the X-Ray power dialog.
        /// </summary>
        public enum currentProcess
        {
            GoingOnline,
            Setup
        }
        /// <summary>
        /// Returns true only when the user answers Yes. In GoingOnline mode the dialog asks Yes/No.
        /// In Setup mode only an OK button is shown, so the result there is false. An exception the
        /// handler does not rethrow also gives false.
        /// </summary>
        public static bool ShowThatXRayPowerIsOff(currentProcess cp)
        {
            bool go = true;
            try
            {
                
                RecursiveMsgList txtDlg = new RecursiveMsgList();
                txtDlg.Add(Msg.S("`The X-Ray power is not on."),
                           SpacingMsg.NewLine
                        );
                txtDlg.Add(Msg.S("`This will cause improper system operation!"),
                            SpacingMsg.NewLine
                            );

                if (cp == currentProcess.GoingOnline)
                {
                    txtDlg.Add(Msg.S(Str.Do_you_want_to_go_on_minus_line_),
                               SpacingMsg.NewLine
                               );
                }
                else
                {
                    txtDlg.Add(Msg.S("`Apply power first."),
                            SpacingMsg.NewLine
                            ); ;
                }
                
                // The caption and the button set both depend on the mode, matching the question
                // added above.
                DialogResult ret = PMessageBox.Show(txtDlg, ((cp == currentProcess.GoingOnline) ? Msg.F("`Power Problem") : Msg.F(Str.Warning.MessageCaption)),
                                            (cp == currentProcess.GoingOnline) ? MessageBoxButtons.YesNo : MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button2);
                
                if (ret != DialogResult.Yes)
                {
                    go = false;
                }
              
                
            }
            catch (Exception e)
            {

                if (DefaultExceptionHandler.Handle(e))
                    throw;
                go = false;
            }

            return go;
        }

        /// <summary>
        /// Asks the user to confirm that the tunnel is clear and the encoder is turning. It returns
        /// true only on Yes; No (the default) or a handled exception gives false.
        /// </summary>
        public static bool CheckIsOKToTurnOnXRay()
        {
            bool go = true;
            try
            {
                RecursiveMsgList txtDlg = new RecursiveMsgList();
                txtDlg.Add( 
                            SpacingMsg.NewLine,
                            Msg.S("`Verify that there are no parts in the X-Ray tunnel."),
                            SpacingMsg.NewLine,
                            Msg.S("`Verify that the encoder is turning."),
                            SpacingMsg.NewLine
                        );
                DialogResult ret = PMessageBox.Show(txtDlg, Msg.F("`X-Ray power must be applied with a clear path."),
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button2);
                if (ret != DialogResult.Yes)
                {
                    go = false;
                }
                
            }
            catch (Exception e)
            {

                if (DefaultExceptionHandler.Handle(e))
                    throw;
                go = false;
            }

            return go;
        }

        /// <summary>
        /// With no current part program there is nothing to check, so it returns true. Otherwise it
        /// collects the four rejecter delays and, per sensor, the name, part-present delay and
        /// assigned rejecter, then calls the overload.
        /// </summary>
        public static bool CheckTimingAndWarnBeforeGoOnline()
        {
            try
            {
                InspectionManager theIM = InspectionManager.Instance();
                InspectionPartProgram pl = theIM._CurrentPartProgram;
                if (pl == null)
                    return true;

                int numSensors = LaneConfiguration.Instance().NumberOfSensors;

                int[] RejecterDelays = {LaneConfiguration.Instance().RejecterDelay1, LaneConfiguration.Instance().RejecterDelay2,
                               LaneConfiguration.Instance().RejecterDelay3, LaneConfiguration.Instance().RejecterDelay4};
                List<string> sensorNames = new List<string>();

                // Sized MAX_SENSORS, so a configuration with more than eight sensors throws here.
                // That exception ends up in the catch below.
                int[] SensorPPDs = new int[MAX_SENSORS];
                int[] AssignedRejecter = new int[MAX_SENSORS];
                for (int i = 0; i < numSensors; i++)
                {
                    sensorNames.Add(LaneConfiguration.Instance().SensorConfiguration[i].Name);
                    SensorPPDs[i] = LaneConfiguration.Instance().SensorConfiguration[i].PartPresentDelay;
                    AssignedRejecter[i] = LaneConfiguration.Instance().SensorConfiguration[i].RejecterSelection; ;
                }
               

                bool UseInspectionBasedReject = LaneConfiguration.Instance().InspectionBasedRejectEnabled;

                // Indexed [rejecter, sensor]. For each sensor, the part program fills a fresh
                // four-element array saying which rejecters that sensor's inspections use.
                bool[,] sensorRejecters = new bool[MAX_REJECTORS, MAX_SENSORS];
                for (int i = 0; i < numSensors; i++)
                {
                    bool[] temp = new bool[MAX_REJECTORS];
                    pl.GetListOfRejectersBySensor(ref temp, i);
                    for (int j = 0; j < MAX_REJECTORS; j++)
                        sensorRejecters[j, i] = temp[j];
                }
                return CheckTimingAndWarnBeforeGoOnline(sensorRejecters, RejecterDelays, SensorPPDs, AssignedRejecter, sensorNames, UseInspectionBasedReject);
            }
            catch (Exception e)
            { 
                // Unlike the rejects check, a handled failure here returns false, which blocks
                // going on-line.
                if (DefaultExceptionHandler.Handle(e))
                    throw;
                return false;
            }


        }

        /// <summary>
        /// numSensors comes from sensorNames, so every array must have at least that many sensor
        /// entries, and ActiveRejecters must have four rows. A rejecter's delay must be strictly
        /// greater than the sensor's part-present delay; an equal value is also reported.
        /// </summary>
        public static bool CheckTimingAndWarnBeforeGoOnline(bool[,] ActiveRejecters, int[] RejecterDelays, int[] PPDs, int[] AssignedRejecters, List<string> sensorNames, bool UseInspectionBasedReject)
        {
            bool go = true;
            int numSensors = sensorNames.Count;

            MsgSList warningLines = new MsgSList();
            RecursiveMsgList txtDlg = new RecursiveMsgList();

            bool hasError = false;
            // Inspection-based mode checks every rejecter the part program marks active for a
            // sensor. Example: PPD 120 and rejecter 2 delay 100 produces one line naming rejector
            // 2, since the index is shown one-based.
            if (UseInspectionBasedReject)
            {
                for (int sensor = 0; sensor < numSensors; sensor++)
                {
                    for (int rejector = 0; rejector < MAX_REJECTORS; rejector++)
                    {
                        int currPart_Present_Delay = PPDs[sensor];
                        int currReject_Delay = RejecterDelays[rejector];
                        if ((ActiveRejecters[rejector, sensor]) && (currPart_Present_Delay >= currReject_Delay))
                        {
                            hasError = true;

                            txtDlg.Add(Msg.S(Str.The_delay_for_rejector_R0_is_not_after_the_part_present_delay_for_sensor_R1_.Dflt,
                                       rejector + 1, (Name)sensorNames[sensor])
                                    );
                            txtDlg.Add(SpacingMsg.NewLine);
                            txtDlg.Add(SpacingMsg.NewLine);
                        }
                    }
                }
            }
            else
            {
                // Otherwise only the sensor's configured rejecter is checked. Its value is used
                // directly as a zero-based index into RejecterDelays, so it must be 0 to 3.
                for (int sensor = 0; sensor < numSensors; sensor++)
                {
                    int currRejector = AssignedRejecters[sensor];

                    int currReject_Delay = RejecterDelays[currRejector];
                    if (PPDs[sensor] >= currReject_Delay)
                    {
                        hasError = true;

                        txtDlg.Add(Msg.S(Str.The_delay_for_rejector_R0_is_not_after_the_part_present_delay_for_sensor_R1_.Dflt,
                                   currRejector + 1, (Name)sensorNames[sensor])
                                    );
                        txtDlg.Add(SpacingMsg.NewLine);
                    }
                }
            }

            // The dialog appears only if at least one conflict was found. It ends with the
            // go-on-line question, defaults to No, and anything but Yes returns false.
            if (hasError)
            {
                txtDlg.Add(SpacingMsg.NewLine);

                txtDlg.Add(Msg.S(Str.This_condition_will_cause_improper_system_operation_.Dflt));
                txtDlg.Add(SpacingMsg.NewLine);
                txtDlg.Add(Msg.S(Str.Do_you_want_to_go_on_minus_line_));
                txtDlg.Add(SpacingMsg.NewLine);
                DialogResult ret = PMessageBox.Show(txtDlg,
                    Msg.F(Str.Timing_Problem.MessageCaption),
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button2);
                if (ret != DialogResult.Yes)
                    go = false;
            }
            return go;
        }
    }
}
