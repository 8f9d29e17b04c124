/*
 * Collects report content as a list of lines and later draws them with GDI+ page by page. Cells go
 * to the current line, which is reused until a gap or title ends it. Each line remembers the table
 * or name/value layout active when it was created. A table's column ends are measured from the
 * widest single-column cell of all lines sharing it, either on request or when its first line is
 * printed. BeginPrint resets the print position and each PrintPage call continues where the last
 * one stopped, so BeginPrint must come before the first page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Misc.Text
{
    /// <summary>
    /// Printed report content as it flows from page to page: lines of table cells (their column
    /// ends measured per table), name/value pairs, section titles and gaps. Built first, then
    /// printed a page at a time (BeginPrint, PrintPage).
    /// </summary>
    public class FlowBuilder
    {
        private class Cell
        {
            public string Text;
            public int Columns = 1;
            public StringAlignment Alignment = StringAlignment.Near;
        }

        private class Line
        {
            public readonly List<Cell> Cells = new List<Cell>();
            public Table Table;
            /// <summary>
            /// -1 means no name/value layout; otherwise it is the width of the name column, counted
            /// in widths of the digit 0.
            /// </summary>
            public float NameValueSeparation_chars = -1;
            /// <summary>
            /// Height in line heights; above 0 the line is a spacer with no cells, since Current
            /// never reuses it.
            /// </summary>
            public float Gap;
            public bool Title;
        }

        private class Table
        {
            public char FillChar = ' ';
            public char Separator = ' ';
            public float[] ColumnEnds;
        }

        private readonly List<Line> m_lines = new List<Line>();
        private Table m_table;
        private float m_nameValueSeparation_chars = -1;
        private int m_dockLine = -1;
        /// <summary>
        /// Index of the next line PrintPage draws; it persists between calls so printing resumes
        /// where the last page stopped.
        /// </summary>
        private int m_nextLineToPrint;

        /// <summary>The name of the part of the report being built (its context).</summary>
        public string CurrentContextName { get; set; }

        private Line Current
        {
            get
            {
                Line last = m_lines.Count > 0 ? m_lines[m_lines.Count - 1] : null;
                // A gap or title line is never extended, so cells appended after one land on a new
                // line carrying the current table and name/value layout.
                if (last == null || last.Gap > 0 || last.Title)
                {
                    last = new Line { Table = m_table, NameValueSeparation_chars = m_nameValueSeparation_chars };
                    m_lines.Add(last);
                }
                return last;
            }
        }

        public void Clear()
        {
            m_lines.Clear();
            m_table = null;
            m_nameValueSeparation_chars = -1;
            m_dockLine = -1;
        }

        public void Append(FlowBuilder other)
        {
            // The other builder's Line objects themselves are added, not copies, so they keep
            // their own tables and share any column ends measured later.
            if (other != null) m_lines.AddRange(other.m_lines);
        }

        public void NextLine()
        {
            // An empty line still takes a full line height when printed, so a table or section
            // start with no cells after it prints as a blank row.
            m_lines.Add(new Line { Table = m_table, NameValueSeparation_chars = m_nameValueSeparation_chars });
        }

        public void PutGap(float height_lines)
        {
            m_lines.Add(new Line { Gap = height_lines });
        }

        public void PutSectionTitle(string title)
        {
            // Dropping the table keeps lines after the title out of the previous table's
            // measurement; the name/value layout is left unchanged.
            m_table = null;
            Line line = new Line { Title = true };
            line.Cells.Add(new Cell { Text = title });
            m_lines.Add(line);
        }

        /// <summary>The items appended from here on print together (no page break inside the first of them).</summary>
        public void MarkDockToFirstItemAppended()
        {
            m_dockLine = m_lines.Count;
        }

        public void BeginNameValueSection(float separation_chars)
        {
            m_table = null;
            m_nameValueSeparation_chars = separation_chars;
            NextLine();
        }

        public void EndNameValueSection()
        {
            m_nameValueSeparation_chars = -1;
            NextLine();
        }

        public void AppendNameValueName(string name)
        {
            // Each name starts a new line, and AppendNameValueValue adds to that same line through
            // Current, so the value prints right of the name column.
            NextLine();
            Current.Cells.Add(new Cell { Text = name });
        }

        public void AppendNameValueValue(string value, int column)
        {
            Current.Cells.Add(new Cell { Text = value });
        }

        public void BeginTable()
        {
            m_table = new Table();
            m_nameValueSeparation_chars = -1;
            NextLine();
        }

        public void BeginTable(char fillChar, char separator)
        {
            BeginTable();
            SetColumnSeparator(fillChar, separator);
        }

        public void SetColumnSeparator(char fillChar, char separator)
        {
            // Setting a separator with no table open starts a table, which also adds a new line.
            if (m_table == null) BeginTable();
            m_table.FillChar = fillChar;
            m_table.Separator = separator;
        }

        public void AppendColumnHeaderCell(string text, int nColumns = 1)
        {
            Current.Cells.Add(new Cell { Text = text, Columns = nColumns, Alignment = StringAlignment.Center });
        }

        public void AppendTableCell(string text, StringAlignment alignment)
        {
            Current.Cells.Add(new Cell { Text = text, Alignment = alignment });
        }

        /// <summary>Measures the columns of the current table: each ends after its widest cell and a gap.</summary>
        public void MeasureCurrentTable(Graphics g, Font font)
        {
            if (m_table != null) Measure(m_table, g, font);
        }

        private void Measure(Table table, Graphics g, Font font)
        {
            var widths = new List<float>();
            // Every column's width includes the width of a space plus the separator, so adjacent
            // columns stay apart.
            float gap = g.MeasureString(" " + table.Separator, font).Width;
            foreach (Line line in m_lines.Where(l => l.Table == table))
            {
                int column = 0;
                foreach (Cell cell in line.Cells)
                {
                    while (widths.Count <= column) widths.Add(0);
                    // Cells spanning several columns widen no column and only advance the column
                    // index; e.g. widths 30 and 50 give ends 30 and 80, and a two-column cell at
                    // column 0 is then 80 wide.
                    if (cell.Columns == 1) widths[column] = System.Math.Max(widths[column], g.MeasureString(cell.Text, font).Width + gap);
                    column += cell.Columns;
                }
            }
            table.ColumnEnds = new float[widths.Count];
            float end = 0;
            for (int c = 0; c < widths.Count; c++) table.ColumnEnds[c] = end += widths[c];
        }

        public float[] GetCurrentTableColumnEnds()
        {
            // Returns the table's own array, or an empty one when no table is open or it has not
            // been measured yet.
            return m_table == null || m_table.ColumnEnds == null ? new float[0] : m_table.ColumnEnds;
        }

        public void BeginPrint()
        {
            m_nextLineToPrint = 0;
        }

        /// <summary>Prints the next page's lines in the area; true while lines remain for another page.</summary>
        public bool PrintPage(Graphics g, Font font, RectangleF area)
        {
            float lineHeight = font.GetHeight(g);
            // The width of the digit 0 is the unit for name/value separations.
            float charWidth = g.MeasureString("0", font).Width;
            float y = area.Top;
            using (Font titleFont = new Font(font, FontStyle.Bold))
            {
                while (m_nextLineToPrint < m_lines.Count)
                {
                    Line line = m_lines[m_nextLineToPrint];
                    float height = line.Gap > 0 ? line.Gap * lineHeight : lineHeight;
                    // A line that would run past the bottom waits for the next page unless it is
                    // the page's first line; without that exception an over-tall line would make
                    // every call return true with no progress.
                    if (y + height > area.Bottom && y > area.Top) return true;
                    // A table that MeasureCurrentTable never measured is measured here, once, with
                    // the printing graphics and font.
                    if (line.Table != null && line.Table.ColumnEnds == null) Measure(line.Table, g, font);
                    float x = area.Left;
                    int column = 0;
                    foreach (Cell cell in line.Cells)
                    {
                        float right;
                        // A table cell ends at the end of the last column it spans, clamped to the
                        // last measured column, e.g. a two-column cell at column 1 with three ends
                        // uses ColumnEnds[2]. A name ends at the separation width, and other
                        // cells, including values, run to the right edge.
                        if (line.Table != null)
                            right = area.Left + line.Table.ColumnEnds[System.Math.Min(column + cell.Columns, line.Table.ColumnEnds.Length) - 1];
                        else if (line.NameValueSeparation_chars >= 0 && column == 0)
                            right = area.Left + line.NameValueSeparation_chars * charWidth;
                        else
                            right = area.Right;
                        var format = new StringFormat { Alignment = cell.Alignment };
                        // The rectangle is at least 1 wide, so a cell whose end lies left of x
                        // still gets a valid area; title lines use a bold copy of the font.
                        g.DrawString(cell.Text, line.Title ? titleFont : font, Brushes.Black, new RectangleF(x, y, System.Math.Max(right - x, 1), height), format);
                        x = right;
                        column += cell.Columns;
                    }
                    y += height;
                    m_nextLineToPrint++;
                }
            }
            return false;
        }
    }
}
