/*
 * Handles the lane form's menu, graph, walk-by and sensor-panel events, and keeps track of which
 * view and sub-views are showing. Chart and grid requests go to the shared m_Graphs and
 * m_StatisticsGrid helpers. Each handler catches every exception and passes it to
 * DefaultExceptionHandler, which decides whether to rethrow it. A view change follows a fixed
 * order: OnViewChanging traces the change, drops the magnifier and stores the new view fields; the
 * caller then rearranges the panels; EnsureMainViewVisible brings the show-flags into line with
 * m_mainView; and OnViewChanged refreshes the display data. OpenSensorView follows exactly this
 * order. ShowViewChange and ShowViewStates only write trace output.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.Exceptions;

namespace Lane_GUI
{
  /// <summary>
  /// Lane GUI Form class, Events.
  /// </summary>

  public partial class frmLane : Form, ModelViewLib.IView, PopupDialogLib.IBackground, ISharedCaller, Misc.Intellispec.ILaneGUI
  {
    #region LaneDetailsTop Chart Menu Events

    /// <summary>
    /// Sends this vertical-axis menu choice, with index 2, to whichever lane-details bottom view is
    /// selected. Any other bottom view leaves the selection unused.
    /// </summary>
    private void Event_chartMenuLaneVAxis3_MenuSelected(object sender, EventArgs e)
    {
      try
      {
        if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_TrendGraphs)
        {
          m_Graphs.ChangeLaneTrendChartVAxis(2);
        }
        else if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_MachineParts)
        {
          m_Graphs.ChangeLaneCorrelationVAxis(2);
        }
        else if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_LaneStatisticsGrid)
        {
          m_StatisticsGrid.ChangeLaneVAxis(2);
        }
      }
      catch (Exception exception)
      {
        // Handle returns true when the exception must propagate, and the bare throw keeps its
        // original stack trace. Otherwise the exception is swallowed and the event simply ends.
        if (DefaultExceptionHandler.Handle(exception)) { throw; }
      }
    }

    /// <summary>
    /// Unlike the vertical-axis handler, every bottom view except trend graphs falls through to the
    /// correlation series, including the statistics grid.
    /// </summary>
    private void Event_chartMenuLaneSeries3_MenuSelected(object sender, EventArgs e)
    {
      try
      {
        if (punchPanel_LaneDetailsBottomView.SelectedIndex == _LaneDetailsView_TrendGraphs)
        {
          m_Graphs.ChangeLaneTrendChartSeries(2);
        }
        else
        {
          m_Graphs.ChangeLaneCorrelationSeries(2);
        }
      }
      catch (Exception exception)
      {
        if (DefaultExceptionHandler.Handle(exception)) { throw; }
      }
    }

    #endregion

    #region LaneDetailsBottom Graph events

    private void Event_graphControlLane3_AlarmLevelChanged(object sender, System.EventArgs e)
    {
      try
      {
        // The new trigger is written to the shared configuration singleton and saved before
        // m_Graphs.SetAlarmLevels runs. If Save throws, SetAlarmLevels is skipped, but the
        // in-memory configuration already holds the new level.
        LaneConfigurationLib.LaneConfiguration.Instance().AlarmConfiguration.PercentDefectsPercentTrigger = 
          this.graphControlLane3.AlarmLevel;
        LaneConfigurationLib.LaneConfiguration.Instance().Save();

        m_Graphs.SetAlarmLevels();
      }
      catch (Exception exception)
      {
        if (DefaultExceptionHandler.Handle(exception)) { throw; }
      }
    }

    private void Event_graphScrollControlLane3_ButtonPressed(object sender, EventArgs e)
    {
      try
      {
        m_Graphs.LaneScrollButtonPressed(2, 262, 1408);
      }
      catch (Exception exception)
      {
        if (DefaultExceptionHandler.Handle(exception)) { throw; }
      }
    }

    private void Event_graphScrollControlLane3_ScrollChart(object sender, EventArgs e)
    {
      try
      {
        // The same index 2 is used as in this lane's scroll-button handler, so both act on the
        // same trend chart.
        m_Graphs.ScrollLaneTrendChart(2);
      }
      catch (Exception exception)
      {
        if (DefaultExceptionHandler.Handle(exception)) { throw; }
      }
    }
    #endregion

    #region Walk By Graphic event

    private void Event_walkByGraphicLane2_GroupSelected(object sender, EventArgs e)
    {
      try
      {
        // Each selection is set in code and its handler is then called directly. The dependent
        // updates therefore run in a fixed order: top view first, then horizontal-axis item 1,
        // then the vertical axis that matches the chosen group.
        punchPanel_LaneDetailsTopView.SelectedIndex = _LaneDetailsView_LaneStatisticsGrid;
        Event_LaneDetails_TopView_SelectionChanged(sender, e);

        chartMenuLaneHAxis1.SelectedMenuItem = 1;
        Event_chartMenuLaneHAxis1_MenuSelected(sender, e);

        int index = walkByGraphicLane2.SelectedGroup;
        // _ValidLaneVAxisGroupMap takes index by ref and may rewrite it. When it returns false,
        // the menu falls back to item 0, so a group with no mapping still leaves a valid
        // vertical-axis selection.
        if (m_StatisticsGrid._ValidLaneVAxisGroupMap(ref index))
        {
          chartMenuLaneVAxis1.SelectedMenuItem = index;
        }
        else
        {
          chartMenuLaneVAxis1.SelectedMenuItem = 0;
        }
        Event_chartMenuLaneVAxis1_MenuSelected(sender, e);
      }
      catch (Exception exception)
      {
        if (DefaultExceptionHandler.Handle(exception)) { throw; }
      }
    }
    #endregion

    #region Sensor Panel Scrolling

    /// <summary>
    /// Shows a window of at most four sensor rows, starting at m_SensorPanelScrollPosition, and
    /// hides every other row. With 6 sensors and position 1, First and Up show (1 &gt; 0) and Down
    /// and Last show (1 &lt; 6 - 4); sensors 1 to 4 are shown, and 0 and 5 are hidden. At position
    /// 2, Down and Last hide, because 2 &lt; 2 is false.
    /// </summary>
    private void ScrollSensorPanel()
    {
      int h;

      // With fewer than five sensors, every sensor fits in the four-row window, so all four scroll
      // buttons are hidden whatever the scroll position.
      if (LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors < 5)
      {
        this.pushButtonSensorFirst.Visible = false;
        this.pushButtonSensorUp.Visible = false;
        this.pushButtonSensorDown.Visible = false;
        this.pushButtonSensorLast.Visible = false;
      }
      else
      {

        //Checks here to fix Mantis issue 17413 - if we have 5 or more sensors then we can scroll down.  (Because the sensors have scrolled off screen)

        //show pushButtonScrollFirst if at least one sensor has scrolled off screen to the top 
        this.pushButtonSensorFirst.Visible = (m_SensorPanelScrollPosition > 0);

        //show pushButtonScrollUp if at least one sensor has scrolled off screen to the top 
        this.pushButtonSensorUp.Visible = (m_SensorPanelScrollPosition > 0);

        //show pushButtonScrollDown if at least one sensor has scrolled off screen to the bottom.  The 4 below comes from the fact that only 4 sensors are displayed at a time, so 5+ sensors should show this button.
        this.pushButtonSensorDown.Visible = (m_SensorPanelScrollPosition < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors - 4);

        //show pushButtonScrollLast if at least one sensor has scrolled off screen to the bottom.  The 4 below comes from the fact that only 4 sensors are displayed at a time, so 5+ sensors should show this button.
        this.pushButtonSensorLast.Visible = (m_SensorPanelScrollPosition < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors - 4);
        
      }

      // Row pitch is h + 12: 150 + 18 + 12 = 180 pixels on a 1080p layout, and 150 + 30 + 12 = 192
      // otherwise. On a non-1080p layout at position 1, sensor 3 lands at m_sensorButtonYOffset +
      // 2 * 192.
      h = 150 + (this.is1080p ? 18 : 30);
      for (int n = 0; n < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; n++)
      {
        // A row is shown only when its index is between the scroll position and the scroll
        // position + 3, inclusive.
        if ((n < m_SensorPanelScrollPosition) || (n > m_SensorPanelScrollPosition + 3))//Do not show panel if its meant to have scrolled off the screen.  (The +3 is there b/c we are showing only 4 at a time, so there needs to be 5 to see the last one).
        {
          this.m_SensorButton[n].Visible = false;
          this.m_SensorThumbnails[n].Visible = false;
          this.m_SensorGraph[n].Visible = false;
          this.m_SensorGrid[n].Visible = false;
        }
        else
        {
          // The machine-part count moves the indices of the grid view and the blank view. With 4
          // parts they are 7 and 8; with the STI tracker capped at 2 parts they become 5 and 6.
          // Indices 0 and 1 are tested first, so they take precedence if a computed index ever
          // matches them.
          int nMachineParts = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfMachineParts;

          // if the part tracker type is axles, display the last 2 machine parts
          var fSTIPartTracker = LaneConfigurationLib.LaneConfiguration.Instance().PartTrackerType == 
            LaneConfigurationLib.LaneConfiguration.PartTracker_t.STI;
          if (fSTIPartTracker && nMachineParts > 2)
          {
            nMachineParts = 2;
          }

          // Rows are numbered relative to the scroll position, so the first visible sensor always
          // sits at m_sensorButtonYOffset.
          this.m_SensorButton[n].Location = new Point(0,
            (m_sensorButtonYOffset) + (n - m_SensorPanelScrollPosition) * (h + 12));
          this.m_SensorButton[n].Visible = true;
          this.m_SensorButton[n].Invalidate();

          // Only one of thumbnail, graph or grid is visible per row. It is placed at x = 262 and
          // lined up with the top of the sensor button. The controls belonging to the other views
          // are hidden so they don't overlap.
          if (punchPanel_AllSensorsView.SelectedIndex == 1)
          {
            this.m_SensorGraph[n].Visible = false;
            this.m_SensorGrid[n].Visible = false;
            this.m_SensorThumbnails[n].Location = new Point(262, m_SensorButton[n].Top);
            this.m_SensorThumbnails[n].Visible = true;
            this.m_SensorThumbnails[n].Invalidate();
          }
          else if (punchPanel_AllSensorsView.SelectedIndex == 0)
          {
            this.m_SensorThumbnails[n].Visible = false;
            this.m_SensorGrid[n].Visible = false;
            this.m_SensorGraph[n].Location = new Point(262, m_SensorButton[n].Top);
            this.m_SensorGraph[n].Visible = true;
            this.m_SensorGraph[n].Invalidate();
          }
          else if (punchPanel_AllSensorsView.SelectedIndex == 7 + nMachineParts - 4)
          {
            this.m_SensorGraph[n].Visible = false;
            this.m_SensorThumbnails[n].Visible = false;
            // On non-1080p layouts the grid is placed _AllSensorsView_COUNT pixels above the top
            // of the button; on 1080p it lines up with the button top.
            this.m_SensorGrid[n].Location = new Point(262, is1080p ? m_SensorButton[n].Top : m_SensorButton[n].Top - _AllSensorsView_COUNT);
            this.m_SensorGrid[n].Visible = true;
            this.m_SensorGrid[n].Invalidate();
          }
          else if (punchPanel_AllSensorsView.SelectedIndex == 8 + nMachineParts - 4)
          {
            this.m_SensorGraph[n].Visible = false;
            this.m_SensorThumbnails[n].Visible = false;
            this.m_SensorGrid[n].Visible = false;
          }
          else
          {
            this.m_SensorThumbnails[n].Visible = false;
            this.m_SensorGrid[n].Visible = false;
            this.m_SensorGraph[n].Location = new Point(262, m_SensorButton[n].Top);
            this.m_SensorGraph[n].Visible = true;
            this.m_SensorGraph[n].Invalidate();
          }
        }
      }
      // Update paints the invalidated controls right away instead of waiting for the message loop.
      Update();
    }
    #endregion

    #region Diagnostics controls - show outline

    /// <summary>
    /// Does nothing unless the diagnostics-colors setting is on. The Paint handlers are added
    /// rather than replaced, so each call adds another subscription.
    /// </summary>
    private void Diagnostics_SetupShowControlOutlines()
    {
      // Show control outlines for diagnostics
      if (Environment.SeriesV.ControlDesign.ShowDiagnosticsColors.On)
      {
        PopupDialogLib.PTransLabelV2[] LabelControl =
        {
          this.lbl_FOD_FreezeMode,
          this.lbl_FOD_LaneFreezeMode,

          this.lbl_FOD_LaneImage1,
          this.lbl_FOD_LaneImage2,
          this.lbl_FOD_LaneImage3,
          this.lbl_FOD_LaneImage4,
          this.lbl_FOD_LaneImage5,
          this.lbl_FOD_LaneImage6,
          this.lbl_FOD_LaneImage7,
          this.lbl_FOD_LaneImage8,

          this.lbl_FOD_LaneLockedReleaseTime,
          this.lbl_FOD_LaneLockedState,
          this.lbl_FOD_LaneManualLock,
          this.lbl_FOD_LockedReleaseTime,
          this.lbl_FOD_LockedState,
          this.lbl_FOD_ManualLock,

          this.lbl_FOD_ClickOnInspection,
          this.lbl_FOD_LaneImagePin
        };

        // Turns on the built-in border outline of each listed label. The panels below get their
        // outline from Event_PaintDiagnosticControlOutline instead.
        foreach (PopupDialogLib.PTransLabelV2 label in LabelControl)
        {
          label._ShowBorderOutline = PopupDialogLib.ShowMode.On;
        }

        this.panel_FOD_ArrowToInspectionList.UserPaint = true;
        this.panel_FOD_ArrowToInspectionList.Paint += Event_PaintDiagnosticControlOutline;

        this.punchPanel_AllSensorsView._UserPaint = true;
        this.punchPanel_AllSensorsView.Paint += Event_PaintDiagnosticControlOutline;
        this.punchPanel_SingleSensorView._UserPaint = true;
        this.punchPanel_SingleSensorView.Paint += Event_PaintDiagnosticControlOutline;
        this.transPanelSensorView.Paint += Event_PaintDiagnosticControlOutline;
        this.tp_LaneFreezeOnDefect.Paint += Event_PaintDiagnosticControlOutline;
      }
    }

    /// <summary>
    /// Static and shared by every outlined control: it reads the control from sender and draws a
    /// 3-pixel black rectangle over its client area. A sender that isn't a Control draws nothing.
    /// </summary>
    private static void Event_PaintDiagnosticControlOutline(object sender, PaintEventArgs e)
    {
      try
      {
        Control control = sender as Control;
        if (control != null)
        {
          using (Pen borderPen = new Pen(Brushes.Black, 3))
          {
            // The black border is drawn within the control instead of bordering
            //   it, so that it will be clipped if the control is near the edge of the
            //   window.
            e.Graphics.DrawRectangle(borderPen, control.ClientRectangle);
          }
        }
      }
      catch (Exception exception)
      {
        // Paint exceptions go to a separate handler that is given the paint-debugging flag; the
        // handler's result decides whether to rethrow.
        if (DefaultExceptionHandler.HandlePaintException(exception,
           Environment.SeriesV.Debugging.PaintDebugging.On)) { throw; }
      }
    }
    #endregion

    #region Views states

    /// <summary>
    /// When argumentsAreNew is true, the arguments are the incoming view and the fields hold the
    /// current one. When it is false, the arguments are the earlier view and the fields already
    /// hold the new one, so the names are swapped and "old" always means the earlier view.
    /// newLaneDetailsSubViews must hold at least three entries: top, middle and bottom.
    /// </summary>
    private void ShowViewChange(MainView newMainView, int[] newLaneDetailsSubViews,
                                int newAllSensorsSubView, int newSingleSensorSubView, bool argumentsAreNew)
    {
      string oldAllSensorsName = GetAllSensorsViewName(m_allSensorsSubView);
      string newAllSensorsName = GetAllSensorsViewName(newAllSensorsSubView);
      string oldSingleSensorName = GetSingleSensorViewName(m_singleSensorSubView);
      string newSingleSensorName = GetSingleSensorViewName(newSingleSensorSubView);
      string oldLaneDetailsTopName = GetLaneDetailsViewName(LaneDetailsSegment.Top, m_laneDetailsTopSubView);
      string newLaneDetailsTopName = GetLaneDetailsViewName(LaneDetailsSegment.Top, newLaneDetailsSubViews[0]);
      string oldLaneDetailsMiddleName = GetLaneDetailsViewName(LaneDetailsSegment.Middle, m_laneDetailsMiddleSubView);
      string newLaneDetailsMiddleName = GetLaneDetailsViewName(LaneDetailsSegment.Middle, newLaneDetailsSubViews[1]);
      string oldLaneDetailsBottomName = GetLaneDetailsViewName(LaneDetailsSegment.Bottom, m_laneDetailsBottomSubView);
      string newLaneDetailsBottomName = GetLaneDetailsViewName(LaneDetailsSegment.Bottom, newLaneDetailsSubViews[2]);
      string oldMainViewName = GetMainViewName(m_mainView);
      string newMainViewName = GetMainViewName(newMainView);

      if (argumentsAreNew == false)
      {
        // Swap the old and new views
        string tempViewName;
          tempViewName = oldAllSensorsName;
          oldAllSensorsName = newAllSensorsName;
          newAllSensorsName = tempViewName;
          tempViewName = oldSingleSensorName;
          oldSingleSensorName = newSingleSensorName;
          newSingleSensorName = tempViewName;
          tempViewName = oldLaneDetailsTopName;
          oldLaneDetailsTopName = newLaneDetailsTopName;
          newLaneDetailsTopName = tempViewName;
          tempViewName = oldLaneDetailsMiddleName;
          oldLaneDetailsMiddleName = newLaneDetailsMiddleName;
          newLaneDetailsMiddleName = tempViewName;
          tempViewName = oldLaneDetailsBottomName;
          oldLaneDetailsBottomName = newLaneDetailsBottomName;
          newLaneDetailsBottomName = tempViewName;
          tempViewName = oldMainViewName;
          oldMainViewName = newMainViewName;
          newMainViewName = tempViewName;
       }

      // Each line shows only the new name when nothing changed, and "new <- old" when it did, for
      // example "B <- A".
      string newMainViewMsg = newMainViewName;
      if (oldMainViewName != newMainViewName) newMainViewMsg += " <- " + oldMainViewName;

      string newAllSensorsMsg = newAllSensorsName;
      if (oldAllSensorsName != newAllSensorsName) newAllSensorsMsg += " <- " + oldAllSensorsName;

      string newSingleSensorMsg = newSingleSensorName;
      if (oldSingleSensorName != newSingleSensorName) newSingleSensorMsg += " <- " + oldSingleSensorName;

      string newLaneDetailsTopMsg = newLaneDetailsTopName;
      if (oldLaneDetailsTopName != newLaneDetailsTopName) newLaneDetailsTopMsg += " <- " + oldLaneDetailsTopName;

      string newLaneDetailsMiddleMsg = newLaneDetailsMiddleName;
      if (oldLaneDetailsMiddleName != newLaneDetailsMiddleName) newLaneDetailsMiddleMsg += " <- " + oldLaneDetailsMiddleName;

      string newLaneDetailsBottomMsg = newLaneDetailsBottomName;
      if (oldLaneDetailsBottomName != newLaneDetailsBottomName) newLaneDetailsBottomMsg += " <- " + oldLaneDetailsBottomName;

      // (V) and (H) tags are added only when the main view changed. The lane-details top line is
      // never tagged here, unlike in ShowViewStates.
      if (oldMainViewName != newMainViewName)
      {
        //  the main view changed
        if (newMainView == MainView.LaneDetails)
        {
          newAllSensorsMsg = "(H) " + newAllSensorsMsg;
          newSingleSensorMsg = "(H) " + newSingleSensorMsg;
          newLaneDetailsMiddleMsg = "(V) " + newLaneDetailsMiddleMsg;
          newLaneDetailsBottomMsg = "(V) " + newLaneDetailsBottomMsg;
        }
        else if (newMainView == MainView.AllSensors)
        {
          newAllSensorsMsg = "(V) " + newAllSensorsMsg;
          newSingleSensorMsg = "(H) " + newSingleSensorMsg;
          newLaneDetailsMiddleMsg = "(H) " + newLaneDetailsMiddleMsg;
          newLaneDetailsBottomMsg = "(H) " + newLaneDetailsBottomMsg;
        }
        else if (newMainView == MainView.SingleSensor)
        {
          newAllSensorsMsg = "(H) " + newAllSensorsMsg;
          newSingleSensorMsg = "(V) " + newSingleSensorMsg;
          newLaneDetailsMiddleMsg = "(H) " + newLaneDetailsMiddleMsg;
          newLaneDetailsBottomMsg = "(H) " + newLaneDetailsBottomMsg;
        }
      }

      // The header tells whether this trace is written before the view fields are stored or after.
      TraceLine((argumentsAreNew ? "View Changing:" : "View Changed:"));
      TraceLine("[Main View]           " + newMainViewMsg);
      TraceLine("[Lane Details Top]    " + newLaneDetailsTopMsg);
      TraceLine("[Lane Details Middle] " + newLaneDetailsMiddleMsg);
      TraceLine("[Lane Details Bottom] " + newLaneDetailsBottomMsg);
      TraceLine("[All Sensors]         " + newAllSensorsMsg);
      TraceLine("[Single Sensor]       " + newSingleSensorMsg);
      TraceLine("");
    }

    /// <summary>
    /// Returns false only when the main view and all five sub-view indices match the stored fields.
    /// laneDetailsSubViews must have at least three entries.
    /// </summary>
    private bool AnyViewChange(MainView mainView, int[] laneDetailsSubViews, int allSensorsSubView, int singleSensorSubView)
    {
      bool result = true;
      if (mainView == m_mainView &&
          laneDetailsSubViews[0] == m_laneDetailsTopSubView &&
          laneDetailsSubViews[1] == m_laneDetailsMiddleSubView &&
          laneDetailsSubViews[2] == m_laneDetailsBottomSubView &&
          allSensorsSubView == m_allSensorsSubView &&
          singleSensorSubView == m_singleSensorSubView)
      {
        result = false;
      }
      return result;
    }

    private void OnViewChanging(MainView newMainView, int[] newLaneDetailsSubViews, int newAllSensorsSubView, int newSingleSensorSubView)
    {
      // If nothing would change, the method returns at once, and tracing, the menu update,
      // magnifier removal and the graph notification are all skipped.
      if (AnyViewChange(newMainView, newLaneDetailsSubViews, newAllSensorsSubView, newSingleSensorSubView) == false) return;

      // The change is traced only after startup has finished.
      if (m_isStartupComplete)
        ShowViewChange(newMainView, newLaneDetailsSubViews, newAllSensorsSubView, newSingleSensorSubView, true);

      UpdateSelectViewMenu(false);

      // The magnifier is kept only when the form stays in SingleSensor and the lane-details top
      // sub-view changes. Every other transition removes it.
      bool removeMagnifier = true;
      if (m_mainView == MainView.SingleSensor)
        if (newMainView == m_mainView)
          if (newLaneDetailsSubViews[0] != m_laneDetailsTopSubView)
            removeMagnifier = false;
      if (removeMagnifier)
        imageBoxSensorImage.RemoveMagnifier();
      // m_Graphs is notified while the fields still describe the outgoing view; the new values are
      // stored right after.
      m_Graphs.NotifyViewChanging();

      // store set the new current view
      m_mainView = newMainView;
      m_laneDetailsTopSubView = newLaneDetailsSubViews[0];
      m_laneDetailsMiddleSubView = newLaneDetailsSubViews[1];
      m_laneDetailsBottomSubView = newLaneDetailsSubViews[2];
      m_allSensorsSubView = newAllSensorsSubView;
      m_singleSensorSubView = newSingleSensorSubView;
    }

    /// <summary>
    /// Takes the state from before the change and compares it with the stored fields, which
    /// OnViewChanging has already updated. Display data is reloaded only when the main view itself
    /// changed; a change of sub-view only refreshes the select-view menu.
    /// </summary>
    private void OnViewChanged(MainView prevMainView, int[] prevLaneDetailsSubViews, int prevAllSensorsSubView, int prevSingleSensorSubView)
    {
      if (AnyViewChange(prevMainView, prevLaneDetailsSubViews, prevAllSensorsSubView, prevSingleSensorSubView) == false) return;

      // Profiling enter and exit are each guarded by IsTiming, so the UPDATING_VIEW region is
      // timed only while profiling is on.
      if (Misc.Intellispec.ISpecProfiler.IsTiming)
          Misc.Intellispec.ISpecProfiler.enterRegion(Misc.Intellispec.ProfRegion.UPDATING_VIEW);

      if (prevMainView != m_mainView)
      {
        // Update the display data
        if (m_mainView == MainView.LaneDetails)
        {
          UpdateLaneDisplayData(true);
        }
        else if (m_mainView == MainView.SingleSensor || m_mainView == MainView.AllSensors)
        {
          UpdateSensorDisplayData(true);
        }
      }
      UpdateSelectViewMenu(true);
      if (Misc.Intellispec.ISpecProfiler.IsTiming)
        Misc.Intellispec.ISpecProfiler.exitRegion(Misc.Intellispec.ProfRegion.UPDATING_VIEW);
    }

    /// <summary>
    /// Traces the current stored view fields, tagging each segment (V) or (H) according to the main
    /// view. Unlike ShowViewChange, the lane-details top line is always tagged (V).
    /// </summary>
    private void ShowViewStates()
    {
      string mainViewName = GetMainViewName(m_mainView);
      string laneDetailsTopName = GetLaneDetailsViewName(LaneDetailsSegment.Top, m_laneDetailsTopSubView);
      string laneDetailsMiddleName = GetLaneDetailsViewName(LaneDetailsSegment.Middle, m_laneDetailsMiddleSubView);
      string laneDetailsBottomName = GetLaneDetailsViewName(LaneDetailsSegment.Bottom, m_laneDetailsBottomSubView);
      string allSensorsName = GetAllSensorsViewName(m_allSensorsSubView);
      string singleSensorName = GetSingleSensorViewName(m_singleSensorSubView);

      if (m_mainView == MainView.LaneDetails)
      {
        allSensorsName = "(H) " + allSensorsName;
        singleSensorName = "(H) " + singleSensorName;
        laneDetailsTopName = "(V) " + laneDetailsTopName;
        laneDetailsMiddleName = "(V) " + laneDetailsMiddleName;
        laneDetailsBottomName = "(V) " + laneDetailsBottomName;
      }
      else if (m_mainView == MainView.AllSensors)
      {
        allSensorsName = "(V) " + allSensorsName;
        singleSensorName = "(H) " + singleSensorName;
        laneDetailsTopName = "(V) " + laneDetailsTopName;
        laneDetailsMiddleName = "(H) " + laneDetailsMiddleName;
        laneDetailsBottomName = "(H) " + laneDetailsBottomName;
      }
      else if (m_mainView == MainView.SingleSensor)
      {
        allSensorsName = "(H) " + allSensorsName;
        singleSensorName = "(V) " + singleSensorName;
        laneDetailsTopName = "(V) " + laneDetailsTopName;
        laneDetailsMiddleName = "(H) " + laneDetailsMiddleName;
        laneDetailsBottomName = "(H) " + laneDetailsBottomName;
      }

      TraceLine("Current View States:");
      TraceLine("[Main View]           " + mainViewName);
      TraceLine("[Lane Details Top]    " + laneDetailsTopName);
      TraceLine("[Lane Details Middle] " + laneDetailsMiddleName);
      TraceLine("[Lane Details Bottom] " + laneDetailsBottomName);
      TraceLine("[All Sensors]         " + allSensorsName);
      TraceLine("[Single Sensor]       " + singleSensorName);
      TraceLine("");
    }

    /// <summary>
    /// Rebuilds the view fields from the live controls. If m_ShowSensorInformation is false, the
    /// main view is LaneDetails whatever m_ShowSpecificSensor holds. If it is true,
    /// m_ShowSpecificSensor chooses between SingleSensor and AllSensors.
    /// </summary>
    private void SaveViewStates()
    {
      m_mainView = m_ShowSensorInformation
        ? (m_ShowSpecificSensor ? MainView.SingleSensor : MainView.AllSensors)
        : MainView.LaneDetails;
      // The sub-view fields store the punch panels' SelectedIndex values exactly as they are.
      m_allSensorsSubView = punchPanel_AllSensorsView.SelectedIndex;
      m_singleSensorSubView = punchPanel_SingleSensorView.SelectedIndex;
      m_laneDetailsTopSubView = punchPanel_LaneDetailsTopView.SelectedIndex;
      m_laneDetailsMiddleSubView = punchPanel_LaneDetailsMiddleView.SelectedIndex;
      m_laneDetailsBottomSubView = punchPanel_LaneDetailsBottomView.SelectedIndex;
    }

    /// <summary>
    /// The reverse of SaveViewStates: it sets the two show-flags so that SaveViewStates would map
    /// them back to m_mainView, and brings the matching panel to the front. LaneDetails leaves
    /// m_ShowSpecificSensor unchanged, since SaveViewStates ignores it in that case. A main-view
    /// value with no case here changes nothing.
    /// </summary>
    private void EnsureMainViewVisible()
    {
      switch (m_mainView)
      {
        case MainView.LaneDetails:
          this.transPanelMoreLaneInfo.BringToFront();
          this.transPanelSensorInfo.Visible = false;
          this.transPanelMoreLaneInfo.Visible = true;
          m_ShowSensorInformation = false;
          break;
        case MainView.AllSensors:
          this.transPanelSensors.BringToFront();
          this.transPanelSensorInfo.BringToFront();
          this.transPanelSensorInfo.Visible = true;
          this.transPanelMoreLaneInfo.Visible = false;
          m_ShowSensorInformation = true;
          m_ShowSpecificSensor = false;
          break;
        case MainView.SingleSensor:
          this.transPanelSensorView.BringToFront();
          this.transPanelSensorInfo.BringToFront();
          this.transPanelSensorInfo.Visible = true;
          this.transPanelMoreLaneInfo.Visible = false;
          m_ShowSensorInformation = true;
          m_ShowSpecificSensor = true;
          break;
      }
    }

    #endregion

    #region Open the sensor view
    /// <summary>
    /// Switches to the single-sensor view for NewSensorIndex, which must be a valid index into the
    /// sensor configuration and into the per-sensor control arrays. Only the main view changes; the
    /// sub-views are passed through unchanged. If the form is already showing SingleSensor,
    /// AnyViewChange finds nothing new, and both the OnViewChanging and OnViewChanged steps return
    /// early.
    /// </summary>
    internal void OpenSensorView(int NewSensorIndex)
    {
      if (Misc.Intellispec.ISpecProfiler.IsTiming)
          Misc.Intellispec.ISpecProfiler.enterRegion(Misc.Intellispec.ProfRegion.OPEN_SENSORVIEW);

      try
      {
        // SuspendPaint is matched by ResumePaint at the end of a successful run. On a swallowed
        // exception, ResetSuspendPaint is called instead.
        panel_FOD_SensorImage.SuspendPaint();

        this.transPanelSensors.Size = new Size(350, 170);
        
        // The previous main view is captured before OnViewChanging overwrites m_mainView, so
        // OnViewChanged can still tell that the main view changed.
        MainView prevMainView = m_mainView;
        MainView newMainView = MainView.SingleSensor;
        OnViewChanging(newMainView,
          new int[] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView },
          m_allSensorsSubView, m_singleSensorSubView);

        m_ShowSpecificSensor = true;
        m_ShowSensorInformation = true;
        m_ndxDisplayedSensor = NewSensorIndex;

        TraceLine("OpenSensorView(m_ndxDisplayedSensor = {0})", m_ndxDisplayedSensor);

        LaneConfigurationLib.LaneConfiguration config = LaneConfigurationLib.LaneConfiguration.Instance();

        imageBoxSensorImage._SensorIndex = m_ndxDisplayedSensor;
        imageBoxSensorImage._SensorName = config.SensorConfiguration[m_ndxDisplayedSensor].Name;
        this.m_SensorButton[NewSensorIndex].SendToBack();
        // In single-sensor view the selected sensor's button moves to the first-row position,
        // m_sensorButtonYOffset.
        this.m_SensorButton[NewSensorIndex].Location = new Point(0, m_sensorButtonYOffset);
        this.m_SensorButton[NewSensorIndex].Visible = true;
        this.m_SensorButton[NewSensorIndex].SetOffset(m_UBGtransPanelSensorsXOffset, m_UBGtransPanelSensorsYOffset);
        // Tree View button is immediately to the right of the sensor button.
        Control treeViewButton = m_btnTreeView_ViewMode;
        // The tree-view button is placed 10 pixels to the right of the sensor button. Its bottom
        // edge sits 3 pixels above the button's bottom.
        treeViewButton.Location = new Point(m_SensorButton[NewSensorIndex].Right + 10,
                                            m_SensorButton[NewSensorIndex].Bottom - treeViewButton.Height - 3);
        // Show the tree view button only if the part program can at least be designed.
        treeViewButton.Visible = TreeViewLib.PartTreeView.Instance()._CanAtLeastDesign;

        this.m_SensorThumbnails[NewSensorIndex].Visible = false;
        // Hides every other sensor's button and thumbnail, and the graph and grid of every sensor,
        // including the selected one.
        for (int n = 0; n < config.NumberOfSensors;n++)
        {
          if (n != NewSensorIndex)
          {
            this.m_SensorButton[n].Visible = false;
            this.m_SensorThumbnails[n].Visible = false;
          }
          this.m_SensorGraph[n].Visible = false;
          this.m_SensorGrid[n].Visible = false;
        }
        this.m_SensorButton[NewSensorIndex].BringToFront();
        this.m_SensorButton[NewSensorIndex].Update();

        this.transPanelSensorView.Visible = true;
        this.pushButtonSensorFirst.Visible = false;
        this.pushButtonSensorUp.Visible = false;
        this.pushButtonSensorDown.Visible = false;
        this.pushButtonSensorLast.Visible = false;

        this.punchPanel_AllSensorsView.Visible = false;
        this.punchPanel_SingleSensorView.Visible = true;
        this.SetupSensorSelectionPanel(NewSensorIndex);
        // BeginUpdate and EndUpdate enclose the sensor index, the image mode,
        // ConfigureSingleSensorView and the tree-view selection, so m_RejectImages applies these
        // changes together.
        this.m_RejectImages.BeginUpdate();
        this.m_RejectImages.CurrentSensorIndex = m_ndxDisplayedSensor;
        // Sensor image and results are shown only when the single-sensor sub-view is Reject
        // Images.
        this.m_RejectImages.ShowSensorImageAndResults = (punchPanel_SingleSensorView.SelectedIndex == _SingleSensorView_RejectImages);
        ConfigureSingleSensorView();

        TreeViewLib.PartTreeView.Instance().SetCurrentSensorIndex(m_ndxDisplayedSensor);
        TreeViewLib.PartTreeView.Instance().SelectInspectionRequest(InspectionManagerLib.InspectionID.Root);

        this.m_RejectImages.EndUpdate();

        this.treeViewPartProgram.Visible = true;
        // The raised panel with the sensor image slot should only be visible
        // if specifically in Reject Images view.
        if (punchPanel_SingleSensorView.SelectedIndex != _SingleSensorView_RejectImages)
        {
          this.raisedPanelSensorImage.Visible = false;
        }
        // These checks read m_ndxSensorLastClicked, not NewSensorIndex. For a matching sensor the
        // image box, mass profile and raised image panel are all hidden.
        if (IsSIM(this.m_ndxSensorLastClicked) || IsFhXRay(this.m_ndxSensorLastClicked) || IsFHCPHF(this.m_ndxSensorLastClicked))
        {
          this.imageBoxSensorImage.Visible = false;
          this.massProfileBox.Visible = false;
          this.raisedPanelSensorImage.Visible = false;
        }
        // EnsureMainViewVisible must come before OnViewChanged, so the panels and flags already
        // match SingleSensor when the display data is refreshed.
        EnsureMainViewVisible();
        OnViewChanged(prevMainView,
          new int[] { m_laneDetailsTopSubView, m_laneDetailsMiddleSubView, m_laneDetailsBottomSubView },
          m_allSensorsSubView, m_singleSensorSubView);
        panel_FOD_SensorImage.ResumePaint();
      }
      catch (Exception exception)
      {
        // ResetSuspendPaint runs only when the handler swallows the exception. A rethrown
        // exception leaves the method before that line.
        if (DefaultExceptionHandler.Handle(exception)) { throw; }

        // The routine used here is brute force; it resets all controls to paint
        //   normally.  There is no easy way to store the controls with suspended
        //   paint when this exception occurred anyway, because it is a major
        //   change of display that could have involved any of the controls on
        //   the parent panel.
        panel_FOD_SensorImage.ResetSuspendPaint();
      }
      // Reached both after success and after a swallowed exception, so the OPEN_SENSORVIEW region
      // is closed in both cases.
      if (Misc.Intellispec.ISpecProfiler.IsTiming)
          Misc.Intellispec.ISpecProfiler.exitRegion(Misc.Intellispec.ProfRegion.OPEN_SENSORVIEW);

    }

    #endregion
  } // class frmLane
} // namespace Lane_GUI
