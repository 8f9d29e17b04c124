using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Misc.Exceptions;
using Path = System.IO.Path;

namespace DefectDB
{
    public enum DataViewer { DB, DDF }

    
    public class DatabaseCreator
    {
        private readonly DefectDBSchema.SchemaDecl m_schemaDecl;
        /// <summary>
        /// Number of rows the failed-inspection table is pre-filled with; the same count is passed
        /// to the schema declaration.
        /// </summary>
        private readonly int m_maxRowCount = 500000;

        public DatabaseCreator(int laneID, string sLaneName)
        {
            m_schemaDecl = DefectDBSchema.SchemaDecl.ForCreation(laneID, sLaneName, m_maxRowCount);
        }

        void FillFailedInspectionTable(SQLiteCommand statement, DefectDBSchema.TableDecl table, Action<int> reportStep)
        {
            List<DefectDBSchema.ColumnDecl> columns = table.Columns;

            // The insert text is built once from column defaults and reused for every row.
            // Defaults 0, null and 5 give "INSERT INTO T VALUES (0,null,5);". Values are inserted
            // via ToString without quoting, so each default must already read as a SQL literal.
            string sqlValues = "";
            string s1 = "INSERT INTO " + table.TableName + " VALUES (";
            for (int i = 0; i < columns.Count; i++)
            {
                object defValue = columns[i]._Default;
                string sValue = defValue == null ? "null" : defValue.ToString();
                sqlValues += sValue;
                if (i < columns.Count-1)
                {
                    sqlValues += ",";
                }
            }
            string s = s1 + sqlValues + ");";

            for (int iEntry = 0; iEntry < m_maxRowCount; iEntry++)
            {
                // Progress is reported at rows 0, 10000, …, 490000, which is 50 calls for 500000
                // rows, with none after the last row.
                if (iEntry % 10000 == 0
                    && reportStep != null)
                {
                    reportStep(iEntry);
                }
                statement.CommandText = s;
                statement.ExecuteNonQuery();
            }
        }



        /// <summary>
        /// Inserts one row of column defaults, using the same literal rules as the
        /// failed-inspection fill.
        /// </summary>
        public static void FillTable(SQLiteCommand statement, DefectDBSchema.TableDecl table)
        {
            List<DefectDBSchema.ColumnDecl> columns = table.Columns;
            string s = "INSERT INTO " + table.TableName + " VALUES (";
            for (int i = 0; i < columns.Count; i++)
            {
                object defValue = columns[i]._Default;
                string sValue = defValue == null ? "null" : defValue.ToString();
                s += sValue;
                if (i < columns.Count - 1)
                {
                    s += ",";
                }
            }
            s += ");";

            statement.CommandText = s;
            statement.ExecuteNonQuery();
        }


        /// <summary>
        /// Returns false on a non-fatal failure after wrapping the error with the command text for
        /// the handler. A fatal error rethrows the original exception.
        /// </summary>
        private static bool TryExecute(SQLiteCommand statement)
        {
            try
            {
                statement.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                var x = new Exception("SQLite command failed: '" + statement.CommandText + "'", e);
                DefaultExceptionHandler.Handle(x);

                if (DefaultExceptionHandler.IsFatalException(e))
                {
                    throw;
                }

                return false;
            }
        }

        public bool TryCreateDatabase(string dbFileNameFullPath, Action<int> reportStep)
        {
            bool ok = true;
            try
            {
                // Removing the old file means the database is always built from scratch rather
                // than appended to.
                if (File.Exists(dbFileNameFullPath))
                {
                    File.Delete(dbFileNameFullPath);
                }
                string sFolder = Path.GetDirectoryName(dbFileNameFullPath);
                if (!Directory.Exists(sFolder))
                {
                    Directory.CreateDirectory(sFolder);
                }

                var con = new SQLiteConnection();
                con.ConnectionString = "Data Source=" + dbFileNameFullPath;
                con.Open();
                SQLiteCommand statement = con.CreateCommand();

                statement.CommandText = "PRAGMA cache_size=90000;";
                // Once a step fails, the guard skips every later step and the flag stays false.
                if (ok) ok &= TryExecute(statement);

                statement.CommandText = "PRAGMA synchronous=0;";
                if (ok) ok &= TryExecute(statement);

                statement.CommandText = "PRAGMA temp_store=2;";   // store temporary table in memory
                if (ok) ok &= TryExecute(statement);

                statement.CommandText = "PRAGMA journal_mode=OFF;";
                if (ok) ok &= TryExecute(statement);

                statement.CommandText = "PRAGMA encoding=\"UTF-16\";";
                if (ok) ok &= TryExecute(statement);

                con.DefaultTimeout = 60;
                
                // Wrapping all creates and inserts in one transaction makes the hundreds of
                // thousands of inserts commit together instead of each committing alone.
                statement.CommandText = "BEGIN TRANSACTION;";
                if (ok) ok &= TryExecute(statement);

                if (ok)
                {
                    DefectDBSchema.SchemaDecl schemaDecl = m_schemaDecl;

                    ExecuteCreateTable(statement, schemaDecl.FailedInspectionTableDecl);


                    ExecuteCreateTable(statement, schemaDecl.RecordPointerTableDecl);
                    ExecuteCreateTable(statement, schemaDecl.DBInfoTableDecl);
                    // The name table is created here but receives no rows.
                    ExecuteCreateTable(statement, schemaDecl.NameTableDecl);
                }
                
                if (ok)
                {
                    DefectDBSchema.SchemaDecl schemaDecl = m_schemaDecl;

                    FillFailedInspectionTable(statement, schemaDecl.FailedInspectionTableDecl, reportStep);
                    FillTable(statement, schemaDecl.DBInfoTableDecl);
                    FillTable(statement, schemaDecl.RecordPointerTableDecl);
                }


                statement.CommandText = "END TRANSACTION;";
                if (ok) ok &= TryExecute(statement);

                con.Close();
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                {
                    throw;
                }

                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Produces text such as "CREATE TABLE T(a &lt;type&gt; PRIMARY KEY,b &lt;type&gt;);", with
        /// each type text coming from the schema's mapping.
        /// </summary>
        public static void ExecuteCreateTable(SQLiteCommand statement, DefectDBSchema.TableDecl table)
        {
            List<DefectDBSchema.ColumnDecl> columns = table.Columns;
            string s = "CREATE TABLE " + table.TableName;

            s += "(";
            for (int i = 0; i < columns.Count; i++)
            {
              DefectDBSchema.ColumnDecl column = columns[i];
              s += column._Name + " " + ToSqlText(column._Type);
              if (column._IsPrimaryKey)
                s += " PRIMARY KEY";

              if (i < columns.Count - 1)
                s += ",";
            }
            s += ");";

            
            statement.CommandText = s;
            // The TryExecute result is not returned, so a failed create shows only through the
            // exception handler.
            TryExecute(statement);
        }

        static string ToSqlText(DefectDBSchema.ColumType columnType)
        {
            return DefectDBSchema.ToSqlText(columnType);
        }
    }
}
