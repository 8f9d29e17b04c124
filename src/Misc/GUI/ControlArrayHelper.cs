/*
 * Helpers that compact a two-dimensional grid of controls. Rows whose cells are all null are
 * dropped. Columns are handled by transposing, dropping rows and transposing back. Each call
 * returns a new array holding the same control references.
 */
using System;

using System.Windows.Forms;

namespace Misc.GUI
{
    public static class ControlArrayHelper
    {
        public static Control[,] RemoveEmptyRowsFromMatrix(Control[,] matrix)
        {
            #region Check null Matix   
            int numberOfRows = matrix.GetLength(0);
            int numberOfColumns = matrix.GetLength(1);

            // Mark nullRows
            bool[] nullRows = new bool[numberOfRows];
            for (int row = 0; row < numberOfRows; row++)
            {
                // Despite its name, this flag stays true only when every cell in the row is null
                // and turns false at the first non-null cell. With zero columns every row counts
                // as empty, giving a result with no rows.
                bool hasValuesInRow = true;
                for (int column = 0; column < numberOfColumns; column++)
                {
                    bool valueIsNull = Object.ReferenceEquals(matrix[row, column], null);
                    if (!valueIsNull)
                    {
                        hasValuesInRow = false;
                        break;
                    }
                }
                nullRows[row] = hasValuesInRow;
            }

            // Count nullRows
            int numberOfNullRows = 0;
            for (int row = 0; row < nullRows.Length; row++)
            {
                if (nullRows[row])
                {
                    numberOfNullRows++;
                }
            }

            // Calculate the number of real rows
            int numberOfRealRows = numberOfRows - numberOfNullRows;

            // Create a new array
            Control[,] result = new Control[numberOfRealRows, numberOfColumns];


            // Fill the new array
            int newRowCounter = -1;
            // newRowCounter starts at -1 and rises before each write, so kept rows fill result
            // from index 0 in their original order. Example: with row 1 empty, rows 0 and 2 of a
            // 3-row matrix become rows 0 and 1.
            for (int row = 0; row < numberOfRows; row++)
            {
                if (!nullRows[row])
                {
                    newRowCounter++;
                    for (int col = 0; col < numberOfColumns; col++)
                    {
                        result[newRowCounter, col] = matrix[row, col];
                    }
                }
            }

            #endregion

            return result;
        }

        public static Control[,] Transpose(Control[,] matrix)
        {
            // A [2,3] matrix becomes [3,2], with result[j,i] taking matrix[i,j].
            int w = matrix.GetLength(0);
            int h = matrix.GetLength(1);

            Control[,] result = new Control[h, w];

            for (int i = 0; i < w; i++)
            {
                for (int j = 0; j < h; j++)
                {
                    result[j, i] = matrix[i, j];
                }
            }
            return result;
        }

        public static Control[,] RemoveEmptyColumnsFromMatrix(Control[,] matrix)
        {
            // Columns become rows here, so the row routine drops all-null columns, and the second
            // transpose restores the orientation.
            Control[,] M1 = Transpose(matrix);
            M1 = RemoveEmptyRowsFromMatrix(M1);
            M1 = Transpose(M1);
            return M1;
        }
    }
}
