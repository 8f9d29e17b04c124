// The multi-zone part tracking screen's start and state (written for the build: the first commit uses them
// without declaring them): it fills the zone grid from the lane's zones and the current part program's widths,
// polls the tracker while calibrating and lets users with the hardware permission edit once unlocked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using InspectionManagerLib;
using LaneConfigurationLib;
using Misc.Intellispec;
using Misc.UtilityClasses;
using PermissionsLib;
using PopupDialogLib.PCommonControls;

namespace Lane_GUI
{
    public partial class FormMultiZonePTMachineConfiguration
    {
        private System.ComponentModel.IContainer components = null;
        private readonly PollingTimer m_pollingTimer = new PollingTimer();
        private readonly ZoneSimulator m_simulator;
        private readonly FormCorrelationSequence.Manager m_correlationSequenceManager = new FormCorrelationSequence.Manager();
        private readonly Suspender m_suspendUpdateDisplayForSelectedZones;
        private readonly Suspender m_suspendReDisplayDataTimes;
        private Rectangle m_rectDgvDesignBounds;
        private bool m_formLoaded, m_calibrationRanNow;
        /// <summary>
        /// m_dataUpdateLevel is the nesting depth of BeginDataUpdate calls; list change events stay
        /// off while it is above 0.
        /// </summary>
        private int m_colZoneMeasuredLength, m_colZoneMeasuredPartWidth, m_dataUpdateLevel;
        private DateTime m_dtLastGetData, m_dtLastResetCounters;
        private string m_sFmtTimeWithFractionalSecond, m_sItemSeparator, m_sRangeSeparator, sQuestionMark;

        public FormMultiZonePTMachineConfiguration()
        {
            m_suspendUpdateDisplayForSelectedZones = new Suspender(UpdateDisplayForSelectedZones);
            m_suspendReDisplayDataTimes = new Suspender(ReDisplayDataTimes);
            m_simulator = new ZoneSimulator(this);
            InitializeComponent();
            dgv.AllowUserToAddRows = dgvCorrelation.AllowUserToAddRows = false;   // rows are the zones and machine parts
            // The tools-mode list offers the diagnostics panel and then the debug panel.
            cmbToolsMode.Items.Add(new ToolsModeSelection(panelDiagnostics));
            cmbToolsMode.Items.Add(new ToolsModeSelection(panelDebug));
            // Each timer tick runs one poll.
            m_pollingTimer.Tick += Event_Poll_Once;
            m_correlationSequenceManager.DisplayStateChanged += Event_CorrelationSequence_DisplayStateChanged;
            SetText();
        }

        private class PollingTimer : System.Windows.Forms.Timer
        {
            /// <summary>
            /// This exposes the base Interval, which is already in milliseconds, under a name that
            /// states its unit.
            /// </summary>
            public int Interval_ms { get { return Interval; } set { Interval = value; } }
        }

        /// <summary>Calibration without a tracker (simulated lane): one part runs through the zones as set.</summary>
        private class ZoneSimulator
        {
            private readonly FormMultiZonePTMachineConfiguration m_form;
            /// <summary>
            /// A value of -1 means no part is running; Advance does nothing until StartSinglePart
            /// puts the part at position 0.
            /// </summary>
            private int m_position = -1;
            public ZoneSimulator(FormMultiZonePTMachineConfiguration form) { m_form = form; }
            /// <summary>
            /// This follows the tracker's applied simulation mode, not whether a part is running.
            /// </summary>
            public bool IsSimulating { get { return PartTrackerCommandsLocal.Applied.Mode != PartTrackerSimulationMode.NotSimulated; } }
            public void StartSinglePart() { m_position = 0; }
            public void Advance(int ticks) { if (m_position >= 0) m_position += ticks; }

            /// <summary>Each zone the part has passed gets its set length and part width as measured.</summary>
            public void UpdateValues()
            {
                // Zones lie end to end from 0, and a zone counts as passed once the position
                // reaches its end. With lengths 100 and 200 and position 150, only zone 0 is
                // filled, since zone 1 ends at 300. Zones not yet passed keep their earlier
                // measured values.
                int start = 0;
                foreach (ZoneRow row in m_form.m_zoneList)
                {
                    if (m_position >= 0 && m_position >= start + row.Length)
                    {
                        row.MeasuredLength = row.Length;
                        row.MeasuredPartWidth = row.PartWidth;
                    }
                    start += row.Length;
                }
                // This refreshes the grid's values without rebuilding its columns.
                m_form.m_bsZoneList.ResetBindings(false);
            }
        }

        private bool AllowEdit
        {
            // Permission is checked on every read, so a change of user or permission shows at the
            // next update.
            get { return Permissions.Instance().HasPermission(CurrentUser._User, Permission.SYSTEM_HARDWARE); }
        }

        /// <summary>The current part program's multi-zone settings (a copy; empty without a part program).</summary>
        private MultiZonePartTrackingPP _PartProgramSettings
        {
            get
            {
                InspectionPartProgram pp = InspectionManager.Instance()._CurrentPartProgram;
                // Each read builds a new copy; without a part program or its multi-zone settings,
                // a new object's defaults are used.
                return (pp != null && pp._MultiZonePartTracking != null) ? pp._MultiZonePartTracking.Copy() : new MultiZonePartTrackingPP();
            }
        }

        private void PrepareData()
        {
            LaneConfiguration lc = LaneConfiguration.Instance();
            MultiZonePartTrackingConfiguration cfg = lc.MultiZonePartTracking;
            // The settings are read once so that every zone row uses the same copy.
            MultiZonePartTrackingPP pp = _PartProgramSettings;
            m_zoneList.Clear();
            for (int i = 0; i < cfg.ZoneCount; i++)
            {
                MultiZonePartTrackingConfiguration.Zone zone = cfg.GetZone(i);
                ZoneRow row = m_zoneList.AddNew();
                row.ZoneIndex = i;
                row.Name = new ZoneNameItem(i, zone.Name);
                row.Type = zone.ZoneType;
                row.EncoderIndex = new EncoderIndexItem(zone.EncoderIndex);
                row.PartDetectIndexForZoneEntrance = new PartDetectIndexItem(zone.PartDetectIndexForZoneEntrance);
                row.Length = zone.ZoneLength_ticks;
                row.ResetLength = zone.ZoneAutoResetLimit_ticks;
                // A zone takes the part program's calibrated width when the program has one at its
                // index. Otherwise it takes the golden width times the multiplier, truncated and
                // marked with "*"; for example, 400 ticks times 1.25 gives 500. A multiplier of
                // exactly 1.0 leaves no mark.
                bool calibrated = pp.CalibratedPartWidths != null && i < pp.CalibratedPartWidths.Length;
                row.PartWidth = calibrated ? pp.CalibratedPartWidths[i] : (int)(zone.GoldenPartWidth_ticks * cfg.PartWidthMultiplier);
                row.IsScaledPartWidth = (calibrated || cfg.PartWidthMultiplier == 1.0) ? "" : "*";
                // Zones beyond the end of the disable list keep the new row's value.
                if (pp.PartPresentDisableLengths != null && i < pp.PartPresentDisableLengths.Length)
                    row.PartPresentDisable = pp.PartPresentDisableLengths[i];
            }
            // The handler is detached so that setting the count from the configuration doesn't run
            // it.
            udZoneCount.ValueChanged -= Event_udZoneCount_ValueChanged;
            udZoneCount.Value = cfg.ZoneCount;
            udZoneCount.ValueChanged += Event_udZoneCount_ValueChanged;
            txtInputPartWidthMultipler._InputValue = (decimal)cfg.PartWidthMultiplier;
            txtInputEntranceDelay._InputValue = cfg.PDE1Delay_pockets;
            txtInputPartWidthMM._InputValue = pp.MeasuredPartWidth_mm;

            cmbZoneEncoder.Items.Clear();
            // The encoder list holds indexes 0 to MaxZones - 1.
            for (int i = 0; i < MultiZonePartTrackingConfiguration.MaxZones; i++)
                cmbZoneEncoder.Items.Add(new EncoderIndexItem(i));
            cmbZoneType.Items.Clear();
            cmbZoneType.Items.Add(MultiZonePartTrackingConfiguration.ZoneType.Entrance);
            cmbZoneType.Items.Add(MultiZonePartTrackingConfiguration.ZoneType.Exit);

            m_correlationList.Clear();
            // There is one correlation row per machine part.
            for (int i = 0; i < lc.NumberOfMachineParts; i++)
                m_correlationList.Add(new CorrelationRow { MPIndex = new MPJoseIndex(i) });
        }

        /// <summary>Grid updates from the zone list wait until the last EndDataUpdate.</summary>
        private void BeginDataUpdate()
        {
            // Only the outermost call turns list change events off; two Begins followed by one End
            // leave the level at 1 and the grid untouched.
            if (m_dataUpdateLevel++ == 0) m_zoneList.RaiseListChangedEvents = false;
        }

        private void EndDataUpdate()
        {
            // Events come back on and the grid refreshes once for all changes only when the level
            // returns to 0.
            if (--m_dataUpdateLevel > 0) return;
            m_zoneList.RaiseListChangedEvents = true;
            m_bsZoneList.ResetBindings(false);
        }

        private List<ZoneRow> GetSelectedZones()
        {
            List<ZoneRow> zones = new List<ZoneRow>();
            // Several selected cells in one row give that zone once, and hidden rows are left out;
            // the result is in zone order whatever the selection order.
            foreach (DataGridViewCell cell in dgv.SelectedCells)
            {
                ZoneRow row = (ZoneRow)dgv.Rows[cell.RowIndex].DataBoundItem;
                if (dgv.Rows[cell.RowIndex].Visible && !zones.Contains(row)) zones.Add(row);
            }
            zones.Sort((a, b) => a.ZoneIndex.CompareTo(b.ZoneIndex));
            return zones;
        }

        private void RestoreSelectedZones(List<ZoneRow> zones)
        {
            // Rows whose zone is in the list are selected whole, and every other row ends up
            // unselected.
            dgv.ClearSelection();
            foreach (DataGridViewRow row in dgv.Rows)
                row.Selected = zones.Contains((ZoneRow)row.DataBoundItem);
        }

        /// <summary>The name, encoder and type of the selected zones (blank where they differ).</summary>
        private void UpdateDisplayForSelectedZones()
        {
            // While suspended, the refresh is only recorded as missed.
            if (m_suspendUpdateDisplayForSelectedZones.Suspended)
            {
                m_suspendUpdateDisplayForSelectedZones.MarkHit();
                return;
            }
            List<ZoneRow> zones = GetSelectedZones();
            lblCaptZone.Text = GetText(zones.Count == 0 ? "@No Selection" : zones.Count == 1 ? "@Selected Zone" : "@Selected Zones");
            txtZoneName.Text = zones.Count == 1 ? zones[0].Name.ToString() : "";
            // The handlers are detached while the combos are set here, so they don't run for this
            // display update.
            cmbZoneEncoder.SelectedIndexChanged -= Event_cmbZoneEncoder_SelectedIndexChanged;
            cmbZoneType.SelectedIndexChanged -= Event_cmbZoneType_SelectedIndexChanged;
            // Each combo shows the value shared by all selected zones, or nothing when the values
            // differ or no zone is selected.
            cmbZoneEncoder.SelectedItem = (zones.Count > 0 && zones.TrueForAll(z => z.EncoderIndex.Equals(zones[0].EncoderIndex))) ? zones[0].EncoderIndex : null;
            // The enum is boxed so that both branches of the conditional share a type with null.
            cmbZoneType.SelectedItem = (zones.Count > 0 && zones.TrueForAll(z => z.Type == zones[0].Type)) ? (object)zones[0].Type : null;
            cmbZoneEncoder.SelectedIndexChanged += Event_cmbZoneEncoder_SelectedIndexChanged;
            cmbZoneType.SelectedIndexChanged += Event_cmbZoneType_SelectedIndexChanged;
            UpdateEditLock();
        }

        /// <summary>The zone set-up can be changed once a user allowed to edit unlocks it.</summary>
        private void UpdateEditLock()
        {
            // Editing needs both the permission and a pressed lock button; without the permission,
            // the lock button is disabled.
            bool unlocked = AllowEdit && btnEditLock._ButtonState == PButton.ButtonState.Pressed;
            btnEditLock.Enabled = AllowEdit;
            udZoneCount.Enabled = tlZoneSetup.Enabled = unlocked;
            // A name can be typed only when exactly one zone is selected, and pin/unpin appears
            // only when there is more than one zone.
            txtZoneName.Enabled = unlocked && GetSelectedZones().Count == 1;
            btnPinUnpin.Visible = unlocked && udZoneCount.Value > 1;
        }

        private void UpdatePermissions()
        {
            // These controls follow the permission alone, without the lock.
            btnCalibrate.Enabled = btnEditZone.Enabled = txtInputPartWidthMM.Enabled =
                txtInputPartWidthMultipler.Enabled = txtInputEntranceDelay.Enabled = AllowEdit;
            UpdateEditLock();
        }
    }
}
