/*
 * Shows a popup of missed-part, missed-result, part-tracking and sensor-acquire-error counts, and
 * lets the user ask to clear them. The constructor takes one snapshot of alarm trigger info from
 * AlarmCommands and part-tracker counts from StatisticsCommands. Local alarm counts replace the
 * lane's counts wherever they are positive. SetText then fills the text dictionary, and ReSetText
 * writes every label and sets anyNonZeroValues. Pressing OK while the clear question is shown runs
 * VerifyClearAlarmPermission; on success the static StatisticsCleared is set and the dialog closes
 * with OK, and any other press closes it with Cancel.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Misc.GUI;
using Misc.Intellispec;
using PopupDialogLib;
using Selmerix.Localization;
using PermissionsLib;
using RemoteClassLib;



namespace Lane_GUI
{
	public class frmSensorMissedStatistics : PShadowForm
	{
	// ********************************************************
	// Member Variables
	// ********************************************************
	#region Member Variables

		static public bool StatisticsCleared = false;


		// Alarm Values
		readonly AlarmTriggerInfo2[] m_infoMissedResults;
		/// <summary>
		/// One entry per sensor, indexed like m_sensorNames; m_infoMissedResults above holds one
		/// entry per rejector.
		/// </summary>
		readonly AlarmTriggerInfo2[] m_infoMissedParts;
		/// <summary>
		/// Single totals for part-tracker lost communication and closed connection, each shown on
		/// its own label.
		/// </summary>
		readonly AlarmTriggerInfo2 m_infoPTLostComm;
		readonly AlarmTriggerInfo2 m_infoPTClosedConn;
		/// <summary>
		/// One entry per sensor; its label is shown only when at least one entry has triggered.
		/// </summary>
		readonly AlarmTriggerInfo2[] m_infosSensorAquireError;

		// PartTracker Report Values
		readonly string[] m_sensorNames;
		/// <summary>
		/// Per-sensor missed-part counts, seeded from the part tracker's report and overwritten by
		/// the local alarm count wherever that count is positive.
		/// </summary>
		readonly int[] m_ptReportedMissedParts;
		/// <summary>
		/// Holds the array exactly as the part tracker returns it, so its length may differ from
		/// the rejector count.
		/// </summary>
		readonly int[] m_ptReportedMissedResults;

		// Clearing
		readonly DateTime m_dtLastCleared;

		// true if any is non-zero
		bool anyNonZeroValues;

		/// <summary>
		/// Maps lookup keys to localized default strings; SetText fills it and GetText reads it.
		/// </summary>
		readonly StrDict m_text = new StrDict();

	#endregion

	// ********************************************************
	// Construction, Finalization, and Graphics Cleanup
	// ********************************************************

	#region Construction, Finalization, and Graphics Cleanup

		public frmSensorMissedStatistics(DateTime dtLastCleared)
		{
			// A zero-tick value, such as default(DateTime), leaves the last-cleared label blank.
			m_dtLastCleared = dtLastCleared;

			// Taken once, so the dialog does not refresh while it is open.
			AlarmCommands.LaneAlarmInfo laneAlarm = AlarmCommands.Instance().GetAlarms();

			m_infoPTLostComm = AlarmTriggerInfo2.ConvertFrom(laneAlarm.GetAlarmTriggerInfo(LaneAlarmType.LostPartTracking));
			m_infoPTClosedConn = AlarmTriggerInfo2.ConvertFrom(laneAlarm.GetAlarmTriggerInfo(LaneAlarmType.PartTrackingClosedConnection));

			LaneConfigurationLib.LaneConfiguration config = LaneConfigurationLib.LaneConfiguration.Instance();
			int numSensors = config.NumberOfSensors;
			int numRejectors = config.NumberOfRejecters;

			// Array sizes come from the lane configuration; the loops below fill every slot.
			m_infosSensorAquireError = new AlarmTriggerInfo2[numSensors];
			m_infoMissedParts = new AlarmTriggerInfo2[numSensors];
			m_infoMissedResults = new AlarmTriggerInfo2[numRejectors];
			m_sensorNames = new string[numSensors];


			for(int i = 0; i < numSensors; i++)
			{
				m_infosSensorAquireError[i] = AlarmTriggerInfo2.ConvertFrom(laneAlarm.GetAlarmTriggerInfo(SensorAlarmType.AcquireError, i));
				m_sensorNames[i] = config.SensorConfiguration[i].Name;
				m_infoMissedParts[i] = AlarmTriggerInfo2.ConvertFrom(laneAlarm.GetAlarmTriggerInfo(SensorAlarmType.MissedPart, i));
			}
			for(int i = 0; i < numRejectors; i++)
			{
				m_infoMissedResults[i] = AlarmTriggerInfo2.ConvertFrom(laneAlarm.GetAlarmTriggerInfo(RejectorAlarmType.MissedResult, i));
			}

			// Must run before SetText, because ReSetText writes to the designer-created labels.
			InitializeComponent();


			StatisticsCommands.PartTrackerStatistics ptStat;
			StatisticsCommands.Instance().GetMissedPartsMissedResults(out ptStat);


			m_ptReportedMissedParts = new int[numSensors];
			// The returned array must hold at least numSensors entries, otherwise the copy throws;
			// any extra entries are dropped.
			int[] temp = ptStat.GetMissedPartCounts();
			for(int i = 0; i < numSensors; i++)
			{
				m_ptReportedMissedParts[i] = temp[i];
			}

			m_ptReportedMissedResults = ptStat.GetMissedResultCounts();

			// In the case that we've reset our statistics, the lane's reported storage will be zero
			// In that case, we want to use our internal stats as appropriate.
			for(int i = 0; i < m_ptReportedMissedParts.Length; i++)
				if(m_infoMissedParts[i]._TimesTriggered > 0)
					m_ptReportedMissedParts[i] = m_infoMissedParts[i]._TimesTriggered;

			// The bounds check guards against a part-tracker array shorter than the rejector
			// count. Example: the lane reports 0 after a reset and the local alarm shows 3, so 3
			// is displayed; a local count of 0 keeps the lane's value.
			for(int i = 0; i < m_infoMissedResults.Length; i++)
				if(i < m_ptReportedMissedResults.Length && m_infoMissedResults[i]._TimesTriggered > 0)
					m_ptReportedMissedResults[i] = m_infoMissedResults[i]._TimesTriggered;

			// Also computes anyNonZeroValues, which the permission check below depends on.
			SetText();

			new Misc.GUI.MoveHandle(lblTitle, Color.Red);

			// Reset on every construction, so the flag reflects only the most recent dialog.
			StatisticsCleared = false;

			// If they don't have permission to clear stats, don't show the clear stats option.
			if(!Permissions.Instance().HasPermission(CurrentUser._User, Permission.ClearStatistics)
				|| !anyNonZeroValues)
			{
				// With the clear question hidden, only OK is shown; the click handler then closes
				// with Cancel, because lblClearAll reports not visible while its parent panel is
				// hidden.
				panelSeparator.Visible = false;
				panelAskClear.Visible = false;
				ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.OK;
			}
		}
	#endregion

	// ********************************************************
	// Override Methods
	// ********************************************************
	#region Override Methods

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Runs after base.OnLoad so the auto-sized table and title have their real sizes.
			DoLayout();
		}

		private void DoLayout()
		{
			// Width is the table width plus 50, widened to fit the title and then floored at
			// MinimumSize. Example: a table 266 wide and a title 300 wide give 350.
			int prefWidth = tlMain.Width + 50;

			Size titleSize = lblTitle.GetPreferredSize();
			if(prefWidth < titleSize.Width + 50)
				prefWidth = titleSize.Width + 50;

			// Height leaves room below the table for the button strip plus a 40-pixel margin.
			int prefHeight = tlMain.Bottom + ucControlButtons.Height + 40;

			if(prefWidth < MinimumSize.Width)
				prefWidth = MinimumSize.Width;
			if(prefHeight < MinimumSize.Height)
				prefHeight = MinimumSize.Height;

			panelSeparator.Width = tlMain.Width;

			Misc.GUI.LayoutHelper.PlaceOnScreen(this, prefWidth, prefHeight);

			lblTitle.PerformLayoutAsTitleLabel();
		}
	#endregion 

	// ********************************************************
	// Private Methods
	// ********************************************************
	#region Private Methods


		private void SetText()
		{
			// Clearing first lets SetText run again without duplicate keys.
			m_text.Clear();

			m_text.Add("@Missed Parts / Results", Str.Missed_Parts_Results.Dflt);
			m_text.Add("@Missed Results", Str.Missed_Results.Dflt);
			m_text.Add("@Lost Part Tracking", Str.Lost_Part_Tracking.Dflt);
			m_text.Add("@Part Tracking Closed", Str.Part_Tracking_Closed.Dflt);
			m_text.Add("@Sensor Acquire Errors", Str.Sensor_Acquire_Errors.Dflt);
			// Two keys draw on other string categories (DateTime, Faults); the rest use Dflt.
			m_text.Add("@Last Cleared:", Str.Last_Cleared_.DateTime);
			m_text.Add("@Clear Missed Parts and Missed Results?", Str.Clear_Missed_Parts_and_Missed_Results_.Dflt);
			m_text.Add("@Clear All?", Str.Clear_All_.Faults);


			ReSetText();
		}


		/// <summary>
		/// For the given array and index, determine if there are non-zero values after the given index
		/// </summary>
		private bool HasMoreAfter(int[] array, int ndxStartSearchAfter)
		{
			// Searching starts after the given index, so the last index returns false. Callers use
			// this to skip the newline after the final entry and avoid a trailing blank line.
			for(int i = ndxStartSearchAfter + 1; i < array.Length; i++)
				if(array[i] > 0)
					return true;
			return false;
		}

		/// <summary>
		/// For the given array and index, determine if there are non-zero values after the given index
		/// </summary>
		private bool HasMoreAfter(AlarmTriggerInfo2[] array, int ndxStartSearchAfter)
		{
			// Same search as the int overload, but reads each entry's _TimesTriggered.
			for(int i = ndxStartSearchAfter + 1; i < array.Length; i++)
				if(array[i]._TimesTriggered > 0)
					return true;
			return false;
		}

		/// <summary>
		/// True as soon as any sensor's acquire-error alarm has triggered at least once.
		/// </summary>
		private bool HasSensorAcquireErrors()
		{
			for(int i = 0; i < m_infosSensorAquireError.Length; i++)
				if(m_infosSensorAquireError[i]._TimesTriggered > 0)
					return true;

			return false;
		}



		private void ReSetText()
		{
			// The window caption and the title label share one string.
			lblTitle.Text = this.Text = GetText("@Missed Parts / Results");

			{ // Missed result
				// Builds a heading, then one "Rejector n: count" line per nonzero slot, numbered
				// from 1. Example: counts {0,4,0,2} give "Rejector 2: 4", a newline, then
				// "Rejector 4: 2".
				RecursiveMsgList list = new RecursiveMsgList();
				list.Add(Msg.F(Str.Missed_Result.Alarm));
				list.Add(SpacingMsg.NewLine);

				int numMisses = 0;
				for(int i = 0; i < m_ptReportedMissedResults.Length; i++)
				{
					if(m_ptReportedMissedResults[i] > 0)
					{
						numMisses++;

						list.Add(Msg.F(Str.Rejector_R0.Dflt, i + 1));
						list.Add(SeparatorMsg.Colon);
						list.Add(SpacingMsg.Spaces(1));
						list.Add(Msg.F(Str.R0.Dflt, m_ptReportedMissedResults[i]));
						if(HasMoreAfter(m_ptReportedMissedResults, i))
							list.Add(SpacingMsg.NewLine);
					}
				}
				// With no nonzero slots, a "no missed results" line follows the heading instead.
				if(numMisses == 0)
					list.Add(Msg.F(Str.No_Missed_Results.Dflt));
				else
					anyNonZeroValues = true;

				lblMissedResults.Text = list.MakeHumanReadableString(Msg.Mode.USE_NEWLINES);
			}

			{ // Missed part
				RecursiveMsgList list = new RecursiveMsgList();
				list.Add(Msg.F(Str.Missed_Part.Alarm));
				list.Add(SpacingMsg.NewLine);

				int numMisses = 0;
				for(int i = 0; i < m_ptReportedMissedParts.Length; i++)
				{
					if(m_ptReportedMissedParts[i] > 0)
					{
						numMisses++;

						// Sensors are listed by their configured names, not by index.
						list.Add(Msg.F(Str.Sensor_R0.Generic, (Name)(m_sensorNames[i])));
						list.Add(SeparatorMsg.Colon);
						list.Add(SpacingMsg.Spaces(1));
						list.Add(Msg.F(Str.R0.Dflt, m_ptReportedMissedParts[i]));
						if(HasMoreAfter(m_ptReportedMissedParts, i))
							list.Add(SpacingMsg.NewLine);
					}
				}
				if(numMisses == 0)
					list.Add(Msg.F(Str.No_Missed_Parts.Dflt));
				else
					anyNonZeroValues = true;

				lblMissedParts.Text = list.MakeHumanReadableString(Msg.Mode.USE_NEWLINES);
			}


			{ // Last Cleared
				if(m_dtLastCleared.Ticks > 0)
					lblLastCleared.Text = GetText("@Last Cleared:") + " " + Misc.Text.TimeAndDate.Format(m_dtLastCleared, "yyyy-MM-dd HH:mm:ss");
				else
					lblLastCleared.Text = "";
			}



			{ // Lost Part Tracking
				RecursiveMsgList list = new RecursiveMsgList();
				list.Add(Msg.F(Str.Lost_Part_Tracking.Dflt));
				list.Add(SeparatorMsg.Colon);
				list.Add(SpacingMsg.Spaces(1));
				int numTimesTriggered = m_infoPTLostComm._TimesTriggered;
				// Zero counts are still displayed here, but only a positive count enables the
				// clear option.
				if(numTimesTriggered > 0) anyNonZeroValues = true;
				list.Add(Msg.F(Str.R0.Dflt, numTimesTriggered));
				lblLostPartTracking.Text = list.MakeHumanReadableString(Msg.Mode.USE_NEWLINES);
			}

			{ // Part Tracker Closed
				RecursiveMsgList list = new RecursiveMsgList();
				list.Add(Msg.F(Str.Part_Tracking_Closed.Dflt));
				list.Add(SeparatorMsg.Colon);
				list.Add(SpacingMsg.Spaces(1));
				int numTimesTriggered = m_infoPTClosedConn._TimesTriggered;
				if(numTimesTriggered > 0) anyNonZeroValues = true;
				list.Add(Msg.F(Str.R0.Dflt, numTimesTriggered));
				lblTrackerCommClosed.Text = list.MakeHumanReadableString(Msg.Mode.USE_NEWLINES);
			}


			// The whole label is hidden when no sensor has acquire errors, so its table row
			// shrinks away.
			if(HasSensorAcquireErrors())
			{
				anyNonZeroValues = true;
				RecursiveMsgList list = new RecursiveMsgList();
				list.Add(Msg.F(Str.Sensor_Acquire_Errors.Dflt));
				list.Add(SpacingMsg.NewLine);

				for(int i = 0; i < m_infosSensorAquireError.Length; i++)
				{
					if(m_infosSensorAquireError[i]._TimesTriggered > 0)
					{
						list.Add(Msg.F(Str.R0.Dflt, (Name)m_sensorNames[i]));
						list.Add(SeparatorMsg.Colon);
						list.Add(SpacingMsg.Spaces(1));
						int numTimesTriggered = m_infosSensorAquireError[i]._TimesTriggered;
						list.Add(Msg.F(Str.R0.Dflt, numTimesTriggered));
						if(HasMoreAfter(m_infosSensorAquireError, i))
							list.Add(SpacingMsg.NewLine);

					}
				}
				lblSensorAcquire.Text = list.MakeHumanReadableString(Msg.Mode.USE_NEWLINES);
				lblSensorAcquire.Visible = true;
			}
			else
			{
				lblSensorAcquire.Text = "";
				lblSensorAcquire.Visible = false;
			}

			lblClearAll.Text = GetText("@Clear All?");
		}


		/// <summary>
		/// Forwards to m_text with any format arguments.
		/// </summary>
		private String GetText(String sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}


		/// <summary>
		/// Requires ClearMissedPartMissedResultStatistics, a different permission from the
		/// ClearStatistics check that decides whether the clear question is shown.
		/// </summary>
		private bool VerifyClearAlarmPermission()
		{
			User user = CurrentUser._User;
			Permissions permissions = Permissions.Instance();

			// If they have permission, we're done. 
			if(Permissions.Instance().HasPermission(user, Permission.ClearMissedPartMissedResultStatistics))
				return true;

			// Otherwise, not logged in
			if(user == User.NoUser)
			{
				// Not logged in: ask whether to log in now, and return false whatever the answer.
				RecursiveMsgList list = new RecursiveMsgList();
				list.Add(Msg.S(Str.You_must_login_before_using_this_function_.Dflt));
				list.Add(SpacingMsg.NewLine);
				list.Add(Msg.F(Str.Login_now_.Dflt));

				DialogResult result = PMessageBoxV2.Show(list,
					Selmerix.Localization.Msg.F(Str.Permission_Required.Dflt),
					System.Windows.Forms.MessageBoxButtons.YesNo,
					System.Windows.Forms.MessageBoxIcon.Warning);

				if(result == System.Windows.Forms.DialogResult.OK || result == System.Windows.Forms.DialogResult.Yes)
				{
					bool createdNew = false;
					// Signals a named auto-reset event keyed by lane ID, then closes the local
					// handle. The user has to press OK again after logging in.
					EventWaitHandle ev = new EventWaitHandle(false, EventResetMode.AutoReset, "LaneLoginRequestEvent" + Misc.Intellispec.GlobalSettings.LaneID, out createdNew);
					ev.Set();
					ev.Close();
				}
				return false;
			}

			// Logged in but lacking permission: show the user's name and an error, then return
			// false.
			RecursiveMsgList msg = new RecursiveMsgList();

			msg.Add(Msg.L(user.Name));
			msg.Add(SpacingMsg.NewLine);
			msg.Add(SpacingMsg.NewLine);
			msg.Add(Msg.S(Str.You_don_t_have_permission_to_do_this_.Dflt));

			PMessageBoxV2.Show(msg, 
				Selmerix.Localization.Msg.F(Str.Permission_Required.Dflt),
				System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);


			return false;
		}


		private void ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
		{
			// Only attempt to clear if we're displaying those options, and we have permission to use them.
			if((lblClearAll.Visible && e.ButtonClicked == PopupDialogLib.ControlButton.OK))
			{

				// On failure the dialog stays open, so the user can retry or cancel.
				if(VerifyClearAlarmPermission())
				{
					StatisticsCleared = true;
					this.DialogResult = DialogResult.OK;
				}
			}
			else
				this.DialogResult = DialogResult.Cancel;

		}
	#endregion


		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The base class disposes the child controls; this only releases the designer
			// container.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSensorMissedStatistics));
            this.lblMissedResults = new PopupDialogLib.PTransLabelV2();
            this.lblClearAll = new PopupDialogLib.PTransLabelV2();
            this.lblLastCleared = new PopupDialogLib.PTransLabelV2();
            this.lblLostPartTracking = new PopupDialogLib.PTransLabelV2();
            this.lblTrackerCommClosed = new PopupDialogLib.PTransLabelV2();
            this.lblSensorAcquire = new PopupDialogLib.PTransLabelV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.panelSeparator = new PopupDialogLib.PTransPanel();
            this.pSeparator1 = new PopupDialogLib.PSeparator();
            this.panelAskClear = new PopupDialogLib.PTransPanel();
            this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
            this.pTransPanel1 = new PopupDialogLib.PTransPanel();
            this.pSeparator2 = new PopupDialogLib.PSeparator();
            this.lblMissedParts = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblMissedResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClearAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastCleared)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLostPartTracking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTrackerCommClosed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensorAcquire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.panelSeparator.SuspendLayout();
            this.panelAskClear.SuspendLayout();
            this.tlMain.SuspendLayout();
            this.pTransPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblMissedParts)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMissedResults
            // 
            this.lblMissedResults._AutoAdjustFontSize = false;
            this.lblMissedResults._LineSkip_em = 0.2F;
            this.lblMissedResults._UseEqualVerticalSpacing = true;
            this.lblMissedResults.AutoSize = true;
            this.lblMissedResults.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMissedResults.ForeColor = System.Drawing.Color.Black;
            this.lblMissedResults.Location = new System.Drawing.Point(3, 3);
            this.lblMissedResults.Name = "lblMissedResults";
            this.lblMissedResults.Size = new System.Drawing.Size(181, 22);
            this.lblMissedResults.TabIndex = 4;
            this.lblMissedResults.TabStop = false;
            this.lblMissedResults.Text = "`lblMissedResults";
            this.lblMissedResults.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblClearAll
            // 
            this.lblClearAll._AutoAdjustFontSize = false;
            this.lblClearAll._LineSkip_em = 0.1F;
            this.lblClearAll.AutoSize = true;
            this.lblClearAll.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClearAll.ForeColor = System.Drawing.Color.Black;
            this.lblClearAll.Location = new System.Drawing.Point(49, 40);
            this.lblClearAll.Name = "lblClearAll";
            this.lblClearAll.Size = new System.Drawing.Size(105, 15);
            this.lblClearAll.TabIndex = 5;
            this.lblClearAll.TabStop = false;
            this.lblClearAll.Text = "lblClearAll";
            this.lblClearAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLastCleared
            // 
            this.lblLastCleared._AutoAdjustFontSize = false;
            this.lblLastCleared._LineSkip_em = 0.1F;
            this.lblLastCleared.AutoSize = true;
            this.lblLastCleared.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastCleared.ForeColor = System.Drawing.Color.Black;
            this.lblLastCleared.Location = new System.Drawing.Point(10, 12);
            this.lblLastCleared.Name = "lblLastCleared";
            this.lblLastCleared.Size = new System.Drawing.Size(120, 12);
            this.lblLastCleared.TabIndex = 7;
            this.lblLastCleared.TabStop = false;
            this.lblLastCleared.Text = "`lblLastCleared";
            this.lblLastCleared.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLostPartTracking
            // 
            this.lblLostPartTracking._AutoAdjustFontSize = false;
            this.lblLostPartTracking._LineSkip_em = 0.1F;
            this.lblLostPartTracking._UseEqualVerticalSpacing = true;
            this.lblLostPartTracking.AutoSize = true;
            this.lblLostPartTracking.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLostPartTracking.ForeColor = System.Drawing.Color.Black;
            this.lblLostPartTracking.Location = new System.Drawing.Point(3, 145);
            this.lblLostPartTracking.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.lblLostPartTracking.Name = "lblLostPartTracking";
            this.lblLostPartTracking.Size = new System.Drawing.Size(205, 22);
            this.lblLostPartTracking.TabIndex = 8;
            this.lblLostPartTracking.TabStop = false;
            this.lblLostPartTracking.Text = "`lblLostPartTracking";
            this.lblLostPartTracking.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblTrackerCommClosed
            // 
            this.lblTrackerCommClosed._AutoAdjustFontSize = false;
            this.lblTrackerCommClosed._LineSkip_em = 0.1F;
            this.lblTrackerCommClosed._UseEqualVerticalSpacing = true;
            this.lblTrackerCommClosed.AutoSize = true;
            this.lblTrackerCommClosed.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrackerCommClosed.ForeColor = System.Drawing.Color.Black;
            this.lblTrackerCommClosed.Location = new System.Drawing.Point(3, 177);
            this.lblTrackerCommClosed.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.lblTrackerCommClosed.Name = "lblTrackerCommClosed";
            this.lblTrackerCommClosed.Size = new System.Drawing.Size(246, 22);
            this.lblTrackerCommClosed.TabIndex = 9;
            this.lblTrackerCommClosed.TabStop = false;
            this.lblTrackerCommClosed.Text = "`lblTrackerCommClosed";
            this.lblTrackerCommClosed.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblSensorAcquire
            // 
            this.lblSensorAcquire._AutoAdjustFontSize = false;
            this.lblSensorAcquire._LineSkip_em = 0.1F;
            this.lblSensorAcquire._UseEqualVerticalSpacing = true;
            this.lblSensorAcquire.AutoSize = true;
            this.lblSensorAcquire.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorAcquire.ForeColor = System.Drawing.Color.Black;
            this.lblSensorAcquire.Location = new System.Drawing.Point(3, 80);
            this.lblSensorAcquire.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.lblSensorAcquire.Name = "lblSensorAcquire";
            this.lblSensorAcquire.Size = new System.Drawing.Size(174, 22);
            this.lblSensorAcquire.TabIndex = 10;
            this.lblSensorAcquire.TabStop = false;
            this.lblSensorAcquire.Text = "lblSensorAcquire";
            this.lblSensorAcquire.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 70;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(((PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel) 
            | PopupDialogLib.ControlButtons.Print)));
            this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.OK | PopupDialogLib.ControlButtons.Cancel)));
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(223, 471);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(164, 73);
            this.ucControlButtons.TabIndex = 11;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(17, 19);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(370, 42);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "`lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelSeparator
            // 
            this.panelSeparator._BackgroundMode = PopupDialogLib.BackgroundMode.ParentImage;
            this.panelSeparator.Controls.Add(this.pSeparator1);
            this.panelSeparator.Location = new System.Drawing.Point(3, 204);
            this.panelSeparator.Margin = new System.Windows.Forms.Padding(3, 5, 3, 15);
            this.panelSeparator.Name = "panelSeparator";
            this.panelSeparator.Size = new System.Drawing.Size(260, 23);
            this.panelSeparator.TabIndex = 14;
            // 
            // pSeparator1
            // 
            this.pSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pSeparator1.Location = new System.Drawing.Point(0, 10);
            this.pSeparator1.Margin = new System.Windows.Forms.Padding(0);
            this.pSeparator1.Name = "pSeparator1";
            this.pSeparator1.Size = new System.Drawing.Size(260, 2);
            this.pSeparator1.TabIndex = 13;
            // 
            // panelAskClear
            // 
            this.panelAskClear._BackgroundMode = PopupDialogLib.BackgroundMode.ParentImage;
            this.panelAskClear.AutoSize = true;
            this.panelAskClear.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelAskClear.Controls.Add(this.lblClearAll);
            this.panelAskClear.Controls.Add(this.lblLastCleared);
            this.panelAskClear.Location = new System.Drawing.Point(3, 245);
            this.panelAskClear.Name = "panelAskClear";
            this.panelAskClear.Size = new System.Drawing.Size(157, 58);
            this.panelAskClear.TabIndex = 14;
            // 
            // tlMain
            // 
            this.tlMain._BackgroundMode = PopupDialogLib.BackgroundMode.ParentImage;
            this.tlMain._BorderColor = System.Drawing.Color.Empty;
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 1;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.Controls.Add(this.pTransPanel1, 0, 3);
            this.tlMain.Controls.Add(this.lblMissedParts, 0, 1);
            this.tlMain.Controls.Add(this.panelAskClear, 0, 7);
            this.tlMain.Controls.Add(this.lblTrackerCommClosed, 0, 5);
            this.tlMain.Controls.Add(this.lblLostPartTracking, 0, 4);
            this.tlMain.Controls.Add(this.lblMissedResults, 0, 0);
            this.tlMain.Controls.Add(this.panelSeparator, 0, 6);
            this.tlMain.Controls.Add(this.lblSensorAcquire, 0, 2);
            this.tlMain.Location = new System.Drawing.Point(37, 77);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 8;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.Size = new System.Drawing.Size(266, 306);
            this.tlMain.TabIndex = 13;
            // 
            // pTransPanel1
            // 
            this.pTransPanel1._BackgroundMode = PopupDialogLib.BackgroundMode.ParentImage;
            this.pTransPanel1.Controls.Add(this.pSeparator2);
            this.pTransPanel1.Location = new System.Drawing.Point(3, 107);
            this.pTransPanel1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.pTransPanel1.Name = "pTransPanel1";
            this.pTransPanel1.Size = new System.Drawing.Size(260, 23);
            this.pTransPanel1.TabIndex = 15;
            // 
            // pSeparator2
            // 
            this.pSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pSeparator2.Location = new System.Drawing.Point(0, 10);
            this.pSeparator2.Margin = new System.Windows.Forms.Padding(0);
            this.pSeparator2.Name = "pSeparator2";
            this.pSeparator2.Size = new System.Drawing.Size(260, 2);
            this.pSeparator2.TabIndex = 13;
            // 
            // lblMissedParts
            // 
            this.lblMissedParts._AutoAdjustFontSize = false;
            this.lblMissedParts._LineSkip_em = 0.2F;
            this.lblMissedParts._UseEqualVerticalSpacing = true;
            this.lblMissedParts.AutoSize = true;
            this.lblMissedParts.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMissedParts.ForeColor = System.Drawing.Color.Black;
            this.lblMissedParts.Location = new System.Drawing.Point(3, 43);
            this.lblMissedParts.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.lblMissedParts.Name = "lblMissedParts";
            this.lblMissedParts.Size = new System.Drawing.Size(149, 22);
            this.lblMissedParts.TabIndex = 14;
            this.lblMissedParts.TabStop = false;
            this.lblMissedParts.Text = "lblMissedParts";
            this.lblMissedParts.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // frmSensorMissedStatistics
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(399, 556);
            this.Controls.Add(this.tlMain);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmSensorMissedStatistics";
            this.Text = "`frmSensorMissingStatistics";
            ((System.ComponentModel.ISupportInitialize)(this.lblMissedResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClearAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastCleared)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLostPartTracking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTrackerCommClosed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSensorAcquire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.panelSeparator.ResumeLayout(false);
            this.panelAskClear.ResumeLayout(false);
            this.panelAskClear.PerformLayout();
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            this.pTransPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblMissedParts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// InitializeComponent never assigns this, so the null check in Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private PopupDialogLib.PTransLabelV2 lblMissedResults;
		private PopupDialogLib.PTransLabelV2 lblClearAll;
		private PopupDialogLib.PTransLabelV2 lblLastCleared;
		private PopupDialogLib.PTransLabelV2 lblLostPartTracking;
		private PopupDialogLib.PTransLabelV2 lblTrackerCommClosed;
		private PopupDialogLib.PTransLabelV2 lblSensorAcquire;
		private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
		private PopupDialogLib.PTransLabelV2 lblTitle;
		private PopupDialogLib.PTransPanel panelAskClear;
		private PopupDialogLib.PSeparator pSeparator1;
		private PopupDialogLib.PTransPanel panelSeparator;
		/// <summary>
		/// Rows run 0 missed results, 1 missed parts, 2 sensor acquire errors, 3 separator, 4 lost
		/// tracking, 5 connection closed, 6 separator, 7 clear question.
		/// </summary>
		private PopupDialogLib.PTransTableLayoutPanel tlMain;
		private PopupDialogLib.PTransLabelV2 lblMissedParts;
		private PopupDialogLib.PTransPanel pTransPanel1;
		private PopupDialogLib.PSeparator pSeparator2;
		#endregion
	}
}
