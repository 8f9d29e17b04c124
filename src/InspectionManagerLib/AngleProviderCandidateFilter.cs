/*
 * Accepts a provider candidate only when it has an angle measure and also passes the base filter,
 * which gets the distance measure type and excluded IDs.
 */
using static RemoteClassLib.InspectionUpdateCommands;

namespace InspectionManagerLib
{
    namespace Inspection
    {
        public class AngleProviderCandidateFilter : ProviderCandidateFilter
        {
            public AngleProviderCandidateFilter(DistanceMeasureType dmt, params InspectionID[] excludedIDs)
                :base(dmt, excludedIDs)
            {
            }
            public override bool IsCandidate(InspectionBase insp)
            {
                // The base test runs only when the angle check passes.
                return insp.HasAngleMeasure() && base.IsCandidate(insp);
            }
        }
    }
}
