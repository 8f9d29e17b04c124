/*
 * Builds the report data set from ReportSchema's creation declarations, adding one typed DataTable
 * per declared table. The two properties look their tables up by ReportSchema.TableNames, so those
 * names must match the names the declarations give.
 */
using System;
using System.Data;
using DefectDB;

namespace DefectDBReports
{
    /// <summary>
    /// The data set of the quick reports: the tables of ReportSchema (TimeElements for the charts,
    /// TimeElementsDetails for the table, one row per time element and part program).
    /// </summary>
    public class DataSetReports : DataSet
    {
        public DataSetReports()
        {
            DataSetName = "DataSetReports";
            ReportSchema.SchemaDecl schema = ReportSchema.SchemaDecl.ForCreation();
            Tables.Add(CreateTable(schema.TimeElementsTableDecl));
            Tables.Add(CreateTable(schema.TimeElementsDetailsTableDecl));
        }

        public DataTable TimeElements
        {
            // The name indexer returns null when no table has that name.
            get { return Tables[ReportSchema.TableNames.TimeElements]; }
        }

        public DataTable TimeElementsDetails
        {
            get { return Tables[ReportSchema.TableNames.TimeElementsDetails]; }
        }

        private static DataTable CreateTable(DefectDBSchema.TableDecl decl)
        {
            DataTable table = new DataTable(decl.TableName);
            foreach (DefectDBSchema.ColumnDecl col in decl.Columns)
            {
                Type type;
                // Both eFloat and eDouble become double. Any other column type, including one
                // added later, is stored as string.
                switch (col._Type)
                {
                    case DefectDBSchema.ColumType.eInt: type = typeof(int); break;
                    case DefectDBSchema.ColumType.eInt64: type = typeof(long); break;
                    case DefectDBSchema.ColumType.eFloat:
                    case DefectDBSchema.ColumType.eDouble: type = typeof(double); break;
                    default: type = typeof(string); break;
                }
                // Columns are added in declaration order, so a row's item order follows the
                // schema.
                table.Columns.Add(col._Name, type);
            }
            return table;
        }
    }
}
