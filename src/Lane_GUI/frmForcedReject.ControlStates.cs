/*
 * Handles the events and refresh logic that keep the forced-reject form's controls consistent with
 * the selected reject mode, machine parts, sampling inspections and run state. Event handlers and
 * public entry points wrap their work in BeginUpdate/EndUpdate, which suspends layout and a set of
 * suspender objects and nests through the counter m_ctrUpdate. While suspended,
 * UpdateControlsEnabled and UpdateSamplingRejectableStatus only call MarkHit and return. Enabled
 * state is collected in a dictionary and applied in one pass, and btnStartStop is disabled
 * whenever any blocking condition is found. PreparePresentForm and EndPartProgramChange rebuild
 * the controls and restore saved states with LoadStates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.UtilityClasses;
using ModelViewLib;
using Selmerix.Localization;
using PopupDialogLib;
using Misc;
using LaneConfigurationLib;
using Misc.GUI;
using Misc.Text;

namespace Lane_GUI {
    public partial class frmForcedReject : PShadowForm, IView {

        /// <summary>
        /// Rebuilds the frequency combo and machine-part controls for the newly chosen mode,
        /// reloads the saved states, then refreshes enabled and visible state inside one
        /// BeginUpdate/EndUpdate bracket, so the suspended update methods do not run part-way
        /// through the sequence.
        /// </summary>
        void Event_cmbRejectMode_SelectedIndexChanged(object sender,EventArgs e) {
            try {
                BeginUpdate();

                SetupFrequencyCombo();
                ReSetupMachineParts();
                LoadStates();
                UpdateControlsEnabled();
                UpdateControlsVisible();
                // Only Single and Combined modes have a correlation-label display to refresh;
                // Sampling and Inactive match neither case.
                switch (_SelectedRejectMode) {
                    case LaneConfigurationLib.RejectMode.Single:
                        UpdateMPSingle_CorrelationLabelSelectionDisplay();
                        break;
                    case LaneConfigurationLib.RejectMode.Combined:
                        UpdateMPCombined_CorrelationLabelSelectionDisplay();
                        break;
                }
                SetImpliedStates();
                DoLayout();
                
                EndUpdate();
            } catch (Exception ex) {
                // When Handle returns true, the exception is rethrown with throw;, which keeps its
                // stack trace; otherwise the handler returns normally.
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
            return;
        } //end of Event_cmbRejectMode_SelectedIndexChanged

        void Event_cmbMachinePart_SelectedIndexChanged(object sender,EventArgs e) {
            try {
                BeginUpdate();
                // Undoes implied states before the new selection is applied; SetImpliedStates near
                // the end applies them again for the new selection.
                RestoreStatesThatWereImplicit();
                MachinePartInfoTag info = (MachinePartInfoTag)cmbMachinePart.SelectedItem;

                // Layout of the single-part group stays suspended through both branches and
                // resumes after SetImpliedStates.
                groupSingleMachinePart.SuspendLayout();
                
                // With no part selected, the range and set labels are emptied and no range is
                // applied to the number field.
                if (info == null) {
                    lblMPRange.Text = "";
                    lblMPSet_Single.Text = "";
                    UpdateControlsVisible();
                } else {
                    MPJoseIndex jose_index = LaneConfiguration.Instance().MPJoseIndex(info._Index);
                    // CorrelationNumber is indexed by the MPIndex cast of the part's jose index
                    // and gives the highest valid number, since numbering starts at 1.
                    int max = LaneConfiguration.Instance().CorrelationNumber[(int)(MPIndex)jose_index];
                    int min = 1;
                    // When outfeed transfer is sequential, outfeed numbers continue after the
                    // infeed ones. Example: infeed count 4 and outfeed count 3 give min 1+4=5 and
                    // max 3+4=7.
                    if ((int)(MPIndex)jose_index == GlobalSettings.StandardMachinePartIndices.OutfeedIndex  && LaneConfiguration.Instance().OutfeedTransferSequential) {
                        int n_inf = LaneConfiguration.Instance().CorrelationNumber[GlobalSettings.StandardMachinePartIndices.InfeedIndex];
                        min += n_inf;
                        max += n_inf;
                    }
                    txtMachinePartNums._Min = min;
                    txtMachinePartNums._Max = max;
                    // Restores the text last entered for this part when a saved state exists;
                    // ForceValidate then checks it against the new min/max.
                    if (_SelectedSingleMachinePartSaveState != null) {
                        txtMachinePartNums._InputText = _SelectedSingleMachinePartSaveState._SingleMPValues;
                    }
                    txtMachinePartNums.ForceValidate();

                    // With min 5 and max 7, the label shows 5..7 wrapped by SurroundWith_Parens.
                    lblMPRange.Text = TextHelper.SurroundWith_Parens(GetText("@{0}..{1}",min,max));
                    UpdateMPSingle_CorrelationLabelSelectionDisplay();
                    UpdateControlsEnabled();
                    UpdateControlsVisible();
                    SaveStates();
                    groupSingleMachinePart.PerformLayout();

                }
                SetImpliedStates();
                groupSingleMachinePart.ResumeLayout();
                Invalidate();
                EndUpdate();
                   
            } catch (Exception ex) {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
            return;
        } //end of Event_cmbMachinePart_SelectedIndexChanged

        /// <summary>
        /// Sets the part-complete flag from code and keeps m_forcedRejectPartComplete equal to the
        /// checkbox. The warning label is shown only when a forced reject is needed and
        /// part-complete rejection is on.
        /// </summary>
        void SetForcedRejectAtPartComplete(bool doRejectAtPartComplete) {
            BeginUpdate();
            // Inside BeginUpdate, UpdateSamplingRejectableStatus is suspended and only records a
            // hit.
            m_checkedListManager.Refresh();
            UpdateSamplingRejectableStatus();
            // The CheckedChanged handler is detached while Checked is assigned, so the assignment
            // does not re-enter this method through
            // Event_chkForcedRejectPartComplete_CheckedChanged.
            chkForcedRejectPartComplete.CheckedChanged -= Event_chkForcedRejectPartComplete_CheckedChanged;
            m_forcedRejectPartComplete = chkForcedRejectPartComplete.Checked = doRejectAtPartComplete;
            chkForcedRejectPartComplete.CheckedChanged += Event_chkForcedRejectPartComplete_CheckedChanged;
            lblRejectWarning._ShowText = (m_forcedRejectNeeded && m_forcedRejectPartComplete) ? ShowMode.ShowObligatory : ShowMode.Hide;
            SaveStates();
            EndUpdate();
        } //end of SetForcedRejectAtPartComplete

        void Event_chkForcedRejectPartComplete_CheckedChanged(object sender,EventArgs e) {
            try {
                // User toggles go through the same method as changes made from code, so the saved
                // state and the warning label stay in step.
                SetForcedRejectAtPartComplete (chkForcedRejectPartComplete.Checked);
                
            } catch (Exception ex) {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
            return;
        } //end of Event_chkForcedRejectPartComplete_CheckedChanged

        /// <summary>
        /// A machine-part checkbox change undoes the implied states, re-evaluates the enabled and
        /// visible controls, saves, and then applies the implied states again.
        /// </summary>
        void Event_chkMachinePart_CheckedChanged(object sender,EventArgs e) {
            try {
                BeginUpdate();
                RestoreStatesThatWereImplicit();
                UpdateControlsEnabled();
                UpdateControlsVisible();

                SaveStates();
                SetImpliedStates();
                EndUpdate();
            
            } catch (Exception ex) {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
            return;
        } //end of Event_chkMachinePart_CheckedChanged

        /// <summary>
        /// After a rejector radio button changes, refreshes the rejector-before-sensor symbols and
        /// the sampling warning, then tells the checked list that its data changed.
        /// </summary>
        void Event_groupRejectors_RadioButtonsUpdated(object sender,EventArgs e) {
            try {
                m_rejectorBeforeSensor.UpdateSymbolTexts();
                UpdateSamplingRejectableStatus();
                m_checkedListManager.NotifyDataValuesChanged();
            } catch (Exception ex) {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
            return;
        } //end of Event_groupRejectors_RadioButtonsUpdated

        void Event_chkEnableDiverter_CheckedChanged(object sender,EventArgs e) {
            try {
                BeginUpdate();
                EnableDiverter(chkEnableDiverter.Checked);
                EndUpdate();
            }catch( Exception ex) {
                if( DefaultExceptionHandler.Handle(ex) ) throw;
            }
            return;
        } //end of Event_chkEnableDiverter_CheckedChanged

        /// <summary>
        /// Splits the translated symbol string on ';'. The first token is the rejector symbol and
        /// the second is the sensor symbol, and a missing token falls back to
        /// PlaceHolderForUnknown. An empty string splits into one empty token, giving an empty sR
        /// and a placeholder sS. sLessOrEqual is the Unicode less-than-or-equal sign, U+2264.
        /// </summary>
        static void GetRejectorSensorToken(out string sR,out string sS,out string sLessOrEqual) {
            string str = ((Msg)Msg.Symbol(Str.REJECTOR_minus_SENSOR_R_S_.Dflt)).ToTranslatedString(); 
            string[] tokens = str.Split(';');
            string sDefRejSymbol = TextHelper.PlaceHolderForUnknown;
            string sDefSensSymbol = TextHelper.PlaceHolderForUnknown;
            sR = tokens.Length >0 ? tokens[0] : sDefRejSymbol;
            sS = tokens.Length >1 ? tokens[1] : sDefSensSymbol;
            sLessOrEqual = char.ConvertFromUtf32(0x2264);
        } //end of GetRejectorSensorToken

        /// <summary>
        /// Same as the overload above, except each token's "$" is replaced by the formatted ID. For
        /// example, a token "X$" with rejectorID 2 becomes "X2". The fallbacks end in "$", so even
        /// placeholders still show the numbers.
        /// </summary>
        static void GetRejectorSensorToken(int rejectorID,out string sR,int sensorID,out string sS,out string sLessOrEqual) {
            string str = ((Msg)Msg.Symbol(Str.REJECTOR_minus_SENSOR_minus_WITH_minus_NUMBER_R_S_.Dflt)).ToTranslatedString(); 
            string[] tokens = str.Split(';');
            string sDefRejSymbol = TextHelper.PlaceHolderForUnknown + "$";
            string sDefSensSymbol = TextHelper.PlaceHolderForUnknown + "$";
            sR = tokens.Length >0 ? tokens[0] : sDefRejSymbol;
            sS = tokens.Length >1 ? tokens[1] : sDefSensSymbol;
            sR = sR.Replace("$",Number.Format(rejectorID));
            sS = sS.Replace("$",Number.Format(sensorID));
            sLessOrEqual = char.ConvertFromUtf32(0x2264);
        } //end of GetRejectorSensorToken


        /// <summary>
        /// Applies only in Sampling mode; in other modes it returns before touching lblStatusError.
        /// It counts the checked inspections and those flagged AtRejectorBeforeInspected, then
        /// builds a warning when at least one is flagged.
        /// </summary>
        void UpdateSamplingRejectableStatus() {
            if (m_suspendUpdateSamplingRejectableStatus.Suspended) {
                m_suspendUpdateSamplingRejectableStatus.MarkHit();
                return;
            }
            if (_SelectedRejectMode != LaneConfigurationLib.RejectMode.Sampling) {
                return;
            }
            int n_checked_and_rejected = 0;
            int n_checked = 0;
            foreach (SamplingInspectionInfo info in m_SamplingInspectionList) {
                if (info.Checked) {
                    n_checked++;
                    if (info.AtRejectorBeforeInspected) {
                        n_checked_and_rejected ++;
                    }
                }
            }
            // The checked list is notified on every pass, even when no warning results.
            m_checkedListManager.NotifyDataValuesChanged();
            RecursiveMsgList sb_warning_message = null;
            if (n_checked_and_rejected >0) {
                sb_warning_message = new RecursiveMsgList();
                bool is_singular = false;
                // Because n_checked_and_rejected is above zero, n_checked is at least 1. Example:
                // 1 of 1 flagged uses the singular text, and 3 of 3 uses the "all" text.
                if (n_checked_and_rejected == n_checked) {
                    if (n_checked_and_rejected == 1) {
                        sb_warning_message.Add(Msg.S(Str.The_inspection_is_inspected_after_the_selected_rejector_.Dflt));
                        is_singular = true;
                    } else {
                        sb_warning_message.Add(Msg.S(Str.All_inspections_are_inspected_after_the_selected_rejector_.Dflt));
                    }
                } else {
                    // When only some are flagged (for example 1 of 3), the message names the
                    // marking as rejector symbol + "≤" + sensor symbol.
                    string sR,sS,sLE;
                    GetRejectorSensorToken(out sR, out sS, out sLE);
                    sb_warning_message.Add(
                        Msg.S(Str.The_inspections_marked_R0_are_inspected_after_the_selected_rejector_.Dflt, (Literal)(sR + sLE + sS))
                        );
                }
                sb_warning_message.Add(SpacingMsg.Spaces(1));

                // The second sentence depends on part-complete rejection: flagged inspections
                // either reject at part complete or do not reject at all.
                if (chkForcedRejectPartComplete.Checked) {
                    if (is_singular) {
                        sb_warning_message.Add(Msg.S(Str.This_inspection_will_reject_at_part_complete_.Dflt));
                    } else {
                        sb_warning_message.Add(Msg.S(Str.These_inspections_will_reject_at_part_complete_.Dflt));
                    }
                } else {
                    if (is_singular) {
                        sb_warning_message.Add(Msg.S(Str.This_inspection_will_not_reject_.Dflt));
                    } else {
                        sb_warning_message.Add(Msg.S(Str.These_inspections_will_not_reject_.Dflt));
                    }
                }
                lblStatusError.Text = sb_warning_message.MakeHumanReadableString(Msg.Mode.CRWithoutCCWithCRLFInsteadOfLF);
                // Warning colour when part-complete rejection saves the reject; error colour when
                // the flagged inspections will not reject.
                Color forecolor = chkForcedRejectPartComplete.Checked ? WarningForeColor : ErrorForeColor;
                lblStatusError.SetForcedForeColor(forecolor);
            }
            // sb_warning_message stays null exactly when no checked inspection is flagged, and the
            // label is then hidden.
            lblStatusError._ShowText = sb_warning_message != null ? ShowMode.Show : ShowMode.Hide;
        } //end of UpdateSamplingRejectableStatus


        /// <summary>
        /// Collects each control's enabled state in a dictionary and applies it once at the end. A
        /// later SetEnabled for the same control replaces an earlier one; for example,
        /// groupMachineParts and txtCount are first set from the run state and then overridden.
        /// Every blocking condition sets error_definitely, which disables btnStartStop.
        /// </summary>
        void UpdateControlsEnabled() {
            if (m_suspendUpdateControlsEnabled.Suspended) {
                m_suspendUpdateControlsEnabled.MarkHit();
                return;
            }

            List<Control> list_controls = new List<Control> {
                cmbRejectMode,
                cmbRejectFrequency,
                groupRejectors,
                groupMachineParts,

                groupSingleMachinePart,

                txtCount,

                txtIntervalBetweenParts,
                chkIntervalBetweenParts
            };
            if (m_checkedListManager.GetControl() != null) {
                list_controls.Add(m_checkedListManager.GetControl() );
            }
            Dictionary<Control,bool> dict = new Dictionary<Control, bool>();
            // While a forced reject is Started, every listed control is disabled.
            bool enable = CurrentForcedRejectState._State != ForcedRejectState.Started;
            foreach (Control k in list_controls) {
                SetEnabled (dict,k,enable);
            }

            // In the Started state, only the disables are applied and no validation runs, so
            // btnStartStop and chkIntervalBetweenParts keep their current state.
            if (CurrentForcedRejectState._State == Misc.Intellispec.ForcedRejectState.Started) {
                ApplyEnabled (dict);
                return;
            }

            bool error_definitely = false;
            LineMsg msg_line0;

            switch (_SelectedRejectMode) {
                case LaneConfigurationLib.RejectMode.Single:
                    error_definitely |= !UpdateStatus_SingleMP();
                    break;
                case LaneConfigurationLib.RejectMode.Combined:
                    bool at_least_1_selected = false;
                    int n_selected = 0;
                    // Iterates every machine part. A checked part with a correlation-label mapping
                    // needs exactly one label selected; a checked part without a mapping needs its
                    // number field to validate without error.
                    for (MPJoseIndex jose_index=MPJoseIndex.FirstIndex;(MPIndex)jose_index<(MPIndex)MPJoseIndex.EndIndex;jose_index++) {
                        if (m_chkMachineParts[(int)(MPIndex)jose_index].Checked) {
                            at_least_1_selected = true;
                            n_selected ++;

                            if (HasCorrelationLabelMapping (jose_index)) {
                                MachinePartInfoTag machinepart_selected = (MachinePartInfoTag)m_btnsMPCombined[(int)(MPIndex)jose_index].Tag;
                                if (machinepart_selected!=null) {
                                    // Zero selected labels blocks start without a message; more
                                    // than one blocks start and shows a prompt on that part's
                                    // status label.
                                    if (machinepart_selected._CorrelationIndicesLastSelected.Count == 0) {
                                        error_definitely = true;
                                    } //end of if there are any correlation indices at all
                                    if (machinepart_selected._CorrelationIndicesLastSelected.Count > 1) {
                                        m_lblMPStatus0[(int)(MPIndex)jose_index].Text = GetText("@Please select exactly one item.");
                                        m_lblMPStatus0[(int)(MPIndex)jose_index]._ShowText = ShowMode.ShowObligatory;
                                        error_definitely = true;
                                    } else {
                                        m_lblMPStatus0[(int)(MPIndex)jose_index]._ShowText = ShowMode.Hide;
                                    }
                                } else {
                                    // A mapped part whose combined button has no
                                    // MachinePartInfoTag also blocks start.
                                    error_definitely = true;
                                }
                            } else if (((ValidationResult)m_txtMachineParts[(int)(MPIndex)jose_index]._LastValidationResult).IsError()) {
                                error_definitely = true;
                            }
                        } else {
                            m_lblMPStatus0[(int)(MPIndex)jose_index]._ShowText = ShowMode.Hide;
                        }
                        // A part's number field and selection button are enabled only while its
                        // checkbox is checked.
                        SetEnabled(dict,m_txtMachineParts[(int)(MPIndex)jose_index],m_chkMachineParts[(int)(MPIndex)jose_index].Checked);
                        SetEnabled(dict,m_btnsMPCombined[(int)(MPIndex)jose_index],m_chkMachineParts[(int)(MPIndex)jose_index].Checked);
                    } //end of loop over all extra machine part
                    // Combined mode needs at least one part checked; lblCombinedMPWarning appears
                    // once two or more are checked.
                    error_definitely |= !at_least_1_selected;
                    lblCombinedMPWarning._ShowText = n_selected >1 ? ShowMode.Show : ShowMode.Hide;
                    break;
                case LaneConfigurationLib.RejectMode.Sampling:
                    // With exactly one sampling inspection, its status line is written only if no
                    // recorded line already has msg_header as its key, so repeated refreshes do
                    // not repeat the line.
                    if (m_SamplingInspectionList.Count == 1) {
                        string msg_header = "@Sampling " + m_SamplingInspectionList[0]._Name;
                        bool already_have_most_recent_message = false;
                        foreach (LineMsg msg in m_recordedLineMessages) {
                            if (msg.Key == msg_header) {
                                already_have_most_recent_message = true;
                                break;
                            }
                        }
                        if (!already_have_most_recent_message) {
                            msg_line0 = new LineMsg(
                                Msg.F(Str.R0_eq_R1.NameValue,
                            Msg.F(Str.Sampling_Inspection.Dflt),
                                m_SamplingInspectionList[0]._Name
                                ),
                                Color.Blue,
                                msg_header
                                );
                            WriteStatusLine(msg_line0);
                        }
                    } else if (m_SamplingInspectionList.Count == 0) {
                        ClearStatus();
                        WriteStatusLine(Msg.F(Str.There_are_no_inspections_marked_as_sampling_.Dflt),Color.Red);
                        error_definitely = true;
                    }
                    lblCombinedMPWarning.Visible = false;
                    // ApplyEnabled below sets btnStartStop again from the dictionary, so that
                    // later value is the one that remains.
                    btnStartStop.Enabled = m_SamplingInspectionList.Count > 0;

                    // Inspections exist, but none is selected in the menu, which also blocks
                    // start.
                    if (m_SamplingInspectionList.Count > 0) {
                        if (NumberOfSamplingInspectionsSelectedInMenu() == 0) {
                            ClearStatus();
                            WriteStatusLine(Msg.F(Str.No_sampling_inspections_are_selected_.Dflt),Color.Red);
                            error_definitely = true;
                        }
                    }
                    break;
            } //end of switch
            // The count field blocks start only while the ConsecutiveParts frequency is selected,
            // and the interval field only while its checkbox is checked.
            if (_SelectedRejectFrequency == LaneConfigurationLib.RejectFrequency.ConsecutiveParts && ((ValidationResult)txtCount._LastValidationResult).IsError()) {
                error_definitely = true;
            }
            if (chkIntervalBetweenParts.Checked  && ((ValidationResult)txtIntervalBetweenParts._LastValidationResult).IsError()) {
                error_definitely = true;
            }
            // Inactive mode disables the machine-parts group, overriding the earlier entry for it.
            bool enable1 = (_SelectedRejectMode != LaneConfigurationLib.RejectMode.Inactive);
            SetEnabled(dict, groupMachineParts, enable1);
            SetEnabled(dict, txtCount, _SelectedRejectFrequency == LaneConfigurationLib.RejectFrequency.ConsecutiveParts);
            SetEnabled(dict, txtIntervalBetweenParts, chkIntervalBetweenParts.Checked);
            ConfigureForcedRejectPartComplete();
            SetEnabled(dict, btnStartStop, !error_definitely);

            ApplyEnabled(dict);

            // Set after ApplyEnabled, so this overrides any dictionary value. With correlation
            // inspections in the selected filter, the interval checkbox is enabled only in
            // Inactive or Sampling mode; without them it is always enabled.
            int n_selected_in_correlation_set = CountCorrelationInspectionsInSelectedFilter ();
            if (n_selected_in_correlation_set > 0) {
                chkIntervalBetweenParts.Enabled = !(
                        _SelectedRejectMode != LaneConfigurationLib.RejectMode.Inactive
                        &&
                        _SelectedRejectMode != LaneConfigurationLib.RejectMode.Sampling
               );
            } else {
                chkIntervalBetweenParts.Enabled = true;
            }
        } //end of UpdateControlsEnabled



        /// <summary>
        /// Counts the number fields that are visible and enabled, including every per-machine-part
        /// field in m_txtMachineParts.
        /// </summary>
        int CountVisibleAndEnabledInputFields() {
            int count = 0;
            if (txtCount.Visible && txtCount.Enabled) count++;
            if (txtIntervalBetweenParts.Visible && txtIntervalBetweenParts.Enabled) count++;
            if (txtMachinePartNums.Visible && txtMachinePartNums.Enabled) count++;
            foreach (ucValidatedNumberEntry num_field in m_txtMachineParts) {
                if (num_field.Visible && num_field.Enabled) count++;
            }
            return count;
        } //end of CountVisibleAndEnabledInputFields
        void UpdateClickToEditLabelVisible() {
            // The click-to-edit hint appears when at least one input field can be edited.
            lblInfoClickToEdit._ShowText = CountVisibleAndEnabledInputFields() > 0 ? ShowMode.Show : ShowMode.Hide;
        } //end of UpdateClickToEditLabelVisible

        /// <summary>
        /// On show, refreshes the hint and reopens the sampling selection list if its button is
        /// shown and pressed; on hide, hides the list. The base handler runs last.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e) {
            if (Visible) {
                UpdateClickToEditLabelVisible();
                if (btnSelectSamplingInspections.Visible && btnSelectSamplingInspections._IsPressed) {
                    m_checkedListManager.Show();
                }
            } else {
                m_checkedListManager.Hide();
            }
            base.OnVisibleChanged(e);
        } //end of OnVisibleChanged
        
        /// <summary>
        /// Inserts or overwrites, so the last call for a control wins.
        /// </summary>
        static void SetEnabled(Dictionary <Control,bool>dictEnabledByControl,Control ctrl,bool enabled) {
            if (!dictEnabledByControl.ContainsKey(ctrl)) {
                dictEnabledByControl.Add(ctrl,enabled);
            }else {
                dictEnabledByControl[ctrl] = enabled;
            }
        } //end of SetEnabled
        /// <summary>
        /// Writes every collected state to its control in one pass.
        /// </summary>
        static void ApplyEnabled(Dictionary <Control,bool>dictEnabledByControl) {
            foreach (KeyValuePair<Control,bool> kvp in dictEnabledByControl) {
                kvp.Key.Enabled = kvp.Value;
            }
        } //end of ApplyEnabled

        void ReSetupSamplingInspectionControls() {
            // Compared before anything is rebuilt, so the mode and frequency combos are rebuilt
            // only when the sampling-enabled setting changed since the last pass.
            bool setSamplingState = m_LastInspectionSamplingEnableState != LaneConfiguration.Instance().InspectionSamplingEnabled;
            List<SamplingInspectionInfo> list = UpdateSamplingInspections();
            // The list is replaced and the status cleared only when the contents differ, so an
            // unchanged list keeps its status lines.
            if (!ListsAreTheSame(m_SamplingInspectionList, list)) {
                ClearStatus();
                m_SamplingInspectionList.Clear();
                m_SamplingInspectionList.AddRange(list);
            }
            if (setSamplingState) {
                m_LastInspectionSamplingEnableState = LaneConfiguration.Instance().InspectionSamplingEnabled;
                SetupModeCombo();
                SetupFrequencyCombo();
            }
        } //end of ReSetupSamplingInspectionControls

        /// <summary>
        /// Starts a batch: layout and every update suspender are suspended, and m_ctrUpdate counts
        /// nested batches. m_loadStatesWasCalled is cleared so EndUpdate can choose between
        /// Resume_NoAction and Resume.
        /// </summary>
        void BeginUpdate() {
            SuspendLayout();

            m_suspendRestoreImplicitStates.Suspend();
            m_suspendSaveStates.Suspend();
            m_suspendUpdateControlsEnabled.Suspend();
            m_suspendUpdateControlsVisible.Suspend();
            m_suspendUpdateSamplingRejectableStatus.Suspend();
            m_suspendRedisplayStatus.Suspend();
            m_suspendSetImplicitStates.Suspend ();

            m_ctrUpdate++;
            m_loadStatesWasCalled = false;
        } //end of BeginUpdate
        /// <summary>
        /// Ends a batch. At the outermost level (counter back to 0), LoadStates runs first if
        /// m_mustLoadStates is set. The suspenders are resumed, status redisplay resumes after
        /// ResumeLayout, and Update repaints only at the outermost level. For example, in two
        /// nested batches the inner EndUpdate leaves the counter at 1 and does not repaint.
        /// </summary>
        void EndUpdate() {
            m_ctrUpdate--;
            if (m_ctrUpdate == 0 && m_mustLoadStates) {
                LoadStates();
            }

            // When LoadStates ran during the batch, the restore-implicit suspender resumes with
            // Resume_NoAction instead of Resume.
            if (m_loadStatesWasCalled) {
                m_suspendRestoreImplicitStates.Resume_NoAction();
            } else {
                m_suspendRestoreImplicitStates.Resume();
            }
            m_suspendUpdateSamplingRejectableStatus.Resume();
            m_suspendUpdateControlsEnabled.Resume();
            m_suspendUpdateControlsVisible.Resume();
            m_suspendSaveStates.Resume();
            m_suspendSetImplicitStates.Resume ();

            ResumeLayout();
            
            m_suspendRedisplayStatus.Resume();
            if (m_ctrUpdate == 0) {
                Update();
            }
        } //end of EndUpdate
        /// <summary>
        /// Returns the counter and every suspender, including m_suspendLayout, to their reset
        /// state; PreparePresentForm calls it before BeginUpdate so the batch starts from zero.
        /// </summary>
        void ResetUpdate() {
            m_ctrUpdate = 0;
            m_suspendRestoreImplicitStates.Reset();
            m_suspendUpdateSamplingRejectableStatus.Reset();
            m_suspendUpdateControlsEnabled.Reset();
            m_suspendUpdateControlsVisible.Reset();
            m_suspendSaveStates.Reset();
            m_suspendSetImplicitStates.Reset ();
            
            m_suspendLayout.Reset();
            m_suspendRedisplayStatus.Reset();
        } //end of ResetUpdate

        /// <summary>
        /// In Single mode, an out-of-range part index falls back to the first part, or to Inactive
        /// mode when there are no parts. With fewer than two parts, the first part's checkbox is
        /// forced on.
        /// </summary>
        void EnsureConsistency() {
            LaneConfiguration config = LaneConfiguration.Instance();
            if (_SelectedRejectMode == LaneConfigurationLib.RejectMode.Single) {
                if (cmbMachinePart.SelectedIndex >= _NumberOfMachineParts || cmbMachinePart.SelectedIndex <0 ) {
                    if (_NumberOfMachineParts > 0) {
                        cmbMachinePart.SelectedIndex = 0;
                    } else {
                        cmbRejectMode.SelectedItem = LaneConfigurationLib.RejectMode.Inactive;
                    }
                }
            }
            if (_NumberOfMachineParts < 2) {
                m_chkMachineParts[0].Checked = true;
            }
        } //end of EnsureConsistency

        /// <summary>
        /// Does nothing while btnStartStop is pressed, so a running forced reject is not disturbed.
        /// The current selections are made consistent and saved before the reset and rebuild, and
        /// LoadStates puts them back into the rebuilt controls.
        /// </summary>
        public void PreparePresentForm() {
            if (btnStartStop._IsPressed) {
                return;
            }
            EnsureConsistency();
            SaveStates();
            ResetUpdate();
            BeginUpdate();

            SetupModeCombo();
            ReSetupMachineParts();
            UpdateControlsEnabled();
            UpdateControlsVisible();

            DiverterConfiguration diverterConfig = LaneConfiguration.Instance().Diverter;
            // The diverter checkbox is offered only for an installed shuffler-arm diverter.
            chkEnableDiverter.Visible = diverterConfig.IsInstalled && (diverterConfig.Type == DiverterType.ShufflerArm);
            m_DiverterSpinupTime = diverterConfig.SpinupTime;

            // The sampling controls are refreshed only while the selection button is shown and
            // pressed.
            if (btnSelectSamplingInspections.Visible && btnSelectSamplingInspections._IsPressed) {
                ReSetupSamplingInspectionControls();
                UpdateSamplingRejectableStatus();
            }

            LoadStates();
            DoLayout();
            
            EndUpdate();
        } //end of PreparePresentForm

        public void NotifyConfigurationChanged() {
            // A configuration change rebuilds the form only while it is visible.
            if (Visible)
                PreparePresentForm();
        }

        public void NotifyInspectionTreeStateChanged() {
            // An inspection-tree change is handled the same way as the end of a part-program
            // change.
            EndPartProgramChange();
        } //end of NotifyInspectionTreeStateChanged

        /// <summary>
        /// Disables the displayed list and records whether rejecting was running, so
        /// EndPartProgramChange can restart it after the stop. Refresh repaints at once.
        /// </summary>
        public void BeginPartProgramChange() {
            m_checkedListManager.EnableDisplayedList(false);
            m_restoreForcedRejectingOnEndPartProgramChange = _RejectionIsStarted;

            StopForcedReject();

            this.Refresh();
        } //end of BeginPartProgramChange

        static bool IsDisplayed(PTransTextButtonV2 btn) {
                // A button counts only when it is visible and its _ShowButton is exactly
                // ShowMode.Show.
                return btn.Visible && btn._ShowButton == ShowMode.Show;
        }

        /// <summary>
        /// Reloads the states, replaces the sampling list without comparing it, and refreshes the
        /// controls within one batch. The displayed selection is repopulated after EndUpdate.
        /// Forced rejecting restarts if it was running when BeginPartProgramChange was called, and
        /// the flag is then cleared so later calls do not restart it.
        /// </summary>
        public void EndPartProgramChange() {
            BeginUpdate();
            LoadStates();
            m_SamplingInspectionList.Clear();
            m_SamplingInspectionList.AddRange(UpdateSamplingInspections());
            UpdateControlsEnabled();
            UpdateControlsVisible();
            DoLayout();
            EndUpdate ();
            RePopulateDisplayedSamplingInspectionsSelection ();
            if (m_restoreForcedRejectingOnEndPartProgramChange) {
                btnStartStop._IsPressed = true;
            }
            m_restoreForcedRejectingOnEndPartProgramChange = false;
        } //end of EndPartProgramChange
    } //end of frmForcedReject
} //end of namespace Lane_GUI
