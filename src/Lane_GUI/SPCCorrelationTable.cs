/*
 * Formats SPC correlation data as a row of per-measurement subtables for text, print-flow and
 * Excel output, and splits tables that are too wide into narrower ones. Format merges the tables,
 * applies the column filter to each subtable, rebuilds m_columns, and renders cells through
 * TableFormatter2 or writes them to Excel. It records column ends, and Split uses those ends to
 * cut the columns into new tables at measurement boundaries. FormatSubtableCaptions reads
 * m_columns and each subtable's character range, so it depends on the state the latest Format call
 * leaves behind. SPCFormatSpecs supplies the separators and widths, ValueObject formats each cell,
 * and FormatTarget collects the Excel row and column ranges for every hierarchy level.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Text;
using System.Threading;
using GemBox.Spreadsheet;
using InspectionManagerLib;
using Misc.Intellispec;
using Misc.Text;
using Selmerix.Localization;
using static RemoteClassLib.StatisticsCommands;

namespace Lane_GUI
{
    public partial class Lane_GUI_Reports
    {
        #region MultiTable

        /// <summary>
        /// A tabular structure for holding and formatting correlation data from SPC. This table contains only
        /// correlations between different measurements.
        /// <see cref="SPCCorrelationTable"/> is not a single table. It actually contains a row of subtables,
        /// one for each measurement of the table.
        /// </summary>
        private partial class SPCCorrelationTable
        {

            /// <summary>
            /// Decides what is displayed in every subtable.
            /// </summary>
            public class Settings
            {
                /// <summary>
                /// If true, every subtable shows its sample count column.
                /// </summary>
                public bool AllSubTablesShowSamples = false;

                /// <summary>
                /// ColumnInfo reads this through the owning MultiTable when it resolves column
                /// display names. The default is the current language target at the moment Settings
                /// is created.
                /// </summary>
                public LanguageTarget Language = LanguageTarget.CurrentLanguageTarget;
            }

            /// <summary>
            /// Each <see cref="SPCMeasurement"/> in the table has its columns formatted into a subtable.
            /// </summary>
            private class SubTableInfo
            {
                /// <summary>
                /// Field initializers run before this body, so every Show flag is still true when
                /// ColumnCount is first computed. ApplyColumnFilter later recomputes the count from
                /// the filtered flags.
                /// </summary>
                public SubTableInfo(SPCCorrelationTable originalOwner, SPCCorrelationTable multiTable,
                    SPCMeasurement measurement, List<SPCDataRow> subTable, bool allCountsEqualToLeftMostTable)
                {
                    OriginalOwner = originalOwner;
                    MultiTable = multiTable;
                    Measurement = measurement;
                    AllCountsEqualToLeftMostTable = allCountsEqualToLeftMostTable;
                    TableRows = subTable;
                    ColumnCount = CountColumns();
                }

                /// <summary>
                /// The table this subtable originally came from.
                /// </summary>
                public readonly SPCCorrelationTable OriginalOwner;

                /// <summary>
                /// The table this subtable currently belongs to.
                /// </summary>
                public readonly SPCCorrelationTable MultiTable;

                /// <summary>
                /// Identifies the subtable. Split compares this reference between adjacent columns
                /// to find where one measurement ends, FormatSubtableCaptions reads its name
                /// hierarchy, and Format uses its ID to mark Excel ranges.
                /// </summary>
                public readonly SPCMeasurement Measurement;

                /// <summary>
                /// Tells if all rows in the table have the same counts as the left most table.
                /// </summary>
                public bool AllCountsEqualToLeftMostTable;

                /// <summary>
                /// FormatSubtableCaptions uses it to emit the leading empty columns. Split uses it
                /// to decide which leading columns are repeated in every split part.
                /// </summary>
                public bool IsLeftMost;

                /// <summary>
                /// Rows of the subtable.
                /// </summary>
                public List<SPCDataRow> TableRows;

                /// <summary>
                /// Character position where this subtable's value columns start. For the leftmost
                /// subtable, the caption line pads by this value minus one.
                /// </summary>
                public int ValueColumnsFirstCharIndex;

                /// <summary>
                /// Width in characters of the value columns. Caption widths add these lengths, plus
                /// one character between adjacent subtables.
                /// </summary>
                public int ValueColumnsCharLength;

                /// <summary>
                /// How many columns are shown in a subtable.
                /// </summary>
                public int ColumnCount { get; private set; }
                /// <summary>
                /// Count the value columns.
                /// </summary>
                /// <returns></returns>
                private int CountColumns()
                {
                    // Only the number of true flags counts here, so the order of the arguments
                    // does not affect the result.
                    return CountTrueValues(ShowCount, ShowAvg, ShowSTD, ShowCP, ShowCPK, ShowMin, ShowMax, ShowFailedCount, ShowFailedPercent);
                }

                /// <summary>
                /// Columns to be shown in the data value table .
                /// </summary>
                /// <param name="dataColumns"></param>
                public void ApplyColumnFilter(SPCColumns dataColumns)
                {
                    ShowCount = SPCColumnHelper.HasColumn(dataColumns, SPCColumn.SPCCount);
                    ShowAvg = SPCColumnHelper.HasColumn(dataColumns, SPCColumn.SPCAvg);
                    ShowSTD = SPCColumnHelper.HasColumn(dataColumns, SPCColumn.SPCSTD);
                    ShowCP = SPCColumnHelper.HasColumn(dataColumns, SPCColumn.SPCCp);
                    ShowCPK = SPCColumnHelper.HasColumn(dataColumns, SPCColumn.SPCCpk);
                    // A request for AllSPCSizeCauses turns on both Min and Max, even when neither
                    // was requested on its own.
                    ShowMin = SPCColumnHelper.HasColumn(dataColumns, SPCColumn.SPCMin) || SPCColumnHelper.HasColumn(dataColumns, SPCColumn.AllSPCSizeCauses);
                    ShowMax = SPCColumnHelper.HasColumn(dataColumns, SPCColumn.SPCMax) || SPCColumnHelper.HasColumn(dataColumns, SPCColumn.AllSPCSizeCauses);
                    ShowFailedCount = SPCColumnHelper.HasColumn(dataColumns, SPCColumn.SPCRejects);
                    ShowFailedPercent = SPCColumnHelper.HasColumn(dataColumns, SPCColumn.SPCRejectsPercent);
                    // Must follow the flag updates. The Excel caption path reads ColumnCount, so a
                    // stale count would make the caption spans the wrong width.
                    ColumnCount = CountColumns();
                }


                #region Data Value Table Columns
                /// <summary>
                /// Every column is shown until ApplyColumnFilter runs. Format calls the filter on
                /// every subtable before it builds the columns.
                /// </summary>
                public bool ShowCount = true;
                public bool ShowAvg = true;
                public bool ShowSTD = true;
                public bool ShowCP = true;
                public bool ShowCPK = true;
                public bool ShowMin = true;
                public bool ShowMax = true;
                public bool ShowFailedCount = true;
                public bool ShowFailedPercent = true;
                #endregion

                public override string ToString()
                {
                    return Measurement.ToString();
                }
            }
            /// <summary>
            /// A column of the table and the subtable owning it.
            /// </summary>
            private class ColumnInfo
            {
                /// <summary>
                /// Together with the owner's Show flags, this decides which cell a column renders.
                /// </summary>
                public readonly ColumnType ColumnType;
                public readonly SubTableInfo Owner;
                /// <summary>
                /// Display name of the column.
                /// </summary>
                public string ColumnDisplayName;
                /// <summary>
                /// The display name is resolved once, in the language of the owning MultiTable's
                /// settings. Changing that language later does not update columns that already
                /// exist.
                /// </summary>
                public ColumnInfo(SubTableInfo owner, ColumnType type)
                {
                    Owner = owner;
                    ColumnType = type;
                    ColumnDisplayName = owner.MultiTable.GetColumnDisplayName(type, owner.MultiTable.m_settings.Language);
                }
                public override string ToString()
                {
                    // Gives the display name followed by the measurement, which makes the column
                    // readable in debugging views.
                    return ColumnDisplayName + " ," + Owner.ToString();
                }
            }
            /// <summary>
            /// Kinds of columns in a subtable.
            /// </summary>
            private enum ColumnType
            {
                /// <summary>
                /// CorrelationValue and SampleCount are the column kinds Split treats as leading
                /// columns of the leftmost subtable. The others follow the value-column Show flags.
                /// </summary>
                CorrelationValue, SampleCount, Average, STD, CP, CPK, Min, Max, FailedCount, FailedPercent
            }


            #region Formatting


            /// <summary>
            /// Writes one caption line for each hierarchy level present among the subtables. On
            /// each line, a name is centered above every run of adjacent subtables that share an ID
            /// at that level. For example, IDs 5, 5, 7 at one level give two captions: one over
            /// subtables 0–1 and one over subtable 2.
            /// </summary>
            public void FormatSubtableCaptions(FormatTarget target, SPCFormatSpecs formatSpecs)
            {
                target.BeginTable();
                m_currentFormatSpecs = formatSpecs;
                // Owners are collected in column order, and a subtable already listed is skipped.
                // The list therefore follows the on-screen left-to-right order that the grouping
                // below depends on.
                List<SubTableInfo> oldOverOpenOwners = new List<SubTableInfo>();
                //Extracting the owners of the columns.
                for (int c = 0; c < m_columns.Length; c++)
                {
                    ColumnInfo colInfo = m_columns[c];
                    SubTableInfo owner = colInfo.Owner;
                    if (!oldOverOpenOwners.Contains(owner))
                    {
                        oldOverOpenOwners.Add(owner);
                    }
                }
                //Creates name hierarchies.
                List<SPCMeasurement.NameHierarchy> nameHierarchies = new List<SPCMeasurement.NameHierarchy>(oldOverOpenOwners.Count);
                // This flag set is the OR of the levels each measurement actually has. A level
                // that no subtable has gets no caption line.
                SPCMeasurement.SPCHierarchyNames existingNames = 0;
                foreach (SubTableInfo owner in oldOverOpenOwners)
                {
                    SPCMeasurement.NameHierarchy nameHierarchy = owner.Measurement.GetNameHierarchy();
                    existingNames |= nameHierarchy.Names;
                    nameHierarchies.Add(nameHierarchy);
                }

                //Adding a caption line for every hierarchy level present.
                foreach (SPCMeasurement.SPCHierarchyName name in Enum.GetValues(typeof(SPCMeasurement.SPCHierarchyName)))
                {
                    SPCMeasurement.SPCHierarchyNames hierarchyName = SPCMeasurement.Convert(name);
                    if ((hierarchyName & existingNames) == 0)
                    {
                        continue;
                    }
                    //Indices of the subtables where a new caption starts.
                    List<int> decidedTableIndices = new List<int>();
                    // The sentinel starts prevId at a value that differs from the first subtable's
                    // ID, so index 0 begins the first group.
                    int prevId = int.MinValue;
                    for (int oldOverOpenNdx = 0; oldOverOpenNdx < oldOverOpenOwners.Count; oldOverOpenNdx++)
                    {
                        int id = nameHierarchies[oldOverOpenNdx].GetID(name);
                        // Only neighbours are compared. IDs 5, 7, 5 therefore produce three
                        // separate captions, even though the first and last share an ID.
                        if (prevId != id)
                        {
                            decidedTableIndices.Add(oldOverOpenNdx);
                        }
                        prevId = id;
                    }

                    for (int fDecNo = 0; fDecNo < decidedTableIndices.Count; fDecNo++)
                    {
                        int ndxNdx = decidedTableIndices[fDecNo];
                        int outLoopAnchor = ndxNdx;
                        // The group end is exclusive: it is the next group's start index, or the
                        // owner count for the last group.
                        int outlLoopEnd = (fDecNo < decidedTableIndices.Count - 1) ? (decidedTableIndices[fDecNo + 1]) : oldOverOpenOwners.Count;

                        // Despite its name, this accumulates the number of columns the group
                        // spans. That count is the column span passed to MarkExcelRangeOf and
                        // PutCenteredName.
                        int firstValueColumnIndex = 0;
                        int subTableCharLen = 0;
                        string tableName = "";
                        //subtables under the same caption
                        for (int subTableNdx = outLoopAnchor; subTableNdx < outlLoopEnd; subTableNdx++)
                        {
                            SubTableInfo subTable = oldOverOpenOwners[subTableNdx];
                            if (subTable.IsLeftMost)
                            {
                                // column0EmptyColumns simplifies to ValueColumnsFirstCharIndex -
                                // 1. For a first char index of 12, the value passed is 11.
                                int leftEmptyColumnCount = subTable.ValueColumnsFirstCharIndex - 1;
                                int column0EmptyColumns = 1 + (leftEmptyColumnCount - 1);
                                target.PutBeforeFirstColumn(column0EmptyColumns);

                                // In flow output, the leftmost group gets an extra empty header
                                // cell, and its column count is reduced by one to match.
                                if (target.FlowBuilder != null)
                                {
                                    target.FlowBuilder.AppendColumnHeaderCell("");
                                    firstValueColumnIndex--;
                                }
                            }

                            if (subTableNdx == outLoopAnchor)
                            {
                                // The caption text comes from the group's first subtable, and a
                                // missing name becomes an empty string.
                                tableName = nameHierarchies[subTableNdx].GetName(name) ?? "";

                            }
                            subTableCharLen += subTable.ValueColumnsCharLength;
                            // A separator character is counted between adjacent subtables in the
                            // same group. For example, widths of 20 and 30 give 51.
                            if (subTableNdx < outlLoopEnd - 1)
                            {
                                subTableCharLen++;
                            }
                            // Excel spans use the filtered ColumnCount, while other targets count
                            // the columns through the CountColumns overload.
                            if (target.ExcelWS != null)
                            {
                                firstValueColumnIndex += subTable.ColumnCount;
                            }
                            else
                            {
                                firstValueColumnIndex += CountColumns(subTable);
                            }
                        }
                        SPCMeasurement.NameHierarchy names = nameHierarchies[outLoopAnchor];
                        // Marks the Excel range for this level and for every level with a smaller
                        // or equal enum value. It uses the IDs of the group's first subtable and
                        // spans the group's column count, starting at the current ExcelColumn.
                        foreach (SPCMeasurement.SPCHierarchyName hit in Enum.GetValues(typeof(SPCMeasurement.SPCHierarchyName)))
                        {
                            if (name >= hit)
                            {
                                target.MarkExcelRangeOf(hit, names.GetID(hit), firstValueColumnIndex);
                            }

                        }
                        // Emits the group caption centered over its character width.
                        target.PutCenteredName(tableName, firstValueColumnIndex, subTableCharLen, true);
                    }
                    // Each hierarchy level ends its own caption line.
                    target.AppendLine();
                }
            }

            /// <summary>
            /// Returns null unless there is a text target and checkSplit is true. Excel output
            /// alone never splits. The order of steps matters: tables are combined first, the
            /// filter is applied to every merged subtable, and only then is the column list
            /// rebuilt.
            /// </summary>
            public List<SPCCorrelationTable> Format(FormatTarget target, SPCFormatSpecs formatSpecs, SPCColumns dataColumns, bool checkSplit)
            {
                m_currentFormatSpecs = formatSpecs;
                CombineTables();
                foreach (SubTableInfo subTableInfo in m_subTableInfos)
                {
                    subTableInfo.ApplyColumnFilter(dataColumns);
                }
                MakeColumns();
                List<SPCCorrelationTable> retVal = null;
                if (target.SB != null)
                {
                    // The formatter is sized to the current column count and pulls each cell
                    // through GetCell for every table row.
                    TableFormatter2.Settings settings = new TableFormatter2.Settings(target.CurrentName, m_columns.Length);
                    //Set column Separator's Settings, Separation, PutColumnSeparatorAfterLastColumn,
                    formatSpecs.ApplyTo(settings);
                    TableFormatter2 formatter = new TableFormatter2(settings);

                    formatter.Format(m_tableRows.Count, GetCell, null, LanguageHelper.GetReportLanguage(), target.SB, target.FlowBuilder);
                    if (target.FlowBuilder != null)
                    {
                        // In print-flow mode, column ends are measured in graphics units and
                        // limited by MaxWidth_gunits. The character-based branch limits them by
                        // MaxCharsPerRow and is the only branch that refreshes the value column
                        // character ranges.
                        target.FlowBuilder.MeasureCurrentTable(target.PrintGraphics, target.PrintFont);
                        float[] columnEnds = target.FlowBuilder.GetCurrentTableColumnEnds();
                        m_columnEnds = new AlternateColumnEnds(formatSpecs.MaxWidth_gunits, columnEnds);
                    }
                    else
                    {
                        int[] columnEnds = formatter.GetColumnEnds();
                        m_columnEnds = new AlternateColumnEnds(formatSpecs.MaxCharsPerRow, columnEnds);
                        FindValueColumnCharacterRanges();
                    }

                    if (checkSplit)
                    {
                        // Split relies on the m_columnEnds just computed, so it can only run after
                        // the formatter has laid out the columns.
                        retVal = Split(formatSpecs);
                    }
                }

                if (target.ExcelWS != null)
                {
                    target.ExcelColumn = target.ExcelBaseColumn;

                    // Row -1 is passed to GetCellObject before the data rows, which writes one
                    // extra Excel row ahead of the m_tableRows rows.
                    for (int r = -1; r < m_tableRows.Count; r++)
                    {
                        for (int c = 0; c < m_columns.Length; c++)
                        {
                            // Each cell is added to the Measurement-level range of its column's
                            // measurement before ExcelColumn advances past it.
                            target.MarkExcelRangeOf(m_columns[c].Owner.Measurement.MeasurementID);
                            ValueObject val = GetCellObject(r, c);
                            target.Formatter.PutExcelCell(target.ExcelWS.Cells[target.ExcelRow, target.ExcelColumn++], val);
                        }
                        // Moves to the next sheet row and resets the column to ExcelBaseColumn, so
                        // every row starts at the same left edge.
                        target.ExcelRow++;
                        target.ExcelColumn = target.ExcelBaseColumn;
                    }
                }
                return retVal;
            }

            /// <summary>
            /// Cuts the formatted columns into parts that fit the width limit. Each part is a new
            /// table joined from the original tables whose columns fall in it. Leading columns
            /// before firstValueColumn count as repeated at the start of every part.
            /// </summary>
            private List<SPCCorrelationTable> Split(SPCFormatSpecs formatSpecs)
            {
                m_currentFormatSpecs = formatSpecs;
                int firstValueColumn = 0;
                for (int c = 0; c < m_columns.Length; c++)
                {
                    var column = m_columns[c];
                    // A leading column is the leftmost subtable's correlation value column, or its
                    // sample count column when all counts equal the leftmost table. For example,
                    // with value at 0 and count at 1, firstValueColumn becomes 2. If every column
                    // is leading, it stays 0.
                    bool isSampleCountColumn = (column.Owner.IsLeftMost && (column.ColumnType == ColumnType.CorrelationValue
                     || ((column.Owner.AllCountsEqualToLeftMostTable) && column.ColumnType == ColumnType.SampleCount)));

                    if (isSampleCountColumn)
                    {
                        continue;
                    }
                    else
                    {
                        firstValueColumn = c;
                        break;
                    }
                }
                // Works on a copy, so m_columnEnds stays intact. The remaining ends shrink after
                // each part is taken.
                AlternateColumnEnds remainingColEnds_guints = m_columnEnds.Copy();
                int multiTableColumnOffset = 0;
                List<SPCCorrelationTable> retVal = new List<SPCCorrelationTable>();
                while (remainingColEnds_guints.Length > 0)
                {
                    int lastColIndex = firstValueColumn;
                    int lastColIndexExt = -1;
                    // The scan stops at the first column past the width limit, but only once at
                    // least one measurement end has been seen. A part therefore always holds at
                    // least one whole measurement, even if that measurement is wider than the
                    // limit.
                    for (int r = firstValueColumn + 1; r < remainingColEnds_guints.Length; r++)
                    {
                        if (remainingColEnds_guints.IsOutsideOfWidth(r) && lastColIndexExt >= 0) 
                        {
                            break;
                        }
                        lastColIndex = r;
                        var globalColIndex = multiTableColumnOffset + r;
                        // A column ends a measurement when it is the last column overall, or when
                        // the next column belongs to a different SPCMeasurement, compared with !=.
                        if (globalColIndex == m_columns.Length - 1 || m_columns[globalColIndex + 1].Owner.Measurement != m_columns[globalColIndex].Owner.Measurement)
                        {//if last or last col with measurement
                            lastColIndexExt = r;
                        }
                    }
                    //End the part at the end of a measurement.
                    if (lastColIndexExt >= 0 && m_columns[multiTableColumnOffset + lastColIndexExt].Owner.Measurement != m_columns[multiTableColumnOffset + lastColIndex].Owner.Measurement)//if the the last columm is measurement of another
                    {
                        lastColIndex = lastColIndexExt;
                    }
                    // Clamps the local last index so its global index never passes the final
                    // column of m_columns.
                    int sideCurrentLastColIndex = multiTableColumnOffset + lastColIndex - (m_columns.Length - 1);
                    if (sideCurrentLastColIndex > 0)
                    {
                        lastColIndex -= sideCurrentLastColIndex;
                    }
                    // Collects the distinct original tables behind the part's value columns, in
                    // column order. Joining these tables rebuilds a table for just this part.
                    List<SPCCorrelationTable> measurementsInThisTable = new List<SPCCorrelationTable>();
                    for (int c = firstValueColumn; c <= lastColIndex; c++)
                    {
                        int colNdx = multiTableColumnOffset + c;
                        if (colNdx < m_columns.Length)
                        {
                            ColumnInfo column = m_columns[colNdx];
                            if (!measurementsInThisTable.Contains(column.Owner.OriginalOwner))
                            {
                                measurementsInThisTable.Add(column.Owner.OriginalOwner);
                            }
                        }
                    }

                    // The extracted table starts with a null argument and gets its subtables only
                    // through Join.
                    SPCCorrelationTable extractedTable = new SPCCorrelationTable(null);
                    foreach (SPCCorrelationTable multiTableForSubTableInfo in measurementsInThisTable)
                    {
                        extractedTable.Join(multiTableForSubTableInfo);
                    }
                    retVal.Add(extractedTable);
                    AlternateColumnEnds newColEnds_guints = remainingColEnds_guints.Copy();
                    // The offset grows by the columns consumed, minus the leading columns. For
                    // example, with firstValueColumn 2 and lastColIndex 4, the offset becomes 3,
                    // so local index 2 in the next pass maps to global column 5.
                    int removedLengthPlace_gunits = lastColIndex + 1;
                    AlternateColumnEnds.Wrap(remainingColEnds_guints, firstValueColumn, newColEnds_guints, removedLengthPlace_gunits);
                    remainingColEnds_guints = newColEnds_guints.Copy(removedLengthPlace_gunits);
                    multiTableColumnOffset += removedLengthPlace_gunits;
                    multiTableColumnOffset -= firstValueColumn; //Move to the next start part.

                }

                return retVal;
            }
            #endregion
        }

        #endregion

        #region Format Specs

        /// <summary>
        /// Formatting settings for SPC tables.
        /// </summary>
        private class SPCFormatSpecs
        {
            /// <summary>
            /// Holds the default char value until ApplyFrom sets it for printer output.
            /// </summary>
            public char ColumnSeparatingFillChar;
            public char ColumnSeparator = '│'; //FULL_VERTICAL_LINE';
            public char FillCharacter = ' ';
            /// <summary>
            /// ApplyFrom clamps this to at least 100. Format uses it as the limit for character
            /// column ends.
            /// </summary>
            public int MaxCharsPerRow = 200;
            /// <summary>
            /// Format uses this as the limit when column ends are measured in graphics units.
            /// </summary>
            public float MaxWidth_gunits = 1000000; //Huge number for no width limit
            public bool PutColumnSeparatorAfterLastColumn = true;
            public int DefaultMinSeparationToRight = 2;
            private const char FULL_VERTICAL_LINE = '\u2502';
            private const char FIGURE_SPACE = '\u2007';
            private const char ZERO_WIDTH_SPACE = '\u200B';
            /// <summary>
            /// Each caption is kept twice: as a plain string, and as a localizable message built
            /// from the same character.
            /// </summary>
            public string OutOfLimitsCaption = ((char)8822).ToString(CultureInfo.InvariantCulture);
            public MsgF OutOfLimitsCaptionMsg = Msg.F(Str.R0.Dflt, (Literal)((char)8822).ToString(CultureInfo.InvariantCulture));
            public string StandardDeviationCaption = ((char)963).ToString(CultureInfo.InvariantCulture);
            public MsgF StandardDeviationCaptionMsg = Msg.F(Str.R0.Dflt, (Literal)((char)963).ToString(CultureInfo.InvariantCulture));
            public const string Default_FullNameSeparator = " - ";
            public string FullNameSeparator = Default_FullNameSeparator;
            /// <summary>
            /// Spacing characters between values in a table.
            /// </summary>
            /// <param name="tfSettings">Table Settings </param>
            public void ApplyTo(TableFormatter2.Settings tfSettings)
            {
                tfSettings.ColumnSeparator = ColumnSeparator;
                tfSettings.FillCharacter = FillCharacter;
                tfSettings.ColumnSeparationFillChar  = ColumnSeparatingFillChar;
                tfSettings.PutColumnSeparatorAfterLastColumn = PutColumnSeparatorAfterLastColumn;
                tfSettings.DefaultMinSeparationToRight = DefaultMinSeparationToRight;
            }
            public void ApplyFrom(LaneConfigurationLib.SPCReportConfiguration config, bool isPrinter)
            {
                // Printer and text output each have their own configured separator. For a printer,
                // a Space separator becomes a zero-width space, so columns stay split without
                // visible gaps. A value matched by no case keeps the current separator.
                Misc.Intellispec.ReportColumnSeparator sep = isPrinter ? config.PrintColumnSeparator : config.TextColumnSeparator;
                switch (sep)
                {
                    case ReportColumnSeparator.Space: ColumnSeparator = isPrinter ? ZERO_WIDTH_SPACE : ' '; break;
                    case ReportColumnSeparator.VertLine: ColumnSeparator = FULL_VERTICAL_LINE; break;
                    case ReportColumnSeparator.Tab: ColumnSeparator = '\t'; break;
                }
                MaxCharsPerRow = config.TextMaxWidth_chars;
                // Values of zero or less become 1000000, which in effect means no limit. Values
                // from 1 to 99 become 100. For example, 80 becomes 100, and 0 becomes 1000000.
                if (MaxCharsPerRow < 100)
                {
                    MaxCharsPerRow = MaxCharsPerRow <= 0 ? 1000000 : 100;
                }


                // Printer output fills with figure spaces and uses a separate separation fill
                // character. Text output keeps the fills it already has.
                if (isPrinter)
                {
                    FillCharacter = FIGURE_SPACE;
                    ColumnSeparatingFillChar = '\u2004';
                }
            }

        }

        #endregion

        #region Other Classes


        /// <summary>
        /// Header information of a report.
        /// </summary>
        private class OverallHeader
        {
            /// <summary>
            /// Plain header data with no logic; every field is set and read by report code
            /// elsewhere.
            /// </summary>
            public string ReportTypeName;
            public string MachineName;
            public string LaneName;
            public string PartProgramName;
            public DateTime CurrentTime;
            public DateTime LastResetTime;
            public long TotalParts;
            public int LastNSize;
            public bool UsesPartProgram;
        }

        /// <summary>
        /// A report cell value together with its format.
        /// </summary>
        private class ValueObject
        {
            /// <summary>
            /// Value is fixed at construction, but Format can be changed afterwards, for example to
            /// add alignment flags.
            /// </summary>
            public readonly object Value;
            public FormatTypes Format;
            public readonly bool IsNumber;
            public readonly bool IsFloating;
            public readonly bool IsDouble;
            public readonly bool IsSingle;
            public readonly bool IsDecimal;
            public readonly bool IsDateTime;
            public ValueObject(object value)
                : this(value, FormatTypes.Default)
            {
            }

            /// <summary>
            /// The type flags are worked out once here. A null value leaves them all false. Among
            /// floating types, an exact type match sets exactly one of IsDouble, IsSingle or
            /// IsDecimal. IsDateTime is only checked for non-numeric values.
            /// </summary>
            public ValueObject(object value, FormatTypes format)
            {
                Value = value;
                Format = format;
                if (value != null)
                {
                    Type valueType = value.GetType();
                    IsNumber = Misc.Math.NumberType.isNumericPrimitive(valueType);
                    if (IsNumber)
                    {
                        IsFloating = Misc.Math.NumberType.isFloating(valueType);
                        if (IsFloating)
                        {
                            if (valueType == typeof(double))
                            {
                                IsDouble = true;
                            }
                            else if (valueType == typeof(float))
                            {
                                IsSingle = true;
                            }
                            else if (valueType == typeof(decimal))
                            {
                                IsDecimal = true;
                            }
                        }
                    }
                    else
                    {
                        IsDateTime = value is DateTime;
                    }
                }
            }
            public override string ToString()
            {
                // Returns null, not an empty string, for a null value.
                if (Value == null)
                {
                    return null;
                }
                return Value.ToString();
            }

            /// <summary>
            /// Thin wrapper that wraps each added object in a ValueObject. Add without a format
            /// uses Default.
            /// </summary>
            public class List
            {
                private readonly List<ValueObject> Values = new List<ValueObject>();
                public void Add(object value)
                {
                    Values.Add(new ValueObject(value, FormatTypes.Default));
                }

                public void Add(object value, FormatTypes format)
                {
                    Values.Add(new ValueObject(value, format));
                }

                public ValueObject this[int ndx]
                {
                    get { return Values[ndx]; }
                    set { Values[ndx] = value; }
                }

                public void Clear()
                {
                    Values.Clear();
                }
            }

            /// <summary>
            /// None and Default are both 0, so a cell with no format flags compares equal to both.
            /// Several flags can be combined with bitwise OR.
            /// </summary>
            [Flags]
            public enum FormatTypes
            {
                None = 0x0000,
                Default = 0, //Not a typo
                Percent = 0x01,
                Ordinal = 0x02,
                LongTime = 0x0100,
                ShortDate = 0x0200,
                BlankForNever = 0x0400,
                DateTimeMask = LongTime | ShortDate | BlankForNever,
                Centered = 0x100000,
                ExtendOverFollowingCells = 0x200000,
            }
            public class Formatter
            {
                public string ThreadShortDate;
                public string ThreadShortTime;
                public string PercentFormat = "000.0";  // NOTE This is an invariant format
                public string ExcelSystemLongTime = "[$-F400]";
                public string ExcelSystemLongDate = "[$-F800]";
                public int SignificantDigits = 5;
                public int PercentSignificantDigits = 4;

                /// <summary>
                /// Captures the current thread culture's short date and time patterns once. Later
                /// culture changes do not reach an existing Formatter.
                /// </summary>
                public Formatter()
                {
                    CultureInfo c = Thread.CurrentThread.CurrentCulture;
                    ThreadShortDate = c.DateTimeFormat.ShortDatePattern;
                    ThreadShortTime = c.DateTimeFormat.ShortTimePattern;
                }

                /// <summary>
                /// The switch matches the whole value exactly, so Percent combined with another
                /// flag, such as Percent|Centered, returns null.
                /// </summary>
                private string GetFormatString(FormatTypes type)
                {
                    switch (type)
                    {
                        case FormatTypes.Percent:
                            return PercentFormat;
                        default:
                            return null;
                    }
                }

                /// <summary>
                /// Also matches the exact value. ShortDate uses the thread's short date pattern,
                /// and LongTime uses the Excel system long-time code.
                /// </summary>
                private string GetExcelFormatString(FormatTypes type)
                {
                    switch (type)
                    {
                        case FormatTypes.Percent:
                            return PercentFormat;
                        case FormatTypes.LongTime:
                            return ExcelSystemLongTime;
                        case FormatTypes.ShortDate:
                            return ThreadShortDate;
                        default:
                            return null;
                    }
                }

                public void PutExcelCell(ExcelCell cell, ValueObject val)
                {
                    // The number format is set from the exact format value before alignment is
                    // applied.
                    cell.Style.NumberFormat = GetExcelFormatString(val.Format);
                    if ((val.Format & FormatTypes.Centered) == FormatTypes.Centered)
                    {
                        cell.Style.HorizontalAlignment = HorizontalAlignmentStyle.CenterAcross;
                    }
                    // Checked after Centered, so when both flags are set, General alignment wins.
                    if ((val.Format & FormatTypes.ExtendOverFollowingCells) == FormatTypes.ExtendOverFollowingCells)
                    {
                        cell.Style.HorizontalAlignment = HorizontalAlignmentStyle.General;
                    }
                    object cellVal = val.Value;
                    if (val.IsFloating)
                    {
                        // Here Percent is tested as a bit, so percentages round to
                        // PercentSignificantDigits (4) and other floating values to
                        // SignificantDigits (5).
                        bool isPercentage = (val.Format & FormatTypes.Percent) == FormatTypes.Percent;

                        int format = isPercentage ? PercentSignificantDigits : SignificantDigits;
                        if (val.IsDouble)
                        {
                            cellVal = Misc.Math.Rounding.RoundToDigits((double)val.Value, format);
                        }
                        else if (val.IsSingle)
                        {
                            cellVal = Misc.Math.Rounding.RoundToDigits((float)val.Value, format);
                        }
                        else if (val.IsDecimal)
                        {
                            cellVal = Misc.Math.Rounding.RoundToDigits((decimal)val.Value, format);
                        }
                    }
                    else if (val.IsDateTime)
                    {
                        DateTime dt = (DateTime)val.Value;
                        // DateTime.MinValue stands for never. With BlankForNever the cell is left
                        // empty; otherwise it gets the translated never text.
                        if (dt == DateTime.MinValue)
                        {
                            if ((val.Format & FormatTypes.BlankForNever) == FormatTypes.BlankForNever)
                            {
                                cellVal = null;
                            }
                            else
                            {//never
                                cellVal = Msg.F(Str.Never.Dflt).ToTranslatedString(LanguageTarget.CurrentLanguageTarget);
                            }
                        }
                    }
                    cell.Value = cellVal;
                }

                /// <summary>
                /// Strings pass through unchanged. DateTimes go to FormatDateTime, with an
                /// empty-string argument when BlankForNever is set. Expects a non-null Value,
                /// because a null one gets past the two type tests and reaches GetType.
                /// </summary>
                public string Format(ValueObject val)
                {
                    if (val.Value is string)
                    {
                        return (string)val.Value;
                    }
                    if (val.Value is DateTime)
                    {
                        if ((val.Format & FormatTypes.BlankForNever) != 0)
                        {
                            return FormatDateTime((DateTime)val.Value, "");
                        }
                        return FormatDateTime((DateTime)val.Value);
                    }
                    if (Misc.Text.Number.isNumberType(val.Value.GetType()))
                    {
                        string retVal = Misc.Text.Number.Format(val.Value, GetFormatString(val.Format));
                        // Only non-floating numbers get the ordinal wrapper. A floating value with
                        // Ordinal set keeps its plain number text.
                        if ((val.Format & FormatTypes.Ordinal) != 0 && !val.IsFloating)
                        {
                            return Msg.F(Str.R0_.OrdinalPoint, (Literal)retVal).ToTranslatedString(LanguageTarget.CurrentLanguageTarget);
                        }
                        return retVal;
                    }
                    return val.Value.ToString();
                }
            }
        }
        #endregion
        #region Local Format Target
        /// <summary>
        /// Format target is common for all kinds of report outputs.
        /// </summary>
        private partial class FormatTarget
        {
            /// <summary>
            /// Name of the current report part.
            /// </summary>
            private string m_currentName;
            /// <summary>
            /// Setting the name also updates FlowBuilder's context name. FlowBuilder must therefore
            /// be assigned before CurrentName is set, or the flow layout does not get the name.
            /// </summary>
            public string CurrentName
            {
                get { return m_currentName; }
                set
                {
                    m_currentName = value;
                    if (FlowBuilder != null)
                    {
                        FlowBuilder.CurrentContextName = value;
                    }
                }
            }

            /// <summary>
            /// Txt/String report generation.
            /// </summary>
            public StringBuilder SB;
            /// <summary>
            /// Flow layout used for printing.
            /// </summary>
            public FlowBuilder FlowBuilder;
            /// <summary>
            /// Print report.
            /// </summary>
            public PrintDocument PrintDocument;
            /// <summary>
            /// Format measures flow tables with these, after the formatter has laid out the current
            /// table.
            /// </summary>
            public Graphics PrintGraphics;
            public Font PrintFont;
            /// <summary>
            /// Flow settings.
            /// </summary>
            public char SpaceChar;
            public char ColumnSeparationFillChar;
            public char ColumnSeparatorChar;
            /// <summary>
            /// Excel output.
            /// </summary>
            public ExcelWorksheetCollection ExcelWorksheets;
            /// <summary>
            /// ExcelRow and ExcelColumn form the write cursor. Format resets ExcelColumn to
            /// ExcelBaseColumn at the start of each row.
            /// </summary>
            public ExcelWorksheet ExcelWS;
            public int ExcelRow;
            public int ExcelColumn;
            public int ExcelBaseRow = 0;
            public int ExcelBaseColumn = 0;
            private Context SelectedContext;

            /// <summary>
            /// Marks a single cell at the current cursor under the Measurement level, keyed by the
            /// measurement's combined ID.
            /// </summary>
            public void MarkExcelRangeOf(SPCMeasurementID id)
            {
                MarkExcelRangeOf(SPCMeasurement.SPCHierarchyName.Measurement, id.CombinedID(), 1);
            }

            /// <summary>
            /// Creates the ranges for a level on first use, indexed by the level's enum value. It
            /// joins the first cell and, when nColumns is above one, the last cell. For example,
            /// column 4 with nColumns 3 joins columns 4 and 6 on the current row.
            /// </summary>
            public void MarkExcelRangeOf(SPCMeasurement.SPCHierarchyName name, int id, int nColumns)
            {
                HierarchyRanges ranges = ExcelHierarchyRanges[(int)name];
                if (ranges == null)
                {
                    ranges = new HierarchyRanges(name);
                    ExcelHierarchyRanges[(int)name] = ranges;
                }
                ranges.Join(id, ExcelRow, ExcelColumn);
                if (nColumns > 1)
                {
                    ranges.Join(id, ExcelRow, ExcelColumn + (nColumns - 1));
                }
            }

            /// <summary>
            /// Removes a row from the Excel hierarchy ranges.
            /// </summary>
            /// <param name="r">row</param>
            private void RemoveRowFromExcelRanges(int r)
            {
                if (ExcelWS != null)
                {
                    for (int hierarchyNdx = 0; hierarchyNdx < ExcelHierarchyRanges.Length; hierarchyNdx++)
                    {
                        ExcelHierarchyRanges[hierarchyNdx].RemoveRow(r);
                    }
                }
            }

            /// <summary>
            /// Removes an Excel row from all contexts.
            /// </summary>
            /// <param name="r">Cell row number</param>
            private void RemoveExcelRowFromContexts(int r)
            {
                foreach (Context context in Contexts)
                {
                    context.RemoveExcelRow(r);
                }
            }
        }
        #endregion
    }
}
