/*
 * Builds the spreadsheet form of lane reports and holds small helper types that the report code
 * shares. CreateXLSReport either hands SPC reports to FormatSPCReportXLSData through a
 * FormatTarget cursor or writes rows itself. Those rows are lane reject totals, then correlation
 * rows per machine part or reject rows per sensor (and per inspection for detail reports), then a
 * closing row of dates, machine name and part program; the sheet is saved to config.FileName.
 * AlternateColumnEnds and FormatState track column end positions so wide tables can be split.
 * Selection and SelectionManager remember each caller's file choices per report type behind locks.
 */
using System;
using System.Collections.Generic;
using LaneConfigurationLib;
using InspectionManagerLib;
using Misc.Enumerations;
using RemoteClassLib;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using GUIElementsLib;
using Misc.Exceptions;
using Misc.Text;
using PopupDialogLib;
using Misc.Intellispec;
using Selmerix.Localization;

namespace Lane_GUI
{
    public partial class Lane_GUI_Reports
    {
        #region GemBox
        /// <summary>
        /// Writes one worksheet, named after the translated report type, and saves it as xlsx to
        /// config.FileName, creating the folder first if it is missing. The file name is added to
        /// config.FileNamesSaved only after the save succeeds. Any exception goes to
        /// DefaultExceptionHandler.Handle and is rethrown only when that returns true; otherwise
        /// the failure ends the method with no file saved and no name recorded.
        /// </summary>
        private unsafe void CreateXLSReport(ReportConfiguration config)
        {
            // The spreadsheet library needs its license registered before an ExcelFile is created.
            GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");

            try
            {
                GemBox.Spreadsheet.ExcelFile file = new GemBox.Spreadsheet.ExcelFile();
                string reportName = config.ReportType.GetDisplayName().ToTranslatedString(LanguageTarget.Report);
                GemBox.Spreadsheet.ExcelWorksheet ws = file.Worksheets.Add(reportName);

                // row and col form the write cursor: each cell write post-increments col, and each
                // finished row sets col back to 0 and increments row.
                int row = 0;
                int col = 0;

                if (config.ReportType == ReportType.SPCReport)
                {
                    SPCReportData spcData = SPCReportData.Generate(config);
                    // The SPC formatter receives the cursor through FormatTarget and may add
                    // worksheets through ExcelWorksheets. Reading ExcelRow and ExcelColumn back
                    // afterwards keeps the local cursor in step with what it wrote.
                    FormatTarget formatTarget = new FormatTarget();
                    formatTarget.ExcelWorksheets = file.Worksheets;
                    formatTarget.ExcelWS = ws;
                    formatTarget.ExcelRow = row;
                    formatTarget.ExcelColumn = formatTarget.ExcelBaseColumn = col;
                    FormatSPCReportXLSData(config, spcData, formatTarget);
                    row = formatTarget.ExcelRow;
                    col = formatTarget.ExcelColumn;
                }
                else
                {   
                    // Three-decimal number format for every percentage cell. Percentages are
                    // stored as 0 to 100 values, not fractions, so 12.5 displays as 12.500.
                    string percentSetting = "0.000";
                    int LastN = LaneConfiguration.Instance().LastN;
                    StatisticsCommands.RejectData rejectData = new StatisticsCommands.RejectData();
                    // Lane-wide counts: Total parts, Rejected parts overall, and LastNRejected
                    // among the most recent parts.
                    StatisticsCommands.Instance().GetLaneRejectRate(out rejectData);
                    int laneTotal = rejectData.Total;
                    int laneRejected = rejectData.Rejected;
                    int laneLastNRejected = rejectData.LastNRejected;
                    // The guard makes an empty lane show 0 instead of dividing by zero. Example:
                    // 200 total with 5 rejected gives 100 * 5 / 200 = 2.5.
                    float lanePercentRejected = (laneTotal > 0) ? 100.0f * laneRejected / laneTotal : 0;
                    // The last-N window cannot hold more parts than have been counted, so the
                    // denominator is the smaller of Total and LastN. Example: with LastN 100, only
                    // 40 parts and 2 rejected in the window, 100 * 2 / 40 = 5.0 rather than 2.0.
                    int lastN = laneTotal < LastN ? laneTotal : LastN;
                    float laneLastNPercentRejected = (lastN > 0) ? 100.0f *  laneLastNRejected / lastN: 0;
                    string laneText = LaneConfiguration.Instance().Name;
                    // Column layout of the first row: name, an "Overall" label only for detail
                    // reports, total, rejected, percent, last-N rejected, last-N percent. Because
                    // of the label, detail reports shift the numbers one column right, which lines
                    // them up with the per-inspection rows that also have a second text column.
                    ws.Cells[row, col++].Value = laneText;
                    if (config.IsDetailReport)
                    {
                        string shortMsg = GetReportText("@Overall");
                        ws.Cells[row, col++].Value = shortMsg;
                    }
                    ws.Cells[row, col++].Value = laneTotal;
                    ws.Cells[row, col++].Value = laneRejected;
                    ws.Cells[row, col].Style.NumberFormat = percentSetting;
                    ws.Cells[row, col++].Value = lanePercentRejected;
                    ws.Cells[row, col++].Value = laneLastNRejected;
                    ws.Cells[row, col].Style.NumberFormat = percentSetting;
                    ws.Cells[row, col++].Value = laneLastNPercentRejected;
                    ++row;
                    col = 0;
                    // Only MachinePart is set on this state, and GetCorrelationData reads it to
                    // select the data for each row.
                    ReportState state = new ReportState();
                    if (config.ReportType == ReportType.CorrelationReport)
                    {
                        // One row per machine part, from FirstIndex up to but not including
                        // EndIndex.
                        for (MPJoseIndex ndx = MPJoseIndex.FirstIndex;ndx < MPJoseIndex.EndIndex; ++ndx)
                        {
                            state.MachinePart = ndx;
                            StatisticsCommands.MultiSeriesParetoData seriesData;
                            GetCorrelationData(config, state, out seriesData);
                            int dataCount = seriesData.Series1Data.DataSize;
                            // DataSize is clamped to 0 through ONE_K - 1 before the series arrays
                            // are indexed. A negative size writes no pairs, and a larger size
                            // stops at ONE_K - 1 pairs. Each pair takes two cells: the label, then
                            // the value in percent format.
                            if (dataCount < 0) dataCount = 0;
                            if (dataCount >= UnsafeHelper.ONE_K) dataCount = UnsafeHelper.ONE_K - 1;
                            ws.Cells[row, col++].Value = LaneConfiguration.Instance().GetMachinePartName(ndx);
                            for (int i = 0;i < dataCount;++i)
                            {
                                int value = seriesData.Series1Data.CorrelationValue[i];
                                // GetCorrelationLabel turns the raw correlation value for this
                                // machine part into the text shown in the cell.
                                string label = GetCorrelationLabel(ndx, value);
                                ws.Cells[row, col++].Value = label;
                                ws.Cells[row, col].Style.NumberFormat = percentSetting;
                                ws.Cells[row, col++].Value = seriesData.Series1Data.DataValue[i];
                            }
                            ++row;
                            col = 0;
                        }
                    }
                    else
                    {
                        // All other report types get one row per configured sensor. The reject
                        // rate is requested with -1 where the per-inspection rows pass an
                        // inspection ID.
                        for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; ++i)
                        {   
                            // rejectData and lastN are reused from the lane row, and each call
                            // overwrites them.
                            StatisticsCommands.Instance().GetSensorRejectRate(i, -1, out rejectData);
                            int total = rejectData.Total;
                            int rejected = rejectData.Rejected;
                            int lastNRejected = rejectData.LastNRejected;
                            float percentRejected = (total > 0) ? 100.0f * rejected / total : 0;
                            lastN = total < LastN ? total : LastN;
                            float lastNPercentRejected = (lastN > 0) ? 100.0f * lastNRejected / lastN : 0;
                            // The text from DisabledMsg(i) is appended to the sensor name. A
                            // sensor that is not enabled gets only this name cell and no numbers.
                            string text = LaneConfiguration.Instance().SensorConfiguration[i].Name + DisabledMsg(i);

                            ws.Cells[row, col++].Value = text;
                            if (SensorIsEnabled(i))
                            {
                                if (config.IsDetailReport)
                                {
                                    string shortMsg = GetReportText("@Overall");
                                    ws.Cells[row, col++].Value = shortMsg;
                                }
                                ws.Cells[row, col++].Value = total;
                                ws.Cells[row, col++].Value = rejected;
                                ws.Cells[row, col].Style.NumberFormat = percentSetting;
                                ws.Cells[row, col++].Value = percentRejected;
                                ws.Cells[row, col++].Value = lastNRejected;
                                ws.Cells[row, col].Style.NumberFormat = percentSetting;
                                ws.Cells[row, col++].Value = lastNPercentRejected;
                            }
                            ++row;
                            col = 0;
                            // Per-inspection rows follow an enabled sensor's row, and only in
                            // detail reports.
                            if (config.IsDetailReport && SensorIsEnabled(i))
                            {
                                // The cursor starts at -1, and GetNextInspectionName advances it
                                // on each call until it returns false.
                                int cursor = -1;
                                InspectionBase inspectionConfig;
                                while (InspectionManager.Instance().GetNextInspectionName(i, ref cursor, out inspectionConfig))
                                {                       
                                    // The enumerated inspection is replaced by the one found under
                                    // its _UniqueID in the current part program, and the disabled
                                    // flags are read from that instance. Inspections that are
                                    // disabled directly or by implication are left out.
                                    InspectionManager.Instance()._CurrentPartProgram.GetInspection(inspectionConfig._UniqueID, out inspectionConfig);
                                    if (!(inspectionConfig._InspectionDisabled) && !(inspectionConfig._InspectionImpliedDisabled))
                                    {
                                        StatisticsCommands.Instance().GetSensorRejectRate(i, inspectionConfig._UniqueID.ID, out rejectData);
                                        total = rejectData.Total;
                                        rejected = rejectData.Rejected;
                                        lastNRejected = rejectData.LastNRejected;

                                        percentRejected = (total > 0) ? 100.0f * rejected / total : 0;
                                        lastN = total < LastN ? total : LastN;
                                        lastNPercentRejected = (lastN > 0) ? 100.0f * lastNRejected / lastN : 0;
                                        string inspectionName = inspectionConfig._InspectionName;
                                        // Each inspection row repeats the sensor text in column 0
                                        // and puts the inspection name where the other rows have
                                        // the "Overall" label, so the numeric columns stay
                                        // aligned.
                                        ws.Cells[row, col++].Value = text;
                                        ws.Cells[row, col++].Value = inspectionName;
                                        ws.Cells[row, col++].Value = total;
                                        ws.Cells[row, col++].Value = rejected;
                                        ws.Cells[row, col].Style.NumberFormat = percentSetting;
                                        ws.Cells[row, col++].Value = percentRejected;
                                        ws.Cells[row, col++].Value = lastNRejected;
                                        ws.Cells[row, col].Style.NumberFormat = percentSetting;
                                        ws.Cells[row, col++].Value = lastNPercentRejected;
                                        ++row;
                                        col = 0;
                                    }
                                }
                            }
                            else
                            {
                                col = 0;
                            }
                        }
                    }
                    
                    // The closing row holds the statistics reset time and the current time. Each
                    // is written twice: first with the thread culture's short date pattern, then
                    // with the fixed format code in fileDateNF. The machine name follows, then the
                    // part program name when one is loaded.
                    DateTime ndxGlobalStart = Program.FormLane.GetStatisticsLastReset();
                    DateTime ndxEnd = DateTime.Now;
                    CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                    System.Globalization.DateTimeFormatInfo dateInfo = culture.DateTimeFormat;

                    string fileDateNF = "[$-F400]";
                    string excelDateNF = dateInfo.ShortDatePattern;
                    ws.Cells[row, col].Style.NumberFormat = excelDateNF;
                    ws.Cells[row, col++].Value = ndxGlobalStart;
                    ws.Cells[row, col].Style.NumberFormat = fileDateNF;
                    ws.Cells[row, col++].Value = ndxGlobalStart;
                    ws.Cells[row, col].Style.NumberFormat = excelDateNF;
                    ws.Cells[row, col++].Value = ndxEnd;
                    ws.Cells[row, col].Style.NumberFormat = fileDateNF;
                    ws.Cells[row, col++].Value = ndxEnd;
                    // "@" is the Excel text format, so the machine name stays literal text instead
                    // of being read as a number or date.
                    ws.Cells[row, col].Style.NumberFormat = "@";
                    ws.Cells[row, col++].Value = GetMachineName();
                    if (InspectionManager.Instance()._CurrentPartProgram != null)
                    {
                        ws.Cells[row, col++].Value = InspectionManager.Instance()._CurrentPartProgram._PartProgramName;
                    }
                }
                // save to file
                string path = Path.GetDirectoryName(config.FileName);
                // Path.GetDirectoryName gives the folder part of FileName, and a missing folder is
                // created before the save.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                file.Save(config.FileName, GemBox.Spreadsheet.SaveOptions.XlsxDefault);
                // This line runs only after Save returns, so FileNamesSaved lists only files that
                // were actually written.
                config.FileNamesSaved.Add(config.FileName);    
            }
            catch (Exception e)
            {
                // Handle decides whether the exception propagates. When it returns false, the
                // error is absorbed and the caller sees none.
                if (DefaultExceptionHandler.Handle(e))
                {
                    throw;
                }
            }
        }
        #endregion // GemBox

        /// <summary>
        /// CSV output is allowed only when the report culture's decimal separator is not a comma.
        /// Otherwise a value such as 1,5 would be split into two fields, 1 and 5.
        /// </summary>
        public static bool IsCSVAllowed()
        {
            bool decimalIsComma = LanguageHelper.GetReportLanguage().NumberFormat.NumberDecimalSeparator == ",";
            return !decimalIsComma;
        }

        /// <summary>
        /// Shows the reason in a message box. When the report and selected languages share a native
        /// name, the language is given by its native name; otherwise by its English name.
        /// </summary>
        public static void ShowWhyCSVDisabled(IWin32Window owner)
        {
            CultureInfo reportLanguage = LanguageHelper.GetReportLanguage();
            CultureInfo selectedLanguage = LanguageHelper.GetSelectedLanguage();
            bool sameLanguage = reportLanguage.NativeName == selectedLanguage.NativeName;
            string languageName = sameLanguage ? reportLanguage.NativeName : reportLanguage.EnglishName;
            RecursiveMsgList message = new RecursiveMsgList();
            message.Add(Msg.S(Str.Comma_separated_output_is_not_permitted_with_the_currently_selected_report_language_R0.Dflt, (Name)languageName));
            message.Add(SpacingMsg.NewLine);
            message.Add(SpacingMsg.NewLine);
            message.Add(Msg.S(Str.The_selected_language_uses_a_comma_as_a_decimal_separator_and_using_comma_separated_output_will_corrupt_.the_data_.Dflt));
            PMessageBox.Show((IMsg)message);
        }

        /// <summary>
        /// Traces under the Reports flag, so nothing is written unless that flag is enabled.
        /// </summary>
        internal static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.Reports, fmt, args);
        }

        /// <summary>
        /// Passing All always writes, because the check below accepts All whatever Tracing.FlagsSet
        /// reports.
        /// </summary>
        internal static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.All, fmt, args);
        }

        internal static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.All)
            {
                DebugOut.TraceLine("Reports", fmt, args);
            }
        }

        /// <summary>
        /// Column end positions in one of two units: character counts checked against
        /// MaxCharsPerRow, or measured widths in graphics units checked against MaxWidth_gunits.
        /// Each entry is the position where a column ends, measured from the row start and compared
        /// directly with the row limit. The constructor used decides which array is set, and
        /// Length, the getters and the fit checks follow that array. An instance from the private
        /// constructor has neither array, so every getter returns 0.
        /// </summary>
        internal class AlternateColumnEnds
        {
            public readonly int MaxCharsPerRow;
            public readonly float MaxWidth_gunits;
            public float[] MeasuredEnds;
            public int[] TextEnds;
            public int Length
            {
                // Length uses MeasuredEnds when it is set, otherwise TextEnds, and is 0 when
                // neither is set.
                get { return (this.MeasuredEnds == null) ? ((this.TextEnds == null) ? 0 : this.TextEnds.Length) : this.MeasuredEnds.Length; }
            }

            private AlternateColumnEnds() // for copy
            {}

            /// <summary>
            /// A missing array or an out-of-range index yields 0 instead of throwing.
            /// </summary>
            public int GetTextEnd(int c)
            {
                return (this.TextEnds != null && c >= 0 && c < this.TextEnds.Length ) ? this.TextEnds[c] : 0;
            }
            public float GetMeasuredEnd(int c)
            {
                return (this.MeasuredEnds != null && c >= 0 && c < this.MeasuredEnds.Length ) ? this.MeasuredEnds[c] : 0;
            }
            /// <summary>
            /// The last entry is where the final column ends, which is the width of the whole row.
            /// </summary>
            public int GetFinalTextEnd()
            {
                return (this.TextEnds != null && this.TextEnds.Length > 0 ) ? this.TextEnds[ this.TextEnds.Length-1 ] : 0;
            }
            public float GetFinalMeasuredEnd()
            {
                return (this.MeasuredEnds != null && this.MeasuredEnds.Length > 0 ) ? this.MeasuredEnds[ this.MeasuredEnds.Length-1 ] : 0;
            }
            public AlternateColumnEnds(int maxCharsPerRow, int[] textEnds)
            {
                this.MaxCharsPerRow = maxCharsPerRow;
                // textEnds is cloned, so later changes to the caller's array do not reach this
                // instance. The measured constructor below stores the array it is given.
                this.TextEnds = (int[])textEnds.Clone();
            }
            public AlternateColumnEnds(float maxWidth_gunits, float[] measuredEnds)
            {
                this.MaxWidth_gunits = maxWidth_gunits;
                this.MeasuredEnds = measuredEnds;
            }
            /// <summary>
            /// Measured ends are checked first. With neither array, every column counts as outside.
            /// The caller must pass an index inside the array.
            /// </summary>
            public bool IsOutsideOfWidth(int column)
            {
                if ( this.MeasuredEnds != null )
                {
                    return this.MeasuredEnds[column] > this.MaxWidth_gunits;
                }
                else if( this.TextEnds != null )
                {
                    return this.TextEnds[column] > this.MaxCharsPerRow;
                }
                return true;
            }
            /// <summary>
            /// Returns how many leading columns fit. The scan starts at column 2, and the first
            /// column whose end exceeds the limit becomes the count; if none exceeds it, all
            /// columns fit. Columns 0 and 1 are counted even when they overflow. Example: ends {10,
            /// 30, 55, 90} with limit 60 give 3.
            /// </summary>
            private int GetEndTextColumnsIncluded()
            {   
                int columnsIncluded = this.TextEnds.Length;
                for (int column = 2;column < this.TextEnds.Length;++column)
                {
                    if (this.TextEnds[column] > this.MaxCharsPerRow)
                    {
                        columnsIncluded = column;
                        break;
                    }
                }
                return columnsIncluded;
            }
            private int GetEndMeasuredColumnsIncluded()
            {   
                int columnsIncluded = this.MeasuredEnds.Length;
                for (int column = 2;column < this.MeasuredEnds.Length;++column)
                {
                    if (this.MeasuredEnds[column] > this.MaxWidth_gunits)
                    {
                        columnsIncluded = column;
                        break;
                    }
                }
                return columnsIncluded;
            }
            /// <summary>
            /// Text ends are checked before measured ends here. An instance with neither array
            /// includes 0 columns.
            /// </summary>
            public int GetEndColumnsIncluded()
            {
                if ( this.TextEnds != null )
                { 
                    return this.GetEndTextColumnsIncluded();
                }
                else if( this.MeasuredEnds != null )
                {
                    return this.GetEndMeasuredColumnsIncluded();
                }
                return 0;
            }
            /// <summary>
            /// The copy keeps the same unit. A measured copy holds the same array object, because
            /// that constructor stores its argument. A text copy gets its own array through the
            /// cloning constructor.
            /// </summary>
            public AlternateColumnEnds Copy()
            {
                AlternateColumnEnds copy;

                if (this.MeasuredEnds != null )
                {
                    copy = new AlternateColumnEnds( this.MaxWidth_gunits, this.MeasuredEnds);
                }
                else if( this.TextEnds != null )
                {
                    copy = new AlternateColumnEnds( this.MaxCharsPerRow, this.TextEnds );
                }
                else
                {
                    copy = new AlternateColumnEnds(); // empty
                }
                return copy;
            }
            /// <summary>
            /// Drops the first ndxFirstColumn entries without rebasing the values that remain.
            /// Example: ends {10, 30, 55, 90} with ndxFirstColumn 2 give {55, 90}. When nothing
            /// remains (Len &lt;= 0), an empty instance is returned.
            /// </summary>
            public AlternateColumnEnds Copy(int ndxFirstColumn)
            {
                AlternateColumnEnds copy;
                int Len = this.Length - ndxFirstColumn;
                if (this.MeasuredEnds != null && Len > 0)
                {
                    float[] measuredEnds = new float[Len];
                    for(int ndx = ndxFirstColumn;ndx < this.MeasuredEnds.Length;++ndx)
                    {
                        measuredEnds[ndx-ndxFirstColumn] = this.MeasuredEnds[ndx];
                    }
                    copy = new AlternateColumnEnds(this.MaxWidth_gunits, measuredEnds);
                }
                else if( this.TextEnds != null && Len > 0 )
                {
                    int[] textEnds = new int[Len];
                    for(int ndx = ndxFirstColumn;ndx < this.TextEnds.Length;++ndx)
                    {
                        textEnds[ndx-ndxFirstColumn] = this.TextEnds[ndx];
                    }
                    copy = new AlternateColumnEnds(this.MaxCharsPerRow, textEnds );
                }
                else
                {
                    copy = new AlternateColumnEnds(); // empty
                }
                return copy;
            }
            /// <summary>
            /// Overwrites the target's existing array in place, so the target array must be at
            /// least as long as this one. When the two instances use different units, nothing is
            /// copied.
            /// </summary>
            public void CopyTo(AlternateColumnEnds target)
            {
                if ( this.MeasuredEnds != null && target.MeasuredEnds != null)
                {
                    System.Array.Copy(this.MeasuredEnds, target.MeasuredEnds, this.MeasuredEnds.Length);
                }
                else if (this.TextEnds != null && target.TextEnds != null) 
                {
                    System.Array.Copy(this.TextEnds, target.TextEnds, this.TextEnds.Length);
                }
            }

            /// <summary>
            /// Rebuilds column ends for a following row that keeps the first nLeading columns and
            /// continues at ndxFirstColumnAfterBreak. Leading entries are unchanged. Each later
            /// entry is shifted left by the distance from the end of column nLeading-1 to the end
            /// of column ndxFirstColumnAfterBreak-1. Example: ends {10, 30, 55, 90}, nLeading 1,
            /// break at 2: the shift is 30 - 10 = 20, giving {10, 10, 35, 70}. Column 2 then ends
            /// 25 after column 0, its original width.
            /// </summary>
            static private void WrapTextEnds(int[] originalEnds, int nLeading, int[] updatedEnds, int ndxFirstColumnAfterBreak)
            {
                // updatedEnds must be at least as long as originalEnds. Copying first leaves the
                // leading entries untouched, and when nLeading covers every column the method
                // returns after the copy alone.
                System.Array.Copy(originalEnds, updatedEnds, originalEnds.Length);
                if (nLeading >= originalEnds.Length) return;

                int beforeLeadingColumnEnd = nLeading > 0 ? originalEnds[nLeading - 1] : 0;
                // A break index of 0 or 1 gives a shift of 0, so later entries keep their original
                // positions.
                int beforeTrailingColumnEnd = ndxFirstColumnAfterBreak > 1 ? originalEnds[ndxFirstColumnAfterBreak - 1] - beforeLeadingColumnEnd : 0;
                for (int ndx = nLeading; ndx < updatedEnds.Length; ++ndx)
                {
                    updatedEnds[ndx] = updatedEnds[ndx] - beforeTrailingColumnEnd;
                }
            }

            /// <summary>
            /// The same wrap as WrapTextEnds, for measured widths. Example: ends {5.0, 20.0, 40.0},
            /// nLeading 1, break at 2: the shift is 15, giving {5.0, 5.0, 25.0}.
            /// </summary>
            static private void WrapMeasuredEnds(float[] originalEnds, int nLeading, float[] updatedEnds, int ndxFirstColumnAfterBreak)
            {
                System.Array.Copy(originalEnds, updatedEnds, originalEnds.Length);
                if (nLeading >= originalEnds.Length) return;

                float beforeLeadingColumnEnd = nLeading > 0 ? originalEnds[nLeading - 1] : 0;
                float beforeTrailingColumnEnd = ndxFirstColumnAfterBreak > 1 ? originalEnds[ndxFirstColumnAfterBreak - 1] - beforeLeadingColumnEnd : 0;
                for (int ndx = nLeading; ndx < updatedEnds.Length; ++ndx)
                {
                    updatedEnds[ndx] = updatedEnds[ndx] - beforeTrailingColumnEnd;
                }
            }

            /// <summary>
            /// Applies the shift to the measured ends when the original has them, and to the text
            /// ends when the updated instance has them. Both arrays are written into updatedEnds in
            /// place.
            /// </summary>
            static public void Wrap(AlternateColumnEnds originalEnds, int nLeading, AlternateColumnEnds updatedEnds, int ndxFirstRemainingColumn)
            {
                if ( originalEnds.MeasuredEnds != null )
                {
                    WrapMeasuredEnds(originalEnds.MeasuredEnds, nLeading, updatedEnds.MeasuredEnds, ndxFirstRemainingColumn);
                }

                if( updatedEnds.TextEnds != null)
                {
                    WrapTextEnds(originalEnds.TextEnds, nLeading, updatedEnds.TextEnds, ndxFirstRemainingColumn);
                }
            }
        }

        /// <summary>
        /// Pairs the untouched column ends with a working set that UpdateCurrentColumnEnds rewrites
        /// for each continuation. NdxFirstRemainingColumn starts at 2 for printer output and at 1
        /// otherwise. OriginalColumnEnds and CurrentColumnEnds must be assigned before either
        /// method is called, and Current needs arrays at least as long as Original's.
        /// </summary>
        public class FormatState
        {
            internal AlternateColumnEnds OriginalColumnEnds;
            internal AlternateColumnEnds CurrentColumnEnds;
            public int NdxFirstRemainingColumn;

            public FormatState(bool forPrinter)
            {
                this.NdxFirstRemainingColumn = 0;
                this.NdxFirstRemainingColumn = forPrinter ? 2 : 1;
            }
            public void UpdateCurrentColumnEnds(int nLeading)
            {
                AlternateColumnEnds.Wrap( this.OriginalColumnEnds, nLeading, this.CurrentColumnEnds, this.NdxFirstRemainingColumn);
            }

            public int GetEndColumnsIncluded()
            {
                return this.CurrentColumnEnds.GetEndColumnsIncluded();
            }
        }

        /// <summary>
        /// What to report and where. ReportType and ScheduleType are fixed at construction; the
        /// other fields are set afterwards.
        /// </summary>
        private class ReportConfiguration
        {
            public readonly ReportType ReportType;
            public readonly ReportScheduleType ScheduleType;
            public SPCDataSet SPCDataSet;
            public SPCDataSets? SPCDataSetSelection_;
            public ReportOutputTypes OutputType;
            public string FileName;
            public char TextDelimiter;
            public bool IsDetailReport
            {
                get { return this.ReportType == ReportType.LaneDetail; }
            }
            public bool IsValidDestination()
            {
                // Printer output needs no file; every other output type needs a non-empty
                // FileName.
                return this.OutputType == ReportOutputTypes.DefaultPrinter || !string.IsNullOrEmpty(this.FileName);
            }
            public List<string> FileNamesSaved = new List<string>(2);

            public ReportConfiguration(ReportType reportType, ReportScheduleType scheduleType)
            {
                this.ReportType = reportType;
                this.ScheduleType = scheduleType;
            }
            /// <summary>
            /// MemberwiseClone is shallow, so the copy shares the FileNamesSaved list, and a save
            /// recorded through either object appears in both.
            /// </summary>
            public ReportConfiguration Copy()
            {
                return (ReportConfiguration)this.MemberwiseClone();
            }
        }

        /// <summary>
        /// The cursor for the item being reported. Reset restores every field to its initializer
        /// value and sets PageNumber back to 1.
        /// </summary>
        private class ReportState
        {
            public FlowBuilder FlowBuilder;

            public void Reset()
            {
                this.Inspection = InspectionID.Undefined;
                this.RetroSpecID = Utilities.NDX_BAD;
                this.MachinePart = MPJoseIndex.InvalidIndex;
                this.SensorIndex = Utilities.NDX_BAD;
                this.FlowBuilder = null;

                this.PageNumber = 1;
            }

            public InspectionID Inspection = InspectionID.Undefined;
            public int RetroSpecID = Utilities.NDX_BAD;
            public MPIndex MachinePart = MPJoseIndex.InvalidIndex;
            public int SensorIndex = Utilities.NDX_BAD;

            public int PageNumber = 1;

        }

        /// <summary>
        /// Remembers, for one caller, the file name and directory chosen for each report type.
        /// GetDirectory falls back from the type's directory to the last directory chosen for any
        /// type, then to the lane directory. GetFileName falls back to the default report name.
        /// </summary>
        private class Selection
        {
            string m_lastDirectorySelected;
            private readonly Caller m_caller;
            private readonly Dictionary<ReportType, string> m_fileNameByReportType = new Dictionary<ReportType, string>();
            private readonly Dictionary<ReportType, string> m_directoryByReportType = new Dictionary<ReportType, string>();
            private readonly object m_updateLock = new object();

            public Selection(Caller caller)
            {
                m_caller = caller;
            }

            public string GetDirectory(ReportType type)
            {
                string directory;
                lock (m_updateLock)
                {
                    string type_dir = m_directoryByReportType.ContainsKey(type) ? m_directoryByReportType[type] : null;
                    directory = type_dir ?? (m_lastDirectorySelected ?? ProjectFileLocations.BuildLaneDirectoryPath());
                }
                return directory;
            }

            public string GetFileName(ReportType type)
            {
                string name;
                lock (m_updateLock)
                {
                    string type_name = m_fileNameByReportType.ContainsKey(type) ? m_fileNameByReportType[type] : null;
                    name = type_name ?? GetDefaultReportName(type, m_caller);
                }
                return name;
            }

            /// <summary>
            /// Always records the directory, both for this type and as the last directory chosen.
            /// The name without extension is stored only when it differs from the default. Choosing
            /// the default name removes any stored name, so GetFileName follows the default again.
            /// A null path changes nothing.
            /// </summary>
            public void UpdateFileName(ReportType type, string sNewFileNameFullPath)
            {
                if (sNewFileNameFullPath == null)
                {
                    return;
                }
                string default_name = Lane_GUI_Reports.GetDefaultReportName(type, m_caller);
                string default_dir = this.GetDirectory(type);

                string name = Path.GetFileNameWithoutExtension(sNewFileNameFullPath);
                string dir = Path.GetDirectoryName(sNewFileNameFullPath);

                lock (m_updateLock)
                {
                    if (default_name != name)
                    {
                        if (!m_fileNameByReportType.ContainsKey(type)) m_fileNameByReportType.Add(type, null);
                        m_fileNameByReportType[type] = name;
                    }
                    else
                    {
                        m_fileNameByReportType.Remove(type);
                    }
                    if (!m_directoryByReportType.ContainsKey(type)) m_directoryByReportType.Add(type, null);
                    m_directoryByReportType[type] = dir;
                    m_lastDirectorySelected = dir;
                }
            }
        }

        /// <summary>
        /// Keeps one Selection per Caller. It is created on first request under a lock, so later
        /// calls for that caller return the same object and its remembered choices.
        /// </summary>
        private class SelectionManager
        {
            static SelectionManager s_instance;
            readonly object m_selectionLock = new object();
            readonly Dictionary<Caller, Selection> m_selectionByCaller = new Dictionary<Caller, Selection>();

            /// <summary>
            /// The instance is created on the first call and reused afterwards.
            /// </summary>
            public static SelectionManager Instance()
            {
                if (s_instance == null)
                {
                    s_instance = new SelectionManager();
                }
                return s_instance;
            }

            public Selection GetSelection(Caller caller)
            {
                Selection selection;
                lock (m_selectionLock)
                {
                    if (!m_selectionByCaller.ContainsKey(caller))
                    {
                        m_selectionByCaller.Add(caller, new Selection(caller));
                    }
                    selection = m_selectionByCaller[caller];
                }
                return selection;
            }
        }

        /// <summary>
        /// Records when reports ran, which report types ran, and whether statistics were cleared.
        /// ToString shows only the time and the types.
        /// </summary>
        public class ReportStatus
        {
            public DateTime ReportedAt;
            public ReportTypes ReportsReported;
            public bool StatisticsCleared;
            public override string ToString()
            {
                return String.Format("{0} for {1}", this.ReportedAt, this.ReportsReported);
            }
        }


        #region SPC
        /// <summary>
        /// Summary statistics for one SPC row: sample counts, average, standard deviation, CP, CPK,
        /// and range.
        /// </summary>
        private class SPCValueSet
        {
            public int Samples;
            public int FailedSamples;
            public float Average;
            public float STD;
            public float CP;
            public float CPK;
            public float Min;
            public float Max;
            public override string ToString()
            {
                return "N=" + this.Samples + "Fail=" + this.FailedSamples + " Avg=" + this.Average + " STD=" + this.STD +
                    "CP= " + this.CP + " CPK=" + this.CPK + " Min=" + this.Min + " Max=" + this.Max;
            }
        }
        /// <summary>
        /// The measurements, machine parts and filter that make up one SPC statistics request.
        /// Empty returns a new instance with zero-capacity lists.
        /// </summary>
        private class SPCRequest
        {
            private readonly List<SPCMeasurement> m_measurements;
            private readonly List<MPJoseIndex> m_machineParts;
            private readonly StatisticsCommands.SPCRequestFilter m_filter = new StatisticsCommands.SPCRequestFilter();

            public List<SPCMeasurement> Measurements { get { return m_measurements; } }
            public List<MPJoseIndex> MachineParts { get { return m_machineParts; } }
            public StatisticsCommands.SPCRequestFilter Filter { get { return m_filter; } }
            public SPCRequest() // default
            {
                m_measurements = new List<SPCMeasurement>(16);
                m_machineParts = new List<MPJoseIndex>(4);
            }

            /// <summary>
            /// The parameter only separates this constructor from the default one.
            /// </summary>
            private SPCRequest(int ignored)
            {
                m_measurements = new List<SPCMeasurement>(0);
                m_machineParts = new List<MPJoseIndex>(0);
            }

            public static SPCRequest Empty
            {
                get { return new SPCRequest(0); }
            }
            public void Clear()
            {
                m_measurements.Clear();
                m_machineParts.Clear();
                m_filter.Clear();
            }

            /// <summary>
            /// Clears everything, then loads every SPC measurement from the inspection manager.
            /// Machine parts are added only when DataColumns is nonzero and the part is set for
            /// reporting. The filter then gets the measurements whose inspection has
            /// _IncludeInSPCReports, plus every chosen machine part, so Measurements can hold
            /// entries the filter leaves out.
            /// </summary>
            public void CreateDefault()
            {
                this.Clear();
                InspectionManager inspectionManager = InspectionManager.Instance();
                m_measurements.AddRange(inspectionManager.GetSPCMeasurements(true, LanguageTarget.Report));
                LaneConfiguration config = LaneConfiguration.Instance();
                if (config.SPCReportConfiguration.DataColumns != 0)
                {
                    for (MPJoseIndex ndx = MPJoseIndex.FirstIndex; ndx < MPJoseIndex.EndIndex; ++ndx)
                    {
                        if (config.SPCReportConfiguration.GetIsReportingOnMachinePart(ndx))
                        {
                            m_machineParts.Add(ndx);
                        }
                    }
                }

                foreach (SPCMeasurement measurement in this.Measurements)
                {
                    if (measurement.Inspection._IncludeInSPCReports)
                    {
                        m_filter.Add(measurement.MeasurementID);
                    }
                }
                foreach (MPJoseIndex mp in this.MachineParts)
                {
                    m_filter.Add(mp);
                }
            }
        }

        /// <summary>
        /// One output row of SPC values, tied to a measurement, sensor, machine part and
        /// correlation value.
        /// </summary>
        private class SPCDataRow
        {
            public readonly SPCValueSet Values = new SPCValueSet();
            public MPJoseIndex MachinePart;
            public int CorrelationValue;
            public string CorrelationLabel;
            public SensorID SensorID;
            public SPCMeasurement Measurement;
            public bool IsIgnoredCorrelationValue()
            {
                // True only when Samples is exactly -1. Example: -1 gives true; -2 and 0 give
                // false.
                return this.Values.Samples < 0 && -this.Values.Samples == 1;
            }
            /// <summary>
            /// A null row counts as not ignored.
            /// </summary>
            public static bool IsIgnoredCorrelationValue(SPCDataRow row)
            {
                return row != null && row.IsIgnoredCorrelationValue();
            }
            public override string ToString()
            {
                return Measurement + ", MP=" + MachinePart + " " + CorrelationValue + ": " + Values;
            }
        }
        #endregion //SPC
    }
}
