/*
 * Implements a dialog where the user switches defect recording and the defect database on or off
 * for each lane and sets two write-timing values. The constructor builds one table row per lane
 * from a template row and reads the global gates and each lane's flags. It then attaches the
 * checkbox handlers and starts a background thread. That thread watches named system events for
 * lane switch-off requests that are still pending, and posts each change to the GUI thread.
 * UpdateStatus recomputes every row's enabled state and reason text after each checkbox change or
 * thread notification, and it ends by updating the OK button. On OK, the new flags are sent to the
 * lanes and the sliders are saved; the dialog then waits on named events for lanes whose recording
 * was switched on, and closing the form stops the thread before its events are closed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Misc;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Exceptions;
using Misc.Text;
using Misc.Threads;
using Selmerix.Localization;
using System_Overview;
using PermissionsLib;
using PopupDialogLib;

namespace Lane_GUI
{
  /// <summary>
  /// Derives from PShadowForm, whose OnFormClosing2 hook is overridden further down to stop the
  /// background thread before the form's events are closed.
  /// </summary>
  public class FormDefectRecordingGlobalConfiguration : PShadowForm
  {
    /// <summary>
    /// Input from the caller. _LaneCount sizes every per-lane array. The two timing values are the
    /// initial slider positions and also the baseline that UpdateChangedState compares the sliders
    /// against.
    /// </summary>
    public class Settings
    {
      public int             _MinWriteTimePerPart_ms;
      public int             _MinDelayAfterWrite_ms;
      public int             _LaneCount;
      /// <summary>
      /// Takes a zero-based lane index; every call in this class is made only after CanAccessLane
      /// has returned true for the same index.
      /// </summary>
      public Func<int,LaneRemote> Func_GetLaneRemote;
      /// <summary>
      /// Takes the zero-based lane index and answers whether that lane's remote object may be used
      /// now.
      /// </summary>
      public Func<int,bool>       Func_CanAccessLane;
    }

    /// <summary>
    /// Current slider positions, cast from decimal to int; OnOK saves these, and UpdateChangedState
    /// compares them with the Settings values.
    /// </summary>
    public int _MinWriteTimePerPart_ms { get { return (int)sliderMinWriteTime.Value; } }
    public int _MinDelayAfterWrite_ms  { get { return (int)sliderMinDelay.Value;     } }

    /// <summary>
    /// A missing delegate means no lane counts as accessible.
    /// </summary>
    bool CanAccessLane(int ndx0Lane)
    {
      return m_settings.Func_CanAccessLane != null && m_settings.Func_CanAccessLane(ndx0Lane);
    }

    /// <summary>
    /// A list of events that owns its handles: disposing closes each non-null handle still in it.
    /// OnOK fills it with one enable-complete event per lane being switched on.
    /// </summary>
    private class WaitHandleList : List<EventWaitHandle>, IDisposable
    {
      bool disposed;

      // Use C# destructor syntax for finalization code.
      // This destructor will run only if the Dispose method 
      // does not get called.
      // It gives your base class the opportunity to finalize.
      // Do not provide destructors in types derived from this class.
      ~WaitHandleList()
      {
        // Do not re-create Dispose clean-up code here.
        // Calling Dispose(false) is optimal in terms of
        // readability and maintainability.
        Dispose(false);
      }

      //Implement IDisposable.
      // Do not make this method virtual.
      // A derived class should not be able to override this method.
      public void Dispose()
      {
        Dispose(true);
        // This object will be cleaned up by the Dispose method.
        // Therefore, you should call GC.SupressFinalize to
        // take this object off the finalization queue 
        // and prevent finalization code for this object
        // from executing a second time.
        GC.SuppressFinalize(this);
      }

      // Dispose(bool disposing) executes in two distinct scenarios.
      // If disposing equals true, the method has been called directly
      // or indirectly by a user's code. Managed and unmanaged resources
      // can be disposed.
      // If disposing equals false, the method has been called by the 
      // runtime from inside the finalizer and you should not reference 
      // other objects. Only unmanaged resources can be disposed.
      protected virtual void Dispose(bool disposing)
      {
        // Check to see if Dispose has already been called.
        if (!this.disposed)
        {
          // If disposing equals true, dispose all resources
          if (disposing)
          {
            // Handles that WaitAll or the later wait loop already removed were closed at removal,
            // so only the ones still listed are closed here.
            foreach (var wh in this)
            {
              if (wh != null)
              {
                wh.Close();
              }
            }
          }

          // Note disposing has been done.
          disposed = true;

        }
      }

      /// <summary>
      /// Waits up to timeout_ms in total, not per handle. Each handle that becomes signalled is
      /// closed and removed. Returns true only if the list is empty; handles still unsignalled stay
      /// in the list for the caller. For example, with 600 ms and 250 ms already elapsed, the next
      /// wait is 350 ms.
      /// </summary>
      public bool WaitAll(int timeout_ms)
      {
        int timeout = timeout_ms;

        var sw = new System.Diagnostics.Stopwatch();
        sw.Start();
        while (Count > 0)
        {
          // WaitAny runs on a snapshot array; the returned index also fits the list, because the
          // list is not changed between ToArray and RemoveAt.
          var ndx = WaitHandle.WaitAny(this.ToArray(), timeout);
          if (ndx != WaitHandle.WaitTimeout)
          {
            this[ndx].Close();
            this.RemoveAt(ndx);
          }
          // Remaining budget is recomputed from the total elapsed time, so repeated short waits
          // cannot add up to more than timeout_ms.
          timeout = timeout_ms - (int)sw.ElapsedMilliseconds;
          // Once the budget is used up, the result depends only on whether every handle has fired.
          if (timeout <= 0) { return (this.Count == 0); }
        }

        // Reached only when the last handle was removed before the budget ran out.
        return true;
      }
    }

    /// <summary>
    /// Placed in the Tag of each of the five controls in a lane row, so that any of them can be
    /// traced back to its zero-based lane index.
    /// </summary>
    private class LaneTag
    {
      public int LaneIndex;
    }

    /// <summary>
    /// Gates that apply to all lanes. They are read once in InitializeStatus, and any one of them
    /// being false locks both checkboxes of every row in UpdateStatus.
    /// </summary>
    private class GlobalStatus
    {
      public bool HasPermission;
      public bool RecordingPrepared;
      public bool DongleOK;
    }

    /// <summary>
    /// Per-lane state read in InitializeStatus. Only the two pending flags change afterwards,
    /// through UpdateWaitStatus on the GUI thread.
    /// </summary>
    private class LaneStatus
    {
      public bool DBExists;
      public DefectWritingInfo Info;
      /// <summary>
      /// Set when CanAccessLane was false at start; UpdateStatus then hides both checkboxes of the
      /// row and shows the disabled text as its name.
      /// </summary>
      public bool LaneNotAvailable;
      /// <summary>
      /// True for any online state other than Offline; it stays false for lanes that were not
      /// accessible.
      /// </summary>
      public bool LaneOnline;
      /// <summary>
      /// True while the lane's DisableDefectDataWriter event is unsignalled; it locks only the
      /// recording checkbox.
      /// </summary>
      public bool DDFDisablePending;
      /// <summary>
      /// True while the lane's DisableDefectDB event is unsignalled; it locks only the database
      /// checkbox.
      /// </summary>
      public bool DBDisablePending;
    }

    /// <summary>
    /// Creates a new, empty control for each cell of a template row. Any template type other than a
    /// label or a checkbox throws an exception.
    /// </summary>
    private class Factory : ITemplateControlFactory
    {
      public Control NewControl(int row, int column, Control ctrlTemplate)
      {
        if (ctrlTemplate is PTransLabelV2)
        {
          return new PTransLabelV2();
        }
        else if (ctrlTemplate is PTransCheckBoxV2)
        {
          return new PTransCheckBoxV2();
        }
        throw new IllegalDefaultCase("Unhandled control type: " + ctrlTemplate.GetType().Name);
      }

    }

    /// <summary>
    /// _undefined is the default value, so a WaitItem that leaves Target unset matches neither DB
    /// nor DDF.
    /// </summary>
    private enum Target { _undefined, DDF, DB}
    /// <summary>
    /// One notification from the background thread: either a shutdown marker or a lane and target
    /// pair. OperationPending true means the switch-off is still running, and false means it has
    /// finished.
    /// </summary>
    private struct WaitItem
    {
      /// <summary>
      /// Marks the entries for the two shutdown handles in the thread's wait list; UpdateWaitStatus
      /// ignores such entries.
      /// </summary>
      public bool ShutDown;
      public int LaneIndex;
      public Target Target;
      public bool OperationPending;
    }

    /// <summary>
    /// Maps the @-keys used with GetText to localized strings; it is filled by SetText and stays
    /// empty until then.
    /// </summary>
    private readonly StrDict m_text = new StrDict();
    private readonly Settings m_settings;
    /// <summary>
    /// This and the next four arrays hold one control per lane, indexed by zero-based lane and
    /// filled in the constructor from the table returned by CreateLaneTable.
    /// </summary>
    private readonly PTransLabelV2[] m_lblsLaneID;
    private readonly PTransLabelV2[] m_lblsLaneName;
    private readonly PTransCheckBoxV2[] m_chksDefectRecording;
    private readonly PTransCheckBoxV2[] m_chksDefectDB;
    private readonly PTransLabelV2[] m_lblsBlockedWhy;
    private readonly GlobalStatus m_globalStatus = new GlobalStatus();
    /// <summary>
    /// Entries stay null until InitializeStatus fills them, which is why OnShown checks each entry
    /// for null.
    /// </summary>
    private readonly LaneStatus[] m_laneStatus;
    /// <summary>
    /// The flags each lane had at start. An entry stays null for a lane that was not accessible,
    /// and OnOK and UpdateChangedState skip such lanes.
    /// </summary>
    private readonly DefectWritingInfo[] m_originalWritingStatus;
    /// <summary>
    /// Created and started at the end of the constructor, and stopped in OnFormClosing2.
    /// </summary>
    private Thread m_threadWaitDisableComplete;
    /// <summary>
    /// Signals the background thread to stop. Because it is manual reset, it stays signalled once
    /// set, so the thread's later zero-timeout checks still see it.
    /// </summary>
    private EventWaitHandle m_whShutDownWaitDisableCompleteThread = new EventWaitHandle(false, EventResetMode.ManualReset);
    /// <summary>
    /// Set in OnLoad; the background thread blocks on it before its first BeginInvoke.
    /// </summary>
    private EventWaitHandle m_whFormLoaded = new EventWaitHandle(false, EventResetMode.ManualReset);

    /// <summary>
    /// Hooks the CheckedChanged handlers only after InitializeStatus. This way the initial Checked
    /// assignments do not trigger a redraw for each box.
    /// </summary>
    public FormDefectRecordingGlobalConfiguration(Settings settings)
    {
      this.m_settings = settings;

      // These two arrays are sized by _LaneCount, while the control arrays below are sized by the
      // number of rows CreateLaneTable returns.
      this.m_laneStatus = new LaneStatus[settings._LaneCount];
      this.m_originalWritingStatus = new DefectWritingInfo[settings._LaneCount];

      InitializeComponent();

      // The timing panel is visible only when the current-user flag here is set, and its two
      // captions get the colour kept for such settings.
      tlThrottle.Visible = Misc.Intellispec.CurrentUser._IsSelmerixTech;
      lblCaptMinDelay.ForeColor = GUIElementsLib.ProjectColors.SelmerixTechOnlyColor;
      lblCaptMinWriteTime.ForeColor = GUIElementsLib.ProjectColors.SelmerixTechOnlyColor;

      // The designer row serves as the template, and the returned array has one row per lane. The
      // columns are lane ID, name, recording, database and reason, and the casts below depend on
      // that order.
      var ctrlArray = CreateLaneTable();
      // Rows of the returned array; with the template row plus _LaneCount - 1 added rows, this
      // equals _LaneCount.
      var nLanes = ctrlArray.GetLength(0);
      this.m_lblsLaneID = new PTransLabelV2[nLanes];
      this.m_lblsLaneName = new PTransLabelV2[nLanes];
      this.m_chksDefectRecording = new PTransCheckBoxV2[nLanes];
      this.m_chksDefectDB = new PTransCheckBoxV2[nLanes];
      this.m_lblsBlockedWhy = new PTransLabelV2[nLanes];

      for (int row = 0; row < nLanes; ++row)
      {
        // One tag object is shared by all five controls of the row.
        var laneTag = new LaneTag
        {
          LaneIndex = row
        };
        var col = 0;
        
        this.m_lblsLaneID[row]          = (PTransLabelV2)ctrlArray[row, col++];
        this.m_lblsLaneName[row]        = (PTransLabelV2)ctrlArray[row, col++];
        this.m_chksDefectRecording[row] = (PTransCheckBoxV2)ctrlArray[row, col++];
        this.m_chksDefectDB[row]        = (PTransCheckBoxV2)ctrlArray[row, col++];
        this.m_lblsBlockedWhy[row]      = (PTransLabelV2)ctrlArray[row, col++];

        // Lane numbers are shown to the user starting at one.
        this.m_lblsLaneID[row].Text = Number.Format(row+1);
        // The checkboxes have no text of their own, because the column captions above them name
        // what they control.
        this.m_chksDefectRecording[row].Text = "";
        this.m_chksDefectDB[row].Text = "";
        this.m_lblsBlockedWhy[row].Text = "";

        // The lane name is filled in only for lanes that can be reached; the others are labelled
        // in UpdateStatus.
        if (CanAccessLane(row))
        {
          LaneRemote lr = m_settings.Func_GetLaneRemote(row);
          this.m_lblsLaneName[row].Text = lr.GetLaneName();
        }

        // Names follow the pattern of the template row, so row 2 gives lblLaneID2, chkDBEnabled2
        // and so on.
        this.m_lblsLaneID[row].Name          = "lblLaneID"          + row;
        this.m_lblsLaneName[row].Name        = "lblLaneName"        + row;
        this.m_chksDefectDB[row].Name        = "chkDBEnabled"       + row;
        this.m_chksDefectRecording[row].Name = "chkRecordingEnabled"+ row;
        this.m_lblsBlockedWhy[row].Name      = "lblBlockedWhy"      + row;

        this.m_lblsLaneID[row].Tag          = laneTag;
        this.m_lblsLaneName[row].Tag        = laneTag;
        this.m_chksDefectDB[row].Tag        = laneTag;
        this.m_chksDefectRecording[row].Tag = laneTag;
        this.m_lblsBlockedWhy[row].Tag      = laneTag;
      }

      // SetText must run before InitializeStatus, because the UpdateStatus call at its end reads
      // the reason texts through GetText from the dictionary SetText fills.
      SetText();
      // The sliders start at the caller's values, so UpdateChangedState sees no slider change
      // until the user moves one.
      sliderMinWriteTime.Value = settings._MinWriteTimePerPart_ms;
      sliderMinDelay.Value = settings._MinDelayAfterWrite_ms;
      this.InitializeStatus();

      for (int row = 0; row < nLanes; ++row)
      {
        // Both checkboxes of a row run the same recomputation, so the handlers are attached only
        // after the initial Checked values are in place.
        this.m_chksDefectDB[row].CheckedChanged += this.Event_EnableDefectDB_CheckedChanged;
        this.m_chksDefectRecording[row].CheckedChanged += this.Event_EnableDefectRecording_CheckedChanged;
      }

      // The thread is started last, after the status arrays it updates have been filled.
      m_threadWaitDisableComplete = new Thread(WaitDisableCompleteThread);
      m_threadWaitDisableComplete.Name = "DefectRecording::WaitDisableCompleteThread";
      m_threadWaitDisableComplete.Start();

      new Misc.GUI.MoveHandle(lblTitle, System.Drawing.Color.Red);
    }

    /// <summary>
    /// Any change of a recording box recomputes the whole table, because one lane's box affects
    /// that lane's database box and the OK button.
    /// </summary>
    private void Event_EnableDefectRecording_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        UpdateStatus();
      }
      catch (Exception ex)
      {
        // Handle returning true means the exception has to propagate, and it is rethrown;
        // otherwise it ends here and the form stays open.
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
        {
          throw;
        }
      }
    }

    private void Event_EnableDefectDB_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        UpdateStatus();
      }
      catch (Exception ex)
      {
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
        {
          throw;
        }
      }
    }

    /// <summary>
    /// Reads the global gates and each lane's current flags. m_originalWritingStatus keeps a
    /// separate copy of the initial flags, used later to detect changes.
    /// </summary>
    private void InitializeStatus()
    {
      // Permission is checked once for the current user, so a change in permission while the
      // dialog is open is not reflected.
      this.m_globalStatus.HasPermission = PermissionsLib.Permissions.Instance().HasPermission(Misc.Intellispec.CurrentUser._User, Permission.setup_defect_recording);
      // An unknown answer, null, is treated as not prepared.
      this.m_globalStatus.RecordingPrepared = DefectDB.DefectDBAccess.IsPreparedForVersion2() ?? false;
      // Both a present key and the database feature on it are required.
      this.m_globalStatus.DongleOK = Misc.KeyLok.keylok.IsKeyLockPresent() && Misc.KeyLok.keylok.IsDefectDBEnabled();

      // Rows are counted from the control arrays, so this loop and the status array cover the same
      // lanes.
      int nLanes = this.m_lblsLaneID.Length;
      for (int row = 0; row < nLanes; ++row)
      {

        this.m_laneStatus[row] = new LaneStatus();
        // The database check takes the one-based lane number.
        this.m_laneStatus[row].DBExists = DefectDB.DefectDBAccess.DefectDBExists(row + 1);

        if (CanAccessLane(row))
        {
          // The remote object is fetched once here and used for the flags and the online state.
          var lane = m_settings.Func_GetLaneRemote(row);

          var writingInfo = lane.GetDefectWritingInfo();
          this.m_laneStatus[row].Info = writingInfo;
          this.m_laneStatus[row].LaneOnline = (lane.GetOnline() != OnlineState.Offline);
          // Baseline that UpdateChangedState and OnOK compare the checkboxes against; a lane
          // without it counts as not editable.
          this.m_originalWritingStatus[row] = new DefectWritingInfo(m_laneStatus[row].Info);
          // These assignments happen before the CheckedChanged handlers are attached, so they do
          // not trigger UpdateStatus.
          this.m_chksDefectRecording[row].Checked = this.m_originalWritingStatus[row].DefectRecordingEnabled;
          this.m_chksDefectDB[row].Checked = this.m_originalWritingStatus[row].DefectDBEnabled;
        }
        else
        {
          // The flag is read by UpdateStatus, and Info and the baseline stay null for this lane.
          this.m_laneStatus[row].LaneNotAvailable = true;
        }
      }
      // Single redraw after all lanes have been read.
      UpdateStatus();

    }

    /// <summary>
    /// Runs on the GUI thread through BeginInvoke. Shutdown items and lane indices outside the
    /// status array are ignored. The status is redrawn only if at least one item applied.
    /// </summary>
    private void UpdateWaitStatus(params WaitItem[] items)
    {
      bool anyUpdated = false;
      for (int ndx = 0; ndx < items.Length; ++ndx)
      {
        var waitItem = items[ndx];
        // Example: an item for lane 5 with only 4 lanes is skipped, while an item for lane 1 with
        // Target DB sets DBDisablePending to its OperationPending value.
        if (!waitItem.ShutDown && waitItem.LaneIndex >= 0 && waitItem.LaneIndex < this.m_laneStatus.Length)
        {
          if (waitItem.Target == Target.DB)
          {
            this.m_laneStatus[waitItem.LaneIndex].DBDisablePending = waitItem.OperationPending;
          }
          else if (waitItem.Target == Target.DDF)
          {
            this.m_laneStatus[waitItem.LaneIndex].DDFDisablePending = waitItem.OperationPending;
          }
          // Counted even when Target is _undefined, which changes no flag but still causes a
          // redraw.
          anyUpdated = true;
        }
      }
      if (anyUpdated)
      {
        UpdateStatus();
      }
    }


    /// <summary>
    /// Recomputes, for every lane, whether each checkbox is enabled and which reason is shown. Each
    /// later check overwrites blockedWhy, so the last matching rule wins. The order of priority,
    /// from lowest to highest, is: recording required, permission, offline only, preparation,
    /// dongle, pending request.
    /// </summary>
    private void UpdateStatus()
    {
      int nLanes = this.m_lblsLaneID.Length;
      // Set when any row shows a reason; it decides whether the reason column caption is visible.
      bool   anyBlocked = false;
      for (int row = 0; row < nLanes; ++row)
      {
        {
          // Holds the permission and online reasons as flags. These are turned into text only
          // after the recording rule, so they can override it.
          GUIInteractionRequirements why = 0;

          bool enableChkRecording = true;
          bool enableChkDB = true;

          // Missing permission locks both boxes in every row; its text is chosen below, after the
          // recording rule.
          if (!m_globalStatus.HasPermission)
          {
            why           |= GUIInteractionRequirements.userpermission;
            enableChkRecording = false;
            enableChkDB        = false;
          }
          // No reason text is set for a lane that is not available, so such a row shows a reason
          // only if a later rule also applies.
          if (m_laneStatus[row].LaneNotAvailable)
          {
            m_lblsLaneName[row].Text  = GetText("@Disabled");
            m_chksDefectRecording[row].Visible = false;
            m_chksDefectDB[row].Visible = false;
            enableChkRecording = false;
            enableChkDB = false;
          }
          // Settings can be changed only while the lane is offline. Any online state other than
          // Offline locks both checkboxes.
          if (m_laneStatus[row].LaneOnline)
          {
            why           |= GUIInteractionRequirements.offlineonly;
            enableChkRecording = false;
            enableChkDB = false;
          }

          string blockedWhy = "";
          // The database option depends on recording. Unchecking recording also unchecks and locks
          // the database checkbox for that lane.
          if (!m_chksDefectRecording[row].Checked)
          {
            blockedWhy = GetText("@Defect Recording Required");
            enableChkDB = false;
            m_chksDefectDB[row].Checked = false;
          }
          // The online rule is tested after the permission rule, so a lane that is online shows
          // Offline Only even when permission is missing.
          if (why != 0)
          {
            if ((why & GUIInteractionRequirements.userpermission) == GUIInteractionRequirements.userpermission)
            {
              blockedWhy = GetText("@Permission Required");
            }
            if ((why & GUIInteractionRequirements.offlineonly) == GUIInteractionRequirements.offlineonly)
            {
              blockedWhy = GetText("@Offline Only");
            }
          }
          // A missing per-lane database blocks only the database checkbox, while recording stays
          // available.
          if (!m_laneStatus[row].DBExists)
          {
            blockedWhy = GetText("@Preparation Required");
            enableChkDB = false;
          }
          if (!m_globalStatus.RecordingPrepared)
          {
            blockedWhy = GetText("@Preparation Required");
            enableChkDB = false;
            enableChkRecording = false;
          }
          if (!m_globalStatus.DongleOK)
          {
            blockedWhy = GetText("@Dongle Missing");
            enableChkDB = false;
            enableChkRecording = false;
          }
          // While a switch-off is still running, only the checkbox of the target concerned is
          // locked.
          if (m_laneStatus[row].DDFDisablePending)
          {
            blockedWhy = GetText("@Request Pending");
            enableChkRecording = false;
          }
          if (m_laneStatus[row].DBDisablePending)
          {
            blockedWhy = GetText("@Request Pending");
            enableChkDB = false;
          }

          // The enabled state is applied only once per row, after all rules have run, so no rule
          // can be undone by a later one.
          m_chksDefectRecording[row].Enabled = enableChkRecording;
          m_chksDefectDB[row].Enabled = enableChkDB;
          m_lblsBlockedWhy[row].Text = blockedWhy;
          if (blockedWhy != "")
          {
            anyBlocked = true;
          }
        }
      }
      // The column caption is shown only if at least one lane shows a reason.
      lblCaptBlockedWhy._ShowText = anyBlocked ? ShowMode.ShowIfNotBlank : ShowMode.DoNotShow;

      // Runs last because the line above may have changed checkbox states.
      UpdateChangedState();
    }

    protected override void OnLoad(EventArgs e)
    {
      // The window handle already exists when Load is raised, which is the condition the waiting
      // thread needs before it may call BeginInvoke.
      m_whFormLoaded.Set();
      base.OnLoad(e);
      // Sizing runs after base.OnLoad, so the window is placed using the lane rows and texts set
      // in the constructor.
      this.DoLayout();
    }

    /// <summary>
    /// After showing the form, points the user to the preparation menu if the global preparation is
    /// missing or any lane has no database.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      bool anyMissing = false;
      // When the global preparation is missing, the lanes are not checked, because a single
      // message covers both cases.
      if (!m_globalStatus.RecordingPrepared)
      {
        anyMissing = true;
      }
      else
      {
        for (int ndx = 0; ndx < m_laneStatus.Length; ++ndx)
        {
          // The null check covers any slot that InitializeStatus has not filled.
          if (m_laneStatus[ndx] != null && !m_laneStatus[ndx].DBExists)
          {
            anyMissing = true;
            break;
          }          
        }
      }
      if (anyMissing)
      {
        // Shown only after the form is visible, so the message appears over the dialog rather than
        // before it.
        PMessageBox.Show(
          Msg.S(Str.For_initial_preparation_of_the_defect_database_please_check_R0_in_the_R1_menu_on_the_Lane_Overview_.Dflt, 
            Msg.F(Str.Defect_Recording.DefectDB), 
            Msg.F(Str.Select_Features.MenuTitle)), 
          Msg.F_Caps(Str.Preparation_Required.Dflt));
      }
    }

    /// <summary>
    /// Sizes the form from the title, the main table and the button strip, with their margins and
    /// the form padding, then places it on screen.
    /// </summary>
    private void DoLayout()
    {
      // Forces tlMain to lay out now, so its auto-sized Width and Height include every lane row
      // before they are summed.
      this.tlMain.PerformLayout();

      int contentWidth, contentHeight;
      // Example: with zero form padding and the template margins of 28 and 31 around a width of
      // 972, the content width is 1031.
      contentWidth = base.Padding.Left
        + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right
        + base.Padding.Right;
      // The height is stacked from the bottom of the title down through the table and the button
      // strip, each with its vertical margins.
      contentHeight = lblTitle.Bottom + lblTitle.Margin.Bottom
        + tlMain.Margin.Top + tlMain.Height + tlMain.Margin.Bottom 
        + ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom
        + base.Padding.Bottom;

      // The form is sized and placed from the computed content size instead of its designer
      // ClientSize.
      Misc.GUI.LayoutHelper.PlaceOnScreen(this, contentWidth, contentHeight);

      // The title label is laid out after the form size is final, since it spans the form's width.
      lblTitle.PerformLayoutAsTitleLabel();
    }

    private void SetText()
    {
      // Cleared first, so each call rebuilds the dictionary from scratch.
      m_text.Clear();
      m_text.Add("@Defect Database", Str.Defect_Database.Dflt);
      m_text.Add("@Defect Recording", Str.Defect_Recording.DefectDB);
      m_text.Add("@Defect Recording Required", Str.Defect_Recording_Required.DefectDB);
      m_text.Add("@Disabled", Str.Disabled.Dflt);
      m_text.Add("@Disabled_Lane", Str.Disabled.Lane);
      m_text.Add("@Dongle Missing", Str.Dongle_Missing.Dflt);
      m_text.Add("@Min. write time per part", Str.Min_write_time_per_part.DefectDBTuning);
      m_text.Add("@Min. delay after write", Str.Min_delay_after_write.DefectDBTuning);
      m_text.Add("@ms", Str.ms.Unit);
      m_text.Add("@Global Defect Recording Settings", Str.Global_Defect_Recording_Settings.DefectDB);
      m_text.Add("@Lane", Term.Lane.Dflt);
      m_text.Add("@Name", Str.Name.Dflt);
      m_text.Add("@Offline Only", Str.Offline_Only.Dflt);
      m_text.Add("@Permission Required", Str.Permission_Required.Dflt);
      m_text.Add("@Preparation Required", Str.Preparation_Required.Dflt);
      m_text.Add("@Request Pending", Str.Request_Pending.Dflt);
      m_text.Add("@Why Blocked?", Str.Why_Blocked_.Caption);
      // Applies the texts that were just loaded to the captions and the reason labels.
      ReSetText();
    }

    private void ReSetText()
    {
      // The same text is used for the title label and for the window caption.
      this.lblTitle.Text = this.Text = GetText("@Global Defect Recording Settings");
      this.lblCaptMinWriteTime.Text = GetText("@Min. write time per part");
      this.lblCaptMinDelay.Text= GetText("@Min. delay after write");
      this.lblUnitMinDelay.Text = GetText("@ms");
      this.lblUnitMinWriteTime.Text = GetText("@ms");
      this.lblCaptLaneID.Text = GetText("@Lane");
      this.lblCaptLaneName.Text = GetText("@Name");
      this.lblCaptDBEnabled.Text = GetText("@Defect Database");
      this.lblCaptRecording.Text = GetText("@Defect Recording");
      this.lblCaptBlockedWhy.Text = GetText("@Why Blocked?");
      for (int ndx = 0; ndx < this.m_lblsBlockedWhy.Length; ++ndx)
      {
        // Gives the label every reason text it can show, so the layout can fit the longest of
        // them.
        m_lblsBlockedWhy[ndx].SetLayoutTexts(new string[] 
        {
          GetText("@Offline Only"),
          GetText("@Permission Required"),
          GetText("@Preparation Required"),
          GetText("@Dongle Missing"),
          GetText("@Defect Recording Required"),
          GetText("@Request Pending")
        });
      }
    }
    
    /// <summary>
    /// Runs on its own thread for as long as the form is open. It first finds which lanes have a
    /// switch-off still pending, and then loops, waiting until one finishes or a shutdown is
    /// signalled, and posts each change to the GUI thread.
    /// </summary>
    private void WaitDisableCompleteThread()
    {

      try
      {
        // The trace lines mark the start and the end of this thread for debugging.
        TraceLine("WaitDisableCompleteThread started.");

        // Per-lane handles of switch-off requests still pending; a null entry means nothing is
        // pending for that lane's target.
        var dbWaitHandles = new EventWaitHandle[this.m_settings._LaneCount];
        var ddfWaitHandles = new EventWaitHandle[this.m_settings._LaneCount];

        // Collects the initial pending state, which is sent to the GUI in one batch once the form
        // can accept BeginInvoke.
        List<WaitItem> waitNotifications = new List<WaitItem>();


        // Both arrays have _LaneCount entries, so one pass opens both events of each lane.
        for (int ndx = 0; ndx < dbWaitHandles.Length; ++ndx)
        {
          bool isNew;
          // Lanes are numbered from one in event names, so lane index 0 opens
          // "DisableDefectDB_L1".
          var ewh = new EventWaitHandle(false, EventResetMode.ManualReset, "DisableDefectDB_L" + (ndx + 1), out isNew);
          // A newly created event means no request exists, and an already signalled one means the
          // switch-off has finished. Either way there is nothing to wait for, so the handle is
          // closed at once.
          if (isNew || ewh.WaitOne(0))
          {
            ewh.Close();
          }
          else
          {
            dbWaitHandles[ndx] = ewh;
            waitNotifications.Add(new WaitItem
            {
              LaneIndex = ndx,
              OperationPending = true,
              Target = Target.DB,
            });
          }

          // Same test for the defect data writer switch-off of this lane.
          ewh = new EventWaitHandle(false, EventResetMode.ManualReset, "DisableDefectDataWriter_L" + (ndx + 1), out isNew);
          // A DDF handle stays open in its array only while the switch-off is pending; otherwise
          // its slot stays null.
          if (isNew || ewh.WaitOne(0))
          {
            ewh.Close();
          }
          else
          {
            ddfWaitHandles[ndx] = ewh;
            waitNotifications.Add(new WaitItem
            {
              LaneIndex = ndx,
              OperationPending = true,
              Target = Target.DDF,
            });
          }
        }


        // BeginInvoke needs the form's window handle. OnLoad sets this event, so the thread blocks
        // here until the handle exists.
        m_whFormLoaded.WaitOne();

        // The form may already be closing; posting to it then would reach a disposed control.
        if (!m_whShutDownWaitDisableCompleteThread.WaitOne(0))
        {
          // The cast to object passes the whole array as one argument; without it, BeginInvoke
          // would spread the array over its params list.
          this.BeginInvoke(new Action<WaitItem[]>(this.UpdateWaitStatus), (object)waitNotifications.ToArray());
        }

        // Only a shutdown item sets this; finished lane switch-offs leave the loop running.
        bool done = false;
        // A named event shared with the rest of the application. When it is signalled, this thread
        // stops waiting.
        using (var whAppTerminated = new EventWaitHandle(false, EventResetMode.ManualReset, "Selmerix_IntellispecShutDown"))
        {
          // Holds only the handles of the current pass and is rebuilt each time around the loop.
          var whs = new List<EventWaitHandle>();
          // From here on, whs and waitNotifications are parallel lists. The index returned by
          // WaitAny selects the matching WaitItem, so both lists must be filled in the same order.
          waitNotifications.Clear();


          // Each pass rebuilds both lists from the handles still pending. This keeps the indices
          // aligned after a handle has been removed.
          while (!done)
          {
            // The two shutdown handles always sit at indices 0 and 1, ahead of any lane handles.
            whs.Add(whAppTerminated);
            waitNotifications.Add(new WaitItem
            {
              ShutDown = true,
            });

            whs.Add(m_whShutDownWaitDisableCompleteThread);
            waitNotifications.Add(new WaitItem
            {
              ShutDown = true,
            });


            // Lane handles are added in lane order, DB before DDF, matching the order of the
            // WaitItems added beside them.
            for (int ndx = 0; ndx < this.m_settings._LaneCount; ++ndx)
            {
              if (dbWaitHandles[ndx] != null)
              {
                whs.Add(dbWaitHandles[ndx]);
                waitNotifications.Add(new WaitItem
                {
                  Target = Target.DB,
                  LaneIndex = ndx,
                });
              }
              if (ddfWaitHandles[ndx] != null)
              {
                whs.Add(ddfWaitHandles[ndx]);
                waitNotifications.Add(new WaitItem
                {
                  Target = Target.DDF,
                  LaneIndex = ndx,
                });
              }
            }

            if (whs.Count == 1)
            {
              break;
            }

            WaitHandle[] an = whs.ToArray();
            // Blocks with no timeout until the application shuts down, the form closes, or a lane
            // finishes a switch-off.
            var ndxWaitTriggered = WaitHandle.WaitAny(an);
            // Example: with lane 0 DB pending and lane 2 DDF pending, the array is shutdown,
            // shutdown, lane 0 DB, lane 2 DDF; a return of 3 selects the lane 2 DDF item.
            var wiNotification = waitNotifications[ndxWaitTriggered];

            // On shutdown, every handle in the list is closed and the loop ends.
            if (wiNotification.ShutDown)
            {
              // Closes both shutdown handles as well as every lane handle still pending.
              foreach (var wh in whs)
              {
                wh.Close();
              }
              done = true;
            }
            else
            {
              // Skip the GUI update if the form is already closing.
              if (!m_whShutDownWaitDisableCompleteThread.WaitOne(0))
              {
                // OperationPending is left false in this item, so UpdateWaitStatus clears the
                // pending flag for the lane.
                this.BeginInvoke(new Action<WaitItem[]>(this.UpdateWaitStatus), 
                  new WaitItem[] { wiNotification } );
              }
              // The finished handle is closed and its slot cleared, so later passes no longer wait
              // on it.
              an[ndxWaitTriggered].Close();
              // Clearing the slot removes the handle from the next rebuilt list, which keeps the
              // two lists aligned.
              if (wiNotification.Target == Target.DB)
              {
                dbWaitHandles[wiNotification.LaneIndex] = null;
              }
              else if (wiNotification.Target == Target.DDF)
              {
                ddfWaitHandles[wiNotification.LaneIndex] = null;
              }
              // Both lists are emptied together so the next pass rebuilds them in step.
              whs.Clear();
              waitNotifications.Clear();
            }
          } // while(!done)
        } // using (var whAppTerminated ...)
      }
      catch (ThreadAbortException)
      {
        // An aborted thread ends quietly after tracing, without going through the exception
        // handler.
        TraceLine("WaitDisableCompleteThread ABORTED!");
        return;
      }
      catch (Exception ex)
      {
        // Other exceptions go to the shared handler; if it does not ask for a rethrow, the thread
        // ends normally.
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
        {
          throw;
        }
      }
      TraceLine("WaitDisableCompleteThread returns.");
    }

    /// <summary>
    /// Forwards to m_text; this class passes only keys that SetText adds.
    /// </summary>
    private string GetText(string sKeyFormat, params ArgBase[] args)
    {
      return m_text.GetText(sKeyFormat, args);
    }


    /// <summary>
    /// Builds the template layout: the two sliders in tlThrottle, one caption row and one lane row
    /// in tlEnabled, and the button strip. The OK and Cancel, slider ValueChanged handlers are
    /// attached here as well.
    /// </summary>
    private void InitializeComponent()
    {
      this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
      this.lblTitle = new PopupDialogLib.PTransLabelV2();
      this.sliderMinWriteTime = new PopupDialogLib.ucHSlider();
      this.sliderMinDelay = new PopupDialogLib.ucHSlider();
      this.lblCaptMinWriteTime = new PopupDialogLib.PTransLabelV2();
      this.lblCaptMinDelay = new PopupDialogLib.PTransLabelV2();
      this.chkRecordingEnabled0 = new PopupDialogLib.PTransCheckBoxV2();
      this.chkDBEnabled0 = new PopupDialogLib.PTransCheckBoxV2();
      this.lblLaneID0 = new PopupDialogLib.PTransLabelV2();
      this.lblCaptLaneID = new PopupDialogLib.PTransLabelV2();
      this.lblCaptRecording = new PopupDialogLib.PTransLabelV2();
      this.lblCaptDBEnabled = new PopupDialogLib.PTransLabelV2();
      this.tlEnabled = new PopupDialogLib.PTransTableLayoutPanel();
      this.lblBlockedWhy0 = new PopupDialogLib.PTransLabelV2();
      this.lblCaptBlockedWhy = new PopupDialogLib.PTransLabelV2();
      this.lblLaneName0 = new PopupDialogLib.PTransLabelV2();
      this.lblCaptLaneName = new PopupDialogLib.PTransLabelV2();
      this.tlThrottle = new PopupDialogLib.PTransTableLayoutPanel();
      this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
      this.lblUnitMinWriteTime = new PopupDialogLib.PTransLabelV2();
      this.lblUnitMinDelay = new PopupDialogLib.PTransLabelV2();
      ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptMinWriteTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptMinDelay)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblLaneID0)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptLaneID)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptRecording)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptDBEnabled)).BeginInit();
      this.tlEnabled.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lblBlockedWhy0)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptBlockedWhy)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblLaneName0)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptLaneName)).BeginInit();
      this.tlThrottle.SuspendLayout();
      this.tlMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lblUnitMinWriteTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblUnitMinDelay)).BeginInit();
      this.SuspendLayout();
      // 
      // ucControlButtons
      // 
      this.ucControlButtons._ButtonGap = 10;
      this.ucControlButtons._ButtonSize = 85;
      this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)(187));
      this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)(3));
      this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ucControlButtons.AutoSize = true;
      this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
      this.ucControlButtons.Location = new System.Drawing.Point(829, 422);
      this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 30, 12, 12);
      this.ucControlButtons.Name = "ucControlButtons";
      this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
      this.ucControlButtons.TabIndex = 3;
      this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
      // 
      // lblTitle
      // 
      this.lblTitle._AutoAdjustFontSize = false;
      this.lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.lblTitle._LineSkip_em = 0.1F;
      this.lblTitle._MinFontSize_points = 8F;
      this.lblTitle._PinTextLayout = false;
      this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblTitle._ShowText = PopupDialogLib.ShowMode.ShowRegardlessOfContent;
      this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      this.lblTitle._UseEqualVerticalSpacing = false;
      this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
      this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTitle.ForeColor = System.Drawing.Color.Black;
      this.lblTitle.Location = new System.Drawing.Point(12, 12);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(1009, 40);
      this.lblTitle.TabIndex = 4;
      this.lblTitle.TabStop = false;
      this.lblTitle.Text = "lblTitle";
      this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // sliderMinWriteTime
      // 
      this.sliderMinWriteTime._FastStep = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.sliderMinWriteTime._LayoutVisibility = PopupDialogLib.LayoutVisibility.TextAndSlider;
      this.sliderMinWriteTime._NumberOfDecimals = ((uint)(0u));
      this.sliderMinWriteTime._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
      this.sliderMinWriteTime._PinSliderWidth = false;
      this.sliderMinWriteTime._ShowBounds = PopupDialogLib.ShowMode.DoNotShow;
      this.sliderMinWriteTime._SliderToUpDownGap = 30;
      this.sliderMinWriteTime._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.sliderMinWriteTime.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.sliderMinWriteTime.Location = new System.Drawing.Point(3, 23);
      this.sliderMinWriteTime.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.sliderMinWriteTime.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.sliderMinWriteTime.Name = "sliderMinWriteTime";
      this.sliderMinWriteTime.Size = new System.Drawing.Size(651, 45);
      this.sliderMinWriteTime.TabIndex = 6;
      this.sliderMinWriteTime.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
      this.sliderMinWriteTime.ValueChanged += new System.EventHandler(this.Event_sliderMinWriteTime_ValueChanged);
      // 
      // sliderMinDelay
      // 
      this.sliderMinDelay._FastStep = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.sliderMinDelay._LayoutVisibility = PopupDialogLib.LayoutVisibility.TextAndSlider;
      this.sliderMinDelay._NumberOfDecimals = ((uint)(0u));
      this.sliderMinDelay._NumberStyle = Misc.GUI.BasicNumberStyle.FloatingPoint;
      this.sliderMinDelay._PinSliderWidth = false;
      this.sliderMinDelay._ShowBounds = PopupDialogLib.ShowMode.DoNotShow;
      this.sliderMinDelay._SliderToUpDownGap = 30;
      this.sliderMinDelay._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.sliderMinDelay.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.sliderMinDelay.Location = new System.Drawing.Point(3, 114);
      this.sliderMinDelay.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.sliderMinDelay.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.sliderMinDelay.Name = "sliderMinDelay";
      this.sliderMinDelay.Size = new System.Drawing.Size(651, 45);
      this.sliderMinDelay.TabIndex = 7;
      this.sliderMinDelay.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.sliderMinDelay.ValueChanged += new System.EventHandler(this.Event_sliderMinDelay_ValueChanged);
      // 
      // lblCaptMinWriteTime
      // 
      this.lblCaptMinWriteTime._AutoAdjustFontSize = false;
      this.lblCaptMinWriteTime._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.lblCaptMinWriteTime._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.lblCaptMinWriteTime._LineSkip_em = 0.1F;
      this.lblCaptMinWriteTime._MinFontSize_points = 8F;
      this.lblCaptMinWriteTime._PinTextLayout = false;
      this.lblCaptMinWriteTime._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptMinWriteTime._ShowText = PopupDialogLib.ShowMode.ShowRegardlessOfContent;
      this.lblCaptMinWriteTime._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptMinWriteTime._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      this.lblCaptMinWriteTime._UseEqualVerticalSpacing = false;
      this.lblCaptMinWriteTime.AutoSize = true;
      this.lblCaptMinWriteTime.ForeColor = System.Drawing.Color.Magenta;
      this.lblCaptMinWriteTime.Location = new System.Drawing.Point(3, 3);
      this.lblCaptMinWriteTime.Name = "lblCaptMinWriteTime";
      this.lblCaptMinWriteTime.Size = new System.Drawing.Size(162, 14);
      this.lblCaptMinWriteTime.TabIndex = 8;
      this.lblCaptMinWriteTime.TabStop = false;
      this.lblCaptMinWriteTime.Text = "lblCaptMinWriteTime";
      this.lblCaptMinWriteTime.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // lblCaptMinDelay
      // 
      this.lblCaptMinDelay._AutoAdjustFontSize = false;
      this.lblCaptMinDelay._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.lblCaptMinDelay._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.lblCaptMinDelay._LineSkip_em = 0.1F;
      this.lblCaptMinDelay._MinFontSize_points = 8F;
      this.lblCaptMinDelay._PinTextLayout = false;
      this.lblCaptMinDelay._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptMinDelay._ShowText = PopupDialogLib.ShowMode.ShowRegardlessOfContent;
      this.lblCaptMinDelay._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptMinDelay._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      this.lblCaptMinDelay._UseEqualVerticalSpacing = false;
      this.lblCaptMinDelay.AutoSize = true;
      this.lblCaptMinDelay.ForeColor = System.Drawing.Color.Magenta;
      this.lblCaptMinDelay.Location = new System.Drawing.Point(3, 94);
      this.lblCaptMinDelay.Name = "lblCaptMinDelay";
      this.lblCaptMinDelay.Size = new System.Drawing.Size(129, 14);
      this.lblCaptMinDelay.TabIndex = 9;
      this.lblCaptMinDelay.TabStop = false;
      this.lblCaptMinDelay.Text = "lblCaptMinDelay";
      this.lblCaptMinDelay.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // chkRecordingEnabled0
      // 
      this.chkRecordingEnabled0._AutoAdjustFontSize = false;
      this.chkRecordingEnabled0._BoxToTextGap = 10;
      this.chkRecordingEnabled0._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
      this.chkRecordingEnabled0._CheckboxSize = 41;
      this.chkRecordingEnabled0._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
      this.chkRecordingEnabled0._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.TrueChecked;
      this.chkRecordingEnabled0._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.chkRecordingEnabled0._ImageCheckedDisabled = IntellispecResources.PoolIcon.blank1;
      this.chkRecordingEnabled0._ImageCheckedEnabled = IntellispecResources.PoolIcon.checkbox_checked_enabled;
      this.chkRecordingEnabled0._ImageUncheckedDisabled = IntellispecResources.PoolIcon.checkbox_disabled;
      this.chkRecordingEnabled0._ImageUncheckedEnabled = IntellispecResources.PoolIcon.checkbox_unchecked_enabled;
      this.chkRecordingEnabled0._LineSkip_em = 0.1F;
      this.chkRecordingEnabled0._MinFontSize_points = 8F;
      this.chkRecordingEnabled0.AutoSize = true;
      this.chkRecordingEnabled0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.chkRecordingEnabled0.Checked = false;
      this.chkRecordingEnabled0.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.chkRecordingEnabled0.Location = new System.Drawing.Point(322, 37);
      this.chkRecordingEnabled0.Margin = new System.Windows.Forms.Padding(40, 3, 3, 3);
      this.chkRecordingEnabled0.Name = "chkRecordingEnabled0";
      this.chkRecordingEnabled0.Padding = new System.Windows.Forms.Padding(1);
      this.chkRecordingEnabled0.Size = new System.Drawing.Size(239, 47);
      this.chkRecordingEnabled0.TabIndex = 10;
      this.chkRecordingEnabled0.Text = "chkRecordingEnabled0";
      // 
      // chkDBEnabled0
      // 
      this.chkDBEnabled0._AutoAdjustFontSize = false;
      this.chkDBEnabled0._BoxToTextGap = 10;
      this.chkDBEnabled0._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
      this.chkDBEnabled0._CheckboxSize = 41;
      this.chkDBEnabled0._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
      this.chkDBEnabled0._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.TrueChecked;
      this.chkDBEnabled0._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.chkDBEnabled0._ImageCheckedDisabled = IntellispecResources.PoolIcon.blank1;
      this.chkDBEnabled0._ImageCheckedEnabled = IntellispecResources.PoolIcon.checkbox_checked_enabled;
      this.chkDBEnabled0._ImageUncheckedDisabled = IntellispecResources.PoolIcon.checkbox_disabled;
      this.chkDBEnabled0._ImageUncheckedEnabled = IntellispecResources.PoolIcon.checkbox_unchecked_enabled;
      this.chkDBEnabled0._LineSkip_em = 0.1F;
      this.chkDBEnabled0._MinFontSize_points = 8F;
      this.chkDBEnabled0.AutoSize = true;
      this.chkDBEnabled0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.chkDBEnabled0.Checked = false;
      this.chkDBEnabled0.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.chkDBEnabled0.Location = new System.Drawing.Point(604, 37);
      this.chkDBEnabled0.Margin = new System.Windows.Forms.Padding(40, 3, 3, 3);
      this.chkDBEnabled0.Name = "chkDBEnabled0";
      this.chkDBEnabled0.Padding = new System.Windows.Forms.Padding(1);
      this.chkDBEnabled0.Size = new System.Drawing.Size(184, 47);
      this.chkDBEnabled0.TabIndex = 11;
      this.chkDBEnabled0.Text = "chkDBEnabled0";
      // 
      // lblLaneID0
      // 
      this.lblLaneID0._AutoAdjustFontSize = false;
      this.lblLaneID0._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.lblLaneID0._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.lblLaneID0._LineSkip_em = 0.1F;
      this.lblLaneID0._MinFontSize_points = 8F;
      this.lblLaneID0._PinTextLayout = false;
      this.lblLaneID0._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblLaneID0._ShowText = PopupDialogLib.ShowMode.ShowRegardlessOfContent;
      this.lblLaneID0._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblLaneID0._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      this.lblLaneID0._UseEqualVerticalSpacing = false;
      this.lblLaneID0.AutoSize = true;
      this.lblLaneID0.Location = new System.Drawing.Point(3, 54);
      this.lblLaneID0.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
      this.lblLaneID0.Name = "lblLaneID0";
      this.lblLaneID0.Size = new System.Drawing.Size(85, 11);
      this.lblLaneID0.TabIndex = 12;
      this.lblLaneID0.TabStop = false;
      this.lblLaneID0.Text = "lblLaneID0";
      this.lblLaneID0.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // lblCaptLaneID
      // 
      this.lblCaptLaneID._AutoAdjustFontSize = false;
      this.lblCaptLaneID._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.lblCaptLaneID._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.lblCaptLaneID._LineSkip_em = 0.1F;
      this.lblCaptLaneID._MinFontSize_points = 8F;
      this.lblCaptLaneID._PinTextLayout = false;
      this.lblCaptLaneID._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptLaneID._ShowText = PopupDialogLib.ShowMode.ShowRegardlessOfContent;
      this.lblCaptLaneID._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptLaneID._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      this.lblCaptLaneID._UseEqualVerticalSpacing = false;
      this.lblCaptLaneID.AutoSize = true;
      this.lblCaptLaneID.Location = new System.Drawing.Point(3, 0);
      this.lblCaptLaneID.Margin = new System.Windows.Forms.Padding(3, 0, 3, 20);
      this.lblCaptLaneID.Name = "lblCaptLaneID";
      this.lblCaptLaneID.Size = new System.Drawing.Size(113, 14);
      this.lblCaptLaneID.TabIndex = 13;
      this.lblCaptLaneID.TabStop = false;
      this.lblCaptLaneID.Text = "lblCaptLaneID";
      this.lblCaptLaneID.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // lblCaptRecording
      // 
      this.lblCaptRecording._AutoAdjustFontSize = false;
      this.lblCaptRecording._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.lblCaptRecording._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.lblCaptRecording._LineSkip_em = 0.1F;
      this.lblCaptRecording._MinFontSize_points = 8F;
      this.lblCaptRecording._PinTextLayout = false;
      this.lblCaptRecording._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptRecording._ShowText = PopupDialogLib.ShowMode.ShowRegardlessOfContent;
      this.lblCaptRecording._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptRecording._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      this.lblCaptRecording._UseEqualVerticalSpacing = false;
      this.lblCaptRecording.AutoSize = true;
      this.lblCaptRecording.Location = new System.Drawing.Point(302, 0);
      this.lblCaptRecording.Margin = new System.Windows.Forms.Padding(20, 0, 3, 20);
      this.lblCaptRecording.Name = "lblCaptRecording";
      this.lblCaptRecording.Size = new System.Drawing.Size(135, 14);
      this.lblCaptRecording.TabIndex = 14;
      this.lblCaptRecording.TabStop = false;
      this.lblCaptRecording.Text = "lblCaptRecording";
      this.lblCaptRecording.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // lblCaptDBEnabled
      // 
      this.lblCaptDBEnabled._AutoAdjustFontSize = false;
      this.lblCaptDBEnabled._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.lblCaptDBEnabled._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.lblCaptDBEnabled._LineSkip_em = 0.1F;
      this.lblCaptDBEnabled._MinFontSize_points = 8F;
      this.lblCaptDBEnabled._PinTextLayout = false;
      this.lblCaptDBEnabled._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptDBEnabled._ShowText = PopupDialogLib.ShowMode.ShowRegardlessOfContent;
      this.lblCaptDBEnabled._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptDBEnabled._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      this.lblCaptDBEnabled._UseEqualVerticalSpacing = false;
      this.lblCaptDBEnabled.AutoSize = true;
      this.lblCaptDBEnabled.Location = new System.Drawing.Point(584, 0);
      this.lblCaptDBEnabled.Margin = new System.Windows.Forms.Padding(20, 0, 3, 20);
      this.lblCaptDBEnabled.Name = "lblCaptDBEnabled";
      this.lblCaptDBEnabled.Size = new System.Drawing.Size(144, 14);
      this.lblCaptDBEnabled.TabIndex = 15;
      this.lblCaptDBEnabled.TabStop = false;
      this.lblCaptDBEnabled.Text = "lblCaptDBEnabled";
      this.lblCaptDBEnabled.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // tlEnabled
      // 
      this.tlEnabled._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.tlEnabled._ShowBorder = PopupDialogLib.ShowMode.DoNotShow;
      this.tlEnabled.AutoSize = true;
      this.tlEnabled.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tlEnabled.ColumnCount = 5;
      this.tlEnabled.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlEnabled.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlEnabled.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlEnabled.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlEnabled.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlEnabled.Controls.Add(this.lblBlockedWhy0, 4, 1);
      this.tlEnabled.Controls.Add(this.lblCaptBlockedWhy, 4, 0);
      this.tlEnabled.Controls.Add(this.lblLaneName0, 1, 1);
      this.tlEnabled.Controls.Add(this.lblCaptLaneID, 0, 0);
      this.tlEnabled.Controls.Add(this.lblCaptLaneName, 1, 0);
      this.tlEnabled.Controls.Add(this.chkDBEnabled0, 3, 1);
      this.tlEnabled.Controls.Add(this.lblCaptDBEnabled, 3, 0);
      this.tlEnabled.Controls.Add(this.lblLaneID0, 0, 1);
      this.tlEnabled.Controls.Add(this.lblCaptRecording, 2, 0);
      this.tlEnabled.Controls.Add(this.chkRecordingEnabled0, 2, 1);
      this.tlEnabled.Location = new System.Drawing.Point(3, 228);
      this.tlEnabled.Name = "tlEnabled";
      this.tlEnabled.RowCount = 2;
      this.tlEnabled.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlEnabled.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlEnabled.Size = new System.Drawing.Size(966, 88);
      this.tlEnabled.TabIndex = 16;
      // 
      // lblBlockedWhy0
      // 
      this.lblBlockedWhy0._AutoAdjustFontSize = false;
      this.lblBlockedWhy0._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.lblBlockedWhy0._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.lblBlockedWhy0._LineSkip_em = 0.1F;
      this.lblBlockedWhy0._MinFontSize_points = 8F;
      this.lblBlockedWhy0._PinTextLayout = false;
      this.lblBlockedWhy0._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblBlockedWhy0._ShowText = PopupDialogLib.ShowMode.ShowRegardlessOfContent;
      this.lblBlockedWhy0._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblBlockedWhy0._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      this.lblBlockedWhy0._UseEqualVerticalSpacing = false;
      this.lblBlockedWhy0.AutoSize = true;
      this.lblBlockedWhy0.ForeColor = System.Drawing.Color.DarkRed;
      this.lblBlockedWhy0.Location = new System.Drawing.Point(811, 54);
      this.lblBlockedWhy0.Margin = new System.Windows.Forms.Padding(20, 20, 3, 20);
      this.lblBlockedWhy0.Name = "lblBlockedWhy0";
      this.lblBlockedWhy0.Size = new System.Drawing.Size(125, 14);
      this.lblBlockedWhy0.TabIndex = 19;
      this.lblBlockedWhy0.TabStop = false;
      this.lblBlockedWhy0.Text = "lblBlockedWhy0";
      this.lblBlockedWhy0.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.lblBlockedWhy0.Visible = false;
      // 
      // lblCaptBlockedWhy
      // 
      this.lblCaptBlockedWhy._AutoAdjustFontSize = false;
      this.lblCaptBlockedWhy._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.lblCaptBlockedWhy._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.lblCaptBlockedWhy._LineSkip_em = 0.1F;
      this.lblCaptBlockedWhy._MinFontSize_points = 8F;
      this.lblCaptBlockedWhy._PinTextLayout = false;
      this.lblCaptBlockedWhy._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptBlockedWhy._ShowText = PopupDialogLib.ShowMode.ShowRegardlessOfContent;
      this.lblCaptBlockedWhy._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptBlockedWhy._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      this.lblCaptBlockedWhy._UseEqualVerticalSpacing = false;
      this.lblCaptBlockedWhy.AutoSize = true;
      this.lblCaptBlockedWhy.Location = new System.Drawing.Point(811, 0);
      this.lblCaptBlockedWhy.Margin = new System.Windows.Forms.Padding(20, 0, 3, 20);
      this.lblCaptBlockedWhy.Name = "lblCaptBlockedWhy";
      this.lblCaptBlockedWhy.Size = new System.Drawing.Size(152, 14);
      this.lblCaptBlockedWhy.TabIndex = 18;
      this.lblCaptBlockedWhy.TabStop = false;
      this.lblCaptBlockedWhy.Text = "lblCaptBlockedWhy";
      this.lblCaptBlockedWhy.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // lblLaneName0
      // 
      this.lblLaneName0._AutoAdjustFontSize = false;
      this.lblLaneName0._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.lblLaneName0._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.lblLaneName0._LineSkip_em = 0.1F;
      this.lblLaneName0._MinFontSize_points = 8F;
      this.lblLaneName0._PinTextLayout = false;
      this.lblLaneName0._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblLaneName0._ShowText = PopupDialogLib.ShowMode.ShowRegardlessOfContent;
      this.lblLaneName0._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblLaneName0._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      this.lblLaneName0._UseEqualVerticalSpacing = false;
      this.lblLaneName0.AutoSize = true;
      this.lblLaneName0.Location = new System.Drawing.Point(139, 54);
      this.lblLaneName0.Margin = new System.Windows.Forms.Padding(20, 20, 3, 3);
      this.lblLaneName0.Name = "lblLaneName0";
      this.lblLaneName0.Size = new System.Drawing.Size(113, 11);
      this.lblLaneName0.TabIndex = 18;
      this.lblLaneName0.TabStop = false;
      this.lblLaneName0.Text = "lblLaneName0";
      this.lblLaneName0.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // lblCaptLaneName
      // 
      this.lblCaptLaneName._AutoAdjustFontSize = false;
      this.lblCaptLaneName._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.lblCaptLaneName._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.lblCaptLaneName._LineSkip_em = 0.1F;
      this.lblCaptLaneName._MinFontSize_points = 8F;
      this.lblCaptLaneName._PinTextLayout = false;
      this.lblCaptLaneName._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptLaneName._ShowText = PopupDialogLib.ShowMode.ShowRegardlessOfContent;
      this.lblCaptLaneName._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblCaptLaneName._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      this.lblCaptLaneName._UseEqualVerticalSpacing = false;
      this.lblCaptLaneName.AutoSize = true;
      this.lblCaptLaneName.Location = new System.Drawing.Point(139, 0);
      this.lblCaptLaneName.Margin = new System.Windows.Forms.Padding(20, 0, 3, 20);
      this.lblCaptLaneName.Name = "lblCaptLaneName";
      this.lblCaptLaneName.Size = new System.Drawing.Size(140, 14);
      this.lblCaptLaneName.TabIndex = 17;
      this.lblCaptLaneName.TabStop = false;
      this.lblCaptLaneName.Text = "lblCaptLaneName";
      this.lblCaptLaneName.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // tlThrottle
      // 
      this.tlThrottle._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.tlThrottle._ShowBorder = PopupDialogLib.ShowMode.DoNotShow;
      this.tlThrottle.AutoSize = true;
      this.tlThrottle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tlThrottle.ColumnCount = 2;
      this.tlThrottle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlThrottle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlThrottle.Controls.Add(this.lblUnitMinWriteTime, 1, 1);
      this.tlThrottle.Controls.Add(this.lblUnitMinDelay, 1, 4);
      this.tlThrottle.Controls.Add(this.lblCaptMinWriteTime, 0, 0);
      this.tlThrottle.Controls.Add(this.sliderMinWriteTime, 0, 1);
      this.tlThrottle.Controls.Add(this.sliderMinDelay, 0, 4);
      this.tlThrottle.Controls.Add(this.lblCaptMinDelay, 0, 3);
      this.tlThrottle.Location = new System.Drawing.Point(3, 3);
      this.tlThrottle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 60);
      this.tlThrottle.Name = "tlThrottle";
      this.tlThrottle.RowCount = 5;
      this.tlThrottle.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlThrottle.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlThrottle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlThrottle.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlThrottle.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlThrottle.Size = new System.Drawing.Size(820, 162);
      this.tlThrottle.TabIndex = 17;
      // 
      // tlMain
      // 
      this.tlMain._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.tlMain._ShowBorder = PopupDialogLib.ShowMode.DoNotShow;
      this.tlMain.AutoSize = true;
      this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tlMain.ColumnCount = 1;
      this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlMain.Controls.Add(this.tlThrottle, 0, 0);
      this.tlMain.Controls.Add(this.tlEnabled, 0, 1);
      this.tlMain.Location = new System.Drawing.Point(28, 70);
      this.tlMain.Margin = new System.Windows.Forms.Padding(28, 3, 31, 3);
      this.tlMain.Name = "tlMain";
      this.tlMain.RowCount = 2;
      this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlMain.Size = new System.Drawing.Size(972, 319);
      this.tlMain.TabIndex = 18;
      // 
      // lblUnitMinWriteTime
      // 
      this.lblUnitMinWriteTime._AutoAdjustFontSize = false;
      this.lblUnitMinWriteTime._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.lblUnitMinWriteTime._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.lblUnitMinWriteTime._LineSkip_em = 0.1F;
      this.lblUnitMinWriteTime._MinFontSize_points = 8F;
      this.lblUnitMinWriteTime._PinTextLayout = false;
      this.lblUnitMinWriteTime._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblUnitMinWriteTime._ShowText = PopupDialogLib.ShowMode.ShowRegardlessOfContent;
      this.lblUnitMinWriteTime._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblUnitMinWriteTime._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      this.lblUnitMinWriteTime._UseEqualVerticalSpacing = false;
      this.lblUnitMinWriteTime.AutoSize = true;
      this.lblUnitMinWriteTime.Location = new System.Drawing.Point(664, 40);
      this.lblUnitMinWriteTime.Margin = new System.Windows.Forms.Padding(7, 20, 0, 0);
      this.lblUnitMinWriteTime.Name = "lblUnitMinWriteTime";
      this.lblUnitMinWriteTime.Size = new System.Drawing.Size(156, 11);
      this.lblUnitMinWriteTime.TabIndex = 19;
      this.lblUnitMinWriteTime.TabStop = false;
      this.lblUnitMinWriteTime.Text = "lblUnitMinWriteTime";
      this.lblUnitMinWriteTime.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // lblUnitMinDelay
      // 
      this.lblUnitMinDelay._AutoAdjustFontSize = false;
      this.lblUnitMinDelay._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
      this.lblUnitMinDelay._FontSizeAtWhichToUseRegularStyle_points = 8F;
      this.lblUnitMinDelay._LineSkip_em = 0.1F;
      this.lblUnitMinDelay._MinFontSize_points = 8F;
      this.lblUnitMinDelay._PinTextLayout = false;
      this.lblUnitMinDelay._ShowBorderOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblUnitMinDelay._ShowText = PopupDialogLib.ShowMode.ShowRegardlessOfContent;
      this.lblUnitMinDelay._ShowTextOutline = PopupDialogLib.ShowMode.DoNotShow;
      this.lblUnitMinDelay._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      this.lblUnitMinDelay._UseEqualVerticalSpacing = false;
      this.lblUnitMinDelay.AutoSize = true;
      this.lblUnitMinDelay.Location = new System.Drawing.Point(664, 131);
      this.lblUnitMinDelay.Margin = new System.Windows.Forms.Padding(7, 20, 0, 0);
      this.lblUnitMinDelay.Name = "lblUnitMinDelay";
      this.lblUnitMinDelay.Size = new System.Drawing.Size(123, 14);
      this.lblUnitMinDelay.TabIndex = 20;
      this.lblUnitMinDelay.TabStop = false;
      this.lblUnitMinDelay.Text = "lblUnitMinDelay";
      this.lblUnitMinDelay.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // FormDefectRecordingGlobalConfiguration
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(1033, 520);
      this.Controls.Add(this.tlMain);
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.ucControlButtons);
      this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "FormDefectRecordingGlobalConfiguration";
      this.Text = "FormDefectRecordingGlobalConfiguration";
      ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptMinWriteTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptMinDelay)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblLaneID0)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptLaneID)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptRecording)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptDBEnabled)).EndInit();
      this.tlEnabled.ResumeLayout(false);
      this.tlEnabled.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lblBlockedWhy0)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptBlockedWhy)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblLaneName0)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblCaptLaneName)).EndInit();
      this.tlThrottle.ResumeLayout(false);
      this.tlThrottle.PerformLayout();
      this.tlMain.ResumeLayout(false);
      this.tlMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lblUnitMinWriteTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblUnitMinDelay)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
    private PopupDialogLib.PTransLabelV2 lblTitle;
    private PopupDialogLib.ucHSlider sliderMinWriteTime;
    private PopupDialogLib.ucHSlider sliderMinDelay;
    private PopupDialogLib.PTransLabelV2 lblCaptMinWriteTime;
    private PopupDialogLib.PTransLabelV2 lblCaptMinDelay;
    /// <summary>
    /// Controls of the template lane row; CreateLaneTable uses them as the pattern for every added
    /// row.
    /// </summary>
    private PopupDialogLib.PTransCheckBoxV2 chkRecordingEnabled0;
    private PopupDialogLib.PTransCheckBoxV2 chkDBEnabled0;
    private PopupDialogLib.PTransLabelV2 lblLaneID0;
    private PopupDialogLib.PTransLabelV2 lblCaptLaneID;
    private PopupDialogLib.PTransLabelV2 lblCaptRecording;
    private PopupDialogLib.PTransLabelV2 lblCaptDBEnabled;
    private PopupDialogLib.PTransTableLayoutPanel tlEnabled;
    private PopupDialogLib.PTransLabelV2 lblCaptLaneName;
    private PopupDialogLib.PTransLabelV2 lblLaneName0;
    private PopupDialogLib.PTransTableLayoutPanel tlThrottle;
    private PopupDialogLib.PTransLabelV2 lblCaptBlockedWhy;
    private PopupDialogLib.PTransLabelV2 lblBlockedWhy0;
    private PopupDialogLib.PTransTableLayoutPanel tlMain;
    private PopupDialogLib.PTransLabelV2 lblUnitMinWriteTime;
    private PopupDialogLib.PTransLabelV2 lblUnitMinDelay;

    #region Dispose & OnClose
    /// <summary>
    /// Keeps the clean-up below to a single run when Dispose is called more than once.
    /// </summary>
    private bool disposed = false;

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Both events are also closed in OnFormClosing2; this covers forms disposed without being
    /// closed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The two events are closed only when disposing, never from a finalizer.
      if(!this.disposed)
      {
        if(disposing)
        {
          if (components != null)
          {
            components.Dispose();
          }
          if (m_whShutDownWaitDisableCompleteThread != null)
            m_whShutDownWaitDisableCompleteThread.Close();
          if (m_whFormLoaded != null)
            m_whFormLoaded.Close();
        }
        this.disposed = true;
      }
      // The base form's clean-up runs in both cases, after this class's own clean-up.
      base.Dispose(disposing);    // Call the base class's Dispose method.
    } // End of Dispose method

    /// <summary>
    /// Signals the background thread and waits for it to end before the handles it uses are closed.
    /// </summary>
    protected override void OnFormClosing2(FormClosingEventArgs e)
    {
      base.OnFormClosing2(e);
      // Passes the thread together with its stop event; the events are closed below only after
      // this call returns.
      Misc.Threads.ThreadHelper.ShutDownThread(m_threadWaitDisableComplete, m_whShutDownWaitDisableCompleteThread,
        5000, 5000, false);
      m_whShutDownWaitDisableCompleteThread.Close();
      m_whFormLoaded.Close();
    } // End of OnCLose method

    #endregion

    #region Button Handling

    /// <summary>
    /// Sets DialogResult only; no lane is written and no setting is saved.
    /// </summary>
    protected virtual void OnCancel()
    {
      DialogResult = System.Windows.Forms.DialogResult.Cancel;
    }

    /// <summary>
    /// Writes the new flags to every lane that was readable when the form opened, saves the timing
    /// sliders to the system configuration, and then waits for any lanes whose recording was
    /// switched on.
    /// </summary>
    protected virtual void OnOK()
    {
      try
      {
        // Disposing the list at the end closes any enable-complete handles still left after the
        // wait.
        using (var whEnableComplete = new WaitHandleList())
        {

          for (int ndx = 0; ndx < this.m_settings._LaneCount; ++ndx)
          {
            // Indexed by zero-based lane, like the checkbox arrays.
            var origStatus = this.m_originalWritingStatus[ndx];
            DefectWritingInfo newStatus = null;
            // A null original status means the lane could not be read at start, so nothing is
            // written to it.
            if (origStatus != null)
            {
              // The new flags are taken only from the checkboxes, so every accessible lane is sent
              // both flags even if they are unchanged.
              newStatus = new DefectWritingInfo();
              newStatus.DefectDBEnabled        = this.m_chksDefectDB[ndx].Checked;
              newStatus.DefectRecordingEnabled = this.m_chksDefectRecording[ndx].Checked;
              // Only a switch from off to on is awaited. Switching off is tracked by the
              // background thread instead.
              if (origStatus.DefectRecordingEnabled != newStatus.DefectRecordingEnabled && 
                newStatus.DefectRecordingEnabled  &&  CanAccessLane(ndx))
              {
                // The named event is created before the settings are sent, so a signal raised in
                // reply cannot be missed.
                var wh = new EventWaitHandle(false, EventResetMode.ManualReset, "EnableDefectDataWriter_L" + (ndx + 1));
                whEnableComplete.Add(wh);
              }
              // A lane that has become inaccessible since the form opened is skipped even though
              // it has a baseline.
              if (CanAccessLane(ndx))
              {
                var lane = m_settings.Func_GetLaneRemote(ndx);
                lane.SetDefectWritingInfo(newStatus);
              }
            }
          }

          // Both timing values are saved even if only lane flags changed.
          SystemConfiguration.Instance().DDFMinWriteTimePerPart_ms = this._MinWriteTimePerPart_ms;
          SystemConfiguration.Instance().DDFMinDelayAfterWrite_ms = this._MinDelayAfterWrite_ms;
          SystemConfiguration.Instance().Save();

          // The wait starts only after every lane has been sent its flags, so a single wait covers
          // all lanes that were switched on.
          WaitForEnableDefectRecordingComplete(whEnableComplete);
        }
      }
      catch (Exception ex)
      {
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
        {
          throw;
        }
      }
        
      // OK is set even when the handler swallowed an exception above.
      DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    /// <summary>
    /// Called by the button strip; both actions go through the same exception handling.
    /// </summary>
    private void Event_ucControlButtons_ButtonClicked(object sender, PopupDialogLib.ControlButtonClickedEventArgs e)
    {
      try
      {
        switch (e.ButtonClicked)
        {
          case PopupDialogLib.ControlButton.Cancel:
            this.OnCancel();
            break;
          case PopupDialogLib.ControlButton.OK:
            this.OnOK();
            break;
          default:
            // Any button other than Cancel or OK reaching here is treated as an error.
            throw new Misc.Exceptions.IllegalDefaultCase(e.ButtonClicked);
        }
      }
      catch (Exception ex)
      {
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
        {
          throw;
        }
      }
    }

    #endregion

    /// <summary>
    /// OK is enabled only when a slider or a checkbox of an accessible lane differs from its
    /// initial value. With nothing changed, OK stays disabled.
    /// </summary>
    private void UpdateChangedState()
    {
      bool anyChange = false;
      // Example: a delay slider at 10 with a Settings value of 10 adds nothing, while a write time
      // of 60 against 50 makes anyChange true.
      anyChange |= !(this._MinDelayAfterWrite_ms == this.m_settings._MinDelayAfterWrite_ms);
      anyChange |= !(this._MinWriteTimePerPart_ms == this.m_settings._MinWriteTimePerPart_ms);
      for (int ndx = 0; ndx < m_originalWritingStatus.Length; ++ndx)
      {
        var origStatus = this.m_originalWritingStatus[ndx];
        if (origStatus != null)
        {
          anyChange |= !(this.m_chksDefectDB[ndx].Checked == origStatus.DefectDBEnabled);
          anyChange |= !(this.m_chksDefectRecording[ndx].Checked == origStatus.DefectRecordingEnabled);
        }
      }
      // Called at the end of each UpdateStatus and after each slider change, so the OK button
      // always reflects the current controls.
      this.ucControlButtons.EnableButton(ControlButton.OK, anyChange);
    }


    /// <summary>
    /// Slider changes affect only the OK button and never the lane table.
    /// </summary>
    private void Event_sliderMinWriteTime_ValueChanged(object sender, EventArgs e)
    {
      try
      {
        this.UpdateChangedState();
      }
      catch (Exception ex)
      {
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
        {
          throw;
        }
      }
    }

    private void Event_sliderMinDelay_ValueChanged(object sender, EventArgs e)
    {
      try
      {
        this.UpdateChangedState();
      }
      catch (Exception ex)
      {
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
        {
          throw;
        }
      }
    }

    /// <summary>
    /// First waits briefly, up to 600 ms. If lanes are still enabling after that, it shows a busy
    /// popup and waits without a timeout until every lane has finished or the application shuts
    /// down.
    /// </summary>
    private void WaitForEnableDefectRecordingComplete(WaitHandleList whsWait)
    {
      try
      {
        // The short wait closes and removes each handle that fires, so the loop below waits only
        // for lanes that are still enabling.
        if (whsWait.Count > 0 && !whsWait.WaitAll(600))
        {
          // The old cursor is saved so it can be restored once the popup is gone.
          var oldCursor = Cursor.Current;
          Cursor.Current = Misc.GUI.PCursors.Busy();
          var msgs = new RecursiveMsgList();
          msgs.Add(Msg.S(Str.Waiting_to_enable_defect_recording_minus_this_may_take_a_while_.Dflt));
          msgs.Add(SpacingMsg.Spaces(2));
          msgs.Add(Msg.S(Str.Please_Wait_.Dflt));

          using (var whAppTerminate = new EventWaitHandle(false, EventResetMode.ManualReset, "Selmerix_IntellispecShutDown"))
          {
            {
              // The shutdown handle goes in at index 0, so an index of 0 means abort, and a list
              // of Count 1 means all lanes are done.
              whsWait.Insert(0, whAppTerminate);
              using (var popup = new StatusMessageBox())
              {
                // The popup is placed near the button strip, aligned to its top right.
                popup.Show(msgs, false, this.ucControlButtons, System.Drawing.ContentAlignment.TopRight);
                var sw = new System.Diagnostics.Stopwatch();
                // Timing starts after the popup is shown, so the minimum display time counts from
                // that moment.
                sw.Start();

                while (whsWait.Count > 1)
                {
                  // There is no timeout here; each wait ends only when the shutdown event or a
                  // lane's enable event is signalled.
                  var ndx = WaitHandle.WaitAny(whsWait.ToArray());
                  // On shutdown, the remaining lane handles are left in the list and closed by the
                  // loop below.
                  if (ndx == 0) { break; }
                  whsWait[ndx].Close();
                  whsWait.RemoveAt(ndx);
                }
                // Closes the shutdown handle and any lane handles left after an abort, and the
                // list is then emptied.
                foreach (var wh in whsWait) { wh.Close(); }
                whsWait.Clear();

                sw.Stop();

                // Keeps the popup visible for at least one second in total. For example, if 300 ms
                // have elapsed, it sleeps for a further 700 ms.
                const int extraDisplayTimeMS = 1000;
                var wait = extraDisplayTimeMS - (int)sw.ElapsedMilliseconds;

                if (wait > 0)
                {
                  Thread.Sleep(wait);
                }
              }
            } // using popup StatusMessageBox...
          } // using wh...
          // Restores the cursor saved before the popup was shown.
          Cursor.Current = oldCursor;
        }
      }
      catch (Exception ex)
      {
        if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
        {
          throw;
        }
      }
    }

    /// <summary>
    /// Returns the lane controls indexed by row and then by column; the constructor reads five
    /// columns from each row.
    /// </summary>
    private Control[,] CreateLaneTable()
    {
      // Example: with a _LaneCount of 4, three rows are added to the one template row, giving four
      // lane rows.
      var factory = new TableLayoutTemplate();

      // Adds LaneCount - 1 rows, because the designer table already has one lane row.
      return factory.ExtendTableRows(this.tlEnabled, this.m_settings._LaneCount - 1, 1,
        new Factory());
    }

    /// <summary>
    /// Writes debug traces under a fixed category name; only the background thread uses it.
    /// </summary>
    private static void TraceLine(string sFmt, params object[] args)
    {
      DebugOut.TraceLine("FormDefectRecording", sFmt, args);
    }
  }
}
