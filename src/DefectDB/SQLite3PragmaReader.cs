using System;
using System.Data.SQLite;
using Misc.Intellispec;

// Reading pragma values, see
//  http://stackoverflow.com/questions/3999724/how-can-i-read-the-sqlite-cache-size
//
// "PRAGMA" is an SQLite command that allows the user to see detailed
// information about the database.

namespace DefectDB
{
    public class SQLite3PragmaReader : IDisposable
    {
        private SQLiteCommand m_statement;

        /// <summary>
        /// The connection must stay open while ReadPragmas runs. Disposing this object disposes the
        /// command but not the connection.
        /// </summary>
        public SQLite3PragmaReader(SQLiteConnection connection)
        {
            m_statement = connection.CreateCommand();
        }

        private void DumpScalarPragma(string sPragma)
        {
            string sSqlCommand = String.Concat("PRAGMA ", sPragma);
            m_statement.CommandText = sSqlCommand;
            var res = m_statement.ExecuteScalar();
            DebugOut.TraceLine("DDB", "{0} : {1}", sSqlCommand, res);
        }

        public void ReadPragmas()
        {
            this.DumpScalarPragma("cache_size");
            this.DumpScalarPragma("freelist_count");
            this.DumpScalarPragma("locking_mode");
            this.DumpScalarPragma("page_count");
            this.DumpScalarPragma("page_size");
            this.DumpScalarPragma("cache_size");
            this.DumpScalarPragma("temp_store");
            this.DumpScalarPragma("synchronous");
            this.DumpScalarPragma("journal_mode");
        }


        private bool disposed = false;

        /// <summary>
        /// Implements IDisposable. Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    if (m_statement != null)
                        m_statement.Dispose();
                }

                // Note disposing has been done.
                disposed = true;
            }
        }

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method
        // does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide destructors in types derived from this class.
        ~SQLite3PragmaReader()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }
    }
}
