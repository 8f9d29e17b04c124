/*
 * Carries timing figures for display: parent region, leading enhancements, current inspection and
 * all inspections, each paired with a flag or count.
 */
namespace InspectionManagerLib.Inspection
{
    public class TimingDisplay
    {
        public bool HasParentRegion;
        public double ParentRegion_ms;
        public int EnhancementCount;
        public double LeadingEnhancements_ms;
        public bool HasCurrentInspection;
        public double CurrentInspection_ms;
        public int AllInspectionsCount;
        public double AllInspections_ms;

        /// <summary>
        /// Reads only the flags and counts, never the milliseconds: zero counts and false flags
        /// give false even if CurrentInspection_ms is 5.
        /// </summary>
        public bool HasTiming { get { return HasParentRegion || EnhancementCount > 0 || HasCurrentInspection || AllInspectionsCount > 0; } }

    }
}
