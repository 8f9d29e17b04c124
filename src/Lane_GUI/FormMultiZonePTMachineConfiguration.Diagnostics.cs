/*
 * Diagnostics, tracing and closing logic for the multi-zone part-tracking configuration form.
 * Trace helpers write timestamped lines to the on-form debug log when its checkbox is ticked, and
 * to the MZPT trace output when the flags allow. The OK button goes through OnCancel, which offers
 * to save when Changed() sees a difference, and the Apply button goes to SaveChanges. The
 * diagnostics buttons pull per-zone counters and correlation statistics from the part tracker into
 * the bound zone and correlation lists, with data-time redisplay suspended meanwhile.
 * ClearCounters sends a runtime config built from the unsaved UI state to the tracker, first with
 * the clear flag set and then with it off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using InspectionManagerLib;

using LaneConfigurationLib;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using static LidorSystems.IntegralUI.Lists.TreeView;

using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Sorting;
using Misc.Text;
using Misc.UtilityClasses;

using PopupDialogLib;

using RemoteClassLib;
using PartTrackerCommands = RemoteClassLib.PartTrackerCommands;

using Selmerix.Localization;

namespace Lane_GUI
{
    /// <summary>
    /// Configuration for Multi-Zone machine.
    /// </summary>
    /// <remarks>
    /// In one sense the form allows configuration of two disconnected items.
    /// One is configuration information that is stored in the system configuration file.
    /// The other is configuration information that is stored in the part program parameters.
    /// The job that this form does is to combine the these on one form and then apply the
    /// functionality so that all changes have been applied.
    /// Since what we have been providing is the ability to collect data via diagnostics
    /// is to allow for the possibility of passing the results via the part program; to
    /// do this, an idea as to no save any changes until "apply" is selected.
    /// </remarks>
    public partial class FormMultiZonePTMachineConfiguration : PShadowForm
    {
        #region Data Members

        #region Protected Methods

        /// <summary>
        /// Default trace entry: it reaches DebugOut only when the MZPT tracing flag is set, while
        /// the on-form log depends only on the checkbox.
        /// </summary>
        protected void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.MZPT, fmt, args);
        }

        /// <summary>
        /// Uses ALL, which the check in the three-argument overload always lets through, so the
        /// line reaches DebugOut whatever tracing flags are set.
        /// </summary>
        protected void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.ALL, fmt, args);
        }

        protected void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // The on-form log is gated by the checkbox alone and ignores the flags argument.
            if (chkEnableDebugLog.Checked)
            {
                string s;
                DateTime dt = DateTime.Now;
                // Only the time of day is kept, so each log line reads like "[hh:mm:ss] message".
                s = TimeAndDate.FormatHHMMSS(dt.TimeOfDay);

                txtDebugLog.AppendText("[" + s + "] " + string.Format(fmt, args) + "\r\n");
            }
            // ALL bypasses Tracing.FlagsSet; any other flag needs to be enabled.
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.ALL)
            {
                DebugOut.TraceLine("MZPT", fmt, args);
            }
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Releases the polling timer and the correlation sequence manager before the base cleanup
        /// runs.
        /// </summary>
        protected override void Cleanup()
        {
            m_pollingTimer.Dispose();
            m_correlationSequenceManager.Dispose();
            base.Cleanup();
        }

        /// <summary>
        /// Releases designer-created components, then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Cleanup

        #region Event handlers

        /// <summary>
        /// Handles the OK button. If Changed() is true the user is asked; Yes or OK applies and
        /// closes with DialogResult.OK. A No answer, or no changes at all, stops polling and closes
        /// with DialogResult.Cancel, even though OK was pressed.
        /// </summary>
        protected virtual void OnCancel()
        {
            bool changesAreToBeDiscarded;
            if (Changed())
            {
                DialogResult r = PMessageBoxV2.Show(Msg.S(Str.Do_you_want_to_save_your_changes_), Msg.F(Str.Save_changes_), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Either Yes or OK counts as agreement to save; any other result discards the
                // changes.
                changesAreToBeDiscarded = !(r == DialogResult.Yes || r == DialogResult.OK);
            }
            else
            {
                changesAreToBeDiscarded = true;
            }

            if (!changesAreToBeDiscarded)
            {
                OnApply();
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                m_pollingTimer.Enabled = false;
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        protected virtual void OnApply()
        {
            SaveChanges();
        }

        /// <summary>
        /// Only OK and Apply are handled. Every other button value throws IllegalDefaultCase, which
        /// the catch hands to DefaultExceptionHandler.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.OK:
                        OnCancel();
                        break;

                    case ControlButton.Apply:
                        OnApply();
                        break;

                    case ControlButton.Cancel:
                    case ControlButton.Help:
                    case ControlButton.Configure:
                    case ControlButton.Revert:
                    case ControlButton.Aux_4:
                    default:
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the handler returns true; otherwise it is
                // swallowed here.
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Sends a clear through the config path, then rereads without the diagnostics clear flag,
        /// so only the last-read time is updated and the last-reset time is left as it was.
        /// </summary>
        private void Event_btnResetCounters_Click(object sender, EventArgs e)
        {
            try
            {
                m_suspendReDisplayDataTimes.Suspend();
                ClearCounters();
                ReadDiagnosticsFromPartTracker(false);
                m_suspendReDisplayDataTimes.Resume();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads with the clear flag, so the tracker's diagnostics are cleared and the last-reset
        /// time moves to this read.
        /// </summary>
        private void Event_btnClearDiagnostics_Click(object sender, EventArgs e)
        {
            try
            {
                m_suspendReDisplayDataTimes.Suspend();
                ReadDiagnosticsFromPartTracker(true);
                m_suspendReDisplayDataTimes.Resume();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Queries zone status and traces one forced line per slot, in the form "Zone #1
        /// &lt;zone&gt; Measured:&lt;length&gt; MPs:(a,b,c,d)".
        /// </summary>
        private void ShowPartTrackerContents()
        {
            ZonesStatus zoneStatus;
            PartTrackerCommands.Instance().GetMultiZoneStatus(out zoneStatus);

            // Exactly this many correlation inputs are listed for each zone.
            int minProgsPerZone = 4; // default for diagnostics, unless we get told otherwise via part program not type of interest here

            int i;
            // Walks all eight status slots, whatever the number of configured zones.
            for (i = 0; i < 8; i++)
            {
                ZoneStatusElement ze = zoneStatus.GetZone(i);
                ZoneElement z = ze.ToZoneElement();

                string s = "Zone #" + (i + 1) + " " + z + " Measured:" + ze.MeasuredLength;
                string progs = " MPs:(";
                int j;
                for (j = 0; j < minProgsPerZone; j++)
                {
                    progs += ze.GetZoneCorrelationInput(j);
                    if (j < minProgsPerZone - 1)
                    {
                        progs += ",";
                    }
                }
                progs += ")";
                s += progs;
                TraceLine_Forced("{0}", s);
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Issue diagnostic commands to Part Tracker
        /// </summary>
        /// <remarks>
        /// The data is written to the debug log and the trace output.
        /// </remarks>
        private void ShowDiagnosticsContents()
        {
            ZonesDiagnostics zonesDiagnostics = new ZonesDiagnostics();
            // Bit 256 asks the tracker to dump raw data, and is set only while RawData tracing is
            // on.
            Int32 Flags = 0;
            if (Tracing.FlagsSet(TracingFlags.RawData))
            {
                Flags |= 256;
            }
            PartTrackerCommands.Instance().GetMultiZoneDiagnostics(ref zonesDiagnostics, (int)Flags);

            // Maps each encoder to the distinct rates reported by the zones on it; the sorted
            // dictionary orders the summary by encoder.
            SortedDictionary<EncoderIndexItem, List<UInt16>> encoderRates = new SortedDictionary<EncoderIndexItem, List<UInt16>>();

            // Two groups of lines: first every zone's count/rate line, then every zone's add/aux
            // line, so the output is grouped by kind rather than by zone.
            List<string>[] out_lines = {new List<string>(8), new List<string>(8)};

            int i;
            for (i = 0; i < 8; i++)
            {
                ZoneDiagnosticsElement ze = zonesDiagnostics.GetZone(i);

                // Compares the slot index with the configured zone count. With three zones, slot 2
                // is last, and slots from 3 up are never treated as last.
                bool isLastZone = (i == m_zoneList.Count - 1);

                EncoderIndexItem encoderIndex = new EncoderIndexItem(ze.ZoneConfig._EncoderIndex);
                PartDetectIndexItem partDetIn = new PartDetectIndexItem(ze.ZoneConfig._PartDetectForZoneEntrance);
                PartDetectIndexItem partDetOut = new PartDetectIndexItem(ze.ZoneConfig._PartDetectForZoneExit, isLastZone);

                if (!encoderRates.ContainsKey(encoderIndex))
                {
                    encoderRates.Add(encoderIndex, new List<ushort>());
                }
                // Repeated rates are skipped, so each list holds distinct values in first-seen
                // order.
                if (!encoderRates[encoderIndex].Contains(ze.EncoderRate_Hz))
                {
                    encoderRates[encoderIndex].Add(ze.EncoderRate_Hz);
                }

                string prefix = "Zone #" + (i + 1);
                string out_line = prefix + 
                    " EC: " + encoderIndex.ToString().PadLeft(5) + 
                    " PD(in): " + partDetIn + 
                    " PD(out): " + partDetOut.ToString().PadLeft(6) + 
                    ", Pushes = " + ze.Push_PartDetCount.ToString().PadLeft(6) + 
                    ", Pops = " + ze.Pop_PartDetCount.ToString().PadLeft(6) +
                    ", E.Rate = " + ze.EncoderRate_Hz.ToString().PadLeft(6) + 
                    " Hz";
                out_lines[0].Add(out_line);

                out_line = prefix + " A = " + ze.ZoneAddCount + "; Aux1 = " + ze.AuxData1 + ", Aux2 = " + ze.AuxData2;
                out_lines[1].Add(out_line);
            }

            for (i = 0; i < out_lines.Length; i++)
            {
                foreach (string rate_line in out_lines[i])
                {
                    TraceLine_Forced("{0}", rate_line);
                }
            }

            foreach (var KeyValue in encoderRates)
            {
                List<UInt16> v = KeyValue.Value;
                // The first rate goes on the encoder line and any further rates go on an indented
                // line. Rates 100 and 120 give "Rate =    100 Hz" followed by "    ,   120 Hz".
                string out_line = "Encoder: " + KeyValue.Key.ToString().PadLeft(5) + " Rate = " + v[0].ToString().PadLeft(6) + " Hz";
                TraceLine_Forced("{0}", out_line);

                if (v.Count > 1)
                {
                    out_line = "    ";
                    for (i = 1; i < v.Count; i++)
                    {
                        out_line += "," + v[i].ToString().PadLeft(6) + " Hz";
                    }
                    TraceLine_Forced("{0}", out_line);
                }
            }

            // Reports the raw dump only when the raw flag was requested above.
            if ((Flags & 256) == 256)
            {
                TraceLine_Forced("Raw data has been dumped to trace output.");
            }
        }

        /// <summary>
        /// Flag 1 tells the tracker to clear its diagnostics as they are read. The zone rows are
        /// matched by their ZoneIndex and the correlation rows by their MP index.
        /// </summary>
        private void ReadDiagnosticsFromPartTracker(bool withClear)
        {
            Int32 Flags = (withClear == true) ? 1 : 0;

            ZonesDiagnostics zonesDiagnostics = new ZonesDiagnostics();
            PartTrackerCommands.Instance().GetMultiZoneDiagnostics(ref zonesDiagnostics, Flags);
            
            PartTrackerCommands.CorrelationSimpleStatisticsData data = new PartTrackerCommands.CorrelationSimpleStatisticsData();
            PartTrackerCommands.Instance().GetCorrelationSimpleStatistics(ref data);

            // Stamps the read time; a clearing read also becomes the last reset time, and both are
            // shown by ReDisplayDataTimes.
            m_dtLastGetData = TruncateFractionalTime(DateTime.Now, 1);
            if (withClear)
            {
                m_dtLastResetCounters = m_dtLastGetData;
            }

            ReDisplayDataTimes();
            
            // Binding is suspended so that the grid does not refresh while rows are edited, and
            // ResetItem marks each row for refresh.
            m_bsZoneList.SuspendBinding();
            for (int i = 0; i < m_zoneList.Count; i++)
            {
                var r = m_zoneList[i];
                ZoneDiagnosticsElement zde = zonesDiagnostics.GetZone(r.ZoneIndex);
                // Unlike the trace dump, this uses the row's ZoneIndex rather than the loop
                // position.
                bool isLastZone = r.ZoneIndex == m_zoneList.Count - 1;

                r.Diagnostics_PartCountIn = zde.Push_PartDetCount;
                r.Diagnostics_PartCountOut = zde.Pop_PartDetCount;
                r.Diagnostics_PartDetectIn = new PartDetectIndexItem(zde.ZoneConfig._PartDetectForZoneEntrance);
                r.Diagnostics_PartDetectOut = new PartDetectIndexItem(zde.ZoneConfig._PartDetectForZoneExit, isLastZone);
                r.Diagnostics_BottlesAdded = zde.ZoneAddCount;
                r.Diagnostics_EncoderIndex = new EncoderIndexItem(zde.ZoneConfig._EncoderIndex);
                r.Diagnostics_EncoderRate_Hz = zde.EncoderRate_Hz;

                m_bsZoneList.ResetItem(i);
            }
            m_bsZoneList.ResumeBinding();

            m_bsCorrelationList.SuspendBinding();
            for (int i = 0; i < m_correlationList.Count; i++)
            {
                MPJoseIndex mp = m_correlationList[i].MPIndex;
                // Only the raw minimum and maximum are copied into the correlation rows.
                PartTrackerCommands.CorrelationSimpleStatisticsData.SimpleStatisticsT s = data.Get(mp);
                m_correlationList[i].MinSeen = s.MinRaw;
                m_correlationList[i].MaxSeen = s.MaxRaw;
                m_bsCorrelationList.ResetItem(i);
            }
            m_bsCorrelationList.ResumeBinding();
        }

        /// <summary>
        /// Builds copies of the stored lane config and part-program settings with the current UI
        /// applied, and reports whether either copy differs from its source under the types' !=
        /// operators.
        /// </summary>
        private bool Changed()
        {
            LaneConfigurationLib.MultiZonePartTrackingConfiguration zpt = LaneConfiguration.Instance().MultiZonePartTracking;
            LaneConfigurationLib.MultiZonePartTrackingConfiguration config = zpt.Copy();
            ApplyUIToConfig(config);

            MultiZonePartTrackingPP ppConfig = _PartProgramSettings;
            MultiZonePartTrackingPP ppConfigUI = ppConfig.Copy();
            ApplyUIToPPConfig(ppConfigUI);

            // Null width and disable-length arrays are replaced with zero-filled arrays of
            // config.ZoneCount length on both sides before the comparison.
            if (ppConfig.CalibratedPartWidths == null)
            {
                ppConfig.CalibratedPartWidths = new int[config.ZoneCount];
            }

            if (ppConfig.PartPresentDisableLengths == null)
            {
                ppConfig.PartPresentDisableLengths = new int[config.ZoneCount];
            }

            if (ppConfigUI.CalibratedPartWidths == null)
            {
                ppConfigUI.CalibratedPartWidths = new int[config.ZoneCount];
            }

            if (ppConfigUI.PartPresentDisableLengths == null)
            {
                ppConfigUI.PartPresentDisableLengths = new int[config.ZoneCount];
            }
            
            return (zpt != config || ppConfig != ppConfigUI);
        }

        /// <summary>
        /// Apply is enabled only when something differs and editing is allowed.
        /// </summary>
        private void UpdateChangedState()
        {
            bool changed = Changed();
            ucControlButtons.EnableButton(ControlButton.Apply, changed && AllowEdit);
        }

        /// <summary>
        /// Works from the unsaved UI state, so the counters are cleared against the configuration
        /// the user currently sees.
        /// </summary>
        private void ClearCounters()
        {
            TraceLine("Reset Counters");

            LaneConfigurationLib.MultiZonePartTrackingConfiguration config = LaneConfiguration.Instance().MultiZonePartTracking.Copy();
            // this applies the changes that have been made since the last save so that
            // the configuration matches the display
            ApplyUIToConfig(config);

            Misc.Text.Message.Recorder errors = new Misc.Text.Message.Recorder();

            // Conversion problems are logged and raise the invalid-config lane alarm, but the
            // config is still sent.
            ZonesConfig c = Lane_GUI_MultiZonePartTracking.Instance().ToRTConfig(config, _PartProgramSettings, errors);
            errors.writeToLog();
            if (errors.getErrorMessageAdded())
            {
                Lane_GUI_Alarms.Instance().RaiseLaneAlarms(LaneAlarmTypes.ALARM_INVALID_MZPT_CONFIG);
            }

            // clear
            c._ClearCounters = true;
            // The first send carries the clear request; the second sends the same config with the
            // flag off, so the tracker is left holding a config without the clear flag.
            PartTrackerCommands.Instance().SetMultiZoneConfig(ref c);
            
            // write back with flag off
            c._ClearCounters = false;
            PartTrackerCommands.Instance().SetMultiZoneConfig(ref c);
        }

        #endregion private methods
        #endregion Data Members
    }
}
