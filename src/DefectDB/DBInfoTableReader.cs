/*
 * Reads the single-row DBInfo table into five out values through GetInfo, using the connection
 * held by the TableReader base. Each NULL column falls back to a typed default and makes the call
 * report false, but the other columns are still returned.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace DefectDB
{
    public class DBInfoTableReader : TableReader
    {
        public DBInfoTableReader(DefectDBSQLDataContext sqlDataContext, DefectDBSchema.SchemaDecl schema) 
            : base(sqlDataContext, schema)
        {
        }

        public bool GetInfo(out string dbTarget, out int schemaVersion, out long timeBase, out int laneID, out int laneNameID)
        {
            // Outputs are set first so they hold zero or empty values whenever no row is found.
            bool bSucceeded = true;
            dbTarget = "";
            schemaVersion = 0;
            timeBase = 0;
            laneID = 0;
            laneNameID = 0;

            #region Set up default values

            int items = 0;
            // Each index comes from a running counter, so the order of these lines must match the
            // column order in the SELECT below; items ends at 5 and sizes both arrays.
            int dbTargetIndex = items++;
            int schemaVersionIndex = items++;
            int laneIDIndex = items++;
            int laneNameIDIndex = items++;
            int timeBaseIndex = items++;
            object[] defaultValues = new object[items];
            defaultValues[dbTargetIndex] = "";
            defaultValues[schemaVersionIndex] = 0;
            defaultValues[laneIDIndex] = 0;
            defaultValues[laneNameIDIndex] = 0;
            // The default is a boxed long, not int, because a boxed int cannot be unboxed by the
            // (long) cast further down.
            defaultValues[timeBaseIndex] = 0L;

            #endregion // Set up default values

            using (SQLiteCommand cmd = SqlDataContext.dbConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT DBTarget, SchemaVersion, LaneID, LaneNameID, TimeBase FROM DBInfo";
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is read; any further rows are ignored.
                    if (reader.Read())
                    {
                        object[] resultValues = new object[items];
                        reader.GetValues(resultValues);

                        #region Fill in default values for any blank fields

                        for (int i = 0; i < items; i++)
                        {
                            bool bIsNullValue = resultValues[i] is System.DBNull;
                            if (bIsNullValue)
                                resultValues[i] = defaultValues[i];
                            // One NULL clears the result for good: a NULL LaneNameID gives
                            // laneNameID 0 and false, while the other four values still come
                            // through.
                            bSucceeded &= !bIsNullValue;
                        }

                        #endregion // Fill in default values for any blank fields

                        dbTarget = (string)resultValues[dbTargetIndex];
                        schemaVersion = (int)resultValues[schemaVersionIndex];
                        timeBase = (long)resultValues[timeBaseIndex];
                        laneID = (int)resultValues[laneIDIndex];
                        laneNameID = (int)resultValues[laneNameIDIndex];
                    }
                    else
                    {
                        bSucceeded = false;
                    }
                }
            }

            return bSucceeded;
        }
    }
}
