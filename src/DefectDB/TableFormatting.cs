/*
 * Pads text so the columns of a plain-text table line up, either for a single list of strings or
 * for a whole table of TableField cells, where each column's width is set by its longest text.
 */
using Misc;
using System.Collections.Generic;
using Misc.Exceptions;

namespace DefectDB
{
    public static class TableFormatting
    {
        public struct TableField
        {
            public string DisplayText;
            public bool LeftAligned;

            public override string ToString()
            {
                // Returns "(null)" so a field with no text still prints something.
                return DisplayText == null ? "(null)" : DisplayText;
            }
        }

        /// <summary>
        /// Pads every string to the length of the longest one, on the right when left aligned and
        /// on the left otherwise. Example: "a" and "abc" left aligned become "a  " and "abc"; an
        /// empty list is left as it is.
        /// </summary>
        public static void AlignColumn(List<string> rows,
                                       bool leftAligned)
        {
            int charCount = 0;
            for (int i = 0; i < rows.Count; i++)
            {
                int len = rows[i].Length;
                if (len > charCount)
                {
                    charCount = len;
                }
            }
            for (int i = 0; i < rows.Count; i++)
            {
                if (leftAligned)
                {
                    rows[i] = rows[i].PadRight(charCount);
                }
                else
                {
                    rows[i] = rows[i].PadLeft(charCount);
                }
            }
        }

        public static void AlignOutputTableColumns(List<List<TableField>> outputTable)
        {
            int rowCount = outputTable.Count;
            if (rowCount == 0)
            {
                return;
            }

            // The first row fixes the column count; any row with a different count raises
            // AssertionFailedException before any cell is padded.
            int outputTableColumnCount = outputTable[0].Count;

            int[] charLength = new int[outputTableColumnCount];

            // Find the longest display text per column and store the count.
            for (int r = 0; r < rowCount; r++)
            {
                if (outputTable[r].Count != outputTableColumnCount)
                    throw new AssertionFailedException("Number of columns not the same for all rows.");

                for (int c = 0; c < charLength.Length; c++)
                {
                    int length = outputTable[r][c].DisplayText.Length;
                    if (length > charLength[c])
                    {
                        charLength[c] = length;
                    }
                }
            }

            // Pad as wide as the longest column width.
            for (int r = 0; r < rowCount; r++)
            {
                for (int c = 0; c < outputTableColumnCount; c++)
                {
                    // TableField is a struct, so field is a copy and the padded copy must be
                    // written back into the row or the change is lost. Each cell uses its own
                    // alignment, but the width is shared by the whole column.
                    TableField field = outputTable[r][c];
                    if (field.LeftAligned)
                    {
                        field.DisplayText = field.DisplayText.PadRight(charLength[c], ' ');
                    }
                    else
                    {
                        field.DisplayText = field.DisplayText.PadLeft(charLength[c], ' ');
                    }
                    outputTable[r][c] = field;
                }
            }
        }
    }
}
