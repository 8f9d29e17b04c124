/*
 * Holds per-row display flags and row indices for a log grid. It also holds per-column data that
 * links a grid column to its DataColumnEx, its LogColumn and its width settings.
 */
using Selmerix.Localization;

using Selmerix.Tables;


namespace LogReading
{
    class RowMarkup 
    {
        public bool _IsCollapsedInternalError;
        public bool _IsCollapsedInternalWarning;
        public bool _HideByFilter;

        public int _GridIndex;
        public int _TableIndex;
        public RowMarkup()
        {
            Reset();
        }
        /// <summary>
        /// Clears only the three flags; _GridIndex and _TableIndex keep their values.
        /// </summary>
        public void Reset()
        {
            _IsCollapsedInternalError = false;
            _IsCollapsedInternalWarning = false;
            _HideByFilter = false;
        }

        public override string ToString()
        {
            return "[" + _GridIndex + ", " + _TableIndex + "]";
        }
    }

    class GridColumnTag 
    {
        public DataColumnEx _DataColumn;
        public LogColumn _LogColumn;

        public int _MaxWidth;
        public int _DefaultWith;
        public int _SizedWith;


        public GridColumnTag()
        { 
        }
        /// <summary>
        /// Copies field by field; the copy refers to the same DataColumnEx instance as src.
        /// </summary>
        public GridColumnTag(GridColumnTag src)
        {
            _DataColumn = src._DataColumn;
            _LogColumn = src._LogColumn;

            _MaxWidth = src._MaxWidth;
            _DefaultWith = src._DefaultWith;
            _SizedWith = src._SizedWith;
        }
    }
}
