/*
 * Describes in code the SQLite layout of a defect database: four table declarations, each an
 * ordered list of columns with a type and a default, built together by SchemaDecl. It also holds
 * the string constants for table and column names and the numeric record kinds meant for the
 * RecordType column. ToSqlText turns a column type into its SQL type word. Every name passed to
 * the table builders comes from the name classes near the end, so renaming a constant there
 * renames the declared column too. SQLFilter stands apart and joins plain SQL condition strings
 * into a WHERE clause.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Misc.Exceptions;
using Misc.DateAndTime;
using Misc;

namespace DefectDB
{
    #region Schema creation support

    public static class DefectDBSchema
    {


        #region Schema "tables"

        
        /// <summary>
        /// The aliases share values with the e-prefixed members, so Int, Real and Text are eInt,
        /// eDouble and eText; ToSqlText therefore turns Real into the text float, not real.
        /// </summary>
        public enum ColumType { eInt, eInt64, eFloat, eDouble, eText, Int = eInt, Real = eDouble, Text = eText };
        /// <summary>
        /// Maps each column type to its SQL type word: eInt gives int, eInt64 integer, eFloat real,
        /// eDouble float and eText text. Any other value, such as an integer cast to ColumType
        /// outside the enum, throws IllegalDefaultCase.
        /// </summary>
        public static string ToSqlText(ColumType type)
        {
            switch (type)
            {
                case ColumType.eInt: return "int";
                case ColumType.eInt64: return "integer";
                case ColumType.eFloat: return "real";
                case ColumType.eDouble: return "float";
                case ColumType.eText: return "text";
                default: throw (new IllegalDefaultCase(type));
            }
        }

        /// <summary>
        /// One column of a table declaration; every field is readonly and set once by the
        /// constructor, and _Default keeps the value as given, so its runtime type follows the
        /// caller, such as int, long, double or string.
        /// </summary>
        public class ColumnDecl
        {
            public readonly ColumType _Type;
            public readonly string _Name;
            public readonly Object _Default;
            public readonly bool _IsPrimaryKey;

            #region Misc

            /// <summary>
            /// Gives the SQL type in brackets followed by the name, for example [int] MPCount; the
            /// default and the key flag are not shown.
            /// </summary>
            public override string ToString()
            {
                return "[" + ToSqlText(_Type) + "] " + _Name;
            }

            #endregion

            /// <summary>
            /// Shorthand for a column that is not a primary key.
            /// </summary>
            public ColumnDecl(string name, ColumType type, Object dflt)
                : this(name, type, dflt, false)
            { }

            /// <summary>
            /// The four-argument AddColumn of TableDecl passes its key flag through to this
            /// constructor.
            /// </summary>
            public ColumnDecl(string name, ColumType type, Object dflt, bool isPrimaryKey)
            {
                _Name = name;
                _Type = type;
                _Default = dflt;
                _IsPrimaryKey = isPrimaryKey;
            }
        }

        /// <summary>
        /// A named table whose columns keep the order in which they were added, which is the column
        /// order of the declaration.
        /// </summary>
        public class TableDecl
        {
            public readonly string TableName;
            public readonly List<ColumnDecl> Columns = new List<ColumnDecl>();

            public TableDecl(string tableName)
            {
                TableName = tableName;
            }

             public void AddColumn(string name, ColumType type, Object dflt)
            {
                AddColumn(name, type, dflt, false);
            }

            /// <summary>
            /// Appends with no check for a repeated name.
            /// </summary>
            public void AddColumn(string name, ColumType type, Object dflt, bool isPrimary)
            {
                Columns.Add(new ColumnDecl(name, type, dflt, isPrimary));
            }

            /// <summary>
            /// Returns the first column whose name matches exactly and case-sensitively, or null
            /// when none does; with repeated names the earliest added wins.
            /// </summary>
            public ColumnDecl GetColumn(string name)
            {
                return Columns.Find(decl => decl._Name == name);
            }
        }

        /// <summary>
        /// Holds the four table declarations of one database; all four are built in the constructor
        /// and have no setters, so they cannot be replaced afterwards.
        /// </summary>
        public class SchemaDecl
        {
            #region Attributes

            private readonly TableDecl m_failedInspectionTableDecl;
            private readonly TableDecl m_recordPointerTableDecl;
            private readonly TableDecl m_dbInfoTableDecl;
            private readonly TableDecl m_nameTableDecl;


            public TableDecl FailedInspectionTableDecl { get { return m_failedInspectionTableDecl; } }
            public TableDecl RecordPointerTableDecl { get { return m_recordPointerTableDecl; } }
            public TableDecl DBInfoTableDecl { get { return m_dbInfoTableDecl; } }
            public TableDecl NameTableDecl { get { return m_nameTableDecl; } }


            /// <summary>
            /// Every column here is numeric: ints defaulting to 0, except IndicatorValue and
            /// InspectionSpecific1 as doubles defaulting to 0.0 and FilePos and Diagnostics2 as
            /// 64-bit ints. The four caption columns are ints, not text.
            /// </summary>
            private static TableDecl CreateFailedInspectionTableDecl()
            {
                TableDecl table = new TableDecl(DefectDBSchema.TableNames.FailedInspection);

                table.AddColumn(FailedInspectionColumns.RecordType, ColumType.eInt, 0); //RecordType
                table.AddColumn(FailedInspectionColumns.PartProgramID, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.PartProgramNameID, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.SensorID, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.SensorNameID, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.InspectionID, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.InspectionNameID, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.InspectionType, ColumType.eInt, 0); 

                table.AddColumn(FailedInspectionColumns.PartTimeStamp, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.TotalParts, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.MPCount, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.MP1, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.MP2, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.MP3, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.MP4, ColumType.eInt, 0);

                table.AddColumn(FailedInspectionColumns.MP1Caption, ColumType.eInt, 0); 
                table.AddColumn(FailedInspectionColumns.MP2Caption, ColumType.eInt, 0); 
                table.AddColumn(FailedInspectionColumns.MP3Caption, ColumType.eInt, 0); 
                table.AddColumn(FailedInspectionColumns.MP4Caption, ColumType.eInt, 0);

                table.AddColumn(FailedInspectionColumns.IndicatorValue, ColumType.eDouble, 0.0); 
                table.AddColumn(FailedInspectionColumns.IndicatorCode, ColumType.eInt, 0); 
                table.AddColumn(FailedInspectionColumns.FailedIndicatorsCount, ColumType.eInt, 0); 
                table.AddColumn(FailedInspectionColumns.InspectionResultCode, ColumType.eInt, 0); 
                table.AddColumn(FailedInspectionColumns.FilePos, ColumType.eInt64, 0);
                table.AddColumn(FailedInspectionColumns.InspectionSpecific1, ColumType.eDouble, 0.0);
                table.AddColumn(FailedInspectionColumns.InspectionSpecific2, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.Flags, ColumType.eInt, 0); 
                table.AddColumn(FailedInspectionColumns.Diagnostics1, ColumType.eInt, 0);
                table.AddColumn(FailedInspectionColumns.Diagnostics2, ColumType.eInt64, 0);

                return (table);
            }

            /// <summary>
            /// Three int columns whose defaults start NextRow at 1 and RowCount at 0, with the
            /// MaxRows default taken from the caller.
            /// </summary>
            private static TableDecl CreateRecordPointerTableDecl(int maxRowCount)
            {
                TableDecl table = new TableDecl(TableNames.RecordPointer);

                table.AddColumn(RecordPointerColumns.NextRow, ColumType.eInt, 1);
                table.AddColumn(RecordPointerColumns.RowCount, ColumType.eInt, 0);
                table.AddColumn(RecordPointerColumns.MaxRows, ColumType.eInt, maxRowCount);

                return (table);
            }

            /// <summary>
            /// TimeBase defaults to the current local time read when this declaration is built and
            /// converted by UnixTime.FromDateTime, so two SchemaDecl objects built at different
            /// moments carry different TimeBase defaults.
            /// </summary>
            private static TableDecl CreateDBInfoTableDecl(int laneID, string sLaneName)
            {
                TableDecl table = new TableDecl(TableNames.DBInfo);

                // The default string already contains SQL single quotes, unlike the numeric
                // defaults in the other tables.
                table.AddColumn(DBInfoColumns.DBTarget, ColumType.eText, "'Intellispec Series V'"); //Make it obvious to someone looking at the table.  Also, can be used to change format without changing class
                table.AddColumn(DBInfoColumns.LaneID, ColumType.eInt, laneID);
                table.AddColumn(DBInfoColumns.LaneNameID, ColumType.eInt, 0);
                table.AddColumn(DBInfoColumns.TimeBase, ColumType.eInt64, UnixTime.FromDateTime(DateTime.Now)); //Date when table decl was created
                table.AddColumn(DBInfoColumns.SchemaVersion, ColumType.eInt, 1); //v1: Original

                return (table);
            }

            /// <summary>
            /// NameID is the only column across the four tables that is declared as a primary key.
            /// </summary>
            private static TableDecl CreateNameTableDecl()
            {
                TableDecl table = new TableDecl(DefectDBSchema.TableNames.NameTable);

                table.AddColumn(NameTableColumns.NameID, ColumType.eInt, 0, true);
                table.AddColumn(NameTableColumns.Name, ColumType.eText, "");

                return (table);
            }

            #endregion

            #region Public static

            /// <summary>
            /// See documentation in protected constructor.
            /// </summary>
            protected SchemaDecl()
                : this(0,"",0)
            { }

            /// <summary>
            /// Not to be used directly; use the factory methods ForCreation and ForReading instead.
            /// </summary>
            /// <param name="laneID">For creating new tables</param>
            /// <param name="sLaneName">For creating new tables</param>
            /// <param name="maxRowCount">0 means have no max.</param>
            protected SchemaDecl(int laneID, string sLaneName, int maxRowCount)
            {
                // The four builders read no shared state, so the order of these calls does not
                // change the result.
                m_failedInspectionTableDecl = CreateFailedInspectionTableDecl();
                m_recordPointerTableDecl = CreateRecordPointerTableDecl(maxRowCount); 
                m_dbInfoTableDecl = CreateDBInfoTableDecl(laneID, sLaneName); 
                m_nameTableDecl = CreateNameTableDecl();
            }

            /// <summary>
            /// Factory method
            /// </summary>
            /// <param name="laneID"></param>
            /// <param name="sLaneName"></param>
            /// <param name="maxRowCount"></param>
            /// <returns></returns>
            public static SchemaDecl ForCreation(int laneID, string sLaneName, int maxRowCount)
            {
                // laneID becomes the LaneID default and maxRowCount the MaxRows default.
                SchemaDecl decl = new SchemaDecl(laneID, sLaneName, maxRowCount);
                return (decl);
            }

            /// <summary>
            /// Factory method
            /// </summary>
            /// <returns></returns>
            public static SchemaDecl ForReading()
            {
                // Builds with lane 0 and a max row count of 0, so the declarations equal those
                // from ForCreation except in those two defaults and the TimeBase moment.
                SchemaDecl decl = new SchemaDecl();
                return (decl);
            }

            #endregion
        }

        #endregion

        #region Sensor records

        /// <summary>
        /// Must match Defect.RecordType
        /// </summary>
        public enum RecordType
        {
            /// <summary>
            /// Values run from 0 to 8 with no gaps; StandardFlaw adds no new value, so a switch
            /// over this enum cannot list StandardFlaw and Inspection as separate cases.
            /// </summary>
            _undefined = 0,
            Inspection = 1,
            SpillInfo = 2,
            unused_partCountReset = 3,
            OfflineComplete = 4,
            StartupComplete = 5,
            TotalParts = 6,
            // The failed-inspection kinds that FailedInspectionReader reads: a standard flaw is an
            // Inspection record; the two others are rows of their own kind.
            StandardFlaw = Inspection,
            FlyingStart = 7,
            FalseIndicator = 8
        }

        #endregion

        #region Standard schema element names

        /// <summary>
        /// Table names used when each TableDecl is built.
        /// </summary>
        public static class TableNames { public const string FailedInspection = "FailedInspection", DBInfo = "DBInfo", RecordPointer = "RecordPointer", NameTable = "NameTable"; }

        public static class DBInfoColumns { public const string DBTarget = "DBTarget", LaneID = "LaneID", LaneNameID = "LaneNameID", TimeBase = "TimeBase", SchemaVersion = "SchemaVersion"; }
        /// <summary>
        /// _rowid_ is SQLite's built-in row id alias and has no AddColumn in
        /// CreateFailedInspectionTableDecl; every other constant here names a declared column of
        /// that table.
        /// </summary>
        public static class FailedInspectionColumns { public const string _rowid_ = "_rowid_", RecordType = "RecordType", PartProgramID = "PartProgramID", PartProgramNameID = "PartProgramNameID", SensorID = "SensorID", SensorNameID = "SensorNameID", InspectionID = "InspectionID", InspectionNameID = "InspectionNameID", InspectionType = "InspectionType", PartTimeStamp = "PartTimeStamp", TotalParts = "TotalParts", MPCount = "MPCount", MP1 = "MP1", MP2 = "MP2", MP3 = "MP3", MP4 = "MP4", MP1Caption = "MP1Caption", MP2Caption = "MP2Caption", MP3Caption = "MP3Caption", MP4Caption = "MP4Caption", IndicatorValue = "IndicatorValue", IndicatorCode = "IndicatorCode", FailedIndicatorsCount = "FailedIndicatorsCount", InspectionResultCode = "InspectionResultCode", FilePos = "FilePos", InspectionSpecific1 = "InspectionSpecific1", InspectionSpecific2 = "InspectionSpecific2", Flags = "Flags", Diagnostics1 = "Diagnostics1", Diagnostics2 = "Diagnostics2"; }
        public static class RecordPointerColumns { public const string NextRow = "NextRow", RowCount = "RowCount", MaxRows = "MaxRows"; }
        public static class NameTableColumns { public const string NameID = "NameID", Name = "Name"; }

        #endregion
    }

    /// <summary>
    /// Holds its own copy of a list of SQL condition strings and renders them as a WHERE clause.
    /// </summary>
    public class SQLFilter
    {
        /// <summary>
        /// An empty list gives an empty string, so the result can be appended to a query either
        /// way; otherwise the text starts with a space, e.g. the conditions LaneID=1 and SensorID=3
        /// give " WHERE LaneID=1 AND SensorID=3". Conditions are inserted exactly as written.
        /// </summary>
        public string CreateSQLText()
        {
            string text = "";
            
            if (m_conditions.Count > 0)
            {
                text += " WHERE ";
                for (int ndx = 0; ndx < m_conditions.Count; ndx++)
                {
                    text += m_conditions[ndx].ToString();
                    // AND goes only between conditions, never after the last one.
                    if (ndx < m_conditions.Count - 1)
                    {
                        text += " AND ";
                    }
                }
            }
            return (text);
        }

        /// <summary>
        /// The constructor replaces this initializer's list with its own copy.
        /// </summary>
        private readonly List<string> m_conditions = new List<string>();

        public SQLFilter(List<string> conditions)
        {
            // Copies the list, so later changes to the caller's list do not change the filter; a
            // null list makes the List constructor throw ArgumentNullException.
            m_conditions = new List<string>(conditions);
        }
    }
}
#endregion
