// The walk-by groups of a part program, as the lane GUI's walk-by display and statistics grid read them
// (written for the build: the first commit uses them without declaring them).
using System.Collections.Generic;
using Misc.Intellispec;

namespace InspectionManagerLib
{
    /// <summary>The walk-by groups (up to 16): each one's name, outputs, priority level, reject limits (%) and inspections.</summary>
    public class WalkByGroups
    {
        public const int MaxGroups = 16;
        public int _NumberOfGroups { get; set; }
        public readonly string[] Names = new string[MaxGroups];
        public readonly int[] Outputs = new int[MaxGroups], PriorityLevels = new int[MaxGroups];
        public readonly float[] FailurePercents = new float[MaxGroups], WarningPercents = new float[MaxGroups];
        public readonly List<int>[] Inspections = new List<int>[MaxGroups];

        public WalkByGroups() { for (int i = 0; i < MaxGroups; i++) Inspections[i] = new List<int>(); }

        public string GetGroupName(int group0) { return Names[group0] ?? "Group " + (group0 + 1); }
        public int GetGroupOutputs(int group0) { return Outputs[group0]; }
        public int GetGroupPriorityLevel(int group0) { return PriorityLevels[group0]; }
        public float GetGroupFailurePercent(int group0) { return FailurePercents[group0]; }
        public float GetGroupWarningPercent(int group0) { return WarningPercents[group0]; }
        public List<int> GetGroupInspections(int group0) { return Inspections[group0]; }
        public int GetGroupInspectionCount(int group0) { return Inspections[group0].Count; }
        public bool ContainsID(int group0, InspectionID id) { return Inspections[group0].Contains(id.ID); }
    }

    public partial class InspectionPartProgram
    {
        public readonly WalkByGroups _WalkByGroups = new WalkByGroups();

        /// <summary>Which sensors (bit n: sensor ID n+1) the inspections of each walk-by group are on.</summary>
        public WalkByGroupContainsSensors GetGroupToSensorsMapping()
        {
            long[] words = new long[2];
            for (int group0 = 0; group0 < WalkByGroups.MaxGroups; group0++)
                foreach (int id in _WalkByGroups.Inspections[group0])
                {
                    int sensor0 = InspectionManager.Instance().GetSensorIDByInspectionID(new InspectionID(id)).ID - 1;
                    if (sensor0 >= 0 && sensor0 < 8) words[group0 / 8] |= 1L << (8 * (group0 % 8) + sensor0);
                }
            return new WalkByGroupContainsSensors(words[0], words[1]);
        }
    }

    public partial class InspectionManager
    {
        public WalkByGroups _CurrentWalkByGroups { get { return _CurrentPartProgram == null ? null : _CurrentPartProgram._WalkByGroups; } }
    }
}
