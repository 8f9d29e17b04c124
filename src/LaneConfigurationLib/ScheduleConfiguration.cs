/*
 * Holds the lane's four report schedules, one per report kind, and moves them between the lane
 * configuration XML and memory. The order of ListAllReports fixes both the order Save writes in
 * and the slot GetReport returns. Load routes each schedule element by its report attribute to the
 * matching ScheduleSettings. Parse errors from all schedules gather in one shared
 * ConfigValueParser, which is logged and checked at the closing element. ScheduleSettings keeps
 * one report's options and times, and GetPrintTime_ works out when that report is due today.
 */
using System;
using System.Globalization;
using System.Xml;

namespace LaneConfigurationLib
{
    /// <summary>
    /// The lane's scheduled reports, one schedule a report. It is its own section of the lane
    /// configuration file (&lt;schedule_configuration&gt; with a &lt;schedule report="..."&gt; each).
    /// </summary>
    public class ScheduleConfiguration
    {
        public const string RootElement = "schedule_configuration";

        public readonly ScheduleSettings LaneSummaryReportSettings = new ScheduleSettings(ReportTypes.LaneSummary);
        public readonly ScheduleSettings LaneDetailReportSettings = new ScheduleSettings(ReportTypes.LaneDetails);
        public readonly ScheduleSettings CorrelationReportSettings = new ScheduleSettings(ReportTypes.Correlation);
        public readonly ScheduleSettings SPCReportSettings = new ScheduleSettings(ReportTypes.SPCReport);

        public ScheduleConfiguration() { }

        /// <summary>A copy whose schedules can change without changing the source's (the shutdown reports' pass).</summary>
        public ScheduleConfiguration(ScheduleConfiguration src)
        {
            // Field initializers run before this body, so the four default schedules are built
            // first and then replaced by copies of the source's.
            LaneSummaryReportSettings = src.LaneSummaryReportSettings.Copy();
            LaneDetailReportSettings = src.LaneDetailReportSettings.Copy();
            CorrelationReportSettings = src.CorrelationReportSettings.Copy();
            SPCReportSettings = src.SPCReportSettings.Copy();
        }

        /// <summary>
        /// This order (lane summary, lane details, correlation, SPC) is the one GetReport indexes
        /// and Save writes in. A schedule missing from this array is never loaded, saved or found.
        /// </summary>
        public ScheduleSettings[] ListAllReports()
        {
            return new[] { LaneSummaryReportSettings, LaneDetailReportSettings, CorrelationReportSettings, SPCReportSettings };
        }

        public ScheduleSettings GetReport(ReportType report)
        {
            // The numeric value of the ReportType picks the slot, so 0 gives the lane summary and
            // 3 the SPC schedule. Any value outside 0 to 3 throws IndexOutOfRangeException.
            return ListAllReports()[(int)report];
        }

        /// <summary>Reads the section up to its closing element.</summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            // A self-closing section has no end element to wait for, so it loads as success with
            // every schedule left at its defaults.
            if (LS_Reader.IsEmptyElement) return true;
            var parser = new ConfigValueParser("ScheduleConfiguration");
            while (LS_Reader.Read())
            {
                if (LS_Reader.NodeType == XmlNodeType.Element && LS_Reader.Name == ScheduleSettings.RootElement)
                {
                    // A schedule element without a report attribute loads into the lane summary.
                    ReportTypes report = ReportTypes.LaneSummary;
                    if (LS_Reader.MoveToAttribute("report")) parser.Parse(LS_Reader, ref report);
                    // A second element for the same report loads over the first, so it overwrites
                    // only the attributes it carries.
                    foreach (ScheduleSettings schedule in ListAllReports())
                        if (schedule.WhichReport == report) schedule.Load(LS_Reader, parser);
                }
                else if ((LS_Reader.NodeType == XmlNodeType.EndElement) && (LS_Reader.Name == RootElement))
                {
                    // One bad attribute in any schedule fails the whole section, after it is
                    // logged.
                    parser.WriteToLog();
                    return !parser.HasErrors();
                }
            }
            return false;
        }

        public void Save(XmlTextWriter LS_Writer)
        {
            LS_Writer.WriteStartElement(RootElement);
            foreach (ScheduleSettings schedule in ListAllReports())
                schedule.Save(LS_Writer);
            LS_Writer.WriteEndElement();
        }
    }

    /// <summary>
    /// When and where one report is made: every Interval_min minutes from ReferenceTime_min after
    /// midnight (StartTime: when the schedule started, LastPrintTime: when it last made the report),
    /// and on a part program change, a statistics reset or the shutdown as asked.
    /// </summary>
    public class ScheduleSettings
    {
        public const string RootElement = "schedule";

        /// <summary>
        /// WhichReport stays the same, and later assignments to the copy's fields do not reach the
        /// source.
        /// </summary>
        public ScheduleSettings Copy() { return (ScheduleSettings)MemberwiseClone(); }

        public readonly ReportTypes WhichReport;
        public bool Enable;
        public ReportOutputTypes OutputType = ReportOutputTypes.DefaultPrinter;
        public string Filename = "";
        public bool KeepFilename;
        public bool PrintOnChangeover;
        public bool PrintOnClearStatistics;
        public bool PrintOnShutdown;
        public bool ResetStatistics;
        public int ReferenceTime_min;
        public int Interval_min = 24 * 60;
        /// <summary>
        /// MinValue marks a time not yet set: EnsureValidStartTime replaces it, and GetPrintTime_
        /// falls back to now.
        /// </summary>
        public DateTime StartTime = DateTime.MinValue;
        public DateTime LastPrintTime = DateTime.MinValue;

        public ScheduleSettings(ReportTypes whichReport)
        {
            WhichReport = whichReport;
        }

        /// <summary>A schedule without a start starts now; true when it changed.</summary>
        public bool EnsureValidStartTime(DateTime now)
        {
            if (StartTime != DateTime.MinValue) return false;
            StartTime = now;
            return true;
        }

        /// <summary>Keeps the reference time within a day and the interval positive; true when either changed.</summary>
        public bool NormalizeReferenceTime()
        {
            // The double modulo maps any value, negative ones included, into 0 to 1439. For
            // example, -30 gives ((-30 % 1440) + 1440) % 1440 = 1410, that is 23:30, and 1500
            // gives 60. A zero or negative interval falls back to one day.
            int reference = ((ReferenceTime_min % (24 * 60)) + 24 * 60) % (24 * 60);
            int interval = Interval_min > 0 ? Interval_min : 24 * 60;
            bool changed = reference != ReferenceTime_min || interval != Interval_min;
            ReferenceTime_min = reference;
            Interval_min = interval;
            return changed;
        }

        /// <summary>
        /// The time of day (of now's day) at which the report is next due, counted from the later of
        /// the start and the last report: zero when it fell due before today, null when not today.
        /// </summary>
        public TimeSpan? GetPrintTime_(DateTime now)
        {
            // The later of the last print and the start counts, so making a report moves the next
            // due time on.
            DateTime from = LastPrintTime > StartTime ? LastPrintTime : StartTime;
            if (from == DateTime.MinValue) from = now;
            // Starts at the reference time on from's own day and steps by the interval until it is
            // strictly after from. For example, with start 08:00, reference 360 and interval 240,
            // 06:00 is not after 08:00, so due becomes 10:00. The loop's own guard on the interval
            // stops it from spinning when the interval is not positive.
            DateTime due = from.Date.AddMinutes(ReferenceTime_min);
            while (due <= from) due = due.AddMinutes(Interval_min > 0 ? Interval_min : 24 * 60);
            // From 23:00 with reference 06:00 and a one-day interval, due is 06:00 the next day,
            // which returns null for a now on from's day.
            if (due.Date < now.Date) return TimeSpan.Zero;
            if (due.Date > now.Date) return null;
            return due.TimeOfDay;
        }

        internal void Load(XmlReader LS_Reader, ConfigValueParser parser)
        {
            Read(LS_Reader, "enable", ref Enable, parser);
            Read(LS_Reader, "output", ref OutputType, parser);
            Read(LS_Reader, "filename", ref Filename, parser);
            Read(LS_Reader, "keep_filename", ref KeepFilename, parser);
            Read(LS_Reader, "on_changeover", ref PrintOnChangeover, parser);
            Read(LS_Reader, "on_clear_statistics", ref PrintOnClearStatistics, parser);
            Read(LS_Reader, "on_shutdown", ref PrintOnShutdown, parser);
            Read(LS_Reader, "reset_statistics", ref ResetStatistics, parser);
            Read(LS_Reader, "reference_min", ref ReferenceTime_min, parser);
            Read(LS_Reader, "interval_min", ref Interval_min, parser);
            // The current ticks are passed in so that a missing attribute keeps the time. The
            // rebuilt DateTime has Unspecified kind, and a ticks value outside DateTime's range
            // throws ArgumentOutOfRangeException.
            long ticks = StartTime.Ticks;
            Read(LS_Reader, "start_ticks", ref ticks, parser);
            StartTime = new DateTime(ticks);
            ticks = LastPrintTime.Ticks;
            Read(LS_Reader, "last_print_ticks", ref ticks, parser);
            LastPrintTime = new DateTime(ticks);
        }

        private static void Read<T>(XmlReader LS_Reader, string attribute, ref T value, ConfigValueParser parser)
        {
            // The reader goes back to the element whether or not the attribute was there, so the
            // next lookup and the caller's next Read both start from the element.
            if (LS_Reader.MoveToAttribute(attribute))
                parser.Parse(LS_Reader, ref value);
            LS_Reader.MoveToElement();
        }

        internal void Save(XmlTextWriter LS_Writer)
        {
            LS_Writer.WriteStartElement(RootElement);
            LS_Writer.WriteAttributeString("report", WhichReport.ToString());
            LS_Writer.WriteAttributeString("enable", Enable.ToString());
            LS_Writer.WriteAttributeString("output", OutputType.ToString());
            LS_Writer.WriteAttributeString("filename", Filename);
            LS_Writer.WriteAttributeString("keep_filename", KeepFilename.ToString());
            LS_Writer.WriteAttributeString("on_changeover", PrintOnChangeover.ToString());
            LS_Writer.WriteAttributeString("on_clear_statistics", PrintOnClearStatistics.ToString());
            LS_Writer.WriteAttributeString("on_shutdown", PrintOnShutdown.ToString());
            LS_Writer.WriteAttributeString("reset_statistics", ResetStatistics.ToString());
            // Numbers use the invariant culture so the file reads back the same on any locale.
            LS_Writer.WriteAttributeString("reference_min", ReferenceTime_min.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteAttributeString("interval_min", Interval_min.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteAttributeString("start_ticks", StartTime.Ticks.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteAttributeString("last_print_ticks", LastPrintTime.Ticks.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteEndElement();
        }
    }
}
