/*
 * A dialog for editing reject-confirm settings for up to four rejectors and for measuring each
 * rejector's confirm delay with a calibration run. The constructor copies the lane configuration
 * into per-rejector arrays and into controls cloned from one designer template row. Change
 * handlers keep those arrays in step with the controls, and SendToTracker pushes the arrays and
 * configured delays to the part tracker. OK saves everything through SaveToLaneConfig; Cancel
 * compares against the stored values and asks before saving or rolling back. In PDX mode the
 * calibration is a three-step operator sequence that message boxes and Update notifications drive,
 * tracked in m_PdxCalState, with one non-modal waiting box guarded by m_oLockObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Logging;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using ModelViewLib;
using Selmerix;
using Selmerix.Localization;
using PopupDialogLib;
using RemoteClassLib;
using LaneConfigurationLib;

namespace Lane_GUI
{
	//====================================================================================
	public class frmRejectConfirmAdvanced : PShadowForm, IView
	//====================================================================================
	{
		//================================================================================
		private const int defaultGateSize = 10;
		/// <summary>
		/// Filter value given at load to a rejector that is not time-based. The time-based handler
		/// resets the filter with a literal 0, which has the same effect.
		/// </summary>
		private const int defaultFilterSize = 0;
		/// <summary>
		/// ORed into the rejector index sent to StartRejectConfirmCalibration when PDX is enabled.
		/// Indices 0..3 never reach bit 7, so rejector 2 goes out as 2 | 128 = 130.
		/// </summary>
		private const int PDXbit = 128;
		/// <summary>
		/// Lookup table that SetText fills and GetText reads. Any "@" key used by ReSetText or
		/// UpdateUI must be added in SetText first, so SetText has to run before either of them.
		/// </summary>
		private readonly StrDict m_text = new StrDict();
		/// <summary>
		/// The control arrays below all have four entries, indexed by rejector 0..3. They come from
		/// the rows that CreateControlTable1 and CreateControlTable2 return, so row i of each table
		/// is rejector i here.
		/// </summary>
		private readonly PTransRadioButtonV2[] m_rejectRadios;
		private readonly PTransCheckBoxV2[] m_rejectConfirmEnableChks;
		private readonly PTransCheckBoxV2[] m_timeBasedChks;
		private readonly PTransCheckBoxV2[] m_invertedChks;
		private readonly PTransLabelV2[] m_lblGateSizeLbls;
		private readonly PNumericUpDownV2[] numGateSizeNums;
		private readonly PTransLabelV2[] m_lblGateSizeUnits;
		private readonly PTransLabelV2[] m_lblSensorFilterLbls;
		private readonly PNumericUpDownV2[] m_numSensorFilterNums;
		private readonly PTransLabelV2[] m_lblSensorFilterUnits;
		/// <summary>
		/// Stays Idle except during a PDX calibration. RunFirstPartOfPdxCal sets
		/// StartLineWaitingForPart, Update sets PartIn, and ReturnToPDXCalibrationIdle goes back to
		/// Idle. OnOK and OnCancel test for "not Idle" to learn whether the lane was brought
		/// online.
		/// </summary>
		private enum PdxCalState
		{
			Idle = 0,
			ClearPartsAndStopLine = 1,  
			StartLineWaitingForPart = 2,  
			PartIn = 3  
		};
		/// <summary>
		/// Read from Update, which is posted to the UI thread, so it is written and read on the UI
		/// thread.
		/// </summary>
		private PdxCalState m_PdxCalState;
		private readonly int[] m_rejectDelaysValues;
		/// <summary>
		/// Snapshot of the four confirm delays taken when the dialog opens. Delay edits go into the
		/// lane configuration at once, so OnCancel compares against this copy and writes it back
		/// when the operator declines to save.
		/// </summary>
		private readonly int[] m_rejectConfirmDelayOriginalValues;
		/// <summary>
		/// Working copy of the confirm delays. The delay field's change handler and a successful
		/// calibration update it, and SendToTracker narrows it to ushort for the tracker setup.
		/// </summary>
		private readonly int[] m_rejectConfirmDelayValues;
		/// <summary>
		/// Compared with the configuration in OnCancel and written back when the operator declines
		/// to save.
		/// </summary>
		private ushort m_globalRejectControlWord;
		/// <summary>
		/// The single non-modal waiting box, or null when none is open. Only
		/// ShowNonModalMessageBox, RemoveNonModalMessageBox and the box's FormClosed handler touch
		/// it.
		/// </summary>
		private PMessageBoxV2 m_pMsgBox1;
		/// <summary>
		/// The per-rejector confirm settings live only in these arrays until OnOK or a save on
		/// Cancel calls SaveToLaneConfig. SendToTracker sends them to the tracker without storing
		/// them.
		/// </summary>
		private readonly bool[] m_rejectConfirmTimeBased;
		private readonly bool[] m_rejectConfirmInvert;
		private readonly int[] m_rejectConfirmGateSize;
		private readonly int[] m_sensorFilterValues;
		/// <summary>
		/// Kept equal to numJamTimeout by its change handler, and sent to the tracker as
		/// RCS_Max_Pulse.
		/// </summary>
		private int m_jamTimeout;
		/// <summary>
		/// Read once here. SaveToLaneConfig writes it back unchanged, because no control in this
		/// dialog edits it.
		/// </summary>
		private readonly bool m_rejectConfirmSimulatedMode;
		/// <summary>
		/// Serializes the show and remove steps of the non-modal box. C# lock is reentrant on one
		/// thread, so ShowNonModalMessageBox can call RemoveNonModalMessageBox while holding it.
		/// </summary>
		private readonly object m_oLockObject = new object();

		//================================================================================
		public frmRejectConfirmAdvanced(int ndxSensorLastClicked)
		{
			// Must run first, because CreateControlTable1 and CreateControlTable2 extend the
			// designer tables tlCheckboxGroup and tlSetup, and numJamTimeout and the other fields
			// must exist before the loops use them.
			InitializeComponent();

			// the design assumes increasing from top to bottom, so check for anything unexcpected
			if (LaneConfiguration.Instance().NumberOfRejecters > 4)
			{
				// Every array below has a fixed length of 4, so a fifth rejector would index past
				// them.
				throw new NotImplementedException(
					String.Format("Implementation is limited to {0} rejectors.", 4));
			}

			// create the controls
			Control[,] aCheck = CreateControlTable1(4);
			// Both tables extend the same designer template row, so columns 0..3 and 0..6 match
			// the controls placed in row 0.
			Control[,] aLbl = CreateControlTable2(4);

			// get ready for real
			m_rejectRadios = new PTransRadioButtonV2[4];
			m_rejectConfirmEnableChks = new PTransCheckBoxV2[4];
			m_timeBasedChks = new PTransCheckBoxV2[4];
			m_invertedChks = new PTransCheckBoxV2[4];
			m_lblGateSizeLbls = new PTransLabelV2[4];
			numGateSizeNums = new PNumericUpDownV2[4];
			m_lblGateSizeUnits = new PTransLabelV2[4];
			for (int i = 0; i < 4; i++)
			{
				// The casts depend on the designer's column order in tlCheckboxGroup: radio in
				// column 0, enable box in 1, time-based box in 2, inverted box in 3.
				m_rejectRadios[i] = (PTransRadioButtonV2)aCheck[i, 0];
				m_rejectConfirmEnableChks[i] = (PTransCheckBoxV2)aCheck[i, 1];
				m_timeBasedChks[i] = (PTransCheckBoxV2)aCheck[i, 2];
				m_invertedChks[i] = (PTransCheckBoxV2)aCheck[i, 3];

				// tlSetup columns are gate label 0, gate number 1, gate units 2, a spacer column 3
				// with nothing in it, filter label 4, filter number 5 and filter units 6.
				m_lblGateSizeLbls[i] = (PTransLabelV2)aLbl[i, 0];
				numGateSizeNums[i] = (PNumericUpDownV2)aLbl[i, 1];
				// The control factory returns bare numeric controls, so the template's look and
				// behaviour are set again here. The code limits the gate size to 1..63.
				numGateSizeNums[i]._AllowKeypad = true;
				numGateSizeNums[i]._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
				numGateSizeNums[i]._DesignShowValidatedNumberEntry = false;
				numGateSizeNums[i]._FastStep = 1;
				numGateSizeNums[i]._NumberOfDecimals = 0;
				numGateSizeNums[i]._NumberStyle = BasicNumberStyle.Integer;
				numGateSizeNums[i]._SlowStep = 1;
				numGateSizeNums[i].AutoSizeMode = AutoSizeMode.GrowAndShrink;
				numGateSizeNums[i].Cursor = Cursors.Hand;
				numGateSizeNums[i].Font = new Font("Arial Unicode MS", 27.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
				numGateSizeNums[i].Location = new Point(129, 0);
				numGateSizeNums[i].Margin = new Padding(0);
				numGateSizeNums[i].MaxValue = 63;
				numGateSizeNums[i].MinValue = 1;
				numGateSizeNums[i].Name = "numGateSize" + i;
				numGateSizeNums[i].Size = new Size(121, 57);
				numGateSizeNums[i].TabIndex = 4;
				// Placeholder only. The load loop further down sets each rejector's real gate
				// size.
				numGateSizeNums[i].Value = 63;

				m_lblGateSizeUnits[i] = (PTransLabelV2)aLbl[i, 2];
			}

			m_lblSensorFilterLbls = new PTransLabelV2[4];
			m_numSensorFilterNums = new PNumericUpDownV2[4];
			m_lblSensorFilterUnits = new PTransLabelV2[4];
			for (int i = 0; i < 4; i++)
			{
				m_lblSensorFilterLbls[i] = (PTransLabelV2)aLbl[i, 4];
				m_numSensorFilterNums[i] = (PNumericUpDownV2)aLbl[i, 5];
				m_numSensorFilterNums[i]._AllowKeypad = true;
				m_numSensorFilterNums[i]._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
				m_numSensorFilterNums[i]._DesignShowValidatedNumberEntry = false;
				m_numSensorFilterNums[i]._FastStep = 1;
				m_numSensorFilterNums[i]._NumberOfDecimals = 0;
				m_numSensorFilterNums[i]._NumberStyle = BasicNumberStyle.Integer;
				m_numSensorFilterNums[i]._SlowStep = 1;
				m_numSensorFilterNums[i].AutoSizeMode = AutoSizeMode.GrowAndShrink;
				m_numSensorFilterNums[i].Cursor = Cursors.Hand;
				m_numSensorFilterNums[i].Font = new Font("Arial Unicode MS", 27.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
				m_numSensorFilterNums[i].Location = new Point(129, 0);
				m_numSensorFilterNums[i].Margin = new Padding(0);
				// The noise filter is limited to 0..4. The starting value of 4 is likewise
				// replaced by the stored or default filter below.
				m_numSensorFilterNums[i].MaxValue = 4;
				m_numSensorFilterNums[i].MinValue = 0;
				m_numSensorFilterNums[i].Name = "numSensorFilter" + i;
				m_numSensorFilterNums[i].Size = new Size(121, 57);
				m_numSensorFilterNums[i].TabIndex = 4;
				m_numSensorFilterNums[i].Value = 4;

				m_lblSensorFilterUnits[i] = (PTransLabelV2)aLbl[i, 6];
			}

			// not configured yet
			for (int i = 0; i < m_rejectRadios.Length; i++)
			{
				// All four rows start disabled. Only configured rows are re-enabled below, so rows
				// past NumberOfRejecters stay greyed out.
				m_rejectRadios[i].Enabled = false;
				m_rejectConfirmEnableChks[i].Enabled = false;
				m_timeBasedChks[i].Enabled = false;
				m_invertedChks[i].Enabled = false;

				m_lblGateSizeLbls[i].Enabled = false;
				numGateSizeNums[i].Enabled = false;
				m_lblGateSizeUnits[i].Enabled = false;

				m_lblSensorFilterLbls[i].Enabled = false;
				m_numSensorFilterNums[i].Enabled = false;
				m_lblSensorFilterUnits[i].Enabled = false;
			}

			// configure
			for (int i = 0; i < LaneConfiguration.Instance().NumberOfRejecters; i++)
			{
				// Handlers are attached only for configured rejectors, so unconfigured rows never
				// change the working arrays.
				m_rejectRadios[i].Enabled = true;
				m_rejectConfirmEnableChks[i].Enabled = true;
				m_timeBasedChks[i].Enabled = true;
				m_invertedChks[i].Enabled = true;

				m_lblGateSizeLbls[i].Enabled = true;
				numGateSizeNums[i].Enabled = true;
				m_lblGateSizeUnits[i].Enabled = true;

				m_lblSensorFilterLbls[i].Enabled = true;
				m_numSensorFilterNums[i].Enabled = true;
				m_lblSensorFilterUnits[i].Enabled = true;

				// yes is the default
				m_rejectConfirmEnableChks[i].Checked = PartTrackerCommandsHelpers.IsRejectConfirmEnabled(i);
				m_rejectConfirmEnableChks[i].CheckedChanged += Event_chkEnables_CheckedChanged;
				m_rejectRadios[i].CheckedChanged += Event_chkEnables_CheckedChanged;
				// A radio carries two handlers: the enable handler resends the enable flags and
				// refreshes enablement, and this one loads the newly selected rejector's delay
				// into the shared field.
				m_rejectRadios[i].CheckedChanged += Event_radioRejects_CheckedChanged;
				m_timeBasedChks[i].CheckedChanged += Event_timeBasedChks_CheckedChanged;
				m_invertedChks[i].CheckedChanged += Event_invertedChks_CheckedChanged;
				numGateSizeNums[i].ValueChanged += Event_gateSizeNums_ValueChanged;
				numJamTimeout.ValueChanged += Event_numSensorBlockLimit_ValueChanged;
				m_numSensorFilterNums[i].ValueChanged += Event_numSensorFilterNums_ValueChanged;
			}
			m_rejectDelaysValues = new[]
			{
				LaneConfiguration.Instance().RejecterDelay1,
				LaneConfiguration.Instance().RejecterDelay2,
				LaneConfiguration.Instance().RejecterDelay3,
				LaneConfiguration.Instance().RejecterDelay4
			};
			// Both delay arrays read the same configuration values, but they are separate arrays.
			// The working copy can change while the original snapshot stays fixed for Cancel.
			m_rejectConfirmDelayValues = new[]
			{
				LaneConfiguration.Instance().RejecterConfirmDelay1,
				LaneConfiguration.Instance().RejecterConfirmDelay2,
				LaneConfiguration.Instance().RejecterConfirmDelay3,
				LaneConfiguration.Instance().RejecterConfirmDelay4
			};
			m_rejectConfirmDelayOriginalValues = new[]
			{
				LaneConfiguration.Instance().RejecterConfirmDelay1,
				LaneConfiguration.Instance().RejecterConfirmDelay2,
				LaneConfiguration.Instance().RejecterConfirmDelay3,
				LaneConfiguration.Instance().RejecterConfirmDelay4
			};

			// Shows rejector 1's delay before any radio is checked. WhichRejectorIsChecked then
			// returns 0, so the ValueChanged write goes back to the same rejector.
			numRejectConfirmDelay.Value = LaneConfiguration.Instance().RejecterConfirmDelay1;
			m_rejectConfirmTimeBased = new bool[4];
			m_rejectConfirmInvert = new bool[4];
			m_rejectConfirmGateSize = new int[4];
			m_sensorFilterValues = new int[4];
			for (int i = 0; i < 4; i++)
			{
				// Read for all four rejectors, configured or not, so the arrays have defined
				// values for every slot that SendToTracker and SaveToLaneConfig write.
				bool isTimeBased = LaneConfiguration.Instance().GetRejectorConfirmTimeBase(i);
				m_rejectConfirmTimeBased[i] = isTimeBased;
				m_timeBasedChks[i].Checked = isTimeBased;

				// The invert flag mirrors the time-based flag instead of being loaded on its own.
				// The time-based handler keeps the two in step.
				m_rejectConfirmInvert[i] = m_timeBasedChks[i].Checked;
				m_invertedChks[i].Checked = m_rejectConfirmInvert[i];

				// Rejectors that are not time-based start with the default gate size of 10 and a
				// filter of 0, not their stored values.
				m_rejectConfirmGateSize[i] = isTimeBased ? LaneConfiguration.Instance().GetRejectorConfirmGateSize(i) : defaultGateSize;
				numGateSizeNums[i].Value = m_rejectConfirmGateSize[i];

				m_sensorFilterValues[i] = isTimeBased ? LaneConfiguration.Instance().GetRejectorConfirmSensorFilter(i) : defaultFilterSize;
				m_numSensorFilterNums[i].Value = m_sensorFilterValues[i];
			}

			// Loaded into the field as well as the array, so both start from the stored limit.
			m_jamTimeout = LaneConfiguration.Instance().RejectConfirmSensorBlockedLimit;
			numJamTimeout.Value = m_jamTimeout;

			m_rejectConfirmSimulatedMode = LaneConfiguration.Instance().RejectConfirmSimulatedMode;

			// for the cancel
			m_globalRejectControlWord = LaneConfiguration.Instance().GlobalRejectControlWord;

			// Text must be set before UpdateUI, which formats the unit labels and the delay label
			// through GetText.
			SetText();
			UpdateUI();

			// set visbility according to configuration
			for (int i = 0; i < 4; i++)
			{
				// Rows past the configured count are hidden as well as disabled.
				m_rejectConfirmEnableChks[i].Visible = (i < LaneConfiguration.Instance().NumberOfRejecters);
				m_timeBasedChks[i].Visible = (i < LaneConfiguration.Instance().NumberOfRejecters);
				m_rejectRadios[i].Visible = (i < LaneConfiguration.Instance().NumberOfRejecters);
				// The inverted boxes are never shown. Their values still follow the time-based
				// boxes and reach the tracker and the configuration.
				m_invertedChks[i].Visible = false;

				m_lblGateSizeLbls[i].Visible = (i < LaneConfiguration.Instance().NumberOfRejecters);
				numGateSizeNums[i].Visible = (i < LaneConfiguration.Instance().NumberOfRejecters);
				m_lblGateSizeUnits[i].Visible = (i < LaneConfiguration.Instance().NumberOfRejecters);

				m_lblSensorFilterLbls[i].Visible = (i < LaneConfiguration.Instance().NumberOfRejecters);
				m_numSensorFilterNums[i].Visible = (i < LaneConfiguration.Instance().NumberOfRejecters);
				m_lblSensorFilterUnits[i].Visible = (i < LaneConfiguration.Instance().NumberOfRejecters);
			}

			// turn off the rejector radio buttons (including the label) if only one rejector, but keep them visible for the disabled gate stuff
			m_rejectRadios[0].Visible = LaneConfiguration.Instance().NumberOfRejecters > 1;

			// turn off calibration group it no rejectors, so just have a label
			lblStatus.Visible = (LaneConfiguration.Instance().NumberOfRejecters == 0);
			// With zero rejectors only lblStatus is shown, and the radio group, calibration button
			// and delay field are hidden.
			groupRadioButtons.Visible = (LaneConfiguration.Instance().NumberOfRejecters > 0);
			btnStartCalibration.Visible = (LaneConfiguration.Instance().NumberOfRejecters > 0);
			numRejectConfirmDelay.Visible = (LaneConfiguration.Instance().NumberOfRejecters > 0);
			lblRejectConfirmDelay.Visible = (LaneConfiguration.Instance().NumberOfRejecters > 0);

			// find the first activated output
			int ndxRejector = 0;
			// Defaults to the first configured rejector whose confirm is enabled, or rejector 0 if
			// none is enabled.
			for (int i = 0; i < LaneConfiguration.Instance().NumberOfRejecters; i++)
			{
				if (m_rejectConfirmEnableChks[i].Checked)
				{
					ndxRejector = i;
					break;
				}
			}

			// but use the one the user selected, if any
			if (ndxSensorLastClicked >= 0
				&& ndxSensorLastClicked < LaneConfiguration.Instance().NumberOfSensors)
			{
				// RejecterSelection is used directly as an index into the four-entry radio array.
				int preSelect = LaneConfiguration.Instance().SensorConfiguration[ndxSensorLastClicked].RejecterSelection;
				// Uses the clicked sensor's rejector only if its radio is enabled, which is true
				// only for configured rejectors.
				if (m_rejectRadios[preSelect].Enabled)
				{
					ndxRejector = preSelect;
				}
			}

			// Repeated here so the inverted boxes stay hidden after the visibility loop and the
			// pre-selection above.
			for (int i = 0; i < 4; i++)
				m_invertedChks[i].Visible = false;

			// Checking a radio fires its handlers, which load that rejector's delay and refresh
			// the UI.
			m_rejectRadios[ndxRejector].Checked = true; // trigger selects one output as default

			// Registers this dialog as a view, so RemoteCommands calls Update with notifications.
			// Dispose detaches it again.
			RemoteCommands.Instance().Attach(this);

			// Lets the dialog be dragged by its title label.
			new MoveHandle(lblTitle, Color.Red);		
		}

		// form setup
		//---------------------------------------------------
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Runs once the form loads, after the constructor has set all texts, so the measured
			// sizes reflect the translated strings.
			DoLayout();
		}

		//-------------------------------------------------------------------
		private void DoLayout()
		{
			// we start displaying in the title bar
			var titlePS = lblTitle.GetPreferredSize();
			// The narrowest width the window may have: the title's preferred width plus its
			// margins and the form padding on both sides.
			var minimumX = Padding.Left + lblTitle.Margin.Left + titlePS.Width +
						   lblTitle.Margin.Right + Padding.Right;
			var minimumY = titlePS.Height;

			// measure and obtain the size (in child co-ordinates) of the "idealized" outer group bos
			tlMain.SuspendLayout();

			// for auto sizing purposes
			var aSuspended = new List<ICanCreateSuspended>();
			// Every control created suspended has to finish its update before measuring. The
			// numeric arrays and m_invertedChks are not in this list.
			var lArrs = new List<ICanCreateSuspended[]>
			    {m_rejectRadios, m_rejectConfirmEnableChks, m_timeBasedChks, m_lblGateSizeLbls, m_lblGateSizeUnits, m_lblSensorFilterLbls, m_lblSensorFilterUnits};

			foreach (var arr in lArrs)
			    foreach (var elem in arr)
			        aSuspended.Add(elem);

			aSuspended.Add(lblRejectConfirmDelay);
			aSuspended.Add(btnStartCalibration);
			aSuspended.Add(lblJamTimeout);
			aSuspended.Add(lblJamTimeoutUnits);

			// Controls created suspended must finish their pending update before measuring, or
			// auto-size uses stale text.
			foreach (var o in aSuspended)
			    if (o._CreateSuspended_EndUpdatePending) o.EndUpdate();
		    
		    
		    // Auto-size is switched on only after the pending updates have finished, so the groups
		    // grow to the final text sizes.
		    groupRadioButtons.AutoSize = true;
			groupSetup.AutoSize = true;
			groupConfig.AutoSize = true;
			lblRejectConfirmDelay.AutoSize = true;
			btnStartCalibration.AutoSize = true;

			tlMain.PerformLayout();
			// Resuming with layout forced computes tlMain's size, which the width and height sums
			// below depend on.
			tlMain.ResumeLayout(true);

			// all the widths to be the max, so it lines up neatly
			numRejectConfirmDelay.Width = btnStartCalibration.Width;

			// now it can compute the right minimum width because teh text looks right
			int idealX = Padding.Left + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right + Padding.Right;
			// The window is never narrower than the title needs.
			if (idealX < minimumX)
				idealX = minimumX;

			// The height stacks form padding, title height and margins, tlMain's margins and
			// height, and the bottom padding.
			var idealY = Padding.Top + lblTitle.Margin.Top + minimumY + lblTitle.Margin.Bottom + tlMain.Margin.Top + tlMain.Height + tlMain.Margin.Bottom + Padding.Bottom; 
			// Sizes and places the window from the computed ideal width and height.
			LayoutHelper.PlaceOnScreen(this, idealX, idealY);

			// Lays the title out across the final window width.
			lblTitle.PerformLayoutAsTitleLabel();
		}

		//-----------------------------------------------------------
		private Control[,] CreateControlTable1(int n)
		{
			// Each call builds a new template helper and factory, so the two tables do not share
			// state.
			var tpl = new TableLayoutTemplate();
			ITemplateControlFactory cf = new ControlFactory();
			// The template already has row 0, so n-1 rows are added. Row i of the returned table
			// belongs to rejector i.
			return tpl.ExtendTableRows(tlCheckboxGroup, n-1, 0, cf, new RowStyle(SizeType.Absolute, 20));
		}
		//-----------------------------------------------------------
		private Control[,] CreateControlTable2(int n)
		{
			var tpl = new TableLayoutTemplate();
			ITemplateControlFactory cf = new ControlFactory();
			// Same as CreateControlTable1, applied to tlSetup. The constructor relies on getting
			// back seven matching columns.
			return tpl.ExtendTableRows(tlSetup, n - 1, 0, cf, new RowStyle(SizeType.Absolute, 20));
		}
		//================================================================================
		private class ControlFactory : ITemplateControlFactory
		{
			/// <summary>
			/// Called once per template cell for each new row. The row number becomes both the Tag
			/// and the name suffix, so rejector 2's radio is named "rbRejector2".
			/// </summary>
			Control ITemplateControlFactory.NewControl(
				int row,
				int column,
				Control ctrlTemplate)
			{
				if (ctrlTemplate is PTransRadioButtonV2)
				{
					var rb = new PTransRadioButtonV2();
					// Tag holds the rejector row.
					rb.Tag = row;
					rb.Name = "rbRejector" + row;
					return rb;
				}
				if (ctrlTemplate is PTransCheckBoxV2)
				{
					// The template's name decides between an enable box and a time-based box.
					if (ctrlTemplate.Name.Contains("chkEnab"))
					{
						// The template "chkEnable0" contains "chkEnab". Every other checkbox
						// template, the inverted column included, takes the branch below.
						return new PTransCheckBoxV2 {Tag = row, Name = "chkEnabled" + row};
					}
					return new PTransCheckBoxV2 { Tag = row, Name = "chkTimeBased" + row };
				}
				if (ctrlTemplate is PNumericUpDownV2)
				{
					// Both numeric columns get the same "num" + row name here. The constructor
					// renames them to "numGateSize" and "numSensorFilter" right after.
					return new PNumericUpDownV2 {Tag = row, Name = "num" + row};
				}
				if (ctrlTemplate is PTransLabelV2)
				{
					return new PTransLabelV2 { Tag = row, Name = "lbl" + row };
				}

				// Any other template type in the table is rejected outright.
				throw new NotImplementedException(
					string.Format("The type {0} is not handled.", ctrlTemplate.GetType().Name));
			}
		}

		//-----------------------------------------------------------
		private void SetText()
		{
			// all of it, alphabetized
			m_text.Clear();

			// Each key is the "@"-prefixed English text, and {0} is filled from GetText's
			// arguments. For example, "@Rejector {0}" with i + 1 = 1 gives the first rejector's
			// label.
			m_text.Add("@Enable Confirm", Str.Enable_Confirm.Reject);
			m_text.Add("@Encoder Ticks", Str.Encoder_Ticks.Dflt);
            m_text.Add("@Gate Size {0}", Str.Gate_Size_R0.RejectConfirm);
			m_text.Add("@Jam Detection Timeout", Str.Jam_Detection_Timeout.RejectConfirm);
			m_text.Add("@milliseconds", Str.milliseconds.Unit);
			m_text.Add("@ms", Str.ms.Unit);
			m_text.Add("@No rejector is configured.", Str.No_rejector_is_configured_.Dflt);
			m_text.Add("@Reject Confirm Calibration", Str.Reject_Confirm_Calibration.Dflt);
			m_text.Add("@Reject Confirm Delay [encoder ticks]", Str.Reject_Confirm_Delay_encoder_ticks_.Dflt);
			m_text.Add("@Reject Confirm Delay [ms]", Str.Reject_Confirm_Delay_ms_.Dflt);
			m_text.Add("@Rejector {0}", Str.Rejector_R0.Dflt);
			m_text.Add("@Sensor Noise Filter {0}", Str.Sensor_Noise_Filter_R0.RejectConfirmSensor);
			m_text.Add("@Start Calibration", Str.Start_Calibration.Dflt);
			m_text.Add("@Stop Calibration", Str.Stop_Calibration.Dflt);
			m_text.Add("@Time Based", Str.Time_Based.RejectConfirm);

			// additional runtime strings
			ReSetText();
		}

		//-----------------------------------------------------------
		private void ReSetText()
		{
			// The window caption and the title label share one string.
			Text = lblTitle.Text = GetText("@Reject Confirm Calibration");

			// Covers all four rows, hidden ones included, so every cloned control has translated
			// text.
			for (int i = 0; i < m_rejectRadios.Length; i++)
			{
				var isTimeBased = m_timeBasedChks[i].Checked;

				// within the same control, so they keep the maximum size
				var units1 = (isTimeBased)
					             ? GetText("@milliseconds")
					             : GetText("@Encoder Ticks");
				var units2 = (!isTimeBased)
					             ? GetText("@milliseconds")
					             : GetText("@Encoder Ticks");

				// i + 1 shows rejector index 0 as "Rejector 1".
				m_rejectRadios[i].Text = GetText("@Rejector {0}", i + 1);
				m_rejectConfirmEnableChks[i].Text = GetText("@Enable Confirm");
				m_timeBasedChks[i].Text = GetText("@Time Based");
				// This box is never shown, so its text is not translated.
				m_invertedChks[i].Text = "no text here";
				m_lblGateSizeLbls[i].Text = GetText("@Gate Size {0}", i + 1);
				m_lblGateSizeUnits[i].Text = units1;
				// but they only make it the right width per the translations
				m_lblGateSizeUnits[i].SetLayoutTexts(new[] { units1, units2 });

				m_lblSensorFilterLbls[i].Text = GetText("@Sensor Noise Filter {0}", i + 1);
				m_lblSensorFilterUnits[i].Text = units1;
				// but they only make it the right width per the translations
				m_lblSensorFilterUnits[i].SetLayoutTexts(new[] { units1, units2 });
			}

			// The delay label's unit follows the selected rejector's mode.
			lblRejectConfirmDelay.Text = (m_timeBasedChks[WhichRejectorIsChecked()].Checked)
				                             ? GetText("@Reject Confirm Delay [ms]")
				                             : GetText("@Reject Confirm Delay [encoder ticks]");
			// Both wordings are given for layout, so the label keeps one width when the selected
			// rejector switches between modes.
			lblRejectConfirmDelay.SetLayoutTexts(new[]
				                                     {
					                                     GetText("@Reject Confirm Delay [ms]"),
					                                     GetText("@Reject Confirm Delay [encoder ticks]")
				                                     });


			// depends on state, too
			btnStartCalibration.ClearLayoutTexts();
			// The button is a toggle. Its pressed text is shown while a calibration is running.
			btnStartCalibration.Text = GetText("@Start Calibration");
			btnStartCalibration._PressedText = GetText("@Stop Calibration");


			// Always set, but shown only when no rejector is configured.
			lblStatus.Text = GetText("@No rejector is configured.");
			
			lblJamTimeout.Text = GetText("@Jam Detection Timeout");
			lblJamTimeoutUnits.Text = GetText("@ms");
		}

		//------------------------------------------------------------
		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			// Every lookup goes through m_text. The keys must match the ones SetText added.
			return m_text.GetText(sKeyFormat, args);
		}
		//------------------------------------------------------------
		private void EnableTimeBasedControls()
		{
			// The jam timeout is enabled only when an enabled rejector is time-based.
			bool blocked = false;
			// Only configured rows are looped. Unconfigured rows keep the disabled state the
			// constructor gave them.
			var nTotalRejectors = LaneConfiguration.Instance().NumberOfRejecters;
			for (int i = 0; i < nTotalRejectors; i++)
			{
				var isTimeBased = m_timeBasedChks[i].Checked;
				var isEnabled = m_rejectConfirmEnableChks[i].Checked;
				// at least one time based flag with rejector enbled. We will
				// need sensorBlocked
				if (isEnabled && isTimeBased)
					blocked = true;
				// The gate and filter fields are editable only for a rejector that is both enabled
				// and time-based.
				m_lblGateSizeLbls[i].Enabled = isEnabled && isTimeBased;
				numGateSizeNums[i].Enabled = isEnabled && isTimeBased;
				m_lblGateSizeUnits[i].Enabled = isEnabled && isTimeBased;

				m_lblSensorFilterLbls[i].Enabled = isEnabled && isTimeBased;
				m_numSensorFilterNums[i].Enabled = isEnabled && isTimeBased;
				m_lblSensorFilterUnits[i].Enabled = isEnabled && isTimeBased;

				m_invertedChks[i].Enabled = isEnabled && isTimeBased;
			}
			// The jam timeout and its labels follow the blocked flag worked out over all
			// configured rejectors.
			numJamTimeout.Enabled = blocked;
			lblJamTimeout.Enabled = blocked;
			lblJamTimeoutUnits.Enabled = blocked;
		}
		//-----------------------------------------------------------
		private int GetPartTotal()
		{
			// GetPartTotal returns the lane's running reject-rate total. The PDX calibration
			// compares two readings of it to tell whether parts are already flowing.
			StatisticsCommands.RejectData rejectData;
			StatisticsCommands.Instance().GetLaneRejectRate(out rejectData);
			return rejectData.Total;
		}
		//-----------------------------------------------------------
		private void RunFirstPartOfPdxCal()
		{
            TraceWithTimestamp("Checking for EP inspections.");
			TableMsg msgs;
			Log.LogEntryList oLogEntries;
			bool hasEpInspections;
            // Only hasEpInspections is used. The messages and log entries it returns are
            // discarded.
            InspectionManagerLib.InspectionSetupProblemHelpers.CheckForEmptyPocketProblemsBeforeOnline(
				out msgs, out oLogEntries, out hasEpInspections);

			if (!hasEpInspections)
			{
				PMessageBox.Show(Msg.S(Str.All_sensors_must_have_one_empty_pocket_inspection_for_a_PDX_mode_reject_confirm_calibration_.Dflt), 
                    Msg.F(Str.PDX_Mode_Calibration.RejectConfirm),
			        MessageBoxButtons.OK,
			        MessageBoxIcon.Warning);
				// On this early exit the calibration button is reset by hand, because the state
				// was never left Idle.
				btnStartCalibration._IsPressed = false;
				btnStartCalibration.Enabled = true;
				return;
			}

			// reclaim the queues so that parts don't collect downstream
			PartTrackerCommandsHelpers.EnableClearPartQueue(false);

			// dont allow recursive click
			btnStartCalibration.Enabled = false;

			TraceWithTimestamp("Stop part flow msg to user.");			
			var stopTableMsg = new TableMsg();
			stopTableMsg.AddRemainingRow(Msg.S(Str.Stop_the_part_flow_and_clear_all_parts_from_the_system_.Dflt), 150,
				MsgAppearance.Default);
			stopTableMsg.AddRowSpacer(1);
			stopTableMsg.AddRemainingRow(Msg.S(Str.On_OK_the_lane_will_enter_on_minus_line_mode_and_inspect_parts_.Dflt));
			// Step 1 of 3 asks the operator to stop the flow and clear parts before the lane goes
			// online.
			var smb = new PMessageBoxV2.Settings(stopTableMsg,
				Msg.F(Str.PDX_Mode_Calibration.RejectConfirm),
                Msg.F(Str.Step_R0_of_R1.Dflt, 1, 3));
			// Any waiting box still open is closed first, so two message boxes never compete.
			RemoveNonModalMessageBox();
			var okCancel = PMessageBoxV2.Show(smb);
			// Declining here leaves the lane offline. ReturnToPDXCalibrationIdle re-enables the
			// button and the OK button.
			if (okCancel == DialogResult.Cancel || okCancel == DialogResult.No)
			{
				ReturnToPDXCalibrationIdle();
				return;
			}

			TraceWithTimestamp("User OK'd, going online.");
			// The lane must be online before the calibration starts, so that parts are inspected
			// and counted.
			RemoteCommands.Instance().GoOnline();

			// This baseline part count is read right after going online. If pressing start does
			// not change it, the operator is also told to start the part flow.
			savedPartTotal = GetPartTotal();

			TraceWithTimestamp("'Pressing' start cal button");
			// Acts as a start press: SendToTracker, then StartRejectConfirmCalibration with PDXbit
			// set.
			ProcessStartCalibrationButton(true, false);

			// make a message
			var step3 = new RecursiveMsgList();
			// If the count is the same, for example still 1200 after starting, the message also
			// asks the operator to start the part flow.
			if (GetPartTotal() == savedPartTotal)
			{
				step3.Add(Msg.S(Str.Start_the_part_flow_and_run_until_the_first_good_part_is_past_the_reject_confirm_sensor_.Dflt));
				step3.Add(SpacingMsg.NewLine);
				step3.Add(SpacingMsg.NewLine);
			}
			step3.Add(Msg.S(Str.Waiting_for_a_good_part_at_the_reject_confirm_sensor_.Dflt));
			step3.Add(SpacingMsg.NewLine);
			step3.Add(SpacingMsg.NewLine);

			// This waiting box offers Cancel only. Closing it runs
			// Event_NonModalMessageBox_FormClosed, which aborts through CancelPDXCalibration.
			ShowNonModalMessageBox(step3, Msg.F(Str.PDX_Mode_Calibration.RejectConfirm), Msg.F(Str.Step_R0_of_R1.Dflt, 2, 3));
            // From here only Update, on the UI thread, can move the calibration on.
            m_PdxCalState = PdxCalState.StartLineWaitingForPart;
		}

		private void TraceWithTimestamp(string fmt, params object[] args)
		{
			DateTime.Now.ToString("HH:mm:ss");
		}

		/// <summary>
		/// Step 3 of the PDX calibration. Update calls it once a part notification arrives while
		/// the calibration waits in step 2.
		/// </summary>
		private void RunSecondPartOfPdxCal()
		{
			// if you happen to get this after the user clicked the "X" and disabled the cal...
            if (InvokeRequired)
            {
                // Re-posts itself to the UI thread and returns, so the rest always runs where
                // controls may be touched.
                BeginInvoke(new Action(RunSecondPartOfPdxCal));
                return;
            }

            TraceWithTimestamp("Step 3 to user");

		    var msgTable = new TableMsg();
		    msgTable.AddRemainingRow(Msg.S(Str.When_the_part_is_past_the_reject_confirm_sensor_stop_the_part_flow_and_clear_all_parts_from_the_system_.This_will_prevent_parts_passing_through_the_system_uninspected_.Dflt), 50, MsgAppearance.Default);
            msgTable.AddRowSpacer(1);
            msgTable.AddRemainingRow(Msg.S(Str.On_OK_the_lane_will_return_to_off_minus_line_mode_stopping_inspecting_parts_.Dflt),0,new MsgAppearance { Color = Color.Purple });

            var smb = new PMessageBoxV2.Settings(msgTable ,
		        Msg.F(Str.PDX_Mode_Calibration.RejectConfirm),
		        Msg.F(Str.Step_R0_of_R1.Dflt,3,3));
            smb._Icon = MessageBoxIcon.Asterisk;
            smb._Buttons = MessageBoxButtons.OK;
            // The waiting box is removed first. Removal unhooks its close handler, so this is not
            // taken as an operator cancel.
            RemoveNonModalMessageBox();
            PMessageBoxV2.Show(smb);

            TraceWithTimestamp("Step 3 back from user");

            TraceWithTimestamp("Delay 500 msecs.");
            // Half-second pause after the operator's OK, before the lane goes offline. It blocks
            // the UI thread.
            Thread.Sleep(500);

		    TraceWithTimestamp("To offline");
			// Goes offline before stopping the calibration, as the stop step below expects.
			RemoteCommands.Instance().GoOffline();

			TraceWithTimestamp("offline");

			TraceWithTimestamp("Pressing stop calibration");
            // Stopping the calibration reads the offsets back and stores the new delay. The lane
            // must already be offline here.
            ProcessStartCalibrationButton(false, false);   // stop the cal

            // Resets the button and state and re-enables OK.
            ReturnToPDXCalibrationIdle();
		}

		//-----------------------------------------------------------
		private void Event_btnStartCalibration_Click(object sender, EventArgs e)
		{
			// it's highly unusual for PDX mode for reject confirm, but it is here...
			if (isPDX())
			{
				// OK stays disabled for the whole PDX sequence. ReturnToPDXCalibrationIdle turns
				// it back on.
				ucControlButtons.EnableButton(ControlButton.OK, false);
				RunFirstPartOfPdxCal();
				return;
			}

			// The button is a toggle, so its pressed state after the click says whether to start
			// or stop.
			ProcessStartCalibrationButton(btnStartCalibration._IsPressed, false);				
		}

		/// <summary>
		/// The part total read just after going online in RunFirstPartOfPdxCal, compared once more
		/// after the start press.
		/// </summary>
		private int savedPartTotal;
		//-----------------
		private void frmRejectConfirmAdvanced_FormClosing(object sender, FormClosingEventArgs e)
		{

		}

		//----------------------------------------------------
		private bool disposed = false; // To detect redundant calls.
		private IContainer components;
		/// <summary>
		/// Detaches from RemoteCommands so no more notifications reach a disposed form. The
		/// disposed flag makes a second call skip this work.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
					RemoteCommands.Instance().Detach(this);
				}
				disposed = true;
			}
			base.Dispose(disposing);
		}

		///------------------------
        public void Update(object sender)
		{
            // Notifications can come from another thread, so they are re-posted to the UI thread
            // before any control is touched.
            if (InvokeRequired)
            {
                // Posted with BeginInvoke, so the notifying thread does not wait for the UI.
                BeginInvoke(new Action<object>(Update), sender);
                return;
            }

            // Only a part arriving while step 2 waits moves the PDX calibration on. Setting PartIn
            // first makes any later notification return here, so step 3 runs once.
            if (m_PdxCalState != PdxCalState.StartLineWaitingForPart)
                return;
            // While the calibration waits, senders of any other type are ignored and the state
            // stays waiting.
            if (sender is RemoteCommands.SimDataArray)
            {
                var simDataArray = (RemoteCommands.SimDataArray) sender;

                // Set before RunSecondPartOfPdxCal, whose modal box keeps the UI thread busy, so
                // notifications queued meanwhile see PartIn and return.
                m_PdxCalState = PdxCalState.PartIn;
                RunSecondPartOfPdxCal();
            }
		}
		
		//-------------------------
		private bool isPDX()
		{
			// Asked fresh on every call rather than cached. UpdateUI and both calibration paths
			// may run under different PDX settings.
			return (PartTrackerCommandsHelpers.IsPDXEnabled());
		}

		//-----------------------------------------------------------
		private void RemoveNonModalMessageBox()
		{
			// Every access to the non-modal box is under one lock, so show and remove cannot
			// interleave.
			lock (m_oLockObject)
			{
				// Does nothing when no box is open, so callers may call it freely. OnOK, OnCancel
				// and OnFormClosed all do.
				if (null != m_pMsgBox1)
				{
					// The handler is removed before Close, so closing the box from code is not
					// taken as a user cancel.
					m_pMsgBox1.FormClosed -= Event_NonModalMessageBox_FormClosed;
					if (!m_pMsgBox1.IsDisposed)
						m_pMsgBox1.Close();
					// Cleared so the next Show creates a new box and the close handler below sees
					// no box.
					m_pMsgBox1 = null;
				}
			}
		}

		//-----------------------------------------------------------
		private void Event_NonModalMessageBox_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Exceptions here go to the default handler instead of escaping a close event. It
			// returns whether to rethrow.
			try
			{
				// toggle
				if (null != m_pMsgBox1)
				{
					// Closing the waiting box with Cancel or the X aborts the PDX calibration.
					var result = m_pMsgBox1.DialogResult;
					if (result == DialogResult.Cancel || result == DialogResult.No)
					{
						CancelPDXCalibration();
					}
				}
				// Unhooks and clears the reference after a close by the operator, so a later
				// ShowNonModalMessageBox starts fresh.
				RemoveNonModalMessageBox();
			}
			catch (Exception ex)
            {
                // The handler decides whether an exception is rethrown or swallowed.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
			}
		}

		//-----------------------------------------------------------
		private void ShowNonModalMessageBox( IMsg message, IMsg caption, IMsg subCaption)
		{
			// Any earlier box is closed first, so at most one waiting box exists at a time.
			lock (m_oLockObject)
			{
				RemoveNonModalMessageBox();

				var setup = new PMessageBoxV2.Settings(message, caption, subCaption) 
				{
					_IsModal = false,
					_Icon = MessageBoxIcon.Information,
                    _CancelOnly = true,
				};
				// The box is stored before it is shown, so RemoveNonModalMessageBox can find it as
				// soon as it appears.
				m_pMsgBox1 = new PMessageBoxV2(setup);
				m_pMsgBox1.FormClosed += Event_NonModalMessageBox_FormClosed;
				// Shown non-modally with this dialog as owner, so the operator can still use the
				// dialog's own controls.
				m_pMsgBox1.Show(this);
			}
		}

		//-----------------------------------------------------------
		private void ProcessStartCalibrationButton(bool start, bool cancel)
		{
			// The start branch pushes settings and starts the tracker calibration. The stop branch
			// stops it, reads the measured offset, shows the result, and stores it if it is not
			// negative.
			int index;

			if (start)
			{
				TraceWithTimestamp("Start button update tracker encoderDelays. ");
				// Pushes the current delays and setup before starting, so the calibration runs
				// against what the dialog shows.
				SendToTracker();
                // The selected rejector. It is 0 when no radio is checked.
                index = WhichRejectorIsChecked();


                if ( isPDX() )
                    index |= PDXbit;
				TraceWithTimestamp("Start button StartRejectConfirmCalibration . ");
				// Starts the calibration for the selected rejector, with PDXbit added in PDX mode.
				RemoteCommands.Instance().StartRejectConfirmCalibration(index);
			}
			else
			{
				RemoteCommands.Instance().StopRejectConfirmCalibration();
				TraceWithTimestamp("StopRejectConfirmCalibration called");
				// A cancelled stop only tells the tracker to stop; nothing is read back or stored.
				if (cancel)
					return;

				// Each polling loop below makes up to 20 tries 50 ms apart, about one second at
				// most. The code carries on even if the reading never becomes valid.
				const int maxRetries = 20;
				var retries = maxRetries;

                bool bToolingIs44191 = false;
				PartTrackerCommands.DPTConfiguration dptConfiguration;
				PartTrackerCommands.Instance().GetConfiguration(out dptConfiguration);
                // bToolingIs44191 is true when MotherboardType differs from 0xABCD. Only while it
                // equals that value do the waiting box and the polling loop below run.
                bToolingIs44191 = !(0xABCD == dptConfiguration.MotherboardType);

                if (!bToolingIs44191)
                {
						var tableMsg1 = new RecursiveMsgList();
						tableMsg1.Add(SpacingMsg.NewLine);
						tableMsg1.Add(SpacingMsg.NewLine);
						tableMsg1.Add(Msg.S(Str.Waiting_for_the_part_queue_to_empty_.Dflt));
						tableMsg1.Add(SpacingMsg.NewLine);
						tableMsg1.Add(SpacingMsg.NewLine);

						ShowNonModalMessageBox(tableMsg1, Msg.F(Str.PDX_Mode_Calibration.RejectConfirm), null);

                   // Polls until the configuration reading is valid, with a waiting box shown
                   // meanwhile. This blocks the UI thread.
                   while (retries > 0 && !bToolingIs44191)
                    {
                        TraceWithTimestamp("GetConfiguration; retries = " + retries);

                        PartTrackerCommands.Instance().GetConfiguration(out dptConfiguration);
                        bToolingIs44191 = !(0xABCD == dptConfiguration.MotherboardType);
                        retries--;
                        Thread.Sleep(50);
                    }
						// The waiting box is closed once polling ends, whether the reading changed
						// or the tries ran out.
						RemoveNonModalMessageBox();
                }
                // NOTE: Below, we are getting the decomposition delay from our lane configuration
                //   file and not from the tracker. This is because we may be in the middle
                //   of a PDX line calibration and we can't off-line the unit at this point
                //   because we would upset the calibration process.

                var aRejectorDelays = new int[]
					{
						LaneConfiguration.Instance().RejecterDelay1,
						LaneConfiguration.Instance().RejecterDelay2,
						LaneConfiguration.Instance().RejecterDelay3,
						LaneConfiguration.Instance().RejecterDelay4
					};

				// The second loop gets its own 20 tries.
				retries = maxRetries;
				bool valuesValid = false;
				PartTrackerCommands.InputOutputStates ioStates;
				// Waits for a valid input reading before the offsets are used.
				while (retries > 0 && !valuesValid)
				{
					TraceWithTimestamp("GetInputs (RC offsets); retries = " + retries);

					PartTrackerCommands.Instance().GetInputs(out ioStates);
				    valuesValid = !(0xABCD == ioStates.BoardTemperature);
					retries--;
					Thread.Sleep(50);
				}
			    // The offsets come from the configuration read before the input polling loop, not
			    // from a fresh read after it.
			    var aConfirmOffsets = new[]
			                          {
			                              dptConfiguration.RejectConfirm0Offset,
			                              dptConfiguration.RejectConfirm1Offset,
			                              dptConfiguration.RejectConfirm2Offset,
			                              dptConfiguration.RejectConfirm3Offset
			                          };

			    // Logged at low priority, so it shows only when those trace flags are set.
			    TraceLine("rej conf delays = {0}, {1}, {2}, {3}",
                     dptConfiguration.RejectConfirm0Offset,
                     dptConfiguration.RejectConfirm1Offset,
                     dptConfiguration.RejectConfirm2Offset,
                     dptConfiguration.RejectConfirm3Offset);

				TraceWithTimestamp("Show status");

			    // Worked out for the selected rejector only. The other rejectors' delays are not
			    // touched.
			    int diff;
				var msgOut = new MsgFList_ItemList();
				// The selected rejector's time-based box decides how the offset is turned into a
				// delay.
				if (m_timeBasedChks[WhichRejectorIsChecked()].Checked) // time-based	
				{
				    // In time-based mode the tracker's offset is used as is, with no reject delay
				    // subtracted.
				    diff = (int) aConfirmOffsets[WhichRejectorIsChecked()];
                    msgOut.AddLine(Msg.F(Str.Reject_Confirm_Delay.Dflt), diff);
				}
				else // gate-based
				{
                    // In gate-based mode the confirm delay is the distance from part detect to the
                    // confirm sensor minus the reject delay: an offset of 500 ticks with a reject
                    // delay of 320 gives 180.
                    diff = (int) aConfirmOffsets[WhichRejectorIsChecked()] - aRejectorDelays[WhichRejectorIsChecked()];
                    msgOut.AddLine(Msg.F(Str.Part_Detect_to_Reject_Confirm_Sensor.Dflt), aConfirmOffsets[WhichRejectorIsChecked()]);
					msgOut.AddLine(Msg.F(Str.Reject_Delay.Dflt), aRejectorDelays[WhichRejectorIsChecked()]);
					msgOut.AddLine(Msg.F(Str.Reject_Confirm_Delay.Dflt), aConfirmOffsets[WhichRejectorIsChecked()]);
					msgOut.AddLine(Msg.F(Str.Delta.Difference), diff);
				}
				// A negative result means the confirm sensor sits before the reject point. It is
				// only reported; the delay field, the lane configuration and the tracker are left
				// as they were.
				if (diff < 0)
				{
                    var msgError = new MsgSList();
                    msgError.AddLine(Msg.S(Str.A_reject_confirm_delay_less_than_the_reject_delay_is_not_a_valid_configuration_.Dflt));
                    var aMsgOut = new List<LocalizableMsgList> {msgOut, msgError};
                    PMessageBox.Show(aMsgOut,
                        Msg.F(Str.Error.Dflt),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
				}
				else
				{
					// After the summary, the array and the lane configuration are also written
					// directly, so the stored value does not depend on the field's change handler.
					PMessageBox.Show(msgOut);
                    numRejectConfirmDelay.Value = diff;
					m_rejectConfirmDelayValues[WhichRejectorIsChecked()] = (int)numRejectConfirmDelay.Value;
					LaneConfiguration.Instance().SetRejectorConfirmDelay(WhichRejectorIsChecked(), m_rejectConfirmDelayValues[WhichRejectorIsChecked()]);
					// SendToTracker takes the confirm delays from the lane configuration, so it
					// must follow SetRejectorConfirmDelay.
					SendToTracker();

				}
			}
		}

		//-----------
		private int WhichRejectorIsChecked()
		{
			// The first checked radio wins. In the shown code each radio is checked by selection,
			// so at most one is checked.
			for (int i = 0; i < m_rejectRadios.Length; i++)
			{
				if (m_rejectRadios[i].Checked)
					return i;
			}
			// Returns 0 when no radio is checked, so callers always get a valid index.
			return 0;
		}

		//-----------
		private void UpdateUI()
		{
			// Calibration is offered only for a selected rejector whose confirm is enabled.
			btnStartCalibration.Enabled = m_rejectConfirmEnableChks[WhichRejectorIsChecked()].Checked;

			// Each row's unit labels follow that row's own mode, not the selected rejector's mode.
			for (int i = 0; i < m_rejectRadios.Length; i++)
			{
				// use the same label, so it's the same width
				var units = m_timeBasedChks[i].Checked
					            ? GetText("@milliseconds")
					            : GetText("@Encoder Ticks");
				m_lblGateSizeUnits[i].Text = units;
				m_lblSensorFilterUnits[i].Text = units;
			}

			// The delay label follows the selected rejector's mode, like the diff calculation in
			// ProcessStartCalibrationButton.
			var isTimeBased = m_timeBasedChks[WhichRejectorIsChecked()].Checked;

			if (isTimeBased)
			{
				lblRejectConfirmDelay.Text = GetText("@Reject Confirm Delay [ms]");
			}
			else
			{
				lblRejectConfirmDelay.Text = GetText("@Reject Confirm Delay [encoder ticks]");
			}

			// In PDX mode this overrides the enable rule above for a time-based rejector, so the
			// button stays disabled.
			if ( isPDX() )
			{
				// can't go back to time-based calib once encoder-based <<<
				if ( isTimeBased)
					btnStartCalibration.Enabled = false;
			}
		}

		//-----------
		private void Event_radioRejects_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires for both the radio losing the check and the one gaining it.
			// Only the newly checked one loads its delay.
			var chk = (PTransRadioButtonV2)sender;
			if (chk.Checked)
			{
				// Setting the field fires Event_numRejectConfirmDelay_ValueChanged. That writes
				// the same value back to the same rejector, because WhichRejectorIsChecked already
				// returns the new one.
				numRejectConfirmDelay.Value = LaneConfiguration.Instance().GetRejectorConfirmDelay(WhichRejectorIsChecked());
				UpdateUI();
			}
		}

		//-----------
		private void Event_chkEnables_CheckedChanged(object sender, EventArgs e)
		{
			// This handler is also attached to the radios, so changing the selection refreshes the
			// button, units and enablement and resends all four enable flags.
			UpdateUI();
			EnableTimeBasedControls();
			var chk = (PTransCheckBoxV2)sender;

			// Every toggle of an enable box is sent to the tracker at once, not held until OK.
			PartTrackerCommandsHelpers.EnableRejectConfirm(
				m_rejectConfirmEnableChks[0].Checked,
				m_rejectConfirmEnableChks[1].Checked,
				m_rejectConfirmEnableChks[2].Checked,
				m_rejectConfirmEnableChks[3].Checked);
		}

		//-----------
		private void Event_timeBasedChks_CheckedChanged(object sender, EventArgs e)
		{
			// Keeps the hidden invert boxes equal to the time-based boxes, row by row. Their own
			// handler then copies them into m_rejectConfirmInvert.
			for (int i = 0; i < 4; i++)
			{
				// All four rows are re-synced on any change, whichever box fired.
				m_invertedChks[i].Checked = m_timeBasedChks[i].Checked;
				m_rejectConfirmTimeBased[i] = m_timeBasedChks[i].Checked;
				// reset to model values
				if (!m_timeBasedChks[i].Checked)
				{
					// Leaving time-based mode resets the gate and filter to their defaults. Their
					// ValueChanged handlers then update the arrays.
					m_numSensorFilterNums[i].Value = 0;
					// Uses the same gate default as the constructor, so a rejector switched off
					// time-based mode matches one loaded that way.
					numGateSizeNums[i].Value = defaultGateSize;
				}
			}
			UpdateUI();
			EnableTimeBasedControls();
		}
		//-----------
		private void Event_invertedChks_CheckedChanged(object sender, EventArgs e)
		{
			// All four are recopied, whichever box fired.
			for (int i = 0; i < 4; i++)
			{
				m_rejectConfirmInvert[i] = m_invertedChks[i].Checked;
			}
		}
		//-----------
		private void Event_numSensorFilterNums_ValueChanged(object sender, EventArgs e)
		{
			// All four values are recopied on any change, whichever control fired.
			for (int i = 0; i < 4; i++)
			{
				// The fields are whole numbers between 0 and 4, so the cast loses nothing.
				m_sensorFilterValues[i] = (int)m_numSensorFilterNums[i].Value;				
			}
		}
		//-----------
		private void Event_gateSizeNums_ValueChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < 4; i++)
			{
				// The fields are whole numbers between 1 and 63, so the cast loses nothing.
				m_rejectConfirmGateSize[i] = (int)numGateSizeNums[i].Value;				
			}
		}
		//-------------------------------------------
		private void Event_numSensorBlockLimit_ValueChanged(object sender, EventArgs e)
		{
			// Only kept here. SendToTracker sends it, and SaveToLaneConfig stores it.
			m_jamTimeout = (int)numJamTimeout.Value;
		}

		//-------------------------------------------
		private void SendToTracker()
		{
			// send raw delays to model
			PartTrackerCommands.EncoderDelays encoderDelays;
			// Delay1..4 are the reject delays and Delay5..8 the confirm delays. Both come from the
			// lane configuration, not from this dialog's arrays.
			encoderDelays.Delay1 = LaneConfiguration.Instance().RejecterDelay1;
			encoderDelays.Delay2 = LaneConfiguration.Instance().RejecterDelay2;
			encoderDelays.Delay3 = LaneConfiguration.Instance().RejecterDelay3;
			encoderDelays.Delay4 = LaneConfiguration.Instance().RejecterDelay4;
			encoderDelays.Delay5 = LaneConfiguration.Instance().RejecterConfirmDelay1;
			encoderDelays.Delay6 = LaneConfiguration.Instance().RejecterConfirmDelay2;
			encoderDelays.Delay7 = LaneConfiguration.Instance().RejecterConfirmDelay3;
			encoderDelays.Delay8 = LaneConfiguration.Instance().RejecterConfirmDelay4;
			PartTrackerCommands.Instance().SetRejecterDelays(encoderDelays);

			// enable all the rejecters that are supposed to be active
			PartTrackerCommandsHelpers.EnableRejectConfirm(
				m_rejectConfirmEnableChks[0].Checked,
				m_rejectConfirmEnableChks[1].Checked,
				m_rejectConfirmEnableChks[2].Checked,
				m_rejectConfirmEnableChks[3].Checked);

			// add the information that the tracker needs to know about the time based region
			PartTrackerCommands.RejectConfirmParameters extraRejectConfirmInfo;
			// Always 0 in this dialog.
			extraRejectConfirmInfo.SelectFlag = 0;
			ushort modeFlags = 0;
			// Bit i set means rejector i is time-based. Rejectors 1 and 3 time-based give 0x0A.
			if (m_rejectConfirmTimeBased[0])
				modeFlags |= 0x01;
			if (m_rejectConfirmTimeBased[1])
				modeFlags |= 0x02;
			if (m_rejectConfirmTimeBased[2])
				modeFlags |= 0x04;
			if (m_rejectConfirmTimeBased[3])
				modeFlags |= 0x08;
			extraRejectConfirmInfo.ModeFlags = modeFlags;

			// The same mask is reused for the invert bits, with the same layout: bit i for
			// rejector i.
			modeFlags = 0;
			if (m_rejectConfirmInvert[0])
				modeFlags |= 0x01;
			if (m_rejectConfirmInvert[1])
				modeFlags |= 0x02;
			if (m_rejectConfirmInvert[2])
				modeFlags |= 0x04;
			if (m_rejectConfirmInvert[3])
				modeFlags |= 0x08;
			extraRejectConfirmInfo.InvertFlag = modeFlags;

			// The values are narrowed to ushort. The controls limit the gate size to 1..63, the
			// filter to 0..4 and the jam timeout to 0..32000.
			extraRejectConfirmInfo.Reject0_Confirm = (ushort)m_rejectConfirmDelayValues[0];
			// Confirm delays are edited in numRejectConfirmDelay, whose designer range is
			// 0..20000, so edited values fit a ushort.
			extraRejectConfirmInfo.Reject1_Confirm = (ushort)m_rejectConfirmDelayValues[1];
			extraRejectConfirmInfo.Reject2_Confirm = (ushort)m_rejectConfirmDelayValues[2];
			extraRejectConfirmInfo.Reject3_Confirm = (ushort)m_rejectConfirmDelayValues[3];

			extraRejectConfirmInfo.VerifyGate_0 = (ushort)m_rejectConfirmGateSize[0];
			extraRejectConfirmInfo.VerifyGate_1 = (ushort)m_rejectConfirmGateSize[1];
			extraRejectConfirmInfo.VerifyGate_2 = (ushort)m_rejectConfirmGateSize[2];
			extraRejectConfirmInfo.VerifyGate_3 = (ushort)m_rejectConfirmGateSize[3];
			extraRejectConfirmInfo.SensorFilter_0 = (ushort)m_sensorFilterValues[0];
			extraRejectConfirmInfo.SensorFilter_1 = (ushort)m_sensorFilterValues[1];
			extraRejectConfirmInfo.SensorFilter_2 = (ushort)m_sensorFilterValues[2];
			extraRejectConfirmInfo.SensorFilter_3 = (ushort)m_sensorFilterValues[3];
			extraRejectConfirmInfo.RCS_Max_Pulse = (ushort)m_jamTimeout;

			// Sends the mode and invert masks, confirm delays, gates, filters and jam timeout in
			// one call.
			PartTrackerCommands.Instance().SetRejectConfirmSetup(extraRejectConfirmInfo);
		}

		//mthd-------------------
		protected virtual void OnOK()
		{
		   // Any calibration still running is stopped before the settings are saved.
		   RemoteCommands.Instance().StopRejectConfirmCalibration();

			// The lane is put offline only when the PDX calibration brought it online.
			if ( m_PdxCalState != PdxCalState.Idle )
			{
                TraceWithTimestamp("To offline");
				RemoteCommands.Instance().GoOffline();

				TraceWithTimestamp("offline");
			}

			// Closes a waiting box left over from an unfinished PDX step.
			RemoveNonModalMessageBox();

			// send so all the other parameters are correct & written in the lane config
			SendToTracker();

			// write it in the model - the lane configuration home of last resort
			SaveToLaneConfig();

			// with this message, it is possible that cal was not done; however, reject info is saved, and user
			// can cancel out of just the calibration part...
			PartTrackerCommandsHelpers.EnableClearPartQueue(true);

			// indicate change was made
			DialogResult = DialogResult.OK;
		}

		//-----------------------------------------------------------
		private void SaveToLaneConfig()
		{
			// SaveToLaneConfig writes every working array except the confirm delays, which the
			// delay field has already written into the configuration.
			LaneConfiguration.Instance().RejecterConfirmTimeBased1 = m_rejectConfirmTimeBased[0];
			LaneConfiguration.Instance().RejecterConfirmTimeBased2 = m_rejectConfirmTimeBased[1];
			LaneConfiguration.Instance().RejecterConfirmTimeBased3 = m_rejectConfirmTimeBased[2];
			LaneConfiguration.Instance().RejecterConfirmTimeBased4 = m_rejectConfirmTimeBased[3];

			LaneConfiguration.Instance().RejectConfirmInverted1 = m_rejectConfirmInvert[0];
			LaneConfiguration.Instance().RejectConfirmInverted2 = m_rejectConfirmInvert[1];
			LaneConfiguration.Instance().RejectConfirmInverted3 = m_rejectConfirmInvert[2];
			LaneConfiguration.Instance().RejectConfirmInverted4 = m_rejectConfirmInvert[3];

			LaneConfiguration.Instance().RejecterConfirmGateSize1 = m_rejectConfirmGateSize[0];
			LaneConfiguration.Instance().RejecterConfirmGateSize2 = m_rejectConfirmGateSize[1];
			LaneConfiguration.Instance().RejecterConfirmGateSize3 = m_rejectConfirmGateSize[2];
			LaneConfiguration.Instance().RejecterConfirmGateSize4 = m_rejectConfirmGateSize[3];

			LaneConfiguration.Instance().RejecterConfirmSensorFilter1 = m_sensorFilterValues[0];
			LaneConfiguration.Instance().RejecterConfirmSensorFilter2 = m_sensorFilterValues[1];
			LaneConfiguration.Instance().RejecterConfirmSensorFilter3 = m_sensorFilterValues[2];
			LaneConfiguration.Instance().RejecterConfirmSensorFilter4 = m_sensorFilterValues[3];

			LaneConfiguration.Instance().RejectConfirmSensorBlockedLimit = m_jamTimeout;

			// Written back unchanged, because the dialog only reads this value.
			LaneConfiguration.Instance().RejectConfirmSimulatedMode = m_rejectConfirmSimulatedMode;

			// Only this Save makes the edits persistent.
			LaneConfiguration.Instance().Save();
		}

		/// <summary>
		/// Shared by the waiting box's Cancel and by OnCancel during a PDX run. It takes the lane
		/// offline, tells the operator, and resets the state.
		/// </summary>
		private void CancelPDXCalibration()
		{
			RemoveNonModalMessageBox();
			TraceWithTimestamp("To offline");

            // handle the cancel: c.f., OnOK
            RemoteCommands.Instance().GoOffline();

			TraceWithTimestamp("offline");

			// but say it was cancelled!
			PMessageBox.Show(Msg.S(Str.Calibration_has_been_aborted_.Dflt),
				Msg.F(Str.PDX_Mode_Calibration.RejectConfirm),
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);

			btnStartCalibration._IsPressed = false;
			btnStartCalibration.Enabled = true;

			ReturnToPDXCalibrationIdle();
		}

        private void ReturnToPDXCalibrationIdle()
        {
            // Used after every PDX outcome: success, decline at step 1, and abort.
            btnStartCalibration._IsPressed = false;
            btnStartCalibration.Enabled = true;

			m_PdxCalState = PdxCalState.Idle;
			ucControlButtons.EnableButton(ControlButton.OK, true);

		}

		//-------------------
		protected virtual void OnCancel()
		{
			// Stopped before anything else, so the tracker does not keep calibrating while the
			// dialog closes.
			RemoteCommands.Instance().StopRejectConfirmCalibration();

			RemoveNonModalMessageBox();

			// handle the dreaded orb PDX mode cal process
			if (m_PdxCalState != PdxCalState.Idle)
			{
                CancelPDXCalibration();
                return;
            }

			// Logs the working and original delays, so a rollback can be followed in the trace.
			for (int i = 0; i < 4; i++)
			{
				TraceLine("m_rejectConfirmDelayValues[{0}] = {1}",
					i, m_rejectConfirmDelayValues[i]);
			}
			for (int i = 0; i < 4; i++)
			{
				TraceLine("m_rejectConfirmDelayOriginalValues[{0}] = {1}",
					i, m_rejectConfirmDelayOriginalValues[i]);
			}

			// safely paranoid
			PartTrackerCommandsHelpers.EnableClearPartQueue(true);

			// if we changed anything, see first if they want to save it
			var changedReject =
				 (m_rejectConfirmDelayOriginalValues[0] != LaneConfiguration.Instance().RejecterConfirmDelay1 ||
			    m_rejectConfirmDelayOriginalValues[1] != LaneConfiguration.Instance().RejecterConfirmDelay2 ||
			    m_rejectConfirmDelayOriginalValues[2] != LaneConfiguration.Instance().RejecterConfirmDelay3 ||
				m_rejectConfirmDelayOriginalValues[3] != LaneConfiguration.Instance().RejecterConfirmDelay4) ||
				!(m_globalRejectControlWord == LaneConfiguration.Instance().GlobalRejectControlWord);

			// True when any time-based, invert, gate, filter, jam-timeout or simulated-mode value
			// differs from the configuration.
			var changedConfirm =
				(m_rejectConfirmTimeBased[0] != LaneConfiguration.Instance().RejecterConfirmTimeBased1 ||
				m_rejectConfirmTimeBased[1] != LaneConfiguration.Instance().RejecterConfirmTimeBased2 ||
				m_rejectConfirmTimeBased[2] != LaneConfiguration.Instance().RejecterConfirmTimeBased3 ||
				m_rejectConfirmTimeBased[3] != LaneConfiguration.Instance().RejecterConfirmTimeBased4) ||
				(m_rejectConfirmInvert[0] != LaneConfiguration.Instance().RejectConfirmInverted1 ||
				m_rejectConfirmInvert[1] != LaneConfiguration.Instance().RejectConfirmInverted2 ||
				m_rejectConfirmInvert[2] != LaneConfiguration.Instance().RejectConfirmInverted3 ||
				m_rejectConfirmInvert[3] != LaneConfiguration.Instance().RejectConfirmInverted4) ||
				(m_rejectConfirmGateSize[0] != LaneConfiguration.Instance().RejecterConfirmGateSize1 ||
				m_rejectConfirmGateSize[1] != LaneConfiguration.Instance().RejecterConfirmGateSize2 ||
				m_rejectConfirmGateSize[2] != LaneConfiguration.Instance().RejecterConfirmGateSize3 ||
				m_rejectConfirmGateSize[3] != LaneConfiguration.Instance().RejecterConfirmGateSize4) ||
				(m_sensorFilterValues[0] != LaneConfiguration.Instance().RejecterConfirmSensorFilter1 ||
				m_sensorFilterValues[1] != LaneConfiguration.Instance().RejecterConfirmSensorFilter2 ||
				m_sensorFilterValues[2] != LaneConfiguration.Instance().RejecterConfirmSensorFilter3 ||
				m_sensorFilterValues[3] != LaneConfiguration.Instance().RejecterConfirmSensorFilter4) ||
				(m_jamTimeout != LaneConfiguration.Instance().RejectConfirmSensorBlockedLimit) ||
				(m_rejectConfirmSimulatedMode != LaneConfiguration.Instance().RejectConfirmSimulatedMode)
				;
			// Nothing changed means nothing is saved and the operator is not asked.
			if (changedReject || changedConfirm)
			{
				// Yes or OK saves. Any other answer rolls back the delays and the control word.
				var response = PMessageBox.SaveChangesOnCancel();
				if (response == DialogResult.Yes || response == DialogResult.OK)
				{
					SaveToLaneConfig();
					// Resends the enable flags after saving, so the tracker matches the saved
					// settings.
					PartTrackerCommandsHelpers.EnableRejectConfirm(
						m_rejectConfirmEnableChks[0].Checked,
						m_rejectConfirmEnableChks[1].Checked,
						m_rejectConfirmEnableChks[2].Checked,
						m_rejectConfirmEnableChks[3].Checked);
				}
				else
				{
					// When the operator declines to save, only the confirm delays and the control
					// word need rolling back. The other edits live only in this dialog's arrays
					// and were never written.
					for (int i = 0; i < m_rejectConfirmDelayValues.Length; i++)
						LaneConfiguration.Instance().SetRejectorConfirmDelay(i, m_rejectConfirmDelayOriginalValues[i]);

					// Restores the value recorded when the dialog opened.
					LaneConfiguration.Instance().GlobalRejectControlWord = m_globalRejectControlWord;
				}
				// Runs in both branches, so a rollback is persisted just like a save.
				LaneConfiguration.Instance().Save();
			}
			
			// Reports Cancel even when the changes were saved.
			DialogResult = DialogResult.Cancel;
		}

		//-----
		private void Event_numRejectConfirmDelay_ValueChanged(object sender, EventArgs e)
		{
			// The delay goes straight into the lane configuration, not only into the dialog's
			// arrays. That is why Cancel has to restore the original values explicitly.
			LaneConfiguration.Instance().SetRejectorConfirmDelay(WhichRejectorIsChecked(), (int)numRejectConfirmDelay.Value);
			// Array and configuration get the same rejector and value, so OnCancel can compare the
			// configuration with the snapshot.
			m_rejectConfirmDelayValues[WhichRejectorIsChecked()] = (int)numRejectConfirmDelay.Value;
		}

		//-----------------------------------------------------------
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Makes sure no waiting box outlives the dialog, however it was closed.
			RemoveNonModalMessageBox();
			base.OnFormClosed(e);
		}

		//-----------------------------------------------------------
		private void Event_ucControlButtons_ButtonClicked(
			object sender, 
			ControlButtonClickedEventArgs e)
		{
			try
			{
				// Exceptions from OnOK or OnCancel go to the default handler below. It decides
				// whether to rethrow.
				switch (e.ButtonClicked)
				{
					case ControlButton.Cancel:
						OnCancel();
						break;
					case ControlButton.OK:
						OnOK();
						break;
					default:
						// Only OK and Cancel are shown on the strip; any other button reaching
						// here is treated as an error.
						throw new IllegalDefaultCase(e.ButtonClicked);
				}
			}
			catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
			}
		}

		/// <summary>
		/// The default overload traces at low priority.
		/// </summary>
		private static void TraceLine(string fmt, params object[] args)
		{
			TraceLine(TracingFlags.NotTracedLowPriority, fmt, args);
		}

		/// <summary>
		/// Passes every flag bit set, which the check in the three-argument overload lets through.
		/// </summary>
		private static void TraceLine_Forced( string fmt, params object[] args)
		{
			// All flag bits set forces the trace out regardless of the tracing settings.
			TraceLine((TracingFlags)Int64.MaxValue, fmt, args);
		}
		//-------------------------------------
		private static void TraceLine( TracingFlags flags, string fmt, params object[] args)
		{
			// The Int64.MaxValue check lets the forced trace bypass Tracing.FlagsSet.
			if ((Tracing.FlagsSet(flags)) || (Int64.MaxValue == (long)flags))
			{
				// Every line is tagged with the same category, so this dialog's trace lines can be
				// picked out.
				DebugOut.TraceLine("Adv. Rej. Confirm", fmt, args);
			}
		}

		//================================================================================
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupRadioButtons = new PopupDialogLib.PTransGroupBox();
            this.tlCheckboxGroup = new PopupDialogLib.PTransTableLayoutPanel();
            this.rbRejector0 = new PopupDialogLib.PTransRadioButtonV2();
            this.chkEnable0 = new PopupDialogLib.PTransCheckBoxV2();
            this.chkTimeBased0 = new PopupDialogLib.PTransCheckBoxV2();
            this.chkInverted0 = new PopupDialogLib.PTransCheckBoxV2();
            this.groupSetup = new PopupDialogLib.PTransGroupBox();
            this.tlSetup = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblGateSize0 = new PopupDialogLib.PTransLabelV2();
            this.numGateSize0 = new PopupDialogLib.PNumericUpDownV2();
            this.lblGateUnits0 = new PopupDialogLib.PTransLabelV2();
            this.lblSensorFilter0 = new PopupDialogLib.PTransLabelV2();
            this.numSensorFilter0 = new PopupDialogLib.PNumericUpDownV2();
            this.lblSensorFilterUnits0 = new PopupDialogLib.PTransLabelV2();
            this.groupConfig = new PopupDialogLib.PTransGroupBox();
            this.tlConfig = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblJamTimeout = new PopupDialogLib.PTransLabelV2();
            this.numJamTimeout = new PopupDialogLib.PNumericUpDownV2();
            this.lblJamTimeoutUnits = new PopupDialogLib.PTransLabelV2();
            this.numRejectConfirmDelay = new PopupDialogLib.PNumericUpDownV2();
            this.lblRejectConfirmDelay = new PopupDialogLib.PTransLabelV2();
            this.btnStartCalibration = new PopupDialogLib.PTransTextButtonV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblStatus = new PopupDialogLib.PTransLabelV2();
            this.tlEditDelay = new PopupDialogLib.PTransTableLayoutPanel();
            this.tlBottomGroup = new PopupDialogLib.PTransTableLayoutPanel();
            this.tlTopGroup = new PopupDialogLib.PTransTableLayoutPanel();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.groupRadioButtons.SuspendLayout();
            this.tlCheckboxGroup.SuspendLayout();
            this.groupSetup.SuspendLayout();
            this.tlSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblGateSize0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGateSize0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGateUnits0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensorFilter0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSensorFilter0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensorFilterUnits0)).BeginInit();
            this.groupConfig.SuspendLayout();
            this.tlConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblJamTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numJamTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblJamTimeoutUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRejectConfirmDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRejectConfirmDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartCalibration)).BeginInit();
            this.tlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).BeginInit();
            this.tlEditDelay.SuspendLayout();
            this.tlBottomGroup.SuspendLayout();
            this.tlTopGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // groupRadioButtons
            // 
            this.groupRadioButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupRadioButtons.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Normal;
            this.groupRadioButtons.Controls.Add(this.tlCheckboxGroup);
            this.groupRadioButtons.Location = new System.Drawing.Point(3, 20);
            this.groupRadioButtons.Margin = new System.Windows.Forms.Padding(3, 20, 50, 3);
            this.groupRadioButtons.Name = "groupRadioButtons";
            this.groupRadioButtons.Size = new System.Drawing.Size(832, 130);
            this.groupRadioButtons.TabIndex = 3;
            // 
            // tlCheckboxGroup
            // 
            this.tlCheckboxGroup._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlCheckboxGroup._BorderColor = System.Drawing.Color.Empty;
            this.tlCheckboxGroup.AutoSize = true;
            this.tlCheckboxGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlCheckboxGroup.ColumnCount = 4;
            this.tlCheckboxGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlCheckboxGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlCheckboxGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlCheckboxGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlCheckboxGroup.Controls.Add(this.rbRejector0, 0, 0);
            this.tlCheckboxGroup.Controls.Add(this.chkEnable0, 1, 0);
            this.tlCheckboxGroup.Controls.Add(this.chkTimeBased0, 2, 0);
            this.tlCheckboxGroup.Controls.Add(this.chkInverted0, 3, 0);
            this.tlCheckboxGroup.Location = new System.Drawing.Point(37, 37);
            this.tlCheckboxGroup.Margin = new System.Windows.Forms.Padding(37, 37, 40, 40);
            this.tlCheckboxGroup.Name = "tlCheckboxGroup";
            this.tlCheckboxGroup.RowCount = 1;
            this.tlCheckboxGroup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlCheckboxGroup.Size = new System.Drawing.Size(749, 53);
            this.tlCheckboxGroup.TabIndex = 23;
            // 
            // rbRejector0
            // 
            this.rbRejector0._AutoAdjustFontSize = false;
            this.rbRejector0._BoxToTextGap = 10;
            this.rbRejector0._CheckBoxMode = Misc.GUI.CheckBoxMode.Rounded;
            this.rbRejector0._CheckboxSize = 41;
            this.rbRejector0._CreateSuspended = Misc.GUI.SuspendedCreationMode.All;
            this.rbRejector0._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.rbRejector0._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.rbRejector0._ImageCheckedDisabled = IntellispecResources.PoolIcon.RadioButton_Checked_Disabled;
            this.rbRejector0._ImageCheckedEnabled = IntellispecResources.PoolIcon.RadioButton_Checked;
            this.rbRejector0._ImageUncheckedDisabled = IntellispecResources.PoolIcon.RadioButton_Empty_Disabled;
            this.rbRejector0._ImageUncheckedEnabled = IntellispecResources.PoolIcon.RadioButton_Empty;
            this.rbRejector0._LineSkip_em = 0.1F;
            this.rbRejector0._MinFontSize_points = 8F;
            this.rbRejector0.AutoSize = true;
            this.rbRejector0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rbRejector0.Checked = false;
            this.rbRejector0.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRejector0.Location = new System.Drawing.Point(3, 3);
            this.rbRejector0.Name = "rbRejector0";
            this.rbRejector0.Padding = new System.Windows.Forms.Padding(1);
            this.rbRejector0.Size = new System.Drawing.Size(168, 47);
            this.rbRejector0.TabIndex = 0;
            this.rbRejector0.Text = "rbRejector0";
            // 
            // chkEnable0
            // 
            this.chkEnable0._AutoAdjustFontSize = false;
            this.chkEnable0._BoxToTextGap = 10;
            this.chkEnable0._CheckBoxMode = Misc.GUI.CheckBoxMode.Square;
            this.chkEnable0._CheckboxSize = 41;
            this.chkEnable0._CreateSuspended = Misc.GUI.SuspendedCreationMode.All;
            this.chkEnable0._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.chkEnable0._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkEnable0._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBox_Checked_Disabled;
            this.chkEnable0._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBox_Checked;
            this.chkEnable0._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBox_Empty_Disabled;
            this.chkEnable0._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBox_Empty;
            this.chkEnable0._LineSkip_em = 0.1F;
            this.chkEnable0._MinFontSize_points = 8F;
            this.chkEnable0.AutoSize = true;
            this.chkEnable0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkEnable0.Checked = false;
            this.chkEnable0.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnable0.Location = new System.Drawing.Point(177, 3);
            this.chkEnable0.Name = "chkEnable0";
            this.chkEnable0.Padding = new System.Windows.Forms.Padding(1);
            this.chkEnable0.Size = new System.Drawing.Size(169, 47);
            this.chkEnable0.TabIndex = 4;
            this.chkEnable0.Text = "chkEnable0";
            // 
            // chkTimeBased0
            // 
            this.chkTimeBased0._AutoAdjustFontSize = false;
            this.chkTimeBased0._BoxToTextGap = 10;
            this.chkTimeBased0._CheckBoxMode = Misc.GUI.CheckBoxMode.Square;
            this.chkTimeBased0._CheckboxSize = 41;
            this.chkTimeBased0._CreateSuspended = Misc.GUI.SuspendedCreationMode.All;
            this.chkTimeBased0._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.chkTimeBased0._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkTimeBased0._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBox_Checked_Disabled;
            this.chkTimeBased0._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBox_Checked;
            this.chkTimeBased0._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBox_Empty_Disabled;
            this.chkTimeBased0._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBox_Empty;
            this.chkTimeBased0._LineSkip_em = 0.1F;
            this.chkTimeBased0._MinFontSize_points = 8F;
            this.chkTimeBased0.AutoSize = true;
            this.chkTimeBased0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkTimeBased0.Checked = true;
            this.chkTimeBased0.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTimeBased0.Location = new System.Drawing.Point(352, 3);
            this.chkTimeBased0.Name = "chkTimeBased0";
            this.chkTimeBased0.Padding = new System.Windows.Forms.Padding(1);
            this.chkTimeBased0.Size = new System.Drawing.Size(208, 47);
            this.chkTimeBased0.TabIndex = 24;
            this.chkTimeBased0.Text = "chkTimeBased0";
            // 
            // chkInverted0
            // 
            this.chkInverted0._AutoAdjustFontSize = false;
            this.chkInverted0._BoxToTextGap = 10;
            this.chkInverted0._CheckBoxMode = Misc.GUI.CheckBoxMode.Square;
            this.chkInverted0._CheckboxSize = 41;
            this.chkInverted0._CreateSuspended = Misc.GUI.SuspendedCreationMode.None;
            this.chkInverted0._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.chkInverted0._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkInverted0._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBox_Checked_Disabled;
            this.chkInverted0._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBox_Checked;
            this.chkInverted0._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBox_Empty_Disabled;
            this.chkInverted0._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBox_Empty;
            this.chkInverted0._LineSkip_em = 0.1F;
            this.chkInverted0._MinFontSize_points = 8F;
            this.chkInverted0.AutoSize = true;
            this.chkInverted0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkInverted0.Checked = true;
            this.chkInverted0.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkInverted0.Location = new System.Drawing.Point(566, 3);
            this.chkInverted0.Name = "chkInverted0";
            this.chkInverted0.Padding = new System.Windows.Forms.Padding(1);
            this.chkInverted0.Size = new System.Drawing.Size(180, 47);
            this.chkInverted0.TabIndex = 24;
            this.chkInverted0.Text = "chkInverted0";
            this.chkInverted0.Visible = false;
            // 
            // groupSetup
            // 
            this.groupSetup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupSetup.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Normal;
            this.groupSetup.Controls.Add(this.tlSetup);
            this.groupSetup.Location = new System.Drawing.Point(3, 268);
            this.groupSetup.Margin = new System.Windows.Forms.Padding(3, 20, 0, 3);
            this.groupSetup.Name = "groupSetup";
            this.groupSetup.Size = new System.Drawing.Size(1016, 134);
            this.groupSetup.TabIndex = 3;
            // 
            // tlSetup
            // 
            this.tlSetup._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlSetup._BorderColor = System.Drawing.Color.Empty;
            this.tlSetup.AutoSize = true;
            this.tlSetup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlSetup.ColumnCount = 8;
            this.tlSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tlSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlSetup.Controls.Add(this.lblGateSize0, 0, 0);
            this.tlSetup.Controls.Add(this.numGateSize0, 1, 0);
            this.tlSetup.Controls.Add(this.lblGateUnits0, 2, 0);
            this.tlSetup.Controls.Add(this.lblSensorFilter0, 4, 0);
            this.tlSetup.Controls.Add(this.numSensorFilter0, 5, 0);
            this.tlSetup.Controls.Add(this.lblSensorFilterUnits0, 6, 0);
            this.tlSetup.Location = new System.Drawing.Point(37, 37);
            this.tlSetup.Margin = new System.Windows.Forms.Padding(37, 37, 40, 40);
            this.tlSetup.Name = "tlSetup";
            this.tlSetup.RowCount = 1;
            this.tlSetup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlSetup.Size = new System.Drawing.Size(947, 57);
            this.tlSetup.TabIndex = 23;
            // 
            // lblGateSize0
            // 
            this.lblGateSize0._AutoAdjustFontSize = false;
            this.lblGateSize0._CreateSuspended = Misc.GUI.SuspendedCreationMode.All;
            this.lblGateSize0._LineSkip_em = 0.1F;
            this.lblGateSize0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGateSize0.AutoSize = true;
            this.lblGateSize0.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGateSize0.Location = new System.Drawing.Point(0, 0);
            this.lblGateSize0.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblGateSize0.MaximumSize = new System.Drawing.Size(400, 57);
            this.lblGateSize0.MinimumSize = new System.Drawing.Size(0, 57);
            this.lblGateSize0.Name = "lblGateSize0";
            this.lblGateSize0.Size = new System.Drawing.Size(119, 57);
            this.lblGateSize0.TabIndex = 0;
            this.lblGateSize0.TabStop = false;
            this.lblGateSize0.Text = "lblGateSize0";
            this.lblGateSize0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numGateSize0
            // 
            this.numGateSize0._AllowKeypad = true;
            this.numGateSize0._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.numGateSize0._DesignShowValidatedNumberEntry = false;
            this.numGateSize0._FastStep = 1;
            this.numGateSize0._NumberOfDecimals = 0;
            this.numGateSize0._NumberStyle = Misc.GUI.BasicNumberStyle.Integer;
            this.numGateSize0._SlowStep = 1;
            this.numGateSize0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numGateSize0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numGateSize0.Font = new System.Drawing.Font("Arial Unicode MS", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numGateSize0.Location = new System.Drawing.Point(129, 0);
            this.numGateSize0.Margin = new System.Windows.Forms.Padding(0);
            this.numGateSize0.MaxValue = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.numGateSize0.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numGateSize0.Name = "numGateSize0";
            this.numGateSize0.Size = new System.Drawing.Size(121, 57);
            this.numGateSize0.TabIndex = 4;
            this.numGateSize0.Value = new decimal(new int[] {
            64,
            0,
            0,
            0});
            // 
            // lblGateUnits0
            // 
            this.lblGateUnits0._AutoAdjustFontSize = false;
            this.lblGateUnits0._CreateSuspended = Misc.GUI.SuspendedCreationMode.All;
            this.lblGateUnits0._LineSkip_em = 0.1F;
            this.lblGateUnits0.AutoSize = true;
            this.lblGateUnits0.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGateUnits0.Location = new System.Drawing.Point(250, 0);
            this.lblGateUnits0.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblGateUnits0.MaximumSize = new System.Drawing.Size(350, 57);
            this.lblGateUnits0.MinimumSize = new System.Drawing.Size(0, 57);
            this.lblGateUnits0.Name = "lblGateUnits0";
            this.lblGateUnits0.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblGateUnits0.Size = new System.Drawing.Size(128, 57);
            this.lblGateUnits0.TabIndex = 0;
            this.lblGateUnits0.TabStop = false;
            this.lblGateUnits0.Text = "lblGateUnits0";
            this.lblGateUnits0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSensorFilter0
            // 
            this.lblSensorFilter0._AutoAdjustFontSize = false;
            this.lblSensorFilter0._CreateSuspended = Misc.GUI.SuspendedCreationMode.All;
            this.lblSensorFilter0._LineSkip_em = 0.1F;
            this.lblSensorFilter0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSensorFilter0.AutoSize = true;
            this.lblSensorFilter0.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorFilter0.Location = new System.Drawing.Point(466, 0);
            this.lblSensorFilter0.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblSensorFilter0.MaximumSize = new System.Drawing.Size(400, 57);
            this.lblSensorFilter0.MinimumSize = new System.Drawing.Size(0, 57);
            this.lblSensorFilter0.Name = "lblSensorFilter0";
            this.lblSensorFilter0.Size = new System.Drawing.Size(146, 57);
            this.lblSensorFilter0.TabIndex = 0;
            this.lblSensorFilter0.TabStop = false;
            this.lblSensorFilter0.Text = "lblSensorFilter0";
            this.lblSensorFilter0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numSensorFilter0
            // 
            this.numSensorFilter0._AllowKeypad = true;
            this.numSensorFilter0._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.numSensorFilter0._DesignShowValidatedNumberEntry = false;
            this.numSensorFilter0._FastStep = 1;
            this.numSensorFilter0._NumberOfDecimals = 0;
            this.numSensorFilter0._NumberStyle = Misc.GUI.BasicNumberStyle.Integer;
            this.numSensorFilter0._SlowStep = 1;
            this.numSensorFilter0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numSensorFilter0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numSensorFilter0.Font = new System.Drawing.Font("Arial Unicode MS", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numSensorFilter0.Location = new System.Drawing.Point(622, 0);
            this.numSensorFilter0.Margin = new System.Windows.Forms.Padding(0);
            this.numSensorFilter0.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numSensorFilter0.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numSensorFilter0.Name = "numSensorFilter0";
            this.numSensorFilter0.Size = new System.Drawing.Size(121, 57);
            this.numSensorFilter0.TabIndex = 4;
            this.numSensorFilter0.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // lblSensorFilterUnits0
            // 
            this.lblSensorFilterUnits0._AutoAdjustFontSize = false;
            this.lblSensorFilterUnits0._CreateSuspended = Misc.GUI.SuspendedCreationMode.All;
            this.lblSensorFilterUnits0._LineSkip_em = 0.1F;
            this.lblSensorFilterUnits0.AutoSize = true;
            this.lblSensorFilterUnits0.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorFilterUnits0.Location = new System.Drawing.Point(743, 0);
            this.lblSensorFilterUnits0.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblSensorFilterUnits0.MaximumSize = new System.Drawing.Size(350, 57);
            this.lblSensorFilterUnits0.MinimumSize = new System.Drawing.Size(0, 57);
            this.lblSensorFilterUnits0.Name = "lblSensorFilterUnits0";
            this.lblSensorFilterUnits0.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblSensorFilterUnits0.Size = new System.Drawing.Size(194, 57);
            this.lblSensorFilterUnits0.TabIndex = 0;
            this.lblSensorFilterUnits0.TabStop = false;
            this.lblSensorFilterUnits0.Text = "lblSensorFilterUnits0";
            this.lblSensorFilterUnits0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupConfig
            // 
            this.groupConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupConfig.BackGroundColor = PopupDialogLib.PTransGroupBox.BackColors.Normal;
            this.groupConfig.Controls.Add(this.tlConfig);
            this.groupConfig.Location = new System.Drawing.Point(3, 20);
            this.groupConfig.Margin = new System.Windows.Forms.Padding(3, 20, 0, 3);
            this.groupConfig.Name = "groupConfig";
            this.groupConfig.Size = new System.Drawing.Size(634, 134);
            this.groupConfig.TabIndex = 3;
            // 
            // tlConfig
            // 
            this.tlConfig._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlConfig._BorderColor = System.Drawing.Color.Empty;
            this.tlConfig.AutoSize = true;
            this.tlConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlConfig.ColumnCount = 3;
            this.tlConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlConfig.Controls.Add(this.lblJamTimeout, 0, 1);
            this.tlConfig.Controls.Add(this.numJamTimeout, 1, 1);
            this.tlConfig.Controls.Add(this.lblJamTimeoutUnits, 3, 1);
            this.tlConfig.Location = new System.Drawing.Point(37, 37);
            this.tlConfig.Margin = new System.Windows.Forms.Padding(37, 37, 40, 40);
            this.tlConfig.Name = "tlConfig";
            this.tlConfig.RowCount = 2;
            this.tlConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlConfig.Size = new System.Drawing.Size(463, 57);
            this.tlConfig.TabIndex = 23;
            // 
            // lblJamTimeout
            // 
            this.lblJamTimeout._AutoAdjustFontSize = false;
            this.lblJamTimeout._CreateSuspended = Misc.GUI.SuspendedCreationMode.All;
            this.lblJamTimeout._LineSkip_em = 0.1F;
            this.lblJamTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblJamTimeout.AutoSize = true;
            this.lblJamTimeout.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJamTimeout.Location = new System.Drawing.Point(0, 0);
            this.lblJamTimeout.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblJamTimeout.MinimumSize = new System.Drawing.Size(0, 57);
            this.lblJamTimeout.Name = "lblJamTimeout";
            this.lblJamTimeout.Size = new System.Drawing.Size(136, 57);
            this.lblJamTimeout.TabIndex = 0;
            this.lblJamTimeout.TabStop = false;
            this.lblJamTimeout.Text = "lblJamTimeout";
            this.lblJamTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numJamTimeout
            // 
            this.numJamTimeout._AllowKeypad = true;
            this.numJamTimeout._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.numJamTimeout._DesignShowValidatedNumberEntry = false;
            this.numJamTimeout._FastStep = 1;
            this.numJamTimeout._NumberOfDecimals = 0;
            this.numJamTimeout._NumberStyle = Misc.GUI.BasicNumberStyle.Integer;
            this.numJamTimeout._SlowStep = 1;
            this.numJamTimeout.AutoSize = true;
            this.numJamTimeout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numJamTimeout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numJamTimeout.Font = new System.Drawing.Font("Arial Unicode MS", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numJamTimeout.Location = new System.Drawing.Point(146, 0);
            this.numJamTimeout.Margin = new System.Windows.Forms.Padding(0);
            this.numJamTimeout.MaxValue = new decimal(new int[] {
            32000,
            0,
            0,
            0});
            this.numJamTimeout.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numJamTimeout.Name = "numJamTimeout";
            this.numJamTimeout.Size = new System.Drawing.Size(121, 57);
            this.numJamTimeout.TabIndex = 4;
            this.numJamTimeout.Value = new decimal(new int[] {
            32000,
            0,
            0,
            0});
            // 
            // lblJamTimeoutUnits
            // 
            this.lblJamTimeoutUnits._AutoAdjustFontSize = false;
            this.lblJamTimeoutUnits._CreateSuspended = Misc.GUI.SuspendedCreationMode.All;
            this.lblJamTimeoutUnits._LineSkip_em = 0.1F;
            this.lblJamTimeoutUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblJamTimeoutUnits.AutoSize = true;
            this.lblJamTimeoutUnits.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJamTimeoutUnits.Location = new System.Drawing.Point(267, 0);
            this.lblJamTimeoutUnits.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblJamTimeoutUnits.MinimumSize = new System.Drawing.Size(0, 57);
            this.lblJamTimeoutUnits.Name = "lblJamTimeoutUnits";
            this.lblJamTimeoutUnits.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblJamTimeoutUnits.Size = new System.Drawing.Size(186, 57);
            this.lblJamTimeoutUnits.TabIndex = 0;
            this.lblJamTimeoutUnits.TabStop = false;
            this.lblJamTimeoutUnits.Text = "lblJamTimeoutUnits";
            this.lblJamTimeoutUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numRejectConfirmDelay
            // 
            this.numRejectConfirmDelay._AllowKeypad = true;
            this.numRejectConfirmDelay._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Stop;
            this.numRejectConfirmDelay._DesignShowValidatedNumberEntry = false;
            this.numRejectConfirmDelay._FastStep = 1;
            this.numRejectConfirmDelay._NumberOfDecimals = 0;
            this.numRejectConfirmDelay._NumberStyle = Misc.GUI.BasicNumberStyle.Integer;
            this.numRejectConfirmDelay._SlowStep = 1;
            this.numRejectConfirmDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numRejectConfirmDelay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.numRejectConfirmDelay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.numRejectConfirmDelay.Font = new System.Drawing.Font("Arial Unicode MS", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numRejectConfirmDelay.Location = new System.Drawing.Point(885, 0);
            this.numRejectConfirmDelay.Margin = new System.Windows.Forms.Padding(0);
            this.numRejectConfirmDelay.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numRejectConfirmDelay.MinimumSize = new System.Drawing.Size(165, 57);
            this.numRejectConfirmDelay.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numRejectConfirmDelay.Name = "numRejectConfirmDelay";
            this.numRejectConfirmDelay.Size = new System.Drawing.Size(221, 57);
            this.numRejectConfirmDelay.TabIndex = 4;
            this.numRejectConfirmDelay.Value = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numRejectConfirmDelay.ValueChanged += new System.EventHandler(this.Event_numRejectConfirmDelay_ValueChanged);
            // 
            // lblRejectConfirmDelay
            // 
            this.lblRejectConfirmDelay._AutoAdjustFontSize = false;
            this.lblRejectConfirmDelay._CreateSuspended = Misc.GUI.SuspendedCreationMode.All;
            this.lblRejectConfirmDelay._LineSkip_em = 0.1F;
            this.lblRejectConfirmDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRejectConfirmDelay.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRejectConfirmDelay.Location = new System.Drawing.Point(657, 0);
            this.lblRejectConfirmDelay.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblRejectConfirmDelay.MinimumSize = new System.Drawing.Size(0, 57);
            this.lblRejectConfirmDelay.Name = "lblRejectConfirmDelay";
            this.lblRejectConfirmDelay.Size = new System.Drawing.Size(218, 57);
            this.lblRejectConfirmDelay.TabIndex = 0;
            this.lblRejectConfirmDelay.TabStop = false;
            this.lblRejectConfirmDelay.Text = "lblRejectConfirmDelay";
            this.lblRejectConfirmDelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnStartCalibration
            // 
            this.btnStartCalibration._Behavior = PopupDialogLib.ButtonBehavior.FlatToggle;
            this.btnStartCalibration._CreateSuspended = Misc.GUI.SuspendedCreationMode.All;
            this.btnStartCalibration._UnpressedText = "btnStartCalibration";
            this.btnStartCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartCalibration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnStartCalibration.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartCalibration.Location = new System.Drawing.Point(885, 20);
            this.btnStartCalibration.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.btnStartCalibration.MinimumSize = new System.Drawing.Size(165, 47);
            this.btnStartCalibration.Name = "btnStartCalibration";
            this.btnStartCalibration.Padding = new System.Windows.Forms.Padding(14);
            this.btnStartCalibration.Size = new System.Drawing.Size(221, 47);
            this.btnStartCalibration.TabIndex = 5;
            this.btnStartCalibration.Click += new System.EventHandler(this.Event_btnStartCalibration_Click);
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(187));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK)));
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(909, 66);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 22;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // tlMain
            // 
            this.tlMain._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlMain._BorderColor = System.Drawing.Color.Empty;
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 1;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.Controls.Add(this.lblStatus, 0, 1);
            this.tlMain.Controls.Add(this.tlEditDelay, 0, 0);
            this.tlMain.Controls.Add(this.tlBottomGroup, 0, 5);
            this.tlMain.Controls.Add(this.tlTopGroup, 0, 2);
            this.tlMain.Controls.Add(this.groupSetup, 0, 4);
            this.tlMain.Location = new System.Drawing.Point(21, 76);
            this.tlMain.Margin = new System.Windows.Forms.Padding(21, 36, 24, 15);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 6;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlMain.Size = new System.Drawing.Size(1112, 568);
            this.tlMain.TabIndex = 23;
            // 
            // lblStatus
            // 
            this.lblStatus._AutoAdjustFontSize = false;
            this.lblStatus._LineSkip_em = 0.1F;
            this.lblStatus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Arial Unicode MS", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblStatus.Location = new System.Drawing.Point(484, 64);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(143, 25);
            this.lblStatus.TabIndex = 25;
            this.lblStatus.TabStop = false;
            this.lblStatus.Text = "lblStatus";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblStatus.Visible = false;
            // 
            // tlEditDelay
            // 
            this.tlEditDelay._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlEditDelay._BorderColor = System.Drawing.Color.Empty;
            this.tlEditDelay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlEditDelay.ColumnCount = 3;
            this.tlEditDelay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlEditDelay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlEditDelay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlEditDelay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlEditDelay.Controls.Add(this.numRejectConfirmDelay, 2, 0);
            this.tlEditDelay.Controls.Add(this.lblRejectConfirmDelay, 1, 0);
            this.tlEditDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlEditDelay.Location = new System.Drawing.Point(3, 3);
            this.tlEditDelay.Name = "tlEditDelay";
            this.tlEditDelay.RowCount = 1;
            this.tlEditDelay.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlEditDelay.Size = new System.Drawing.Size(1106, 58);
            this.tlEditDelay.TabIndex = 25;
            // 
            // tlBottomGroup
            // 
            this.tlBottomGroup._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlBottomGroup._BorderColor = System.Drawing.Color.Empty;
            this.tlBottomGroup.AutoSize = true;
            this.tlBottomGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlBottomGroup.ColumnCount = 3;
            this.tlBottomGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlBottomGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBottomGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlBottomGroup.Controls.Add(this.ucControlButtons, 2, 0);
            this.tlBottomGroup.Controls.Add(this.groupConfig, 0, 0);
            this.tlBottomGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlBottomGroup.Location = new System.Drawing.Point(3, 408);
            this.tlBottomGroup.Name = "tlBottomGroup";
            this.tlBottomGroup.RowCount = 1;
            this.tlBottomGroup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlBottomGroup.Size = new System.Drawing.Size(1106, 157);
            this.tlBottomGroup.TabIndex = 25;
            // 
            // tlTopGroup
            // 
            this.tlTopGroup._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.tlTopGroup._BorderColor = System.Drawing.Color.Empty;
            this.tlTopGroup.AutoSize = true;
            this.tlTopGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlTopGroup.ColumnCount = 3;
            this.tlTopGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTopGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlTopGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTopGroup.Controls.Add(this.btnStartCalibration, 2, 0);
            this.tlTopGroup.Controls.Add(this.groupRadioButtons, 0, 0);
            this.tlTopGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlTopGroup.Location = new System.Drawing.Point(3, 92);
            this.tlTopGroup.Name = "tlTopGroup";
            this.tlTopGroup.RowCount = 1;
            this.tlTopGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlTopGroup.Size = new System.Drawing.Size(1106, 153);
            this.tlTopGroup.TabIndex = 26;
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = true;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(722, 41);
            this.lblTitle.TabIndex = 24;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmRejectConfirmAdvanced
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1206, 691);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.tlMain);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmRejectConfirmAdvanced";
            this.Text = "`frmRejectConfirmAdvanced";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRejectConfirmAdvanced_FormClosing);
            this.groupRadioButtons.ResumeLayout(false);
            this.groupRadioButtons.PerformLayout();
            this.tlCheckboxGroup.ResumeLayout(false);
            this.tlCheckboxGroup.PerformLayout();
            this.groupSetup.ResumeLayout(false);
            this.groupSetup.PerformLayout();
            this.tlSetup.ResumeLayout(false);
            this.tlSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblGateSize0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGateSize0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGateUnits0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensorFilter0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSensorFilter0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensorFilterUnits0)).EndInit();
            this.groupConfig.ResumeLayout(false);
            this.groupConfig.PerformLayout();
            this.tlConfig.ResumeLayout(false);
            this.tlConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblJamTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numJamTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblJamTimeoutUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRejectConfirmDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRejectConfirmDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartCalibration)).EndInit();
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).EndInit();
            this.tlEditDelay.ResumeLayout(false);
            this.tlBottomGroup.ResumeLayout(false);
            this.tlBottomGroup.PerformLayout();
            this.tlTopGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		/// <summary>
		/// The controls ending in 0 form the template row. They become index 0 of the control
		/// arrays, and the cloned rows take indices 1..3.
		/// </summary>
		private PopupDialogLib.PTransGroupBox groupRadioButtons;
		private PopupDialogLib.PTransGroupBox groupSetup;
		private PopupDialogLib.PTransGroupBox groupConfig;
		private PopupDialogLib.PTransRadioButtonV2 rbRejector0;
		/// <summary>
		/// One delay field shared by all rejectors. It shows and edits whichever rejector's radio
		/// is checked.
		/// </summary>
		private PopupDialogLib.PNumericUpDownV2 numRejectConfirmDelay;
		private PopupDialogLib.PNumericUpDownV2 numGateSize0;
		private PopupDialogLib.PNumericUpDownV2 numSensorFilter0;
		/// <summary>
		/// Designer range 0..32000. This dialog enables it only when an enabled rejector is
		/// time-based.
		/// </summary>
		private PopupDialogLib.PNumericUpDownV2 numJamTimeout;
		private PopupDialogLib.PTransLabelV2 lblRejectConfirmDelay;
		private PopupDialogLib.PTransLabelV2 lblGateSize0;
		private PopupDialogLib.PTransLabelV2 lblSensorFilter0;
		private PopupDialogLib.PTransLabelV2 lblGateUnits0;
		private PopupDialogLib.PTransLabelV2 lblSensorFilterUnits0;
		private PopupDialogLib.PTransLabelV2 lblJamTimeout;
		private PopupDialogLib.PTransLabelV2 lblJamTimeoutUnits;
		/// <summary>
		/// A toggle button. Its pressed state after a click decides between starting and stopping
		/// the calibration.
		/// </summary>
		private PopupDialogLib.PTransTextButtonV2 btnStartCalibration;
		private PopupDialogLib.PTransCheckBoxV2 chkEnable0;
		/// <summary>
		/// Only OK and Cancel are shown. The PDX sequence turns OK off and back on.
		/// </summary>
		private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
		private PopupDialogLib.PTransTableLayoutPanel tlCheckboxGroup;
		private PopupDialogLib.PTransTableLayoutPanel tlSetup;
		private PopupDialogLib.PTransTableLayoutPanel tlConfig;
		private PopupDialogLib.PTransTableLayoutPanel tlMain;
		private PopupDialogLib.PTransLabelV2 lblTitle;
		/// <summary>
		/// Shown only when no rejector is configured.
		/// </summary>
		private PopupDialogLib.PTransLabelV2 lblStatus;
		private PopupDialogLib.PTransCheckBoxV2 chkTimeBased0;
		private PopupDialogLib.PTransCheckBoxV2 chkInverted0;
		private PopupDialogLib.PTransTableLayoutPanel tlTopGroup;
		private PopupDialogLib.PTransTableLayoutPanel tlEditDelay;
		private PopupDialogLib.PTransTableLayoutPanel tlBottomGroup;
		#endregion
	}
}
