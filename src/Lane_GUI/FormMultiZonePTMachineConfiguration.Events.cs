/*
 * Event handlers and helpers for the multi-zone part tracking configuration form. They edit the
 * bound zone list (m_zoneList, shown through m_bsZoneList in dgv) and move that one grid between
 * the machine, calibration and diagnostics pages. Bulk row edits are wrapped in
 * BeginDataUpdate/EndDataUpdate, often while m_suspendUpdateDisplayForSelectedZones is suspended,
 * and most handlers finish with UpdateChangedState. Calibration takes a fixed order: pressing
 * btnCalibrate sends a runtime config with calibration enabled and starts m_pollingTimer.
 * Event_Poll_Once then copies measured values from the part tracker or simulator into the rows
 * until every zone has a length. btnApplyCalibration finally turns those measurements into zone
 * settings and saves them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using LaneConfigurationLib;
using static LaneConfigurationLib.MultiZonePartTrackingConfiguration;
using PermissionsLib;
using Environment;
using RemoteClassLib;
using DiscoveryLib;
using ImageLib;
using TreeViewLib;
using PopupDialogLib;
using PopupDialogLib.PCommonControls;

using Misc;
using Misc.Collections;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Text;
using static Misc.Text.Message;
using Selmerix;
using Selmerix.Localization;




namespace Lane_GUI
{
    public partial class FormMultiZonePTMachineConfiguration : PShadowForm
    {
        #region EventMethods
        /// <summary>
        /// Only appends zones when the count grows: the loop starts at the grid's current row
        /// count, so lowering the count adds nothing and removes no rows here. For example, going
        /// from 2 to 4 zones with 2 grid rows adds rows for indexes 2 and 3.
        /// </summary>
        private void Event_udZoneCount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                BeginDataUpdate();
                m_suspendUpdateDisplayForSelectedZones.Suspend();

                int numberOfZones = (int)udZoneCount.Value;
                for (int i = dgv.RowCount; i < numberOfZones; i++)
                {
                    // Each new zone's part detect index is one past the last zone's. An empty list
                    // starts from -1, so the first zone gets 0, and a list ending at index 3 gives
                    // the new zone 4.
                    int prevPartDetectIndexForZoneEntrance = -1;
                    if (m_zoneList.Count > 0)
                    {
                        ZoneRow prevRow = m_zoneList[m_zoneList.Count - 1];
                        prevPartDetectIndexForZoneEntrance = (int)prevRow.PartDetectIndexForZoneEntrance;
                    }

                    ZoneRow row = m_zoneList.AddNew();
                    row.ZoneIndex = i;
                    row.PartDetectIndexForZoneEntrance = (PartDetectIndexItem)(prevPartDetectIndexForZoneEntrance + 1);
                    // Zone types alternate by index: even indexes become Entrance and odd ones
                    // Exit, so index 2 is Entrance and index 3 is Exit.
                    row.Type = (i % 2 == 0) ? ZoneType.Entrance : ZoneType.Exit;
                    // The name item is built from the zone index with no custom name. This matches
                    // the txtZoneName handler, which stores null when the entered name equals the
                    // default.
                    row.Name = new ZoneNameItem(i, null);
                }

                EndDataUpdate();

                // The pin/unpin button only makes sense with at least two zones, and only while
                // the edit lock button is pressed.
                btnPinUnpin.Visible = btnEditLock._ButtonState == PButton.ButtonState.Pressed && udZoneCount.Value > 1;
                UpdateRowVisibilities();
                UpdateUIForSetupState(false);
                UpdateChangedState();
                m_suspendUpdateDisplayForSelectedZones.Resume();

            }
            catch (Exception ex)
            {
                // Exceptions go to DefaultExceptionHandler. They are rethrown only when Handle
                // returns true; every handler in this file uses the same pattern.
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }

        }

        private void Event_dgv_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateDisplayForSelectedZones();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }

        }

        /// <summary>
        /// Keeps the shared grid at its design-time position whenever it is moved to another
        /// parent. Removal from a parent, which gives a null Parent, is ignored.
        /// </summary>
        private void Event_dgv_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgv.Parent == null) return;

                // On a ucTransTabPage the stored rectangle is applied as is.
                if (dgv.Parent is ucTransTabPage)
                {
                    dgv.Bounds = m_rectDgvDesignBounds;
                }
                else
                {
                    // m_rectDgvDesignBounds is treated as tabMachine client coordinates. It is
                    // converted through screen coordinates into the new parent's client space, so
                    // the grid keeps the same on-screen position.
                    Rectangle screenBounds = tabMachine.RectangleToScreen(m_rectDgvDesignBounds);
                    Rectangle rctClient = dgv.Parent.RectangleToClient(screenBounds);
                    dgv.Bounds = rctClient;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }

        }

        /// <summary>
        /// Applies the encoder and zone type combo selections to every selected zone at once. The
        /// zones are captured before the rows are rewritten so they can be reselected afterwards.
        /// The zone-display suspension is held across the rewrite and reselection.
        /// </summary>
        private void HandleSelectionChanged()
        {
            m_suspendUpdateDisplayForSelectedZones.Suspend();
            // No encoder selection is written as encoder index -1. Event_dgv_ForeColorNeeded shows
            // such cells in red.
            EncoderIndexItem selectedEncoder = (EncoderIndexItem)cmbZoneEncoder.SelectedItem ?? new EncoderIndexItem(-1);
            ZoneType? selectedZoneType = (ZoneType?)cmbZoneType.SelectedItem;
            List<ZoneRow> selectedZones = GetSelectedZones();
            BeginDataUpdate();
            foreach (ZoneRow zoneRow in selectedZones)
            {
                zoneRow.EncoderIndex = selectedEncoder;
                // A null type selection leaves each zone's existing type unchanged, while the
                // encoder is always overwritten.
                if (selectedZoneType != null)
                {
                    zoneRow.Type = selectedZoneType.Value;
                }
            }
            m_bsZoneList.ResetBindings(false);
            EndDataUpdate();
            UpdateRowVisibilities();
            // Reselects the zones captured before the binding reset, so the user's selection
            // survives the refresh.
            RestoreSelectedZones(selectedZones);
            m_suspendUpdateDisplayForSelectedZones.Resume();

            UpdateUIForSetupState(false);
            UpdateChangedState();
        }

        private void Event_cmbZoneType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Unlike the encoder combo, a cleared type combo (SelectedIndex -1) does not push
                // anything to the zones.
                if (cmbZoneType.SelectedIndex < 0) return;
                HandleSelectionChanged();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void Event_cmbZoneEncoder_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                HandleSelectionChanged();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void Event_btnEditLock_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateEditLock();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Moves the shared grid into the page about to be shown, before the switch completes. Page
        /// indexes are 0 for machine setup, 1 for calibration and 2 for diagnostics. Nothing
        /// happens until m_formLoaded is set, and scroll updates are suspended across the
        /// reparenting.
        /// </summary>
        private void Event_tabControl_SelectedPageChanging(object sender, SelectedIndexChangingEventArgs e)
        {
            try
            {
                if (m_formLoaded)
                {
                    dgv.SuspendUpdateScroll();
                    if (e.IndexAfter == 1)
                    {
                        //Calibration tab
                        ShowDgvForCalibration(false);
                        dgv.Parent = tabCalibration;
                    }
                    else if (e.IndexAfter == 0)
                    {
                        //Machine setup
                        ShowDgvForMachineSetup();
                        dgv.Parent = tabMachine;
                    }
                    else if (e.IndexAfter == 2)
                    {
                        //Diagnostics
                        bool diagnostics = object.ReferenceEquals(ucPanelTools.GetSelectedPanel(), panelDiagnostics);
                        if (diagnostics) ShowDiagnosticsTools();
                        else ShowDebugTools();
                    }
                    UpdateRowVisibilities();
                    dgv.ResumeUpdateScroll();
                }                
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }

        }

        /// <summary>
        /// The diagnostics view needs both the grid and the mode combo on panelDiagnostics. The
        /// debug view moves only the combo and leaves the grid on its current parent.
        /// </summary>
        private void ShowDiagnosticsTools()
        {
            ShowDgvForDiagnostics();
            dgv.Parent = panelDiagnostics;
            cmbToolsMode.Parent = panelDiagnostics;
        }
        private void ShowDebugTools()
        {
            cmbToolsMode.Parent = panelDebug;
        }
        /// <summary>
        /// Switches ucPanelTools to the panel chosen in the combo. The controls themselves are
        /// reparented in Event_ucPanelTools_SelectedPanelChanged.
        /// </summary>
        private void Event_cmbToolsMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ToolsModeSelection sel = (ToolsModeSelection)cmbToolsMode.SelectedItem;
                if (sel != null)
                {
                    ucPanelTools.SelectPanel(sel.GetSelection());
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Same panel test as on the diagnostics page, so the grid and combo follow whichever tool
        /// panel is selected.
        /// </summary>
        private void Event_ucPanelTools_SelectedPanelChanged(object sender, EventArgs e)
        {
            try
            {
                bool diagnostics = object.ReferenceEquals(ucPanelTools.GetSelectedPanel(), panelDiagnostics);
                if (diagnostics) ShowDiagnosticsTools();
                else ShowDebugTools();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }


        /// <summary>
        /// Opens a name editor for the zone picked by ZoneNameValidator, which also checks the
        /// entered text. The default text uses the 1-based zone number, so ZoneIndex 2 is offered
        /// as zone 3.
        /// </summary>
        private void Event_txtZoneName_Click(object sender, EventArgs e)
        {
            try
            {
                ZoneNameValidator validation = new ZoneNameValidator(this);

                FormEditNameV2 frm;
                string sDefaultText = GetText("@Zone {0}", validation.SelectedZone.ZoneIndex+1);
                using (frm = new FormEditNameV2(sDefaultText, txtZoneName.Text.Trim(), new TextValidator(validation.ValidateZoneName)))
                {
                    // Names allow any characters, up to 100 in length, but no leading space.
                    frm._DisabledCharacters = "";
                    frm._AllowLeadingSpace = false;
                    frm._MaxLength = 100;
                    DialogResult result = frm.ShowDialog(this);
                    if (result == DialogResult.OK || result == DialogResult.Yes)
                    {
                        string txt = (frm._Text ?? "").Trim();
                        ZoneNameItem zoneName = validation.SelectedZone.Name;
                        // The trimmed text is compared with the zone's default name. A match
                        // stores null, which keeps the zone on its default name; any other text
                        // becomes a custom name.
                        zoneName.ZoneName = (txt != zoneName.DefaultName) ? txt : null;
                        txtZoneName.Text = txt;
                        // After the name changes, the current binding item is refreshed and the
                        // grid columns are resized so the new name fits.
                        m_bsZoneList.ResetCurrentItem();
                        AdjustDataGridViewColumnSizes();
                        ShowDgvForMachineSetup();
                        UpdateChangedState();
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Any mouse-down on a grid cell while the pin button is pressed ends pin mode. The button
        /// is released and hidden; Event_udZoneCount_ValueChanged can show it again.
        /// </summary>
        private void Event_dgv_PreCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (btnPinUnpin._ButtonState == PButton.ButtonState.Pressed)
                {
                    btnPinUnpin.Visible = false;
                    btnPinUnpin._ButtonState = PButton.ButtonState.NotPressed;                    
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// The pin button's pressed state decides whether the grid starts a left-click row range
        /// selection or resets it.
        /// </summary>
        private void Event_btnPinUnpin_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPinUnpin._ButtonState == PButton.ButtonState.Pressed)
                {
                    dgv.LeftClickOnly_BeginRowRangeSelect();                    
                }
                else
                {
                    dgv.LeftClickOnly_ResetRowRangeSelect();                    
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Shows zone indexes 1-based with a leading "#", so index 0 is displayed as #1. Header
        /// cells, which have negative indexes, are skipped.
        /// </summary>
        private void Event_dgv_CellTextNeeded(object sender, PTransDataGridView.CellTextRequestArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (e.Cell.ColumnIndex >= 0 && e.Cell.RowIndex >= 0)
            {
                DataGridViewColumn col = dgv.Columns[e.Cell.ColumnIndex];
                if (col.DataPropertyName == "ZoneIndex")
                {
                    Int32 result = (Int32)e.Cell.Value;
                    e.Text = GetText("@#{0}", result+1);
                }
            }
        }

        /// <summary>
        /// Same 1-based display for the correlation grid's machine part column, taken from the
        /// MPJoseIndex's Index, so Index 4 shows #5.
        /// </summary>
        private void Event_dgvCorrelation_CellTextNeeded(object sender, PTransDataGridView.CellTextRequestArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (e.Cell.ColumnIndex >= 0 && e.Cell.RowIndex >= 0)
            {
                DataGridViewColumn col = dgv.Columns[e.Cell.ColumnIndex];
                if (col.DataPropertyName == "MPIndex")
                {
                    MPJoseIndex result = (MPJoseIndex)e.Cell.Value;
                    e.Text = GetText("@#{0}", result.Index + 1);
                }
            }
        }


        /// <summary>
        /// Encoder index -1 marks a zone with no encoder assigned, for example after
        /// HandleSelectionChanged ran with no encoder selected. Such cells are drawn in red.
        /// </summary>
        void Event_dgv_ForeColorNeeded(object sender, PTransDataGridView.CellColorRequestArgs e)
        {
            if (e.Cell.ColumnIndex >= 0 && e.Cell.RowIndex >= 0)
            {
                EncoderIndexItem encoder = e.Cell.Value as EncoderIndexItem;
                if (encoder != null)
                {
                    if (encoder.EncoderIndex == -1)
                    {
                        e.Color_ = Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after each data binding. It centers the encoder and part detect columns and records
        /// the column positions of the two measured values. Event_btnCalibrate_ButtonPressedChanged
        /// uses those positions to show or hide the measured columns.
        /// </summary>
        void Event_dgv_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.ValueType == typeof(EncoderIndexItem))
                {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                if (col.ValueType == typeof(PartDetectIndexItem))
                {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                if (col.DataPropertyName == "MeasuredLength")
                {
                    m_colZoneMeasuredLength = col.Index;
                }
                if (col.DataPropertyName == "MeasuredPartWidth")
                {
                    m_colZoneMeasuredPartWidth = col.Index;
                }
            }
        }

        /// <summary>
        /// Opens a keypad for a validated numeric field and writes the accepted value back as
        /// formatted text. It returns true only for OK or Yes, so callers can tell whether to
        /// update the changed state.
        /// </summary>
        private static bool OpenKepadPopup(ucValidatedNumberEntry txt, string sCaption)
        {
            bool success = false;
            using (KeypadPopup m_frmKeypadPopup = new KeypadPopup())
            {
                m_frmKeypadPopup._Title = sCaption;
                // A field whose last validation failed starts the keypad at 1 instead of its
                // invalid value.
                decimal value = (txt._LastValidationResult.IsError()) ? 1 : txt._InputValue;
                m_frmKeypadPopup.SetLimitsAndCurrent(txt._Min, txt._Max, value, txt._NumberStyle);
                Rectangle controlLocation = txt.RectangleToScreen(new Rectangle(Point.Empty, txt.Size));
                // The keypad is placed on screen docked to the left of the field's screen
                // rectangle. It is positioned manually instead of by its default start position.
                Rectangle locationForPopup = LayoutHelper.FindPlacementOnScreen(controlLocation, m_frmKeypadPopup.Size, ControlDocking.Left);
                m_frmKeypadPopup.Location = locationForPopup.Location;
                m_frmKeypadPopup.StartPosition = FormStartPosition.Manual;
                DialogResult result = m_frmKeypadPopup.ShowDialog(txt);
                if (result == DialogResult.OK || result == DialogResult.Yes)
                {
                    txt._InputText = Number.Format(m_frmKeypadPopup.GetValueAsDouble());
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Shared by the part width click and the enter/lost-focus handler. For now it only
        /// refreshes the changed state.
        /// </summary>
        private void UpdatePartWidthInput()
        {
            UpdateChangedState();
        }

        /// <summary>
        /// Unlike OpenKepadPopup, this keypad falls back to 0 on a validation error, uses a small
        /// border and keeps its default position. The value is written back through GetValueAsInt,
        /// so the part width is stored as a whole number.
        /// </summary>
        private void Event_txtInputPartWidthMM_Click(object sender, EventArgs e)
        {
            using (KeypadPopup m_frmKeypadPopup = new KeypadPopup())
            {
                m_frmKeypadPopup._Title = lblCaptPartWidth_mm.Text;
                m_frmKeypadPopup._SmallBorder = true;
                ucValidatedNumberEntry txt = txtInputPartWidthMM;
                decimal value = (txtInputPartWidthMM._LastValidationResult.IsError()) ? 0 : txtInputPartWidthMM._InputValue;
                m_frmKeypadPopup.SetLimitsAndCurrent(txt._Min, txt._Max, value, txt._NumberStyle);
    
                DialogResult result = m_frmKeypadPopup.ShowDialog(this);
                if (result == DialogResult.OK || result == DialogResult.Yes)
                {
                    txt._InputText = Number.Format(m_frmKeypadPopup.GetValueAsInt());
                    UpdatePartWidthInput();
                }
            }
        }

        private void Event_txtInputPartWidthMM_EnterPressedOrLostFocus(object sender, System.EventArgs e)
        {
            UpdatePartWidthInput();
        }

        private void Event_txtInputPartWidthMultipler_EnterPressedOrLostFocus(object sender, System.EventArgs e)
        {
            try
            {
                UpdateChangedState();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void Event_txtInputPartWidthMultipler_Click(object sender, EventArgs e)
        {
            try
            {
                if (OpenKepadPopup(txtInputPartWidthMultipler, lblCaptPartWidthMultiplier.Text))
                {
                    UpdateChangedState();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void Event_txtInputEntranceDelay_EnterPressedOrLostFocus(object sender, System.EventArgs e)
        {
            try
            {
                UpdateChangedState();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void Event_txtInputEntranceDelay_Click(object sender, EventArgs e)
        {
            try
            {
                if (OpenKepadPopup(txtInputEntranceDelay, lblCaptEntranceDelay.Text))
                {
                    UpdateChangedState();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Only the first selected zone is edited, even when several are selected. Nothing happens
        /// unless AllowEdit is true.
        /// </summary>
        private void Event_btnEditZone_Click(object sender, EventArgs e)
        {
            try
            {
                if (!AllowEdit) return;

                List<ZoneRow> selectedZones = GetSelectedZones();
                if (selectedZones.Count > 0)
                {
                    FormMultiZonePT_EditZone.Settings settings = new FormMultiZonePT_EditZone.Settings();
                    settings.ZoneIndex = selectedZones[0].ZoneIndex;
                    settings.ZoneLength = selectedZones[0].Length;
                    settings.ZoneResetLength = selectedZones[0].ResetLength;
                    settings.PartWidth = selectedZones[0].PartWidth;
                    // The zone index and name are only shown in the dialog; they are not copied
                    // back from the edited settings.
                    settings.ZoneName = selectedZones[0].Name.ToString();                    
                    settings.PartPresentDisable = selectedZones[0].PartPresentDisable;
                    using (FormMultiZonePT_EditZone frm = new FormMultiZonePT_EditZone(settings))
                    {

                        DialogResult result = frm.ShowDialog(this);
                        // Only DialogResult.OK is accepted here, whereas the keypads also accept
                        // Yes.
                        if (result == DialogResult.OK)
                        {
                            FormMultiZonePT_EditZone.Settings s = frm.EditedSettings;
                            selectedZones[0].Length = s.ZoneLength;
                            selectedZones[0].ResetLength = s.ZoneResetLength;
                            selectedZones[0].PartWidth = s.PartWidth;
                            selectedZones[0].PartPresentDisable = s.PartPresentDisable;
                            // Only the current binding item is refreshed, since only the first
                            // selected zone changed.
                            m_bsZoneList.ResetCurrentItem();
                            UpdateChangedState();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }
        #endregion

        /// <summary>
        /// Fills the visible zones with fixed test values. The zone count is capped at the list
        /// size. Lengths and reset lengths are indexed by zone position, while widths are indexed
        /// by each zone's encoder index. For example, zone 0 gets length 2000 and reset length
        /// 2100, and a zone on encoder 1 gets width 120. Each table holds eight entries.
        /// </summary>
        private void Event_btnSetTestData_Click(object sender, EventArgs e)
        {
            BeginDataUpdate();
            int zones = (int)udZoneCount.Value;
            if (zones > m_zoneList.Count) zones = m_zoneList.Count;

            int[] widths = new int[] { 31, 120, 77, 20, 57, 100, 111, 888 };
            int[] zoneLengths = new int[] { 2000, 5010, 430, 3620, 889, 6001, 777, 2000 };
            int[] zoneResetLengths = new int[] { 2100, 5050, 450, 4210, 998, 6032, 910, 2111 };
            for (int i = 0; i < zones; i++)
            {
                ZoneRow zone = m_zoneList[i];
                zone.Length = zoneLengths[i];
                zone.ResetLength = zoneResetLengths[i];
                zone.PartWidth = widths[(int)zone.EncoderIndex];
            }
            m_bsZoneList.ResetBindings(false);            
            EndDataUpdate();
            UpdateRowVisibilities();            
        }

        /// <summary>
        /// Called by m_pollingTimer. While calibrating, it copies measured zone values into the
        /// rows. Once every zone has a nonzero measured length, it enables btnApplyCalibration and
        /// releases btnCalibrate.
        /// </summary>
        private void Event_Poll_Once(object sender, EventArgs e)
        {
            if (m_simulator.IsSimulating)
            {
                // In simulation, the simulator is stepped by 10 and its values refreshed.
                // Completion is judged over visible grid rows only.
                m_simulator.Advance(10);
                m_simulator.UpdateValues();
                if (btnCalibrate._IsPressed)
                {
                    bool complete = true;
                    foreach (DataGridViewRow row in dgv.Rows)
                    {
                        if (row.Visible)
                        {
                            ZoneRow zRow = (ZoneRow)row.DataBoundItem;
                            if (zRow.MeasuredLength == 0)
                            {
                                complete = false;
                                break;
                            }
                        }
                    }
                    if (complete)
                    {
                        btnApplyCalibration.Enabled = true;
                        btnCalibrate._IsPressed = false;
                    }
                }
            }
            else
            {
                if (btnCalibrate._IsPressed)
                {
                    // With real hardware, one multi-zone status is read from the part tracker. For
                    // each configured zone, the correlation inputs for every machine part and the
                    // measured length and width are copied into its row.
                    int numberOfMachineParts = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfMachineParts;
                    ZonesStatus msg;
                    PartTrackerCommands.Instance().GetMultiZoneStatus(out msg);
                    int zonesCount = (int)udZoneCount.Value;
                    bool complete = true;
                    // Binding is suspended while rows are rewritten, and each row is refreshed by
                    // position with ResetItem.
                    m_bsZoneList.SuspendBinding();
                    for (int z = 0; z < zonesCount; z++)
                    {
                        ZoneStatusElement zoneMsg = msg.GetZone(z);
                        ZoneRow row = m_zoneList[z];
                        for (int cw = 0; cw < numberOfMachineParts; cw++)
                        {
                            row.SetCorrelationValue(cw, zoneMsg.GetZoneCorrelationInput(cw));
                        }
                        row.MeasuredLength = (int)zoneMsg.MeasuredLength;
                        row.MeasuredPartWidth = zoneMsg.MeasuredPartWidth;
                        if (zoneMsg.MeasuredLength == 0) complete = false;
                        m_bsZoneList.ResetItem(z);
                    }
                    if (complete)
                    {
                        btnApplyCalibration.Enabled = true;
                        btnCalibrate._IsPressed = false;
                        // m_calibrationRanNow is set only when a real calibration completes, never
                        // in simulation.
                        m_calibrationRanNow = true;
                    }
                    m_bsZoneList.ResumeBinding();
                }
            }
        }

        /// <summary>
        /// Converts polls per second to a timer interval in whole milliseconds. For example, 4
        /// gives 250 and 3 gives 333. Zero disables the timer and leaves the previous interval in
        /// place.
        /// </summary>
        private void Event_ucPollsPerSecond_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int pollsPerSecond = (int)ucPollsPerSecond.Value;
                if (pollsPerSecond != 0)
                {
                    m_pollingTimer.Interval_ms = (int)(1000.0 / pollsPerSecond);
                }
                m_pollingTimer.Enabled = pollsPerSecond != 0;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Sends the part tracker a runtime config built from the current UI, with calibration on
        /// or off to match the button. The stored configuration is not edited: the UI is applied to
        /// the object returned by Copy().
        /// </summary>
        private void Event_btnCalibrate_ButtonPressedChanged(object sender, ButtonPressedChangedEventArgs e)
        {
            try
            {

                #region Copy ?
                LaneConfigurationLib.MultiZonePartTrackingConfiguration cfg = LaneConfigurationLib.LaneConfiguration.Instance().MultiZonePartTracking.Copy();
                ApplyUIToConfig(cfg);
                Misc.Text.Message.Recorder converMessages = new Recorder();
                ZonesConfig config = Lane_GUI_MultiZonePartTracking.Instance().ToRTConfig(cfg, _PartProgramSettings, converMessages);
                // Conversion messages are always logged. If any of them is an error, the
                // correlation alarm is raised, but the config is still sent.
                converMessages.writeToLog();
                if (converMessages.getErrorMessageAdded())
                {
                    Lane_GUI_Alarms.Instance().RaiseLaneAlarms(LaneAlarmTypes.CORRELATION_SYSTEM_IS_NOT_OPERATIONAL);
                }
                if (btnCalibrate._IsPressed)
                {
                    // Counters are cleared before a calibration starts, so measurements from an
                    // earlier run are not reused.
                    ClearCounters();
                }
                config._EnableCalibration = btnCalibrate._IsPressed;
                PartTrackerCommands.Instance().SetMultiZoneConfig(ref config);
                // The measured columns stay visible while calibrating, and also afterwards while
                // results are waiting to be applied. The column indexes come from
                // Event_dgv_DataBindingComplete.
                dgv.Columns[m_colZoneMeasuredLength].Visible = (btnCalibrate._IsPressed || btnApplyCalibration.Enabled);
                dgv.Columns[m_colZoneMeasuredPartWidth].Visible = (btnCalibrate._IsPressed || btnApplyCalibration.Enabled);

                if (btnCalibrate._IsPressed)
                {
                    // Starting a calibration disables Apply until Event_Poll_Once sees a complete
                    // measurement. In simulation it also starts a single part through the
                    // simulator.
                    btnApplyCalibration.Enabled = false;
                    if (m_simulator.IsSimulating)
                    {
                        m_simulator.StartSinglePart();
                    }
                }
                // Polling follows the calibrate button, overriding the enabled state set by the
                // polls-per-second control.
                m_pollingTimer.Enabled = btnCalibrate._IsPressed;
                #endregion
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Turns the measurements of every grid row, hidden ones included, into zone settings and
        /// then saves them. The reset length is the measured length times 1.05, truncated: 2003
        /// gives 2103. PartPresentDisable is the part width times 1.03, rounded up: 120 gives 124.
        /// </summary>
        private void Event_btnApplyCalibration_Click(object sender, EventArgs e)
        {
            try
            {
                BeginDataUpdate();
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    ZoneRow zRow = (ZoneRow)row.DataBoundItem;
                    zRow.Length = zRow.MeasuredLength;
                    zRow.ResetLength = (int)(zRow.MeasuredLength * 1.05);
                    zRow.PartWidth = zRow.MeasuredPartWidth;
                    zRow.PartPresentDisable = (int)Math.Ceiling(zRow.PartWidth * 1.03);
                    // The zone index is used as the row's position in the binding source.
                    m_bsZoneList.ResetItem(zRow.ZoneIndex);
                }
                EndDataUpdate();
                SaveChanges();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Shows or hides the correlation sequence window through m_correlationSequenceManager. The
        /// window is given a correlation count and name for each machine part, the sensor names,
        /// the simulation flag and the generic shared structure.
        /// </summary>
        private void ShowCorrelationSequence(bool show)
        {
            if (show)
            {
                LaneConfiguration cfg = LaneConfiguration.Instance();

                int[] correlationCounts = new int[cfg.NumberOfMachineParts];
                string[] partNames = new string[cfg.NumberOfMachineParts];
                // The arrays are sized and filled up to the configured machine part count.
                for (MPNormalIndex npIndex = MPNormalIndex.FirstIndex; (int)npIndex < correlationCounts.Length; npIndex++)
                {
                    // Correlation counts are looked up by the part's JoseIndex, while names use
                    // the normal index. Both are stored at the normal index position.
                    correlationCounts[(int)npIndex] = cfg.GetCorrelationCount(npIndex.JoseIndex);
                    partNames[(int)npIndex] = cfg.GetMachinePartName(npIndex);
                }

                string[] sensorCount = new string[cfg.NumberOfSensors];
                for (int i = 0; i < sensorCount.Length; i++)
                {
                    sensorCount[i] = cfg.SensorConfiguration[i].Name;
                }

                FormCorrelationSequence.Settings settings =
                    new FormCorrelationSequence.Settings(true, m_simulator.IsSimulating,
                                                         ISpecSharedMemory_GUI.SharedLaneObjects.GENERIC_SHARED_STRUCTURE,
                                                         correlationCounts, partNames, sensorCount);

                m_correlationSequenceManager.Show(settings, this);
            }
            else
            {
                m_correlationSequenceManager.Hide();
            }
        }

        private void Event_btnDumpPT_Click(object sender, EventArgs e)
        {
            try
            {
                // Debug logging is switched on before the forced trace, so the dump appears in the
                // log. The diagnostics dump below does the same.
                chkEnableDebugLog.Checked = true;
                TraceLine_Forced("Dump PT Contents");
                ShowPartTrackerContents();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void Event_btnDumpDiagnostics_Click(object sender, EventArgs e)
        {
            try
            {
                chkEnableDebugLog.Checked = true;
                TraceLine_Forced("Dump Diagnostics");
                ShowDiagnosticsContents();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void Event_btnGetDiagnosticsData_Click(object sender, EventArgs e)
        {
            try
            {
                // Redisplay of data times is held off while diagnostics are read from the part
                // tracker, then resumed.
                m_suspendReDisplayDataTimes.Suspend();
                ReadDiagnosticsFromPartTracker(false);
                m_suspendReDisplayDataTimes.Resume();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void Event_btnClearDebugLog_Click(object sender, EventArgs e)
        {
            // Only the on-screen debug log text is cleared.
            txtDebugLog.Clear();
        }

        private void Event_btnShowHideCorrSequence_ButtonPressedChanged(object sender, ButtonPressedChangedEventArgs e)
        {
            try
            {
                // The display-state handler is detached during Show or Hide. This way a state
                // change raised by the manager cannot write back into this button while its own
                // change is being handled.
                m_correlationSequenceManager.DisplayStateChanged -= Event_CorrelationSequence_DisplayStateChanged;
                ShowCorrelationSequence(btnShowHideCorrSequence._IsPressed);
                m_correlationSequenceManager.DisplayStateChanged += Event_CorrelationSequence_DisplayStateChanged;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }

        }

        /// <summary>
        /// Keeps the show/hide button in step when the correlation window is shown or hidden some
        /// other way. The button counts as pressed only in the Shown state.
        /// </summary>
        private void Event_CorrelationSequence_DisplayStateChanged(object sender, EventArgs e)
        {
            try
            {
                btnShowHideCorrSequence._IsPressed = m_correlationSequenceManager._DisplayState ==
                                                     FormCorrelationSequence.Manager.DisplayState.Shown;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }
    }
}
