/*
 * Holds the SQLite connection that the table readers create commands on.
 */
using System.Data.SQLite;

namespace DefectDB
{
    public class DefectDBSQLDataContext
    {
        public SQLiteConnection dbConnection;
    }
}
