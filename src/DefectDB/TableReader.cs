/*
 * Abstract base for table readers that stores a DefectDB SQL data context and a schema declaration
 * at construction and exposes both read-only to derived classes.
 */
using Misc;
using Misc.Diagnostics;

using System.Data.SQLite;

namespace DefectDB
{
    public abstract class TableReader
    {
        public TableReader(DefectDBSQLDataContext sqlDataContext,
                               DefectDBSchema.SchemaDecl schema)
        {
            // sqlDataContext is passed to ArgumentCheck.FailOnNullR as argument index 0; schema is
            // stored without any check.
            ArgumentCheck.FailOnNullR(0, sqlDataContext);

            m_sqlDataContext = sqlDataContext;
            m_schema = schema;
        }

        /// <summary>
        /// Gets SQL data builder.
        /// </summary>
        protected DefectDBSQLDataContext SqlDataContext
        {
            get
            {
                return m_sqlDataContext;
            }
        }

        /// <summary>
        /// Gets schema.
        /// </summary>
        protected DefectDBSchema.SchemaDecl Schema
        {
            get
            {
                return m_schema;
            }
        }

        /// <summary>
        /// SQL data builder.
        /// </summary>
        private readonly DefectDBSQLDataContext m_sqlDataContext;

        /// <summary>
        /// Schema.
        /// </summary>
        private readonly DefectDBSchema.SchemaDecl m_schema;
    }
}
