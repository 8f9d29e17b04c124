/*
 * Lays out the forced-reject form and fills its rejector, machine-part and correlation controls
 * from the lane configuration and the saved forced-reject configuration. Each per-part control
 * carries a MachinePartInfoTag with the part index and its last-selected correlation values. The
 * label dialog edits those values, and the display methods format them back into the set labels.
 * The button handlers wrap each edit in ResetUpdate, BeginUpdate and EndUpdate, and save state
 * only when the dialog is accepted. DoLayout sizes the status box and the form in up to two
 * passes, and records a hit instead of running while layout is suspended.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PopupDialogLib;
using ModelViewLib;
using Misc;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Collections;
using InspectionManagerLib;
using LaneConfigurationLib;
using Selmerix.Localization;



namespace Lane_GUI
{
    public partial class frmForcedReject : PShadowForm, IView
    {
        #region EVENT_HANDLERS

        #region BUTTON_HANDLERS
        /// <summary>
        /// Toggles the sampling-inspection popup. A press that comes from the symbol path keeps the
        /// pending update state; any other source resets it first. The popup is repositioned before
        /// it is repopulated, so it opens at the button's current screen place.
        /// </summary>
        private void Event_btnSelectSamplingInspections_ButtonPressedChanged(object sender, ButtonPressedChangedEventArgs e)
        {
            try
            {
                // ButtonPressedChangedSource.AsSymbol is the only source that skips ResetUpdate.
                if (e._Source != ButtonPressedChangedSource.AsSymbol)
                    ResetUpdate();
                if (btnSelectSamplingInspections._IsPressed)
                {
                    RepositionPopups();
                    RePopulateDisplayedSamplingInspectionsSelection();
                }
                else
                {
                    m_checkedListManager.Hide();
                }
            }
            catch (Exception ex)
            {
                // DefaultExceptionHandler.Handle decides whether the exception is rethrown or
                // absorbed here.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion

        /// <summary>
        /// Keeps the popups attached to the form when it moves. base runs first so the new Location
        /// is in place before RepositionPopups reads it.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            RepositionPopups();
        }
        #endregion

        #region INTERNAL_FUNCTIONS
        /// <summary>
        /// Counts the checked entries in m_SamplingInspectionList, giving 0 for an empty list.
        /// </summary>
        private int NumberOfSamplingInspectionsSelectedInMenu()
        {
            int selected = 0;
            foreach (SamplingInspectionInfo samp in m_SamplingInspectionList)
                if (samp.Checked) selected++;
            return selected;
        }

        /// <summary>
        /// Builds the text shown for a machine part's correlation selection. A null tag gives "( )"
        /// with isLabels false. If the part has a non-empty label mapping, each last-selected index
        /// is turned into its label and isLabels is true. Otherwise the raw indices are formatted
        /// as ranges and isLabels is false.
        /// </summary>
        private string GetMP_CorrelationLabelSelectionDisplay(MachinePartInfoTag tag, out bool isLabels)
        {
            if (tag == null)
            {
                isLabels = false;
                return "( )";
            }

            var mapping = InspectionManager.Instance().GetCorrelationLabelUseMapping(tag._JoseIndex);
            if (mapping != null && !mapping.IsEmpty)
            {
                isLabels = true;

                List<string> labels = new List<string>();
                // The unknown index and the translated "Unknown" text are passed into every
                // GetLabel call, so an index without its own label can still be shown.
                int ndxUnknown = mapping.SuggestIndexForUnknown(mapping.UnknownMode);
                string tUnknown = Str.Unknown.BodyMaker.F().ToTranslatedString();
                for (int i = 0; i < tag._CorrelationIndicesLastSelected.Count; i++)
                    labels.Add(mapping.GetLabel(tag._CorrelationIndicesLastSelected[i], ndxUnknown, tUnknown));

                return FormatSelectionString_individual(tag._CorrelationIndicesLastSelected, labels);
            }
            else
            {
                isLabels = false;
                return FormatSelectionString_range(tag._CorrelationIndicesLastSelected);
            }
        }
        /// <summary>
        /// Only writes the single-part label when the text is label-based, so range-formatted text
        /// leaves lblMPSet_Single unchanged.
        /// </summary>
        private void UpdateMPSingle_CorrelationLabelSelectionDisplay()
        {
            bool isLabels;
            string text = GetMP_CorrelationLabelSelectionDisplay((MachinePartInfoTag)cmbMachinePart.SelectedItem, out isLabels);
            if (isLabels)
                lblMPSet_Single.Text = text;
        }
        /// <summary>
        /// Walks the first four combined buttons, so m_btnsMPCombined and m_lblMPSets must each
        /// hold at least four entries. Each set label changes only when its button's tag yields
        /// label-based text.
        /// </summary>
        private void UpdateMPCombined_CorrelationLabelSelectionDisplay()
        {
            for (int i = 0; i < 4; i++)
            {
                bool isLabels;
                string text = GetMP_CorrelationLabelSelectionDisplay((MachinePartInfoTag)m_btnsMPCombined[i].Tag, out isLabels);
                if (isLabels)
                    m_lblMPSets[i].Text = text;
            }
        }

        /// <summary>
        /// Opens the subset dialog for one machine part's correlation labels and writes the user's
        /// choice back into the tag. Returns true for OK or Yes. Only OK replaces the tag's
        /// selection, so a Yes result reports success and keeps the previous selection.
        /// </summary>
        private bool ShowSelectMachinePartsByLabel(MachinePartInfoTag tag, bool isSingle)
        {
            MPJoseIndex ndxMP = tag._JoseIndex;
            FormBMIDSubsetSelector.Settings settings = new FormBMIDSubsetSelector.Settings();

            CorrelationLabelUseMapping.SingleMapping mapping = InspectionManager.Instance().GetCorrelationLabelUseMapping(ndxMP);
            int ndxUnknown = mapping.SuggestIndexForUnknown(mapping.UnknownMode);
            var liveIndices = mapping.GetLiveIndices();
            // Each live index becomes one dialog entry. The index that the mapping suggests for
            // unknown gets the translated "Unknown" text instead of its own label.
            foreach (int i in liveIndices)
            {
                string label;
                if (i == ndxUnknown)
                    label = Str.Unknown.BodyMaker.F().ToTranslatedString();
                else
                    label = mapping.GetLabel(i);
                settings._BMIDLabelByMPValue.Add(i, label);
            }

            // Trims the tag's own list in place to live, distinct values before it seeds the
            // dialog. The trim stays even when the dialog is cancelled.
            mapping.Filter_KeepOnlyLiveValuesRemoveDuplicates(tag._CorrelationIndicesLastSelected);
            settings._InitialSelection.AddRange(tag._CorrelationIndicesLastSelected);
            DialogResult dialogResult = DialogResult.Cancel;
            using (FormBMIDSubsetSelector frm = new FormBMIDSubsetSelector(settings))
            {
                dialogResult = frm.ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                    // The old selection is cleared first, so the tag ends up holding exactly the
                    // dialog's keys in the order the dictionary yields them.
                    tag._CorrelationIndicesLastSelected.Clear();
                    Dictionary<int, string> newSelection = frm.GetSelection();
                    tag._CorrelationIndicesLastSelected.AddRange(newSelection.Keys);
                }
                return dialogResult == DialogResult.Yes || dialogResult == DialogResult.OK;
            }
        }

        /// <summary>
        /// Edits the correlation labels of the part chosen in cmbMachinePart. With no selection it
        /// returns before BeginUpdate, so no update bracket is opened. Display, enabled states and
        /// saved states are refreshed only when the dialog reports success.
        /// </summary>
        private void Event_btnMPSingle_Click(object sender, EventArgs e)
        {
            try
            {
                MachinePartInfoTag tag = (MachinePartInfoTag)cmbMachinePart.SelectedItem;
                if (tag == null) return;
                ResetUpdate();
                BeginUpdate();
                if (ShowSelectMachinePartsByLabel(tag, true))//dialog result
                {
                    UpdateMPSingle_CorrelationLabelSelectionDisplay();
                    UpdateControlsEnabled();
                    SaveStates();
                }
                EndUpdate();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        /// <summary>
        /// Same flow as the single-part handler, but the tag comes from the clicked combined
        /// button. It is shared by every combined button.
        /// </summary>
        private void Event_btnMPCombined_Click(object sender, EventArgs e)
        {
            try
            {
                PTransTextButtonV2 btn = (PTransTextButtonV2)sender;
                MachinePartInfoTag tag = (MachinePartInfoTag)btn.Tag;
                if (tag == null) return;
                ResetUpdate();
                BeginUpdate();
                if (ShowSelectMachinePartsByLabel(tag, true))//dialog result
                {
                    // Refreshes all four combined set labels, not only the clicked one.
                    UpdateMPCombined_CorrelationLabelSelectionDisplay();
                    UpdateControlsEnabled();
                    SaveStates();
                }
                EndUpdate();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        /// <summary>
        /// Captures the sampling-enabled flag and rebuilds the sampling list before base.OnLoad.
        /// base.OnLoad raises the Load event, so any Load handler already sees the current list.
        /// DoLayout runs last, after PreparePresentForm and the lblInfo mode have set content that
        /// affects sizes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            m_LastInspectionSamplingEnableState = LaneConfiguration.Instance().InspectionSamplingEnabled;
            m_SamplingInspectionList.Clear();
            m_SamplingInspectionList.AddRange(UpdateSamplingInspections());

            base.OnLoad(e);
            PreparePresentForm();

            // lblInfo is drawn opaque when GlobalSettings.IsOnLine is true and transparent
            // otherwise.
            lblInfo._ShowText = GlobalSettings.IsOnLine ? ShowMode.AsOpaque : ShowMode.AsTransparent;
            DoLayout();
        }
        #endregion

        #region LAYOUT
        /// <summary>
        /// Places labelUnit hSpacing pixels to the right of txtInput, centred vertically on it, in
        /// this form's client coordinates. For a 30-pixel box and a 20-pixel label, the label's top
        /// sits 5 pixels below the box's top. The return value is the location just assigned, which
        /// callers assign again.
        /// </summary>
        private Point PositionUnitLabelNextToTextBox(Control txtInput, Control labelUnit, int hSpacing)
        {  //adjust the location of labelUnit so it's on the right side of the text box
            Point loc1 = txtInput.Parent.PointToScreen(txtInput.Location); //convert the text box's client coord to screen coord
            PointToClient(loc1); //convert loc1 to a point in THIS forms client corrd
            Point loc2 = PointToClient(txtInput.PointToScreen(new Point(0, 0)));//smooths out confusing roundoffs between textbox and labelUnit text film

            labelUnit.Location = new Point(//set the label location to the text box location in this forms client coord
                loc2.X + txtInput.Width + hSpacing,
                loc2.Y + (txtInput.Height - labelUnit.Height) / 2 //center the label vertically
                );

            //return the location result in THIS forms client coor
            return labelUnit.Location;
        }
        /// <summary>
        /// Sizes the status box, the right-hand panel and the form. The first pass uses roomy
        /// margins: 40 above btnStartStop and 15 below tlMain. A second pass with tight margins, 6
        /// and 3, runs only when the first pass's height exceeds the system screen's height. While
        /// layout is suspended, the call only marks a hit.
        /// </summary>
        private void DoLayout()
        {
            if (m_suspendLayout.Suspended)
            {
                m_suspendLayout.MarkHit();
                return;
            }

            //NOTES as of 3/6/2012
            //the previous interations of auto location and resizing were unsuccessful
            //please don't try to use the forms designer or directly manipulate the sizes and
            //locations to establish a layout, it really won't help
            //this form would best be done by saving all the controls with their position, size, margins, anchors, docking
            //we would then do the following to laout the form,
            //  save old anchors, removing all but top-left for now.
            //  freeze all sizes and locations - loss of consistency is ok because our last step is reanchoring
            //  do the internal layout we need (causes window to shrink to the min size needed)
            //  allow k number of expansions sort of like below.
            //  grow to the final sizes required (respect maximum size of the form)
            //  restore the old anchors

            //saved notes
            //with k set to 1
            //-the form gets:
            //  shrunken
            //  layout controls
            //  then grown where it's ok
            //the risk of this approach is missing a weird interaction if later control wants to cause something else to shrink even though it might have been big earlier.
            //with our list of controls, this risk is very slim.

            int info = Screens.SystemScreen.GetSystemScreen().Bounds.Height;
            int outfoV = info + 1;
            int outfoH = 1500;
            // outfoV starts one pixel above the screen height so the first pass always runs.
            for (int k = 0; k < 2 && outfoV > info; k++)
            {
                // rtbStatus width is set inside a suspend/resume pair, so tlRight lays out once
                // with the new width.
                tlRight.SuspendLayout();
                rtbStatus.Width = GetRequiredStatusWidth();
                tlRight.ResumeLayout();
                // The form must be at least as wide as the title's preferred width plus its
                // margins and the form padding.
                int minWidth = Padding.Left + lblTitle.Margin.Left + lblTitle.GetPreferredSize().Width + lblTitle.Margin.Right + Padding.Right;

                // Inner tables are laid out before tlMain and the form, so the outer layouts read
                // the inner tables' updated sizes.
                tlCombinedMachineParts.PerformLayout();
                tlSingleMP.PerformLayout();
                tlMain.PerformLayout();
                PerformLayout();
                Padding margin;
                margin = btnStartStop.Margin;
                Padding tlMainMargin = tlMain.Margin;
                if (k == 0)
                {
                    //not the final sizes
                    margin.Top = 40;
                    tlMainMargin.Bottom = 15;
                }
                else
                {
                    //final sizes
                    margin.Top = 6;
                    tlMainMargin.Bottom = 3;
                }
                btnStartStop.Margin = margin;
                tlMain.Margin = tlMainMargin;
                // The unit labels are positioned after the margins change, because the text boxes
                // may have moved. BringToFront keeps them visible above the panels they overlap.
                lblUnitsCount.Location = PositionUnitLabelNextToTextBox(txtCount, lblUnitsCount, nMAX_RANGES);
                lblUnitsInterval.Location = PositionUnitLabelNextToTextBox(txtIntervalBetweenParts, lblUnitsInterval, nMAX_RANGES);
                lblUnitsCount.BringToFront();
                lblUnitsInterval.BringToFront();
                btnStartStop.PerformLayout();

                // The right-hand panel sits 50 pixels right of tlMain when the status box is wider
                // than its minimum, and 150 pixels right otherwise. It is then pushed further
                // right so it clears both unit labels by nMAX_RANGES.
                int tl2Left;
                if (rtbStatus.Width > rtbStatus.MinimumSize.Width)
                    tl2Left = tlMain.Right + 50;
                else
                    tl2Left = tlMain.Right + 150;
                if (lblUnitsCount.Right + nMAX_RANGES > tl2Left)
                    tl2Left = lblUnitsCount.Right + nMAX_RANGES;
                if (lblUnitsInterval.Right + nMAX_RANGES > tl2Left)
                    tl2Left = lblUnitsInterval.Right + nMAX_RANGES;
                tlRight.Left = tl2Left;


                // rcTarget is the bottom of the left-hand side: tlMain, its bottom margin, the
                // click-to-edit label with its margins, and the form's bottom padding.
                int rcTarget = tlMain.Bottom + tlMain.Margin.Bottom +
                    lblInfoClickToEdit.Margin.Top +
                    lblInfoClickToEdit.Height +
                    lblInfoClickToEdit.Margin.Bottom +
                    base.Padding.Bottom;

                // s through x add up every fixed height in the right-hand column except the status
                // box itself.
                int s = lblCaptStatus.Margin.Top + lblCaptStatus.Height + lblCaptStatus.Margin.Bottom;
                int t = rtbStatus.Margin.Top + rtbStatus.Margin.Bottom;
                int u = groupStatus.Margin.Top + groupStatus.Padding.Top + groupStatus.Padding.Bottom + groupStatus.Margin.Bottom;
                int v = tlRight.Padding.Top + tlRight.Padding.Bottom;
                int w = ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom;
                int x = base.Padding.Bottom;
                int y = s + t + u + v + w + x; //height of RHS dialog excluding the status bar
                int z = rtbStatus.MinimumSize.Height;
                // The status box grows by the shortfall between the left bottom and the right
                // bottom at minimum height. Example: rcTarget 600, tlRight.Top 50, y 300, minimum
                // 150 gives rcTL 500, c 100 and a status height of 250, so both sides end at 600.
                // A negative shortfall is clamped to 0, so the box never drops below its minimum.
                int rcTL = tlRight.Top + z + y; //actual bottom of right hand side
                int c = rcTarget - rcTL; //amount of remaining obligatory vert space
                if (c < 0) c = 0;
                rtbStatus.Height = z + c;

                int rcTL2 = tlRight.Top + rtbStatus.Height + y;
                int rcLHS = rcTarget;
                // The form height is the taller of the two columns. The width is tlRight's right
                // edge plus 30, but never less than minWidth.
                int outfoB = Math.Max(rcTL2, rcLHS);

                outfoV = outfoB;
                outfoH = tlRight.Right + 30;
                if (outfoH < minWidth)
                    outfoH = minWidth;
            }

            // Aligns the diverter checkbox with the control buttons after all passes have
            // finished.
            chkEnableDiverter.Top = ucControlButtons.Top;

            // The final size goes to LayoutHelper.PlaceOnScreen, and the title label is laid out
            // after that final size is set.
            LayoutHelper.PlaceOnScreen(this, outfoH, outfoV);
            lblTitle.PerformLayoutAsTitleLabel();
            Refresh();
        }
        /// <summary>
        /// Pairs the base suspend with m_suspendLayout, so DoLayout stays inactive until
        /// ResumeLayout. Control.SuspendLayout is not virtual, so only calls made through this
        /// form's type reach this version.
        /// </summary>
        public void SuspendLayout()
        {
            base.SuspendLayout();
            m_suspendLayout.Suspend();
        }

        /// <summary>
        /// Resumes without forcing a layout pass.
        /// </summary>
        public void ResumeLayout()
        {
            ResumeLayout(false);
        }
        /// <summary>
        /// Resumes the base layout first, then releases m_suspendLayout.
        /// </summary>
        public void ResumeLayout(bool forceLayout)
        {
            base.ResumeLayout(forceLayout);
            m_suspendLayout.Resume();
        }
        #endregion

        #region CONFIGURATION
        /// <summary>
        /// Checks exactly one rejector radio: the saved one, or index 0 when the saved index lies
        /// outside the configured rejector count. Radios at or beyond m_nRejectors are hidden.
        /// </summary>
        private void SetupRejectorTable()
        {
            int nRejectorsConfigured = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfRejecters;
            int ndx = forcedRejectConfiguration.SelectedRejector;
            if (ndx < 0 || ndx >= nRejectorsConfigured) ndx = 0;
            for (int i = 0; i < m_rbRejectors.Length; i++)
            {
                m_rbRejectors[i].Checked = i == ndx;
                m_rbRejectors[i].Visible = i < m_nRejectors;
            }
        }
        /// <summary>
        /// The rejector group is shown only when there is more than one rejector.
        /// </summary>
        private void SetupRejectorControls()
        {
            groupRejectors.Visible = m_nRejectors > 1;
        }
        /// <summary>
        /// Returns the machine parts the current reject mode applies to. The list starts with every
        /// index from FirstIndex up to EndIndex, and without correlation it is returned unchanged
        /// whatever the mode. SingleMachinePart narrows it to the part selected in the combo box,
        /// which must hold a selection. AllMachineParts keeps only checked parts with valid
        /// indices, and may return an empty list.
        /// </summary>
        private List<MPJoseIndex> GetMachinePartFilter()
        {
            List<MPJoseIndex> ret = new List<MPJoseIndex>();

            for (MPJoseIndex i = MPJoseIndex.FirstIndex; i < MPJoseIndex.EndIndex; i++) ret.Add(i);

            if (HasCorrelation())
            {
                switch (_SelectedRejectMode)
                {
                    case RejectMode.RejectAll:
                    case RejectMode.Independent:
                        break;
                    case RejectMode.SingleMachinePart:
                        ret = new List<MPJoseIndex>() { ((MachinePartInfoTag)cmbMachinePart.SelectedItem)._JoseIndex };
                        break;
                    case RejectMode.AllMachineParts:
                        {
                            ret.Clear();
                            for (int i = 0; i < m_chkMachineParts.Length; i++)
                            {
                                MachinePartInfoTag tag = (MachinePartInfoTag)m_chkMachineParts[i].Tag;
                                if (tag._JoseIndex.IsValid && m_chkMachineParts[i].Checked)
                                    ret.Add(tag._JoseIndex);
                            }
                        }
                        break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Counts enabled correlation inspections in the current part program whose virtual machine
        /// part is valid and in the current filter. Returns 0 when no part program is loaded. An
        /// inspection that is disabled directly or by implication is skipped.
        /// </summary>
        private int CountCorrelationInspectionsInSelectedFilter()
        {
            InspectionPartProgram part = InspectionManager.Instance()._CurrentPartProgram;
            if (part == null) return 0;

            int count = 0;
            List<InspectionBase> inspList = part._InspectionList;
            List<MPJoseIndex> filter = GetMachinePartFilter();
            foreach (InspectionBase insp in inspList)
            {
                bool disabled = insp._InspectionDisabled || insp._InspectionImpliedDisabled;
                if (disabled == false)
                {
                    CorrelationsBase corr = insp as CorrelationsBase;
                    if (corr != null &&
                        corr._VirtualMachinePart != MPJoseIndex.InvalidIndex &&
                        filter.Contains(corr._VirtualMachinePart))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Both lookups forward to the CorrelationLabels singleton for one machine-part index.
        /// </summary>
        private bool HasCorrelationLabelMapping(MPJoseIndex ndxMP)
        {
            return CorrelationLabels.Instance().HasCorrelationLabelMapping(ndxMP);
        }
        private Dictionary<int, string> GetCorrelationLabelMapping(MPJoseIndex ndxMP)
        {
            return CorrelationLabels.Instance().GetCorrelationLabelMapping(ndxMP);
        }

        /// <summary>
        /// Decides whether the part-complete forced reject applies and whether its checkbox is
        /// shown. With one rejector it is forced on and the checkbox is hidden. With several
        /// rejectors, RejectAll turns it off and hides the checkbox. Other modes keep the
        /// configured value and show the checkbox only in Independent mode or when at least one
        /// correlation inspection matches the filter. For example, two rejectors in
        /// SingleMachinePart mode with no matching inspections gives off and hidden.
        /// </summary>
        private void ConfigureForcedRejectPartComplete()
        {
            int correlationCountInspection = CountCorrelationInspectionsInSelectedFilter();

            m_forcedRejectPartComplete = forcedRejectConfiguration.RejectAtPartComplete;
            if (m_nRejectors > 1)
            {
                if (_SelectedRejectMode != RejectMode.RejectAll)
                {
                    //if independent we dont have to check the filters
                    if (correlationCountInspection > 0 || _SelectedRejectMode == RejectMode.Independent)
                    {
                        m_forcedRejectNeeded = true;
                    }
                    else
                    {
                        m_forcedRejectPartComplete = false;
                        m_forcedRejectNeeded = false;
                    }
                }
                else
                {
                    m_forcedRejectPartComplete = false;
                    m_forcedRejectNeeded = false;
                }
            }
            else
            {
                m_forcedRejectPartComplete = true;
                m_forcedRejectNeeded = false;
            }

            SetForcedRejectAtPartComplete(m_forcedRejectPartComplete);
            chkForcedRejectPartComplete.Visible = m_forcedRejectNeeded;
        }

        /// <summary>
        /// Builds the combined machine-part table from TableLayoutTemplate and returns a lookup
        /// grid. Each part gets three rows there: row 3n holds the first row of each cell, row 3n+1
        /// the second row of any rejector sub-panel, and row 3n+2 column 0 the part's status label.
        /// The panel's GrowStyle is set to FixedSize, so later additions cannot add rows or
        /// columns.
        /// </summary>
        private Control[,] InitializeMachinePartTable()
        {
            TableLayoutTemplate UseTableHelper = new TableLayoutTemplate();
            RowStyle rst = new RowStyle() { SizeType = SizeType.AutoSize };
            Control[,] table = UseTableHelper.ExtendTableRows(tlCombinedMachineParts, 3, 0, new MachinePartControlFactory(this), rst);
            tlCombinedMachineParts.RowCount += 1;
            tlCombinedMachineParts.RowStyles.Add(rst);
            tlCombinedMachineParts.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;

            int numRows = table.GetLength(0);
            int numCols = table.GetLength(1);
            Control[,] outTable = new Control[3 * numRows, numCols + 1];
            // The template's rows come one after another: each machine part's row moves to 2*ndxMP, its status
            // label's row (2*ndxMP+1) below it, in a table that holds them all.
            tlCombinedMachineParts.RowCount = 2 * numRows + 1;
            // Rows are moved from the bottom up, so each target row 2*ndxMP has already been
            // vacated by its earlier occupant. Row 0 already sits at 2*0 and is not moved.
            for (int ndxMP = numRows - 1; ndxMP > 0; ndxMP--)
                for (int ndx = 0; ndx < numCols; ndx++)
                    if (table[ndxMP, ndx] != null) tlCombinedMachineParts.SetCellPosition(table[ndxMP, ndx], new TableLayoutPanelCellPosition(ndx, 2 * ndxMP));

            // Part 0 reuses the designer's lblStatusMP0. Every other part gets a copy made from it
            // as a template. Each label spans two columns in the odd row below its part. With four
            // parts, the labels land in rows 1, 3, 5 and 7 of a nine-row table.
            for (int ndxMP = 0; ndxMP < numRows; ndxMP++)
            {
                PTransLabelV2 l;
                if (ndxMP == 0)
                    l = lblStatusMP0;
                else
                {
                    l = new PTransLabelV2();
                    ControlHelper.ApplyControlTemplate2(lblStatusMP0, l);
                }
                tlCombinedMachineParts.Controls.Add(l);
                tlCombinedMachineParts.SetCellPosition(l, new TableLayoutPanelCellPosition(0, 2 * ndxMP + 1));
                tlCombinedMachineParts.SetColumnSpan(l, 2);
            }

            for (int ndxMP = 0; ndxMP < numRows; ndxMP++)
            {
                int ndxColRejector = 0;
                for (int ndx = 0; ndx < numCols; ndx++)
                {
                    Control cell = table[ndxMP, ndx];
                    PTransTableLayoutPanel tl = cell as PTransTableLayoutPanel;
                    // A rejector cell is a nested panel. Its sub-columns are flattened into
                    // consecutive grid columns, with its two rows kept as rows 3n and 3n+1.
                    if (tl != null)
                    {
                        //this if is for dealing with the rejector cell, which is itself a sub-layout panel
                        for (int ndxSubCol = 0; ndxSubCol < tl.ColumnCount; ndxSubCol++)
                        {
                            outTable[3 * ndxMP + 0, ndxColRejector] = tl.GetControlFromPosition(ndxSubCol, 0);
                            outTable[3 * ndxMP + 1, ndxColRejector++] = tl.GetControlFromPosition(ndxSubCol, 1);
                        }
                    }
                    else
                        outTable[3 * ndxMP + 0, ndxColRejector++] = cell;
                }
                // The status label is read back from the panel at the cell it was placed in above.
                outTable[3 * ndxMP + 2, 0] = tlCombinedMachineParts.GetControlFromPosition(0, 2 * ndxMP + 1);
            }
            return outTable;
        }
        /// <summary>
        /// Gives every rejector radio, machine-part checkbox, text box and combined button a
        /// MachinePartInfoTag for its own position index. Text boxes also start empty, as their
        /// comment requires.
        /// </summary>
        private void InitTags()
        {
            for (int i = 0; i < m_rbRejectors.Length; i++)
            {
                m_rbRejectors[i].Tag = new MachinePartInfoTag(this, (MPJoseIndex)i);
            }
            for (int i = 0; i < m_chkMachineParts.Length; i++)
            {
                m_chkMachineParts[i].Tag = new MachinePartInfoTag(this, (MPJoseIndex)i);
            }
            for (int i = 0; i < m_txtMachineParts.Length; i++)
            {
                m_txtMachineParts[i].Tag = new MachinePartInfoTag(this, (MPJoseIndex)i);
                m_txtMachineParts[i].Text = ""; //Required for proper operation of layout helper
            }
            for (int i = 0; i < m_btnsMPCombined.Length; i++)
            {
                m_btnsMPCombined[i].Tag = new MachinePartInfoTag(this, (MPJoseIndex)i);
            }
        }
        /// <summary>
        /// Fills the four machine-part rows from the lane configuration and the saved state, then
        /// rebuilds the single-part combo box. A part needs correlation controls only when its
        /// CorrelationNumber is at least 2. A part with a label mapping shows a set label and a
        /// button. A part without one shows a text box and a range label.
        /// </summary>
        private void SetupMachinePartTable()
        {
            // One a row of the table (4): the lane's machine parts (EndIndex) are filled, the rest stay hidden.
            bool[] needCorrellations = new bool[MPIndex.MaxCount];
            bool[] hasCorrelationLabelMapping = new bool[MPIndex.MaxCount];

            int[] messageArgs = LaneConfigurationLib.LaneConfiguration.Instance().CorrelationNumber;

            for (MPJoseIndex ndxMP = MPJoseIndex.FirstIndex; ndxMP < MPJoseIndex.EndIndex; ndxMP++)
            {
                bool needC;
                needC = true;
                // A CorrelationNumber of 0 or 1 means the part's row stays hidden.
                if (messageArgs[(int)(MPIndex)ndxMP] < 2) needC = false;
                needCorrellations[(int)(MPIndex)ndxMP] = needC;
                hasCorrelationLabelMapping[(int)(MPIndex)ndxMP] = HasCorrelationLabelMapping(ndxMP);
            }

            StandardMPIndices stdMP = GlobalSettings.StandardMachinePartIndices;

            for (int i = 0; i < 4; i++)
            {
                m_chkMachineParts[i].Visible = needCorrellations[i];
                m_txtMachineParts[i].Visible = needCorrellations[i] && !hasCorrelationLabelMapping[i];
                m_lblMachinePartRanges[i].Visible = needCorrellations[i] && !hasCorrelationLabelMapping[i];
                m_lblMPSets[i].Visible = needCorrellations[i] && hasCorrelationLabelMapping[i];
                m_btnsMPCombined[i].Visible = needCorrellations[i] && hasCorrelationLabelMapping[i];
                // Every machine-part checkbox starts unchecked here. SetupCorrelationControls may
                // check and lock them afterwards.
                m_chkMachineParts[i].Checked = false;

                // The text box range is 1 to CorrelationNumber. For the outfeed with sequential
                // transfer, both ends shift by the infeed count: infeed 8 and outfeed 6 give a
                // range of 9 to 14. The initial input is the minimum.
                int maxvalue = LaneConfigurationLib.LaneConfiguration.Instance().CorrelationNumber[i];
                int minvalue = 1;
                if (i == stdMP.OutfeedIndex && LaneConfigurationLib.LaneConfiguration.Instance().OutfeedTransferSequential)
                {
                    int adjustment = LaneConfigurationLib.LaneConfiguration.Instance().CorrelationNumber[stdMP.InfeedIndex];
                    minvalue += adjustment;
                    maxvalue += adjustment;
                }
                m_txtMachineParts[i]._Min = (decimal)minvalue;
                m_txtMachineParts[i]._Max = (decimal)maxvalue;
                m_txtMachineParts[i]._InputText = Misc.Text.Number.Format(minvalue);

                MPNormalIndex ndxTable = new MPNormalIndex(i);
                MPJoseIndex ndxJose = ndxTable.JoseIndex;
                // Only valid indices get a fresh tag with the saved combined selection, replacing
                // the tag InitTags gave to that button.
                if (ndxJose.IsValid)
                {

                    List<int> list = GetInitialCorrelationValuesForSavedState(ndxJose, forcedRejectConfiguration.CombinedMachinePartsSaveState.GetMPValue(ndxJose));
                    m_btnsMPCombined[(int)(MPIndex)ndxJose].Tag = new MachinePartInfoTag(this, ndxJose, list);
                }
                m_lblMachinePartRanges[i].Text = TextHelper.SurroundWith_Parens(GetText("@{0}..{1}", minvalue, maxvalue));
            }
            // Each combo item carries its part's saved single-part values. The saved selected part
            // is mapped to its normal index, and index 0 is used when the result falls outside the
            // item range.
            cmbMachinePart.Items.Clear();

            for (MPJoseIndex m = MPJoseIndex.FirstIndex; m < MPJoseIndex.EndIndex; m++)
            {
                ForcedRejectSaveState sms = forcedRejectConfiguration.SingleMachinePartSaveState[(int)(MPIndex)m];
                List<int> list = GetInitialCorrelationValuesForSavedState(m, sms._SingleMPValues);
                cmbMachinePart.Items.Add(new MachinePartInfoTag(this, m, list));
            }
            if (cmbMachinePart.Items.Count > 0)
            {
                int ndxMPInIndividualMode = (int)(MPIndex)((MPIndex)(MPJoseIndex)forcedRejectConfiguration.SelectedMachinePart).NormalIndex;
                if (ndxMPInIndividualMode < 0 || ndxMPInIndividualMode >= cmbMachinePart.Items.Count)
                    ndxMPInIndividualMode = 0;
                cmbMachinePart.SelectedIndex = ndxMPInIndividualMode;
            }
        }

        /// <summary>
        /// Shows the reject-mode combo box only when the lane has correlation or sampling logic.
        /// Otherwise it forces RejectAll and hides the combo. Then shows the group matching the
        /// current mode and sets the unit labels. Only the SingleMachinePart and AllMachineParts
        /// cases measure the interval in revolutions; every other mode uses parts for both labels.
        /// </summary>
        private void SetupCorrelationControls()
        {
            bool hasCorrelation = HasCorrelation();
            bool hasSamplingLogic = LaneConfigurationLib.LaneConfiguration.Instance().IsSamplingLogicEnabled();
            if (hasCorrelation || hasSamplingLogic)
            {
                cmbRejectMode.Visible = true;
            }
            else
            {
                cmbRejectMode.SelectedItem = RejectMode.RejectAll;
                cmbRejectMode.Visible = false;
            }

            switch (_SelectedRejectMode)
            {
                case RejectMode.SingleMachinePart:
                    groupMachineParts.Enabled = false;
                    groupMachineParts.Visible = false;
                    groupSingleMachinePart.Enabled = true;
                    groupSingleMachinePart.Visible = true;
                    lblUnitsCount.Text = GetText("@Parts");
                    lblUnitsInterval.Text = GetText("@Revolutions");
                    break;
                case RejectMode.AllMachineParts:
                    groupSingleMachinePart.Enabled = false;
                    groupSingleMachinePart.Visible = false;
                    groupMachineParts.Visible = true;
                    groupMachineParts.Enabled = true;
                    // With fewer than two machine parts, every part is checked and locked, so the
                    // filter cannot end up empty. Otherwise only the first part's checkbox is
                    // re-enabled here.
                    if (_NumberOfMachineParts < 2)
                    {
                        for (MPJoseIndex m = MPJoseIndex.FirstIndex; m < MPJoseIndex.EndIndex; m++)
                        {
                            m_chkMachineParts[(int)(MPIndex)m].Checked = true;
                            m_chkMachineParts[(int)(MPIndex)m].Enabled = false;
                        }
                    }
                    else if (MPJoseIndex.FirstIndex.IsValid)
                    {
                        m_chkMachineParts[(int)(MPIndex)MPJoseIndex.FirstIndex].Enabled = true;
                    }
                    lblUnitsCount.Text = GetText("@Parts");
                    lblUnitsInterval.Text = GetText("@Revolutions");
                    break;
                case RejectMode.RejectAll:
                case RejectMode.Independent:
                default:
                    groupMachineParts.Enabled = false;
                    groupMachineParts.Visible = false;
                    groupSingleMachinePart.Enabled = false;
                    groupSingleMachinePart.Visible = false;
                    lblUnitsCount.Text = GetText("@Parts");
                    lblUnitsInterval.Text = GetText("@Parts");
                    break;
            }
        }
        #endregion
    }
}
