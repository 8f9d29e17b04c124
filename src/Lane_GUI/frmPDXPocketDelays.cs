using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Misc.GUI;
using Misc.Text;
using Misc.Exceptions;
using Selmerix.Localization;
using PopupDialogLib;
using static Environment.SeriesV.Debugging;

namespace Lane_GUI
{
    public partial class frmPDXPocketDelays : PShadowForm
    {
        // Table data indices, useful when iterating across the fields of a row
        private const int FieldOffset_Index1 = 0;
        private const int FieldOffset_DefaultDelay = 1;
        private const int FieldOffset_Correction = 2;
        private const int FieldCount = 3;
        private const int DisplayOffsetLink = 1; // Arbitrary unique ID for the offset-def link
        //
        // Member variables
        //
        private readonly StrDict m_text = new StrDict();
        private readonly LaneConfigurationLib.PocketDelays m_originalDelays;
        private readonly string[] m_sColumnKey = new string[] { "@1.", "@2.", "@3." };
        private readonly int WrapCount; // Number of wraps, i.e. number of column-groups
        private BindingSource m_bsEditedDelays = new BindingSource();

        public LaneConfigurationLib.PocketDelays _EditedDelays { get; private set; }
        //
        // Main constructor
        //
        public frmPDXPocketDelays(LaneConfigurationLib.PocketDelays pocketDelays)
        {
            // Work on a copy so the caller's object is never modified; it also serves as the
            // baseline HasChanged compares against.
            m_originalDelays = new LaneConfigurationLib.PocketDelays(pocketDelays);

            // An offset must lie in 0..PocketCount-1, the same range the keypad allows. An
            // out-of-range stored offset is reset here, before the edited copy is made, so the
            // reset alone does not mark the dialog as changed.
            if (m_originalDelays.PocketIndexDisplayOffset >= m_originalDelays.PocketCount)
            {
                m_originalDelays.PocketIndexDisplayOffset = 0;
            }
            // All user edits go to this copy; after OK the caller reads it back through
            // _EditedDelays.
            _EditedDelays = new LaneConfigurationLib.PocketDelays(m_originalDelays);    // 'Backing' client data that the user may modify
            // Fifteen or more pockets wrap by count / 15 + 1, fewer by count / 8 + 1. So 30
            // pockets give 3 wraps of 10 rows, and 10 pockets give 2 wraps of 5 rows.
            WrapCount = pocketDelays.PocketCount >= 15
                ? 1 + pocketDelays.PocketCount / 15
                : 1 + pocketDelays.PocketCount / 8;

            InitializeComponent();

            // Null font included to squelch 'funky' class assignment
            chkUseCorrections.Font = null;

            DataTable dt = GetTable(_EditedDelays);

            // Attach table to grid view
            m_bsEditedDelays.DataSource = dt;
            dgv.DataSource = dt;

            // Acceptable view widths
            for (int i = 0; i < WrapCount; ++i)
            {
                // Each wrap spans 4 grid columns: index, default delay, correction, then the
                // separator column that GetTable appends.
                int k = 4 * i;
                // Beware of hardcoded widths, but there's not a much better way to deal with these items
                dgv.Columns[k + FieldOffset_Index1].Width = 35;
                dgv.Columns[k + FieldOffset_DefaultDelay].Width = 75;
                dgv.Columns[k + FieldOffset_Correction].Width = 75;
                // The bound check matters only if the grid has fewer columns than the table built
                // for it.
                if (k + 3 < dgv.ColumnCount)
                {
                    dgv.Columns[k + 3].Width = 100;
                }
            }

            dgv._ColumnGroupSize = FieldCount;
            dgv._UseColumnGroupSeparatorColumn = true;

            // Hide separator columns

            dgv.Columns[dgv.ColumnCount - 1].Visible = false;

            // Hide column headers view so that we can virtualize them with our custom column header data.
            // (Displaying them causes text conflicts when the user resizes the form as the headers
            // are attached to the main window rather than the grids and so don't move with the grid view.)
            dgv.ColumnHeadersVisible = false;

            // Select a row
            if (dgv.RowCount > 0)
            {
                dgv.Rows[0].Selected = true;
                // Group selection needs a selected row, so the row must be selected first.
                dgv._SelectedColumnGroup = 0; // Must occur after row selection since it's dependent
            }

            // Decouple event to avoid premature handling of check-state change
            chkUseCorrections.CheckedChanged -= Event_chkUseCorrections_CheckedChanged;
            // The checkbox is set while the handler is detached, so the initial state is not
            // written back as a user change and HasChanged stays false.
            chkUseCorrections.Checked =
                _EditedDelays.PocketDelaySource == RemoteClassLib.PDX_PocketDelaySource.TipOffsets;
            chkUseCorrections.CheckedChanged += Event_chkUseCorrections_CheckedChanged;

            // These calls come after the grid, selection and checkbox are all set, because each of
            // them reads that state.
            HandleChangedSelection();
            UpdateEnabledStates();
            SetText();

            // Establish ability to drag window from title label
            new MoveHandle(lblTitle, Color.Red);
        }


        private DataTable GetTable(LaneConfigurationLib.PocketDelays pocketDelays)
        {
            int nPocketCount = pocketDelays.PocketCount;
            int nNumWraps = WrapCount;

            // Wraps the pocket data for easier visual reading
            int nNumRows = (int)Math.Ceiling((double)nPocketCount / (double)nNumWraps);
            int nNumInnerCols = FieldCount;
            int nTableColumns = nNumWraps * (nNumInnerCols + 1);   // Include separator columns

            DataTable dt = new DataTable();
            DataColumn col;

            // Create columns matching a pocket group ("W" = wrap)
            for (int g = 0; g < nNumWraps; ++g)
            {
                for (int i = 0; i < nNumInnerCols; ++i)
                {
                    col = new DataColumn();
                    col.DataType = typeof(int);
                    col.Caption = (g * nNumInnerCols + 1).ToString();
                    dt.Columns.Add(col);
                }

                // Separator column
                col = new DataColumn();
                col.ColumnName = "W" + g;
                col.Caption = "";
                dt.Columns.Add(col);
            }

            // Create row data
            for (int r = 0; r < nNumRows; ++r)
            {
                object[] aData = new object[nTableColumns];

                // Column wrap loop
                for (int w = 0; w < nNumWraps; ++w)
                {
                    // Wrapping is column-major: pocket p sits in row p % nNumRows of wrap p /
                    // nNumRows. With 20 pockets and 2 wraps (10 rows), pocket 13 lands in row 3 of
                    // wrap 1.
                    int p = r + w * nNumRows;
                    // Each wrap occupies FieldCount data columns plus one separator, so wrap 2
                    // starts at table column 8.
                    int t = (nNumInnerCols + 1) * w; // Adjusted index based on wrap/group number w
                    // The last wrap can be short; its trailing cells stay null and become DBNull
                    // in the table, which the handlers test for.
                    if (p < pocketDelays.PocketCount)
                    {
                        // The grid stores a 1-based pocket number, and every handler subtracts 1
                        // to get back to the pocket index. Any change here has to be matched in
                        // all of them.
                        aData[t + FieldOffset_Index1] = pocketDelays[p].PocketIndex + 1;
                        aData[t + FieldOffset_DefaultDelay] = pocketDelays[p].DefaultDelay;
                        aData[t + FieldOffset_Correction] = pocketDelays[p].Correction;
                    }
                }

                dt.Rows.Add(aData);
            }

            return dt;
        }

        //-------- Event_FormLoad -----------------

        protected override void OnLoad(EventArgs e)
        {
            // Scroll updates stay suspended across base load and DoLayout, so the grid is not
            // redrawn while its size keeps changing.
            dgv.SuspendUpdateScroll();
            base.OnLoad(e);
            DoLayout();
            dgv.ResumeUpdateScroll();
        }


        private void DoLayout()
        {
            int w = this.Width;
            int h = this.Height;

            // Dynamically wrapped headers make autogrowing a bit complex
            Size szSubtitle = lblTitle.GetPreferredSize();


            // Calculate reasonable size of this grid.
            // Cannot just use GetColumnDisplayRectangle() because it covers the entire column the cell occupies,
            // not just the portion of it the cell itself occupies (i.e. it returns a column-height
            // rectangle even for a cell with MinimumHeight=ColumnHeight=200 and vertical height 120.)

            int nRequiredGridViewWidth = 0;
            // The grid is sized to hold every visible column and row exactly, with no scroll bars
            // (the designer sets ScrollBars to None). The count leaves out the final divider.
            for (int i = 0; i < dgv.ColumnCount; ++i)
            {
                DataGridViewColumn col = dgv.Columns[i];
                if (col.Visible)
                {
                    int nColumnWidth = col.Width;
                    if (i < dgv.ColumnCount - 1)
                    {
                        nColumnWidth += col.DividerWidth;   // Avoid last divider width; we want to count border now
                    }
                    nRequiredGridViewWidth += nColumnWidth;
                }
            }

            int nRequiredGridViewHeight = 0;
            for (int i = 0; i < dgv.RowCount; ++i)
            {
                DataGridViewRow row = dgv.Rows[i];
                if (row.Visible)
                {
                    int nRowHeight = row.Height;
                    if (i < dgv.RowCount - 1)
                    {
                        nRowHeight += row.DividerHeight;    // Avoid last divider height; we want to count border now
                    }
                    nRequiredGridViewHeight += nRowHeight;
                }
            }

            // Size to required size
            dgv.Size = new Size(nRequiredGridViewWidth, nRequiredGridViewHeight);
            //
            // FirstAdjustmentPass : Let form autogrow to accommodate wide grids and slide things to clear room for the selected-row text
            int nTempLengthNeeded = Padding.Left + dgv.Margin.Left + dgv.Width + dgv.Margin.Right + Padding.Right;
            // The form width only grows: it becomes the largest of the current width and what the
            // grid, the info panel and the slider-plus-buttons row each need.
            if (w < nTempLengthNeeded)
            {
                w = nTempLengthNeeded;
            }
            nTempLengthNeeded = Padding.Left + ucTTDisplaySelected.Margin.Left + ucTTDisplaySelected.Width + ucTTDisplaySelected.Margin.Right + Padding.Right;
            if (w < nTempLengthNeeded)
            {
                w = nTempLengthNeeded;
            }

            dgv.Top = chkUseCorrections.Bottom + chkUseCorrections.Margin.Bottom + dgv.Margin.Top;

            ucTTDisplaySelected.Top = dgv.Bottom + dgv.Margin.Bottom + ucTTDisplaySelected.Margin.Top;
            if (ucTTDisplaySelected.Visible)
            {
                lblCaptCorrection.Top = ucTTDisplaySelected.Bottom + ucTTDisplaySelected.Margin.Bottom + lblCaptCorrection.Margin.Top;
            }
            else
            {
                lblCaptCorrection.Top = dgv.Bottom + dgv.Margin.Bottom + lblCaptCorrection.Margin.Top;
            }

            sliderCorrection.Top = lblCaptCorrection.Bottom + lblCaptCorrection.Margin.Bottom + sliderCorrection.Margin.Top;
            if (sliderCorrection.Width < btnApplyToAll.Width)
            {
                sliderCorrection.Width = btnApplyToAll.Width;
            }

            nTempLengthNeeded = Padding.Left + sliderCorrection.Margin.Left + sliderCorrection.Width + sliderCorrection.Margin.Right + ucControlButtons.Margin.Left + ucControlButtons.Width + ucControlButtons.Margin.Right + Padding.Right;
            if (w < nTempLengthNeeded)
            {
                w = nTempLengthNeeded;
            }

            // Try reflowing suptitle
            int nMaxRequiredSubtitleWidth = w - (Padding.Left + lblTitle.Margin.Left + lblTitle.Margin.Right + Padding.Right);
            // If the title is too wide it is wrapped to the available width. Everything below it
            // is then restacked, because the title may now be taller.
            if (szSubtitle.Width > nMaxRequiredSubtitleWidth)
            {
                Size szMaxSubtitle = lblTitle.MaximumSize;
                szMaxSubtitle.Width = nMaxRequiredSubtitleWidth;                 // Width is now the sole constrained value
                lblTitle.MaximumSize = szMaxSubtitle;
                lblTitle.AutoSize = true;

                chkUseCorrections.Top = lblTitle.Bottom + lblTitle.Margin.Bottom + chkUseCorrections.Margin.Top;
                dgv.Top = chkUseCorrections.Bottom + chkUseCorrections.Margin.Bottom + dgv.Margin.Top;
                if (ucTTDisplaySelected.Visible)
                {
                    lblCaptCorrection.Top = ucTTDisplaySelected.Bottom + ucTTDisplaySelected.Margin.Bottom + lblCaptCorrection.Margin.Top;
                }
                else
                {
                    lblCaptCorrection.Top = dgv.Bottom + dgv.Margin.Bottom + lblCaptCorrection.Margin.Top;
                }

                sliderCorrection.Top = lblCaptCorrection.Bottom + lblCaptCorrection.Margin.Bottom + sliderCorrection.Margin.Top;
            }
            //
            // SecondAdjustmentPass : Moved elements may have moved out of bounds as the user resized the form
            btnApplyToAll.Location = new Point(sliderCorrection.Right - btnApplyToAll.Width, sliderCorrection.Bottom + sliderCorrection.Margin.Bottom + btnApplyToAll.Margin.Top);
            h = btnApplyToAll.Bottom + btnApplyToAll.Margin.Bottom + Padding.Bottom;

            //
            // CompleteSize
            LayoutHelper.PlaceOnScreen(this, w, h);
            lblTitle.PerformLayoutAsTitleLabel();
        }


        //-------- SetTexts -----------------

        private void SetText()
        {
            m_text.Clear();
            m_text.Add("@{0}.", Str.R0_.OrdinalPoint);
            m_text.Add("@Apply to All", Str.Apply_to_All.PocketDelayAdjustment);
            m_text.Add("@PDX Pocket Delays", Str.PDX_Pocket_Delays.Dflt);
            m_text.Add("@Pocket Delay Adjustment", Str.Pocket_Delay_Adjustment.Dflt);
            m_text.Add("@Use Manual Adjustments", Str.Use_Manual_Adjustments.PocketDelayOption);

            ReSetText();
        }


        //-------- ReSetTexts -----------------

        private void ReSetText()
        {
            lblTitle.Text = Text = this.GetText("@PDX Pocket Delays");
            chkUseCorrections.Text = this.GetText("@Use Manual Adjustments");
            lblCaptCorrection.Text = this.GetText("@Pocket Delay Adjustment");
            btnApplyToAll.Text = this.GetText("@Apply to All");
            btnApplyToAll.ClearLayoutTexts();

            // These keys are the column header labels that OnPaint draws, and the legend rows in
            // the info panel refer to the same labels.
            m_sColumnKey[0] = GetText("@{0}.", 1);
            m_sColumnKey[1] = GetText("@{0}.", 2);
            m_sColumnKey[2] = GetText("@{0}.", 3);

            TableMsg tmsg = new TableMsg("main");
            const float fltColClassWidth = 45f;
            tmsg.Add(Msg.F(Str.R0.Dflt, (Literal)m_sColumnKey[0]));
            tmsg.AddColumnSpacer(1f);
            tmsg.Add(Msg.F(Str.Pocket_Number.Ordinal), fltColClassWidth, MsgAppearance.Default);
            //
            LaneConfigurationLib.LaneConfiguration lcfg = LaneConfigurationLib.LaneConfiguration.Instance();
            MsgAppearance mApp = MsgAppearance.Default;
            mApp.Color = Color.Blue;
            tmsg.AddColumnSpacer(0.5f);
            int nDisplayOffset = _EditedDelays.PocketIndexDisplayOffset;
            Msg msgOffset = Msg.F(Str.Display_Offset.Number);

            // Both the offset value and the "click to change" text carry DisplayOffsetLink, so
            // either one opens the keypad.
            NavigationLinkMsg msgLink = NavigationLinkMsg.Msg(Msg.F(Str.R0_eq_R1.NameValue, Str.Offset.MachinePartCorrelation, nDisplayOffset), DisplayOffsetLink);
            tmsg.Add(msgLink, mApp);

            tmsg.AddColumnSpacer(0.1f);
            msgLink = NavigationLinkMsg.Msg(Msg.F(Str._R0_.Parens, Msg.F(Str.Click_to_Change.Markup)), DisplayOffsetLink);
            tmsg.Add(msgLink, mApp);

            tmsg.NextRow();
            tmsg.Add(Msg.F(Str.R0.Dflt, (Literal)m_sColumnKey[1]));
            tmsg.Skip();
            tmsg.AddRemainingRow(Msg.F(Str.Default_Pocket_Delay_R0_.Dflt, Str.Encoder_Ticks.Dflt), fltColClassWidth, MsgAppearance.Default);
            tmsg.Add(Msg.F(Str.R0.Dflt, (Literal)m_sColumnKey[2]));
            tmsg.Skip();
            tmsg.AddRemainingRow(Msg.F(Str.Adjustment_to_Pocket_Delay_R0_.Dflt, Str.Encoder_Ticks.Dflt), fltColClassWidth, MsgAppearance.Default);
            tmsg.Complete();
            ucTTDisplaySelected.SetMsg(tmsg);
        }


        /// <summary>
        /// Variation of GetText() for local <see cref="m_text"/> dictionary.
        /// </summary>
        /// <param name="sKeyFormat"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }


        private void Event_ucTTDisplaySelected_NavigationLinkClicked(object sender, NavigationLinkEventArgs e)
        {
            try
            {
                if (e.Link.LinkID == DisplayOffsetLink)
                {
                    using (KeypadPopup dlg = new KeypadPopup())
                    {
                        // The keypad is limited to 0..PocketCount-1, the range that the
                        // constructor enforces and that the display modulo expects.
                        dlg.SetLimitsAndCurrent(0, _EditedDelays.PocketCount - 1, _EditedDelays.PocketIndexDisplayOffset, BasicNumberStyle.UnsignedInteger);
                        dlg._Title = Msg.F(Str.Pocket_Display_Offset.EditCaption).ToTranslatedString();
                        dlg.Text = dlg._Title;

                        ucTableText ucSource = (ucTableText)sender;
                        var rctSource = ucSource.GetLinkBounds(e.Link);
                        // If the link bounds are known, the keypad is docked beside the clicked
                        // link; otherwise it uses its default start position.
                        if (rctSource != Rectangle.Empty)
                        {
                            Rectangle rctWinScreen = ucSource.RectangleToScreen(rctSource);
                            Rectangle rctDocked = LayoutHelper.FindDockingBounds(rctWinScreen, dlg.Size);
                            dlg.Location = rctDocked.Location;
                            dlg.StartPosition = FormStartPosition.Manual;
                        }

                        DialogResult dr = dlg.ShowDialog(this);
                        if (dr == DialogResult.OK || dr == DialogResult.Yes)
                        {
                            int nNewOffset = dlg.GetValueAsInt();
                            // Redraw only on a real change. The grid text is recomputed through
                            // CellTextNeeded, so refreshing is enough.
                            if (nNewOffset != _EditedDelays.PocketIndexDisplayOffset)
                            {
                                _EditedDelays.PocketIndexDisplayOffset = nNewOffset;
                                UpdateEnabledStates();
                                ReSetText();
                                ucTTDisplaySelected.Refresh();
                                dgv.Refresh();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);

                // Measure instead of hardcoding the item height for portability since localization text
                // could cause a two-line column label; don't use Take() since it test-draws onto a 'Graphics'
                // instance, but the Paint event doesn't support an opportunity to dispose that when overriding OnPaint().
                int nColMarginHeight = (int)Math.Ceiling(e.Graphics.MeasureString(m_sColumnKey[0], this.Font).Height);

                // Any more elegant way to just get a form point for a grid point?  Couldn't find RectangleToParent or some such.
                int nGridViewLeft = dgv.Left;
                int nGridViewTop = dgv.Top;

                // Perform the 'paint'
                const int kColHeadingGap = 3;
                using (StringFormat style = new StringFormat())
                using (Pen pen = new Pen(Brushes.DarkGreen, kColHeadingGap))
                {
                    style.Alignment = StringAlignment.Far;
                    for (int g = 0; g < WrapCount; ++g)
                    {
                        // The stride of group size plus 1 skips each wrap's separator column.
                        int nWrapColoffset = g * (dgv._ColumnGroupSize + 1);
                        for (int c = 0; c < dgv._ColumnGroupSize; ++c)
                        {
                            int nColNum = nWrapColoffset + c;
                            //
                            // Paint 'header' above this grid column
                            var rctInnerCol = dgv.GetColumnDisplayRectangle(nColNum, true);
                            // Each header box is 30 px wide and right-aligned to its column, half
                            // a pen width in, then lifted to sit just above the grid in form
                            // coordinates.
                            rctInnerCol.X = rctInnerCol.Right - (int)(Math.Ceiling((double)kColHeadingGap / 2));
                            rctInnerCol.Width = 30;
                            rctInnerCol.Height = nColMarginHeight;
                            rctInnerCol.X += nGridViewLeft - rctInnerCol.Width;
                            rctInnerCol.Y += nGridViewTop - rctInnerCol.Height;
                            e.Graphics.DrawRectangle(pen, rctInnerCol);
                            e.Graphics.DrawString(m_sColumnKey[c], this.Font, Brushes.Black, rctInnerCol, style);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.HandlePaintException(ex, PaintDebugging.On))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Maintains state behind the GUI so we don't need to always find our way back to the element for
        /// each type of value we need.  Updates labels and text fields, range checks the slider bounds,
        /// moves the slider thumb.
        /// </summary>
        private void HandleChangedSelection()
        {
            // Unhook the handler while the bounds and value are reset, or changing them would
            // write a correction for the selected pocket.
            sliderCorrection.ValueChanged -= Event_sliderCorrection_ValueChanged;

            LaneConfigurationLib.PocketDelay pktDelays = null;
            if (dgv.SelectedRows.Count > 0
                && dgv._SelectedColumnGroup >= 0
                && chkUseCorrections.Checked)
            {
                // Get first/left cell in the column/wrap group.
                // (1) Get grid row and convert visual grid position to logical grid position for representative cell.
                int nDataIndex = dgv._SelectedColumnGroup * dgv.RowCount + dgv.SelectedRows[0].Index;
                if (nDataIndex < m_originalDelays.PocketCount)
                {
                    // (2) Get actual index from the first cell of the selected group
                    int nGroupOffset = dgv._SelectedColumnGroup * dgv._AdjustedColumnGroupSize;  // Requires knowledge of order within a group
                    var objVal = dgv.SelectedRows[0].Cells[nGroupOffset].Value;
                    if (objVal is Int32)
                    {
                        int v = (int)objVal;   // Don't bother with localization for this branch
                        // The stored cell holds the pocket number plus 1, so subtract 1. The
                        // display offset does not apply, because it only changes the text drawn in
                        // the cell.
                        pktDelays = _EditedDelays[v - 1];
                    }
                }
            }

            if (pktDelays != null)
            {
                sliderCorrection.MinValue = pktDelays.MinCorrection;
                sliderCorrection.MaxValue = pktDelays.MaxCorrection;
                sliderCorrection.Value = pktDelays.Correction;
                sliderCorrection.Enabled = true;
            }
            else
            {
                // With no usable selection the slider is parked at -100..100 and zero and
                // disabled. These match the designer defaults.
                sliderCorrection.MinValue = -100;
                sliderCorrection.MaxValue = 100;
                sliderCorrection.Value = 0;
                sliderCorrection.Enabled = false;
            }
            sliderCorrection.Refresh();
            sliderCorrection.ValueChanged += Event_sliderCorrection_ValueChanged;
        }


        private void Event_dgv_ColumnGroupSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                HandleChangedSelection();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }


        private void Event_dgv_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                HandleChangedSelection();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }


        private void Event_sliderCorrection_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgv.SelectedRows.Count > 0 && dgv._SelectedColumnGroup >= 0)
                {
                    int nSelGroupIdx = dgv._SelectedColumnGroup * dgv._AdjustedColumnGroupSize;
                    object objVal = dgv.SelectedRows[0].Cells[nSelGroupIdx].Value;

                    // Blank cells at the end of the last wrap hold DBNull; moving the slider there
                    // is ignored.
                    if (objVal != DBNull.Value)
                    {
                        int nPocketNum = (int)objVal;
                        int nSliderVal = (int)sliderCorrection.Value;
                        // The correction goes to the data first, then is mirrored into the grid
                        // cell so both stay in step.
                        _EditedDelays.SetCorrection(nPocketNum - 1, nSliderVal);
                        dgv.SelectedRows[0].Cells[nSelGroupIdx + FieldOffset_Correction].Value = nSliderVal;
                        dgv.InvalidateCell(nSelGroupIdx, dgv.SelectedRows[0].Index);
                        dgv.Update();
                        UpdateEnabledStates();
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }


        private void Event_chkUseCorrections_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _EditedDelays.PocketDelaySource = chkUseCorrections.Checked
                    ? RemoteClassLib.PDX_PocketDelaySource.TipOffsets
                    : RemoteClassLib.PDX_PocketDelaySource.Direct;
                // Changing the source changes both the correction masking and which controls are
                // enabled, so the grid is repainted and the selection re-read.
                dgv.Invalidate();
                HandleChangedSelection();
                UpdateEnabledStates();
                dgv.Update();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }


        private void Event_btnApplyToAll_Click(object sender, EventArgs e)
        {
            try
            {
                int nSliderVal = (int)sliderCorrection.Value;

                // Suspended binding avoids visual 'flashing' on grid view as we update values to it,
                // but perhaps more importantly, causes the ValueChanged event not to be raised when we set
                // the value to itself (done when we set the grid to a value *matching* the slider bar value).
                m_bsEditedDelays.SuspendBinding();

                int nPocketCount = _EditedDelays.PocketCount;
                int nNumWraps = WrapCount;

                // Wraps the pocket data for easier visual reading
                int nNumRows = (int)Math.Ceiling((double)nPocketCount / (double)nNumWraps);
                int nNumInnerCols = FieldCount;

                // Row iteration: since rows contain interspersed wraps, need row iterator and
                // iteration into rows.
                for (int r = 0; r < nNumRows; ++r)
                {
                    DataRowView dvr = (DataRowView)dgv.Rows[r].DataBoundItem;
                    object[] aData = dvr.Row.ItemArray;

                    // Column wrap loop
                    for (int w = 0; w < nNumWraps; ++w)
                    {
                        // This is the same column-major mapping as GetTable. Both must change
                        // together or Apply to All will write to the wrong cells.
                        int p = r + w * nNumRows; // Translate our wrap position back to logical pocket position
                        int t = (nNumInnerCols + 1) * w; // Adjusted index based on wrap/group number w

                        if (p < nPocketCount)
                        {
                            _EditedDelays.SetCorrection(p, nSliderVal);
                            // Store back to grid
                            aData[t + FieldOffset_Correction] = _EditedDelays[p].Correction;
                        }
                    }

                    // Commit back to grid
                    dvr.Row.ItemArray = aData;
                }

                m_bsEditedDelays.ResumeBinding();
                dgv.Update();
                UpdateEnabledStates();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }


        private void Event_dgv_CellTextNeeded(object sender, PTransDataGridView.CellTextRequestArgs e)
        {
            try
            {
                if (e.Cell.RowIndex < 0)
                {
                    return; // Avoid some fun uninitialized data fields.
                }
                // With corrections off, the stored correction is kept but shown as 0,
                // right-aligned. Blank cells are left blank.
                bool bMaskCorrections = !chkUseCorrections.Checked
                    && e.Cell.Value != DBNull.Value
                    && e.Cell.ColumnIndex % 4 == FieldOffset_Correction;
                if (bMaskCorrections)
                {
                    e.FormatFlags &= ~TextFormatFlags.Left;
                    e.FormatFlags |= TextFormatFlags.Right;
                    e.Text = Number.Format(0);
                }
                //
                int nOffset = _EditedDelays.PocketIndexDisplayOffset;
                if (nOffset != 0)
                {
                    if (e.Cell.Value is Int32 && e.Cell.ColumnIndex % 4 == 0)
                    {
                        int nDataNum = (int)e.Cell.Value - 1; // Note that un-visualized value is an index
                        // The offset rotates the numbers shown and wraps modulo PocketCount. With
                        // 12 pockets and offset 3, stored number 11 (index 10) displays as
                        // (10+3)%12+1 = 2.
                        nDataNum = ((nDataNum + nOffset) % _EditedDelays.PocketCount); // Loops around properly
                        e.Text = Number.Format(1 + nDataNum);
                    }
                }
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
        /// Any difference in source, offset or a single pocket correction counts as a change. This
        /// gates OK and the save prompt on cancel.
        /// </summary>
        private bool HasChanged()
        {
            bool bResult = false;
            bResult |= !(m_originalDelays.PocketDelaySource == _EditedDelays.PocketDelaySource);
            bResult |= !(m_originalDelays.PocketIndexDisplayOffset == _EditedDelays.PocketIndexDisplayOffset);

            for (int i = 0; i < _EditedDelays.PocketCount; ++i)
            {
                bResult |= m_originalDelays[i].Correction != _EditedDelays[i].Correction;
            }

            return bResult;
        }


        private void UpdateEnabledStates()
        {
            // Update grid and slider state
            dgv.Enabled = chkUseCorrections.Checked;
            bool bGridAllowCorrectionAdjustment = chkUseCorrections.Checked;
            bool bSelectionSupportsCorrection = false;
            if (bGridAllowCorrectionAdjustment)
            {
                // A selection counts only if its group's number cell holds 1..PocketCount; a blank
                // cell reads as 0 and fails the check.
                bSelectionSupportsCorrection = dgv.SelectedRows.Count > 0 && !(dgv._SelectedColumnGroup < 0);
                if (bSelectionSupportsCorrection)
                {
                    int nGroupOffset = dgv._SelectedColumnGroup * dgv._AdjustedColumnGroupSize;  // Requires knowledge of order within a group
                    var objVal = dgv.SelectedRows[0].Cells[nGroupOffset].Value;
                    int v = objVal != DBNull.Value ? (int)objVal : 0;
                    bSelectionSupportsCorrection = (v >= 1 && v <= _EditedDelays.PocketCount);
                }
            }
            sliderCorrection.Enabled = bGridAllowCorrectionAdjustment && bSelectionSupportsCorrection;
            btnApplyToAll.Enabled = sliderCorrection.Enabled;


            // Update control buttons
            ucControlButtons.EnableButton(ControlButton.OK, HasChanged());
        }


        //
        // Cancel/OK buttons
        //

        protected virtual void OnCancel()
        {
            // Do not need to restore FieldDelays since none of them are worth attention.

            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }


        private void ProcessCancel()
        {
            // With unsaved edits, "No" or "Cancel" discards them. Any other answer accepts them,
            // the same as pressing OK.
            if (HasChanged())
            {
                DialogResult dr = PMessageBox.SaveChangesOnCancel();
                if (dr == DialogResult.No || dr == DialogResult.Cancel)
                {
                    OnCancel();
                }
                else
                {
                    OnOK();
                }
            }
            else
            {
                OnCancel();
            }
        }


        protected virtual void OnOK()
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }


        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        ProcessCancel();
                        break;
                    case ControlButton.OK:
                        OnOK();
                        break;
                    default:
                        // Only OK and Cancel are shown by the button strip, so any other value is
                        // unexpected.
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }
    }
}
