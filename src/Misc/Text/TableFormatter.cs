/*
 * Lays out a table as fixed-width text. A first pass asks the cell getter for every cell,
 * including a header row at index -1, to find each column's widest string. A second pass pads each
 * cell to that width and hands it to a sink, together with whether it ends a line and whether it
 * belongs to the header. The getter is called twice per cell, so it needs to return the same value
 * both times.
 */
using System.Text;

namespace Misc.Text
{
    public class TableFormatter
    {
        private readonly char m_separator = ' ';

        public TableFormatter()
        {
        }
        public TableFormatter(char separator)
        {
            m_separator = separator;
        }

        /// <summary>
        /// A null cell becomes whenNull and a primitive becomes its ToString, so 42 gives "42".
        /// </summary>
        static string GetCellString(int r, int c, CellGetter getCell, string whenNull)
        {
            object cell = getCell(r, c);
            if (cell != null && cell.GetType().IsPrimitive) { cell = cell.ToString(); }
            if (cell == null) { cell = whenNull; }

            return (cell is string) ? (string)cell : cell.ToString();
        }
        /// <summary>
        /// r starts at -1 so the header counts toward the width. With header "Id" and values 7 and
        /// 123 the width is 3.
        /// </summary>
        static int GetMaxCharsInColumn(int nRows, int c, CellGetter getCell)
        {
            int max_nchar_column = 0;
            for (int r = -1; r < nRows; ++r)
            {
                string cellString = GetCellString(r, c, getCell, "(null)");

                int nchar = cellString.Length;
                if (nchar > max_nchar_column)
                {
                    max_nchar_column = nchar;
                }
            }
            return max_nchar_column;
        }


        public delegate object CellGetter(int r, int c);
        public delegate void FormattedCellSink(string s, bool lastElementInLine, bool headerLine);

        public void Format(int nRows, int nColumns, CellGetter getCell, FormattedCellSink writeCell)
        {
            int[] widthPerColumn = new int[nColumns];

            int c;
            for (c = 0; c < widthPerColumn.Length; ++c)
            {
                widthPerColumn[c] = GetMaxCharsInColumn(nRows, c, getCell);
            }

            int lastColumn = widthPerColumn.Length - 1;

            for (int r = -1; r < nRows; ++r)
            {
                for (c = 0; c < widthPerColumn.Length; ++c)
                {
                    string cellString = GetCellString(r, c, getCell, "(null)");

                    int totalWidth = widthPerColumn[c];
                    // The last column is padded as well, so each line ends with spaces up to that
                    // column's width.
                    cellString = cellString.PadRight(totalWidth);

                    writeCell(cellString, c == lastColumn, r == -1);
                }
            }
        }
        public void Format(int nRows, int nColumns, CellGetter getCell, StringBuilder sb)
        {
            this.Format
            (
                nRows, nColumns, getCell,
                delegate(string s, bool last, bool headerLine)
                {
                    if (last)
                    {
                        sb.AppendLine(s);
                        // A blank line follows the header row to set it apart from the data rows.
                        if (headerLine) { sb.AppendLine(); }
                    }
                    else
                    {
                        sb.Append(s);
                        sb.Append(m_separator);
                    }
                }
            );
        }
    }
}
