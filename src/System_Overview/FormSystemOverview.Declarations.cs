// The small types that FormSystemOverview's files use and that no file of the first commit declares:
// the lane index each per-lane control carries in its Tag, the alarm setters' delegate and the
// answer of a lane asked for its part programs (frmDisplayPartPrograms).
namespace System_Overview
{
  public partial class FormSystemOverview
  {
    /// <summary>How a lane answered a request for its part programs.</summary>
    public enum LaneAccessStatus { Success, LaneBusy, LaneNotRunning, Error }

    delegate void SetAlarmState(bool value);

    /// <summary>The lane a per-lane control stands for (the control's Tag).</summary>
    class LaneTag
    {
      public readonly int _LaneIndex;
      public LaneTag(int laneIndex) { _LaneIndex = laneIndex; }
    }
    class TrafficLightTag : LaneTag { public TrafficLightTag(int laneIndex) : base(laneIndex) { } }
    class PartProgramControlTag : LaneTag { public PartProgramControlTag(int laneIndex) : base(laneIndex) { } }
    class LaneStatisticsTag : LaneTag { public LaneStatisticsTag(int laneIndex) : base(laneIndex) { } }
    class BackgroundProgessTag : LaneTag
    {
      public bool _UseSmallIcons;
      public BackgroundProgessTag(int laneIndex) : base(laneIndex) { }
    }
  }
}
