/*
 * Loads every NameID/Name pair from the NameTable into a DefectDBNameTable through ReadNameTable.
 */
using System.Collections.Generic;

namespace DefectDB
{
    public class NameTableReader : TableReader
    {
        public NameTableReader(DefectDBSQLDataContext sqlDataContext, DefectDBSchema.SchemaDecl schema)
            : base(sqlDataContext, schema)
        {
        }

        /// <summary>
        /// Read the NameTable in the database and turn it into a DefectDBNameTable (Dictionary-based) object.
        /// </summary>
        public DefectDBNameTable ReadNameTable()
        {
            DefectDBNameTable result = new DefectDBNameTable();

            #region Case when we need to create an in-memory name table

            using (var cmd = SqlDataContext.dbConnection.CreateCommand())
            {
                // DISTINCT drops only identical pairs, so one ID with two names still reaches Add
                // twice.
                cmd.CommandText = "SELECT DISTINCT NameID, Name FROM NameTable";
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL or non-int ID becomes 0, and a NULL name becomes the text (null).
                        int ID = reader[0] as int? ?? 0;
                        string sName = reader[1] as string ?? "(null)";
                        // Repeated IDs are passed with FirstValueOnDuplicateKey handling instead
                        // of raising an error here.
                        result.Add(ID, sName, DictionaryKeyHandling.FirstValueOnDuplicateKey);
                    }
                }
            }

            #endregion // Case when we need to create an in-memory name table

            return result;
        }
    }
}
