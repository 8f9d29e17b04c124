/*
 * Serializable pair of defect-writing switches, one for database use and one for recording; the
 * copy constructor duplicates both flags from another instance.
 */
using System;

namespace Lane_GUI
{
    [Serializable]
    public class DefectWritingInfo
    {
        public DefectWritingInfo() {}
        public DefectWritingInfo(DefectWritingInfo src)
        {
            this.DefectDBEnabled = src.DefectDBEnabled;
            this.DefectRecordingEnabled = src.DefectRecordingEnabled;
        }

        public bool DefectDBEnabled;

        public bool DefectRecordingEnabled;

    }
}
