/*
 * Builds lane reports on demand and on schedule. It picks the output type and file name, then
 * tells the operator where the output went. Interactive paths ask for an output type and a file
 * through dialogs, fill a ReportConfiguration and hand it to CreateMultiReport; for SPC reports
 * that calls CreateReport once per configured data set with a per-set file name, and otherwise
 * calls it once. CreateReport dispatches on OutputType to the printer, text, XML, delimited or
 * spreadsheet writer. Scheduled and clear-statistics paths get names from GetReportFileName, which
 * may move the file to the default reports directory and add time stamps and trigger suffixes.
 * MakeCreatedReportsMsg then groups the saved names by directory for the confirmation message;
 * clearing SPC statistics and redirecting document printers to files are also handled here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;

using Misc.Delegates;
using Misc.Exceptions;

using Misc.Text;
using static Misc.Text.Message;
using Misc.File;

using Misc.Intellispec;

using Selmerix.Localization;


using LaneConfigurationLib;
using GUIElementsLib;
using InspectionManagerLib;




namespace Lane_GUI
{
    /// <summary>This class provides all of the creation of reports and printed output for the lane gui</summary>
    public partial class Lane_GUI_Reports
    {
        //-----------------------------------------------------------------------
        #region Misc internal methods

        /// <summary/>
        private static String GetReportFileName(ScheduleSettings schedule, DateTime dtNow, ReportScheduleType mode)
        {
            String fileName = schedule.Filename; // Don't modify the schedule setting.

            // A null configured Filename skips every step below and null is returned to the caller
            // unchanged.
            if (fileName != null)
            {
                fileName = schedule.Filename;

                // Make sure the directory name part of the file name exists; not doing this causes
                // the full file name to become the default printer device name.

                string directory = System.IO.Path.GetDirectoryName(fileName);

                // Only a missing directory is handled; a directory that already exists is used as
                // given. If its root exists, the missing levels are created; otherwise the name is
                // moved into the default reports directory.
                if (!System.IO.Directory.Exists(directory))
                {
                    // If this is not an existing drive, then we can do nothing.  Most likely this will happen
                    // for example in the case that the report was configured to save to a USB device.  If the
                    // USB device is unplugged, or plugged into a different port, we can do nothing.

                    String directoryRoot = System.IO.Directory.GetDirectoryRoot(directory);

                    // CreateDirectory builds every missing level. For example, with
                    // "E:\\Reports\\Lane1\\day.txt" and drive E: present, both Reports and Lane1
                    // are created.
                    if (System.IO.Directory.Exists(directoryRoot))
                    {
                        System.IO.Directory.CreateDirectory(directory);
                    }
                    else
                    {
                        // If the directory root does not exist, fall back to the default reports directory
                        // and let the operator know.

                        Recorder msgs = new Recorder();

                        // The logged error names the missing directory and the default directory
                        // used instead; each is on its own indented (level 1) line.
                        msgs.add(MsgType.Error, Msg.S(Str.Directory_for_scheduled_report_does_not_exist_.Dflt));
                        msgs.add(MsgType.Error, 1, Msg.F(Str.R0.Dflt, (Name)directory));
                        msgs.add(MsgType.Error, 1, Msg.S(Str.Using_default_directory_for_scheduled_report_.Dflt));
                        msgs.add(MsgType.Error, 1, Msg.F(Str.R0.Dflt, (Name)ProjectFileLocations.BuildReportsPath()));

                        // The messages go only to the log here; the operator is informed through
                        // the lane alarm below.
                        msgs.writeToLog();


                        // Reports forced by shutdown only log the problem; every other mode also
                        // raises the Report_Directory_Error lane alarm.
                        if (mode != ReportScheduleType.Scheduled_ForcedByShutDown)
                        {
                            Lane_GUI_Alarms.Instance().RaiseLaneAlarms(LaneAlarmTypes.Report_Directory_Error);
                        }

                        // Go with the default directory.

                        directory = ProjectFileLocations.BuildReportsPath();

                        // Only the file name part of the configured name is kept, so
                        // "E:\\Reports\\day.txt" becomes "<reports path>\\day.txt".
                        fileName = directory + "\\" + System.IO.Path.GetFileName(fileName);
                    }
                }




                // A unique name is required whenever the schedule does not keep its file name, and
                // for every report forced by shutdown, clear statistics or change-over, even when
                // KeepFilename is set.
                bool mustUseUniqueFileName = schedule.KeepFilename == false || 
                    mode == ReportScheduleType.Scheduled_ForcedByShutDown ||
                    mode == ReportScheduleType.Scheduled_ForcedByClearStatistics ||
                    mode == ReportScheduleType.Scheduled_ForcedByChangeOver;

                // When no unique name is needed, the possibly redirected name is returned as it is
                // and an existing file of that name may be reused.
                if (mustUseUniqueFileName)
                {
                    // If the lane configuration file name has been set as blank or the KeepFilename flag has been cleared ("Print on Ex_it" and "Print on Clear Statistics" reports)
                    // then automatically generate a unique file name each time which contains a time stamp.

                    String part1 = System.IO.Path.GetFileNameWithoutExtension(fileName);


                    // First, determine if this file name is composed only of underscores (_)

                    bool fileNameIsUnderscores = true;
                    // An empty base name also counts as underscores-only, because the loop never
                    // runs and the flag stays true.
                    for (int i = 0; i < part1.Length; ++i)
                    {
                        if (part1[i] != '_')
                        {
                            fileNameIsUnderscores = false;
                            break;
                        }
                    }

                    // A name such as "___" is replaced entirely by the default report name for
                    // this schedule's report type; any other name keeps its text and only gains
                    // the suffixes below.
                    if (fileNameIsUnderscores)
                    {
                        // If this is an underscore only name, replace it completely.
                        
                        part1 = GetDefaultReportName(
                            ReportTypesHelper.ConvertReportType(schedule.WhichReport),
                            Caller.ScheduledReports);
                    }


                    // Append time stamp.

                    part1 = part1 + "_" + TimeAndDate.GenerateFileTimeStamp(dtNow);

                    // Only the three forced modes get a trigger suffix. A plain Scheduled report
                    // with KeepFilename cleared gets just the time stamp and the extension.
                    if (mode == ReportScheduleType.Scheduled_ForcedByClearStatistics || mode == ReportScheduleType.Scheduled_ForcedByShutDown || mode == ReportScheduleType.Scheduled_ForcedByChangeOver)
                    {
                        // For scheduled reports, append a fixed value which is based on the trigger prompting the report

                        MsgF senderName =
                            (mode == ReportScheduleType.Scheduled_ForcedByClearStatistics)
                            ? Msg.F(Str.Cleared.Alarm) : (mode == ReportScheduleType.Scheduled_ForcedByShutDown) 
                            ? Msg.F(Str.Exit_System.Dflt) : (mode == ReportScheduleType.Scheduled_ForcedByChangeOver)
                            ? Msg.F(Str.Part_Program_Change_Over.PseudoUser) : Msg.F("`Unscheduled");

                        // Convert to a file-portion and validate.

                        String senderNamePart = senderName.ToTranslatedString(LanguageTarget.FileNamePortion);

                        // Reserved file-name characters become underscores, so a translation made
                        // only of such characters turns into all underscores and is caught by the
                        // check below.
                        senderNamePart = FileName.Condition_ReplaceReservedChars(senderNamePart, '_');

                        // No-content version == '____'.

                        bool senderNamePartIsUnderscores = true;
                        // Same all-underscore test as for the base name; an empty translated
                        // string also passes it and gets a fallback.
                        for (int i = 0; i < senderNamePart.Length; ++i)
                        {
                            if (senderNamePart[i] != '_')
                            {
                                senderNamePartIsUnderscores = false;
                                break;
                            }
                        }

                        // English fallbacks keep a readable trigger name in the file name when the
                        // translated text has no usable characters.
                        if (senderNamePartIsUnderscores)
                        {
                            // This should take care of translation errors that generate empty names; offer standard English alternative(s).

                            if (mode == ReportScheduleType.Scheduled_ForcedByClearStatistics)
                            {
                                senderNamePart = "Cleared";
                            }
                            else if (mode == ReportScheduleType.Scheduled_ForcedByShutDown)
                            {
                                senderNamePart = "Shutdown";
                            }
                            else if (mode == ReportScheduleType.Scheduled_ForcedByChangeOver)
                            {
                                senderNamePart = "Part Program Change Over";
                            }
                            else
                            {
                                senderNamePart = "Unscheduled";
                            }
                        }

                        // The ".xxx" placeholder is what ChangeExtension below replaces, so the
                        // trigger text survives as an inner dot segment. For example,
                        // "Summary_<stamp>.Cleared.xxx" becomes "Summary_<stamp>.Cleared.txt";
                        // without it, ".Cleared" itself would be swapped for the extension.
                        part1 = part1 + "." + senderNamePart + ".xxx"; // Don't end the filename in .xxx because applications like WinMerge don't recognize the format correctly.
                    }

                    // Add extension for the output type.

                    part1 = System.IO.Path.ChangeExtension(part1, GetFileExtension(schedule.OutputType) ?? "txt");

                    // Use the newly-created uniquified file name as the output filename.

                    fileName = System.IO.Path.Combine(directory, part1);
                }
            }

            // Returns null, the original name, the name moved into the default directory, or the
            // time-stamped unique name.
            return fileName;
        }
        #endregion




        #region CreateMultiReport

        /// <summary>
        /// Builds a per-data-set file name by inserting the set's label before any extensions. For
        /// example, "C:\\R\\spc.a.txt" splits into base "spc", inner ".a" and outer ".txt", and
        /// becomes "C:\\R\\spc_&lt;Continuous label&gt;.a.txt".
        /// </summary>
        private String CreateMultiReportFileName(ReportConfiguration config)
        {
            if (config.FileName == null)
            {
                return null;
            }

            LaneConfiguration config_ = LaneConfiguration.Instance();

            SPCReportConfiguration spcConfig = config_.SPCReportConfiguration;

            
            String path = System.IO.Path.GetDirectoryName(config.FileName);
            String fileNameAndExtension = System.IO.Path.GetFileName(config.FileName);
            String fileName = System.IO.Path.GetFileNameWithoutExtension(fileNameAndExtension);
            String outerExtension = System.IO.Path.GetExtension(fileNameAndExtension);
            // Only one inner extension is taken off. With "spc.a.b.txt" the inner part is ".b" and
            // "spc.a" stays as the base.
            String innerExtension = System.IO.Path.GetExtension(fileName);

            // Path.GetExtension gives "" when the base has no dot, so such names keep their base
            // unchanged.
            if (innerExtension != "")
            {
                fileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
            }


            String newFileName = fileName;

            // Every data set other than Continuous gets the Last N label, so the name depends only
            // on whether the set is Continuous.
            if (config.SPCDataSet == SPCDataSet.Continuous)
            {
                newFileName = newFileName + "_" + GetReportText(@"@Continuous");
            }
            else
            {
                newFileName = newFileName + "_" + GetReportText(@"@Last N");
            }


            
            // The inner and outer extensions are put back after the label, keeping the original
            // extension order.
            return System.IO.Path.Combine( path, newFileName + innerExtension + outerExtension);
        }

        /// <summary>
        /// For SPC reports, CreateReport runs once for each data set that is a proper set, is
        /// enabled in the lane SPC configuration and, if SPCDataSetSelection_ has a value, is also
        /// selected there; other report types are created once with the config as given.
        /// </summary>
        private void CreateMultiReport(ReportConfiguration config)
        {
            if (config.ReportType == LaneConfigurationLib.ReportType.SPCReport)
            {
                LaneConfiguration config_ = LaneConfiguration.Instance();

                SPCReportConfiguration spcConfig = config_.SPCReportConfiguration;

                // The same config object is changed for each set (SPCDataSet and FileName).
                // FileName is restored after each report so the next set builds its name from the
                // original, not from "spc_Continuous".
                string origFileName = config.FileName;

                // Enum.GetValues returns the values in numeric order, so the per-set reports are
                // produced in that order.
                foreach (SPCDataSet set in (SPCDataSet[])Enum.GetValues(typeof(SPCDataSet)))
                {
                    if (SPCDataSetHelper.IsProperDataSet(set))
                    {
                        SPCDataSets data = SPCDataSetHelper.Convert(set);
                        if ((spcConfig.DataSets & data) != 0)
                        {
                            // A selection with no value places no restriction, so every enabled
                            // set is reported; clear-statistics runs set it to narrow the output.
                            if( !config.SPCDataSetSelection_.HasValue || SPCDataSetHelper.HasDataSet(config.SPCDataSetSelection_.Value, set))
                            {
                                config.SPCDataSet = set;
                                config.FileName = CreateMultiReportFileName(config);
                                CreateReport(config);
                                config.FileName = origFileName;
                            }
                        }
                    }
                }
            }
            else
            {
                // Non-SPC reports keep whatever FileName and OutputType the caller set.
                CreateReport(config);
            }
        }


        /// <summary>Creates the lane report based on the data set stored in the GUI.
        /// For interactive reports it prompts the user for the filename. For scheduled
        /// reports it uses the default name or given name.</summary>
        private void CreateReport(ReportConfiguration config)
        {
           

            // An invalid destination returns quietly, with no output and no message.
            if (!config.IsValidDestination())
            {
                return;
            }

            try
            {
                // Output types with no case here fall to default and produce nothing.
                switch (config.OutputType)
                {
                    case ReportOutputTypes.DefaultPrinter:
                        PrintReport(config);
                        break;

                    case ReportOutputTypes.TextFile:
                        CreateTextReport(config);
                        break;
                    case ReportOutputTypes.XMLFile:
                        CreateXMLReport(config);
                        break;

                    case ReportOutputTypes.CommaSeparated:
                    case ReportOutputTypes.TabSeparated:
                        CreateDelimitedReport(config);
                        break;

                    case ReportOutputTypes.ExcelSpreadsheet:
                        CreateXLSReport(config);
                        break;


                    default:
                        break;
                }
            }
            catch (System.Exception error)
            {
                // Handle decides whether the exception is rethrown. Otherwise it stops here, and
                // only interactive reports show the internal error dialog, so scheduled reports
                // show the operator nothing.
                if( DefaultExceptionHandler.Handle( error) )
                {
                    throw;
                }


                if (config.ScheduleType == ReportScheduleType.Interactive)
                {
                    Misc.ErrorReporting.CommonErrorReports.showInternalErrorMessage();
                }
            }
        }

        #region Scheduled Reports
        /// <summary>this is called for scheduled reports based on a schdule settings instance</summary>
        private void CreateReport( ScheduleSettings schedule, DateTime dtNow, String Filename, ReportScheduleType type)
        {
            // The directory check uses the passed Filename as it stands, before any fallback to
            // the schedule's name below.
            TryEnsureReportsDirectory( Filename);

            ReportType whichReport = ReportTypesHelper.ConvertReportType(schedule.WhichReport);
            ReportConfiguration config = new ReportConfiguration( whichReport, type);



            config.OutputType = schedule.OutputType;
            // A null Filename argument falls back to the schedule's configured name, which may
            // itself be null.
            config.FileName    = Filename ?? schedule.Filename;

            CreateMultiReport(config);
        }

        #endregion




        /// <summary>
        /// Creates a report with a name selected from a dialog. The dialog prompts for
        /// file type (.txt etc) then after a valid file type is selected another file
        /// dialog sequence is performed which prompts for a new name. The report is
        /// then created using the selected name and type.
        /// </summary>
        private void CreateCurrentInteractiveReport( System.Windows.Forms.IWin32Window owner, ReportType reportType)
        {
            // The display name gives both the translated dialog title and the title of the
            // feedback message at the end.
            MsgF reportNameFriendly = Misc.Enumerations.EnumGUITools.GetDisplayName(reportType);

            String reportName = reportNameFriendly.ToTranslatedString();


            ReportConfiguration config = new ReportConfiguration( reportType, ReportScheduleType.Interactive);

            // The result is true once an output type was chosen and, for file outputs, a file name
            // was picked. The report is created only in that case; closing either dialog skips
            // creation.
            Boolean canceled = SelectReportOutput( owner, reportName, config);

            if (canceled)
            {
                CreateMultiReport(config);
            }


            // The same selection result is passed as 'created', which chooses between the "sent
            // to" summary and the cancellation message.
            ShowReportSelectionFeedback(owner, config, canceled, reportNameFriendly);
            
        }






        /// <summary> Prints a lane summary report. </summary>
        /// <param name="owner">The parent CWnd to use for this error.</param>
        public void CreateCurrentLaneSummaryReport( System.Windows.Forms.IWin32Window owner)
        {
            CreateCurrentInteractiveReport( owner, ReportType.LaneSummary);
        }

       

        /// <summary> Prints a detailed report. </summary>
        /// <param name="owner">The parent CWnd to use for error reporting.</param>
        public void CreateCurrentLaneDetailReport( System.Windows.Forms.IWin32Window owner)
        {
            CreateCurrentInteractiveReport( owner, ReportType.LaneDetail);
        }

        #region Current lane correlation reports

        /// <summary> Prints a correlation history report. </summary>
        /// <param name="owner">The parent CWnd to use for this error.</param>
        public void CreateCurrentCorrelationReport( System.Windows.Forms.IWin32Window owner)
        {
            CreateCurrentInteractiveReport( owner, ReportType.CorrelationReport);
        }

       

        /// <summary> Prints a SPC report. </summary>
        public void CreateCurrentSPCCorrelationReport( System.Windows.Forms.IWin32Window owner)
        {
            // The warning is informational only; the interactive report dialog follows whether or
            // not output is expected.
            TableMsg msg = CheckHasOutput( LaneConfiguration.Instance().SPCReportConfiguration, true);
            if (msg != null)
            {
                PopupDialogLib.PMessageBoxV2.Show( msg);
            }

            // Measurements are included in the check here, so an empty measurement list for the
            // current part program is reported as well.
            CreateCurrentInteractiveReport(owner, ReportType.SPCReport);
        }


        /// <summary>Allows the user to configure thier correelation settings</summary>
        public void ShowSPCCorrelationReportConfigurationDialog( System.Windows.Forms.IWin32Window owner)
        {
            // ModalFormDisplay stays active for the dialog's whole lifetime, and the form is
            // disposed once it closes.
            using( new ModalFormDisplay())
            using( FormSPCReportConfiguration form = new FormSPCReportConfiguration())
            {
                form.ShowDialog( owner);
            }
        }

        #endregion

        /// <summary>This is the routine used to get the user to select the output format.</summary>
        private static ReportOutputTypes? ShowReportOutputSelectionDialog(System.Windows.Forms.IWin32Window owner, String sTitle, ReportOutputTypesSet displayedTypes)
        {
            // Any result other than OK, such as Cancel or closing the form, returns null, which
            // callers treat as a cancelled selection.
            using (new ModalFormDisplay())
            using (FormReportOutput form = new FormReportOutput(sTitle, displayedTypes))
            {
                if (form.ShowDialog(owner) == DialogResult.OK)
                {
                    return form._OutputType;
                }
            }

            return null;
        }


        /// <summary>Uses the user selection to find the outpufile type and if its not the printer, the file name</summary>
        /// <returns>false if canceled</returns>
        private Boolean SelectReportOutput(System.Windows.Forms.IWin32Window owner, String sTitle, ReportConfiguration config)
        {
            // All output types are offered except for SPC reports, which are limited to printer,
            // text and Excel.
            ReportOutputTypesSet displayedTypes = ReportOutputTypesSet.All;

            if (config.ReportType == LaneConfigurationLib.ReportType.SPCReport)
            {
                // For SPC Reports, we can only do Printer, Text, and Excel.
                // Text is the only type that is similar to the XML format.

                displayedTypes = ReportOutputTypesSet.Printer | ReportOutputTypesSet.Text | ReportOutputTypesSet.Excel;
            }

            ReportOutputTypes? result = ShowReportOutputSelectionDialog(owner, sTitle, displayedTypes);
            if (result == null)
            {
                return false;
            }

            // The chosen type is stored before the file dialog runs, so SelectFile can offer a
            // matching name and extension.
            config.OutputType = result.Value;       // They selected a type

            // Printer output needs no file name and succeeds at once; file outputs fail when the
            // file dialog returns null.
            if (config.OutputType != ReportOutputTypes.DefaultPrinter)
            {
                config.FileName = SelectFile( owner, Caller.ImmediateReport, sTitle, config.OutputType, config.ReportType);
                return (config.FileName != null);
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Builds the "sent to" table from FileNamesSaved and OutputType. Returns null when no file
        /// was saved and nothing went to the default printer.
        /// </summary>
        private static TableMsg MakeCreatedReportsMsg( ReportConfiguration config)
        {
            TableMsg msg = null;

            bool savedFiles = (config.FileNamesSaved != null) && (config.FileNamesSaved.Count > 0);

            if (savedFiles)
            {
                // Only a one-entry list is checked for a blank name; longer lists are shown entry
                // by entry.
                if (config.FileNamesSaved.Count == 1)
                {
                    if (config.FileNamesSaved[0] == null || config.FileNamesSaved[0].Trim() == "")
                    {
                        // This can happen if the user cancelled during the build of an SPC multi-report.  If the user cancelled during one of
                        // the data sets it gives the same result as if the user canceled before beginning a merge file.

                        savedFiles = false;
                    }
                }
            }

            bool sentToDefaultPrinter = (config.OutputType == ReportOutputTypes.DefaultPrinter);

            // Either kind of activity is enough to build the table.
            bool anyFileActivity = savedFiles || sentToDefaultPrinter;

            if (anyFileActivity)
            {
                msg = new TableMsg();

                {
                    msg.AddRemainingRow(Msg.S("`Report was sent to:"));
                }


                // With printer output and no saved files, an SPC report lists each displayable
                // data set enabled in the lane configuration next to "Default Printer"; other
                // report types show a single entry.
                if (sentToDefaultPrinter && savedFiles == false)
                {

                    if (config.ReportType == LaneConfigurationLib.ReportType.SPCReport)
                    {
                        // The sets come from the lane SPC configuration, not from the selection
                        // stored in config.
                        SPCDataSets dataSets = LaneConfiguration.Instance().SPCReportConfiguration.DataSets;

                        foreach (SPCDataSet set in Misc.Enumerations.EnumGUITools.ListDisplayableItems<SPCDataSet>())
                        {
                            if (SPCDataSetHelper.HasDataSet(dataSets, set))
                            {
                                msg.AddColumnSpacer(2);

                                msg.Add(Misc.Enumerations.EnumGUITools.GetDisplayName(set));

                                msg.AddColumnSpacer(1);

                                msg.AddRemainingRow(Msg.F(Str.Default_Printer.Dflt));
                            }
                        }
                    }
                    else
                    {
                        msg.Add(Msg.F(Str.Default_Printer.Dflt));
                    }
                }
                else
                {
                    // Files are grouped by directory. Keys are lowercased invariantly, so "C:\\R"
                    // and "c:\\r" share one group, and SortedDictionary orders the groups by that
                    // key.
                    SortedDictionary<String, List<String>> directoryToFileNames = new SortedDictionary<String, List<String>>();

                    // The group the directory names, handling weird and erroneous cases.

                    Dictionary<String,String> unifyToActualDirectoryNames = new Dictionary<String,String>();

                    // This branch is reached only when savedFiles is true, so FileNamesSaved is
                    // non-null here.
                    foreach(String savedFile in config.FileNamesSaved)
                    {
                        string directory;

                        try
                        {
                            // GetDirectoryName can throw on an invalid path; such a file is logged
                            // and grouped under the empty directory key.
                            directory = System.IO.Path.GetDirectoryName(savedFile);
                        }
                        catch( Exception exception)
                        {
                            DefaultExceptionHandler.LogOnly("Bad directory name: file = '{0}'", savedFile ?? "(null)");
                            DefaultExceptionHandler.LogOnly( exception.StackTrace);
                            directory = "";
                        }

                        String directoryKey = directory.ToLowerInvariant();

                        if (!directoryToFileNames.ContainsKey( directoryKey))
                        {
                            directoryToFileNames.Add( directoryKey, new List<string>());
                            // The first spelling seen for a directory is kept for display, e.g.
                            // "C:\\Reports" if it came before "c:\\reports".
                            unifyToActualDirectoryNames.Add( directoryKey, directory);
                        }

                        directoryToFileNames[directoryKey].Add( System.IO.Path.GetFileName(savedFile));
                    }

                    foreach( KeyValuePair<String,List<String>> directoryNameAndFileNames in directoryToFileNames)
                    {
                        // Each group shows its directory row, then its file names indented two
                        // columns in the order they were saved.
                        msg.AddRemainingRow( Msg.L( unifyToActualDirectoryNames[directoryNameAndFileNames.Key]));

                        foreach ( String fileName in directoryNameAndFileNames.Value)
                        {
                            msg.AddColumnSpacer(2);


                            msg.AddRemainingRow( Msg.L( fileName));
                        }
                    }
                }

                msg.Complete();
            }

            return msg;
        }


        /// <summary>Confirms completion.</summary>
        private static void ShowReportSelectionFeedback( System.Windows.Forms.IWin32Window owner, ReportConfiguration config, Boolean created, MsgF reportTitle)
        {
            // created false shows the cancellation box; true shows the summary only when
            // MakeCreatedReportsMsg built one.
            if( created)
            {
                TableMsg msg = MakeCreatedReportsMsg(config);
                
                if (msg != null)
                {
                    PopupDialogLib.PMessageBoxV2.Show(msg, reportTitle);
                }
            }
            else
            {
                PopupDialogLib.PMessageBox.Show( Msg.S("`Report creation was cancelled."), reportTitle, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Checks whether the specified configuration will result in any types of output.
        /// If there is no output, returns a message describing that.
        /// </summary>
        public static TableMsg CheckHasOutput(SPCReportConfiguration reportConfig, bool includeMeasurements)
        {
            // DataColumns and DataSets are flag sets, where zero means nothing is selected.
            bool hasData = reportConfig.DataColumns != 0;
            bool hasSets = reportConfig.DataSets != 0;


            LaneConfiguration laneConfig = LaneConfiguration.Instance();

            // Machine-part columns count only when correlation is enabled and at least one machine
            // part exists.
            bool hasMachinePartColumns = laneConfig.EnableCorrelation && laneConfig.NumberOfMachineParts > 0;

            bool correlationInUse = false;

            // ORs the per-machine-part reporting flag over every index from FirstIndex up to but
            // not including EndIndex, compared as MPIndex; a single reporting index sets
            // correlationInUse.
            for (MPJoseIndex index = MPJoseIndex.FirstIndex; (MPIndex)index < (MPIndex)MPJoseIndex.EndIndex; index++)
            {
                correlationInUse |= reportConfig.GetIsReportingOnMachinePart(index);
            }

            bool hasMachinePartOutput = false;
            if (hasMachinePartColumns)
            {
                hasMachinePartOutput = correlationInUse;
            }


            // With includeMeasurements false, the measurement check is skipped and counts as
            // satisfied.
            bool hasMeasurements = true;
            if( includeMeasurements)
            {
                InspectionManager inspectionManager = InspectionManager.Instance();
                List<SPCMeasurement> measurements = inspectionManager.GetSPCMeasurements(false);

                int includeCount = 0;

                foreach (SPCMeasurement measurement in measurements )
                {
                    // Only measurements whose inspection exists and has _IncludeInSPCReports set
                    // are counted.
                    if (measurement.Inspection != null && measurement.Inspection._IncludeInSPCReports)
                    {
                        ++includeCount;
                    }
                }

                hasMeasurements = includeCount > 0;
            }


            // Output counts as missing if no data column is selected, if machine-part columns
            // exist but none is reported, or if no measurement is included. An empty DataSets
            // alone produces no message; it is only reported alongside one of these.
            bool noOutput = !hasData || (hasMachinePartColumns && !hasMachinePartOutput) || !hasMeasurements;

            if (noOutput)
            {
                TableMsg msg = new TableMsg("main");
                // ero counts the problems in the current section and controls its spacing and
                // trailing summary row.
                int ero = 0;


                if (!hasData)
                {
                    msg.AddRemainingRow( Msg.S("`No data columns are selected."));
                    ++ero;
                }

                if (hasMachinePartColumns && !hasMachinePartOutput)
                {
                    msg.AddRemainingRow( Msg.S("`No machine part columns are selected."));
                    ++ero;
                }

                // Example: no data columns plus no machine-part columns gives ero 2, so a 0.2 row
                // spacer comes before the indented summary line.
                if (ero > 0)
                {
                    if (ero > 1)
                    {
                        msg.AddRowSpacer(0.2f);
                    }
                    msg.AddColumnSpacer( 2);
                    msg.AddRemainingRow( Msg.S("`This will result in no output for correlation measurements."));
                }

                // A full row spacer separates the two sections only when the first has problems
                // and the second will list missing sets or measurements.
                if (hasSets && hasMeasurements)
                {
                }
                else
                {
                    if (ero > 0)
                    {
                        msg.AddRowSpacer(1);
                    }
                }


                // Reset so the second section's summary depends only on its own problems.
                ero = 0;

                if (hasSets == false)
                {
                    msg.AddRemainingRow(Msg.S("`No output files are selected."));
                    ++ero;
                }
                // The measurement message appears only when measurements were actually checked.
                if (includeMeasurements && hasMeasurements == false)
                {
                    msg.AddRemainingRow(Msg.S("`No SPC Measurements are selected for the current part program."));
                    ++ero;
                }

                if (ero > 0)
                {
                    msg.AddColumnSpacer(2);
                    msg.AddRemainingRow(Msg.S("`This will result in no output."));
                }

                return msg;
            }

            return null;
        }


        #endregion








        #region Clear statistics reports

        /// <summary>
        /// Decides whether clearing these statistics triggers a report of this type. Detail and
        /// summary follow lane continuous statistics, correlation follows continuous or correlation
        /// statistics, and SPC follows the SPCReport flags. Example: clearing only LaneCorrelation
        /// triggers correlation reports but not summaries.
        /// </summary>
        private static Boolean ReportsOnClearStatistics(StatisticsTypes whichStatistics, ReportType reportType)
        {
            Boolean reportOnClear = false;

            switch (reportType)
            {
                case ReportType.LaneDetail:
                case ReportType.LaneSummary:
                    reportOnClear = ((whichStatistics & StatisticsTypes.LaneContinuous)   != 0);
                    break;
                case ReportType.CorrelationReport:
                    reportOnClear = ((whichStatistics & (StatisticsTypes.LaneContinuous | StatisticsTypes.LaneCorrelation)) != 0);
                    break;
                case ReportType.SPCReport:
                    reportOnClear = ((whichStatistics & StatisticsTypes.SPCReport)        != 0);
                    break;
                default:
                    reportOnClear = false;
                    break;
            }

            return reportOnClear;
        }


        /// <summary>
        /// Creates a report for each schedule entry that is enabled, has PrintOnClearStatistics set
        /// and whose report type is affected by the cleared statistics; each name comes from
        /// GetReportFileName in ClearStatistics mode.
        /// </summary>
        private void ReportOnClearStatistics(StatisticsTypes whichStatistics)
        {
            LaneConfiguration config = LaneConfiguration.Instance();

            ScheduleSettings[] reports = config.ScheduleConfiguration.ListAllReports();

            foreach (ScheduleSettings schedule in reports)
            {
                // Each schedule is tried on its own, so an exception that Handle does not ask to
                // rethrow skips only that report.
                try
                {
                    if (schedule == null)
                    {
                        continue;
                    }

                    // Schedule report kinds with no ReportType conversion are skipped.
                    ReportType? whichReportType_ = ReportTypesHelper.ConvertReportType_(schedule.WhichReport);

                    if (!whichReportType_.HasValue)
                    {
                        continue;
                    }

                    ReportType reportType = whichReportType_.Value;


                    if (schedule.Enable && schedule.PrintOnClearStatistics)
                    {
                        if (ReportsOnClearStatistics(whichStatistics, reportType))
                        {
                            ReportConfiguration reportConfig = new ReportConfiguration( reportType, ReportScheduleType.Scheduled);


                            // ClearStatistics mode forces a time-stamped name with the "Cleared"
                            // suffix, while the config itself stays a plain Scheduled report.
                            reportConfig.FileName = GetReportFileName( schedule, DateTime.Now, ReportScheduleType.Scheduled_ForcedByClearStatistics);

                            reportConfig.OutputType = schedule.OutputType;

                            if (reportType == ReportType.SPCReport)
                            {
                                // A Last N clear reports only Last N, and a continuous clear
                                // reports both sets; any other statistics value leaves None.
                                SPCDataSets tryDataSet = SPCDataSets.None;

                                if (whichStatistics == StatisticsTypes.SPCReportLastN)
                                {
                                    tryDataSet = SPCDataSets.LastN;
                                }

                                if (whichStatistics == StatisticsTypes.SPCReportContinuous)
                                {
                                    tryDataSet = SPCDataSets.Continuous | SPCDataSets.LastN;
                                }

                                // Masking with the configured sets keeps only enabled ones. For
                                // example, a continuous clear with only Continuous configured
                                // selects just Continuous.
                                reportConfig.SPCDataSetSelection_ = tryDataSet & config.SPCReportConfiguration.DataSets;
                            }

                            CreateMultiReport(reportConfig);
                        }
                    }
                }
                catch( Exception error)
                {
                    if (DefaultExceptionHandler.Handle(error))
                    {
                        throw;
                    }
                }
            }
        }


        /// <summary>as the name suggests, this is used to clear the SPC report statistics upon operator demand</summary>
        public void ClearSPCReportStatistics( System.Windows.Forms.IWin32Window owner)
        {
            String[] values = new String[3];
            // The index constants tie dialog choices to the three option strings in the array.
            int LASTN = 0, CONTINUOUS = 1, NONE = 2;

            values[LASTN]      = GetText("@Last N Statistics");
            values[CONTINUOUS] = GetText("@Continuous and Last N Statistics");
            values[NONE]       = GetText("@Clear None");

            // Stays None unless the user confirms Last N or Continuous; None leads to the "No
            // action taken" message below.
            SPCDataSets whichStatistics = SPCDataSets.None;
            ReportConfiguration config = null;
            using (new ModalFormDisplay())
            using (PopupDialogLib.FormSelectionDialog dialog = new PopupDialogLib.FormSelectionDialog(
                       GetText("@Clear SPC Report Statistics"),
                       GetText("@Select which of the statistics to clear:"), values))
            {
                DialogResult res = dialog.ShowDialog(owner);
                // Yes and OK both count as confirmation. Confirming "Clear None" leaves clearWhat
                // as None, and that is still passed to ResetStatistics.
                if (res == DialogResult.Yes || res == DialogResult.OK)
                {
                    StatisticsTypes clearWhat = StatisticsTypes.None;
                    if (dialog._SelectedIndex == LASTN)
                    {
                        clearWhat = StatisticsTypes.SPCReportLastN;
                        whichStatistics = SPCDataSets.LastN;
                    }
                    else if (dialog._SelectedIndex == CONTINUOUS)
                    {
                        clearWhat = StatisticsTypes.SPCReportContinuous;
                        whichStatistics = SPCDataSets.Continuous | SPCDataSets.LastN;
                    }

                    // Resets the chosen statistics types under the current user.
                    ResetStatistics( clearWhat, Misc.Intellispec.CurrentUser._User);
                }
            }


            // Reached when the dialog is cancelled or "Clear None" is chosen.
            if (whichStatistics == SPCDataSets.None)
            {
                RecursiveMsgList msg = new RecursiveMsgList();
                msg.Add( Msg.S( Str.No_action_taken_));
                PopupDialogLib.PMessageBoxV2.Show( msg, Msg.F( Str.Cancelled.Dflt));
            }
            else
            {
                TableMsg msg = new TableMsg();

                if (config != null && config.FileNamesSaved != null && config.FileNamesSaved.Count > 0)
                {
                    TableMsg savedFileMsg = MakeCreatedReportsMsg(config);

                    if (savedFileMsg != null)
                    {
                        msg.AddRemainingRow(savedFileMsg);
                        msg.AddRowSpacer(1);
                    }
                }



                // The list under this heading shows each cleared set; a continuous clear lists
                // both, because whichStatistics then includes LastN.
                msg.AddRemainingRow( Msg.F(Str.R0_.Colon, Msg.F("SPC Report Statistics Cleared")));

                if ((whichStatistics & SPCDataSets.Continuous) != 0)
                {
                    msg.AddColumnSpacer( 2);
                    msg.AddRemainingRow( Msg.F("`Continuous Statistics"));
                }
                if ((whichStatistics & SPCDataSets.LastN) != 0)
                {
                    msg.AddColumnSpacer( 2);
                    msg.AddRemainingRow( Msg.F("`Last N Statistics"));
                }

                msg.Complete();

                // The confirmation is shown only after ResetStatistics has returned.
                PopupDialogLib.PMessageBoxV2.Show( msg, Msg.F(Str.Statistics_Cleared.PseudoUser));
            }
        }


        #endregion

        

       #region Printer dump

        /// <summary>
        /// For the three printer names in the table, the settings are switched to print into a
        /// time-stamped file in the reports directory, with the mapped extension; every other
        /// printer is left unchanged.
        /// </summary>
        private static void PreprocessPrinterSettings( PrinterSettings settings)
        {
            // Automatically send the output to files for these printer types.

            Dictionary<String,String> recognizedPrinterTypesToExtensions = new Dictionary<String,String>();

            recognizedPrinterTypesToExtensions.Add( "Adobe PDF", @"pdf");
            recognizedPrinterTypesToExtensions.Add( "Microsoft Office Document Image Writer", @"tiff");
            recognizedPrinterTypesToExtensions.Add( "Microsoft XPS Document Writer", @"xps");

            // The lookup uses the dictionary's default comparer, which is ordinal and
            // case-sensitive, so the printer name must match exactly.
            bool printToFile = recognizedPrinterTypesToExtensions.ContainsKey( settings.PrinterName);

            if( printToFile)
            {
                // The name is built from the lane ID and the current time. Colons, backslashes and
                // spaces are replaced so the formatted date becomes a valid file-name part, e.g.
                // "12:30" becomes "12-30".
                String start = @"report-dump-L" + GlobalSettings.LaneID + "-" + TimeAndDate.writeNormal(DateTime.Now);

                start = start.Replace( ':', '-');
                start = start.Replace( '\\', '-');
                start = start.Replace( ' ', '_');

                String extension =  recognizedPrinterTypesToExtensions[ settings.PrinterName];

                String directoryPath = ProjectFileLocations.BuildReportsPath();

                // The reports directory is created if missing so the printer can write its file
                // there.
                if( !System.IO.Directory.Exists( directoryPath))
                {
                    System.IO.Directory.CreateDirectory( directoryPath);
                }

                String fullFileName = System.IO.Path.Combine( directoryPath, start + @"." + extension);

                Logging.Log.LogEntryList log = new Logging.Log.LogEntryList( Logging.Log.LogType.Info);

                log.add( 0, Msg.S(Str.Default_printer_prints_to_file_instead_of_printer_.Dflt));
                log.add( 1, Msg.S(Str.Printing_reports_to_file_R0_.Dflt, (Name)fullFileName));

                // The settings object passed in is changed directly, so the caller's print job
                // writes to this file.
                settings.PrintToFile = true;
                settings.PrintFileName = fullFileName;
            }
        }
        #endregion

    }
}
