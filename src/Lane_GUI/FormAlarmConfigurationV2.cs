/*
 * Drives the sharing and layout side of the alarm configuration dialog: it sizes and places the
 * controls, copies settings between the dialog and the edited per-lane alarm configurations, and
 * keeps a checked list of "sharing links" in step with per-alarm sharing partitions. Checking a
 * link joins that source to the selected source in the selected alarm's partition
 * (ApplySharingLinksToPartition), and the partition is read back into checkmarks
 * (ApplyPartitionToSharingLinks) whenever the displayed list changes. ApplyDialogToConfig writes
 * the dialog to every checked source. ApplyConfigToDialog reads the edited settings back. Suspend
 * conditions stop these two from re-triggering each other while properties are being set.
 */
namespace Lane_GUI
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using Lane_GUI.Alarms;
	using LaneConfigurationLib;
	using Selmerix.Localization;
	using Misc.Exceptions;
	using Misc.GUI;
	using Misc.Intellispec;
	using Misc.UtilityClasses;
	using PopupDialogLib;
	using Screens;
	using AlarmEnum = System.Enum;

	#region Form-SharingLinks

	partial class FormAlarmConfigurationV2
	{
		#region Members

		/// <summary>
		/// Shows m_displayedSharingLinks beside the form; RepositionPopups shows it only when there
		/// is more than one alarm source.
		/// </summary>
		CheckedListManager<SharingLink> m_checkedListManager;
		/// <summary>
		/// Every link known to the form, including separators and lane indicator rows (Source ==
		/// null); the displayed list is drawn from it.
		/// </summary>
		List<SharingLink> m_sharingLinks = new List<SharingLink>();
		/// <summary>
		/// Subset of m_sharingLinks shown for the selected alarm, rebuilt by
		/// ChangeDisplayedCheckedList; ApplyDialogToConfig writes only to checked entries of this
		/// list.
		/// </summary>
		List<SharingLink> m_displayedSharingLinks = new List<SharingLink>();
		/// <summary>
		/// One partition per alarm, created on first request by GetSharingPartitionSelectionsFor,
		/// so sharing choices are kept separately for each alarm.
		/// </summary>
		Dictionary<AlarmEnum, SharingPartition> m_sharingPartitionByAlarm = new Dictionary<AlarmEnum, SharingPartition>();
		/// <summary>
		/// Its TotalSources sets the size of every new partition.
		/// </summary>
		GlobalSourceIndex.Factory m_globalSourceIndexFactory;
		/// <summary>
		/// Held suspended by ResetAllPartitions while it rewrites every checkmark at once.
		/// </summary>
		SuspendCondition m_suspendDisplayedSharingLinksChanged = new SuspendCondition();

		#endregion

		#region Helpers

		/// <summary>
		/// Sizing runs in a fixed order: the top table is measured first, then the slider columns
		/// are fitted, then the outputs and buttons are placed, and finally the form is placed on
		/// screen and the popups are docked to its new bounds.
		/// </summary>
		void DoLayout()
		{
			// The colour row is made visible only long enough to copy its size into the parent
			// panel, so the panel keeps room for it even while visual alarms are disabled.
			tlVisualAlarmColor.Visible = true;
			panelVisualColorParent.Size = tlVisualAlarmColor.Size;
			tlVisualAlarmColor.Visible = _VisualEnabled;

			tlTop.AutoSize = true;
			tlTop.PerformLayout();
			tlTop.ResumeLayout();
			int tlTop_combinedWidth = tlTop.Width;
			int tlTop_combinedHeight = tlTop.Height;

			int spacerWidth = tlTop_combinedWidth;
			{
				// Since tlTop contains vertical TableLayouts which are percent anchored, it must wait until last moment to recalculate its height and width. 
				// To prevent spacerWidth from being shrunk by our next sizing operation, let's set the spacer's MinimumSize
				PTransPanel spacer_ = panelSpacer;
				spacer_.MinimumSize = new Size(spacerWidth, spacer_.MinimumSize.Height);
			}

			{
				int longestLabelWidth = 0;
				// Both duration labels get the width of the wider one, so the sliders below them
				// line up.
				List<PTransLabelV2> labels = new List<PTransLabelV2> { lblAudibleDuration, lblVisualDuration };
				foreach (PTransLabelV2 label in labels)
				{
					int width = label.GetPreferredSize().Width;
					if (width > longestLabelWidth) longestLabelWidth = width;
				}

				foreach (Control label in labels)
				{
					label.MinimumSize = new Size(longestLabelWidth, 0);
				}
			}

			{
				int longestCmbWidth = 0;
				List<PTransComboBox> comboBoxes = new List<PTransComboBox> { cmbAudibleDuration, cmbVisualDuration };
				foreach (PTransComboBox comboBox in comboBoxes)
				{
					// Each combo box's width is read after its size mode is set, and the widest
					// width becomes the minimum for both.
					comboBox._AutoSizeMode = ComboBoxSizeMode.EqualizeToNeighbors;
					int width = comboBox.Width;
					if (width > longestCmbWidth) longestCmbWidth = width;
				}

				foreach (PTransComboBox comboBox in comboBoxes)
				{
					comboBox.MinimumSize = new Size(longestCmbWidth, comboBox.Height);
				}

				{
					foreach (Control control in tlSliders.Controls)
					{
						// A maximum width of 0 means no limit in WinForms, so this clears any
						// limit set on column 0 earlier and lets the next layout measure natural
						// widths.
						if (tlSliders.GetColumn(control) == 0)
						{
							Size limits = control.MaximumSize;
							limits.Width = 0;
							control.MaximumSize = limits;
						}
					}
				}

				// Layout is resumed without being run; the explicit PerformLayout that follows
				// does it once, after all the limits are in place.
				groupSliders.ResumeLayout(false);
				tlSliders.ResumeLayout(false);

				tlSliders.PerformLayout();
				{
					// Determine physical layout constraints
					int tlSliders_internalWidth = groupSliders.MaximumSize.Width - tlSliders.Margin.Left - tlSliders.Margin.Right;

					int col0ItemMinWidth = 0;
					int col1ItemMinWidth = 0;
					foreach (Control control in tlSliders.Controls) // Find minimum width in each column
					{
						// The spacer and the outputs group are left out so they do not set the
						// column widths.
						if (ReferenceEquals(panelSpacer, control) || ReferenceEquals(groupOutputs, control)) continue;

						int columnIndex = tlSliders.GetColumn(control);
						if (columnIndex == 0)
						{
							int rightSide = control.Right + control.Margin.Right;
							if (rightSide > col0ItemMinWidth)
							{
								col0ItemMinWidth = rightSide;
							}
						}
						else if (columnIndex == 1)
						{
							int minWidthWithMargin = control.MinimumSize.Width + control.Margin.Left + control.Margin.Right;
							if (minWidthWithMargin > col1ItemMinWidth)
							{
								col1ItemMinWidth = minWidthWithMargin;
							}
						}
					}

					// col1Width is the room left once the widest column 1 item is subtracted from
					// the group's maximum inner width; column 0 must fit into it.
					int col1Width = tlSliders_internalWidth - col1ItemMinWidth;
					int tlSliders_finalWidth = groupSliders.Width - groupSliders.Padding.Left - groupSliders.Padding.Right - tlSliders.Margin.Left - tlSliders.Margin.Right - col0ItemMinWidth;

					// When the right edges of column 0 go past that room, single-span column 0
					// controls are capped to col1Width less their margins. Otherwise every
					// single-span ucHSlider in column 1 gets the same width: the largest of their
					// allowed widths, each raised to at least the control's minimum.
					if (col0ItemMinWidth > col1Width)
					{
						// Troublesome case: Column 1 is too crowded. Make Column 0 cells thinner.
						foreach (Control control in tlSliders.Controls)
						{
							if (tlSliders.GetColumn(control) == 0 && tlSliders.GetColumnSpan(control) == 1)
							{
								Size maxSize = control.MaximumSize;
								maxSize.Width = col1Width - control.Margin.Left - control.Margin.Right;
								control.MaximumSize = maxSize;
							}
						}
					}
					else
					{
						int desiredColumn1ControlWidth = 0;
						foreach (Control control in tlSliders.Controls)
						{
							if (control is ucHSlider && tlSliders.GetColumn(control) == 1 && tlSliders.GetColumnSpan(control) == 1)
							{
								int allowedControlWidth = tlSliders_finalWidth - control.Margin.Left - control.Margin.Right;
								if (allowedControlWidth < control.MinimumSize.Width)
								{
									allowedControlWidth = control.MinimumSize.Width;
								}

								if (desiredColumn1ControlWidth < allowedControlWidth)
								{
									desiredColumn1ControlWidth = allowedControlWidth;
								}
							}
						}

						foreach (Control control in tlSliders.Controls)
						{
							if (control is ucHSlider && tlSliders.GetColumn(control) == 1 && tlSliders.GetColumnSpan(control) == 1)
							{
								control.Width = desiredColumn1ControlWidth;
							}
						}
					}

					ImprintAutoSize(tlSliders);
					ImprintAutoSize(groupSliders);
					tlTop.AutoSize = false;

					if (tlTop_combinedWidth < tlSliders.Width)
					{
						tlTop_combinedWidth = tlSliders.Width;
					}
					// The top table keeps its measured height but is widened to the slider table
					// when that is wider, after AutoSize is turned off so the size holds.
					tlTop.Size = new Size(tlTop_combinedWidth, tlTop_combinedHeight);

					groupOutputs.Width = tlSliders.Width - tlSliders.Padding.Left - groupOutputs.Margin.Left - groupOutputs.Margin.Right - tlSliders.Padding.Right;
					{
						int buttonWidth = ucDigitalOut._ButtonSize_pix.Width;
						int bitCount = ucDigitalOut._BitCount;

						// The spare width is split into bitCount + 3 equal gaps. For example,
						// width 400 with 8 buttons of 30 gives (400 - 240) / 11 = 14 pixels
						// between buttons. The control is then centred in the group.
						int buttonHGap = (groupOutputs.Width - (bitCount * buttonWidth)) / (bitCount + 3);
						ucDigitalOut._ButtonHGap_pix = buttonHGap;
						ucDigitalOut.AutoSize = true;
						ucDigitalOut.Left = (groupOutputs.Width - ucDigitalOut.Width) / 2;
					}

					int centralPanelWidth = Padding.Left + groupSliders.Margin.Left + groupSliders.Width + groupSliders.Margin.Right + Padding.Right;
					int centralPanelHeight = groupSliders.Bottom + groupSliders.Margin.Bottom + ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom;

					int screenHeight = SystemScreen.GetSystemScreen().Bounds.Height;
					{
						// When the panel is taller than the screen, the button margins absorb the
						// shortfall. For example, height 780 on a 768 screen gives a deficit of
						// 18. With margins Top 20 and Bottom 10: topAdj = 18 and bottomAdj =
						// min(7, 10, 18) = 7. Bottom drops to 3 and Top drops by 11 to 9, so the
						// height falls by 18 to 762.
						int fittingDeficit = centralPanelHeight - screenHeight + 6; // Give a little extra slack
						if (fittingDeficit > 0)
						{
							Padding margin = ucControlButtons.Margin;

							int topMarginAdjustment = Math.Min(fittingDeficit, margin.Top);
							int bottomMarginAdjustment = Math.Min(Math.Min(7, margin.Bottom), topMarginAdjustment);
							int topMarginRemainingDeficit = topMarginAdjustment - bottomMarginAdjustment;
							if (topMarginRemainingDeficit < 0) topMarginRemainingDeficit = 0;

							margin.Bottom -= bottomMarginAdjustment;
							margin.Top -= topMarginRemainingDeficit;

							ucControlButtons.Margin = margin;

							// Adjust the fitting deficit which will be used in positioning.
							fittingDeficit -= topMarginAdjustment;
							centralPanelHeight -= topMarginAdjustment;
						}
					}

					// The "no source" label is centred over the outputs group and sent behind it.
					lblNoSourceOnLane.Location = new Point(
						  (Width - lblNoSourceOnLane.Width) / 2
						, groupOutputs.Top + ((groupOutputs.Height - lblNoSourceOnLane.Height) / 2));
					lblNoSourceOnLane.SendToBack();

					LayoutHelper.PlaceOnScreen(this, centralPanelWidth, centralPanelHeight);


					// The buttons are pinned to the bottom-right corner of the panel size used to
					// place the form, after any margin reduction above.
					int ctrlButtonsX = centralPanelWidth
						- Padding.Right - ucControlButtons.Margin.Right
						- ucControlButtons.Width;
					int ctrlButtonsY = centralPanelHeight
						- Padding.Bottom - ucControlButtons.Margin.Bottom
						- ucControlButtons.Height;
					ucControlButtons.Location = new Point(ctrlButtonsX, ctrlButtonsY);

					lblTitle.PerformLayoutAsTitleLabel();
					// The share title starts where the title's text ends and fills the rest of the
					// form's width.
					int lblShareTitleX = lblTitle.Left + lblTitle._TextBounds.Right;
					int lblShareTitleWidth = Width - lblShareTitleX;
					lblShareTitle.Bounds = new Rectangle(
						lblShareTitleX
						, lblTitle.Top
						, lblShareTitleWidth
						, lblShareTitle.Height);

					RepositionPopups();
				}
			}
		}

		/// <summary>
		/// Docks the checked list to the form's current bounds. The list and the share title are
		/// shown only when there is more than one alarm source.
		/// </summary>
		void RepositionPopups()
		{
			FormCheckedList.Settings settings = new FormCheckedList.Settings();
			settings.RectangleToDockTo = Bounds;

			if (ShouldDisplayCheckedList())
			{
				lblShareTitle._ShowText = ShowMode.RuntimeVisibleOnly;
				m_checkedListManager.Show(settings);
			}
			else
			{
				lblShareTitle._ShowText = ShowMode.Hide;
				m_checkedListManager.Hide();
			}
		}

		/// <summary>
		/// Durations, modes and colour are written only for enabled channels, so a disabled channel
		/// keeps the values already in settings. Sample size and trigger threshold are written only
		/// while their displays are visible.
		/// </summary>
		void ApplyDialogToAlarmSettings(AlarmSettingsEx settings)
		{
			settings.AlarmEnable = _AlarmEnabled;

			settings.AudibleEnable = _AudibleEnabled;
			if (settings.AudibleEnable)
			{
				settings.AudibleDuration = _AudibleDuration;
				settings.AudibleDurationMode = _AudibleDurationMode;
			}

			settings.VisualEnable = _VisualEnabled;
			if (settings.VisualEnable)
			{
				settings.VisualDuration = _VisualDuration;
				settings.VisualDurationMode = _VisualDurationMode;
				settings.VisualAlarmColor = _VisualAlarmColor;
			}

			settings.OkayBitEnable = _OkBitEnabled;

			if (_SampleSizeDisplayVisible)
			{
				settings._SampleSize = _SampleSize;
			}
			if (_TriggerDisplayVisible)
			{
				settings._TriggerThreshold = (float)_TriggerThreshold;
			}

			settings.AlarmOutput = _AlarmOutput;
		}

		void ApplyAlarmSettingsToDialog(AlarmSettingsEx settings)
		{
			// While suspended, any ApplyDialogToConfig raised by these property setters only marks
			// a hit and returns, so loading the dialog does not write back to the configuration.
			m_suspendApplyDialogToConfig.Suspend();
			_AlarmEnabled = settings.AlarmEnable;
			_AudibleEnabled = settings.AudibleEnable;
			_AudibleDuration = settings.AudibleDuration;
			_AudibleDurationMode = settings.AudibleDurationMode;
			_VisualEnabled = settings.VisualEnable;
			_VisualDuration = settings.VisualDuration;
			_VisualDurationMode = settings.VisualDurationMode;
			_VisualAlarmColor = settings.VisualAlarmColor;
			_OkBitEnabled = settings.OkayBitEnable;
			_SampleSize = settings._SampleSize;
			_TriggerThreshold = (decimal)settings._TriggerThreshold;
			_AlarmOutput = settings.AlarmOutput;
			m_suspendApplyDialogToConfig.Resume();
		}

		void ApplyDialogToConfig()
		{
			// A call made during suspension is only recorded and not carried out.
			if (m_suspendApplyDialogToConfig.Suspended)
			{
				m_suspendApplyDialogToConfig.MarkHit();
				return;
			}

			BeginApplyDialogToConfig();

			AlarmSettingsContext originalContext = GetOriginalContext();
			if (originalContext != null)
			{
				AlarmSettingsEx settingsForOriginalIndex = m_alarmSettingsTranslator.GetSettingsForAlarm(originalContext);
				ApplyDialogToAlarmSettings(settingsForOriginalIndex);

				// Detail filter
				AlarmEnum alarmKey = _SelectedAlarm._Alarm;
				AlarmSettings.Filter detailFilter = m_alarmSettingsTranslator.GetDetailsSettingsFilter(alarmKey);
				// dialogFilter is the complement of detailFilter within the fixed mask. The main
				// dialog therefore writes only the fields the details dialog does not own; the
				// detail fields are copied to the sibling alarms below.
				AlarmSettings.Filter dialogFilter = (AlarmSettings.Filter)(8191 & ~(int)detailFilter);

				foreach (SharingLink selection in m_displayedSharingLinks)
				{
					if (!selection.Checked) continue;

					// LaneID is 1-based, while the edited configurations are indexed from 0.
					AlarmConfiguration alarmConfig = m_editedAlarmConfigurationByLaneIndex[selection.Source.LaneID - 1];
					AlarmSourceEx alarmSource = new AlarmSourceEx(SourceType
						, selection.ItemA
						, selection.Source.LaneID
						, selection.Source.Index);

					// Write dialog to relevant alarm
					m_alarmSettingsTranslator.ApplySettingsToAlarm(alarmKey
						, alarmSource
						, alarmConfig
						, settingsForOriginalIndex
						, dialogFilter);

					if (m_alarmSettingsTranslator.ShowDetailsButton(GetEditContext()))
					{
						// Write the dialog to alarms which use the same details dialog.
						List<AlarmEnum> alarmsWithDetails = m_alarmSettingsTranslator.GetAlarmsSharingDetailsSettingsWith(alarmKey);
						// The selected alarm has already been written with dialogFilter, so it is
						// skipped here; only the other alarms sharing its details get the detail
						// fields.
						foreach (AlarmEnum alarmWithDetails in alarmsWithDetails)
						{
							bool alarmIsSelf = Equals(alarmWithDetails, alarmKey);

							if (!alarmIsSelf)
							{
								m_alarmSettingsTranslator.ApplySettingsToAlarm(alarmWithDetails
									, alarmSource
									, alarmConfig
									, settingsForOriginalIndex
									, detailFilter);
							}
						}
					}
				}
			}

			EndApplyDialogToConfig();
		}

		void ApplyConfigToDialog()
		{
			if (m_suspendApplyConfigToDialog.Suspended)
			{
				m_suspendApplyConfigToDialog.MarkHit();
				return;
			}

			// Dialog-to-config writes stay suspended for the whole load and are resumed with
			// Resume_NoAction.
			m_suspendApplyDialogToConfig.Suspend();
			BeginApplyConfigToDialog();

			AlarmSettingsContext context = GetEditContext();
			if (context != null)
			{
				AlarmSettingsEx settings = GetSettingsForAlarm(context);
				ApplyAlarmSettingsToDialog(settings);
			}

			EndApplyConfigToDialog();
			m_suspendApplyDialogToConfig.Resume_NoAction();
		}

		SharingPartition GetSharingPartitionSelectionsFor(AlarmEnum alarm)
		{
			// A null alarm gets a new, empty partition that is not stored.
			if (alarm == null) return new SharingPartition(0);

			if (false == m_sharingPartitionByAlarm.ContainsKey(alarm))
			{
				// Partitions are created on first request and sized to the total number of
				// sources.
				m_sharingPartitionByAlarm.Add(alarm, new SharingPartition(m_globalSourceIndexFactory.TotalSources));
			}

			return m_sharingPartitionByAlarm[alarm];
		}

		bool ShouldDisplayCheckedList()
		{
			return m_allAlarmSources.Count > 1;
		}

		bool ShouldDisplayLaneIndicators()
		{
			// Lane indicator rows need more than one lane entry and a source type other than
			// Unplaced.
			return m_alarmSourcesByAlarmByLaneIndex.Count > 1
				&& m_alarmSettingsTranslator.SourceType != AlarmSourceType.Unplaced;
		}

		/// <summary>
		/// Re-renders of m_checkedListManager according to the sharing partitions previously applied via ApplyPartitionToSharingLinks
		/// </summary>
		void ChangeDisplayedCheckedList()
		{
			// The checkmarks are written from the partition before the list is swapped, so every
			// row shows its state for the newly selected alarm.
			ApplyPartitionToSharingLinks(); // Apply partition prior to changing displayed sources so the checkmarks remain constant

			m_displayedSharingLinks.Clear();
			m_displayedSharingLinks.AddRange(GetSharingLinkSelectionsForSelectedAlarm());
			m_checkedListManager.ChangeList(m_displayedSharingLinks);
		}

		List<SharingLink> GetSharingLinkSelectionsForSelectedAlarm()
		{
			// With no alarm or source selected, the full list itself is returned and the Enabled
			// flags are left unchanged.
			if (_SelectedAlarm == null) return m_sharingLinks;
			if (_SelectedSource == null) return m_sharingLinks;

			AlarmEnum alarm = _SelectedAlarm._Alarm;
			List<SharingLink> selections = new List<SharingLink>(m_sharingLinks.Count);

			int laneCount = m_originalLaneConfigurationByLaneIndex.Count;
			// Lanes are walked in order. Each lane with selectable sources adds its lane indicator
			// row (when indicators are shown) and then one row per source, matched by reference
			// and by ItemA; lanes without sources add nothing.
			for (int ndxLane = 0; ndxLane < laneCount; ndxLane++)
			{
				LaneConfiguration laneConfig = m_originalLaneConfigurationByLaneIndex[ndxLane];
				List<AlarmSourceEx> alarmSources = m_alarmSettingsTranslator.GetSelectableAlarmSources(alarm, laneConfig);

				if (alarmSources.Count > 0)
				{
					// We must render at least one line for each lane

					if (ShouldDisplayLaneIndicators())
					{
						// LaneIndicator
						SharingLink selection = m_sharingLinks.Find(fa => fa.Source == null // LaneIndicator
							&& fa.LaneID == ndxLane + 1);
						if (selection != null)
						{
							selections.Add(selection);
						}
					}

					// AlarmSource(s) on lane
					foreach (AlarmSourceEx source in alarmSources)
					{
						SharingLink selection = m_sharingLinks.Find(delegate(SharingLink fa)
						{
							return fa.Source == source
								&& fa.ItemA == source.Source;
						});
						if (selection != null)
						{
							selections.Add(selection);
						}
					}
				}
			}

			foreach (SharingLink selection in m_sharingLinks)
			{
				// The selected source's own row is disabled so it cannot be joined to itself.
				if (selection.IsSeparator) continue; // No source to compare.

				// Can't select itself:
				selection.Enabled = selection.Source != _SelectedSource;
			}

			return selections;
		}

		/// <summary>
		/// Sets two flags on each link. SettingsDifferFromDisplay is true when applying the dialog
		/// would change the source's edited settings. SettingsDifferFromEdited is true when the
		/// edited and original settings differ, or when any alarm sharing the details dialog
		/// differs.
		/// </summary>
		void RecompareSharingLinkSelections()
		{
			AlarmSettingsEx selectedAlarmTempSettings = new AlarmSettingsEx();
			foreach (SharingLink linkFA in m_sharingLinks)
			{
				if (linkFA.IsSeparator) continue;

				AlarmSettingsContext alarmContextEdited = GetEditContext(linkFA.Source, _SelectedAlarm);
				AlarmSettingsEx originalSettings = m_alarmSettingsTranslator.GetSettingsForAlarm(alarmContextEdited);

				AlarmSettingsContext alarmContextOriginal = GetOriginalContext(linkFA.Source, _SelectedAlarm);
				AlarmSettingsEx comparedSettings = m_alarmSettingsTranslator.GetSettingsForAlarm(alarmContextOriginal);

				// The edited settings are copied into the shared temporary first, because
				// ApplyDialogToAlarmSettings leaves some fields unwritten; those fields must match
				// so they do not count as a difference.
				selectedAlarmTempSettings.CopyFrom(originalSettings);

				ApplyDialogToAlarmSettings(selectedAlarmTempSettings);

				linkFA.SettingsDifferFromDisplay = originalSettings != selectedAlarmTempSettings;
				linkFA.SettingsDifferFromEdited = comparedSettings != originalSettings;

				if (m_alarmSettingsTranslator.ShowDetailsButton(alarmContextEdited))
				{
					// By iterating through all alarms which use the details dialog, we'll eventually compare originalSettings to all settings of other alarms
					List<AlarmEnum> relatedAlarms = m_alarmSettingsTranslator.GetAlarmsSharingDetailsSettingsWith(_SelectedAlarm);
					foreach (AlarmEnum relatedAlarm in relatedAlarms)
					{
						linkFA.SettingsDifferFromEdited
							|= m_alarmSettingsTranslator.SettingsDiffer(relatedAlarm, linkFA.Source, alarmContextEdited.Config, alarmContextOriginal.Config);
					}
				}
			}

			m_checkedListManager.NotifyDataValuesChanged();
		}

		void ApplySharingLinksToPartition()
		{
			// Apply UI to sharing partitions
			if (_SelectedSource == null) return;
			AlarmEnum selectedAlarm = _SelectedAlarm;
			if (selectedAlarm == null) return;

			GlobalSourceIndex selectedIndex = GetGlobalIndex(_SelectedSource);
			SharingPartition selectedPartition = GetSharingPartitionSelectionsFor(selectedAlarm);

			foreach (SharingLink linkFA in m_sharingLinks)
			{
				if (linkFA.IsSeparator) continue;

				GlobalSourceIndex index = GetGlobalIndex(linkFA.Source);

				// A checked row joins its source to the selected source. An unchecked row is
				// unjoined only if it was joined, so other groupings in the partition are left
				// alone.
				if (linkFA.Checked)
				{
					selectedPartition.JoinToSource(index, selectedIndex);
				}
				else if (selectedPartition.AreJoined(index, selectedIndex))
				{
					selectedPartition.Unjoin(index);
				}
			}
		}

		void ApplyPartitionToSharingLinks()
		{
			// Apply sharing partitions to UI
			if (_SelectedSource == null) return;
			AlarmEnum selectedAlarm = _SelectedAlarm;
			if (selectedAlarm == null) return;

			GlobalSourceIndex selectedIndex = GetGlobalIndex(_SelectedSource);
			SharingPartition selectedPartition = GetSharingPartitionSelectionsFor(selectedAlarm);

			foreach (SharingLink linkFA in m_sharingLinks)
			{
				if (linkFA.IsSeparator) continue;

				GlobalSourceIndex index = GetGlobalIndex(linkFA.Source);
				// A row is checked exactly when its source is in the same group as the selected
				// source.
				linkFA.Checked = selectedPartition.AreJoined(selectedIndex, index);
			}
		}

		/// <summary>
		/// Unjoins all sources in the partition of each alarm kind.
		/// </summary>
		void ResetAllPartitions()
		{
			// Only partitions already created are cleared. The checkmarks are then re-read while
			// the change notification is held suspended.
			m_suspendDisplayedSharingLinksChanged.Suspend();
			foreach (KeyValuePair<AlarmEnum, SharingPartition> kvpAlarmAndPartition in m_sharingPartitionByAlarm)
			{
				kvpAlarmAndPartition.Value.UnjoinAll();
			}
			ApplyPartitionToSharingLinks();
			m_suspendDisplayedSharingLinksChanged.Resume();
		}

		/// <summary>
		/// Unjoins source from every alarm partition in which its edited settings no longer match
		/// those of a joined peer.
		/// </summary>
		void EnsurePartitionConsistency(AlarmSourceEx source)
		{
			GlobalSourceIndex sourceIndex = GetGlobalIndex(source);

			List<AlarmSourceEx> sources = m_allAlarmSources;

			foreach (KeyValuePair<AlarmEnum, SharingPartition> partitionByName in m_sharingPartitionByAlarm)
			{
				// peers counts the sources joined with this one, so the inner walk can stop once
				// every peer has been checked. For example, with peers = 2, a matching first peer
				// brings the count to 1, and a differing second peer sets break_ so the source is
				// unjoined.
				int peers = partitionByName.Value.NumberOfPeers(sourceIndex);
				if (peers == 0) continue;

				AlarmSettingsContext contextEdited = GetEditContext(source, partitionByName.Key);
				AlarmSettingsEx editedSettingsFirst = m_alarmSettingsTranslator.GetSettingsForAlarm(contextEdited);

				bool break_ = false;
				foreach (AlarmSourceEx otherColumnSource in sources)
				{
					if (otherColumnSource == source) continue;

					if (peers == 0 || break_)
					{
						break;
					}

					GlobalSourceIndex otherColumnSourceIndex = GetGlobalIndex(otherColumnSource);

					if (partitionByName.Value.AreJoined(sourceIndex, otherColumnSourceIndex))
					{
						--peers;

						AlarmSettingsContext contextOriginalOther = GetEditContext(otherColumnSource, partitionByName.Key);
						AlarmSettingsEx originalSettingsOther = m_alarmSettingsTranslator.GetSettingsForAlarm(contextOriginalOther);
						if (editedSettingsFirst != originalSettingsOther)
						{
							// Not the same
							break_ = true;
						}
					}
				}

				if (break_)
				{
					// Remove from list
					partitionByName.Value.Unjoin(sourceIndex);
				}
			}
		}

		void Event_SharingLinks_RowCheckedChanged(object sender, CheckedRowEventArgs e)
		{
			try
			{
				OnDisplayedSharingLinksChanged();
			}
			catch (Exception ex)
			{
				// The exception is rethrown only when DefaultExceptionHandler.Handle returns true;
				// otherwise it is handled here.
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
		#endregion
	}
	#endregion

	#region Form-Callbacks

	partial class FormAlarmConfigurationV2
	{
		#region Main Selectors

		void OnDigitalOutChanged()
		{
			OnUIInputChanged();
		}

		void OnAlarmEnabledChanged()
		{
			OnUIInputChanged();
			// Redrawn so the item colours in the list follow the new enabled state.
			cmbSelectedAlarm.Refresh(); // Alarm item colors will change with this property
		}
		#endregion

		#region Audible

		void OnAudibleEnabledChanged()
		{
			sliderAudibleDuration.Enabled = _AudibleEnabled;
			tlAudibleDuration.Enabled = _AudibleEnabled;
			// The audible slider takes up layout space only when audible alarms are enabled and
			// the duration mode is Timed.
			sliderAudibleDuration._LayoutVisibility = _AudibleEnabled && _AudibleDurationMode == AlarmSettings.eDurationMode.Timed
				? LayoutVisibility.Visible
				: LayoutVisibility.Collapsed;
			tlAudibleDuration.Visible = _AudibleEnabled;

			OnUIInputChanged();
		}

		#endregion

		#region Visual

		void OnVisualEnabledChanged()
		{
			sliderVisualDuration.Enabled = _VisualEnabled;
			tlVisualDuration.Enabled = _VisualEnabled;
			sliderVisualDuration._LayoutVisibility = _VisualEnabled && _VisualDurationMode == AlarmSettings.eDurationMode.Timed
				? LayoutVisibility.Visible
				: LayoutVisibility.Collapsed;
			tlVisualDuration.Visible = _VisualEnabled;

			// The colour row is toggled only for series version 6.0 and later.
			if (SeriesVersion.Version >= SeriesVersion.V6_0)
			{
				tlVisualAlarmColor.Visible = _VisualEnabled;
			}

			OnUIInputChanged();
		}
		#endregion

		void OnOpenApplyToAllAlarms()
		{
			LaneConfiguration.Instance();
			List<string> laneNames = new List<string>();
			foreach (LaneConfiguration originalConfig in m_originalLaneConfigurationByLaneIndex)
			{
				laneNames.Add(originalConfig.Name);
			}

			AlarmSettingsEx settingsForOriginalIndex = GetSettingsForAlarm(GetEditContext());

			LocalizableMsg sourceSingular;
			LocalizableMsg sourcePlural;
			m_alarmSettingsTranslator.GetSourceSelectionCaptions(out sourceSingular, out sourcePlural);

			FormAlarmSettingsApplyToAll.Settings settingsExtended = new FormAlarmSettingsApplyToAll.Settings(laneNames, m_allAlarmSourcesByLaneIndex, settingsForOriginalIndex, sourceSingular, sourcePlural);
			// The apply-to-all dialog opens with the begin-settings filter, and the filter it
			// returns is used for writing.
			settingsExtended.Filter = AlarmSettings.Filter.BeginSettingsFilter;

			using (FormAlarmSettingsApplyToAll dialogApplyToAll = new FormAlarmSettingsApplyToAll(settingsExtended))
			{
				DialogResult result = dialogApplyToAll.ShowDialog(this);

				// OK and Yes both apply; any other result changes nothing.
				if (result == DialogResult.OK || result == DialogResult.Yes)
				{
					settingsExtended = dialogApplyToAll.GetAppliedSettings();
					int laneCount = settingsExtended.AlarmSourcesByLaneIndex.Count;
					for (int ndxLane = 0; ndxLane < laneCount; ndxLane++)
					{
						LaneConfiguration laneConfig = GetOriginalLaneConfig(ndxLane + 1);
						foreach (AlarmSourceEx source in settingsExtended.AlarmSourcesByLaneIndex[ndxLane])
						{
							m_alarmSettingsTranslator.ApplySettingsToAllAlarms(source, laneConfig, m_editedAlarmConfigurationByLaneIndex[ndxLane], settingsExtended.AlarmSettings, settingsExtended.Filter);
						}
					}

					// Consistency is checked in a second pass, after every chosen source has been
					// written, so each comparison sees the final settings.
					for (int ndxLane = 0; ndxLane < laneCount; ndxLane++)
					{
						foreach (AlarmSourceEx source in settingsExtended.AlarmSourcesByLaneIndex[ndxLane])
						{
							EnsurePartitionConsistency(source);
						}
					}
					ApplyPartitionToSharingLinks();

					// The dialog is reloaded only when the selected source was among those the
					// settings were applied to.
					if (settingsExtended.AlarmSourcesByLaneIndex[_SelectedSource.LaneID - 1].Contains(_SelectedSource))
					{
						AlarmSettingsEx settings = m_alarmSettingsTranslator.GetSettingsForAlarm(GetEditContext());
						if (settings != null)
						{
							ApplyAlarmSettingsToDialog(settings);
						}
					}
					UpdateIndicateChanges();
				}
			}
		}
		#endregion
	}
}
