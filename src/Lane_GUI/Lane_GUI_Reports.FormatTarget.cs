/*
 * Writes report content to up to three targets at once: a plain-text StringBuilder, a FlowBuilder
 * layout and a GemBox worksheet. Each output method writes only to the targets that are non-null,
 * and the worksheet methods move a row and column cursor. Named contexts let a part be built in
 * its own buffers and cursor: SelectContext swaps the active buffers and cursor, MarkContextBase
 * records where a context starts, and AppendContext merges a context back and deletes the
 * worksheet rows between the current row and that context's start. Hierarchy ranges hold
 * rectangles of worksheet cells for each SPC hierarchy level, and ApplyOutlines draws borders
 * around them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;


using System.Drawing;


using DefectDataPreparation;
using InspectionManagerLib;

namespace Lane_GUI
{
    public partial class Lane_GUI_Reports
    {
        partial class FormatTarget
        {
            /// <summary>
            /// Shared by AppendValue for every target: it formats the text for SB and FlowBuilder
            /// and fills worksheet cells.
            /// </summary>
            public ValueObject.Formatter Formatter = new ValueObject.Formatter();

            /// <summary>
            /// Once any context exists, index 0 is the "main" context, because NewContext adds it
            /// before any other; other names follow in the order they are created.
            /// </summary>
            readonly List<Context> Contexts = new List<Context>(2);
            /// <summary>
            /// One slot per SPCHierarchyName value. Slots may be null, and Reset sets them all back
            /// to null.
            /// </summary>
            readonly HierarchyRanges[] ExcelHierarchyRanges = new HierarchyRanges[Enum.GetValues(typeof(SPCMeasurement.SPCHierarchyName)).Length];

            /// <summary>
            /// Draws borders around each recorded hierarchy range, walking the slots from the last
            /// down to index 1, so slot 0 is never outlined. Ranges at the Defects level get medium
            /// green lines, and the others get thin black ones.
            /// </summary>
            public void ApplyOutlines()
            {
                if(ExcelWS != null)
                {
                    int maxExcelRow=0;
                    for(int i=ExcelHierarchyRanges.Length-1; i>=1; i--)
                    {
                        var ranges = ExcelHierarchyRanges[i];
                        if(ranges != null)
                        {
                            foreach(var hr in ranges.Ranges)
                            {
                                var lineStyle = GemBox.Spreadsheet.LineStyle.Thin;
                                var color = Color.Black;
                                if(hr.HierarchyName == SPCMeasurement.SPCHierarchyName.Defects)
                                {
                                    lineStyle = GemBox.Spreadsheet.LineStyle.Medium;
                                    color = Color.Green;
                                }
                                // maxExcelRow only grows across all the ranges visited, so each
                                // range is bordered down to the largest EndRows seen so far and
                                // not only to its own bottom. For example, after a range ending at
                                // 20, a later range ending at 12 is still drawn through row 19.
                                if(hr.EndRows > maxExcelRow)
                                    maxExcelRow = hr.EndRows;
                                for(int row=hr.FirstRow; row<maxExcelRow; row++)
                                {
                                    int firstColumn = hr.FirstColumn;
                                    // EndColumns is exclusive (Rectangle.Right), so subtracting
                                    // one gives the last column inside the range.
                                    int lastColumn = hr.EndColumns-1;
                                    var borderSymbolToOverride = GemBox.Spreadsheet.MultipleBorders.None;
                                    // Only the first row of a level ordered before Part gets a top
                                    // edge, and that flag is added to every cell drawn on that
                                    // row.
                                    if(row == hr.FirstRow && hr.HierarchyName < SPCMeasurement.SPCHierarchyName.Part)
                                        borderSymbolToOverride |= GemBox.Spreadsheet.MultipleBorders.Top;
                                    // A wide range gets a left edge on its first column and a
                                    // right edge on its last. The middle cells are touched only
                                    // when a top edge must run across them.
                                    if(firstColumn != lastColumn)
                                    {
                                        var borderStyleL = GemBox.Spreadsheet.MultipleBorders.Left | borderSymbolToOverride;
                                        var borderStyleR = GemBox.Spreadsheet.MultipleBorders.Right | borderSymbolToOverride;
                                        ExcelWS.Cells[row, firstColumn].SetBorders(borderStyleL, color, lineStyle);
                                        ExcelWS.Cells[row, lastColumn].SetBorders(borderStyleR, color, lineStyle);
                                        if(borderSymbolToOverride!=GemBox.Spreadsheet.MultipleBorders.None)
                                            for(int column=firstColumn+1; column<lastColumn; column++)
                                                ExcelWS.Cells[row, column].SetBorders(borderSymbolToOverride, color, lineStyle);
                                    }
                                    else
                                    {
                                        // A one-column range puts both side edges on the same
                                        // cell.
                                        var borderStyle = GemBox.Spreadsheet.MultipleBorders.Left | GemBox.Spreadsheet.MultipleBorders.Right | borderSymbolToOverride;
                                        ExcelWS.Cells[row, firstColumn].SetBorders(borderStyle, color, lineStyle);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Creates the context list lazily. The first call wraps the target's current SB,
            /// FlowBuilder and cursor in a "main" context; ExcelBaseRow is not copied and stays 0.
            /// Any other name is then added as a fresh context built from main. Repeated calls with
            /// the same name add another entry, and GetContext looks the name up before calling
            /// this.
            /// </summary>
            public void NewContext(string name)
            {
                if(Contexts.Count == 0)
                {
                    var firstContext = new Context("main");
                    firstContext.SB = this.SB;
                    firstContext.FlowBuilder = this.FlowBuilder;
                    firstContext.ExcelRow = this.ExcelRow;
                    firstContext.ExcelColumn = this.ExcelColumn;
                    firstContext.ExcelBaseColumn = this.ExcelBaseColumn;
                    Contexts.Add(firstContext);
                }

                if(name != "main")
                    Contexts.Add(new Context(name, Contexts[0]));
            }

            /// <summary>
            /// Returns the first context with the given name and creates it when none is found. A
            /// new "main" lands at index 0, and any other new name is the last entry, because
            /// NewContext appends it after making sure main exists.
            /// </summary>
            public Context GetContext(string name)
            {
                int iContext=-1;

                if(Contexts.Count > 0)
                {
                    for(int i=0; i<Contexts.Count; i++)
                        if(Contexts[i].Name == name)
                        {
                            iContext = i;
                            break;
                        }
                }

                if(iContext == -1)
                {
                    NewContext(name);
                    iContext = (name == "main") ? 0 : Contexts.Count-1;
                }

                return Contexts[iContext];
            }

            /// <summary>
            /// Makes the named context active and returns the context that was active before, so a
            /// caller can switch back by selecting that name. The old context's cursor is saved
            /// first, then the new context's cursor and buffers are loaded into the target. If
            /// nothing was selected yet, main counts as the old context.
            /// </summary>
            public Context SelectContext(string name)
            {
                var ret = GetContext(name);

                if(SelectedContext == null)
                    SelectedContext = Contexts[0];

                var oldContext = SelectedContext;
                if(ret != null)
                {
                    // This comparison uses Context's operator==, which matches by Name.
                    if(oldContext != ret)
                    {
                        if(oldContext != null)
                        {
                            // Only the cursor values are saved back. SB and FlowBuilder are
                            // references the context already holds, so text written to them needs
                            // no copy.
                            oldContext.ExcelRow = ExcelRow;
                            oldContext.ExcelColumn = ExcelColumn;
                            oldContext.ExcelBaseColumn = ExcelBaseColumn;
                            oldContext.ExcelBaseRow = ExcelBaseRow;
                        }

                        ExcelRow = ret.ExcelRow;
                        ExcelColumn = ret.ExcelColumn;
                        ExcelBaseColumn = ret.ExcelBaseColumn;
                        ExcelBaseRow = ret.ExcelBaseRow;
                        SB = ret.SB;
                        FlowBuilder = ret.FlowBuilder;

                        SelectedContext = ret;
                    }
                }

                return oldContext;
            }

            /// <summary>
            /// Records the current cursor as the base of both the selected context and the target.
            /// AppendContext later uses that base row to know where the context's rows begin. With
            /// no selection, main becomes selected, but its cursor is not loaded.
            /// </summary>
            public void MarkContextBase()
            {
                if(SelectedContext == null )
                    SelectedContext = GetContext("main");
                SelectedContext.ExcelBaseRow = ExcelRow;
                SelectedContext.ExcelBaseColumn = ExcelColumn;
                ExcelBaseColumn = ExcelColumn;
                ExcelBaseRow = ExcelRow;
            }

            /// <summary>
            /// Empties the active text buffers, returns the column to the base column and drops all
            /// hierarchy ranges. ExcelRow is left as it is, so later worksheet output continues
            /// below what was already written.
            /// </summary>
            public void Reset()
            {
                if(SB != null)
                    SB.Length = 0;
                if(FlowBuilder != null)
                    FlowBuilder.Clear();

                ExcelColumn = ExcelBaseColumn;

                Array.Clear(ExcelHierarchyRanges, 0, ExcelHierarchyRanges.Length);
            }

            /// <summary>
            /// Fits the width of each column in the worksheet's used cell range to its content.
            /// </summary>
            public void AutoSize()
            {
                if(ExcelWS != null)
                {
                    var tableRange = ExcelWS.GetUsedCellRange(true);
                    for(var i=tableRange.FirstColumnIndex; i<=tableRange.LastColumnIndex;i++)
                        ExcelWS.Columns[i].AutoFit();
                }
            }

            public void BeginNameValueSection(float separation_chars)
            {
                if(FlowBuilder != null)
                    FlowBuilder.BeginNameValueSection(separation_chars);
            }

            public void EndNameValueSection()
            {
                if(FlowBuilder != null)
                    FlowBuilder.EndNameValueSection();
            }

            /// <summary>
            /// Writes the text returned by TextHelper.AppendColon to every active target. In the
            /// text output, padding is based on the untranslated length: with captionLength 12 and
            /// s "Lane" (4 chars), 8 spaces follow whatever the localized caption is. In the
            /// worksheet, the caption fills the current cell and the cursor moves one column right.
            /// </summary>
            public void AppendName(string s, int captionLength)
            {
                var localizedS = Selmerix.Localization.TextHelper.AppendColon(s, Selmerix.Localization.Msg.Mode.Translate);

                if(SB != null)
                {
                    SB.Append(localizedS);
                    int n = captionLength - s.Length;
                    if(n > 0)
                        SB.Append(SpaceChar, n);
                }
                if(FlowBuilder != null)
                {
                    FlowBuilder.AppendNameValueName(localizedS);
                }
                if(ExcelWS != null)
                {
                    ExcelWS.Cells[ExcelRow, ExcelColumn++].Value = localizedS;
                }
            }

            /// <summary>
            /// Formats the value separately for SB and for FlowBuilder with the shared Formatter.
            /// For the worksheet, Formatter.PutExcelCell fills the current cell and the column then
            /// steps right.
            /// </summary>
            public void AppendValue(ValueObject value, params object[] args)
            {
                if(SB != null)
                {
                    SB.Append(Formatter.Format(value));
                }
                if(FlowBuilder != null)
                {
                    var s = Formatter.Format(value);
                    FlowBuilder.AppendNameValueValue(s, 0);
                }
                if(ExcelWS != null)
                {
                    Formatter.PutExcelCell(ExcelWS.Cells[ExcelRow, ExcelColumn++], value);
                }
            }

            /// <summary>
            /// Ends the text line, puts a gap in the FlowBuilder and moves the worksheet cursor to
            /// the base column of the next row. The optional first argument is the gap height and
            /// is unboxed with a float cast, so it must be passed as a float; a boxed int or double
            /// throws InvalidCastException. Without it, the gap is 1.
            /// </summary>
            public void PutSeparatingLine(params object[] optionalArgs)
            {
                if(SB != null)
                {
                    SB.AppendLine();
                }
                if(FlowBuilder != null)
                {
                    float height = (optionalArgs.Length > 0) ? (float)optionalArgs[0] : 1;
                    FlowBuilder.PutGap(height);
                }
                if(ExcelWS != null)
                {
                    ExcelRow++;
                    ExcelColumn = ExcelBaseColumn;
                }
            }

            /// <summary>
            /// Makes the same row advance as PutSeparatingLine, but the FlowBuilder moves to its
            /// next line instead of getting a gap.
            /// </summary>
            public void AppendLine()
            {
                if(SB != null)
                {
                    SB.AppendLine();
                }
                if(FlowBuilder != null)
                {
                    FlowBuilder.NextLine();
                }
                if(ExcelWS != null)
                {
                    ExcelRow++;
                    ExcelColumn = ExcelBaseColumn;
                }
            }

            /// <summary>
            /// Affects only the FlowBuilder output; the text and worksheet targets have no
            /// counterpart.
            /// </summary>
            public void MarkDockToNext()
            {
                if(FlowBuilder != null)
                {
                    FlowBuilder.MarkDockToFirstItemAppended();
                }
            }

            /// <summary>
            /// Starts a FlowBuilder table whose separator uses ColumnSeparationFillChar and
            /// ColumnSeparatorChar. The text output also writes ColumnSeparatorChar between its
            /// columns.
            /// </summary>
            public void BeginTable()
            {
                if(FlowBuilder != null)
                {
                    FlowBuilder.BeginTable();
                    FlowBuilder.SetColumnSeparator(ColumnSeparationFillChar, ColumnSeparatorChar);
                }
            }

            /// <summary>
            /// Merges a context's output into the active buffers, and GetContext creates the
            /// context if the name is new. Contexts share the one worksheet and differ only in
            /// cursor, so the context's cells already sit on this sheet from its base row down. The
            /// rows between the current row and that base row are deleted to close the gap.
            /// </summary>
            public void AppendContext(string name)
            {
                var context = GetContext(name);
                
                if(SB != null)
                {
                    SB.Append(context.SB);
                }
                if(FlowBuilder != null)
                {
                    FlowBuilder.Append(context.FlowBuilder);
                }
                if(ExcelWS != null)
                {
                    int currentExcelRow = ExcelRow;
                    int contextExcelRow = context.ExcelBaseRow;
                    // For example, current row 5 and context base row 8 give 3 deletions of row 5,
                    // which moves the context's first row up to row 5. A zero or negative count
                    // deletes nothing.
                    int rowsToRemove = contextExcelRow - currentExcelRow;
                    for(int i=0; i<rowsToRemove; i++)
                    {
                        ExcelWS.Rows[currentExcelRow].Delete();
                        // Each deletion is passed to both helpers with the same row index, so
                        // stored context positions and hierarchy ranges can follow the sheet.
                        RemoveExcelRowFromContexts(currentExcelRow);
                        RemoveRowFromExcelRanges(currentExcelRow);
                    }
                    // The cursor is read from the context after the loop, so it includes any
                    // change the helpers made to that context.
                    ExcelColumn = context.ExcelColumn;
                    ExcelRow = context.ExcelRow;
                }
            }

            /// <summary>
            /// Writes to the text output only: a line of width underscores followed by a newline.
            /// </summary>
            public void OverLine(int width)
            {
                if(SB != null)
                {
                    SB.Append('_', width);
                    SB.AppendLine();
                }
            }

            /// <summary>
            /// Puts a title in each active target. The text output gets an optional rule above it,
            /// which an overLineWidth of 0 skips. The FlowBuilder gets a one-unit gap and then the
            /// title. The worksheet gets a title cell, and the cursor moves to the next row.
            /// </summary>
            public void PutSectionTitle(string sTitle, int overLineWidth)
            {
                if(overLineWidth != 0)
                    OverLine(overLineWidth);
                if(SB != null)
                {
                    SB.AppendLine(sTitle);
                }
                if(FlowBuilder != null)
                {
                    FlowBuilder.PutGap(1);
                    FlowBuilder.PutSectionTitle(sTitle);
                }
                if(ExcelWS != null)
                {
                    // AppendName writes to every non-null target, so when the worksheet is set,
                    // the title also goes to SB and FlowBuilder again with AppendColon applied.
                    AppendName(sTitle, 0);
                    ExcelRow++;
                    ExcelColumn = ExcelBaseColumn;
                }
            }

            /// <summary>
            /// Writes to the text output only: indents by nSpaces (none when zero or negative) and
            /// then opens the row with the column separator.
            /// </summary>
            public void PutBeforeFirstColumn(int nSpaces)
            {
                if(SB != null)
                {
                    if(nSpaces>0)
                        SB.Append(SpaceChar, nSpaces);
                    SB.Append(ColumnSeparatorChar);
                }
            }

            /// <summary>
            /// Centers sName in nTotalCharLength characters followed by the column separator, and
            /// puts the odd extra space after the name. For "Mean" in 11, n is 7, so 3 spaces go
            /// before and 4 after. A name longer than the field is cut to its first
            /// nTotalCharLength characters with no padding.
            /// </summary>
            public void PutCenteredName(string sName, int nColumns, int nTotalCharLength, bool isHeader)
            {
                if(SB != null)
                {
                    int saveNLen = sName.Length;
                    int n = nTotalCharLength - sName.Length;
                    if(n < 0)
                    {
                        saveNLen = nTotalCharLength;
                        n = 0;
                    }
                    int second = n / 2;
                    int first = nTotalCharLength - saveNLen - second;
                    SB.Append(SpaceChar, second);
                    SB.Append(sName, 0, saveNLen);
                    SB.Append(SpaceChar, first);
                    SB.Append(ColumnSeparatorChar);
                    // The FlowBuilder header cell is added only inside the SB branch, so it needs
                    // both a text target and isHeader.
                    if(FlowBuilder != null)
                    {
                        if(isHeader)
                        {
                            FlowBuilder.AppendColumnHeaderCell(sName, nColumns);
                        }
                    }
                }
                if(ExcelWS != null)
                {
                    // A non-empty name merges nColumns cells of the current row into one centered,
                    // lavender-filled cell. A null or empty name leaves the cells alone, but the
                    // column still advances by nColumns so later cells stay aligned.
                    if(sName != null && sName != "")
                    {
                        var cellRange = ExcelWS.Cells.GetSubrangeRelative(ExcelRow,ExcelColumn,nColumns,1);
                        cellRange.Merged = true;
                        cellRange.Style.HorizontalAlignment = GemBox.Spreadsheet.HorizontalAlignmentStyle.Center;
                        cellRange.Style.FillPattern.SetSolid(Color.Lavender);
                        cellRange.Value = sName;
                    }
                    ExcelColumn += nColumns;
                }
            }

            private int GetMaxSectionTitleRows()
            {
                return 2;
            }

            private int GetMaxSubtableCaptionRows()
            {
                return Enum.GetValues(typeof(SPCMeasurement.SPCHierarchyName)).Length-1;
            }

            /// <summary>
            /// Moves the worksheet cursor past the header block: 2 title rows, one caption row for
            /// each SPCHierarchyName value except one, and 1 more row. With N enum values, that is
            /// N + 2 rows, and the column is not changed.
            /// </summary>
            public void SkipRowsReservedForHeader()
            {
                ExcelRow += GetMaxSectionTitleRows() + GetMaxSubtableCaptionRows() + 1;
            }

            /// <summary>
            /// Acts only when a worksheet is already active. It adds a sheet named sName and makes
            /// it current, puts the target's cursor and every context's cursor back to row 0,
            /// column 0, and calls Reset, which clears the active text buffers and the hierarchy
            /// ranges.
            /// </summary>
            public void NewExcelWorksheet(string sName)
            {
                if(ExcelWS != null)
                {
                    ExcelWS = ExcelWorksheets.Add(sName);

                    ExcelBaseRow = 0;
                    ExcelBaseColumn = 0;
                    ExcelRow = 0;
                    ExcelColumn = 0;

                    Reset();

                    for(var i=0; i<Contexts.Count; i++)
                    {
                        Contexts[i].ExcelBaseRow = 0;
                        Contexts[i].ExcelBaseColumn = 0;
                        Contexts[i].ExcelRow = 0;
                        Contexts[i].ExcelColumn = 0;
                    }
                }
            }

            /// <summary>
            /// A named output state: its own text buffers, plus the worksheet cursor and base
            /// position it held when it was last deselected. Two contexts are equal when their
            /// names are equal, and the hash follows the name to match.
            /// </summary>
            public class Context
            {
                public readonly string Name;
                public StringBuilder SB;
                public Misc.Text.FlowBuilder FlowBuilder;
                public int ExcelRow;
                public int ExcelColumn;
                public int ExcelBaseRow;
                public int ExcelBaseColumn;

                public Context(string name)
                {
                    Name = name;
                }

                /// <summary>
                /// Builds an empty context shaped like srcTemplate. It gets new buffers only for
                /// the targets the template has, along with the same cursor and base column.
                /// ExcelBaseRow stays 0 until MarkContextBase sets it.
                /// </summary>
                public Context(string name, Context srcTemplate)
                {
                    Name = name;       
                    if(srcTemplate.SB != null)
                        SB = new StringBuilder(srcTemplate.SB.Capacity);
                    if(srcTemplate.FlowBuilder != null)
                        FlowBuilder = new Misc.Text.FlowBuilder();
                    ExcelRow = srcTemplate.ExcelRow;
                    ExcelColumn = srcTemplate.ExcelColumn;
                    ExcelBaseColumn = srcTemplate.ExcelBaseColumn;
                }

                /// <summary>
                /// Keeps positions aligned after row r is deleted by moving any position below r up
                /// one. With ExcelRow 10, deleting row 4 gives 9, and deleting row 10 leaves it as
                /// it is.
                /// </summary>
                public void RemoveExcelRow(int r)
                {
                    if(r < ExcelBaseRow)
                        ExcelBaseRow--;
                    if(r < ExcelRow)
                        ExcelRow--;
                }

                /// <summary>
                /// Equality is by name, and null equals only null.
                /// </summary>
                public static bool operator==(Context lhs, Context rhs)
                {
                    if(ReferenceEquals(lhs, rhs))
                        return true;
                    if(ReferenceEquals(lhs, null))
                        return false;
                    if(ReferenceEquals(null, rhs))
                        return false;
                    return (lhs.Name == rhs.Name);
                }

                public static bool operator!=(Context lhs, Context rhs)
                {
                    return !(lhs == rhs);
                }

                public override bool Equals(object oRhs)
                {
                    var rhs = oRhs as Context;
                    return this == rhs;
                }

                public override int GetHashCode()
                {
                    return Name.GetHashCode();
                }

                public override string ToString()
                {
                    return Name + "(" + ExcelRow + "," + ExcelColumn + ") @(" + ExcelBaseRow + "," + ExcelBaseColumn + ")";
                }
            }

            /// <summary>
            /// A cell rectangle for one item of a hierarchy level, with X as the column and Y as
            /// the row. Right and Bottom are exclusive ends, and the End properties expose them
            /// that way.
            /// </summary>
            class HierarchyRange
            {
                public Rectangle Range;
                public readonly SPCMeasurement.SPCHierarchyName HierarchyName;
                public readonly int HierarchyID;

                public GemBox.Spreadsheet.CellRange ToExcelRange(GemBox.Spreadsheet.ExcelWorksheet ws)
                {
                    // GemBox takes an inclusive last row and column, hence the minus one.
                    return ws.Cells.GetSubrangeAbsolute(Range.Top, Range.Left, Range.Bottom-1, Range.Right-1);
                }

                public int FirstColumn
                { get { return Range.Left; } }
                public int EndColumns
                { get { return Range.Right; } }
                public int FirstRow
                { get { return Range.Top; } }
                public int EndRows
                { get { return Range.Bottom; } }

                /// <summary>
                /// Starts as the single cell at row r, column c.
                /// </summary>
                public HierarchyRange(SPCMeasurement.SPCHierarchyName name, int id, int r, int c)
                {
                    HierarchyName = name;
                    HierarchyID = id;
                    Range = new Rectangle(c, r, 1, 1);
                }

                /// <summary>
                /// Grows the rectangle to cover cell (r, c). Starting at row 3, column 2, Join(5,
                /// 4) gives rows 3 to 5 and columns 2 to 4, so EndRows is 6.
                /// </summary>
                public void Join(int r, int c)
                {
                    Range = Rectangle.Union(Range, new Rectangle(c, r, 1, 1));
                }

                /// <summary>
                /// A deleted row anywhere above Bottom, including one inside the range, moves the
                /// whole rectangle up one row without changing its height. Rows at or below Bottom
                /// leave it alone.
                /// </summary>
                public void RemoveRow(int r)
                {
                    if(r < Range.Bottom)
                        Range.Y--;
                }
            }

            /// <summary>
            /// Holds all ranges of one hierarchy level, one for each HierarchyID.
            /// </summary>
            class HierarchyRanges
            {
                public readonly SPCMeasurement.SPCHierarchyName HierarchyName;
                public List<HierarchyRange> Ranges = new List<HierarchyRange>();

                public HierarchyRanges(SPCMeasurement.SPCHierarchyName name)
                {
                    HierarchyName = name;
                }

                /// <summary>
                /// Adds cell (r, c) to the range with this id, and creates that range if the id is
                /// new.
                /// </summary>
                public void Join(int id, int r, int c)
                {
                    int iRange = -1;
                    for(var i=0;i<Ranges.Count;i++)
                        if(Ranges[i].HierarchyID == id)
                        {
                            iRange = i;
                            break;
                        }
                    if(iRange < 0)
                        Ranges.Add(new HierarchyRange(HierarchyName, id, r, c));
                    else
                        Ranges[iRange].Join(r, c);
                }

                public void RemoveRow(int r)
                {
                    for(int i=0; i<Ranges.Count;i++)
                        Ranges[i].RemoveRow(r);
                }
            }
        }
        private enum PrintState {header, machineParts}
        public enum Caller { ImmediateReport, ScheduledReports, AlternateProcessing };
    }
}
