/*
 * Reads the first row of the RecordPointer table into a RecordPointer and fills NULL columns with
 * defaults.
 */
using System.Windows.Forms;
using Misc.Intellispec;

namespace DefectDB
{
    #region Record Pointer Info

    public class RecordPointer
    {
        public int MaxRows;
        public int RowCount;
        public int NextRow;
    }

    public class RecordPointerReader : TableReader
    {
        public RecordPointerReader(DefectDBSQLDataContext sqlDataContext, DefectDBSchema.SchemaDecl schema)
            : base(sqlDataContext, schema)
        {
        }

        public RecordPointer GetRecordPointer()
        {
            int columnCount = 0;
            // Indices come from a running counter and must follow the SELECT column order.
            int iMaxRows = columnCount++;
            int iNextRow = columnCount++;
            int iRowCount = columnCount++;

            using (var cmd = SqlDataContext.dbConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT DISTINCT MaxRows, NextRow, RowCount FROM RecordPointer";
                RecordPointer result = new RecordPointer();
                using (var reader = cmd.ExecuteReader())
                {
                    // With no row, the fields of the new RecordPointer stay at 0.
                    if (reader.Read())
                    {
                        // The as int? cast yields null for NULL or for any value not boxed as int,
                        // and that null then takes the default below.
                        int? dbMaxRows = reader[iMaxRows] as int?;
                        int? dbNextRow = reader[iNextRow] as int?;
                        int? dbRowCount = reader[iRowCount] as int?;
                        // Example: a NULL MaxRows and RowCount with NextRow 10 gives 500000,
                        // 500000 and 10.
                        result.MaxRows = dbMaxRows ?? 500000;
                        result.RowCount = dbRowCount ?? 500000;
                        result.NextRow = dbNextRow ?? 0;
                    }
                }
                return result;
            }
        }
    }

    #endregion // Record Pointer Info
}
