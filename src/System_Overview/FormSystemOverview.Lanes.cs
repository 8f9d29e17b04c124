// The members of FormSystemOverview that its files and frmDisplayPartPrograms call about the lanes and
// that no file of the first commit holds: the lane count and names, the lanes' part programs through
// their LaneRemote, the count of remote updates under way, each lane's start-up state and the display timer.
using System;
using System.Collections.Generic;
using System.Threading;
using Misc.Intellispec;
using Lane_GUI;

namespace System_Overview
{
  public partial class FormSystemOverview
  {
    internal int GetLaneCount()
    {
      return m_NumberOfLanes;
    }

    internal string GetLaneName(int ndxLane)
    {
      return m_LaneName[ndxLane];
    }

    /// <summary>The index of the lane's selected part program, -1 when the lane can't be reached.</summary>
    internal int GetPartProgramSelection(int ndxLane)
    {
      return CanAccessLane(ndxLane) ? m_LaneRemoteObject[ndxLane].GetPartProgramSelection() : -1;
    }

    /// <summary>The part programs a lane holds, in its order.</summary>
    internal List<PartProgramDescriptor> GetPartProgramDescriptors(Lane_GUI.LaneRemote lane)
    {
      List<string> names;
      List<int> ids;
      List<bool> loaded;
      lane.GetPartProgramDescriptors(out names, out ids, out loaded);
      var descriptors = new List<PartProgramDescriptor>(names.Count);
      for (int i = 0; i < names.Count; i++)
        descriptors.Add(new PartProgramDescriptor(names[i], (PartProgramID)ids[i], loaded[i]));
      return descriptors;
    }

    /// <summary>The part programs of a lane by its index, empty when it can't be asked (status tells why).</summary>
    internal List<PartProgramDescriptor> GetPartPartProgramDescriptors(int ndxLane, out LaneAccessStatus status)
    {
      if (!CanAccessLane(ndxLane))
      {
        status = LaneAccessStatus.LaneNotRunning;
        return new List<PartProgramDescriptor>();
      }
      if (IsLaneBusy(ndxLane))
      {
        status = LaneAccessStatus.LaneBusy;
        return new List<PartProgramDescriptor>();
      }
      try
      {
        List<PartProgramDescriptor> descriptors = GetPartProgramDescriptors(m_LaneRemoteObject[ndxLane]);
        status = LaneAccessStatus.Success;
        return descriptors;
      }
      catch (Exception ex)
      {
        TraceLine(TracingFlags.SYSTEM_SHARED_LANE, "Part programs of lane " + (ndxLane + 1) + " not read: " + ex.Message);
        status = LaneAccessStatus.Error;
        return new List<PartProgramDescriptor>();
      }
    }

    /// <summary>Selects the part program with the ID on the lane (1 based).</summary>
    internal void ChangeLanePartProgram(int laneNumber_1, int partID)
    {
      int ndxLane = laneNumber_1 - 1;
      if (!CanAccessLane(ndxLane)) return;
      List<PartProgramDescriptor> descriptors = GetPartProgramDescriptors(m_LaneRemoteObject[ndxLane]);
      int index = descriptors.FindIndex(d => (int)d._ID == partID);
      if (index >= 0)
        m_LaneRemoteObject[ndxLane].SetPartProgramSelection(index);
    }

    /// <summary>The state each lane was told to go to by the overview (_undefined: none), until the lane is in it.</summary>
    readonly OnlineState[] m_LaneOnlineRequested = new OnlineState[MaxNumberLanes];

    /// <summary>A remote update of the lane (going online or offline: goingTo, the state asked for; a part program change) begins; the lane counts as busy until it ends.</summary>
    void BeginRemoteUpdate(int ndxLane, OnlineState goingTo = OnlineState._undefined)
    {
      Interlocked.Increment(ref m_ctrBeginRemoteUpdate[ndxLane]);
      if (goingTo != OnlineState._undefined)
        m_LaneOnlineRequested[ndxLane] = goingTo;
    }

    void EndRemoteUpdate(int ndxLane)
    {
      if (Interlocked.Decrement(ref m_ctrBeginRemoteUpdate[ndxLane]) < 0)
        Interlocked.Exchange(ref m_ctrBeginRemoteUpdate[ndxLane], 0);
    }

    void EnableDisplayTimer(bool enabled)
    {
      m_timerStateDisplay.IsEnabled = enabled;
    }

    /// <summary>The overview's screen is active again: its display updates resume.</summary>
    void SystemOverviewBecomesActiveLane()
    {
      EnableDisplayTimer(true);
    }

    bool GetAllXrayUnitsPowered(int ndxLane)
    {
      return CanAccessLane(ndxLane) && m_LaneRemoteObject[ndxLane].GetAllXrayUnitsPowered();
    }

    /// <summary>Reads a started lane's state into its controls: online state, sensors, part programs.</summary>
    void StartupLane(int ndxLane)
    {
      try
      {
        m_LaneOnlineState[ndxLane] = m_LaneRemoteObject[ndxLane].GetOnline();
        m_TrafficLights[ndxLane].OnLineState = m_LaneOnlineState[ndxLane];
        m_LaneHasAlarm[ndxLane] = m_LaneRemoteObject[ndxLane].IsInAlarm();
        m_LanePartType[ndxLane] = m_LaneRemoteObject[ndxLane].GetPartType();

        List<PartProgramDescriptor> descriptors = GetPartProgramDescriptors(m_LaneRemoteObject[ndxLane]);
        m_PartProgramControls[ndxLane].Items.Clear();
        foreach (PartProgramDescriptor descriptor in descriptors)
          m_PartProgramControls[ndxLane].Items.Add(descriptor);
        int selection = m_LaneRemoteObject[ndxLane].GetPartProgramSelection();
        if (selection >= 0 && selection < descriptors.Count)
          m_PartProgramControls[ndxLane].PartProgram = descriptors[selection];

        if (SystemConfiguration.Instance().GoOnlineAtStartup && m_LaneOnlineState[ndxLane] != OnlineState.Online
            && CanGoOnline(ndxLane) == GoOnlineVetoReason.None)
        {
          BeginRemoteUpdate(ndxLane, OnlineState.Online);
          m_LaneRemoteObject[ndxLane].GoOnline();
        }
      }
      catch (Exception ex)
      {
        // A lane that does not answer counts as not running.
        TraceLine(TracingFlags.SYSTEM_OVERVIEW_STARTUP, "Lane " + (ndxLane + 1) + " did not answer at start-up: " + ex.Message);
        m_LaneIsRunning[ndxLane] = false;
        m_LaneHasAlarm[ndxLane] = true;
      }
    }
  }
}
