/*
 * Builds report text lookups, runs scheduled, changeover, shutdown and preview report checks,
 * derives report file names and writes finished report text to disk.
 * CheckForScheduledReportsPrint2 is the shared scheduler: CheckForScheduledReportsAndAct, the
 * shutdown thread and GeneratePreview each call it with a time, a mode and a callback, and only
 * the first two pass the real CreateReport. The scheduler returns whether the configuration must
 * be saved and which statistics to clear, and callers then act on that through ResetStatistics and
 * LaneConfiguration.Save. m_text is filled once in the constructor and read by the text helpers.
 * processingException keeps WriteText from writing again while a write failure is being reported.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using InspectionManagerLib;
using LaneConfigurationLib;
using Logging;
using Misc;
using Misc.Computer;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.Intellispec;
using Misc.Serialization;
using Misc.Text;
using static Misc.Text.Message;
using Misc.Xml;
using Selmerix.Localization;
using PopupDialogLib;
using RemoteClassLib;
using GUIElementsLib;

namespace Lane_GUI
{
    public partial class Lane_GUI_Reports
    {
        private const string NewLine = "\r\n";
        private int NameWidth;
        private int DataWidth;
        private Font m_TextFont;
        private Font m_BoldFont;
        private Font m_HeaderFont;
        private System.Text.UTF8Encoding m_UTF8Encoding = null;

        // #60118
        private bool processingException = false;
        /// <summary>
        /// Lookup table from "@"-prefixed keys to text resources or backtick-prefixed literal
        /// strings; SetText fills it and GetText, GetReportText and GetReportText_AppendColon read
        /// from it.
        /// </summary>
        StrDict m_text = new StrDict();
        ReportState m_printReportState = new ReportState();
        PrintState printState;
        ReportConfiguration m_printConfig;

        /// <summary>
        /// Sets column widths, fonts and the encoding before SetText, so every text helper has a
        /// filled table once construction ends.
        /// </summary>
        public Lane_GUI_Reports()
        {
            NameWidth = 40;
            DataWidth = 10;
            m_TextFont = ProjectFonts.SelmerixNonBoldFont16;
            m_BoldFont = ProjectFonts.SelmerixDefaultFont16;
            m_HeaderFont = ProjectFonts.SelmerixDefaultFont24;
            // Passing true makes GetPreamble return the UTF-8 byte order mark; WriteText writes
            // that mark only when the text holds non-ASCII characters.
            m_UTF8Encoding = new System.Text.UTF8Encoding(true);

            SetText();
        }

        /// <summary>
        /// Counts the true arguments, e.g. (true, false, true) gives 2; no arguments gives 0.
        /// </summary>
        private static int CountTrueValues(params bool[] items)
        {
            int count = 0;
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i])
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Clears the table first, so calling it again rebuilds the table rather than adding to the
        /// old entries.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();

            m_text.Add("@#", Str._poundSign_.Ordindal);
            m_text.Add("@Clear None", "`Clear None");
            m_text.Add("@Continuous", Str.Continuous.SimulationMode);
            m_text.Add("@Continuous[Statistics]", "`Continuous");
            m_text.Add("@Continuous and Last N Statistics", "`Continuous and Last N Statistics");
            m_text.Add("@Continuous Statistics", "`Continuous Statistics");
            m_text.Add("@Correlation Report", Str.Correlation_Report.Dflt);
            m_text.Add("@Current Time", Str.Current_Time.Dflt);
            m_text.Add("@Defect %", Str.Defect_percent_.Dflt);
            m_text.Add("@Defects", Str.Defects.Dflt);
            m_text.Add("@Inspection", Str.Inspection.Dflt);
            m_text.Add("@Lane", Term.Lane.Dflt);
            m_text.Add("@Lane Detail Report", Str.Lane_Detail_Report.Dflt);
            m_text.Add("@Lane Summary", Str.Lane_Summary.Dflt);
            m_text.Add("@Lane Summary Report", Str.Lane_Summary_Report.Dflt);
            m_text.Add("@Last Reset", Str.Last_Reset.Dflt);
            m_text.Add("@Last N", Str.Last_N.Rejects_in_N);
            m_text.Add("@Last N %", Str.Last_N_percent_.Rejects_in_N);
            m_text.Add("@Last N Statistics", "`Last N Statistics");
            m_text.Add("@No Part Program Loaded", Str.No_Part_Program_Loaded.Dflt);
            m_text.Add("@Machine Name", Str.Machine_Name.Dflt);
            m_text.Add("@Machine Part", Str.Machine_Part.Dflt);
            m_text.Add("@Measurement", Term.Measurement.Dflt);
            m_text.Add("@MP{0}", Str.MPR0.Dflt);
            m_text.Add("@Overall", Str.Overall.Statistics);
            m_text.Add("@Page {0}", Str.Page_R0.Printed);
            m_text.Add("@Part Program", Term.Part_Program.Dflt);
            m_text.Add("@Parts", Str.Parts.Dflt);
            m_text.Add("@percent", Str.percent.Unit);
            m_text.Add("@Save Report to File", Str.Save_Report_to_File.Dflt);
            m_text.Add("@Sensor", Term.Sensor.Dflt);
            m_text.Add("@Sensor Disabled", Str.Sensor_Disabled.Dflt);
            m_text.Add("@SPC Report", "`SPC Report");

            ReSetText();
        }

        private void ReSetText()
        {
            // Now maintained in original text resource items.
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Same lookup as GetText, but with the report language target passed explicitly, so
        /// printed report text follows the report language setting.
        /// </summary>
        private string GetReportText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(LanguageTarget2.ReportLanguage, sKeyFormat, args);
        }

        /// <summary>
        /// Looks the text up in the report language, then adds a colon through TextHelper in
        /// right-justified formatted mode for that language.
        /// </summary>
        private string GetReportText_AppendColon(string sKeyFormat, params ArgBase[] args)
        {
            return TextHelper.AppendColon(GetReportText(sKeyFormat, args), Msg.Mode.Formatted_RightJustify, LanguageTarget.ReportLanguage);
        }

        #region support
        /// <summary>
        /// Pushes the configured SPC report last-N size to the statistics service; settings is
        /// declared without new and used only after LastN is set.
        /// </summary>
        public static void SPC_ConfigureStatistics()
        {
            LaneConfiguration laneConfig = LaneConfiguration.Instance();

            // A struct filled field by field; LastN is the only field assigned before it is passed
            // on.
            StatisticsCommands.SPCReportSettings settings;
            settings.LastN = laneConfig.SPCReportConfiguration.LastNSize;

            StatisticsCommands.Instance().ConfigureSPCReportStatistics(settings);
        }

        /// <summary>
        /// Returns false for null. For paths on ProjectFileLocations.BaseDrive it creates the
        /// parent directory if needed and returns false only when that throws. For any other path
        /// it returns whether the path itself is an existing directory, so a file path on another
        /// drive gives false.
        /// </summary>
        private static bool TryEnsureReportsDirectory(string sFileName)
        {
            if (sFileName == null)
                return false;    // e.g. no filename (GetDirectoryName can raise ArgumentNullException)

            bool ok;

            if (sFileName.StartsWith(ProjectFileLocations.BaseDrive))
            {
                string sDir = Path.GetDirectoryName(sFileName);

                try
                {
                    if (!Directory.Exists(sDir))
                        Directory.CreateDirectory(sDir);

                    ok = true;
                }
                catch (Exception)
                {
                    ok = false;
                } 
            }
            else
            {
                // Assume the user knows what he/she is doing if it is a directory, but check it anyway.
                try
                {
                    ok = Directory.Exists(sFileName);
                }
                catch (Exception)
                {
                    ok = false;
                }
            }

            return ok;
        }

        /// <summary>
        /// Creates one report when the schedule is enabled and set to print on changeover, and
        /// returns true only if that schedule also asks for its statistics to be reset.
        /// </summary>
        private bool CheckPrintOnChangeover(ReportType reportType, ScheduleSettings thisSchedule)
        {
            bool statisticsCleared = false;

            if (thisSchedule.Enable && thisSchedule.PrintOnChangeover)
            {
                string filename;

                filename = thisSchedule.Filename;

                // Unless the name is kept, a time stamp goes before the extension, e.g. "lane.txt"
                // in a folder becomes "lane_" plus the stamp plus ".txt" in the same folder, so
                // each changeover report gets its own file.
                if (!thisSchedule.KeepFilename)
                {
                    string dir = Path.GetDirectoryName(filename);
                    string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filename);

                    fileNameWithoutExtension += "_" + TimeAndDate.GenerateFileTimeStamp();
                    fileNameWithoutExtension += Path.GetExtension(filename);
                    filename = Path.Combine(dir, fileNameWithoutExtension);
                }

                // Marked as forced by changeover; the schedule's output type and the file name
                // built above are copied onto it before CreateMultiReport.
                ReportConfiguration reportConfiguration = new ReportConfiguration(reportType, ReportScheduleType.Scheduled_ForcedByChangeOver);
                reportConfiguration.OutputType = thisSchedule.OutputType;
                reportConfiguration.FileName = filename;
                CreateMultiReport(reportConfiguration);

                if (thisSchedule.ResetStatistics)
                    statisticsCleared = true;
            }

            return statisticsCleared;
        }

        /// <summary>
        /// Check the changeover flags and create the reports that need to be printed.
        /// </summary>
        /// <returns>the statistics that have to be cleared (for the specific reports)</returns>
        internal StatisticsTypes CheckPrintOnChangeover()
        {
            StatisticsTypes clearedStatistics = StatisticsTypes.None;
            LaneConfiguration laneConfig = LaneConfiguration.Instance();  
            ScheduleConfiguration sch = laneConfig.ScheduleConfiguration;

            // Flags are ORed, so several reports can each add their own flag; both Lane Detail and
            // Lane Summary map to the same Lane flag, so either one asking for a reset is enough.
            if (CheckPrintOnChangeover(ReportType.LaneDetail, sch.LaneDetailReportSettings))
                clearedStatistics |= StatisticsTypes.Lane;

            if (CheckPrintOnChangeover(ReportType.LaneSummary, sch.LaneSummaryReportSettings))
                clearedStatistics |= StatisticsTypes.Lane;

            if (CheckPrintOnChangeover(ReportType.CorrelationReport, sch.CorrelationReportSettings))
                clearedStatistics |= StatisticsTypes.LaneCorrelation;

            if (CheckPrintOnChangeover(ReportType.SPCReport, sch.SPCReportSettings))
                clearedStatistics |= StatisticsTypes.SPCReport;

            return clearedStatistics;
        }

        /// <summary>
        /// Defaults skipReport to false, so a clear-statistics report is produced before the reset.
        /// </summary>
        internal void ResetStatistics(StatisticsTypes whichStatistics, User who) { ResetStatistics(whichStatistics, who, false); }

        /// <summary>
        /// None returns at once with no report, no reset and no notification. Other flags are acted
        /// on in groups; e.g. LaneLastN | SPCDisplay clears the last-N lane statistics and the
        /// displayed SPC statistics and writes two log lines.
        /// </summary>
        internal void ResetStatistics(StatisticsTypes whichStatistics, User who, bool skipReport)
        {
            if (whichStatistics == StatisticsTypes.None)
                return;

            // Called before any reset command below, so it runs while the statistics still hold
            // their values.
            if (!skipReport)
                ReportOnClearStatistics(whichStatistics);

            // An else-if chain: only the first lane flag found acts, so with LaneContinuous set
            // the LaneLastN and LaneCorrelation branches are not reached.
            if ((whichStatistics & StatisticsTypes.LaneContinuous) != 0)
            {
                RemoteClassLib.StatisticsCommands.Instance().ResetStatistics();
                Log.writeInfo(Msg.S(Str.Statistics_cleared_by_R0.Dflt, User.GetNameMsg(who)));
            }
            else if ((whichStatistics & StatisticsTypes.LaneLastN) != 0)
            {
                RemoteClassLib.StatisticsCommands.Instance().ClearLastNStatistics();
                Log.writeInfo(Msg.S(Str.Last_minus_N_Statistics_cleared_by_R0_.Dflt, User.GetNameMsg(who)));
            }
            else if ((whichStatistics & StatisticsTypes.LaneCorrelation) != 0)
            {
                RemoteClassLib.StatisticsCommands.Instance().ResetMachinePartStatistics();
                Log.writeInfo(Msg.S("`Lane machine part statistics cleared by {0}", User.GetNameMsg(who)));
            }

            // Checked on its own, independent of the lane chain above.
            if ((whichStatistics & StatisticsTypes.SPCDisplay) != 0)
            {
                RemoteClassLib.StatisticsCommands.Instance().ResetSPCStatistics();
                Log.writeInfo(Msg.S("`SPC displayed statistics cleared by {0}", User.GetNameMsg(who)));
            }

            // A second else-if chain: SPCReportContinuous takes precedence, and SPCReportLastN is
            // only cleared when the continuous flag is absent.
            if ((whichStatistics & StatisticsTypes.SPCReportContinuous) != 0)
            {
                RemoteClassLib.StatisticsCommands.Instance().ResetSPCReportContinuousStatistics();
                Log.writeInfo(Msg.S("SPC Report Statistics cleared by {0}", User.GetNameMsg(who)));
            }
            else if ((whichStatistics & StatisticsTypes.SPCReportLastN) != 0)
            {
                RemoteClassLib.StatisticsCommands.Instance().ResetSPCReportLastNStatistics();
                Log.writeInfo(Msg.S("SPC Report Last-N Statistics cleared by {0}", User.GetNameMsg(who)));
            }

            // The form is told after all reset commands have been sent, with the same flags that
            // were requested.
            Program.FormLane.OnStatisticsCleared(whichStatistics);
        }

        /// <summary>
        /// Runs the scheduler for the current time with the real CreateReport callback, then
        /// applies the returned reset flags and saves the configuration if schedule times changed.
        /// </summary>
        public void CheckForScheduledReportsAndAct()
        {
            bool saveNeeded;
            StatisticsTypes resetStatistics;

            CheckForScheduledReportsPrint2(LaneConfiguration.Instance().ScheduleConfiguration,
                DateTime.Now, ReportScheduleType.Scheduled,
                this.CreateReport, out saveNeeded, out resetStatistics);

            // skipReport is true because the scheduled reports that asked for the reset have just
            // been created, so no extra clear-statistics report is made.
            ResetStatistics(resetStatistics, User.ScheduledReport, true);

            if (saveNeeded)
                LaneConfiguration.Instance().Save();
        }
        
        // #46161 Handled.
        public SystemResources PrepareForShutDown_QueryResourcesNeeded()
        {
            // Gathers what enabled print-on-shutdown schedules will need: the default printer for
            // printer output, and drive letters for file output. The scheduler checks these same
            // two kinds of resource in shutdown mode.
            SystemResources drives = new SystemResources();
            drives.Drives = new LetterDrives();
            drives.DefaultPrinter = false;

            ScheduleSettings[] schedules = LaneConfiguration.Instance().ScheduleConfiguration.ListAllReports();

            foreach (ScheduleSettings schedule in schedules)
            {
                if (schedule.Enable && schedule.PrintOnShutdown)
                {
                    if (schedule.OutputType == ReportOutputTypes.ToPrinter)
                        drives.DefaultPrinter = true;
                    else
                    {
                        // Only characters that IsDriveLetter accepts are added to the set of
                        // drives.
                        char drive = LetterDrives.GetDriveLetter(schedule.Filename);
                        if (LetterDrives.IsDriveLetter(drive))
                            drives.Drives.Add(drive);
                    }
                }
            }

            return drives;
        }

        /// <summary>
        /// Check any scheduled reports for print at shutdown.  Shut down caller checked globally.
        /// </summary>
        public void PrepareForShutDown()
        {
            // Prints only when a shutdown was requested and the caller is one of the five listed
            // kinds; LaneReset, SystemReboot and any other caller print nothing.
            ShutDownCaller caller;

            if (GlobalDataExchange.Instance().IsShutDownRequested(out caller))
            {
                bool print;

                switch (caller)
                {
                    case ShutDownCaller.LaneShutDownHotKey:
                    case ShutDownCaller.LaneShutDown:
                    case ShutDownCaller.OperatingSystemShutDown:
                    case ShutDownCaller.DataDisplayButton:
                    case ShutDownCaller.DevelopmentForcedShutDown:
                        print = true;
                        break;

                    case ShutDownCaller.LaneReset:
                    case ShutDownCaller.SystemReboot:
                    default:
                        print = false;
                        break;
                }

                // With the main-menu button, a set ReportEnabled flag on the SystemOverview
                // process turns printing off here.
                if ((caller == ShutDownCaller.DataDisplayButton))  // IF Processing was shut down from the main menu, we don't want to report here if ProcessingManager reports the main menu processing shutdown
                {
                    GlobalDataExchange.ProcessFlags pFlags = GlobalDataExchange.Instance().GetProcessFlags(ProcessType.SystemOverview);

                    if ((pFlags & GlobalDataExchange.ProcessFlags.ReportEnabled) != 0)
                    {
                        print = false;
                    }

                }

                if (print)
                {
                    // Started as background thread so that audit trail, if generated goes in the log.
                    Thread th = new Thread(ReportOnShutDownThread);
                    // Join(5000) waits at most five seconds; a thread still running then is
                    // aborted, so shutdown is never held up longer than that by report output.
                    th.Start();

                    if (!th.Join(5000))     // #62256.  ProcessingManager has similar code and settings.
                    {
                        th.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the scheduler in shutdown mode on a ScheduleConfiguration built from the live one.
        /// The save and reset results are discarded, so nothing is saved or cleared on shutdown.
        /// </summary>
        private void ReportOnShutDownThread()
        {
            try
            {
                Thread.CurrentThread.Name = "ReportOnShutDownThread";

                // #63584.
                TraceLine("ReportOnShutDownThread started");

                LaneConfiguration laneConfig = LaneConfiguration.Instance();

                ScheduleConfiguration config = new ScheduleConfiguration(laneConfig.ScheduleConfiguration);
                bool saveNeeded;
                StatisticsTypes resetStatistics;

                CheckForScheduledReportsPrint2(config, DateTime.Now, ReportScheduleType.Scheduled_ForcedByShutDown,
                    CreateReport, out saveNeeded, out resetStatistics);

                TraceLine("ReportOnShutDownThread Exits Normally");
            }
            catch (ThreadAbortException)
            {
                TraceLine_Forced("ReportOnShutDownThread ABORTED");
            }
            catch (Exception ex)
            {
                // #66119.
                TraceLine_Forced("ReportOnShutDownThread ERROR: " + ex.Message);

                // Rethrows only when the default handler asks for it; otherwise the thread ends
                // quietly after the trace line.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// Result of GeneratePreview: the start time, the schedule set that was evaluated and one
        /// entry per time point at which any report fired.
        /// </summary>
        public class ReportPreview
        {
            public DateTime GenerationStart { get; set; }
            public ScheduleConfiguration Schedules { get; set; }
            public List<ReportStatus> Preview { get; set; }
        }

        /// <summary>
        /// Simulates the scheduler in preview mode every 20 seconds from now until midnight at the
        /// end of tomorrow, e.g. starting at 10:00 gives 38 hours, or 6840 checks. The callback
        /// records reports instead of creating them, and Schedules is the same scf instance passed
        /// in.
        /// </summary>
        public static ReportPreview GeneratePreview(ScheduleConfiguration scf)
        {
            List<ReportStatus> previews = new List<ReportStatus>();
            DateTime firstConsidered = DateTime.Now;
            DateTime today = firstConsidered.Date;
            DateTime timePoint = firstConsidered;

            TimeSpan dayStats = new TimeSpan(2, 0, 0, 0);

            bool newStatus = true;

            // newStatus is set true before each time point, so the first report firing at a point
            // adds a new entry and later ones at the same point OR their report type into it.
            Action<ScheduleSettings, DateTime, string, ReportScheduleType> report = delegate(ScheduleSettings settings, DateTime dtNow, string sFilename, ReportScheduleType type)
            {
                ReportStatus status;

                if (newStatus)
                {
                    status = new ReportStatus();
                    previews.Add(status);

                    newStatus = false;
                }
                else
                    status = previews[previews.Count - 1];

                status.ReportedAt = dtNow;
                status.ReportsReported |= settings.WhichReport;
            };

            // Calculate a Report preview:
            //
            // Check each point in time from now until the end of tomorrow
            // In resolution of 20 seconds, could be one minute.

            while ((timePoint - today) < dayStats)
            {
                newStatus = true;

                bool saveNeeded;
                StatisticsTypes resetStatistics;

                CheckForScheduledReportsPrint2(scf, timePoint, ReportScheduleType.SchedulePreviewOnly,
                    report, out saveNeeded, out resetStatistics);

                // Reset flags are only set after the callback ran at this time point, so the last
                // entry is the one that time point added.
                if (resetStatistics != StatisticsTypes.None)
                    previews[previews.Count - 1].StatisticsCleared = true;

                timePoint = timePoint.AddSeconds(20);
            }

            ReportPreview preview = new ReportPreview();
            preview.GenerationStart = firstConsidered;
            preview.Preview = previews;
            preview.Schedules = scf;

            return preview;
        }


        /// <summary>
        /// Shared scheduler. Scheduled and preview modes fire an enabled schedule when the time of
        /// day reaches its print time. The three forced modes fire without a time check, but only
        /// for schedules that enable that kind of forced print. Exceptions go to
        /// DefaultExceptionHandler, and the out values keep what was set before the throw.
        /// </summary>
        private static void CheckForScheduledReportsPrint2(ScheduleConfiguration scf, DateTime dtNow, ReportScheduleType mode,
                                                            Action<ScheduleSettings, DateTime, string, ReportScheduleType> createReport,
                                                            out bool saveNeeded, out StatisticsTypes resetStatistics)
        {
            saveNeeded = false;
            resetStatistics = StatisticsTypes.None;
            
            // Changeover, clear-statistics and shutdown modes all skip the print-time comparison
            // below.
            bool forceAllActions = mode == ReportScheduleType.Scheduled_ForcedByChangeOver || 
                                    mode == ReportScheduleType.Scheduled_ForcedByClearStatistics ||
                                    mode == ReportScheduleType.Scheduled_ForcedByShutDown;

            try
            {
                // Makes no sense to print if no part program is loaded.
                // (requirement may be changed)
                if (InspectionManager.Instance()._CurrentPartProgram == null)
                    return;

                SystemResources resourcesAvailable = GlobalDataExchange.Instance().GetShutDownResourcesAvailable();

                if (mode == ReportScheduleType.Scheduled_ForcedByShutDown)
                    TraceLine_Forced("Available Shut down resources: " + resourcesAvailable);

                resetStatistics = StatisticsTypes.None;

                ScheduleSettings[] settings = scf.ListAllReports();

                foreach (ScheduleSettings thisSchedule in settings)
                {
                    if (thisSchedule.Enable)
                    {
                        // Outside forced modes every enabled schedule passes. In a forced mode
                        // only that mode's clause can be false, e.g. in shutdown mode a schedule
                        // without PrintOnShutdown is skipped whatever its changeover or
                        // clear-statistics flags are.
                        if (!forceAllActions ||
                            ((mode != ReportScheduleType.Scheduled_ForcedByShutDown || thisSchedule.PrintOnShutdown) &&
                             (mode != ReportScheduleType.Scheduled_ForcedByClearStatistics || thisSchedule.PrintOnClearStatistics) &&
                             (mode != ReportScheduleType.Scheduled_ForcedByChangeOver || thisSchedule.PrintOnChangeover)))
                        {
                            if (mode == ReportScheduleType.Scheduled_ForcedByShutDown)
                            {
                                // In shutdown mode a schedule whose printer or drive is not
                                // available is skipped untouched, so its times and reset flags
                                // stay as they were.
                                if (thisSchedule.OutputType == ReportOutputTypes.ToPrinter)
                                {
                                    if (!resourcesAvailable.DefaultPrinter)
                                    {
                                        Log.writeDiagnostic(Msg.L("@Can't print on shutdown because printer is not available."));
                                        // Do not reset this schedule.
                                        continue;
                                    }
                                }
                                else
                                {
                                    char drive = LetterDrives.GetDriveLetter(thisSchedule.Filename);

                                    bool driveAvailable = resourcesAvailable.Drives.Contains(drive);

                                    if (!driveAvailable)
                                    {
                                        Log.writeDiagnostic(Msg.L("@Can't save on shutdown because resource is not available: {0}", thisSchedule.Filename));
                                        // Do not reset this schedule.
                                        continue;
                                    }
                                }
                            }

                            // Both calls may adjust the schedule's stored times and return true
                            // when they did, and that is ORed into saveNeeded.
                            saveNeeded |= thisSchedule.EnsureValidStartTime(dtNow);
                            saveNeeded |= thisSchedule.NormalizeReferenceTime();

                            // A null print time never fires in scheduled or preview mode; e.g.
                            // with 06:00 returned, a check at 06:00:20 fires.
                            TimeSpan? dtPrint = thisSchedule.GetPrintTime_(dtNow);

                            if (forceAllActions || (dtPrint != null && dtNow.TimeOfDay >= dtPrint.Value))
                            {
                                string sFileName = GetReportFileName(thisSchedule, dtNow, mode);

                                if (mode == ReportScheduleType.Scheduled_ForcedByShutDown)
                                {
                                    TraceLine_Forced(String.Format("Create report {0}, {1}", thisSchedule.WhichReport, thisSchedule.OutputType));
                                }

                                // In preview mode this is the recording delegate from
                                // GeneratePreview, so no report is produced; the schedule fields
                                // below are updated in every mode.
                                createReport(thisSchedule, dtNow, sFileName, mode);

                                // item was completed, reset current start time.
                                thisSchedule.LastPrintTime = dtNow;
                                thisSchedule.StartTime = DateTime.MinValue;
                                saveNeeded = true;

                                if (thisSchedule.ResetStatistics)
                                {
                                    // An SPC schedule resets only the data sets configured for the
                                    // SPC report, e.g. LastN and Continuous both set gives both
                                    // flags; any other report type resets the Lane statistics.
                                    if (thisSchedule.WhichReport == ReportTypes.SPC)
                                    {
                                        LaneConfiguration laneConfig = LaneConfiguration.Instance();
                                        SPCReportConfiguration SpcSettings = laneConfig.SPCReportConfiguration;

                                        if ((SpcSettings.DataSets & SPCReportDataSets.LastN) == SPCReportDataSets.LastN)
                                            resetStatistics |= StatisticsTypes.SPCReportLastN;
                                        if ((SpcSettings.DataSets & SPCReportDataSets.Continuous) == SPCReportDataSets.Continuous)
                                            resetStatistics |= StatisticsTypes.SPCReport;
                                    }
                                    else
                                        resetStatistics |= StatisticsTypes.Lane;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion

        /// <summary>
        /// Escapes the name as XML content with no extra characters to escape; if the conversion
        /// fails, fixed placeholder text is returned instead of the name.
        /// </summary>
        private static string NameToXML(string sName)
        {
            StringBuilder xmlName = new StringBuilder();

            if (XmlEntity.stringToXmlContent(sName, 0, sName.Length, xmlName, new char[0]))
                sName = xmlName.ToString();
            else
                sName = "(Can't XML transform name)";

            return sName;
        }

        /// <summary>
        /// '\0' leaves the name as it is. An underscore delimiter becomes '-', because '_' is the
        /// usual replacement; any other delimiter becomes '_', e.g. "A,B" with ',' gives "A_B" and
        /// "A_B" with '_' gives "A-B".
        /// </summary>
        internal static string NameToDelimited(string sName, char delimiter)
        {
            switch (delimiter)
            {
                case '\0':
                    break;

                case '_':
                    sName = sName.Replace(delimiter, '-');
                    break;

                default:
                    sName = sName.Replace(delimiter, '_');
                    break;
            }

            return sName;
        }

        /// <summary>
        /// Double quotes inside become single quotes before wrapping, e.g. say "hi" becomes "say
        /// 'hi'" with outer double quotes.
        /// </summary>
        internal static string QuotedName(string sName)
        {
            sName = sName.Replace("\"", "'");
            return "\"" + sName + "\"";
        }

        private static string FormatDateTime(DateTime dt, string neverText)
        {
            return FormatDateTime(dt, neverText, false);
        }

        /// <summary>
        /// DateTime.MinValue means never set and returns neverText. extraShort uses the short
        /// date-time pattern and appends the culture's time separator plus two-digit seconds, e.g.
        /// ":07" when the separator is ':' and the seconds are 7.
        /// </summary>
        private static string FormatDateTime(DateTime dt, string neverText, bool extraShort)
        {
            if (dt == DateTime.MinValue)
                return neverText;

            if (extraShort)
            {
                CultureInfo culture = LanguageHelper.GetReportLanguage();
                string sText = TimeAndDate.Format(dt, FormatPatterns.DateTimeFormatTemplate.ShortDateTime, culture);

                sText += culture.DateTimeFormat.TimeSeparator + Number.Format(dt.Second, "{0:d2}", culture);
                return sText;
            }

            return TimeAndDate.Format(dt, LanguageHelper.GetReportLanguage());
        }

        /// <summary>
        /// Same as the long form, but a DateTime.MinValue shows the translated "Never" text for the
        /// report language.
        /// </summary>
        private static string FormatDateTime(DateTime dt)
        {
            if (dt == DateTime.MinValue)
                return Msg.F(Str.Never.Dflt).ToTranslatedString(LanguageTarget.ReportLanguage);

            return TimeAndDate.Format(dt, LanguageHelper.GetReportLanguage());
        }

        /// <summary>
        /// Both overloads format with the report language culture, not the thread culture.
        /// </summary>
        private static string FormatNumber(object number)
        {
            return Number.Format(number, LanguageHelper.GetReportLanguage());
        }

        private static string FormatNumber(object number, string sFmt)
        {
            return Number.Format(number, sFmt, LanguageHelper.GetReportLanguage());
        }

        public static string GetFileExtension(ReportOutputTypes OutputType)
        {
            return ReportOutputTypesHelper.GetFileExtension(OutputType);
        }

        /// <summary>
        /// Translates the report's display name to the report language and replaces each of
        /// "\/?*&lt;&gt;:| with '_', e.g. "A/B Report" becomes "A_B Report". If no letter remains,
        /// it falls back to the English name.
        /// </summary>
        public static string GetDefaultReportName(ReportType type, Caller caller)
        {
            MsgF reportName = caller == Caller.AlternateProcessing
                ? Msg.F(Str.Alternate_Processing_Summary.FileName)
                : EnumGUITools.GetDisplayName(type);

            string sName = reportName.ToTranslatedString(LanguageTarget.ReportLanguage).Trim();

            // Replace characters that are not allowed in file names.
            string invalidChars = "\"\\/?*<>:|";
            string sCleaned = "";

            for (int i = 0; i < sName.Length; i++)
            {
                char ch = sName[i];

                if (invalidChars.IndexOf(ch) >= 0)
                    ch = '_';

                sCleaned += ch;
            }

            sName = sCleaned;

            bool hasLetter = false;

            for (int i = 0; i < sName.Length; i++)
            {
                if (char.IsLetter(sName[i]))
                {
                    hasLetter = true;
                    break;
                }
            }

            // Fall back to English if the translated name has no usable letters.
            if (!hasLetter)
                sName = reportName.ToEnglishString().Trim();

            return sName;
        }

        /// <summary>
        /// Builds the suggested path from the caller's stored name and directory for that report
        /// type and shows the save dialog. On OK it returns the chosen path and stores it back into
        /// the selection; on cancel it returns null, and it also returns null if the handler
        /// swallows an exception.
        /// </summary>
        public string SelectFile(IWin32Window owner, Caller caller, string FileDialogTitle, ReportOutputTypes OutputType, ReportType reportType)
        {
            string sSelectedFile = null;

            try
            {
                Selection selection = SelectionManager.Instance().GetSelection(caller);
                string sName = selection.GetFileName(reportType);
                string sExtension = GetFileExtension(OutputType);
                string sDirectory = selection.GetDirectory(reportType);
                string sFileName = sName + sExtension;
                string sFullPath = Path.Combine(sDirectory, sFileName);

                using (FormReportSave dialog = new FormReportSave(FileDialogTitle, sFullPath, sFileName, LaneConfiguration.Instance().LaneNumber_0))
                {
                    dialog._SavePath = sDirectory;
                    dialog._Filename = sFileName;

                    if (dialog.ShowDialog(owner) == DialogResult.OK)
                    {
                        string sPath = Path.Combine(dialog._SavePath, dialog._Filename);

                        // Compares the lower-cased extension with sExtension and appends
                        // sExtension when they differ, e.g. "report" becomes "report.txt" and
                        // "report.csv" becomes "report.csv.txt".
                        if (Path.GetExtension(sPath).ToLowerInvariant() != sExtension)
                            sPath += sExtension;

                        sSelectedFile = sPath;
                        SelectionManager.Instance().GetSelection(caller).UpdateFileName(reportType, sPath);
                    }
                    else
                        sSelectedFile = null;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }

            return sSelectedFile;
        }

        // #60118
        private void WriteText(ReportConfiguration config, string Text)
        {
            // Writes the text to config.FileName, creating the directory if needed and overwriting
            // any existing file. On failure it turns off every schedule of this report type, saves
            // the configuration and shows one warning with all messages.
            string sFileName = config.FileName;
            ReportType reportType = config.ReportType;

            // #68606
            try
            {
                // Set while an earlier failure is being reported, until the message box call
                // returns; writes requested in that time are skipped silently.
                if (processingException)
                    return;

                string sPath = Path.GetDirectoryName(sFileName);

                if (!Directory.Exists(sPath))
                    Directory.CreateDirectory(sPath);
           
                using (FileStream file = File.Create(sFileName))
                {
                    var utf8Bytes = m_UTF8Encoding.GetBytes(Text);

                    // GetBytes adds no preamble, so byte count equals character count only for
                    // pure ASCII: "abc" gives 3 bytes and no mark, while "é" gives 2 bytes and the
                    // mark is written first.
                    if (Text.Length != utf8Bytes.Length)
                    {
                        var preamble = m_UTF8Encoding.GetPreamble();
                        file.Write(preamble, 0, preamble.Length);
                    }

                    file.Write(utf8Bytes, 0, utf8Bytes.Length);
                    // Added only after both writes finished, so FileNamesSaved lists only files
                    // that were written in full.
                    config.FileNamesSaved.Add(sFileName);
                }
            }        
            catch (Exception ex)        
            {                
                // #70574 localization code review.
                processingException = true;
   

                // Something wrong with saving file,
                Recorder messages = new Recorder();

                messages.add(MsgType.Error,
                    Msg.S(Str.Error_writing_to_report_file_.Dflt));

                messages.add(MsgType.Error,
                    Msg.F(Str.R0.Dflt, (Name)sFileName));

                messages.add(MsgType.Error,
                    Msg.F(Str.Message_R0_.Dflt, (Literal)ex.Message));

                // In any case the same error may repeat.. so we disable the reports of that type until the setting is
                // enabled again.
                ScheduleSettings[] settings = LaneConfiguration.Instance().ScheduleConfiguration.ListAllReports();

                // Every schedule whose report maps to the failed type is disabled, with one
                // message for each disabled schedule.
                foreach (ScheduleSettings thisSchedule in settings)
                {
                    if (ReportTypesHelper.ConvertReportType(thisSchedule.WhichReport) == reportType)
                    {
                        thisSchedule.Enable = false;

                        messages.add(MsgType.Error,
                            Msg.S(Str.Report_writing_will_be_disabled_for_reports_of_type_R0_.Dflt, EnumGUITools.GetDisplayName(reportType)));
                    }
                }

                // Saved so the disabled schedules stay off until the setting is turned on again.
                LaneConfiguration.Instance().Save();

                // Do not use messages.GetCombinedMessage because it is Caption and Message.
                // Also, do not use initial 'show Error' in this case.
                MsgList_ItemList displayAllMessages = new MsgList_ItemList();  

                messages.GetUserDisplayableMessages(displayAllMessages, true);

                PMessageBox.Show(displayAllMessages,
                    Msg.F_Caps(Str.Warning.MessageCaption),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                // Write to Logging System
                messages.writeToLog();

                // Cleared only after the warning was shown and logged, so later writes are
                // attempted again.
                processingException = false;
            }
        }

		/// <summary>
		/// Returns the machine name from GlobalSettings unchanged.
		/// </summary>
		static string GetMachineName()
		{
			return GlobalSettings.GetMachineName();
		}
    }
}
