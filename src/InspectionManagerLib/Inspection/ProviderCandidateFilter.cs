using System;
using static RemoteClassLib.InspectionUpdateCommands;

namespace InspectionManagerLib.Inspection
{
    /// <summary>
    /// Which inspections of the tree may be picked as the provider of a measurement: those that
    /// measure the given distance type, except the excluded ones.
    /// </summary>
    public class ProviderCandidateFilter
    {
        readonly DistanceMeasureType m_measureType;
        readonly InspectionID[] m_excludedIDs;

        public ProviderCandidateFilter(DistanceMeasureType measureType, params InspectionID[] excludedIDs)
        {
            m_measureType = measureType;
            m_excludedIDs = excludedIDs ?? new InspectionID[0];
        }

        public virtual bool IsCandidate(InspectionBase insp)
        {
            return insp.GetMeasureType() == m_measureType && Array.IndexOf(m_excludedIDs, insp._UniqueID) < 0;
        }
    }
}
