/*
 * Sizes and places the diverter form's controls when it loads, after settings are read and an OPC
 * server object has been tried. DoLayout runs in two passes. First each DoLayout_* method lays out
 * one area and returns the width that area needs. Then the form and tab control take the widest
 * result, and each DoPostLayout_* method uses that final width to stretch columns or right-align
 * tables. Controls implementing ICanCreateSuspended may still have an update pending, so each area
 * ends it with EndUpdate before measuring.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Lane_GUI
{
    public partial class FormDiverterInterface : PopupDialogLib.PShadowForm
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadSettings();
            try
            {
                // In simulation no OPC object is created, and this method leaves btnConnect's
                // enabled state as it was.
                if (!IsSimulation)
                {
                    MyOPCServer = new OPCAutomation.OPCServerClass ();
                    btnConnect.Enabled = true;
                }
            }
            catch
            {
                // Any exception from creating the automation object lands here: a two-line
                // localized error is shown, the server reference is cleared and Connect is
                // disabled, while loading still goes on to layout.
                Selmerix.Localization.RecursiveMsgList msg_list = new Selmerix.Localization.RecursiveMsgList();
                msg_list.Add(Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Could_not_create_OPC_Server_object_.Dflt));
                msg_list.Add(Selmerix.Localization.SpacingMsg.NewLine);
                msg_list.Add(Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Is_the_OPC_DA_Automation_Wrapper_installed_and_registered_.Dflt));
                PopupDialogLib.PMessageBox.Show(msg_list, Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Diverter_Interface.Dflt), MessageBoxIcon.Error);
                MyOPCServer = null;
                btnConnect.Enabled = false;
            }
            // Layout runs whether or not the OPC object was created, because the form is shown in
            // both cases.
            DoLayout();

            // Now that we are not prevented from resizing this window horizontally, we need to add a safety that it doesn't get resized
            // to a place where the User can't get it back
            Rectangle screenRect = Bounds;
            // The helper adjusts the rectangle by reference, and the form's bounds are written
            // back only when it returns true.
            if (Misc.GUI.LayoutHelper.EnsureInBoundsOverAllScreens(ref screenRect, true))
                Bounds = screenRect;

            // Control states are refreshed last, once the final sizes and OPC availability are
            // known.
            RefreshControlStates();
        }

        // Lays out the top controls and each tab page, then sizes the form to the widest of them
        private void DoLayout() {
            // The top controls and the tab pages are measured separately: the tabs need extra form
            // padding and tab margins around them before the two can be compared.
            int w = DoLayout_TopControls();
            int max_width = w;
            int maxWidth_TabDiagnostics = DoLayout_TabDiagnostics();
            int max_tabControl1_Width = maxWidth_TabDiagnostics;
            int maxWidth_TabCalibration = DoLayout_TabCalibration();
            if (maxWidth_TabCalibration > max_tabControl1_Width)
                max_tabControl1_Width = maxWidth_TabCalibration;
            int maxWidth_TabProducts = DoLayout_TabProducts();
            if (maxWidth_TabProducts > max_tabControl1_Width)
                max_tabControl1_Width = maxWidth_TabProducts;
            // For example, form padding of 5 on each side, tab margins of 3 and a widest page of
            // 600 give 616, which wins over a top-row width of 590.
            int w_maxControls = Padding.Left + tabControl1.Margin.Left + max_tabControl1_Width + tabControl1.Margin.Right + Padding.Right;
            if (w_maxControls > max_width)
                max_width = w_maxControls;
            // The form takes max_width, so it fits whichever of the top controls and the tabs
            // needs more room.
            Width = max_width;

            // The tab control takes the widest page's requirement, so narrower pages gain spare
            // room that their post-layout methods hand out.
            tabControl1.Width = max_tabControl1_Width;
            
            // The post-layout methods read Width and the tab page widths, so they must run only
            // after both widths above are assigned.
            DoPostLayout_TopControls();
            DoPostLayout_TabDiagnostics();
            DoPostLayout_TabCalibration();
            DoPostLayout_TabProducts();
        }

        /// <summary>
        /// Fixes the product combo's width, finishes the deferred updates in tlSpeed, locks the
        /// speed labels' sizes and returns the wider of two top-row width estimates.
        /// </summary>
        private int DoLayout_TopControls() {
            int fixed_cols_between_border = 10;
            float col2_min_width;
            using(Graphics g = CreateGraphics()) 
            {
                // The combo's minimum is counted in characters: 4 + 10 = 14 characters.
                int col2_num_chars =  4 + fixed_cols_between_border;  // 4 chars of arbitrary length in the combo box, fixed_cols_between_border chars for the range that we favor over the Product Code
                // One character is taken as the font's point size converted to pixels; if that
                // gives 12 px, 14 characters give 168 px.
                float points_per_char = Misc.GUI.LayoutHelper.PointsToPixels(g, cmbCurrentProduct.Font.SizeInPoints);
                col2_min_width = (float)col2_num_chars * points_per_char;
                // The combo is never narrower than the no-product text, so that message is never
                // clipped.
                SizeF s = g.MeasureString(GetText("@No Product Available"), cmbCurrentProduct.Font);
                if (s.Width > col2_min_width) col2_min_width = s.Width;
            }
            // col1_width is the measured minimum plus 30 px; it is used as the floor for the
            // combo's width.
            float col1_width = col2_min_width + 30.0F;
            {
                // The combo fills from lblCurrentProduct's left to 10 px short of the form's right
                // edge. For example, Width 500 and Left 320 give 170, which is raised to 198 if
                // col1_width is 198.
                int col2_width_actual = Width - lblCurrentProduct.Left - 10;
                if (col2_width_actual < col1_width) col2_width_actual = (int)col1_width;
                cmbCurrentProduct._AutoSizeMode = PopupDialogLib.ComboBoxSizeMode.Off;   // We have calculated the width nicely, don't have combo change sizes of pulldown based on conent
                cmbCurrentProduct.Width = col2_width_actual;
                tlSpeed.SuspendLayout();
                {
                    Misc.GUI.ICanCreateSuspended[] listAt = { btnConnect, chkAutomaticMode, lblCurrentProduct, lblSpeed, lblSpeedFPM, lblSpeedMPM, lblPartProgramName};
                    foreach (Misc.GUI.ICanCreateSuspended item in listAt)
                    {
                        // Pending updates are ended before PerformLayout so that the table sizes
                        // the controls from their real contents.
                        if (item._CreateSuspended_EndUpdatePending) item.EndUpdate();
                    }
                    tlSpeed.PerformLayout();
                    tlSpeed.ResumeLayout(true);
                    {
                        PopupDialogLib.PTransLabelV2[] list = { lblSpeed, lblSpeedFPM, lblSpeedMPM };
                        foreach (PopupDialogLib.PTransLabelV2 label in list)
                        {
                            label.Size = label.Size;    // Make sure that our fixed size is up-to-date
                            // With AutoSize off, later text changes can't resize the speed labels
                            // and push the row wider after the width has been returned.
                            label.AutoSize = false;
                        }
                        tlTopControls.PerformLayout();
                        int w_left_check = Padding.Left + tlTopControls.Margin.Right + tlTopControls.Width + tlTopControls.Margin.Right + Padding.Right;
                        int w_right_check = Padding.Left + tlSpeed.Margin.Right + tlSpeed.Width + tlSpeed.Margin.Left + lblPartProgramName.Margin.Left + lblPartProgramName.Width + lblPartProgramName.Margin.Right + Padding.Right;
                        // The returned width is the larger of the two checks, so both the left
                        // table and the speed/part-program row fit.
                        int w = w_left_check;
                        if (w_right_check > w) w = w_right_check;
                        return w;
                    }
                }
            }
        }
        /// <summary>
        /// Runs after the form width is final: stretches tlTopControls across it, places
        /// lblCurrentProduct and right-aligns the part program name.
        /// </summary>
        private void DoPostLayout_TopControls() {
            int new_width_1 = Width - (Padding.Left + tlTopControls.Margin.Left + tlTopControls.Margin.Right + Padding.Right);
            tlTopControls.Width = new_width_1;

            // The label's preferred left is the combo's left edge in form coordinates, so it lines
            // up with the combo.
            int ideal_lblProductRight = cmbCurrentProduct.Left + tlTopControls.Left;
            // This is the rightmost left position at which the label still fits inside the form's
            // right padding.
            int more_space_available_beyond_column_2 = Width - (lblCurrentProduct.Width + lblCurrentProduct.Margin.Right + Padding.Right);
            if (more_space_available_beyond_column_2 < ideal_lblProductRight) {
                // When the label can't reach its preferred spot, the spacing column after the
                // combo shrinks by the shortfall. For example, preferred 300 and available 280
                // take 20 from a 50 px column, leaving 30. The column is left alone if the result
                // would not be positive.
                int amt_to_take_from_spacing_col = ideal_lblProductRight - more_space_available_beyond_column_2;
                ideal_lblProductRight = more_space_available_beyond_column_2;
                int col2 = tlTopControls.GetColumn(cmbCurrentProduct) + 1;
                int col2_width = (int)tlTopControls.ColumnStyles[col2].Width;
                int col2_width_final = col2_width - amt_to_take_from_spacing_col;
                if (col2_width_final > 0) tlTopControls.ColumnStyles[col2].Width = (float)col2_width_final;
            }
            lblCurrentProduct.Left = ideal_lblProductRight;

            // Right-justify the part program name
            int w_ppn = Width - Padding.Right - lblPartProgramName.Margin.Right - lblPartProgramName.Width;
            lblPartProgramName.Left = w_ppn;
        }

        /// <summary>
        /// Gives the segment counter cells a common fixed size, then lays out the segment, control,
        /// general diagnostics and alternate tables. It returns tabPage1's width plus whatever
        /// extra keeps those tables from overlapping or overflowing.
        /// </summary>
        private int DoLayout_TabDiagnostics() {
            tlSegmentsDiagnostics.SuspendLayout();
            {
                PopupDialogLib.PTransLabelV2[] listAll = { txtSegment1CylinderCycles, txtSegment2CylinderCycles, txtSegment3CylinderCycles, txtSegment4CylinderCycles, txtSegment5CylinderCycles, txtSegment6CylinderCycles, txtSegment7CylinderCycles, txtSegment8CylinderCycles, txtSegment9CylinderCycles, txtSegment1ValveCycles, txtSegment2ValveCycles, txtSegment3ValveCycles, txtSegment4ValveCycles, txtSegment5ValveCycles, txtSegment6ValveCycles, txtSegment7ValveCycles, txtSegment8ValveCycles, txtSegment9ValveCycles };
                string original_text_value = txtSegment1ValveCycles.Text;
                // The cell is filled with the largest allowed count, with group separators and no
                // decimals, and auto-sized. The size it takes becomes the fixed size of all 18
                // counter cells, so any value up to MaxValue fits.
                txtSegment1CylinderCycles.Text = Misc.Text.Number.Format(txtMaxCylinderCycles.MaxValue, "N0");
                txtSegment1CylinderCycles.AutoSize = true;
                if (txtSegment1CylinderCycles._CreateSuspended_EndUpdatePending) txtSegment1CylinderCycles.EndUpdate();
                Size max_size = txtSegment1CylinderCycles.Size;
                foreach (PopupDialogLib.PTransLabelV2 item in listAll)
                {
                    item.AutoSize = false;
                    item.Size = max_size;
                }
                txtSegment1CylinderCycles.Text = original_text_value;
                {
                    Size seg_col_ms = lblSegmentColCylinders.MaximumSize;
                    // The column headers may be at most two counter cells wide, and they wrap
                    // rather than widen the column.
                    seg_col_ms.Width = max_size.Width * 2;
                    lblSegmentColCylinders.MaximumSize = seg_col_ms;
                    lblSegmentColValves.MaximumSize = seg_col_ms;
                    PopupDialogLib.PTransLabelV2[] list = { lblCycleCount, lblSegmentColCylinders, lblSegmentColValves, lblSegment1Extended, lblSegment2Extended, lblSegment3Extended, lblSegment4Extended, lblSegment5Extended, lblSegment6Extended, lblSegment7Extended, lblSegment8Extended, lblSegment9Extended, txtSegment1CylinderCycles, txtSegment2CylinderCycles, txtSegment3CylinderCycles, txtSegment4CylinderCycles, txtSegment5CylinderCycles, txtSegment6CylinderCycles, txtSegment7CylinderCycles, txtSegment8CylinderCycles, txtSegment9CylinderCycles, txtSegment1ValveCycles, txtSegment2ValveCycles, txtSegment3ValveCycles, txtSegment4ValveCycles, txtSegment5ValveCycles, txtSegment6ValveCycles, txtSegment7ValveCycles, txtSegment8ValveCycles, txtSegment9ValveCycles };
                    foreach (PopupDialogLib.PTransLabelV2 item in list) {
                        if (item._CreateSuspended_EndUpdatePending) item.EndUpdate();
                    }
                    tlSegmentsDiagnostics.PerformLayout();
                    tlSegmentsDiagnostics.ResumeLayout(true);
                    // The cycle-count caption is centred over the span from the cylinder column's
                    // left to the valve column's right. For example, 40 and 200 centre it at 120,
                    // and a 60 px caption gets left = table left + 90.
                    int cyclecount_lbl_desired_left = (lblSegmentColCylinders.Left + lblSegmentColValves.Right) / 2;
                    lblCycleCount.Left = tlSegmentsDiagnostics.Left + cyclecount_lbl_desired_left - lblCycleCount.Width / 2;
                    tlSegmentControl.SuspendLayout();
                    if (btnAllOut._CreateSuspended_EndUpdatePending) btnAllOut.EndUpdate();
                    {
                        // All In and All Out both take the wider button's width and All In's
                        // height, so they match.
                        int max_all_btn_width = btnAllOut.Width;
                        if (btnAllIn.Width > max_all_btn_width) max_all_btn_width = btnAllIn.Width;
                        Size max_all_btn_size = new Size(max_all_btn_width, btnAllIn.Height);
                        btnAllIn.AutoSize = btnAllOut.AutoSize = false;
                        btnAllIn.Size = btnAllOut.Size = max_all_btn_size;
                        btnResetSegmentCounts.AutoSize = true;
                        {
                            Misc.GUI.ICanCreateSuspended[] listAt = { chkManualSegmentsActive, btnAllOut, btnAllIn, chkCycleSegments, btnResetSegmentCounts };
                            foreach (Misc.GUI.ICanCreateSuspended item in listAt)
                            {
                                if (item._CreateSuspended_EndUpdatePending) item.EndUpdate();
                            }
                            tlSegmentControl.PerformLayout();
                            tlSegmentControl.ResumeLayout(true);

                            tlGeneralDiagnostics.SuspendLayout();
                            {
                                PopupDialogLib.PTransLabelV2[] diagnosticsLabels = { lblFirmwareVersion, lblFirmwareValue, lblPhotocell, lblPhotocellValue, lblGoodPartPresent, lblGoodPartPresentValue, lblBadPartPresent, lblBadPartPresentValue, lblAirPressure, lblAirPressureValue, lblMaintRequired };
                                foreach (PopupDialogLib.PTransLabelV2 label in diagnosticsLabels)
                                {
                                    // Each label auto-sizes once to its current text and is then
                                    // locked at that size, so later value updates don't reflow the
                                    // table.
                                    label.AutoSize = true;
                                    if (label._CreateSuspended_EndUpdatePending) label.EndUpdate();
                                    max_size = label.Size;
                                    label.AutoSize = false;
                                    label.Size = max_size;
                                }
                                tlGeneralDiagnostics.PerformLayout();
                                tlGeneralDiagnostics.ResumeLayout(true);
                                tlAlternate.SuspendLayout();
                                {
                                    Misc.GUI.ICanCreateSuspended[] listATD = { chkAlternateEnabled, lblAlternateNumberDiverted, lblAlternateNumberStraight, chkAlternateDivertAll, chkAlternateDivertNone, btnAlternateAddDiverted, btnAlternateAddStraight };
                                    foreach (Misc.GUI.ICanCreateSuspended item in listATD)
                                    {
                                        // Each entry is cast to Control; the cast assumes every
                                        // item in the list is a Control.
                                        Control ctrl = item as Control;
                                        ctrl.AutoSize = true;
                                        if (item._CreateSuspended_EndUpdatePending) item.EndUpdate();
                                    }
                                    tlAlternate.PerformLayout();
                                    tlAlternate.ResumeLayout(true);
                                    {
                                        Misc.GUI.ICanCreateSuspended[] listATD2 = { chkAlternateEnabled, lblAlternateNumberDiverted, lblAlternateNumberStraight, chkAlternateDivertAll, chkAlternateDivertNone, btnAlternateAddDiverted, btnAlternateAddStraight };
                                        foreach (Misc.GUI.ICanCreateSuspended item in listATD2)
                                        {
                                            Control ctrl = item as Control;
                                            // After the table has settled, each alternate control
                                            // is locked at the size it reached.
                                            max_size = ctrl.Size;
                                            ctrl.AutoSize = false;
                                            ctrl.Size = max_size;
                                        }

                                        // The general diagnostics table must start right of the
                                        // cycle-count caption, and the alternate table right of
                                        // the segment table.
                                        int minimum_size_offset_cyl = lblCycleCount.Right + lblCycleCount.Margin.Right;
                                        int minimum_size_offset_general = tlSegmentsDiagnostics.Right + tlSegmentsDiagnostics.Margin.Right;

                                        // This is where tlGeneralDiagnostics would start if
                                        // right-aligned in the page at its current width, and the
                                        // shortfall below is how much wider the page must be.
                                        int required_width_general_raw = tabPage1.Width - (tabPage1.Padding.Right + tlGeneralDiagnostics.Margin.Right + tlGeneralDiagnostics.Width + tlGeneralDiagnostics.Margin.Left);
                                        int required_width_offset_general = minimum_size_offset_cyl - required_width_general_raw;
                                        if (required_width_offset_general < 0) required_width_offset_general = 0;

                                        int required_width_added_alternates = tabPage1.Width - (tabPage1.Padding.Right + tlAlternate.Margin.Right + tlAlternate.Width + tlAlternate.Margin.Left);
                                        // The further-left of the two right-aligned starts is the
                                        // one that could run into the segment table.
                                        int required_width_offset_alternates = required_width_general_raw < required_width_added_alternates ? required_width_general_raw : required_width_added_alternates;

                                        int required_width_segmentControl_raw = tabPage1.Padding.Left + tlSegmentControl.Margin.Left + tlSegmentControl.Width + tlSegmentControl.Margin.Right + tabPage1.Padding.Right;
                                        // Extra width needed only if the segment control row is
                                        // wider than the page itself.
                                        int required_width_offset_rightSegment = required_width_segmentControl_raw - tabPage1.Width;
                                        if (required_width_offset_rightSegment < 0) required_width_offset_rightSegment = 0;

                                        int required_width_offset_alternates_FINAL = minimum_size_offset_general - required_width_offset_alternates;
                                        if (required_width_offset_alternates_FINAL < 0) required_width_offset_alternates_FINAL = 0;

                                        // The page needs the largest of the three shortfalls. For
                                        // example, with a 600 px page and shortfalls of 20, 0 and
                                        // 0, the method returns 620.
                                        int required_width_overall = required_width_offset_general > required_width_offset_alternates_FINAL ? required_width_offset_general : required_width_offset_alternates_FINAL;
                                        if (required_width_offset_rightSegment > required_width_overall) required_width_overall = required_width_offset_rightSegment;

                                        return tabPage1.Width + required_width_overall;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        private void DoPostLayout_TabDiagnostics() {
            // The value is a left coordinate: both tables are right-aligned inside tabPage1 at its
            // final width.
            int new_width_general = tabPage1.Width - tabPage1.Padding.Right - tlGeneralDiagnostics.Margin.Right - tlGeneralDiagnostics.Width;
            tlGeneralDiagnostics.Left = new_width_general;
            int new_width_alternate = tabPage1.Width - tabPage1.Padding.Right - tlAlternate.Margin.Right - tlAlternate.Width;
            tlAlternate.Left = new_width_alternate;
        }

        /// <summary>
        /// Locks each calibration header at its natural size, lays out the table, then widens the
        /// Start and Travel time captions to span the start columns.
        /// </summary>
        private int DoLayout_TabCalibration() {
            PopupDialogLib.PTransLabelV2[] list = {
                lblCalibrationColSegment,
                lblCalibrationColStartMinimum,
                lblCalibrationColStartMaximum,
                lblCalibrationColStartAverage,
                lblCalibrationColStartPrevious,
                lblCalibrationColStartReference,
                lblCalibrationColTravelMinimum,
                lblCalibrationColTravelMaximum,
                lblCalibrationColTravelAverage,
                lblCalibrationColTravelPrevious,
                lblCalibrationColTravelReference,
            };
            foreach (PopupDialogLib.PTransLabelV2 label in list) {
                label.AutoSize = true;
                if (label._CreateSuspended_EndUpdatePending) label.EndUpdate();
                Size max_size = label.Size;
                label.AutoSize = false;
                label.Size = max_size;
            }
            tlStartDelayAndTravel.PerformLayout();
            // Both time captions get the width from Start Minimum's left to Start Reference's
            // right, so the travel caption uses the same span as the start caption.
            int min_width_reference = lblCalibrationColStartReference.Right - lblCalibrationColStartMinimum.Left;
            int min_width_extended = min_width_reference;
            lblCalibrationStartTime.Width = min_width_reference;
            lblCalibrationTravelTime.Width = min_width_extended;

            // Return the width of the wider of the calibration table and the top controls
            int required_size_1 = tabPage2.Padding.Left + tlStartDelayAndTravel.Margin.Left + tlStartDelayAndTravel.Width + tlStartDelayAndTravel.Margin.Right + tabPage2.Padding.Right;
            int required_size_2 = tabPage2.Padding.Left + tlCalibrationTopControls.Margin.Left + tlCalibrationTopControls.Width + tlCalibrationTopControls.Margin.Right + tabPage2.Padding.Right;
            return required_size_1 > required_size_2 ? required_size_1 : required_size_2;
        }
        private void DoPostLayout_TabCalibration() {
            // Widen the spacing column, if there is room, so that the table fills the page
            int required_scale_factor = tabPage2.Width;
            int working_width = tabPage2.Padding.Left + tlStartDelayAndTravel.Margin.Left + tlStartDelayAndTravel.Width + tlStartDelayAndTravel.Margin.Right + tabPage2.Padding.Right;
            int col_idx = tlStartDelayAndTravel.GetColumn(lblCalibrationColStartReference) + 1;
            int spacing_amt = (int)tlStartDelayAndTravel.ColumnStyles[col_idx].Width;
            // Everything but the spacing column, taken from the page width, gives the new spacing.
            // For example, a 700 px page and a 640 px table with 20 px of spacing give 80. The
            // column only ever grows.
            int new_spacing_amt = required_scale_factor - (working_width - spacing_amt);
            if (new_spacing_amt > spacing_amt) tlStartDelayAndTravel.ColumnStyles[col_idx].Width = new_spacing_amt;
        }

        /// <summary>
        /// Ends pending updates on the product headers, lays out the table and returns the page
        /// width it needs with padding and margins.
        /// </summary>
        private int DoLayout_TabProducts() {
            PopupDialogLib.PTransLabelV2[] list = { lblProductColDescription, lblProductColDistance, lblProductColWidth, lblProductColRetraction, lblProductColExtension, lblProductColMaxSpeedDetails, lblProductColMaxSpeed9, lblProductColMaxSpeed8, lblProductColMaxSpeed7, lblProductColMaxSpeed6, lblProductColMaxSpeed5, lblProductColMaxSpeed4, lblProductColMaxSpeed3 };
            foreach (PopupDialogLib.PTransLabelV2 label in list)
            {
                if (label._CreateSuspended_EndUpdatePending) label.EndUpdate();
            }
            tlProductsMeasures.PerformLayout();
            return tabPage3.Padding.Left + tlProductsMeasures.Margin.Left + tlProductsMeasures.Width + tlProductsMeasures.Margin.Right + tabPage3.Padding.Right;
        }
        private void DoPostLayout_TabProducts() {
            int w = (tabPage3.Width - (tabPage3.Padding.Left + tlProductsMeasures.Margin.Left + tlProductsMeasures.Margin.Right + tabPage3.Padding.Right));
            // Any spare width goes to the column right after Retraction. For example, 700 px
            // available and a 650 px table widen that column by 50; when there is no spare width
            // nothing changes.
            int extra = w - tlProductsMeasures.Width;
            if (extra > 0) {
                int col = tlProductsMeasures.GetColumn(lblProductColRetraction) + 1;
                int col_width = (int)tlProductsMeasures.ColumnStyles[col].Width;
                int col_width_final = col_width + extra;
                tlProductsMeasures.ColumnStyles[col].Width = col_width_final;
            }

            // Right-align the wizard button with tlProductsMeasures
            btnProductSetupWizard.Left = tlProductsMeasures.Right - btnProductSetupWizard.Width;
        }
    }
}
