using System;
using System.IO;
using System.Xml.Serialization;
using Selmerix.Localization;
using DefectDBReports;
using static Misc.Text.Message;

namespace DefectDB
{
    /// <summary>
    /// The viewer's last choices (reports tab and search tab), saved when it closes and applied
    /// when it opens again; kept as XML in the lane's last-setting file.
    /// </summary>
    public class DefectDBViewerDialogSettings
    {
        public class ReportsTabSettings
        {
            public int PartProgramNameID;
            public TimeSpanSettings TimeSpan = new TimeSpanSettings();
            public ReportPreparer.TimeStep TimeStep = ReportPreparer.TimeStep.Hour;
        }

        public class SearchTabSettings
        {
            public int PartProgramNameID;
            public int SensorNameID;
            public int InspectionNameID;
            public int InspectionTypeID;
            public TimeSpanSettings TimeSpan = new TimeSpanSettings();
            public bool UseMachineParts;
            public MPFilterSettings[] MachinePartFilters = new MPFilterSettings[0];
        }

        public ReportsTabSettings ReportsTab = new ReportsTabSettings();
        public SearchTabSettings SearchTab = new SearchTabSettings();

        private static readonly XmlSerializer s_serializer = new XmlSerializer(typeof(DefectDBViewerDialogSettings));

        /// <summary>
        /// Null when the text is no settings file; the reason goes to msgs.
        /// </summary>
        public static DefectDBViewerDialogSettings Load(TextReader reader, Recorder msgs)
        {
            try
            {
                return (DefectDBViewerDialogSettings)s_serializer.Deserialize(reader);
            }
            catch (InvalidOperationException x)
            {
                msgs.add(Msg.L("@The defect database viewer's settings cannot be read: {0}", x.Message));
                return null;
            }
        }

        public void Save(string filePath, Recorder msgs)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(filePath))
                    s_serializer.Serialize(writer, this);
            }
            catch (IOException x)
            {
                msgs.add(Msg.L("@The defect database viewer's settings cannot be saved: {0}", x.Message));
            }
        }
    }

    public class TimeSpanSettings
    {
        public DateTime FromTime;
        public DateTime ToTime;
        public bool WholeDay;
    }

    /// <summary>
    /// One machine part's search filter: the IDs chosen singly and as ranges (pairs from, to);
    /// named values as negative name IDs.
    /// </summary>
    public class MPFilterSettings
    {
        public int[] MachinePartIndividualIDs = new int[0];
        public int[] MachinePartRangeIDs = new int[0];
        public bool UseFilter;
    }
}
