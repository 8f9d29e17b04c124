/*
 * Drives the status side of the forced-reject dialog. It shows or hides each machine part's entry
 * controls depending on whether that part has a correlation label mapping, and checks the
 * single-part range entry. It keeps a capped, coloured log of status lines in a rich text box.
 * Remote status objects arrive through Update, are moved onto the UI thread and become
 * reject-count and correlation lines; completion clears the start/stop button, whose pressed state
 * decides whether the start or stop routine runs. Measuring sample lines sizes the status box and
 * sets the limit on which machine parts get padded "unknown" labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Lane_GUI
{
	using System.Windows.Forms;
	using System.Drawing;
	using System.Runtime.CompilerServices;

	using Misc;
	using Misc.Exceptions;
	using Misc.GUI;
	using Misc.Intellispec;
	using DictStr_CheckBox = System.Collections.Generic.Dictionary<string, System.Windows.Forms.CheckBox>;
	using DictKey_RejectDelay = System.Collections.Generic.Dictionary<int, int>;
	using InspectionList = System.Collections.Generic.IList<InspectionManagerLib.InspectionBase>;
	using RemoteClassLib;
	using LaneConfigurationLib;
	using InspectionManagerLib;

	using Logging;

	using PopupDialogLib;

	using ModelViewLib;

	using Selmerix.Localization;

	public partial class frmForcedReject :
		PShadowForm, IView
	{
		#region update visible and update status
		/// <summary>
		/// While the suspension is active, a call is only recorded with MarkHit and no control
		/// changes visibility.
		/// </summary>
		private void UpdateControlsVisible()
		{
			if (m_suspendUpdateControlsVisible.Suspended)
			{
				m_suspendUpdateControlsVisible.MarkHit();
				return;
			}

			var mpInfo = (MachinePartInfoTag)cmbMachinePart.SelectedItem;
			bool validMP = mpInfo != null;
			// hasCorrelation is false when nothing is selected, so all four single-part controls
			// below end up hidden.
			bool hasCorrelation = validMP && HasCorrelationLabelMapping(LaneConfiguration.Instance().MPJoseIndex(mpInfo._Index));

			// The first hidden machine part textbox is only visible if the machine part does not have a label mapping
			txtMachinePartNums.Visible = validMP && !hasCorrelation;
			// The first hidden machine part label is only visible if the machine part does not have a label mapping
			lblMPRange.Visible = validMP && !hasCorrelation;
			// The first hidden machine part "set" label is only visible if the machine part does have a label mapping
			lblMPSet_Single.Visible = validMP && hasCorrelation;
			// The first hidden machine part button is only visible if the machine part does have a label mapping
			btnMPSingle.Visible = validMP && hasCorrelation;

			lblExampleMPEntry._ShowText = hasCorrelation ? ShowMode.NeverShow : ShowMode.HideET_UpdateOnly;

			// The loop always walks four entries, so each per-part control array must hold at
			// least four items. Parts whose index is not valid have every control hidden.
			int nMachineParts = 4;
			for (MPJoseIndex ndxMP = (MPJoseIndex)0; ndxMP.Index < nMachineParts; ++ndxMP)
			{
				var mpIsValid = ndxMP.IsValid;
				var mpHasCorrelation = HasCorrelationLabelMapping(ndxMP);

				m_txtMachineParts[(int)ndxMP].Visible = mpIsValid && !mpHasCorrelation;
				m_lblMachinePartRanges[(int)ndxMP].Visible = mpIsValid && !mpHasCorrelation;
				m_lblMPSets[(int)ndxMP].Visible = mpIsValid && mpHasCorrelation;
				m_btnsMPCombined[(int)ndxMP].Visible = mpIsValid && mpHasCorrelation;
				m_lblMPStatus0[(int)ndxMP].Visible = mpIsValid && mpHasCorrelation;
				
				// Only the row just before EndIndex gets a 20-pixel minimum height on its status
				// label. For example, if EndIndex is 3, row 2 is adjusted and the width it already
				// had is kept.
				var lastSet = ndxMP.Index + 1 == MPJoseIndex.EndIndex.Index;
				if (lastSet)
				{
					var size = m_lblMPStatus0[(int)ndxMP].MinimumSize;
					size.Height = 20;
					m_lblMPStatus0[(int)ndxMP].MinimumSize = size;
				}
			}

			// Only sampling mode shows the error label. The selection button appears only when
			// more than one sampling inspection exists, because a single one leaves nothing to
			// choose.
			switch (_SelectedRejectMode)
			{
				case RejectMode.CombinedMachineParts:
					lblCombinedMPWarning.Visible = true;
					btnSelectSamplingInspections.Visible = false;
					lblStatusError.Visible = false;
					break;
				case RejectMode.SamplingInspection:
					lblCombinedMPWarning.Visible = false;
					btnSelectSamplingInspections.Visible = m_SamplingInspectionList.Count > 1;
					lblStatusError.Visible = true;
					break;
				case RejectMode.SingleMachinePart:
				default:
					lblCombinedMPWarning.Visible = false;
					btnSelectSamplingInspections.Visible = false;
					lblStatusError.Visible = false;
					break;
			}

			// Both count and time frequencies take an interval, but only the count frequency also
			// takes a count.
			bool showIntervalEntry =
				_SelectedRejectFrequency == RejectFrequency.CountBetweenBadParts ||
				_SelectedRejectFrequency == RejectFrequency.TimeBetweenBadParts;

			chkIntervalBetweenParts.Visible = showIntervalEntry;
			txtIntervalBetweenParts.Visible = showIntervalEntry;
			lblUnitsInterval.Visible = showIntervalEntry;

			bool showCount = _SelectedRejectFrequency == RejectFrequency.CountBetweenBadParts;
			txtCount.Visible = showCount;
			lblUnitsCount.Visible = showCount;

			// A hidden selection button is released so that it cannot stay pressed out of sight.
			if ( !btnSelectSamplingInspections.Visible )
			{
				btnSelectSamplingInspections._IsPressed = false;
			}
			
			UpdateClickToEditLabelVisible();
		}

		/// <summary>
		/// The local flag is set whenever a problem is found, and the result is its negation, so
		/// true means the entry is usable. Failures are: no selection, zero ranges, more than
		/// nMAX_RANGES ranges, a validation error, or, for label-mapped parts, no last-selected
		/// correlation indices.
		/// </summary>
		bool UpdateStatus_SingleMP()
		{
			var good = false;
			// Update the status if it was a single MP mode...
			MachinePartInfoTag mpInfo = (MachinePartInfoTag)cmbMachinePart.SelectedItem;
			// With no selection the status label is hidden and the entry counts as unusable.
			if ( mpInfo == null )
			{
				lblStatusMP._ShowText = ShowMode.NeverShow;
				return false;
			}
			MPJoseIndex ndxMP = LaneConfiguration.Instance().MPJoseIndex(mpInfo._Index);

			if ( HasCorrelationLabelMapping( ndxMP ) )
			{
				// Use numbers not relevant
				int rangeCount = GetRangeCount_SingleMP();
				// For label-mapped parts the typed numbers do not matter. Only the range count and
				// the last selected correlation indices decide the result, and the label is shown
				// only when the count is over the limit.
				if ( rangeCount > nMAX_RANGES )
				{
					lblStatusMP.Text = GetText("@Too many ranges.");
					good = true;
				}
				else if ( rangeCount == 0 )
				{
					good = true;
				}

				lblStatusMP._ShowText = (rangeCount <= nMAX_RANGES)
					? ShowMode.NeverShow
					: ShowMode.HideET_UpdateOnly;

				if ( mpInfo._CorrelationIndicesLastSelected.Count == 0 )
					good = true;
			}
			else if ( txtMachinePartNums._LastValidationResult.IsError() )
			{
				lblStatusMP.Text = txtMachinePartNums._LastValidationResult._Text;
				lblStatusMP._ShowText = ShowMode.HideET_UpdateOnly;
				good = true;
			}
			else
			{
				int rangeCount = GetRangeCount_SingleMP();

				// Exactly nMAX_RANGES ranges is still accepted; one more shows "Too many ranges."
				if ( rangeCount <= nMAX_RANGES )
				{
					lblStatusMP._ShowText = ShowMode.NeverShow;
					if ( rangeCount == 0 )
					{
						good = true;
					}
				}
				else
				{
					lblStatusMP.Text = GetText("@Too many ranges.");
					lblStatusMP._ShowText = ShowMode.HideET_UpdateOnly;
					good = true;
				}
			}
			return !good;
		}
		#endregion

		void Event_TextInput_TextChanged(
			object sender,
			EventArgs e)
		{
			try
			{
				// Only the machine-part text box recomputes the single-part status. Every text
				// input refreshes the enabled state and saves the settings.
				if ( ReferenceEquals(sender, txtMachinePartNums.GetTextInputBox()) )
				{
					UpdateStatus_SingleMP();
				}

				UpdateControlsEnabled();
				SaveStates();
			}
			catch ( Exception ex )
			{
				// The handler decides whether an exception is swallowed. When it returns true the
				// exception is rethrown with its original stack.
				if ( Misc.Exceptions.DefaultExceptionHandler.Handle(ex) )
					throw;
			}
		}

		void Event_btnStartStop_ButtonPressedChanged(
			object sender,
			ButtonPressedChangedEventArgs e)
		{
			try
			{
				// The pressed state is the only input. StopForcedReject and ForcedRejectComplete
				// clear this same state.
				if ( btnStartStop._IsPressed )
				{
					PerformStartForcedReject();
				}
				else
				{
					PerformStopForcedReject();
				}
			}
			catch ( Exception ex )
			{
				if ( Misc.Exceptions.DefaultExceptionHandler.Handle(ex) )
					throw;
			}
		}

		void Event_btnStartStop_Click(
			object sender,
			EventArgs e)
		{
			return;
		}

		public void StopForcedReject()
		{
			btnStartStop._IsPressed = false;
		}

		void PerformStopForcedReject()
		{
			// The remote stop is sent before any message is written. The wording then depends on
			// whether forced rejecting is to be restored after a part program change ("suspended")
			// or not ("completed or stopped").
			RemoteCommands.Instance().StopForcedReject();
			Log.writeInfo(Msg.S(Str.Forced_Reject_has_stopped_.Dflt));

			if ( m_restoreForcedRejectingOnEndPartProgramChange )
			{
				WriteStatusLine(
					GetMsg(typeof(MsgS), "@Forced reject suspended."));
			}
			else
			{
				WriteStatusLine(GetMsg("@Forced reject completed or stopped."));
			}

			CurrentForcedRejectState._State = ForcedRejectState.Inactive;

			// The diverter check box is cleared only when the dialog is hidden and this is not a
			// suspension, so a later show starts with the diverter off.
			if ( chkEnableDiverter.Checked && !Visible && !m_restoreForcedRejectingOnEndPartProgramChange )
			{
				// Do not enable diverter automatically until this dialog is made visible to the user...
				chkEnableDiverter.Checked = false;
			}
			UpdateControlsEnabled();
		}

		void WriteStatusLine(
			Msg msg)
		{
			WriteStatusLine(
				msg,
				System.Drawing.Color.Empty);
		}

		void WriteStatusLine(
			Msg msg,
			System.Drawing.Color color)
		{
			WriteStatusLine(new LineMsg(msg, color, ""));
		}

		void WriteStatusLine(
			RecursiveMsgList msgs)
		{
			WriteStatusLine(new LineMsg(msgs, System.Drawing.Color.Empty, ""));
		}
		
		void WriteStatusLine(
			LineMsg lineMsg)
		{
			WriteStatusLine(
				lineMsg,
				false);
		}

		/// <summary>
		/// Calls from other threads are re-posted with BeginInvoke and return at once, so lines are
		/// written in the order they reach the UI thread. The queue and the text box are kept in
		/// step: each holds at most nMAX_STATUS_LINES lines.
		/// </summary>
		void WriteStatusLine(
			LineMsg lineMsg,
			bool redisplaying)
		{
			if ( InvokeRequired )
			{
				BeginInvoke(
					(Action<LineMsg, bool>)this.WriteStatusLine,
					lineMsg,
					redisplaying);
				return;
			}
			m_recordedLineMessages.Enqueue(lineMsg);
			if ( m_recordedLineMessages.Count > nMAX_STATUS_LINES )
			{
				// When the limit is passed, the oldest queued line and the first line of text are
				// removed together. ReadOnly is lifted only for this edit, and the caret then
				// returns to the end so the next append follows the last line.
				m_recordedLineMessages.Dequeue();
				rtbStatus.ReadOnly = false;
				rtbStatus.Select(0, rtbStatus.GetFirstCharIndexFromLine(1));
				rtbStatus.SelectedText = "";
				rtbStatus.ReadOnly = true;
				rtbStatus.Select(rtbStatus.Text.Length, 0);
			}
			string sLine = lineMsg.msgs.MakeHumanReadableString(Msg.Mode.Translated);
			Color color = lineMsg.Color;
			// Color.Empty means no colour was chosen and is drawn as black.
			if ( color == Color.Empty )
				color = Color.Black;
			rtbStatus.SelectionColor = color;
			rtbStatus.AppendText(sLine + "\n");
			// During a redisplay each line skips scrolling, which avoids scrolling once per
			// rewritten line.
			if ( !redisplaying )
				rtbStatus.ScrollToCaret();
		}

		void RedisplayStatus()
		{
			if (m_suspendRedisplayStatus.Suspended)
			{
				m_suspendRedisplayStatus.MarkHit();
				return;
			}
			// The queue is copied and then cleared before rewriting, because WriteStatusLine
			// enqueues each line again. Without the clear the log would double and trim itself.
			// Each line is translated again as it is rewritten.
			var l = new List<LineMsg>(m_recordedLineMessages);
			m_recordedLineMessages.Clear();
			rtbStatus.SuspendLayout();
			rtbStatus.Clear();
			foreach ( var lineMsg in l )
			{
				WriteStatusLine(lineMsg, true);
			}
			rtbStatus.ResumeLayout();
		}
		
		/// <summary>
		/// Clears the box and the queue together on the UI thread, so they never disagree on the
		/// line count.
		/// </summary>
		void ClearStatus()
		{
			if ( InvokeRequired )
			{
				BeginInvoke((Action)ClearStatus);
				return;
			}
			rtbStatus.Clear();
			m_recordedLineMessages.Clear();
		}

		/// <summary>
		/// One status line: the message list to translate, its colour (Empty draws as black) and a
		/// key.
		/// </summary>
		class LineMsg
		{
			public readonly String Key;
			public readonly Color Color = Color.Empty;
			public readonly RecursiveMsgList msgs = new RecursiveMsgList();
			public LineMsg(
				Msg msg, 
				Color color,
				string key
				)
			{
				// This constructor wraps the single message in the list created by the field
				// initializer.
				msgs.Add(msg);
				this.Color = color;
				this.Key = key;
			}
			public LineMsg(
				RecursiveMsgList msgs,
				Color color,
				string key
				)
			{
				this.Color = color;
				this.msgs = msgs;
				this.Key = key;
			}

			public LineMsg(
				RecursiveMsgList msgs,
				Color color
				)
				: this(msgs, color, "")
			{
			}

			public LineMsg(
				RecursiveMsgList msgs
				)
				: this(msgs, Color.Empty, "")
			{
			}
		}

		/// <summary>
		/// Runs on the UI thread, because remote status events may arrive on another thread. It
		/// releases the start/stop button, marks the state inactive and writes the completion line.
		/// </summary>
		void ForcedRejectComplete()
		{
			if ( InvokeRequired )
			{
				BeginInvoke((Action)ForcedRejectComplete);
				return;
			}
			btnStartStop._IsPressed = false;
			CurrentForcedRejectState._State = ForcedRejectState.Inactive;

			WriteStatusLine(GetMsg("@Forced reject completed."));
			UpdateControlsEnabled();
		}

		/// <summary>
		/// The diverter state and its spin-up time in seconds are static, so every instance of the
		/// dialog shares them.
		/// </summary>
		static bool m_DiverterIsEnabled = false;
		static int m_DiverterSpinupTime = 10;

		public static void EnableDiverter(bool IsEnabled)
		{
			// The output is set before any wait, so the diverter starts spinning while the message
			// is shown.
			RemoteCommands.Instance().SetExtIOGenericOutputs(IsEnabled ? 2 : 0);
			// The wait happens only when switching from disabled to enabled with a positive
			// spin-up time. With 10 seconds the calling thread sleeps 10000 ms behind a non-modal
			// notice, and repeated enables skip it.
			if ( IsEnabled && !m_DiverterIsEnabled && m_DiverterSpinupTime > 0 )
			{
				using ( var box = new PMessageBoxNonModal() )
				{
					box.Show(
						Msg.S("The diverter is accelerating to operating speed."),
						Msg.F(Str.Please_Wait_.Dflt),
						MessageBoxIcon.Information);
					System.Threading.Thread.Sleep(m_DiverterSpinupTime * 1000);
				}
			}
			m_DiverterIsEnabled = IsEnabled;
		}

		/// <summary>
		/// Measures the given text in the status box's font and returns the count of zeros, from 1
		/// to 19, whose width is closest to it. Because the comparison is strict, a tie keeps the
		/// smaller count. For example, text exactly as wide as "000" gives 3.
		/// </summary>
		int GetSubstituteDigitCount(
			string sDisplay)
		{
			using ( var graphics = rtbStatus.CreateGraphics() )
			{
				Size sizeActual = TextRenderer.MeasureText(
					graphics,
					sDisplay,
					rtbStatus.Font,
					new System.Drawing.Size(Int32.MaxValue, Int32.MaxValue),
					TextFormatFlags.NoClipping | TextFormatFlags.TextBoxControl | TextFormatFlags.NoPadding);

				Size sizeDigit;
				int nSmallest = Int32.MaxValue;
				int nAnswer = 0;
				for ( int i = 1; i < 20; ++i )
				{
					sizeDigit = TextRenderer.MeasureText(
						graphics,
						new string('0', i),
						rtbStatus.Font,
						new System.Drawing.Size(Int32.MaxValue, Int32.MaxValue),
						TextFormatFlags.NoClipping | TextFormatFlags.TextBoxControl | TextFormatFlags.NoPadding);

					int n = Math.Abs(sizeDigit.Width - sizeActual.Width);
					if ( n < nSmallest )
					{
						nSmallest = n;
						nAnswer = i;
					}
				}

				return nAnswer;
			}
		}

		/// <summary>
		/// Zero and negative values count as one digit. For example, 999 gives 1 + floor(2.9996) =
		/// 3 and 1000 gives 4.
		/// </summary>
		static int DigitCount(
			int value)
		{
			int nAnswer = 1;
			if ( value > 0 )
				nAnswer = 1 + (int)Math.Floor(Math.Log10(value));
			return nAnswer;
		}
		
		Msg GetMachinePartDisplay(
			MPJoseIndex ndxMP,
			CorrelationInfo info,
			out bool usesSubstituteDigitCount)
		{
			// A null info shows value 0; layout measurement uses this to build sample lines.
			int n = info == null ? 0 : info.GetCorrelationValue(ndxMP);
			if ( info != null && info.SpecialCorrelation == SpecialCorrelation.Backpark )
			{
				// In Backpark correlation each machine part has one flag bit at its index, so part
				// 2 tests mask 4. A part whose bit is clear shows "--".
				CorrelationFlags flags = (CorrelationFlags)(1 << ndxMP.Index);
				if ( (info.Flags & flags) == 0 )
				{
					usesSubstituteDigitCount = false;
					return Msg.L("--");
				}
			}


			usesSubstituteDigitCount = false;

			if ( InspectionManagerLib.CorrelationLabels.Instance().HasCorrelationLabelMapping(ndxMP) )
			{
				int ndxUnknown = InspectionManagerLib.CorrelationLabels.Instance().GetIndexForUnknown(ndxMP);
				// Padding applies only when the part has an unknown index, a positive substitute
				// width is set, and the part is no later than m_maxMPToSubstituteForUnknown. A
				// value equal to the unknown index shows "Unknown" rather than a label.
				if ( ndxUnknown > 0 )
				{
					usesSubstituteDigitCount = 
						(m_nSubstituteDigitCountForUnknown > 0)
						&& (ndxMP <= m_maxMPToSubstituteForUnknown);

					if ( n == ndxUnknown )
						return Msg.F(Str.Unknown.BodyMaker);
				}
				string sLabel = InspectionManagerLib.CorrelationLabels.Instance().GetLabelForCorrelationIndex(ndxMP, n);
				if ( sLabel != null )
				{
					if ( usesSubstituteDigitCount )
					{
						// Figure spaces (U+2007) are as wide as a digit, so padded labels line up
						// with numbers in the same column.
						sLabel = sLabel.PadLeft(m_nSubstituteDigitCountForUnknown, '\u2007');
					}
					return Msg.L(sLabel);
				}
			}

			// Pads the value to the digit count of the part's correlation count, or to the
			// wider substitute width, with figure spaces in place of the leading zeros. For example,
			// with a count of 250 and a value of 7 the display is two figure spaces and "7".
			int nDigitCount = DigitCount(LaneConfiguration.Instance().GetCorrelationCount(ndxMP));
			if ( usesSubstituteDigitCount && m_nSubstituteDigitCountForUnknown > nDigitCount )
			{
				nDigitCount = m_nSubstituteDigitCountForUnknown;
			}

			{
				var msg = Msg.F(Str.R0.Dflt, n);
				msg.SetFormatReplacements(
					new FormatReplacement(0, "D" + nDigitCount, FormatReplacement.PostProcessingType.CumulativeIndex));
				return msg;
			}
		}
		
		int GetRequiredStatusWidth()
		{
			// Starts from the box's minimum width and takes the widest sample line plus the
			// scrollbar width and nMAX_RANGES extra pixels. The result is never below the minimum.
			int nAnswer = rtbStatus.MinimumSize.Width;
			var graphics = rtbStatus.CreateGraphics();
			try
			{
				var testStrings = GetTestStringsForStatusLayout();
				foreach ( var sTest in testStrings )
				{
					var size = TextRenderer.MeasureText(
						graphics,
						sTest,
						rtbStatus.Font,
						new Size(Int32.MaxValue, Int32.MaxValue),
						TextFormatFlags.NoClipping | TextFormatFlags.TextBoxControl | TextFormatFlags.NoPadding);

					int n = SystemInformation.VerticalScrollBarWidth
						+ size.Width
						+ nMAX_RANGES;			// Allow for an extra digit or two for range transition

					if ( n > nAnswer )
						nAnswer = n;
				}
			}
			finally
			{
				if ( graphics != null )
					graphics.Dispose();
			}
			return nAnswer;
		}

		/// <summary>
		/// Builds worst-case lines with four-digit counters and a null correlation, where every
		/// part shows value 0. It also sets m_maxMPToSubstituteForUnknown, so it must run before
		/// status lines are formatted if padding is to be limited.
		/// </summary>
		List<string> GetTestStringsForStatusLayout()
		{
			List<string> alist = new List<string>();
			var postProcessing = FormatReplacement.PostProcessingType.CumulativeIndex;
			int nDigitsExpected = 4;
			var fr1 = new FormatReplacement(0, "D" + nDigitsExpected, postProcessing);
			var fr2 = new FormatReplacement(1, "D" + nDigitsExpected, postProcessing);
			RecursiveMsgList msgs;
			{
				msgs = new RecursiveMsgList();
				var msg = GetMsg("@Reject {0:d3} of {1:d3}", 0, 0);
				msg.SetFormatReplacements(fr1, fr2);
				msgs.Add(msg);
			}

			// The limit is first set to EndIndex so that, while measuring, every part with an
			// unknown index may be counted as padded.
			m_maxMPToSubstituteForUnknown = MPJoseIndex.EndIndex;
			MPJoseIndex lastMPToSubstitute = (MPJoseIndex)(-1);

			// Calculate digit counts for correlation...
			if ( HasCorrelation() )
			{
				msgs.Add(GetMsg("@ITEM_SEPARATOR"));
				msgs.Add(GetMsg("@Correlation"));
				{
					var half = new RecursiveMsgList();
					int nNumSubstituteDigitsUsed = 0;
					for ( MPJoseIndex ndxMP = MPJoseIndex.FirstIndex; ndxMP < MPJoseIndex.EndIndex; ++ndxMP )
					{
						if ( ndxMP > MPJoseIndex.FirstIndex )
						{
							half.Add(GetMsg("@ITEM_SEPARATOR"));
							half.Add(SpacingMsg.Spaces(1));
						}
						bool subsTitute;
						Msg mp = GetMachinePartDisplay(ndxMP, null, out subsTitute);
						half.Add(mp);
						if ( subsTitute )
							nNumSubstituteDigitsUsed += 1;
						// The limit stops before the third padded part. For example, if parts 0, 1
						// and 2 all pad, the counter reaches 3 at part 2, so lastMPToSubstitute
						// stays 1. With no correlation it stays -1.
						if ( nNumSubstituteDigitsUsed < 3 )
						{
							++lastMPToSubstitute;
						}

					}
					msgs.Add(SurroundWith.Parens(half));
				}
			}

			m_maxMPToSubstituteForUnknown = lastMPToSubstitute;

			msgs.Add(SpacingMsg.Spaces(1), GetMsg("@Bad Part"));
			alist.Add(msgs.MakeHumanReadableString(Msg.Mode.Translated));
			{
				var msg = GetMsg(typeof(MsgF), "@Revolution {0} of {1}", 0, 9999);
				msg.SetFormatReplacements(fr1);
				alist.Add(msg.ToTranslatedString());
			}
			alist.Add(GetText("@Forced reject completed or stopped."));
			alist.Add(GetText("@Forced reject resumed."));
			alist.Add(GetText("@Forced reject started."));
			alist.Add(GetText("@Forced reject suspended."));
			return alist;
		}

		void Event_ForcedRejectStatus(
			object Status)
		{
			try
			{
				// Re-posts itself to the UI thread, and only ForcedRejectStatus objects are
				// handled; anything else is ignored.
				if ( InvokeRequired )
				{
					BeginInvoke((Action<object>)Event_ForcedRejectStatus, Status);
					return;
				}
				if ( Status is RemoteCommands.ForcedRejectStatus )
				{
					RemoteCommands.ForcedRejectStatus frs = (RemoteCommands.ForcedRejectStatus)Status;
					RecursiveMsgList msgs = new RecursiveMsgList();
					
					var postProcessing = FormatReplacement.PostProcessingType.CumulativeIndex;
					// Both counters are padded to the digit count of the total, leading zeros as
					// figure spaces. For example, a total of 120 gives "Reject   7 of 120".
					int nDigitsExpected = DigitCount( frs.TotalExpected );
					var fr1 = new FormatReplacement(0, "D" + nDigitsExpected, postProcessing);
					var fr2 = new FormatReplacement(1, "D" + nDigitsExpected, postProcessing);

					CorrelationInfo correlation = frs.GetCorrelation();
					// When MP1's correlation value is -99 the line holds only the revolution
					// counter, with no correlation or bad-part text.
					if ( correlation.GetCorrelationValue( MPNormalIndex.MP1.JoseIndex ) == -99)
					{
						var msg = GetMsg(typeof(MsgF), "@Revolution {0} of {1}", frs.RejectCount, frs.TotalExpected);
						msg.SetFormatReplacements(fr1);
						msgs.Add(msg);
					}
					else
					{
						// Without a known total only the reject count is shown, padded to three
						// digits.
						if ( frs.TotalExpected > 0 )
						{
							var msg = GetMsg("@Reject {0:d3} of {1:d3}", frs.RejectCount, frs.TotalExpected);
							msg.SetFormatReplacements(fr1, fr2);
							msgs.Add(msg);
						}
						else
						{
							var msg = GetMsg("@Reject {0:d3}", frs.RejectCount);
							msg.SetFormatReplacements(new FormatReplacement(0, "D3", postProcessing));
							msgs.Add(msg);
						}

						if ( HasCorrelation() )
						{
							msgs.Add(GetMsg("@ITEM_SEPARATOR"));
							// Backpark correlation is captioned "Added" rather than "Correlation";
							// the per-part values follow in parentheses.
							if ( correlation.SpecialCorrelation == SpecialCorrelation.Backpark )
							{
								msgs.Add(GetMsg("@Added"));
							}
							else
							{
								msgs.Add(GetMsg("@Correlation"));
							}
							{
								var half = new RecursiveMsgList();
								for ( MPJoseIndex ndxMP = MPJoseIndex.FirstIndex; ndxMP < MPJoseIndex.EndIndex; ++ndxMP )
								{
									if ( ndxMP > MPJoseIndex.FirstIndex )
									{
										half.Add(GetMsg("@ITEM_SEPARATOR"));
										half.Add(SpacingMsg.Spaces(1));
									}
									bool substitue;
									Msg mp = GetMachinePartDisplay(ndxMP, correlation, out substitue);
									half.Add(mp);
								}
								msgs.Add(SurroundWith.Parens(half));
							}
						}

						if ( !frs.IsGoodPart )
						{
							msgs.Add(SpacingMsg.Spaces(1), GetMsg("@Bad Part"));
						}
					}
					WriteStatusLine(msgs);
					// The completion line is written after this status line, so the final count
					// always comes before "Forced reject completed."
					if ( frs.IsCompleted )
						ForcedRejectComplete();
				}
			}
			catch ( Exception ex )
			{
				if ( Misc.Exceptions.DefaultExceptionHandler.Handle(ex) )
					throw;
			}
		}

		void Event_ucControlButtons_ButtonClicked(
			object sender,
			ControlButtonClickedEventArgs e)
		{
			try
			{
				switch ( e.ButtonClicked )
				{
					case ControlButton.OK:
						OnOK();
						break;
					case ControlButton.Cancel:
						OnCancel();
						break;
					default:
						// Any other button value is treated as an error and goes to the same
						// exception handler.
						throw new IllegalDefaultCase(e.ButtonClicked);
				}
			}
			catch ( Exception ex )
			{
				if ( Misc.Exceptions.DefaultExceptionHandler.Handle(ex) )
					throw;
			}
		}

		/// <summary>
		/// The view entry point: the sender is the status object and is handed straight to the
		/// status handler.
		/// </summary>
		public void Update(object sender)
		{
			Event_ForcedRejectStatus(sender);
		}

		List<SamplingInspectionInfo> UpdateSamplingInspections()
		{
			LaneConfiguration config = LaneConfiguration.Instance();
			int nRejector = GetCheckedRejector();
			int settingBeforeDelay = config.GetRejectorDelay(nRejector);

			List<SamplingInspectionInfo> items = new List<SamplingInspectionInfo>();
			// Sensor slots are walked in index order, and inspections in the order the manager
			// returns them. Every sampling inspection is listed, checked unless its ID is recorded
			// as unselected.
			for (
				int nSlots = LaneConfiguration.Instance().NumberOfSensors, nSlot = 0;
				nSlot < nSlots;
				++nSlot)
			{
				SensorID sensorID = SensorID.FromIndex(nSlot);
				var partPresentDelay = config.SensorConfiguration[nSlot].PartPresentDelay;
				List<InspectionBase> inspections = InspectionManager.Instance().GetInspectionsOnSensor(sensorID);
				foreach (InspectionBase inspection in inspections)
				{
					if (inspection._IsSamplingInspection)
					{
						bool unselected = forcedRejectConfiguration.IsSamplingIDUnselected(inspection._UniqueID.ID);
						var item = new SamplingInspectionInfo(this, sensorID, inspection, !unselected);
						items.Add(item);
					}
				}
			}
			return items;
		}
		#region Class SamplingInspectionInfo
		partial class SamplingInspectionInfo : CheckedRow
		{
			readonly frmForcedReject m_outer;

			[System.ComponentModel.Browsable(true)]
			public string Special
			{
				get
				{
					// The symbol is blank unless the rejector sits before the inspected sensor.
					// The setter ignores any value, so the column cannot be edited.
					if ( !this.AtRejectorBeforeInspected )
						return "";

					return m_outer.m_rejectorBeforeSensor.GetSymbolText(this._SensorID);
				}

				set
				{
					return;
				}
			}

			[System.ComponentModel.Browsable(false)]
			public int RejectDelay
			{
				get
				{
					// The delay is read fresh from the configuration on each access for the
					// rejector checked at that moment, so it follows changes in the rejector
					// choice.
					return LaneConfiguration.Instance().GetRejectorDelay(m_outer.GetCheckedRejector());
				}
			}
		}
		#endregion
	} // Class frmForcedReject
}
