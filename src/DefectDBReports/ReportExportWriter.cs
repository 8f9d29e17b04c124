/*
 * Writes a quick report's details table to a UTF-8 text file, replacing any file already at that
 * path. Every date is formatted with the culture from the settings, or with the current culture
 * when none is set. Each row's time is turned back from its stored OLE Automation number before it
 * is written. One flag adds the part program column both to the column header and to every row, so
 * the header and rows stay aligned.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using Selmerix.Localization;
using DefectDB;

namespace DefectDBReports
{
    /// <summary>
    /// Writes a quick report's details table as tab-separated text: a header naming the lane, part
    /// program, time span and time step, then one line per row.
    /// </summary>
    public class ReportExportWriter
    {
        public class Settings
        {
            public string LaneName;
            public string PartProgramName;
            public bool ShowPartProgramNameColumn;
            public DateTime From;
            public DateTime To;
            public DateTime SnapshotTime;
            public Msg.Mode TextDisplayMode;
            public CultureInfo Language;
            public ReportPreparer.TimeStep TimeStep;
        }

        private readonly Settings m_settings;

        public ReportExportWriter(Settings settings)
        {
            m_settings = settings;
        }

        public void Write(string sFilePath, DataTable timeElementsDetails)
        {
            CultureInfo culture = m_settings.Language ?? CultureInfo.CurrentCulture;
            using (StreamWriter wr = new StreamWriter(sFilePath, false, Encoding.UTF8))
            {
                wr.WriteLine("Lane\t" + m_settings.LaneName);
                wr.WriteLine("Part Program\t" + m_settings.PartProgramName);
                wr.WriteLine("From\t" + m_settings.From.ToString("g", culture));
                wr.WriteLine("To\t" + m_settings.To.ToString("g", culture));
                wr.WriteLine("Snapshot\t" + m_settings.SnapshotTime.ToString("g", culture));
                // The time step is written by its display name rather than by its enum value.
                wr.WriteLine("Time Step\t" + Misc.Enumerations.EnumGUITools.EnumGetItemDisplayName(m_settings.TimeStep));
                wr.WriteLine();

                wr.WriteLine("Time\tParts\tDefects" + (m_settings.ShowPartProgramNameColumn ? "\tPart Program" : ""));
                foreach (DataRow row in timeElementsDetails.Rows)
                {
                    // FullTime holds an OLE Automation date: the whole part counts days and the
                    // fraction is the time of day, so a value ending in .5 prints as noon. A row
                    // with no value there makes the conversion throw, and the using block then
                    // closes the partly written file.
                    DateTime t = DateTime.FromOADate(Convert.ToDouble(row[ReportSchema.TimeElementsColumns.FullTime]));
                    string line = t.ToString("g", culture)
                        + "\t" + row[ReportSchema.TimeElementsColumns.PartCount]
                        + "\t" + row[ReportSchema.TimeElementsColumns.RejectCount];
                    if (m_settings.ShowPartProgramNameColumn)
                        line += "\t" + row[ReportSchema.TimeElementsColumns.PartProgramName];
                    wr.WriteLine(line);
                }
            }
        }
    }
}
