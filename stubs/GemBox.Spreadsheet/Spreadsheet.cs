// Stand-in for GemBox.Spreadsheet: the workbook, sheets, cells, ranges and styles Lane_GUI's reports use,
// each handing its work on to ClosedXML. Row and column indexes are 0-based as the callers give them.
using System;
using System.Drawing;
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    public static class SpreadsheetInfo
    {
        /// <summary>ClosedXML takes no key; the one given is only kept.</summary>
        public static string License { get; private set; }
        public static void SetLicense(string key) { License = key; }
    }

    public enum SaveOptions { XlsxDefault }
    public enum HorizontalAlignmentStyle { General, Left, Center, Right, CenterAcross }
    public enum LineStyle { None, Thin, Medium, Thick }

    [Flags]
    public enum MultipleBorders { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8, Outside = 15 }

    public class ExcelFile
    {
        readonly XLWorkbook m_workbook = new XLWorkbook();
        public readonly ExcelWorksheetCollection Worksheets;
        public ExcelFile() { Worksheets = new ExcelWorksheetCollection(m_workbook); }
        public void Save(string path, SaveOptions options) { m_workbook.SaveAs(path); }
    }

    public class ExcelWorksheetCollection
    {
        readonly XLWorkbook m_workbook;
        internal ExcelWorksheetCollection(XLWorkbook workbook) { m_workbook = workbook; }
        public ExcelWorksheet Add(string name) { return new ExcelWorksheet(m_workbook.Worksheets.Add(name)); }
    }

    public class ExcelWorksheet
    {
        readonly IXLWorksheet m_sheet;
        internal ExcelWorksheet(IXLWorksheet sheet) { m_sheet = sheet; }
        public CellRange Cells { get { return new CellRange(m_sheet, null); } }
        public ExcelColumns Columns { get { return new ExcelColumns(m_sheet); } }
        public ExcelRows Rows { get { return new ExcelRows(m_sheet); } }
        /// <summary>
        /// ignoreCellsWithoutValue is ignored in this stub. In GemBox it decides whether cells that
        /// hold only formatting count as used.
        /// </summary>
        public CellRange GetUsedCellRange(bool ignoreCellsWithoutValue) { return new CellRange(m_sheet, m_sheet.RangeUsed()); }
    }

    public class ExcelColumns
    {
        readonly IXLWorksheet m_sheet;
        internal ExcelColumns(IXLWorksheet sheet) { m_sheet = sheet; }
        public ExcelColumn this[int index] { get { return new ExcelColumn(m_sheet.Column(index + 1)); } }
    }

    public class ExcelColumn
    {
        readonly IXLColumn m_column;
        internal ExcelColumn(IXLColumn column) { m_column = column; }
        public void AutoFit() { m_column.AdjustToContents(); }
    }

    public class ExcelRows
    {
        readonly IXLWorksheet m_sheet;
        internal ExcelRows(IXLWorksheet sheet) { m_sheet = sheet; }
        public ExcelRow this[int index] { get { return new ExcelRow(m_sheet.Row(index + 1)); } }
    }

    public class ExcelRow
    {
        readonly IXLRow m_row;
        internal ExcelRow(IXLRow row) { m_row = row; }
        /// <summary>Removes the row; the rows below move up.</summary>
        public void Delete() { m_row.Delete(); }
    }

    /// <summary>A sheet's cells, or a block of them (range).</summary>
    public class CellRange
    {
        readonly IXLWorksheet m_sheet;
        readonly IXLRange m_range;
        internal CellRange(IXLWorksheet sheet, IXLRange range) { m_sheet = sheet; m_range = range; }

        public ExcelCell this[int row, int column] { get { return new ExcelCell(m_sheet.Cell(row + 1, column + 1)); } }
        public int FirstColumnIndex { get { return m_range == null ? 0 : m_range.RangeAddress.FirstAddress.ColumnNumber - 1; } }
        public int LastColumnIndex { get { return m_range == null ? -1 : m_range.RangeAddress.LastAddress.ColumnNumber - 1; } }

        public CellRange GetSubrangeRelative(int row, int column, int width, int height)
        {
            // Row and column here count from the sheet's first cell, not from this range's. GemBox
            // counts them from the range, so the two agree only when this is called on a sheet's
            // Cells.
            return new CellRange(m_sheet, m_sheet.Range(row + 1, column + 1, row + height, column + width));
        }

        public CellRange GetSubrangeAbsolute(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            return new CellRange(m_sheet, m_sheet.Range(firstRow + 1, firstColumn + 1, lastRow + 1, lastColumn + 1));
        }

        public bool Merged
        {
            get { return m_range.IsMerged(); }
            set { if (value) m_range.Merge(); else m_range.Unmerge(); }
        }

        /// <summary>The value of the range's first cell (the one a merged range shows).</summary>
        public object Value
        {
            get { return new ExcelCell(m_range.FirstCell()).Value; }
            set { new ExcelCell(m_range.FirstCell()).Value = value; }
        }

        public CellStyle Style { get { return new CellStyle(m_range.Style); } }
    }

    public class ExcelCell
    {
        readonly IXLCell m_cell;
        internal ExcelCell(IXLCell cell) { m_cell = cell; }

        public object Value
        {
            get
            {
                XLCellValue v = m_cell.Value;
                if (v.IsBlank) return null;
                // ClosedXML stores every number as a double, so an int that was set comes back as
                // a double. GemBox keeps the numeric type the value was set with.
                if (v.IsNumber) return v.GetNumber();
                if (v.IsBoolean) return v.GetBoolean();
                if (v.IsDateTime) return v.GetDateTime();
                return v.ToString();
            }
            set { m_cell.Value = XLCellValue.FromObject(value); }
        }

        public CellStyle Style { get { return new CellStyle(m_cell.Style); } }

        public void SetBorders(MultipleBorders borders, Color color, LineStyle lineStyle)
        {
            IXLBorder border = m_cell.Style.Border;
            XLBorderStyleValues style = lineStyle == LineStyle.None ? XLBorderStyleValues.None : lineStyle == LineStyle.Thin ? XLBorderStyleValues.Thin
                : lineStyle == LineStyle.Medium ? XLBorderStyleValues.Medium : XLBorderStyleValues.Thick;
            XLColor xlColor = XLColor.FromColor(color);
            if ((borders & MultipleBorders.Top) != 0) { border.TopBorder = style; border.TopBorderColor = xlColor; }
            if ((borders & MultipleBorders.Bottom) != 0) { border.BottomBorder = style; border.BottomBorderColor = xlColor; }
            if ((borders & MultipleBorders.Left) != 0) { border.LeftBorder = style; border.LeftBorderColor = xlColor; }
            if ((borders & MultipleBorders.Right) != 0) { border.RightBorder = style; border.RightBorderColor = xlColor; }
        }
    }

    public class CellStyle
    {
        readonly IXLStyle m_style;
        internal CellStyle(IXLStyle style) { m_style = style; }

        public string NumberFormat
        {
            get { return m_style.NumberFormat.Format; }
            set { m_style.NumberFormat.Format = value ?? "General"; }
        }

        public HorizontalAlignmentStyle HorizontalAlignment
        {
            get { return (HorizontalAlignmentStyle)Array.IndexOf(s_alignments, m_style.Alignment.Horizontal); }
            set { m_style.Alignment.Horizontal = s_alignments[(int)value]; }
        }

        static readonly XLAlignmentHorizontalValues[] s_alignments =
        {
            XLAlignmentHorizontalValues.General, XLAlignmentHorizontalValues.Left, XLAlignmentHorizontalValues.Center,
            XLAlignmentHorizontalValues.Right, XLAlignmentHorizontalValues.CenterContinuous
        };

        public FillPattern FillPattern { get { return new FillPattern(m_style.Fill); } }
    }

    public class FillPattern
    {
        readonly IXLFill m_fill;
        internal FillPattern(IXLFill fill) { m_fill = fill; }
        public void SetSolid(Color color) { m_fill.PatternType = XLFillPatternValues.Solid; m_fill.BackgroundColor = XLColor.FromColor(color); }
    }
}
