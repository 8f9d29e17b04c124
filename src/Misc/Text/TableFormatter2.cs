/*
 * Lays out a table of cells as fixed-width text. Each column is as wide as its longest cell text,
 * padded by alignment with the fill character and followed by separation characters and a
 * separator. Format first measures every cell, including header row -1. It then writes each row to
 * whichever of the StringBuilder, line writer and FlowBuilder it is given. The FlowBuilder
 * receives trimmed cell texts and measures its own columns for print. The column ends of the last
 * call stay available from GetColumnEnds.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace Misc.Text
{
    /// <summary>
    /// A table as text, each column as its format says (alignment, separation), the header as
    /// row -1 (none where every header cell is null); to a StringBuilder, a line writer and/or a
    /// flow builder (for print).
    /// </summary>
    public class TableFormatter2
    {
        public delegate object CellGetter(int r, int c);
        public delegate void LineWriter(string line);

        public class ColumnFormat
        {
            public StringAlignment Alignment = StringAlignment.Near;
            public int MinSeparationToRight;
        }

        public class Settings
        {
            public readonly string Name;
            public readonly ColumnFormat[] Formats;
            public char ColumnSeparator = ' ';
            public char FillCharacter = ' ';
            public char ColumnSeparationFillChar = ' ';
            public bool PutColumnSeparatorAfterLastColumn;
            public int DefaultMinSeparationToRight = 1;

            public Settings(string name, int nColumns)
            {
                Name = name;
                Formats = new ColumnFormat[nColumns];
            }

            public ColumnFormat NewColumnFormat()
            {
                return new ColumnFormat { MinSeparationToRight = DefaultMinSeparationToRight };
            }

            internal ColumnFormat Format(int c)
            {
                // A column with no format gets a fresh default on each call, never stored, using
                // DefaultMinSeparationToRight as it is at that moment.
                return Formats[c] ?? NewColumnFormat();
            }
        }

        private readonly Settings m_settings;
        /// <summary>
        /// Empty until Format runs; GetColumnEnds returns this array itself, so a caller's changes
        /// to it show here too.
        /// </summary>
        private int[] m_columnEnds = new int[0];

        public TableFormatter2(Settings settings)
        {
            m_settings = settings;
        }

        /// <summary>Where each column ends (in characters, separation included) as last formatted.</summary>
        public int[] GetColumnEnds()
        {
            return m_columnEnds;
        }

        private static string CellText(object cell, CultureInfo culture)
        {
            IFormattable formattable = cell as IFormattable;
            // IFormattable values are formatted in the given culture with the default format, and
            // null gives an empty string.
            return formattable != null ? formattable.ToString(null, culture) : cell == null ? "" : cell.ToString();
        }

        public void Format(int nRows, CellGetter getCell, LineWriter writeLine, CultureInfo culture, StringBuilder sb, FlowBuilder flowBuilder)
        {
            int nColumns = m_settings.Formats.Length;
            bool hasHeader = false;
            int[] widths = new int[nColumns];
            for (int c = 0; c < nColumns; c++)
            {
                // A header is written only if some header cell is non-null; a null header cell
                // measures as empty, so without a header the widths come from the rows alone.
                hasHeader |= getCell(-1, c) != null;
                for (int r = -1; r < nRows; r++)
                    widths[c] = System.Math.Max(widths[c], CellText(getCell(r, c), culture).Length);
            }

            m_columnEnds = new int[nColumns];
            int end = 0;
            for (int c = 0; c < nColumns; c++)
            {
                // Each column adds its width, its separation and one character for the separator,
                // e.g. widths 5 and 3 with separation 1 give ends 7 and 12; the last column's end
                // counts these even when no separator follows it.
                end += widths[c] + m_settings.Format(c).MinSeparationToRight + 1;
                m_columnEnds[c] = end;
            }

            if (flowBuilder != null) flowBuilder.BeginTable(m_settings.ColumnSeparationFillChar, m_settings.ColumnSeparator);
            for (int r = hasHeader ? -1 : 0; r < nRows; r++)
            {
                StringBuilder line = new StringBuilder();
                for (int c = 0; c < nColumns; c++)
                {
                    ColumnFormat format = m_settings.Format(c);
                    string text = CellText(getCell(r, c), culture);
                    int pad = widths[c] - text.Length;
                    // Far pads on the left, Center splits the padding with the odd character on
                    // the right (pad 5 gives 2 left and 3 right), and Near pads on the right.
                    if (format.Alignment == StringAlignment.Far) text = new string(m_settings.FillCharacter, pad) + text;
                    else if (format.Alignment == StringAlignment.Center) text = new string(m_settings.FillCharacter, pad / 2) + text + new string(m_settings.FillCharacter, pad - pad / 2);
                    else text = text + new string(m_settings.FillCharacter, pad);
                    line.Append(text);
                    if (c < nColumns - 1 || m_settings.PutColumnSeparatorAfterLastColumn)
                        line.Append(m_settings.ColumnSeparationFillChar, format.MinSeparationToRight).Append(m_settings.ColumnSeparator);
                    if (flowBuilder != null)
                    {
                        // Trim removes only white space, so padding with a non-space FillCharacter
                        // stays in the text the FlowBuilder gets.
                        if (r < 0) flowBuilder.AppendColumnHeaderCell(text.Trim());
                        else flowBuilder.AppendTableCell(text.Trim(), format.Alignment);
                    }
                }
                // Ending each row with NextLine makes the next row's cells start a new flow line.
                if (flowBuilder != null) flowBuilder.NextLine();
                if (sb != null) sb.AppendLine(line.ToString());
                if (writeLine != null) writeLine(line.ToString());
            }
        }
    }
}
