/*
 * Handles the lane form's move into online mode and the top lane-details panel. HasGoneOnline runs
 * on the GUI thread: it tells the part tracker, inspection manager and lighting adjuster, logs the
 * change and sets the global flag. It then updates the form's online controls, signals per-lane
 * named events for waiting processes, and warns about sensors whose delays, lighting or inspection
 * lists look incomplete. SwitchPart takes the lane offline if needed, swaps the part program,
 * notifies remote clients and goes back online. CopyCorrelationMappingsFromSlave copies
 * machine-part correlation mappings from another lane's configuration into this lane's. The view
 * handlers wrap their layout changes between OnViewChanging and OnViewChanged, while the
 * chart-menu handlers pass work to m_Graphs or m_StatisticsGrid based on the top panel's selected
 * view index.
 */
using Selmerix.Controls;
using GUIElementsLib;
using LaneConfigurationLib;
using LimitsLib;
using Selmerix.Localization;
using Logging;
using ModelViewLib;
using OverviewControlsLib;
using PopupDialogLib;
using RemoteClassLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using InspectionManagerLib;
using InspectionManagerLib.Algorithms;
using Misc;
using Misc.Network;
using Misc.Exceptions;
using Misc.Intellispec;
using PermissionsLib;
using TreeViewLib;
using ChromaPulseLib;
using static LaneConfigurationLib.LaneConfiguration;
using Lane_GUI;



namespace Lane_GUI
{
  /// <summary>
  /// Summary description for Lane Main GUI Form.
  /// </summary>
  public partial class frmLane : Form, IView, IBackground, ISharedCaller, Misc.Intellispec.ILaneGUI
  {
    #region Internal Methods

    /// <summary>
    /// Runs the online steps in order; if one throws and DefaultExceptionHandler does not ask for a
    /// rethrow, the method still goes on to update the controls and set the named events.
    /// setEventWhenDone only controls the first of the two events.
    /// </summary>
    internal void HasGoneOnline( bool setEventWhenDone )
    {
      // Ensure if we are not transitioning to online, to online correctly 
      // from another thread.
      /////////////////////////////////////////////////////////////////////
      if( InvokeRequired )
      {
        // BeginInvoke only queues the call, so a caller on another thread returns before the
        // transition happens; the named events set below are how waiters learn that it finished.
        BeginInvoke( new Action<bool>( HasGoneOnline ), setEventWhenDone );
        return;
      }
      try
      {
        TraceLine( TracingFlags.LANE_GUI | TracingFlags.StateChanges,
          "Begin HasGoneOnline...");

        // The part tracker's external I/O is told about the online state before the inspection
        // manager goes online.
        PartTrackerCommandsHelpers.SetSystemStateExtIO( true );

        // If special reject logic is in use, set the sensor bank information again.
        if( LaneConfigurationLib.LaneConfiguration.Instance().IsSensorRejectStrobeMuxLogic() )
        {
          // Sensor information is sent again with no sensors skipped, but only when reject strobe
          // mux logic is configured.
          PartTrackerCommandsHelpers.SetSensorsInformation( PartTrackerCommandsHelpers.SensorSkipType.None );
        }

        // Tell the inspection manager we are going online.
        InspectionManagerLib.InspectionManager.Instance().GoOnline();

        Lane_GUI_LightMeter.LightingAdjuster.Instance().Resume();
        
        // Log the online event.
        Log.writeSystemChange( ISpecLog.Main, StateParam.OnLine( true ) );

        // This flag is set only if every step above succeeded, while m_onlineState below is set in
        // every case, so the two can differ after a swallowed exception.
        Misc.Intellispec.GlobalSettings.IsOnLine = true;
      }
      catch( Exception ex )
      {
        if( DefaultExceptionHandler.Handle( ex ) )
        {
          throw;
        }
      }

      // These updates sit outside the try block so the form shows the online state even when a
      // step above failed without a rethrow.
      m_onlineState = Misc.Intellispec.OnlineState.OnLine;
      partProgramControl1.Enabled = true;
      trafficLight1.Enabled = true;
      trafficLight1.OnLineState = Misc.Intellispec.OnlineState.OnLine;
      TriggerPermissionsUpdateEvent();

      // Normally this event is set when a remote user requests online transition.
      if( setEventWhenDone )
      {
        // Adding the lane ID gives each lane its own event name, and a waiting process must open
        // exactly this name.
        string eventName = LANE_GUI_HAS_GONE_ONLINE + Misc.Intellispec.GlobalSettings.LaneID;
        // Opens the named auto-reset event, or creates it if it does not exist. Set releases one
        // waiter and then resets. The handle is disposed right away, so the signal only persists
        // if another process holds the event open.
        using( EventWaitHandle theEvent = new EventWaitHandle( false, EventResetMode.AutoReset, eventName ) )
        {
          TraceLine( TracingFlags.Event, "Set Event: {0}", eventName );
          theEvent.Set();
        }
      }

      // Normally, this event is set from ProcessConsoleCommand as well, but if we are remote
      // online with the GUI, this is the only place we get into online mode.
      string transEventName = "LaneOnlineTransitionComplete" + Misc.Intellispec.GlobalSettings.LaneID;
      // This event is set on every call, whatever setEventWhenDone says, so remote-initiated
      // online transitions are also reported complete.
      using( EventWaitHandle transEvent = new EventWaitHandle( false, EventResetMode.AutoReset, transEventName ) )
      {
        TraceLine( TracingFlags.Event, "Set Event: {0}", transEventName );
        transEvent.Set();
      }

      
      // The checks are in their own try block, so a failure while validating cannot undo the
      // online state already set, and both events have already been signalled before any message
      // box blocks.
      try
      {
        // Check here to see if all inspections are set up correctly, warn if not.
        ////////////////////////////////////////////////////////////////////
        MsgSList warnings = new MsgSList();
        // The loop runs over sensors, not lanes, even though the variable is called laneIndex.
        for( int laneIndex = 0; laneIndex < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; ++laneIndex ) 
        {

          // Only these four sensor kinds are checked, and a sensor is checked only if it is also
          // enabled; all others are skipped.
          if( IsMass( laneIndex ) || IsFhXRay( laneIndex ) || IsSIM( laneIndex ) || IsFHCPHF( laneIndex ) )
          {
            if ( SensorIsEnabled( laneIndex ) )
            {
              Name sensorName = (Name)LaneConfiguration.Instance().SensorConfiguration[laneIndex].Name;

              int backlightDelay = LaneConfiguration.Instance().SensorConfiguration[laneIndex].PartPresentCalibrationBacklightDelay;
              // The backlight delay limit applies only to mass sensors. For example, a delay of 39
              // gives a warning on a mass sensor but not on an FhXRay sensor.
              if ( backlightDelay < 40 && IsMass( laneIndex ) )
              {
                warnings.AddLine( Msg.S( Str.Sensor_R0_backlight_delay_is_too_short_, sensorName ) );
              }

              int sensorPartPresentDelay = LaneConfiguration.Instance().SensorConfiguration[laneIndex].PartPresentDelay;
              // The minimum is 40 for mass sensors and 1 for the others, so for non-mass sensors
              // only a delay of zero or less gives a warning. A delay of 39 warns on a mass
              // sensor, while 1 on a SIM sensor passes.
              if ( sensorPartPresentDelay < ( IsMass( laneIndex ) ? 40 : 1 ) )
              {
                warnings.AddLine( Msg.S( Str.Sensor_R0_part_present_delay_is_too_short_, sensorName ) );
              }

              // Check to ensure lighting is correct for a mass sensor or FhXRay
              InspectionManager	theManager			= InspectionManager.Instance();

              // showMessage is false, so a bad lighting result becomes one line in the combined
              // warning instead of a separate error box.
              if ( IsMass( laneIndex ) && !CheckMassLighting( laneIndex, false ) )
              {
                warnings.AddLine( Msg.S( Str.Sensor_R0_lighting_isn_t_set_properly_, sensorName ) );
              }
              
              List<Mass>				MassList;
              List<NylonDetection>	NylonDetectList;
              List<LimitCheck>		LimitCheckList	= new List<LimitCheck>();
              List<FillHeightHF>		FillHeightHF	= new List<FillHeightHF>();
              List<FillHeightXRay>	FillHeightXRay	= new List<FillHeightXRay>();
              int						count			= 0;
              // The branches are tested in this order, and count takes the size of whichever
              // inspection list the chosen branch finds. Given the outer test, the nylon and final
              // branches are only reached for a sensor that IsMass accepts. Such a sensor counts
              // NylonDetection inspections if IsNylonSensor is true, and Mass inspections if not.
              if ( IsFhXRay( laneIndex ) )
              {
                FillHeightXRay	= theManager.FindInspectionsOnSensor<FillHeightXRay>( SensorID.FromIndex( laneIndex ) );
                count			= FillHeightXRay.Count;
              }
              else if ( IsSIM( laneIndex ) )
              {
                LimitCheckList	= theManager.FindInspectionsOnSensor<LimitCheck>( SensorID.FromIndex( laneIndex ) );
                count			= LimitCheckList.Count;
              }
              else if ( IsFHCPHF( laneIndex ) )
              {
                FillHeightHF	= theManager.FindInspectionsOnSensor<FillHeightHF>( SensorID.FromIndex( laneIndex ) );
                count			= FillHeightHF.Count;
              }
              else if( IsNylonSensor(  laneIndex ) )
              {
                NylonDetectList	= theManager.FindInspectionsOnSensor<NylonDetection>( SensorID.FromIndex( laneIndex ) );
                count			= NylonDetectList.Count;
              }
              else // This should be mass sensor
              {
                MassList		= theManager.FindInspectionsOnSensor<Mass>( SensorID.FromIndex( laneIndex ) );
                count			= MassList.Count;
              }

              // A sensor with no inspections of the type chosen above gets a warning.
              if ( count == 0 )
              {
                warnings.AddLine( Msg.S( Str.Sensor_R0_has_no_inspections_, sensorName ) );
              }
            }
          }
        }

        // All warnings from every sensor are collected and shown in one modal box, and only if at
        // least one line was added.
        if (warnings._HasContent)
        {
          PMessageBox.Show(warnings, Msg.F_Caps(Str.Warning.MessageCaption), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
          warnings.Clear();
        }

        TraceLine( TracingFlags.LANE_GUI | TracingFlags.StateChanges,
          "END HasGoneOnline.");
      }
      catch( Exception ex ) 
      {
        if( DefaultExceptionHandler.Handle( ex ) )
        {
          throw;
        }
      }
    }

  
    /// <summary>
    /// Loads the other lane's configuration by ID and clears every correlation mapping of this
    /// lane. It then copies a block of mappings chosen by the two lanes' part tracker types and
    /// saves this lane's configuration. For any type pair not listed below, Count stays 0, so the
    /// saved result has all mappings cleared.
    /// </summary>
    internal void CopyCorrelationMappingsFromSlave(int SlaveLaneID)
    {
      LaneConfiguration Master;
      LaneConfiguration Slave;

      Master = LaneConfiguration.Instance();
      Slave  = new LaneConfiguration(SlaveLaneID);

      int	Dst = 0, Src = 0, Count = 0;
      Dst = 0;
      // Clearing first means that master entries outside the copied block end up empty, not left
      // as they were.
      for (; Dst < Master._MPCorrelationMapping.Length; Dst++)
      {
        Master._MPCorrelationMapping[Dst].Clear();
      }

      // Gem5 to Gem5 copies entries 0 to 3 onto 0 to 3. Intelli to Intelli copies 1 and 2 onto 1
      // and 2. A Gem5 master takes Intelli entries 1 and 2 into 0 and 1. An Intelli master takes
      // Gem5 entries 0 and 1 into 1 and 2.
      if ( Master.PartTrackerType == PartTracker_t.Gem5    && 
        Slave.PartTrackerType  == PartTracker_t.Gem5  )
      {
        Dst   = 0;
        Src   = 0;
        Count = 4;
      }
      if ( Master.PartTrackerType == PartTracker_t.Intelli && 
        Slave.PartTrackerType  == PartTracker_t.Intelli )
      {
        Dst   = 1;
        Src   = 1;
        Count = 2;
      }
      if ( Master.PartTrackerType == PartTracker_t.Gem5    && 
        Slave.PartTrackerType  == PartTracker_t.Intelli )
      {
        Dst   = 0;
        Src   = 1;
        Count = 2;
      }
      if ( Master.PartTrackerType == PartTracker_t.Intelli && 
        Slave.PartTrackerType  == PartTracker_t.Gem5 )
      {
        Dst   = 1;
        Src   = 0;
        Count = 2;
      }

      // Dst and Src are post-incremented, so the copied entries are consecutive. For a Gem5 master
      // and an Intelli slave, i=0 copies slave[1] to master[0] and i=1 copies slave[2] to
      // master[1].
      for (int i=0; i < Count; i++)
      {
        MachinePartCorrelationMapping        MasterCorrelationMapping;
        MachinePartCorrelationMapping        SlaveCorrelationMapping;

        MasterCorrelationMapping = Master._MPCorrelationMapping[Dst++];
        SlaveCorrelationMapping  = Slave._MPCorrelationMapping[Src++];

        MasterCorrelationMapping._LastIndexMeansUnknown = SlaveCorrelationMapping._LastIndexMeansUnknown;
        // The master's fixed unknown index is taken from the other lane's fixed one.
        MasterCorrelationMapping._FixedIndexForUnknown  = SlaveCorrelationMapping._FixedIndexForUnknown;

        // Names are copied only for indices that the source reports as mapped; a null list copies
        // no names, but the unknown-index settings above have already been copied.
        List<int> corrIndices = SlaveCorrelationMapping.GetMappedCorrelationIndices();
        if (corrIndices != null)
        {
          for (int j = 0; j < corrIndices.Count; j++)
          {
            int ndxCorr = corrIndices[j];
            string ndxName = SlaveCorrelationMapping.GetNameForIndex(ndxCorr);
            MasterCorrelationMapping.SetNameForIndex(ndxCorr, ndxName);
          }
        }
      }

      // Saves the whole master configuration, which includes entries that were cleared but not
      // refilled.
      Master.Save();
    }

    /// <summary>
    /// Reads the current part program's lighting intensities for the sensor and returns false only
    /// when none of the three columns has both a nonzero row-1 value and a positive row-0 value.
    /// For example, row 0 = {0,50,0} and row 1 = {0,10,0} returns true because column 1 has both.
    /// Row 0 = {50,0,0} and row 1 = {0,10,0} returns false because no column has both.
    /// </summary>
    private static bool CheckMassLighting(int sensorIndex, bool showMessage)
    {
      bool ret = true;

      InspectionManager theManager = InspectionManager.Instance();
      InspectionPartProgram currentPartProgram = theManager._CurrentPartProgram;

      ChromaPulseLib.LightingIntensities ps2179Lighting = new ChromaPulseLib.LightingIntensities();
      ps2179Lighting   = currentPartProgram._SensorPartProgram[sensorIndex]._LightingIntensities;

      int ps2179IrBoard_RP    = ps2179Lighting[0,0];
      int ps2179IrBoard_Left  = ps2179Lighting[0,1];
      int ps2179IrBoard_Right = ps2179Lighting[0,2];
      // Row-1 values are only tested for nonzero, so a negative value counts as used, while row-0
      // values must be above zero.
      bool ps2179LowFreqBoard_RPused = (ps2179Lighting[1, 0] != 0);
      bool ps2179LowFreqBoard_Leftused = (ps2179Lighting[1, 1] != 0);
      bool ps2179LowFreqBoard_Rightused = (ps2179Lighting[1, 2] != 0);

      if ( ( !ps2179LowFreqBoard_RPused    || ps2179IrBoard_RP    <= 0 ) &&
           ( !ps2179LowFreqBoard_Leftused  || ps2179IrBoard_Left  <= 0 ) &&
           ( !ps2179LowFreqBoard_Rightused || ps2179IrBoard_Right <= 0 ) )
      {
        // With showMessage set, an error box is shown as well as returning false.
        if ( showMessage )
        {
          PMessageBox.Show(Msg.S(Str.Mass_lighting_isn_t_configured_properly_), Msg.F(Str.Error.Dflt), MessageBoxIcon.Error);
        }

        ret = false;
      }

      return ( ret );
    }

    /// <summary>
    /// Runs on the GUI thread inside a part-change counter and a progress bar session. If the lane
    /// is online it goes offline, the new part program is assigned and applied, remote clients get
    /// the old and new IDs, and the lane goes back online only if it was online before.
    /// </summary>
    internal void SwitchPart( EditLock editLock, Misc.Intellispec.PartProgramDescriptor ppdNewPart ) 
    {
      // Make sure we are executing on the GUI thread
      // This also handles re-entrancy.
      if( InvokeRequired )
      {
        // A call from another thread is queued and returns at once; the switch then runs later on
        // the GUI thread.
        BeginInvoke( new Action<EditLock, PartProgramDescriptor>( SwitchPart ), editLock, ppdNewPart);
        return;
      }

      // The using blocks dispose the counter and the session even if an exception escapes; in that
      // case the GoOnline call at the end is skipped.
      using( BeginPartChangeCounter partChangeCount = this.BeginPartChange() )
      {
        using( ProgressBarSession session = TreeViewLib.PartTreeView.Instance().OpenProgressBarSession( ProgressBarCaller.SwitchPart_1 ) )
        {
          bool wasOnline = false;
          if( this.GetOnline() == Misc.Intellispec.OnlineState.OnLine )
          {
            GoOffline();
            wasOnline = true;
          }

          // PartProgramID.Undefined stands in when no program is loaded, so the notification
          // always has two IDs.
          PartProgramID oldPart = partProgramControl1.PartProgram != null ? partProgramControl1.PartProgram._ID : PartProgramID.Undefined;

          // We've already done all the work in the calling thread.  We can simply
          // assign the new part and do the updates.
          partProgramControl1.PartProgram = ppdNewPart;
          UpdatePart(editLock, false);

          // Notify remote clients that the part program has changed.
          PartProgramID newPart = partProgramControl1.PartProgram != null ? partProgramControl1.PartProgram._ID : PartProgramID.Undefined;
          // The array is always the old ID followed by the new ID.
          SystemRemoteProxy.NotifyPartProgramChanged( ActionSource.LocalAction, PartProgramChangeType.ChangedPart, new int[] { oldPart.Value, newPart.Value } );

          if( wasOnline )
            GoOnline();

        }  // using( ProgressBarSession session ...
      }  // using( BeginPartChangeCounter             ...
    } 

    #endregion Internal Methods

    #region Event Handlers

    //######################### PANEL Button one click events #########################

    private void Event_LaneButton_Click(object sender, System.EventArgs e)
    {
      // When an alarm is active, the alarm dialog takes precedence over leaving the sensor view;
      // when neither condition holds, a click does nothing.
      try
      {
        if (m_Alarms.IsInAlarm)
        {
          Alarms_CommonForControls.ShowViewClearAlarmsDialog();
        }
        else if ( m_ShowSpecificSensor )
        {
          ReturnFromSensorView();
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
    /// When switching from a sensor view to the lane view, invoke this method.
    /// </summary>

    private void ReturnFromSensorView()
    {
      // The profiler region is entered only when timing is on, and the matching exit at the end
      // uses the same test.
      if( ISpecProfiler.IsTiming )
      {
        ISpecProfiler.enterRegion( ProfRegion.Timing_Frm_GUI_ReturnFromSensorView );
      }

      MainView prevMainView = m_mainView;
      MainView newMainView = MainView.AllSensors;
      // OnViewChanging gets the target main view with the current sub-views, and OnViewChanged at
      // the end gets the previous main view.
      OnViewChanging( newMainView, new int[3] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView }, m_allSensorsSubView, m_singleSensorSubView );

      // An Intelli part tracker counts at most 2 machine parts here. The value gives the special
      // all-sensors index 8 + N - 4: an Intelli lane with 3 parts gives 6, and a lane with 4 parts
      // gives 8.
      int NumberOfMachineParts = LaneConfiguration.Instance().NumberOfMachineParts;
      if(     LaneConfiguration.Instance().PartTrackerType == PartTracker_t.Intelli 
          &&  NumberOfMachineParts > 2 )
      {
        NumberOfMachineParts = 2;
      }

      treeViewPartProgram.Visible			= false;
      transPanelSensorView.Visible		= false;

      punchPanel_AllSensorsView.Visible	= true;
      punchPanel_SingleSensorView.Visible	= false;
      m_btnTreeView_ViewMode.Visible			= false;

      // Empty thumbnail slots are skipped.
      for (int i = 0; i < m_SensorThumbnails.Length; i++)
      {
        if (m_SensorThumbnails[i] != null)
        {
          m_SensorThumbnails[i].Visible = true;
        }
      }

      transPanelSensors.ForceRepaint();

      ConfigureSensorsSelectionPunchPanel();
      ConfigureAllSensorsView();

      // A value of -1 means no sensor is displayed; it is reset to -1 below after the selected
      // sensor button's offset is restored.
      if ( m_ndxDisplayedSensor >= 0 )
      {
        m_SensorButton[m_ndxDisplayedSensor].SetOffset   ( this.m_UBGtransPanelSensorsYOffset, this.m_UBGtransPanelSensorsYOffset );
      }

      // The height depends on the display resolution: 715 on 1080p, 780 otherwise.
      transPanelSensors.Size = new Size( 1655, is1080p ? 715 : 780 );

      pictureBoxSensorInfoDivider.Visible= false;
      // The extra lane information bar is hidden only when the all-sensors panel is on the special
      // index worked out above.
      if ( punchPanel_AllSensorsView.SelectedIndex != 8 + NumberOfMachineParts - 4 )
      {
        viewBarMoreLaneInformation.Visible = true;
      }
      else
      {
        viewBarMoreLaneInformation.Visible = false;
      }

      m_ShowSpecificSensor = false;

      // If the FOD Sensor was frozen, start it running again
      if ( _FODSensorActive )
      {
        if ( _FODSensorActive && punchPanel_AllSensorsView.SelectedIndex != 8 + NumberOfMachineParts - 4 )
        {
          ImageCommands.Instance().StopSensorFreezeOnDefect();
          _FODSensorActive = false;
        }
      }

      m_ndxDisplayedSensor = -1;

      m_ShowSpecificSensor = false;
      OnViewChanged( prevMainView, new int[3] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView }, m_allSensorsSubView, m_singleSensorSubView );

      if( ISpecProfiler.IsTiming )
      {
        ISpecProfiler.exitRegion( ProfRegion.Timing_Frm_GUI_ReturnFromSensorView );
      }
    }

    // ################# PANEL Split lane 1 and 3 views ##############################

    private void Event_LaneDetails_TopView_SelectionChanged(object sender, EventArgs e)
    {
      // Saves the previous top sub-view, calls OnViewChanging with the new selection, and sets up
      // controls for one of four views. An index matching none of the four changes no controls but
      // still triggers OnViewChanged and DoLayout.
      try
      {
        int prevTopSelection = m_laneDetailsTopSubView;
        int newSelection = punchPanel_LaneDetailsTopView.SelectedIndex;
        OnViewChanging(m_mainView, new int[3] { newSelection, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView }, m_allSensorsSubView, m_singleSensorSubView);

        // The trend and machine-parts branches differ only in which menus are rebuilt and which
        // chart is updated.
        if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_TrendGraphs)
        {
          // Set the Image viewer
          defectImageViewerLane1.Visible = false;

          // Hide the Date Statistics
          statisticsDataGridLane1.Visible = false;

          // Set the Lane Graphs
          walkByGraphicLane1.Location = new Point(1450, is1080p ? 90 : 120 );
          walkByGraphicLane1.Invalidate();
          walkByGraphicLane1.Visible = true;

          labelLaneHAxis1.Text = GetText("@H-axis:");
          labelLaneVAxis1.Text = GetText("@V-axis:");
          // Menus for panel 0 are rebuilt before the chart is formatted.
          m_Graphs.RebuildLaneTrendMenus(0);
          m_Graphs.UpdateLaneTrendGraph(0, GraphUpdateMode.Format);

          chartMenuLaneHAxis1.Visible = true;
          chartMenuLaneVAxis1.Visible = true;
          chartMenuLaneSeries1.Visible = true;

          labelLaneHAxis1.Visible = true;
          labelLaneVAxis1.Visible = true;
          labelLaneSeries1.Visible = true;
          graphControlLane1.Visible = true;
        }
        else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_MachineParts)
        {
          // Set the Image viewer
          defectImageViewerLane1.Visible = false;

          // Hide the Date Statistics
          statisticsDataGridLane1.Visible = false;

          // Set the Lane Graphs
          walkByGraphicLane1.Location = new Point(1450, is1080p ? 90 : 120 );
          walkByGraphicLane1.Invalidate();
          walkByGraphicLane1.Visible = true;

          labelLaneHAxis1.Text = GetText("@H-axis:");
          labelLaneVAxis1.Text = GetText("@V-axis:");
          m_Graphs.RebuildLaneCorrelationMenus(0);
          m_Graphs.UpdateLaneParetoChart(0, GraphUpdateMode.Format);

          chartMenuLaneHAxis1.Visible = true;
          chartMenuLaneVAxis1.Visible = true;
          chartMenuLaneSeries1.Visible = true;
          labelLaneHAxis1.Visible = true;
          labelLaneVAxis1.Visible = true;
          labelLaneSeries1.Visible = true;
          graphControlLane1.Visible = true;
        }
        else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid)
        {
          // Hide Lane Inspection Menu
          chartMenuLaneInspections1.Visible = false;
          chartMenuLaneSeries1.Visible = false;
          labelLaneInspection1.Visible = false;
          labelLaneSeries1.Visible = false;
          graphControlLane1.Visible = false;
          m_Graphs.HideScrollControl(graphScrollControlLane1, 1356);

          // Set the Image viewer
          defectImageViewerLane1.Visible = false;

          // Set the Lane Graphs
          walkByGraphicLane1.Location = new Point(1450, is1080p ? 90 : 120 );
          walkByGraphicLane1.Invalidate();
          walkByGraphicLane1.Visible = true;

          // In the statistics grid view the two axis labels are reused to read Show and Detail.
          labelLaneHAxis1.Text = TextHelper.AppendColon(GetText("@Show"));
          labelLaneVAxis1.Text = TextHelper.AppendColon(GetText("@Detail"));
          m_StatisticsGrid.RebuildLaneStatisticsMenus(0);
          m_StatisticsGrid.UpdateLaneStatisticsGrid(0, true);

          // Set the X Statistics
          statisticsDataGridLane1.Visible = true;

          chartMenuLaneHAxis1.Visible = true;
          chartMenuLaneVAxis1.Visible = true;

          labelLaneHAxis1.Visible = true;
          labelLaneVAxis1.Visible = true;
        }
        else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_LaneRejectImages)
        {
          chartMenuLaneHAxis1.Visible = false;
          chartMenuLaneVAxis1.Visible = false;
          chartMenuLaneInspections1.Visible = false;
          chartMenuLaneSeries1.Visible = false;

          labelLaneHAxis1.Visible = false;
          labelLaneVAxis1.Visible = false;
          labelLaneInspection1.Visible = false;
          labelLaneSeries1.Visible = false;
          graphControlLane1.Visible = false;
          m_Graphs.HideScrollControl(graphScrollControlLane1, 1356);

          // Hide the Date Statistics
          statisticsDataGridLane1.Visible = false;

          // Set the Image viewer
          if(walkByGraphicLane1.Width > 120)
          {
            defectImageViewerLane1.RowSize = 7;
            walkByGraphicLane1.Location = new Point(1450, is1080p ? 90 : 120 );
            defectImageViewerLane1.Width = 1105;
          }
          else
          {
            defectImageViewerLane1.RowSize = 8;
            walkByGraphicLane1.Location = new Point(1545, is1080p ? 90 : 120 );
            defectImageViewerLane1.Width = 1250;
          }

          // Set the Lane Graphs
          walkByGraphicLane1.Invalidate();
          walkByGraphicLane1.Visible = true;

          // The defect list is refreshed before the viewer is shown.
          m_RejectImages.UpdateLaneDefects();
          defectImageViewerLane1.Visible = true;
        }

        OnViewChanged(m_mainView, new int[3] { prevTopSelection, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView}, m_allSensorsSubView, m_singleSensorSubView);
        // Layout is redone after OnViewChanged, using the new visibility settings.
        DoLayout();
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
    /// Sends the horizontal-axis change to the handler for the top panel's current view; the
    /// reject-images view ignores it. For trend graphs, the sensor trend graphs are also
    /// reformatted when sensor information is shown and the all-sensors panel is at index 0.
    /// </summary>
    private void Event_chartMenuLaneHAxis1_MenuSelected(object sender, EventArgs e)
    {
      try
      {
        if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_TrendGraphs)
        {
          m_Graphs.ChangeLaneTrendChartHAxis(0);
          if (this.m_ShowSensorInformation && punchPanel_AllSensorsView.SelectedIndex == 0)
          {
            m_Graphs.UpdateSensorTrendGraphs(m_SensorGraph, GraphUpdateMode.Format);
          }
        }
        else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_MachineParts)
        {
          m_Graphs.ChangeLaneCorrelationHAxis(0);
        }
        else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid)
        {
          m_StatisticsGrid.ChangeLaneHAxis(0);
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
    /// Panel 0, 1 and 2 mean the top, middle and bottom panels. Only the trend and machine-parts
    /// views respond, and any other Panel value does nothing. For example, Panel 1 with the middle
    /// panel on machine parts calls ChangeLaneCorrelationInspection(1).
    /// </summary>
    private void ChangeLaneInspection(int Panel)
    {
      try
      {
        bool        doTrend = false, doMassPart = false;
        if (Panel == 0)
        {
          if      (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_TrendGraphs) { doTrend = true; }
          else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_MachineParts) { doMassPart = true; }
        }
        if (Panel == 1)
        {
          if      (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_TrendGraphs) { doTrend = true; }
          else if (punchPanel_LaneDetailsMiddleView.SelectedIndex == _LaneDetailsView_MachineParts) { doMassPart = true; }
        }
        if (Panel == 2)
        {
          if      (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_TrendGraphs) { doTrend = true; }
          else if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_MachineParts) { doMassPart = true; }
        }

        if (doTrend)
        {
          m_Graphs.ChangeLaneTrendInspection(Panel);
          // Sensor trend graphs are refreshed only after a trend change, not after a correlation
          // change.
          if (this.m_ShowSensorInformation && punchPanel_AllSensorsView.SelectedIndex == 0)
          {
            m_Graphs.UpdateSensorTrendGraphs(m_SensorGraph, GraphUpdateMode.Format);
          }
        }
        else if (doMassPart)
        {
          m_Graphs.ChangeLaneCorrelationInspection(Panel);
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
    /// Inspection menus 1, 2 and 3 pass panels 0, 1 and 2 to ChangeLaneInspection.
    /// </summary>
    private void Event_chartMenuLaneInspections1_MenuSelected(object sender, EventArgs e)
    {
      try
      {
        ChangeLaneInspection(0);
      }
      catch (Exception ex)
      {
        if (DefaultExceptionHandler.Handle(ex))
        {
          throw;
        }
      }
    }

    private void Event_chartMenuLaneInspections2_MenuSelected(object sender, EventArgs e)
    {
      try
      {
        ChangeLaneInspection(1);
      }
      catch (Exception ex)
      {
        if (DefaultExceptionHandler.Handle(ex))
        {
          throw;
        }
      }
    }

    private void Event_chartMenuLaneInspections3_MenuSelected(object sender, EventArgs e)
    {
      try
      {
        ChangeLaneInspection(2);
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
    /// Works the same way as the horizontal-axis handler, but for the vertical axis.
    /// </summary>
    private void Event_chartMenuLaneVAxis1_MenuSelected(object sender, EventArgs e)
    {
      try
      {
        if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_TrendGraphs)
        {
          m_Graphs.ChangeLaneTrendChartVAxis(0);
          if (this.m_ShowSensorInformation && punchPanel_AllSensorsView.SelectedIndex == 0)
          {
            m_Graphs.UpdateSensorTrendGraphs(m_SensorGraph, GraphUpdateMode.Format);
          }
        }
        else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_MachineParts)
        {
          m_Graphs.ChangeLaneCorrelationVAxis(0);
        }
        else if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid)
        {
          m_StatisticsGrid.ChangeLaneVAxis(0);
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
    /// Unlike the axis handlers, every view other than trend graphs, including the statistics grid
    /// and reject images, sends the change to the correlation series.
    /// </summary>
    private void Event_chartMenuLaneSeries1_MenuSelected(object sender, EventArgs e)
    {
      try
      {
        if (punchPanel_LaneDetailsTopView.SelectedIndex == _LaneDetailsView_TrendGraphs)
        {
          m_Graphs.ChangeLaneTrendChartSeries(0);
          if (this.m_ShowSensorInformation && punchPanel_AllSensorsView.SelectedIndex == 0)
          {
            m_Graphs.UpdateSensorTrendGraphs(m_SensorGraph, GraphUpdateMode.Format);
          }
        }
        else
        {
          m_Graphs.ChangeLaneCorrelationSeries(0);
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
    /// The new alarm level is saved to the lane configuration at once, and then applied to the
    /// graphs.
    /// </summary>
    private void Event_graphControlLane1_AlarmLevelChanged(object sender, EventArgs e)
    {
      try
      {
        LaneConfiguration.Instance().AlarmConfiguration.PercentDefectsPercentTrigger = graphControlLane1.AlarmLevel;
        LaneConfiguration.Instance().Save();
        m_Graphs.SetAlarmLevels();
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
    /// The sender must be a GraphControl; any other sender throws on the cast, and the exception
    /// goes to the default handler. The stored graph tells a later context-menu step which graph to
    /// fill in.
    /// </summary>
    private void Event_graphControl_RightClick(object sender, EventArgs e)
    {
      try
      {
        // Record the context menu that needs to be filled in.
        m_SelectedGraph = (GraphControl)sender;
      }
      catch(Exception ex )
      {
        if( DefaultExceptionHandler.Handle( ex ) )
        {
          throw;
        }
      }
    }

    #endregion methods

    #region Methods

    /// <summary>
    /// -1 and MPJoseIndex.InvalidIndex mean that no correlation value and no machine part are
    /// selected.
    /// </summary>
    private void ResetCorrelationSelections()
    {
      m_lastCorrelationValueSelected = -1;
      m_lastMachinePartSelected = MPJoseIndex.InvalidIndex;
    }
    #endregion Methods



  }//public class
}
