/*
 * Event handlers and helpers for a defect database viewer form: search-result paging and painting,
 * opening record details, machine-part filter editing, and saving or restoring dialog settings.
 * Opening an inspection record's details needs sensor data from a defect data file that may still
 * be opening or loading. When that data is not ready, a background watcher thread waits on wait
 * handles and reports progress through a non-modal status dialog on the UI thread. Machine-part
 * filters are kept per row in parallel arrays (combo boxes, labels, previous filter info), indexed
 * by the machine-part index stored in each control's tag. Most handlers pass exceptions to
 * DefaultExceptionHandler and rethrow only when it returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Selmerix.Localization;
using DefectDB;
using DefectDBReports;
using Misc.Collections;
using Misc.Text;
using Misc.GUI;
using Misc.Exceptions;
using Misc.Math;
using PopupDialogLib;

namespace DefectDB
{
    public partial class FormDefectDBViewer : PShadowForm
    {
        /// <summary>
        /// Shows the search-result buttons only while the search results tab is selected, and hides
        /// the timing label on every tab change. On that tab it also refreshes Details (from the
        /// current selection), Export (only after a search has run) and the no-data label (only
        /// when the grid is empty).
        /// </summary>
        private void Event_tabControl_SelectedPageChanged(object sender, Misc.Collections.SelectedIndexChangedEventArgs e)
        {
            try
            {
                bool isSearchResultsTabVisible = (tabControl.SelectedTab == tabSearchResults);
                tlSearchResultsButtons.Visible = isSearchResultsTabVisible;
                lblTiming.Visible = false;
                if (isSearchResultsTabVisible)
                {
                    btnDetails.Enabled = CanEnableDetailsButton();
                    btnExport.Enabled = (_DBSearch._LastSearchFilter != null);
                    lblNoData.Visible = (dgv.RowCount == 0);
                }
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }

        }

        /// <summary>
        /// Keeps the Details button in step with the grid selection.
        /// </summary>
        private void Event_dgv_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                btnDetails.Enabled = CanEnableDetailsButton();
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }
        /// <summary>
        /// Records the watcher state and replaces the status dialog to match it; it can be called
        /// from the watcher thread or the UI thread.
        /// </summary>
        private void DataReadyWatcher_ChangeState(DataReadyWatcherState newState)
        {
            // Calls from the watcher thread are re-posted to the UI thread without blocking, so
            // every dialog and field change below runs on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<DataReadyWatcherState>(DataReadyWatcher_ChangeState), newState);
                return;
            }

            m_dataReadyWatcherState = newState;

            // Any dialog from the previous state is closed first, so for Exited or NotStarted the
            // old dialog goes away and no new one is shown.
            if (m_formDataReadyDialog != null)
            {
                m_formDataReadyDialog.Close();
                m_formDataReadyDialog.Dispose();
            }
            // Only Waiting and DataReady lead to a new dialog: Waiting shows a not-ready message,
            // and DataReady shows a ready message the user can act on.
            if (m_dataReadyWatcherState == DataReadyWatcherState.Waiting || m_dataReadyWatcherState == DataReadyWatcherState.DataReady)
            {
                MsgF msgText = null;
                bool isDialogReady = true;

                switch (m_dataReadyWatcherState)
                {
                    case DataReadyWatcherState.Waiting:
                        msgText = Msg.F_Caps("`Waiting for Data...");
                        isDialogReady = false;
                        break;
                    case DataReadyWatcherState.DataReady:
                        msgText = Msg.F_Caps("`Data is Ready");
                        isDialogReady = true;
                        break;
                    case DataReadyWatcherState.Exited:
                        if (m_formDataReadyDialog != null)
                        {
                            m_formDataReadyDialog.Close();
                            m_formDataReadyDialog.Dispose();
                            m_formDataReadyDialog = null;
                        }
                        break;
                    case DataReadyWatcherState.NotStarted:
                        break;
                }

                if (msgText != null)
                    m_formDataReadyDialog = FormStatusMessage.ShowNonModal(msgText, isDialogReady, this, ContentAlignment.TopLeft);
            }
        }

        /// <summary>
        /// Runs on its own thread, started by DisplayRecordDetails with the record whose sensor
        /// data was unavailable. It works in two phases: first it waits for the defect data file to
        /// finish opening, then it waits for the reader to finish selecting the record's item.
        /// After that it switches the status dialog to DataReady and re-enables Details. m_whExit
        /// ends it at any point.
        /// </summary>
        private void DataReadyWatcher(object oSelectedRecord)
        {
            FailedInspectionRecord selectedRecord = (FailedInspectionRecord)oSelectedRecord;

            try
            {
                // A manual-reset event stays signalled until Reset, so a signal that arrives
                // before WaitAny is not lost.
                EventWaitHandle whDeltasReady = new EventWaitHandle(false, EventResetMode.ManualReset);
                bool registerOpening = true;

                // Shows the waiting dialog right away, before any notification is registered.
                DataReadyWatcher_ChangeState(DataReadyWatcherState.Waiting);

                _DBContent._DefectDataFileOpener.RegisterNotify(whDeltasReady);

                // A zero-timeout wait tests the handle without blocking. If it is already set, the
                // file is open, so the watcher skips straight to the select phase: it unregisters
                // from the opener, resets the handle and asks the reader to select the item,
                // signalling the same handle when done.
                if (whDeltasReady.WaitOne(0))
                {
                    registerOpening = false;
                    DefectDataFileReader reader = _DBContent._DefectDataFileOpener.GetReader();
                    _DBContent._DefectDataFileOpener.UnregisterNotify(whDeltasReady);
                    whDeltasReady.Reset();
                    {
                        SensorData.Status status = reader.SelectItem(selectedRecord.FilePos, 300, whDeltasReady);
                    }
                }

                // registerOpening tells the loop which phase it is in. abandonEvent is set only on
                // exit, when the handle is left open instead of closed.
                bool stop = false;
                bool abandonEvent = false;
                while (!stop)
                {
                    // Re-registers every pass for the current phase: with the opener while the
                    // file opens, or with the reader's select notification afterwards.
                    if (registerOpening)
                        _DBContent._DefectDataFileOpener.RegisterNotify(whDeltasReady);
                    else
                        _DBContent._DefectDataFileOpener.GetReader().RegisterSelectItemNotify(whDeltasReady);
                    // Assigns 0, 1 and 2 to exit, redisplay and data-ready, and i ends at 3, the
                    // array length. WaitAny returns the lowest index among signalled handles, so
                    // exit wins when several are set at once.
                    int i = 0;
                    int iEvtExit = i++;
                    int iEvtRedisplayDialog = i++;
                    int iEvtDataReady = i++;
                    EventWaitHandle[] whExitOrDataReady = new EventWaitHandle[i];
                    whExitOrDataReady[iEvtExit] = m_whExit;
                    whExitOrDataReady[iEvtRedisplayDialog] = m_whRedisplayDialog;
                    whExitOrDataReady[iEvtDataReady] = whDeltasReady;
                    int ndx = EventWaitHandle.WaitAny(whExitOrDataReady);
                    if (ndx == iEvtExit)
                    {
                        stop = true;
                        abandonEvent = true;
                        TraceLine("Shut down DataReadyWatcher thread.");
                    }
                    else if (ndx == iEvtRedisplayDialog)
                    {
                        // Re-applies the current state, which closes the status dialog and shows
                        // it again. DisplayRecordDetails triggers this when the user asks for
                        // details while this thread is still waiting.
                        DataReadyWatcher_ChangeState(m_dataReadyWatcherState);
                    }
                    else if (ndx == iEvtDataReady)
                    {
                        DefectDataFileReader reader = _DBContent._DefectDataFileOpener.GetReader();
                        // End of the open phase: it switches to item selection with the same
                        // handle and loops to wait again.
                        if (registerOpening)
                        {
                            _DBContent._DefectDataFileOpener.UnregisterNotify(whDeltasReady);
                            whDeltasReady.Reset();
                            reader.SelectItem(selectedRecord.FilePos, 300, whDeltasReady);
                            registerOpening = false;
                        }
                        else
                        {
                            // End of the select phase: it unregisters, shows the ready dialog and
                            // stops the loop.
                            reader.UnregisterSelectItemNotify(whDeltasReady);
                            DataReadyWatcher_ChangeState(DataReadyWatcherState.DataReady);
                            stop = true;
                            // Invoke blocks until the UI thread has updated the Details button, so
                            // the thread ends only after the button reflects the loaded data.
                            Invoke(new Func<object>(() =>
                            {
                                btnDetails.Enabled = CanEnableDetailsButton();
                                return null;
                            }));
                        }
                    }
                }

                if (!abandonEvent)
                    whDeltasReady.Close();
            }
            catch (ThreadAbortException)
            {
                TraceLine("DataReadyWatcher thread ABORTED!");
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        /// <summary>
        /// Opens the details dialog that fits the record type. For inspection records, the sensor
        /// data must be loaded first. If it is not, a watcher thread is started or woken and the
        /// user is told to retry. Spill records need no sensor data, and any other type is logged
        /// and reported as an error.
        /// </summary>
        private void DisplayRecordDetails(DefectDBRecord record)
        {
            if (record.RecordType == (int)DefectDBSchema.RecordType.Inspection)
            {
                // The grid's bound record carries only a RowID, so the full failed-inspection
                // record is read from the accumulated results.
                FailedInspectionRecord selectedRecord = _DBContent._FailedInspectionReader.ReadSingleRecord(_DBContent._AccumulatedReadResults, record.RowID);

                bool dataUnavailable = false;
                if (_DBContent._DefectDataFileOpener.IsOpenComplete)
                {
                    DefectDataFileReader fileReader = _DBContent._DefectDataFileOpener.GetReader();
                    // A null wait handle asks for the item without a notification. Unavailable
                    // means it is not loaded yet, and any other status opens the dialog.
                    SensorData.Status status = fileReader.SelectItem(selectedRecord.FilePos, 300, null);
                    if (status == SensorData.Status.Unavailable)
                        dataUnavailable = true;
                    else
                    {
                        // A lingering "Data is Ready" dialog is closed through the Exited state
                        // before the details dialog opens.
                        if (m_dataReadyWatcherState == DataReadyWatcherState.DataReady)
                            DataReadyWatcher_ChangeState(DataReadyWatcherState.Exited);

                        using (FormDBRecordItemDetails detailsDialog = new FormDBRecordItemDetails(_DBContent._AccumulatedReadResults._NameTable, selectedRecord, _DBContent._AccumulatedReadResults, _DBContent._DefectDataFileOpener.GetReader(), m_isSupport))
                            detailsDialog.ShowDialog(this);
                    }
                }
                else
                    dataUnavailable = true;

                if (dataUnavailable)
                {
                    btnDetails.Enabled = false;
                    // Join(0) returns at once. True means the previous watcher has ended and can
                    // be replaced. False means it is still running, so it is only told to show its
                    // dialog again and keeps the record it was started with.
                    if (m_threadDataReadyWatcher != null)
                    {
                        if (m_threadDataReadyWatcher.Join(0))
                            m_threadDataReadyWatcher = null;
                        else
                            m_whRedisplayDialog.Set();
                    }
                    if (m_threadDataReadyWatcher == null)
                    {
                        // A new watcher gets the record whose data was missing. It runs until the
                        // data is ready or m_whExit is set.
                        m_threadDataReadyWatcher = new Thread(new ParameterizedThreadStart(DataReadyWatcher));
                        m_threadDataReadyWatcher.Name = "FormDefectDBViewer::DataReadyWatcher";
                        m_threadDataReadyWatcher.Start(selectedRecord);
                    }

                    // Builds the busy message: two sentences with a blank line between them.
                    RecursiveMsgList msgList = new RecursiveMsgList();
                    msgList.Add(Msg.S("`The defect details can currently not be accessed."));
                    msgList.Add(SpacingMsg.NewLine);
                    msgList.Add(SpacingMsg.NewLine);
                    msgList.Add(Msg.S("`Try again later, as indicated by the wait dialog."));
                    PMessageBox.Show(msgList, Msg.F_Caps("`Busy"), MessageBoxIcon.Exclamation);
                }

            }
            else if (record.RecordType == (int)DefectDBSchema.RecordType.SpillInfo)
            {
                DefectDBSpillRecord spillRecord = new DefectDBSpillRecord(record, _DBContent._AccumulatedReadResults);
                using (FormDBSpillRecordDetails detailsDialog = new FormDBSpillRecordDetails(spillRecord, _DBContent._AccumulatedReadResults, m_isSupport))
                    detailsDialog.ShowDialog(this);
            }
            else
            {
                // Any record type other than Inspection or SpillInfo reaches here. It is logged
                // with its numeric value and shown as an error instead of throwing.
                Logging.Log.writeIntErr(Msg.L("@Unexpected record type ({0}) in DisplayRecordDetails", record.RecordType));
                PMessageBox.Show(Msg.S("`The item cannot be displayed."), Msg.F("`Unknown Record Type"), MessageBoxIcon.Error);
            }
        }
        private void Event_btnDetails_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected row is used, and nothing happens when no row is
                // selected.
                if (dgv.SelectedRows.Count > 0)
                {
                    DefectDBRecord record = (DefectDBRecord)dgv.SelectedRows[0].DataBoundItem;
                    DisplayRecordDetails(record);
                }
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        /// <summary>
        /// Custom painting for spill rows only. They are drawn in red, and their time stamp and
        /// part program cells are painted by the grid as usual. Every other cell gets its
        /// background and borders but not its normal text. The sensor cell shows the fixed spill
        /// text, and the inspection cell shows the spilled part count. Grid row indices are assumed
        /// to match positions in the search result list.
        /// </summary>
        private void Event_dgv_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                List<DefectDBRecord> records = _DBSearch._SearchResults._Records;
                // Header rows have index -1 and are skipped, as is any row beyond the result list.
                if (e.RowIndex >= 0 && e.RowIndex < records.Count)
                {
                    DefectDBRecord record = records[e.RowIndex];
                    if (record.RecordType == (int)DefectDBSchema.RecordType.SpillInfo)
                    {
                        e.CellStyle.ForeColor = Color.Red;

                        bool paintCellText = (e.ColumnIndex == m_columnIndexTimeStamp || e.ColumnIndex == m_columnIndexPartProgramName);
                        if (!paintCellText)
                        {
                            // Removes ContentForeground from the requested parts, so the grid
                            // draws everything except the bound text, which is replaced below.
                            DataGridViewPaintParts paintParts = e.PaintParts & ~(DataGridViewPaintParts.ContentForeground);
                            if (paintParts != DataGridViewPaintParts.None)
                                e.Paint(e.ClipBounds, paintParts);

                            if (e.ColumnIndex == m_columnIndexSensorName && (e.PaintParts & DataGridViewPaintParts.ContentForeground) == DataGridViewPaintParts.ContentForeground)
                            {
                                // Shrinks the cell bounds by the style padding. For example, a
                                // 100x24 cell with padding 2 on each side gives a 96x20 text area
                                // starting 2 pixels in.
                                RectangleF textRect = e.CellBounds;
                                textRect.X += e.CellStyle.Padding.Left;
                                textRect.Y += e.CellStyle.Padding.Top;
                                textRect.Width -= e.CellStyle.Padding.Left + e.CellStyle.Padding.Right;
                                textRect.Height -= e.CellStyle.Padding.Top + e.CellStyle.Padding.Bottom;

                                // The spill text is measured once and cached, since it and the
                                // font do not change between cells.
                                if (m_szSpillText.IsEmpty)
                                    m_szSpillText = e.Graphics.MeasureString(m_sSpillText, e.CellStyle.Font);
                                // Centres the text vertically: with a 20-pixel area and 14-pixel
                                // text, Y moves down by 3.
                                textRect.Y += (textRect.Height - m_szSpillText.Height) / 2;

                                e.Graphics.DrawString(m_sSpillText, e.CellStyle.Font, Brushes.Red, textRect);
                            }
                            if (e.ColumnIndex == m_columnIndexInspectionName && (e.PaintParts & DataGridViewPaintParts.ContentForeground) == DataGridViewPaintParts.ContentForeground)
                            {
                                // For spill rows, the InspectionID field holds the number of
                                // spilled parts. The text is the label, two spaces, then the
                                // formatted number.
                                int partCount = record.InspectionID;
                                string text = GetText("@Spilled Parts:") + TextHelper.Spaces(2) + Number.Format(partCount);

                                RectangleF textRect = e.CellBounds;
                                textRect.X += e.CellStyle.Padding.Left;
                                textRect.Y += e.CellStyle.Padding.Top;
                                textRect.Width -= e.CellStyle.Padding.Left + e.CellStyle.Padding.Right;
                                textRect.Height -= e.CellStyle.Padding.Top + e.CellStyle.Padding.Bottom;

                                SizeF szText = e.Graphics.MeasureString(text, e.CellStyle.Font);
                                textRect.Y += (textRect.Height - szText.Height) / 2;
                                e.Graphics.DrawString(text, e.CellStyle.Font, Brushes.Red, textRect);
                            }
                            // Handled stops the grid from painting the cell again over the custom
                            // drawing. It is set only for the columns drawn here.
                            e.Handled = true;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }
        private void Event_sbverticaL_dgv_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Scrollbar values outside the row range are ignored, so
                // FirstDisplayedScrollingRowIndex is never set to a missing row.
                if (sbverticaL_dgv.Value >= 0 && sbverticaL_dgv.Value < dgv.RowCount)
                {
                    dgv.FirstDisplayedScrollingRowIndex = sbverticaL_dgv.Value;
                    dgv.Refresh();
                }
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        private void Event_sbhorizontal_dgv_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The horizontal position is passed through as the scrollbar's ValueAlpha.
                dgv.SetHScroll(sbhorizontal_dgv.ValueAlpha);
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        /// <summary>
        /// Builds the row hint shown by the scroll and zoom bars. It returns null for an
        /// out-of-range row, an empty string for an empty TimeStamp cell, and otherwise the
        /// formatted time. The cell is expected to hold a DateTime.
        /// </summary>
        private string GetDGVRowPreviewText(int r)
        {
            if (r < 0 || r >= dgv.RowCount)
                return null;

            object cellValue = dgv.Rows[r].Cells["TimeStamp"].Value;
            if (cellValue != null)
            {
                DateTime time = (DateTime)cellValue;
                return TimeAndDate.Format(time);
            }
            else
                return "";
        }

        private void Event_sbverticalDGV_RequestRangeLabelText(object sender, PTransScrollbarBase.RequestRangeLabelTextEventArgs e)
        {
            try
            {
                e.Text = GetDGVRowPreviewText(e.Value);
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        private void Event_scaleBarDataZoom_RequestRangeLabelText(object sender, PTransScrollbarBase.RequestRangeLabelTextEventArgs e)
        {
            try
            {
                e.Text = GetDGVRowPreviewText(e.Value);
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        /// <summary>
        /// The per-machine-part filter table is shown only while machine-part filtering is checked.
        /// </summary>
        private void Event_chkMPFilterSearch_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                tlMPSearchFilter.Visible = chkMPFilterSearch.Checked;
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }

        }
        /// <summary>
        /// Handles a machine-part filter combo, whose tag gives its row. EditFilter opens the
        /// subset editor. A non-empty result becomes UseFilter and is stored, while a cancelled
        /// edit or an empty result falls back to the previous filter. The UseFilter entry is kept
        /// at index 1 only while a filter exists. The row's label shows the filter text only in the
        /// UseFilter state.
        /// </summary>
        private void Event_cmbMPFilterSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PTransComboBox cmb = (PTransComboBox)sender;
                MPFilterTag tag = (MPFilterTag)cmb.Tag;
                MPFilterSelection selectedOption = (MPFilterSelection)cmb.SelectedItem;
                if (selectedOption == MPFilterSelection.EditFilter)
                {
                    cmb.HideDropDown();
                    MPFilterInfo newInfo = EditMPFilter(tag.MPIndex, m_prevMPFilterInfo[tag.MPIndex]);
                    // EditMPFilter returns null on cancel, so the previous filter is formatted and
                    // kept.
                    if (newInfo == null)
                        newInfo = m_prevMPFilterInfo[tag.MPIndex];

                    string formattedFilter = newInfo.FormatFilter(this);
                    m_lblsMPFilterSearch[tag.MPIndex].Text = formattedFilter;
                    // An empty formatted filter means nothing is restricted, so it is treated as
                    // All and the new info is not stored.
                    if (formattedFilter == "")
                        selectedOption = MPFilterSelection.All;
                    else
                    {
                        if (cmb.Items.IndexOf(MPFilterSelection.UseFilter) < 0)
                            cmb.Items.Insert(1, MPFilterSelection.UseFilter);
                        selectedOption = MPFilterSelection.UseFilter;
                        m_prevMPFilterInfo[tag.MPIndex] = newInfo;
                    }
                }

                // Once All is chosen and the stored filter selects everything, the UseFilter entry
                // is dropped.
                if (selectedOption == MPFilterSelection.All && m_prevMPFilterInfo[tag.MPIndex]._IsAllFilter)
                    cmb.Items.Remove(MPFilterSelection.UseFilter);

                if (selectedOption == MPFilterSelection.UseFilter)
                    m_lblsMPFilterSearch[tag.MPIndex].Text = m_prevMPFilterInfo[tag.MPIndex].FormatFilter(this);

                // The handler is detached while the selection is set from code, so setting
                // SelectedItem does not re-enter this method.
                cmb.SelectedIndexChanged -= Event_cmbMPFilterSearch_SelectedIndexChanged;
                cmb.SelectedItem = selectedOption;
                cmb.SelectedIndexChanged += Event_cmbMPFilterSearch_SelectedIndexChanged;

                m_lblsMPFilterSearch[tag.MPIndex].Visible = (selectedOption == MPFilterSelection.UseFilter);
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        /// <summary>
        /// Copies the current filter's available and selected alphanumeric and numeric lists into
        /// the subset selector and shows it modally. Only on OK does it build a new MPFilterInfo
        /// for the same machine part from the dialog's lists; otherwise it returns null.
        /// </summary>
        private FormDefectDBViewer.MPFilterInfo EditMPFilter(int mpIndex, FormDefectDBViewer.MPFilterInfo originalInfo)
        {
            FormMachinePartSubsetSelector.Settings settings = new FormMachinePartSubsetSelector.Settings();
            settings.AlphaNumericalAvailable.AddRange(MPFilterInfo.ToMPFilterDialogNameInfo(originalInfo.AlphaNumericalAvailable));
            settings.AlphaNumericalSelected.AddRange(MPFilterInfo.ToMPFilterDialogNameInfo(originalInfo.AlphaNumericalSelected));
            settings.NumericalAvailable.AddRange(originalInfo.NumericalAvailable);
            settings.NumericalSelected.AddRange(originalInfo.NumericalSelected);

            MPFilterInfo newInfo = null;
            using (FormMachinePartSubsetSelector selector = new FormMachinePartSubsetSelector(settings))
            {
                selector.ShowDialog(this);
                if (selector.DialogResult == DialogResult.OK)
                {
                    // Starts from the same MPInfo but clears it, so only the dialog's lists end up
                    // in the result.
                    newInfo = new MPFilterInfo(originalInfo.MPInfo);
                    newInfo.Clear();
                    newInfo.AlphaNumericalAvailable.AddRange(MPFilterInfo.FromMPFilterDialogNameInfo(selector._AlphaNumericalAvailable));
                    newInfo.AlphaNumericalSelected.AddRange(MPFilterInfo.FromMPFilterDialogNameInfo(selector._AlphaNumericalSelected));
                    newInfo.NumericalAvailable.AddRange(selector._NumericalAvailable);
                    newInfo.NumericalSelected.AddRange(selector._NumericalSelected);
                }
            }
            return newInfo;
        }
        /// <summary>
        /// Adds rows to the machine-part filter table based on the highest machine-part index.
        /// Every control in row r is tagged with r, so the combo handler's MPIndex equals the row
        /// index, which is also the index into the per-part arrays. For example, a highest index of
        /// 3 gives zColor 4, and 3 is passed to ExtendTableRows.
        /// </summary>
        private Control[,] InitializeMPSearchTable()
        {
            TableLayoutTemplate template = new TableLayoutTemplate();
            int zColor = 1 + _DBContent._AccumulatedReadResults._MachinePartMaxIndex;
            Control[,] controls = template.ExtendTableRows(tlMPSearchFilter, zColor - 1, 0, new Factory(), new RowStyle(SizeType.Absolute, 20f));

            for (int r = 0; r < controls.GetLength(0); r++)
            {
                for (int c = 0; c < controls.GetLength(1); c++)
                {
                    controls[r, c].Tag = new MPFilterTag(r);
                }
            }

            return controls;
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The base handler runs first, then the message is passed to the computer-wide form
            // notification hook.
            base.WndProc(ref m);
            Misc.Computer.Computer.NotifyOnFormWndProc(this, m);
        }

        private void Event_PrintScreenRequest(object sender, EventArgs e)
        {
            PopupDialogLib.ScreenCapture.CaptureScreen(this);
        }

        /// <summary>
        /// Captures the current reports and search tab choices into a settings object. The casts
        /// expect every search and part program combo to have a selected item. A missing time step
        /// is left at its default.
        /// </summary>
        private DefectDBViewerDialogSettings GetSettings()
        {
            DefectDBViewerDialogSettings settings = new DefectDBViewerDialogSettings();

            PartProgramItem selectedPartProgramReports = (PartProgramItem)cmbPPReports.SelectedItem;
            settings.ReportsTab.PartProgramNameID = (int)selectedPartProgramReports.Info.NameID;
            settings.ReportsTab.TimeSpan.FromTime = ucTimeSpanReports._EditedDateAndTimeFrom;
            settings.ReportsTab.TimeSpan.ToTime = ucTimeSpanReports._EditedDateAndTimeTo;
            settings.ReportsTab.TimeSpan.WholeDay = chkWholeDayReports.Checked;
            TimeStepItem selectedTimeStepItem = cmbTimeStepReports.SelectedItem as TimeStepItem;
            if (selectedTimeStepItem != null)
                settings.ReportsTab.TimeStep = selectedTimeStepItem.TimeStep;

            PartProgramItem selectedPartProgramSearch = (PartProgramItem)cmbPPSearch.SelectedItem;
            SensorItem selectedSensor = (SensorItem)cmbSensorSearch.SelectedItem;
            InspectionItem selectedInspection = (InspectionItem)cmbInspectionSearch.SelectedItem;
            InspectionTypeItem selectedInspectionType = (InspectionTypeItem)cmbInspectionTypeSearch.SelectedItem;

            settings.SearchTab.PartProgramNameID = (int)selectedPartProgramSearch.Info.NameID;
            settings.SearchTab.SensorNameID = (int)selectedSensor.Info.NameID;
            settings.SearchTab.InspectionNameID = (int)selectedInspection.Info.NameID;
            settings.SearchTab.InspectionTypeID = selectedInspectionType.Info.IntValue;
            settings.SearchTab.TimeSpan.FromTime = ucTimeSpanSearch._EditedDateAndTimeFrom;
            settings.SearchTab.TimeSpan.ToTime = ucTimeSpanSearch._EditedDateAndTimeTo;
            settings.SearchTab.TimeSpan.WholeDay = chkWholeDaySearch.Checked;

            settings.SearchTab.UseMachineParts = chkMPFilterSearch.Checked;
            // One filter entry per machine-part combo, in index order. Each holds the compact form
            // of the stored filter as individual name IDs and ID ranges. UseFilter is true for any
            // selection other than All.
            settings.SearchTab.MachinePartFilters = new MPFilterSettings[m_cmbsMPFilterSearch.Length];
            for (int i = 0; i < m_cmbsMPFilterSearch.Length; ++i)
            {
                MachinePartFilter filter = m_prevMPFilterInfo[i].GetCompactFilter();
                int[] ndxIndiv = filter.IndividualNameIDs.ToArray();
                int[] ndxRanges = filter.NameIDRanges.ToArray();

                settings.SearchTab.MachinePartFilters[i] = new MPFilterSettings();
                settings.SearchTab.MachinePartFilters[i].MachinePartIndividualIDs = ndxIndiv;
                settings.SearchTab.MachinePartFilters[i].MachinePartRangeIDs = ndxRanges;
                MPFilterSelection selection = (MPFilterSelection)m_cmbsMPFilterSearch[i].SelectedItem;
                settings.SearchTab.MachinePartFilters[i].UseFilter = (selection != MPFilterSelection.All);
            }
            return settings;
        }

        /// <summary>
        /// Restores one machine part's filter from saved settings. Out-of-range indices and null
        /// settings are ignored.
        /// </summary>
        private void ApplyMachinePartFilterSelection(int ndxMP, MPFilterSettings mpFilterSettings)
        {
            if (ndxMP < 0 || ndxMP >= m_prevMPFilterInfo.Length || mpFilterSettings == null)
                return;

            try
            {
                // Expands the saved ranges into single IDs, adds the individual IDs and sorts
                // them.
                List<int> ndxList = new List<int>(mpFilterSettings.MachinePartRangeIDs);
                List<int> ndxExpanded = IntegerSet.ExpandRangesToItems(ndxList);
                ndxExpanded.AddRange(mpFilterSettings.MachinePartIndividualIDs);
                ndxExpanded.Sort();

                List<NamedItemInfo> mpIndividualIDsAlphaNum = new List<NamedItemInfo>();
                List<int> mpIndividualIDsNum = new List<int>();
                foreach (int item in ndxExpanded)
                {
                    // Negative IDs refer to alphanumeric names by negated NameID, so -5 is looked
                    // up as NameID 5. Names no longer present are dropped. Non-negative IDs are
                    // numeric values.
                    if (item < 0)
                    {
                        NamedItemInfo info = m_prevMPFilterInfo[ndxMP].MPInfo.CorrelationValueNames.Find(item_ => (int)item_.NameID == -item);
                        if (info != null)
                            mpIndividualIDsAlphaNum.Add(info);
                    }
                    else
                        mpIndividualIDsNum.Add(item);
                }
                m_prevMPFilterInfo[ndxMP].SelectIfPresent(mpIndividualIDsAlphaNum, mpIndividualIDsNum);

                bool useFilter = mpFilterSettings.UseFilter;
                MPFilterSelection selection = useFilter ? MPFilterSelection.UseFilter : MPFilterSelection.All;

                m_lblsMPFilterSearch[ndxMP].Text = m_prevMPFilterInfo[ndxMP].FormatFilter(this);
                m_lblsMPFilterSearch[ndxMP].Visible = useFilter;

                var cmb = m_cmbsMPFilterSearch[ndxMP];
                // Updates the combo without firing its handler, adding UseFilter at index 1 first
                // when the saved state needs it.
                cmb.SelectedIndexChanged -= Event_cmbMPFilterSearch_SelectedIndexChanged;
                if (useFilter && cmb.Items.IndexOf(MPFilterSelection.UseFilter) < 0)
                    cmb.Items.Insert(1, MPFilterSelection.UseFilter);
                cmb.SelectedItem = selection;
                cmb.SelectedIndexChanged += Event_cmbMPFilterSearch_SelectedIndexChanged;
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        /// <summary>
        /// Copies the saved start and end times into the time span control. MinValue, MaxValue and
        /// the default value mean "not saved" and leave that end unchanged.
        /// </summary>
        private void ApplyTimeSpanSelection(PopupDialogLib.ucTimeSpan timeSpan, TimeSpanSettings settings, ComboBox quickSelect)
        {
            DateTime from = settings.FromTime;
            bool isDefaultFrom = (from == DateTime.MinValue || from == DateTime.MaxValue || from == default(DateTime));
            if (!isDefaultFrom)
            {
                timeSpan._EditedDateAndTimeFrom = from;
            }

            DateTime to = settings.ToTime;
            bool isDefaultTo = (to == DateTime.MinValue || to == DateTime.MaxValue || to == default(DateTime));
            if (!isDefaultTo)
            {
                timeSpan._EditedDateAndTimeTo = to;
            }
            // A restored time span is none of the quick selections.
            if (!isDefaultFrom || !isDefaultTo)
                quickSelect.SelectedIndex = -1;
        }
        /// <summary>
        /// Restores the reports tab from saved settings and does nothing when they are absent. The
        /// time step combo changes only if one of its items has the same step. The whole-day flag
        /// is set before the time span is applied.
        /// </summary>
        private void ApplyDialogSettings_ReportsTab(DefectDBViewerDialogSettings settings)
        {
            if (settings.ReportsTab == null)
                return;

            PartProgramItem selectedPartProgramItem = (PartProgramItem)PartProgramItem.Find(cmbPPReports.Items.Cast<object>(), (NameID)settings.ReportsTab.PartProgramNameID);

            TimeStepItem selectedTimeStepItem = null;
            foreach (object item in cmbTimeStepReports.Items)
            {
                TimeStepItem timeStepItem = item as TimeStepItem;
                if (timeStepItem != null && timeStepItem.TimeStep == settings.ReportsTab.TimeStep)
                {
                    selectedTimeStepItem = timeStepItem;
                    break;
                }
            }

            if (selectedTimeStepItem != null)
                cmbTimeStepReports.SelectedItem = selectedTimeStepItem;

            chkWholeDayReports.Checked = settings.ReportsTab.TimeSpan.WholeDay;
            ApplyTimeSpanSelection(ucTimeSpanReports, settings.ReportsTab.TimeSpan, cmbTimeSpanQuickSelectReports);
        }
    }
}
