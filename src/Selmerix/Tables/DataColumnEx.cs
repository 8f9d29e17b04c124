using System.Data;
using System;
using Selmerix.Localization;
using Misc.Reflection;

namespace Selmerix.Tables
{
    /// <summary>
    /// A DataColumn with some additional features on top.
    /// </summary>
    public class DataColumnEx: DataColumn, ICloneable
    {
        /// <summary>
        /// A null caption marks a filler column.
        /// </summary>
        private readonly Msg         m_caption;
        public bool         _IsFillColumn { get { return m_isFillColumn; } }
        private readonly bool        m_isFillColumn;
        public int          _CreatedAsIndex { get { return m_createdAsIndex; } }
        private readonly int         m_createdAsIndex;

        /// <summary>
        /// Creates an extended data column that serves as a filler for not-yet.defined columns
        /// </summary>
        private DataColumnEx(bool isFillColumn, int createdAsIndex): base("", typeof(object)) { m_caption=null; m_isFillColumn = isFillColumn; m_createdAsIndex = createdAsIndex; }

        /// <summary>
        /// Creates extended data column
        /// </summary>
        public DataColumnEx(string internalName, Msg caption, Type elementType, int createdAsIndex): base(internalName, elementType) { m_caption = caption; m_createdAsIndex = createdAsIndex; }

        /// <summary>
        /// Creates a copy of an extended DataColumn
        /// </summary>
        public DataColumnEx(DataColumnEx src): base(src.ColumnName, src.DataType)
        {
            m_caption = src.m_caption;
            m_isFillColumn = src._IsFillColumn;
            m_createdAsIndex = src._CreatedAsIndex;
        }

        /// <summary>
        /// If the column spefified by <b>internalName</b> does not yet exist, it will created it with the given <b>elementType</b>, otherwise it will ensure the column's type to be the same or a child type of <b>elementType</b>.
        /// If <b>createAsIndex</b> is unequal <b>-1</b> it will be positioned at that index.
        /// </summary>
		public static DataColumnEx JoinToTable(DataTable table, string internalName, Msg caption, Type elementType, int createAsIndex)
        {
            bool ignoredBool;
            return JoinToTable(table, internalName, caption, elementType, createAsIndex, out ignoredBool);
        }

        /// <summary>
        /// Appends filler columns for every position from the current column count up to
        /// fillToIndex minus one, so a table with 2 columns and fillToIndex 5 gains fillers at 2, 3
        /// and 4. Nothing is added when fillToIndex is at or below the count, including -1.
        /// </summary>
        private static void FillColumns(DataTable table, int fillToIndex)
        {
            // Fillers record their own position and carry no caption, so GenerateCaption sets
            // their Caption to null.
            for(int defInd=table.Columns.Count; defInd<fillToIndex; ++defInd) { var defCol = new DataColumnEx(true, defInd); defCol.DefaultValue = null; table.Columns.Add(defCol); }
        }

        /// <summary>
        /// Always adds a new column with the specified internal name, caption, element type and index at the given index to the table. If there are any columns in the range between the old length and the new index these will joined as one cloned extended coplumn per missing column up to the index -- 1.
        /// </summary>
        public static DataColumnEx AddToTable(DataTable table, string internalName, Msg caption, Type elementType, int createAsIndex)
        {
            FillColumns(table, createAsIndex);
            var column = new DataColumnEx(internalName, caption, elementType, createAsIndex);
            // When the index is already occupied, whatever sits there, filler or not, is removed
            // and the new column is moved into its place, so the column count stays the same.
            if(createAsIndex>=0 && createAsIndex<table.Columns.Count) { table.Columns.RemoveAt(createAsIndex); table.Columns.Add(column); column.SetOrdinal(createAsIndex); }
            else                                  { table.Columns.Add(column); }
            return column;
        }

        public void GenerateCaption(Msg.Mode mode)
        {
            // A missing caption text clears Caption rather than keeping the column name.
            Caption = m_caption==null ? null : m_caption.makeHumanReadableString(mode);
        }

        /// <summary>
        /// If the column spefified by <b>internalName</b> does not yet exist, it will created it with the given <b>elementType</b>, otherwise it will ensure the column's type to be the same or a child type of <b>elementType</b>.
        /// If <b>createAsIndex</b> is unequal <b>-1</b> it will be positioned at that index and default columns will be prepended at respective indices in between.
        /// <param name="isNewColumn" />
        /// Will be set true, if a new column was created and added to the table. Otherwise it is set false.
        /// </summary>
		public static DataColumnEx JoinToTable(DataTable table, string internalName, Msg caption, Type elementType, int createAsIndex, out bool isNewColumn)
        {
            isNewColumn = false;
            DataColumnEx column;
            int indexOfColumn = table.Columns.IndexOf(internalName);
            if(indexOfColumn<0)
            {
                FillColumns(table, createAsIndex);
                column = new DataColumnEx(internalName, caption, elementType, createAsIndex);
                // A negative index or one at the end of the table simply appends, so the column's
                // actual ordinal can differ from the index stored in it.
                if(createAsIndex>=0 && createAsIndex<table.Columns.Count) { table.Columns.RemoveAt(createAsIndex); table.Columns.Add(column); column.SetOrdinal(createAsIndex); }
                else                                  { table.Columns.Add(column); indexOfColumn = table.Columns.IndexOf(internalName); }
                isNewColumn = true;
            }
            else { column = (DataColumnEx)table.Columns[indexOfColumn]; }

            Type columnType = column.DataType;
            // This throws unless the existing column's type equals or derives from elementType.
            if(columnType!=elementType && !elementType.IsAssignableFrom(columnType)) { throw new System.ArgumentException(String.Format("The added type '{0}' is not of the type of the column '{1}'.", Reflection.Name.get(elementType), Reflection.Name.get(columnType))); }
            
            return column;
        }

        /// <summary>
        /// The copy keeps the column's name, type, caption and fill flag but is not attached to any
        /// table.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return new DataColumnEx(this);
        }
    }
}
