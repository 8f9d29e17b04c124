// What the lanes ask of System_Overview through RemoteClassLib.SystemRemoteProxy: the ISystemRemote
// service that Program starts (SystemRemoteService, tcp://127.0.0.1:8184/SystemRemote). Each call is
// handed to the overview window (Program.MainForm), which passes lane-to-lane notices on to the other
// running lanes through their LaneRemote.
using System;
using DefectDB;
using Misc.Intellispec;
using RemoteClassLib;

namespace System_Overview
{
  public partial class FormSystemOverview
  {
    internal class SystemRemote : MarshalByRefObject, ISystemRemote
    {
      static FormSystemOverview Form { get { return Program.MainForm; } }

      /// <summary>
      /// Returning null gives this remoting object an infinite lease, so the remoting runtime never
      /// disconnects it for being idle between lane calls.
      /// </summary>
      public override object InitializeLifetimeService() { return null; }

      public void PollMemoryMonitorOnce() { Form.PollMemoryMonitorOnce(); }

      /// <summary>
      /// Lane indexes arrive zero-based, while ActiveLaneID is one-based: a call for lane index 0
      /// sets ActiveLaneID to 1.
      /// </summary>
      public void LaneWasActivated(int laneIndex) { GlobalSettings.ActiveLaneID = laneIndex + 1; }

      public void NotifyPreparingSupportPackage(int laneIndex)
      {
        Form.ForOtherLanes(laneIndex, lane => lane.NotifyPreparingSupportPackage(laneIndex));
      }

      public void NotifyPartProgramChanging(ActionSource source, int laneIndex, PartProgramChangeType changeType, int[] ids)
      {
        // Pairs with EndRemoteUpdate in NotifyPartProgramChanged for the same lane index, so a
        // lane should send Changing before Changed.
        Form.BeginRemoteUpdate(laneIndex);
      }

      public void NotifyPartProgramChanged(ActionSource source, int laneIndex, PartProgramChangeType changeType, int[] ids)
      {
        Form.EndRemoteUpdate(laneIndex);
        // Queued to the window's thread with BeginInvoke rather than run on this remoting thread,
        // so StartupLane runs after EndRemoteUpdate has returned and this call does not wait for
        // it.
        Form.BeginInvoke((Action<int>)Form.StartupLane, laneIndex);
      }

      public void NotifyDefectRecordingPrepared(DefectDataPreparationInfo[] preparationInfos)
      {
        // Each info goes only to the lane it was prepared for; lanes that CanAccessLane rejects
        // are skipped without notice.
        foreach (DefectDataPreparationInfo info in preparationInfos)
          if (Form.CanAccessLane(info.IndexLanePreparedFor))
            Form.m_LaneRemoteObject[info.IndexLanePreparedFor].NotifyDefectRecordingPrepared(info.WhichDDTypes);
      }

      public void NotifySysOverviewStatsWereCleared(int laneIndex)
      {
        // The display timer reads the lane's statistics again at its next tick.
      }

      public void NotifyAutoLearnInProgress(int laneIndex, bool anyInProgress)
      {
        // The flag is stored here on the remoting thread, then the permission update is queued to
        // the window's thread.
        Form.m_isLaneAutoLearnInProgress[laneIndex] = anyInProgress;
        Form.BeginInvoke((Action)Form.UpdatePermissions);
      }

      public void NotifyBackgroundProgressStateChanged(int laneIndex, CompletionState completionState)
      {
        Form.m_laneBackgroundProgressCompletionState[laneIndex] = completionState;
        Form.BeginInvoke((Action<int>)Form.UpdateLaneBackgroundProgressState, laneIndex);
      }

      public void NotifyMergeAlarmSettingsEditFile(int laneIndex, AlarmSourceTypes sourcesUpated)
      {
        Form.ForOtherLanes(laneIndex, lane => lane.NotifyMergeAlarmSettingsEditFile(sourcesUpated));
      }

      public void NotifySharedSettingsChanged(int ndxLaneCaller, SystemSharedLaneSettings appliesTo)
      {
        Form.ForOtherLanes(ndxLaneCaller, lane => lane.NotifySharedSettingsChanged(ndxLaneCaller, appliesTo));
      }

      /// <summary>A bit for each running lane (bit 0: lane 1).</summary>
      public int GetLanesRunning()
      {
        // Example: lanes at indexes 0 and 2 running gives 1 | 4 = 5.
        int lanes = 0;
        for (int i = 0; i < Form.m_NumberOfLanes; i++)
          if (Form.m_LaneIsRunning[i]) lanes |= 1 << i;
        return lanes;
      }

      public void PostCrossLaneCommand(LaneCommand cmd)
      {
        // -1 matches no lane index, so every accessible lane gets the command, including the one
        // that posted it.
        Form.ForOtherLanes(-1, lane => lane.PostCrossLaneCommand(cmd));
      }

      public string GetLaneName(int laneIndex) { return Form.GetLaneName(laneIndex); }

      public int GetLaneCount() { return Form.GetLaneCount(); }

      /// <summary>
      /// True only for OnlineState.Online; every other state reads as offline.
      /// </summary>
      public bool IsLaneOnline(int laneIndex) { return Form.m_LaneOnlineState[laneIndex] == OnlineState.Online; }
    }

    /// <summary>Calls each running lane but the one given (-1: all).</summary>
    void ForOtherLanes(int ndxLaneCaller, Action<Lane_GUI.LaneRemote> call)
    {
      // Skipping the caller's index keeps a lane from getting its own notice back; CanAccessLane
      // leaves out lanes that cannot be reached.
      for (int i = 0; i < m_NumberOfLanes; i++)
        if (i != ndxLaneCaller && CanAccessLane(i))
          call(m_LaneRemoteObject[i]);
    }
  }
}
