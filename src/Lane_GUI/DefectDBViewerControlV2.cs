// Added: the inspection modes of the defect data viewer that the offline data display hands the real-time
// process with a simulated data value, which no file of the first commit declares.
namespace Lane_GUI
{
    public static class DefectDBViewerControlV2
    {
        public static class InspectionMode
        {
            public const int Run_Taktile = 0;
        }
    }
}
