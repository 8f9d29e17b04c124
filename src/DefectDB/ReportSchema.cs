/*
 * Builds in-memory declarations for two report tables, TimeElements and TimeElementsDetails, as
 * DefectDBSchema.TableDecl objects. Table and column names come from the string constants below.
 * Constructing a SchemaDecl runs both builder methods and keeps their results in read-only
 * properties. The details table repeats the four columns of the first table, in the same order,
 * and adds PartProgramName at the end.
 */
using System;

namespace DefectDB
{
    public static class ReportSchema
    {
        /// <summary>
        /// Holds one TableDecl per report table. Both are built in the constructor and the fields
        /// are readonly, so they cannot be replaced after construction.
        /// </summary>
        public class SchemaDecl
        {
            public DefectDBSchema.TableDecl TimeElementsTableDecl
            {
                get { return m_timeElementsTableDecl; }
            }

            public DefectDBSchema.TableDecl TimeElementsDetailsTableDecl
            {
                get { return m_timeElementsDetailsTableDecl; }
            }

            /// <summary>
            /// Protected, so callers outside the class go through ForCreation, ForReading or a
            /// subclass. Each construction builds new TableDecl objects, so two instances share
            /// none.
            /// </summary>
            protected SchemaDecl()
            {
                m_timeElementsTableDecl = CreateTimeElementsTableDecl();
                m_timeElementsDetailsTableDecl = CreateTimeElementsDetailsTableDecl();
            }

            public static SchemaDecl ForCreation()
            {
                return new SchemaDecl();
            }

            /// <summary>
            /// Builds exactly the same declarations as ForCreation; the two factories differ only
            /// in their names.
            /// </summary>
            public static SchemaDecl ForReading()
            {
                return new SchemaDecl();
            }

            private readonly DefectDBSchema.TableDecl m_timeElementsTableDecl;
            private readonly DefectDBSchema.TableDecl m_timeElementsDetailsTableDecl;
        }

        public static class TableNames
        {
            public const string TimeElements = "TimeElements";
            public const string TimeElementsDetails = "TimeElementsDetails";
        }

        /// <summary>
        /// Both tables use these names, but PartProgramName is added only to the details table.
        /// </summary>
        public static class TimeElementsColumns
        {
            public const string FullTime = "FullTime";
            public const string ChartTime = "ChartTime";
            public const string PartCount = "PartCount";
            public const string RejectCount = "RejectCount";
            public const string PartProgramName = "PartProgramName";
        }

        private static DefectDBSchema.TableDecl CreateTimeElementsTableDecl()
        {
            DefectDBSchema.TableDecl tableDecl = new DefectDBSchema.TableDecl(TableNames.TimeElements);

            tableDecl.AddColumn(TimeElementsColumns.FullTime,
                                    DefectDBSchema.ColumType.Real, 0);

            // The third argument is a string that keeps its single quotes, unlike the numeric 0
            // passed for the other columns.
            tableDecl.AddColumn(TimeElementsColumns.ChartTime,
                                DefectDBSchema.ColumType.Text,
                                "'TIME'");

            tableDecl.AddColumn(TimeElementsColumns.PartCount,
                                    DefectDBSchema.ColumType.Int, 0);

            tableDecl.AddColumn(TimeElementsColumns.RejectCount,
                                DefectDBSchema.ColumType.Int, 0);

            return tableDecl;
        }

        private static DefectDBSchema.TableDecl CreateTimeElementsDetailsTableDecl()
        {
            DefectDBSchema.TableDecl tableDecl = new DefectDBSchema.TableDecl(TableNames.TimeElementsDetails);

            tableDecl.AddColumn(TimeElementsColumns.FullTime,
                                DefectDBSchema.ColumType.Real, 0);

            tableDecl.AddColumn(TimeElementsColumns.ChartTime,
                                    DefectDBSchema.ColumType.Text,
                                    "'TIME'");

            tableDecl.AddColumn(TimeElementsColumns.PartCount,
                                    DefectDBSchema.ColumType.Int, 0);

            tableDecl.AddColumn(TimeElementsColumns.RejectCount,
                                    DefectDBSchema.ColumType.Int, 0);

            // Passes DBNull.Value as the third argument, the only column in either table that does
            // so.
            tableDecl.AddColumn(TimeElementsColumns.PartProgramName,
                                    DefectDBSchema.ColumType.Text,
                                    DBNull.Value);

            return tableDecl;
        }
    }
}
