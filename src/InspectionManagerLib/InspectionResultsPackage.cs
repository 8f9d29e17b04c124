/*
 * Bundles one inspection result with the part information it belongs to and a flag that decides
 * whether its inspection time is reported. InspectionTime_ms reads the result's time only while
 * UseInspectionTime is set and returns 0 otherwise. Because Empty leaves that flag off, its null
 * result is never read for the time.
 */
namespace InspectionManagerLib
{
    using RemoteClassLib;
    using Misc.Intellispec;

    public class InspectionResultsPackage
    {
        public readonly IInspectionResultsBase ThisResult;
        public double InspectionTime_ms
        {
            get
            {
                if (this.UseInspectionTime) return ThisResult._InspectionTimeInMS;
                else return 0;
            }
        }
        private readonly InspectedPartInfo m_partInfo;
        public InspectedPartInfo PartInfo { get { return m_partInfo; } }
        public bool UseInspectionTime;

        public InspectionResultsPackage(IInspectionResultsBase thisResult, InspectedPartInfo partInfo, bool useInspectionTime)
        {
            this.ThisResult = thisResult;
            this.m_partInfo = partInfo;
            this.UseInspectionTime = useInspectionTime;
        }

        private InspectionResultsPackage()
        {
            ThisResult = null;
            m_partInfo = InspectedPartInfo.Empty;
            UseInspectionTime = false;
        }

        /// <summary>
        /// Each read builds a new instance, so two Empty packages are distinct objects.
        /// </summary>
        public static InspectionResultsPackage Empty
        {
            get
            {
                return new InspectionResultsPackage();
            }
        }
    }
}
