/*
 * Implements a dialog for setting up multi-zone part tracking, with machine, calibration and
 * tools/diagnostics tabs. A single zone grid (dgv) is moved between the machine and calibration
 * tabs and changes which columns it shows for each. OnLoad binds the grids, sizes the columns
 * across every column layout, works out how far setup has got, chooses a starting tab and lays out
 * the controls. SaveChanges copies the grid and text inputs into the lane configuration and the
 * current part program. It then saves both and raises a learn-condition alarm when zone part
 * widths or routing have changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Windows.Forms.DataVisualization.Charting;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Text;
using Misc.Xml;
using Misc.Collections;
using InspectionManagerLib;
using System.Security;
using System.Timers;
using LaneConfigurationLib;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
	public partial class FormMultiZonePTMachineConfiguration : PopupDialogLib.PShadowForm
	{
		/// <summary>
		/// Lookup of localized texts keyed by "@" strings; SetText clears and refills it, and
		/// GetText reads it.
		/// </summary>
		private readonly StrDict m_text = new StrDict();

		protected override void OnFormClosing2( FormClosingEventArgs e )
		{
			// Stops the polling timer, which ShowDgvForCalibration enables while calibration is
			// pressed, before the base closing logic runs.
			m_pollingTimer.Dispose();

			base.OnFormClosing2( e );
		}

		protected override void OnLoad( EventArgs e )
		{
			// Scroll updates for both grids stay suspended until the end of OnLoad, so binding and
			// column sizing do not redraw the grids part way through.
			dgv.SuspendUpdateScroll();
			dgvCorrelation.SuspendUpdateScroll();

			base.OnLoad( e );

			tlTextInputs.ResumeLayout();
			this.ResumeLayout();

			// The zone and correlation lists are filled and bound as one batch between
			// BeginDataUpdate and EndDataUpdate; the old rows and columns are cleared first so the
			// columns come only from the binding sources.
			BeginDataUpdate();
			PrepareData();

			dgv.Rows.Clear();
			dgv.Columns.Clear();

			dgv.DataSource = m_bsZoneList;

			dgvCorrelation.Rows.Clear();
			dgvCorrelation.Columns.Clear();

			dgvCorrelation.DataSource = m_bsCorrelationList;
			EndDataUpdate();

			// Column sizing must follow binding because it measures the bound columns; it leaves
			// the diagnostics layout showing, so UpdateUIForSetupState then sets up the grid for
			// whichever tab it selects.
			AdjustDataGridViewColumnSizes();

			UpdateUIForSetupState( true );
			UpdateEditLock();

			UpdateDisplayForSelectedZones();

			DoLayout();

			if(!AllowEdit)
			{
				// Without edit rights, the tab page at index 2 is removed completely rather than
				// disabled.
				tabControl.TabPages.RemoveAt( 2 );
			}

			RemoteClassLib.PartTrackerCommands.Instance().StartPartWidthCalibration( true );

			// m_formLoaded is set only after layout, so UpdateUIForSetupState treats the
			// calibration tab as a first-time case during loading.
			m_formLoaded = true;
			UpdateChangedState();
			UpdatePermissions();

			dgv.ResumeUpdateScroll();
			dgvCorrelation.ResumeUpdateScroll();
		}

		/// <summary>
		/// Widens each grid to fit its widest layout, so the grid does not resize when the user
		/// switches tabs and the visible columns change.
		/// </summary>
		private void AdjustDataGridViewColumnSizes()
		{
			PTransDataGridView[] dgvs = new PTransDataGridView[] {
				dgv, dgvCorrelation
			};

			foreach( PTransDataGridView dgvar in dgvs )
			{
				// Only the zone grid has three column layouts (machine setup, calibration,
				// diagnostics) to measure; the correlation grid is measured once as it stands.
				int switches = ( object.ReferenceEquals( dgvar, dgv ) ? 3 : 1 );
				int maxWidth = 0;

				for( int iSwitch = 0; iSwitch < switches; ++iSwitch )
				{
					if( object.ReferenceEquals( dgvar, dgv ) )
					{
						if( iSwitch == 0 )
							ShowDgvForMachineSetup();
						else if( iSwitch == 1 )
							ShowDgvForCalibration( true );
						else if( iSwitch == 2 )
							ShowDgvForDiagnostics();
						else
							break;
					}

					dgvar.AutoResizeColumns();
					dgvar.AutoResizeColumnHeadersHeight();

					// Column headers are kept at least 45 pixels high, even when auto-sizing would
					// make them shorter.
					if( dgvar.ColumnHeadersHeight < 45 )
						dgvar.ColumnHeadersHeight = 45;

					int newWidth = 0;
					foreach( DataGridViewColumn dgvc in dgvar.Columns )
					{
						if( dgvc.Visible )
							newWidth += dgvc.Width;
					}
					if( newWidth > maxWidth )
						maxWidth = newWidth;
				}

				// The width is capped at the parent width minus 10 and is only ever increased. For
				// example, visible columns totalling 700 in an 800-wide parent that hold a
				// 600-wide grid make the grid 700 wide.
				if( maxWidth > dgvar.Parent.Width - 10 )
					maxWidth = dgvar.Parent.Width - 10;

				if( maxWidth > dgvar.Width )
					dgvar.Width = maxWidth;
			}

			// If the grid now runs past its parent's right edge, it is shrunk to fit. Each
			// column's FillWeight is set to its measured width, so Fill mode keeps the same
			// proportions: widths 120 and 80 share the space 60/40.
			if( dgv.Right > dgv.Parent.Width - 10 )
			{
				dgv.Width = dgv.Parent.Width - 15 - dgv.Left;
				foreach( DataGridViewColumn dgvc in dgv.Columns )
				{
					dgvc.FillWeight = dgvc.Width;
				}

				dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			}

			// The edit-lock button is right-aligned to the grid's final right edge.
			btnEditLock.Left = dgv.Right - btnEditLock.Width;

			// The grid's final bounds are saved in m_rectDgvDesignBounds after all resizing is
			// done.
			m_rectDgvDesignBounds = dgv.Bounds;
		}

		private void DoLayout()
		{
			// The time labels are set to their preferred sizes, based on the layout texts set in
			// ReSetText, before the table around them is positioned.
			tlDataTimes.SuspendLayout();
			lblCaptLastCounterReset.Size = lblCaptLastCounterReset.GetPreferredSize();
			lblLastCounterReset.Size = lblLastCounterReset.GetPreferredSize();
			lblCaptLastGetData.Size = lblCaptLastGetData.GetPreferredSize();
			lblLastGetData.Size = lblLastGetData.GetPreferredSize();
			lblTimeResetToGet.Size = lblTimeResetToGet.GetPreferredSize();
			tlDataTimes.ResumeLayout();

			// The form size is recorded before the buttons are auto-sized, and PlaceOnScreen is
			// given these values at the end.
			int iWidth = Width;
			int iHeight = Height;

			PTransTextButtonV2[] ctrls = new PTransTextButtonV2[]
			{
				btnApplyCalibration, btnCalibrate
			};

			// Both buttons are briefly auto-sized so each reports its natural size; the larger
			// width and height are then applied to both.
			for( int i = 0; i < ctrls.Length; ++i )
			{
				ctrls[ i ].AutoSizeMode = AutoSizeMode.GrowAndShrink;
				ctrls[ i ].AutoSize = true;
			}

			Size maxSize = LayoutHelper.FindMaxControlSize(
				new Control[] { btnApplyCalibration, btnCalibrate } );

			for( int i = 0; i < ctrls.Length; ++i )
			{
				ctrls[ i ].AutoSize = false;
				Rectangle rect = ctrls[ i ].Bounds;
				rect.Size = maxSize;
				// Each button is right-aligned 20 pixels in from its parent's right edge.
				rect.X = ctrls[ i ].Parent.Width - 20 - maxSize.Width;
				ctrls[ i ].Bounds = rect;
			}

			// The diagnostics buttons have a different parent, so the Apply button's screen
			// rectangle is converted into their parent's coordinates. This puts Clear at the same
			// place on screen as Apply.
			Rectangle rectApply = btnApplyCalibration.RectangleToScreen(
				new Rectangle( Point.Empty, btnApplyCalibration.Size ) );

			Rectangle rect2 = btnClearDiagnostics.Parent.RectangleToClient( rectApply );
			btnClearDiagnostics.Bounds = rect2;

			// Moving the rectangle down by the gap between Calibrate and Apply puts Get Data at
			// the same place on screen as Calibrate.
			rectApply.Y += btnCalibrate.Top - btnApplyCalibration.Top;

			rect2 = btnGetDiagnosticsData.Parent.RectangleToClient( rectApply );
			btnGetDiagnosticsData.Bounds = rect2;

			// The time table sits to the left of the Clear button, with both controls' margins
			// between them, and its top is aligned with Clear.
			int x2 = btnClearDiagnostics.Left -
				( tlDataTimes.Width + tlDataTimes.Margin.Right + btnClearDiagnostics.Margin.Left );
			int y2 = btnClearDiagnostics.Top + tlDataTimes.Margin.Top;
			tlDataTimes.Location = new Point( x2, y2 );

			btnEditZone.Location = new Point(
				dgv.Left,
				dgv.Bottom + dgv.Margin.Bottom + btnEditZone.Margin.Top );

			LayoutHelper.PlaceOnScreen( this, iWidth, iHeight );

			lblTitle.PerformLayoutAsTitleLabel();
		}

		private void SetText()
		{
			m_text.Clear();

			// Keys start with "@" and may hold {0}-style placeholders filled from GetText's
			// arguments; some entries map to a backtick-prefixed literal instead of a Str
			// resource.
			m_text.Add( "@#{0}", Str._R0.PartTracking );
			m_text.Add( "@Apply Calibration", Str.Apply_Calibration.Command );
			m_text.Add( "@Calibrate", Str.Calibrate.StartCommand );
			m_text.Add( "@Calibration", Str.Calibration.MultiZonePartTracking );
			m_text.Add( "@Clear", Str.Clear.List );
			m_text.Add( "@Clear [Statistics]", "`Clear" );
			m_text.Add( "@Correlation", Str.Correlation.MachinePart );
			m_text.Add( "@Diagnostics", Str.Diagnostics.Dflt );
			m_text.Add( "@Debugging", Str.Debugging.Dflt );
			m_text.Add( "@Edit", Str.Edit.Dflt );
			m_text.Add( "@Encoder", Str.Encoder.Device );
			m_text.Add( "@Entrance Delay", "`Entrance Delay" );
			m_text.Add( "@Get Data", "`Get Data" );
			m_text.Add( "@Hz", Str.Hz.Dflt );
			m_text.Add( "@Last Readout", "`Last Readout" );
			m_text.Add( "@Last Reset", Str.Last_Reset.Dflt );
			m_text.Add( "@Length", Str.Length.MultiZoneZoneZone );
			m_text.Add( "@Live Correlation", Str.Live_Correlation.Dflt );
			m_text.Add( "@Machine", Str.Machine.Caption );
			m_text.Add( "@MP{0}", Str.MPR0.Dflt );
			m_text.Add( "@Multi-Zone Part Tracking", Str.Multi_minus_Zone_Part_Tracking.Dflt );
			m_text.Add( "@Never", Str.Never.Dflt );
			m_text.Add( "@No Selection", Str.No_Selection.Dflt );
			m_text.Add( "@Number of Zones", Str.Number_of_Zones.MultiZonePartTracking );
			m_text.Add( "@Part Width", Str.Part_Width.Dflt );
			m_text.Add( "@Part Width Multiplier", Str.Part_Width_Multiplier.Adjustment );
			m_text.Add( "@Pockets", Str.Pockets.Unit );
			m_text.Add( "@Reset Counters", Str.Reset_Counters.PartTrackerInternal );
			m_text.Add( "@Select Encoder", Str.Select_Encoder.PlaceHolder );
			m_text.Add( "@Select Type", Str.Select_Type.MultiZoneZone );
			m_text.Add( "@Selected Zone", Str.Selected_Zone.MultiZonePartTracking );
			m_text.Add( "@Selected Zones", Str.Selected_Zones.MultiZonePartTracking );
			m_text.Add( "@Tools", Str.Tools.Dflt );
			m_text.Add( "@Type", Str.Type.MultiZoneZone );
			m_text.Add( "@Update Frequency", "`Update Frequency" );
			m_text.Add( "@Zone {0}", Str.Zone_R0.PartTracking );
			m_text.Add( "@Slipped", Str.Slipped.MultiZonePart );
			m_text.Add( "@Slipped Backward", Str.Slipped_Backward.MultiZonePart );
			m_text.Add( "@Slipped Forward", Str.Slipped_Forward.MultiZonePart );
			m_text.Add( "@Slipped Part", Str.Slipped_Part.MultiZone );
			m_text.Add( "@Reject Slipped Parts", Str.Reject_Slipped_Parts.MultiZoneOption );
			m_text.Add( "@Excessive Slip", Str.Excessive_Slip.MultiZonePart );

			// ReSetText applies these texts to the controls, so SetText must run first.
			ReSetText();
		}

		private void ReSetText()
		{
			// old is true when diagnostics are not available, and the tools tab is then captioned
			// "Tools" instead of "Diagnostics".
			var old = !LaneConfigurationLib.MultiZonePartTrackingConfiguration.IsDiagnosticsAvailable;

			Text = lblTitle.Text = GetText( "@Multi-Zone Part Tracking" );
			tabMachine.Text = GetText( "@Machine" );
			tabCalibration.Text = GetText( "@Calibration" );
			
			tabTools.Text = old ? GetText( "@Tools" ) : GetText( "@Diagnostics" );

			lblCaptZoneCount.Text = GetText( "@Number of Zones" );
			cmbZoneEncoder.Text = GetText( "@Select Encoder" );
			cmbZoneType.Text = GetText( "@Select Type" );
			lblCaptZoneEncoder.Text = GetText( "@Encoder" );
			lblCaptZoneType.Text = GetText( "@Type" );
			lblCaptPollingFrequency.Text = GetText( "@Update Frequency" );
			lblPollingFrequencyUnits.Text = GetText( "@Hz" );

			btnCalibrate.Text = GetText( "@Calibrate" );
			btnApplyCalibration.Text = GetText( "@Apply Calibration" );
			btnEditZone.Text = GetText( "@Edit" );
			btnShowHideCorrSequence.Text = GetText( "@Live Correlation" );
			btnShowHideCorrSequence.ClearLayoutTexts();

			lblCaptPartWidth_mm.Text = GetText( "@Part Width" ) + 
				TextHelper.Space + TextHelper.SurroundWith_Brackets(
					UniversalUnitsHelper.GetUnits( Units.Millimeters ) );

			btnResetCounters.Text = GetText( "@Reset Counters" );
			btnClearDiagnostics.Text = GetText( "@Clear" );
			btnGetDiagnosticsData.Text = GetText( "@Get Data" );
			lblCaptPartWidthMultiplier.Text = GetText( "@Part Width Multiplier" );

			lblCaptEntranceDelay.Text = GetText( "@Entrance Delay" )
				+ TextHelper.Space + TextHelper.SurroundWith_Parens( "PD1" );
			lblEntranceDelayUnits.Text = GetText( "@Pockets" );

			tlDataTimes.SuspendLayout();
			// Times are shown with tenths of a second, using the selected language's decimal
			// separator: a "," separator gives "HH:mm:ss,f".
			m_sFmtTimeWithFractionalSecond = "HH:mm:ss.f";
			string sDecimalPoint = LanguageHelper.GetSelectedLanguage().
				NumberFormat.NumberDecimalSeparator;
			if( sDecimalPoint != "." )
			{
				m_sFmtTimeWithFractionalSecond =
					m_sFmtTimeWithFractionalSecond.Replace( ".", sDecimalPoint );
			}

			lblCaptLastCounterReset.Text = GetText( "@Last Reset" );
			lblCaptLastGetData.Text = GetText( "@Last Readout" );
			string sQMark = TextHelper.PlaceHolderForUnknown;
			// The current time, the unknown placeholder and a made-up 8888.8-second value are only
			// sample texts for layout; ReDisplayDataTimes then sets the real values.
			string sSampleTime = TimeAndDate.Format( DateTime.Now, m_sFmtTimeWithFractionalSecond );
			lblLastCounterReset.SetLayoutTexts( sSampleTime, sQMark );
			lblLastGetData.SetLayoutTexts( sSampleTime, GetText( "@Never" ) );
			string sDummyTimeResetToGet = UniversalUnitsHelper.FormatValueWithUnits(
				8888.8, Units.Seconds, UnitsDisplay.Abbreviation );

			lblTimeResetToGet.SetLayoutTexts( sDummyTimeResetToGet );
			ReDisplayDataTimes();
			tlDataTimes.ResumeLayout();

			// Each tools-mode entry is named by which panel it selects, not by where it sits in
			// the list.
			foreach( ToolsModeSelection option in cmbToolsMode.Items )
			{
				if( object.ReferenceEquals( option.GetSelection(), panelDiagnostics ) )
					option.DisplayName = GetText( "@Diagnostics" );
				else if( object.ReferenceEquals( option.GetSelection(), panelDebug ) )
					option.DisplayName = GetText( "@Debugging" );
			}

			// These debug button texts are set as literals and are not looked up in m_text.
			btnDumpPT.Text = "Dump Part Tracker State";
			btnDumpDiagnostics.Text = "Dump Diagnostics";
			btnClearDebugLog.Text = "Clear Debug Log";
			chkEnableDebugLog.Text = "Enable Debug Log";

			m_sItemSeparator = TextHelper.ItemSeparator;
			m_sRangeSeparator = TextHelper.RangeSeparator;

			sQuestionMark = TextHelper.PlaceHolderForUnknown;
		}

		/// <summary>
		/// Cuts a time down to whole tenths of a second by integer division of the milliseconds:
		/// 14:03:07.987 becomes 14:03:07.900.
		/// </summary>
		private static DateTime TruncateFractionalTime( DateTime dt, int digits )
		{
			int newMilliseconds = 100 * ( dt.Millisecond / 100 );

			return new DateTime( dt.Year, dt.Month, dt.Day,
				dt.Hour, dt.Minute, dt.Second, newMilliseconds );
		}

		private void ReDisplayDataTimes()
		{
			// While redisplay is suspended, the call is recorded with MarkHit and the labels are
			// left as they are.
			if( m_suspendReDisplayDataTimes.Suspended )
			{
				m_suspendReDisplayDataTimes.MarkHit();
				return;
			}

			// default(DateTime) means the event has not happened yet; a reset shows the unknown
			// placeholder and a readout shows "Never".
			bool haveResetTime = ( m_dtLastResetCounters != default( DateTime ) );
			bool haveGetDataTime = ( m_dtLastGetData != default( DateTime ) );

			if( haveResetTime )
			{
				lblLastCounterReset.Text = TimeAndDate.Format(
					m_dtLastResetCounters, m_sFmtTimeWithFractionalSecond );
			}
			else
			{
				lblLastCounterReset.Text = TextHelper.PlaceHolderForUnknown;
			}

			if( haveGetDataTime )
			{
				lblLastGetData.Text = TimeAndDate.Format(
					m_dtLastGetData, m_sFmtTimeWithFractionalSecond );
			}
			else
			{
				lblLastGetData.Text = GetText( "@Never" );
			}

			if( haveResetTime && haveGetDataTime )
			{
				// The time from reset to readout is rounded to 0.1 s: a reset at 10:00:00.0 and a
				// readout at 10:00:12.34 show 12.3 seconds. It is shown only when both times are
				// known.
				double valTimeResetToGet = Math.Round(
					( m_dtLastGetData - m_dtLastResetCounters ).TotalSeconds, 1 );
				lblTimeResetToGet.Text = UniversalUnitsHelper.FormatValueWithUnits(
					valTimeResetToGet, Units.Seconds, UnitsDisplay.Abbreviation );
			}
			else
			{
				lblTimeResetToGet.Text = "";
			}
		}
		private string GetText(
			string sKeyFormat, params ArgBase[] args )
		{
			return m_text.GetText( sKeyFormat, args );
		}
		private void ApplyUIToPPConfig( MultiZonePartTrackingPP mzptPP )
		{
			// The zone count is limited to the number of zone rows: a count of 4 with 3 rows gives
			// arrays of length 3.
			int zoneCount = (int)udZoneCount.Value;
			if( zoneCount > m_zoneList.Count )
				zoneCount = m_zoneList.Count;

			mzptPP.CalibratedPartWidths = new int[ zoneCount ];
			mzptPP.PartPresentDisableLengths = new int[ zoneCount ];
			bool haveScaled = false;
			for( int iZone = 0; iZone < mzptPP.CalibratedPartWidths.Length; ++iZone )
			{
				ZoneRow zoneRow = m_zoneList[ iZone ];
				mzptPP.CalibratedPartWidths[ iZone ] = zoneRow.PartWidth;
				mzptPP.PartPresentDisableLengths[ iZone ] = zoneRow.PartPresentDisable;
				// Any non-empty IsScaledPartWidth marks the zone's width as scaled, and then both
				// per-zone arrays are set to null instead of being stored.
				haveScaled |= ( zoneRow.IsScaledPartWidth != "" );
			}
			if( haveScaled )
			{
				mzptPP.CalibratedPartWidths = null;
				mzptPP.PartPresentDisableLengths = null;
			}

			// When the part-width input fails validation, 0 is stored instead of the typed value.
			mzptPP.MeasuredPartWidth_mm = ( txtInputPartWidthMM._LastValidationResult.IsError() ?
				(ushort)0 : (ushort)txtInputPartWidthMM._InputValue );
		}
		private void ApplyUIToConfig( MultiZonePartTrackingConfiguration mzptConfig )
		{
			// The calibration is linked to the current part program only if calibration ran during
			// this dialog session.
			if( m_calibrationRanNow )
			{
				mzptConfig.PartProgramCalibratedOnID =
					InspectionManager.Instance()._CurrentPartProgramID;
			}

			// An input that fails validation leaves the existing configuration value unchanged.
			if( !txtInputPartWidthMultipler._LastValidationResult.IsError() )
			{
				mzptConfig.PartWidthMultiplier =
					(double)txtInputPartWidthMultipler._InputValue;
			}

			if( !txtInputEntranceDelay._LastValidationResult.IsError() )
			{
				mzptConfig.PDE1Delay_pockets =
					(ushort)txtInputEntranceDelay._InputValue;
			}
			
			// ZoneCount stores the spinner value as it is, but the loop below stops at the number
			// of rows actually present.
			mzptConfig.ZoneCount = (int)udZoneCount.Value;

			int zoneCount = mzptConfig.ZoneCount;
			if( zoneCount > m_zoneList.Count )
				zoneCount = m_zoneList.Count;

			for( int iZone = 0; iZone < zoneCount; ++iZone )
			{
				ZoneRow zoneRow = m_zoneList[ iZone ];
				MultiZonePartTrackingConfiguration.Zone configZone =
					mzptConfig.GetZone( iZone );
				configZone.EncoderIndex = (int)zoneRow.EncoderIndex;
				configZone.Name = zoneRow.Name.ZoneName;

				configZone.PartDetectIndexForZoneEntrance = (int)zoneRow.PartDetectIndexForZoneEntrance;

				configZone.ZoneLength_ticks = zoneRow.Length;
				configZone.ZoneAutoResetLimit_ticks = zoneRow.ResetLength;

				// The golden part width is written only for zones whose width is not scaled, so
				// scaled zones keep their stored value.
				if( zoneRow.IsScaledPartWidth == "" )
					configZone.GoldenPartWidth_ticks = zoneRow.PartWidth;

				configZone.ZoneType = zoneRow.Type;

				mzptConfig.SetZone( iZone, configZone );
			}
		}

		private void SaveChanges()
		{
			if( !AllowEdit )
				return;

			//get a hold of the machine configuration instance
			LaneConfiguration laneConfig = LaneConfiguration.Instance();
			MultiZonePartTrackingConfiguration mzptConfig = laneConfig.MultiZonePartTracking;
			// The copy is taken before the UI is applied, so it can be compared with the new zones
			// after saving.
			MultiZonePartTrackingConfiguration mzptConfigOld = mzptConfig.Copy();

			ApplyUIToConfig( mzptConfig );

			laneConfig.Save();

			// The configuration is saved to disk before it is sent to RT, and the zones are
			// compared only after it has been sent.
			Lane_GUI_MultiZonePartTracking.Instance().SendToRT();
			// Only changes to part width or routing raise LearnConditionChanged; other zone
			// differences raise no alarm.
			bool filtersOutOfDate = ( mzptConfigOld.CompareZones( mzptConfig ) & ( MultiZonePartTrackingConfiguration.TransmitResult.HasChanges_PartWidth | MultiZonePartTrackingConfiguration.TransmitResult.HasChanges_Routing ) ) != 0;
			if( filtersOutOfDate )
				Lane_GUI_Alarms.Instance().RaiseLaneAlarms( LaneAlarmTypes.LearnConditionChanged );

			// Handle PP changes

			MultiZonePartTrackingPP partProgramSettingsOld = _PartProgramSettings;
			// The part-program settings are changed on a copy, so the old and new versions can be
			// compared; they are saved only when they differ and a current part program exists.
			MultiZonePartTrackingPP partProgramSettingsNew = partProgramSettingsOld.Copy();
			ApplyUIToPPConfig( partProgramSettingsNew );
			if(partProgramSettingsOld != partProgramSettingsNew)
			{
				InspectionManager insMan = InspectionManager.Instance();

				InspectionPartProgram curPartProgram = insMan._CurrentPartProgram;

				if(curPartProgram != null)
				{
					curPartProgram._MultiZonePartTracking = partProgramSettingsNew;
					insMan.SaveCurrentPartWithProgressBar( this );
				}
			}

			// Saving ends by updating the changed state.
			UpdateChangedState();
        }
        
		/// <summary>
		/// isLayout is true only while column widths are being measured, and it makes the measured
		/// columns visible.
		/// </summary>
		private void ShowDgvForCalibration( bool isLayout )
		{
			int machineParts = LaneConfiguration.Instance().NumberOfMachineParts;

			dgv.SuspendUpdateScroll();

			foreach( DataGridViewColumn dgvc in dgv.Columns )
			{
				string sCol = dgvc.DataPropertyName;
				// MeasuredLength and MeasuredPartWidth are shown only while Calibrate is pressed,
				// while Apply Calibration is enabled, or during layout measurement.
				bool show = (
					sCol == "ZoneIndex" || sCol == "Name" || sCol == "Length" ||
					( sCol == "MeasuredLength" && ( btnCalibrate._IsPressed ||
					btnApplyCalibration.Enabled || isLayout ) ) ||
					sCol == "PartWidth" || ( sCol == "MeasuredPartWidth" &&
					( btnCalibrate._IsPressed || btnApplyCalibration.Enabled || isLayout ) ) ||
					sCol == "IsScaledPartWidth" || sCol == "PartPresentDisable" );

				// Correlation and IsScaled columns are always hidden in this layout, even though
				// the check above lists IsScaledPartWidth.
				show &= ( !sCol.StartsWith( "Correlation" ) );
				show &= ( !sCol.StartsWith( "IsScaled" ) );

				dgvc.Visible = show;
				dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
			}

			dgv.ResumeUpdateScroll();

			// Live polling runs only while Calibrate is pressed; the other two layouts turn it
			// off.
			m_pollingTimer.Enabled = btnCalibrate._IsPressed;
		}

		private void ShowDgvForMachineSetup()
		{
			m_pollingTimer.Enabled = false;

			dgv.SuspendUpdateScroll();

			foreach( DataGridViewColumn dgvc in dgv.Columns )
			{
				string sCol = dgvc.DataPropertyName;
				// The machine-setup layout hides all calibration, measurement and diagnostics
				// columns and shows the rest.
				bool hide = (
					sCol.StartsWith( "Correlation" ) ||
					sCol.StartsWith( "Measured" ) ||
					sCol.StartsWith( "IsScaled" ) ||
					sCol.StartsWith( "Diagnostics" ) ||
					sCol == "PartWidth" ||
					sCol == "PartPresentDisable" );

				dgvc.Visible = !hide;
				dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
			}

			dgv.ResumeUpdateScroll();
		}

		private void ShowDgvForDiagnostics()
		{
			m_pollingTimer.Enabled = false;

			dgv.SuspendUpdateScroll();

			foreach( DataGridViewColumn dgvc in dgv.Columns )
			{
				string sCol = dgvc.DataPropertyName;
				// The diagnostics layout shows only diagnostics columns, the encoder rate, and the
				// zone index and name.
				bool show = (
					sCol.StartsWith( "Diagnostics" ) ||
					sCol == "EncoderRate_Hz" ||
					sCol == "ZoneIndex" ||
					sCol == "Name" );

				dgvc.Visible = show;
				dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
			}

			dgv.ResumeUpdateScroll();
		}

		/// <summary>
		/// Bit flags that can be combined; Complete (0) means no setup step is missing.
		/// </summary>
		[Flags]
		private enum SetupState { Complete = 0, NeedsZones = 1, NeedsEncoders = 2, NeedsCalibration = 4 }

		private SetupState GetSetupState()
		{
			SetupState state = SetupState.Complete;

			// With zero zones, the only flag set is NeedsZones, because no zone rows are visible
			// to check.
			if( udZoneCount.Value == 0 )
				state |= SetupState.NeedsZones;

			// Only visible rows count, which are the rows within the zone count (see
			// UpdateRowVisibilities). With 2 zones, where row 0 has encoder -1 and row 1 has
			// length 0, the result is NeedsEncoders | NeedsCalibration = 6.
			foreach( DataGridViewRow dgvr in dgv.Rows )
			{
				if( !dgvr.Visible )
					continue;

				ZoneRow zoneRow = (ZoneRow)dgvr.DataBoundItem;
				if( zoneRow.EncoderIndex == (EncoderIndexItem)( -1 ) )
					state |= SetupState.NeedsEncoders;

				if( zoneRow.Length == 0 )
					state |= SetupState.NeedsCalibration;
			}

			return state;
		}

		private SetupState UpdateUIForSetupState( bool autoSelectTab )
		{
			SetupState state = GetSetupState();

			// Missing zones or encoders lock tab switching, so the user cannot leave the machine
			// tab until they are set.
			bool forceMachineTab = ( ( state & ( SetupState.NeedsEncoders | SetupState.NeedsZones ) ) != 0 );
			tabControl._TabbingEnabled = !forceMachineTab;
			bool needsZones = ( ( state & SetupState.NeedsZones ) != 0 );
			lblCaptZoneCount.ForeColor = ( needsZones ? Color.Purple : this.ForeColor );
            
			if( autoSelectTab )
			{
				// The page-changing handler is detached while the tab is changed here and
				// reattached at the end, so this change does not trigger it and the handler is
				// never added twice.
				tabControl.SelectedPageChanging -= Event_tabControl_SelectedPageChanging;

				if( forceMachineTab )
				{
					tabControl.SelectedTab = tabMachine;
				}
				else
				{
					bool needsCalibration = ( ( state & SetupState.NeedsCalibration ) != 0 );

					// Calibration is chosen only when zones and encoders are set; otherwise the
					// current tab is kept.
					if( needsCalibration )
					{
						tabControl.SelectedTab = tabCalibration;
					}
				}

				if( object.ReferenceEquals( tabControl.SelectedTab, tabMachine ) )
				{
					ShowDgvForMachineSetup();
					// The shared grid is moved to whichever tab is showing.
					dgv.Parent = tabMachine;
				}
				else if( object.ReferenceEquals( tabControl.SelectedTab, tabCalibration ) )
				{
					if( !m_formLoaded )
					{
						dgv.Parent = tabCalibration;
					}
					ShowDgvForCalibration( false );
					dgv.Parent = tabCalibration;
				}
				else if( object.ReferenceEquals( tabControl.SelectedTab, tabTools ) )
				{
					// Unlike old in ReSetText, this flag is not negated: debug tools are shown
					// when diagnostics are not available.
					var old = LaneConfigurationLib.MultiZonePartTrackingConfiguration.IsDiagnosticsAvailable;

					if( !old )
						ShowDebugTools();
					else
						ShowDiagnosticsTools();
				}

				tabControl.SelectedPageChanging += Event_tabControl_SelectedPageChanging;
			}

			return state;
		}

		private void UpdateRowVisibilities()
		{
			// Rows with an index at or above the zone count are hidden: a count of 3 with 8 rows
			// leaves rows 0–2 visible. GetSetupState relies on this when it skips hidden rows.
			int rowThreshold = (int)udZoneCount.Value;

			for( int iRow = 0; iRow < dgv.RowCount; ++iRow )
			{
				dgv.Rows[ iRow ].Visible = ( iRow < rowThreshold );
			}
		}
	}
}
