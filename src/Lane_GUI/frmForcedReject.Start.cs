/*
 * Drives the forced-reject popup: it builds the localized text table, arranges controls and tab
 * order, and turns the chosen reject mode, frequency, interval, rejector and machine-part
 * selections into a ForcedRejectData sent through RemoteCommands. Configuration and language
 * events rebuild machine-part controls and texts. Those rebuilds marshal to the UI thread with
 * BeginInvoke and run between BeginUpdate/EndUpdate with SaveStates and LoadStates around them, so
 * user entries survive. LaneConfiguration.Instance() is the shared source for machine parts,
 * correlation settings, rejector delays and sensor delays. Number ranges typed by the user are
 * parsed into flat start/end pairs and normalised through IntegerSet before display or sending.
 */
using System;
using System.Collections.Generic;
using System.Media;
using System.Windows.Forms;

using Selmerix.Localization;

using GUIElementsLib;

using GemBox.Spreadsheet;


using InspectionManagerLib;

using LaneConfigurationLib;

using Logging;

using Misc;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Math;
using Misc.Text;
using Misc.Text.Comparison;

using ModelViewLib;

using RemoteClassLib;

using SmartPropertyGridExtendedLib;


namespace Lane_GUI
{
	public partial class frmForcedReject : PopupDialogLib.PShadowForm, IView
	{
		private static bool HasCorrelation()
		{
			// Correlation counts only when it is enabled in the configuration, there is at least
			// one machine part, and some part has a correlation number of 2 or more.
			bool bEnable = LaneConfiguration.Instance().EnableCorrelation;
			bool bAllAreOne = false;
			int[] aiCorrelationNumber = LaneConfiguration.Instance().CorrelationNumber;
			for (MPJoseIndex mp = MPJoseIndex.FirstIndex; (MPIndex)mp < (MPIndex)MPJoseIndex.EndIndex; ++mp)
			{
				// Despite the flag's name, this ORs together, so one part with a value of 2 or
				// more is enough to make it true.
				bAllAreOne |= aiCorrelationNumber[(int)(MPIndex)mp] >= 2;
			}

			if (bEnable && _NumberOfMachineParts > 0)
			{
				return bAllAreOne;
			}

			return false;
		}

		private void InitTabStops()
		{
			// Only validated number entries and text boxes stay tabbable; every other control is
			// removed from the tab cycle.
			foreach (Control ctrl in ControlHelper.GetAllControls(this))
			{
				ctrl.TabStop = ctrl is PopupDialogLib.ucValidatedNumberEntry || ctrl is TextBox;
			}

			{
				int i = 0;
				cmbRejectFrequency.TabIndex = i++;
				txtCount.TabIndex = i++;
				txtIntervalBetweenParts.TabIndex = i++;

				// Mode and per-part fields only join the tab sequence when correlation is active;
				// otherwise they keep their old TabIndex but are skipped.
				if (HasCorrelation())
				{
					cmbRejectMode.TabIndex = i++;
					for (MPJoseIndex mp = MPJoseIndex.FirstIndex; (MPIndex)mp < (MPIndex)MPJoseIndex.EndIndex; ++mp)
					{
						m_txtMachineParts[(int)(MPIndex)mp].TabIndex = i++;
					}
				}
			}
		}

		private void ReSetupMachineParts()
		{
			// Configuration events can arrive off the UI thread, so the call is re-posted
			// asynchronously and this invocation returns at once.
			if (InvokeRequired)
			{
				BeginInvoke(new Action(this.ReSetupMachineParts));
				return;
			}

			// Layout is suspended so that rebuilding the table, correlation controls and names
			// causes a single relayout at ResumeLayout.
			this.SuspendLayout();

			this.SetupMachinePartTable();
			this.SetupCorrelationControls();
			SetMachinePartNames();

			InitTabStops();
			DoLayout();

			this.ResumeLayout();
		}

		private void ReSetupRejectors()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action(this.ReSetupRejectors));
				return;
			}

			this.SetupRejectorTable();
			this.SetupRejectorControls();
		}


		private void Event_MachinePartConfigurationChanged(object sender, EventArgs e)
		{
			try
			{
				ResetUpdate();
				NotifyConfigurationChanged();
			}
			catch (Exception x)
			{
				// Handle decides whether the exception is fatal; a true result rethrows it with
				// its original stack, and otherwise it is swallowed here.
				if (DefaultExceptionHandler.Handle(x))
				{
					throw;
				}
			}
		}

		private void Event_LanguageSettingsChanged(object sender, EventArgs e)
		{
			try
			{
				ResetUpdate();
			    // States are saved before the controls are rebuilt and reloaded afterwards, so
			    // values the user entered survive the language switch.
			    SaveStates();
				BeginUpdate();
					ReSetText();
					ReSetupMachineParts();
					LoadStates();
					DoLayout();
				EndUpdate();
			}
			catch (Exception x)
			{
				if (DefaultExceptionHandler.Handle(x))
				{
					throw;
				}
			}
		}

		void SetText()
		{
			// Clearing first lets SetText be re-run without duplicate keys. Each "@" key maps to a
			// localized string that GetText and GetMsg resolve later.
			m_text.Clear();

			m_text.Add("@{0}..{1}", Str.R0_R1.Dflt);
      m_text.Add("@Added",    Str.Added.ManufacturedPart);
			m_text.Add("@Bad Part", Str.Bad_Part.Dflt);
			m_text.Add("@Click on a text or number field to edit it.", Str.Click_on_a_text_or_number_field_to_edit_it_.Dflt);
			m_text.Add("@Continuous Reject", Str.Continuous_Reject.Dflt);
			m_text.Add("@Correlation", Str.Correlation.MachinePart);
			m_text.Add("@Empty", Str.Empty.Text);
            // This entry takes a literal string rather than a Str resource, unlike its neighbours.
            m_text.Add("@Enable Diverter", "`Enable Diverter");
			m_text.Add("@Example: type 1,3 or 5-12", Str.Example_type_1_3_or_5_minus_12.Dflt);
			m_text.Add("@Forced Reject", Str.Forced_Reject.Dflt);
			m_text.Add("@Forced reject completed.", Str.Forced_reject_completed_.Dflt);
			m_text.Add("@Forced reject completed or stopped.", Str.Forced_reject_completed_or_stopped_.Dflt);
			m_text.Add("@Forced reject resumed.", Str.Forced_reject_resumed_.Dflt);
			m_text.Add("@Forced reject started.", Str.Forced_reject_started_.Dflt);
			m_text.Add("@Forced reject suspended.", Str.Forced_reject_suspended_.Dflt);
			m_text.Add("@Forced reject won't start until the system is on-line.", Str.Forced_reject_won_t_start_until_the_system_is_on_minus_line_.Dflt);
			m_text.Add("@ITEM_SEPARATOR", Str.ITEM_SEPARATOR_.Dflt);
			m_text.Add("@Machine Part {0}", Str.Machine_Part_R0.Dflt);
			m_text.Add("@No sampling inspections are selected.", Str.No_sampling_inspections_are_selected_.Dflt);
			m_text.Add("@Note: All machine parts must match to reject the part.", Str.Note_All_machine_parts_must_match_to_reject_the_part_.Dflt);
			m_text.Add("@Part program changed to '{0}'", Str.Part_program_changed_to_R0_.Dflt);
			m_text.Add("@Parts", Str.Parts.Dflt);
			m_text.Add("@Please select exactly one item.", Str.Please_select_exactly_one_item_.Dflt);
			m_text.Add("@RANGE_SEPARATOR[-]", Str.RANGE_SEPARATOR_minus_.Dflt);
			m_text.Add("@Reject {0:d3}", Str.Reject_R0.Dflt);
			m_text.Add("@Reject {0:d3} of {1:d3}", Str.Reject_R0_of_R1.Dflt);
			m_text.Add("@Reject at Part Complete", Str.Reject_at_Part_Complete.Dflt);
			m_text.Add("@Reject N Parts", Str.Reject_N_Parts.Dflt);
			m_text.Add("@Reject One Part", Str.Reject_One_Part.Dflt);
			m_text.Add("@Rejecting at part complete may be past the rejector.", Str.Rejecting_at_part_complete_may_be_past_the_rejector_.Dflt);
			m_text.Add("@Rejector", Term.Rejector.Dflt);
			m_text.Add("@Revolution {0} of {1}", Str.Revolution_R0_of_R1.Machine);
			m_text.Add("@Revolutions", Str.Revolutions.Machine);
			m_text.Add("@Sample Interval", Str.Sample_Interval.Dflt);
			m_text.Add("@Select", Str.Select.Command);
			m_text.Add("@Select Inspections", Str.Select_Inspections.Dflt);
			m_text.Add("@Start Forced Reject", Str.Start_Forced_Reject.Dflt);
			m_text.Add("@Status", Str.Status.Progress);
			m_text.Add("@Stop Forced Reject", Str.Stop_Forced_Reject.Dflt);
			m_text.Add("@There are no inspections marked as sampling.", Str.There_are_no_inspections_marked_as_sampling_.Dflt);
			m_text.Add("@Too many ranges.", Str.Too_many_ranges_.Dflt);
			m_text.Add("@Use Correlation", Str.Use_Correlation.Dflt);

			ClearStatus();
			SetMachinePartNames();
			// ReSetText must run after the table is filled because it reads every label through
			// GetText.
			ReSetText();
		}

		private void ReSetText()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action(this.ReSetText));
				return;
			}

			btnSelectSamplingInspections.Text = GetText("@Select Inspections");

			lblTitle.Text = this.Text = GetText("@Forced Reject");
			btnStartStop             .Text    = GetText("@Start Forced Reject");
			btnStartStop._PressedText = GetText("@Stop Forced Reject");
			btnStartStop.ClearLayoutTexts();
			lblRejector              .Text    = GetText("@Rejector");
			lblCaptStatus            .Text    = GetText("@Status");

      lblUnitsCount          .Text = GetText("@Parts");
      lblUnitsInterval       .Text = GetText("@Parts");
      lblExampleMPEntry      .Text = GetText("@Example: type 1,3 or 5-12");
      chkIntervalBetweenParts.Text = GetText("@Sample Interval");
      chkForcedRejectPartComplete.Text = GetText("@Reject at Part Complete");
      lblRejectWarning       .Text = GetText("@Rejecting at part complete may be past the rejector.");

			for (int i = 0; i < m_rbRejectors.Length; ++i)
			{
				// Rejector buttons are labelled 1-based, so index 0 shows "1".
				m_rbRejectors[i].Text = Number.Format(1 + i);
			}
			m_rejectorBeforeSensor.UpdateSymbolTexts();

			for (int i = 0; i < m_btnsMPCombined.Length; ++i)
			{
				m_btnsMPCombined[i].Text = GetText("@Select");
				m_btnsMPCombined[i].ClearLayoutTexts();

				// Each combined-mode button carries a MachinePartInfoTag. Its last-selected
				// correlation indices are turned into names through the part's mapping, so the
				// label lists names rather than numbers.
				MachinePartInfoTag tag = (MachinePartInfoTag)m_btnsMPCombined[i].Tag;
				MPJoseIndex iMP = LaneConfiguration.Instance().MPJoseIndex(tag._Index);
				MachinePartCorrelationMapping mapping = LaneConfiguration.Instance().GetMPCorrelationMappingForIndex((int)(MPIndex)iMP);
				List<string> displayTexts = new List<string>();
				for (int j = 0; j < tag._CorrelationIndicesLastSelected.Count; ++j)
				{
					displayTexts.Add(mapping.GetNameForIndex(tag._CorrelationIndicesLastSelected[j]));
				}
				m_lblMPSets[(int)(MPIndex)iMP].Text = FormatSelectionString_individual(tag._CorrelationIndicesLastSelected, displayTexts);
			}
			btnMPSingle.Text = GetText("@Select");
			btnMPSingle.ClearLayoutTexts();
			UpdateMPSingle_CorrelationLabelSelectionDisplay();
			UpdateMPCombined_CorrelationLabelSelectionDisplay();
            lblInfoClickToEdit.Text = GetText("@Click on a text or number field to edit it.");

            chkEnableDiverter.Text = GetText("@Enable Diverter");

			RedisplayStatus();


			lblInfo.Text = GetText("@Forced reject won't start until the system is on-line.");
			lblCombinedMPWarning.Text = GetText("@Note: All machine parts must match to reject the part.");

			// These cached values depend on the translated "Unknown" text, so they are recomputed
			// on every language change.
			m_maxMPToSubstituteForUnknown = MPJoseIndex.InvalidIndex;
			m_nSubstituteDigitCountForUnknown = GetSubstituteDigitCount(((Msg)Msg.F(Str.Unknown.BodyMaker)).ToTranslatedString());
		}

		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args); 
		}

		private Msg GetMsg(Type msgTypeDefault, string sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetMsg(msgTypeDefault, sKeyFormat, args);
		}

		private Msg GetMsg(string sKeyFormat, params ArgBase[] args)
		{
			// Without an explicit type, messages default to MsgL.
			return m_text.GetMsg(typeof(MsgL), sKeyFormat, args);
		}

		void SetMachinePartNames()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action(this.SetMachinePartNames));
				return;
			}

			// Configured names win. Parts beyond the configured array fall back to "Machine Part
			// n", numbered from 1; for example, the fifth checkbox with three names reads "Machine
			// Part 5".
			string[] ms = LaneConfiguration.Instance().MachinePartName;
			for (int i = 0; i < m_chkMachineParts.Length; ++i)
			{
				if (i < ms.Length)
				{
					m_chkMachineParts[i].Text = ms[i];
				}
				else
				{
					m_chkMachineParts[i].Text = GetText("@Machine Part {0}", 1 + i);
				}
			}
		}

		protected virtual void OnOK() 
		{
			// Closing the dialog while no forced reject is running unchecks the diverter. OK also
			// persists the configuration, whereas OnCancel does not.
			if (chkEnableDiverter.Checked && !btnStartStop._IsPressed)
			{
				chkEnableDiverter.Checked = false;
			}
            LaneConfiguration.Instance().Save();
			this.Visible = false;
			this.Owner.Focus();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Closing the form turns the diverter off and remembers the chosen rejector (0 when
			// none is checked) before saving.
			if (chkEnableDiverter.Checked)
			{
				EnableDiverter(false);
			}
            forcedRejectConfiguration.SelectedRejector = GetCheckedRejector();
            LaneConfiguration.Instance().Save();
			base.OnFormClosed(e);
		}

		protected virtual void OnCancel() 
		{
			if (chkEnableDiverter.Checked && !btnStartStop._IsPressed)
			{
				chkEnableDiverter.Checked = false;
			}
			this.Visible = false;
			this.Owner.Focus();
		}

		/// <summary>
		/// Builds flat [start, end] pairs from comma-separated tokens. For example, "1,3,12-5"
		/// gives 1,1,3,3,5,12, because reversed ends are swapped. Tokens that are not numbers, or
		/// that contain more than one dash, are dropped.
		/// </summary>
		private List<int> ParseToRanges(string sInput)
		{
			List<int> matchedItems = new List<int>();
			string[] aToken_Machineparts = sInput.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string sMachinepart in aToken_Machineparts)
			{
				// RemoveEmptyEntries turns "-5" or "5-" into the single token "5", so such input
				// counts as the single item 5.
				string[] aToken_Between_Dash = sMachinepart.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
				int range1 = 0;
				int range2 = 0;
				bool bFound = true;
				if (aToken_Between_Dash.Length == 1)
				{
					if (int.TryParse(aToken_Between_Dash[0], out range1))
					{
						range2 = range1;
					}
					else
					{
						bFound = false;
					}
				}
				else if (aToken_Between_Dash.Length == 2)
				{
					bool bFound1 = int.TryParse(aToken_Between_Dash[0], out range1);
					bool bFound2 = int.TryParse(aToken_Between_Dash[1], out range2);
					if (bFound1 && bFound2 == true)
					{
						if (range1 > range2)
						{
							int swap = range1;
							range1 = range2;
							range2 = swap;
						}
					}
					else
					{
						bFound = false;
					}
				}
				else if (aToken_Between_Dash.Length > 2)
				{
					bFound = false;
				}
				if (bFound)
				{
					matchedItems.Add(range1);
					matchedItems.Add(range2);
				}
			}

			// The pairs are expanded to items and coalesced again so the caller receives the
			// IntegerSet pair form, which PerformStartForcedReject reads as ranges[2i],
			// ranges[2i+1].
			List<int> expandedItems = ExpandRangesToItems(matchedItems);
			matchedItems = CoalesceToRanges(expandedItems);
			return matchedItems;
		}

		string GetRangeSeparator()
		{
			// The translated separator is extracted, but the method returns "-" in every case.
			Msg msgSymbol = GetMsg(typeof(MsgSymbol), "@RANGE_SEPARATOR[-]");
			string s = msgSymbol.ToTranslatedString();
			s = TextHelper.ExtractSymbol(s);
			return "-";
		}

		string GetItemSeparator()
		{
			return GetText("@ITEM_SEPARATOR");
		}

		string FormatSelectionString_individual(List<int> individualItems, List<string> displayTexts)
		{
			// An index permutation is sorted instead of the lists themselves, so items and their
			// display texts stay paired.
			int[] IDX_to_SORT_ = new int[individualItems.Count];
			for (int i = 0; i < IDX_to_SORT_.Length; ++i)
			{
				IDX_to_SORT_[i] = i;
			}

			// Without display texts, the numbers are formatted in the given order. With texts, the
			// order comes from a digit-aware, language-specific comparison, so "Part 2" sorts
			// before "Part 10".
			if (displayTexts == null)
			{
				displayTexts = new List<string>(individualItems.Count);
				foreach (int i in individualItems)
				{
					displayTexts.Add(Number.Format(i));
				}
			}
			else
			{
				DigitGroupedStringComparer comparer = new DigitGroupedStringComparer(LanguageHelper.GetSelectedLanguage());
				System.Array.Sort(IDX_to_SORT_, delegate(int lhs, int rhs)
				{
					return comparer.Compare(displayTexts[lhs], displayTexts[rhs]);
				});
			}

			string sRet = "(";
			for (int i = 0; i < IDX_to_SORT_.Length; ++i)
			{
				sRet += displayTexts[IDX_to_SORT_[i]];
				if (i < IDX_to_SORT_.Length - 1)
				{
					sRet += GetItemSeparator();
				}
			}
			// A length of 1 means only "(" was written, i.e. no items; the result is then "(" +
			// Empty text + ")".
			if (sRet.Length == 1)
			{
				sRet += GetText("@Empty");
			}
			sRet += ")";
			return sRet;
		}

		string FormatSelectionString_range(List<int> individualItems)
		{
			string sRet = IntegerSet.FormatSelectionString_range(individualItems, GetItemSeparator(), GetRangeSeparator());
			// An empty selection shows as the localized Empty text in parentheses, matching
			// FormatSelectionString_individual.
			if (sRet == "")
			{
				sRet = GetText("@Empty");
			}

			sRet = "(" + sRet + ")";

			return sRet;
		}
		List<int> ExpandRangesToItems(List<int> ranges)
		{
			return IntegerSet.ExpandRangesToItems(ranges);
		}
		List<int> CoalesceToRanges(List<int> individualItems)
		{
			return IntegerSet.CoalesceToRanges(individualItems);
		}

		private List<int> GetRanges_SingleMP()
		{
			// With no machine part selected, the result is an empty list rather than an exception.
			MachinePartInfoTag tag = (MachinePartInfoTag)cmbMachinePart.SelectedItem;
			if (tag == null)
			{
				return new List<int>();
			}
			return CoalesceToRanges(tag._CorrelationIndicesLastSelected);
		}

		/// <summary>
		/// Chooses the sensor to synchronise on: the one with the largest PartPresentDelay that is
		/// still below the rejector's delay.
		/// </summary>
		private int FindSensorToSynchOn(int rejector)
		{
			LaneConfiguration lc = LaneConfiguration.Instance();

			int nSensors = lc.NumberOfSensors;

			int[] sortIDXs = new int[nSensors];
			int[] sortVals = new int[nSensors];
			for (int i = 0; i < sortIDXs.Length; ++i)
			{
				sortIDXs[i] = i;
				// The index is added to the scaled delay, so sensors with equal delays keep index
				// order after the keyed Array.Sort.
				sortVals[i] = i + nMAX_RANGES * lc.SensorConfiguration[i].PartPresentDelay;
			}
			System.Array.Sort(sortVals, sortIDXs);

			int rejectorDelay = lc.GetRejectorDelay(rejector);
			// When no sensor's delay is below the rejector delay, the first sensor in sorted order
			// is used.
			int syncIdx = sortIDXs[0];
			for (int i = 0; i < sortIDXs.Length; ++i)
			{
				int idx = sortIDXs[i];
				int sensorDelay = lc.SensorConfiguration[idx].PartPresentDelay;
				int fudge = 0;
				// Because the loop walks in ascending order, the last match wins. For example,
				// with delays 10, 30 and 50 and a rejector delay of 40, the sensor with delay 30
				// is chosen.
				if (sensorDelay + fudge < rejectorDelay)
				{
					syncIdx = idx;
				}
			}

			return syncIdx;
		}

		private int GetCheckedRejector()
		{
			for (int i = 0; i < m_rbRejectors.Length; ++i)
			{
				if (m_rbRejectors[i].Checked)
				{
					return i;
				}
			}
			return 0;
		}

		private unsafe void PerformStartForcedReject()
		{
			// Detached means a start is already under way, so repeated clicks return silently.
			if (CurrentForcedRejectState._State == ForcedRejectState.Detached)
			{
				return;
			}

			if (CurrentForcedRejectState._State == ForcedRejectState.Disabled)
			{
				PopupDialogLib.PMessageBox.Show(Msg.S(Str.Forced_rejecting_was_temporarily_disabled_by_another_dialog_.Dflt),
					   Msg.F_Caps(Str.Not_Allowed.Dflt));
				return;
			}

			// Range mode needs exactly one chosen machine part, because the ranges are sent for
			// that part only.
			if (_SelectedRejectMode == RejectMode.MachinePartRanges && cmbMachinePart.SelectedItem == null)
			{
				PopupDialogLib.PMessageBox.Show(GetMsg(typeof(MsgS), "@Please select exactly one item."),
					   Msg.F_Caps(Str.Not_Allowed.Dflt));
				return;
			}

			// The state is set before any remote call, so a re-entrant start stops at the Detached
			// check above.
			CurrentForcedRejectState._State = ForcedRejectState.Detached;
			UpdateControlsEnabled();

			Log.writeInfo(Msg.S(Str.Forced_Reject_has_started_.Dflt));

			if (_SelectedRejectMode == RejectMode.InspectionSampling)
			{
				RemoteCommands.ForcedRejectInspectionList insplist = new RemoteCommands.ForcedRejectInspectionList();
				// All 30 slots are preset to -1, then the IDs of the selected sampling inspections
				// are packed from slot 0 onward.
				for (int i = 0; i < 30; ++i)
				{
					insplist.InspectionIDs[i] = -1;
				}

				int inIDX = 0;
				for (int i = 0; i < m_SamplingInspectionList.Count; ++i)
				{
					if (m_SamplingInspectionList[i]._Selected == true)
					{
						insplist.InspectionIDs[inIDX++] = m_SamplingInspectionList[i]._UniqueID.ID;
					}
				}

				RemoteCommands.Instance().SetupForcedRejectInspectionList(insplist);
			}

			RemoteCommands.ForcedRejectData data = new RemoteCommands.ForcedRejectData();
			data.Count = 1;
			// The frequency combo index picks the count: index 2 sends -1, index 1 sends the value
			// from txtCount, and any other index sends 1.
			if (cmbRejectFrequency.SelectedIndex == 2)
			{
				data.Count = -1;
			}
			else if (cmbRejectFrequency.SelectedIndex == 1)
			{
				data.Count = txtCount.GetValidInputAsInt(1);
			}
			data.Interval = 0;
			data.UseInspectionSampling = false;

			// The interval applies only when its checkbox is ticked and the last validation
			// passed. Off mode sends the entered value plus one, range modes send it unchanged,
			// and sampling mode sets a flag instead.
			if (chkIntervalBetweenParts.Checked && txtIntervalBetweenParts._LastValidationResult.IsOK())
			{
				switch (_SelectedRejectMode)
				{
				case RejectMode.MachinePartRanges:
				case RejectMode.MachinePartCombined:
					data.Interval = txtIntervalBetweenParts.GetValidInputAsInt(0);
					break;
				case RejectMode.InspectionSampling:
					data.UseInspectionSampling = true;
					break;
				case RejectMode.Off:
				default:
					data.Interval = 1 + txtIntervalBetweenParts.GetValidInputAsInt(0);
					break;
				}
			}

			// All per-part flags and values are zeroed first, so only the mode-specific code below
			// switches parts on.
			data.UseMachinePart1 = 0;
			data.UseMachinePart2 = 0;
			data.UseMachinePart3 = 0;
			data.UseMachinePart4 = 0;
			data.MachinePart1 = 0;
			data.MachinePart2 = 0;
			data.MachinePart3 = 0;
			data.MachinePart4 = 0;
			data.UseMPRanges = false;
			data.RangesDefined = 0;
			for (int i = 0; i < m_rbRejectors.Length; ++i)
			{
				if (m_rbRejectors[i].Checked)
				{
					data.Rejecter = i;
					break;
				}
			}
			data.ForcedRejectPartComplete = m_forcedRejectPartComplete;
			data.IntervalIsBetweenRounds = false;
			switch (_SelectedRejectMode)
			{
			case RejectMode.MachinePartRanges:
			{
				List<int> ranges = new List<int>(0);
				MachinePartInfoTag tag = (MachinePartInfoTag)cmbMachinePart.SelectedItem;
				MPJoseIndex iMP = LaneConfiguration.Instance().MPJoseIndex(tag._Index);
				// Parts with a correlation label mapping use their stored selection. Other parts
				// parse the typed text and write it back in normalised form, e.g. "12-5,6" becomes
				// "(5-12)".
				if (HasCorrelationLabelMapping(iMP))
				{
					ranges = CoalesceToRanges(tag._CorrelationIndicesLastSelected);
				}
				else if (!txtMachinePartNums._LastValidationResult.IsError())
				{
					ranges = ParseToRanges(txtMachinePartNums._InputText);
					txtMachinePartNums._InputText = FormatSelectionString_range(ExpandRangesToItems(ranges));
				}
				data.SetUseMachinePart(iMP, true);
				// Ranges are sent as pairs, so the count of defined ranges is half the list
				// length.
				for (int i = 0; i < ranges.Count / 2; ++i)
				{
					data.SetMachinePartRange(i, ranges[2 * i], ranges[2 * i + 1]);
				}
				data.UseMPRanges = true;
				data.SelectedMPIndex = (int)(MPIndex)iMP;
				data.RangesDefined = ranges.Count / 2;
				break;
			}
			case RejectMode.MachinePartCombined:
				int iMPFirstUsed = -1;
				// In combined mode each checked part contributes a single value. Mapped parts use
				// the first item of their selection, and unmapped parts use the entered number.
				// SelectedMPIndex ends as the first part actually used, or -1 when none is.
				for (int i = 0; i < _NumberOfMachineParts; ++i)
				{
					MPJoseIndex iMP = LaneConfiguration.Instance().MPJoseIndex((MPNormalIndex)i);
					bool bUseThisMP = false;
					int nThisMP = 1;
					if (m_chkMachineParts[(int)(MPIndex)iMP].Checked == true)
					{
						if (HasCorrelationLabelMapping(iMP))
						{
							MachinePartInfoTag tag = (MachinePartInfoTag)m_btnsMPCombined[i].Tag;
							List<int> ranges = CoalesceToRanges(tag._CorrelationIndicesLastSelected);
							List<int> expandedItems = ExpandRangesToItems(ranges);
							if (expandedItems.Count > 0)
							{
								nThisMP = expandedItems[0];
								bUseThisMP = true;
							}
						}
						else if (!m_txtMachineParts[(int)(MPIndex)iMP]._LastValidationResult.IsError())
						{
							nThisMP = m_txtMachineParts[(int)(MPIndex)iMP].GetValidInputAsInt(1);
							bUseThisMP = true;
						}

						data.SetUseMachinePart(iMP, bUseThisMP);
						if (bUseThisMP)
						{
							if (iMPFirstUsed == -1)
							{
								iMPFirstUsed = (int)(MPIndex)iMP;
							}
							data.SetMachinePartCorrelationValue((int)(MPIndex)iMP, nThisMP);
						}
					}
				}
				data.SelectedMPIndex = iMPFirstUsed;
				break;
			case RejectMode.InspectionSampling:
				data.SelectedMPIndex = 0;
				data.UseInspectionSampling = true;
				break;
			case RejectMode.Off:
			default:
				data.SelectedMPIndex = 0;
				break;
			}
			data.SynchedOnSensorIndex = FindSensorToSynchOn(data.Rejecter);
			RemoteCommands.Instance().StartForcedReject(data);
			// Resuming after a part program change logs the new program and "resumed"; a fresh
			// start clears the status first.
			if (m_restoreForcedRejectingOnEndPartProgramChange)
			{
				InspectionPartProgram pp = InspectionManager.Instance()._CurrentPartProgram;
				if (pp != null && pp._PartProgramName != null)
				{
					PartProgramDescriptor pd = new PartProgramDescriptor(pp._PartProgramName, pp._PartProgramID);
					WriteStatusLine(GetMsg("@Part program changed to '{0}'", (Name)pd.ToString()));
				}

				WriteStatusLine(GetMsg(typeof(MsgS), "@Forced reject resumed."));
			}
			else
			{
				ClearStatus();
				WriteStatusLine(GetMsg("@Forced reject started."));
			}

			// The status line lists every machine part name in parentheses, separated by the item
			// separator plus one space.
			if (HasCorrelation())
			{
				RecursiveMsgList corr = new RecursiveMsgList();
				corr.Add(GetMsg("@Correlation"));
				RecursiveMsgList quoted = new RecursiveMsgList();
				for (MPJoseIndex mp = MPJoseIndex.FirstIndex; (MPIndex)mp < (MPIndex)MPJoseIndex.EndIndex; ++mp)
				{
					if ((MPIndex)mp > (MPIndex)MPJoseIndex.FirstIndex)
					{
						quoted.Add(GetMsg("@ITEM_SEPARATOR"), SpacingMsg.Spaces(1));
					}
					quoted.Add(Msg.L(LaneConfiguration.Instance().MachinePartName[(int)(MPIndex)mp]));
				}
				corr.Add(SurroundWith.Parens(quoted));
				WriteStatusLine(corr);
			}
		}

		private void Event_cmbRejectFrequency_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				BeginUpdate();
				// Implied states are undone before SaveStates and reapplied after it, so the
				// values saved are the ones in the controls at that point rather than the implied
				// ones.
				RestoreStatesThatWereImplicit();
				UpdateControlsEnabled();
				UpdateControlsVisible();
				SaveStates();
				SetImpliedStates();
				DoLayout();
				EndUpdate();
			}
			catch (Exception x)
			{
				if (DefaultExceptionHandler.Handle(x))
				{
					throw;
				}
			}
		}

		private void Event_chkIntervalBetweenParts_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				BeginUpdate();
				// Only the enabled states depend on this checkbox, so neither layout nor
				// visibility is recomputed here.
				UpdateControlsEnabled();
				SaveStates();
				EndUpdate();
			}
			catch (Exception x)
			{
				if (DefaultExceptionHandler.Handle(x))
				{
					throw;
				}
			}
		}
	}
}
