/*
 * Turns a SearchFilter into SQL conditions, runs one SELECT over the FailedInspection table inside
 * a transaction, and fills a reused SearchResults object with DefectDBRecord rows. DoSearch calls
 * ConstructSearchConditions and builds its column list through AddColumn, so each column's
 * position is known. It then swaps null values for per-column defaults, resolves name IDs through
 * the name table, sorts the records by timestamp and asks SearchResults.CompleteSearch to gather
 * the distinct inspection, part program, sensor and type names. A progress manager, if given,
 * receives updates and can stop the read early; the filter is remembered only when the search was
 * not stopped. Timestamps are stored relative to the accumulated results' time base, so both the
 * filter and the read convert between absolute and relative values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Misc;
using Misc.DateAndTime;
using Misc.Exceptions;

using System.Data.SQLite;

namespace DefectDB
{
    /// <summary>
    /// Responsible for searching the defect database, producing a set of search results in a SearchResults object.
    /// The UI obtains various search results data from a SearchResults object. Other objects help move the search
    /// results to the UI.
    /// </summary>
    public class DefectDBSearch
    {
        /// <summary>
        /// When true, SortResults checks after sorting that timestamps never decrease and throws
        /// PostConditionFailed if they do; as a false constant the check never runs.
        /// </summary>
        private static readonly bool IsDebug = false;

        /// <summary>
        /// Ths records the SQL columns of interest, along with a default value in case a column value
        /// is null (SQLite abberration). Columns are requested in the order given in the query results.
        /// The resulting objects are placed in the corresponding index in the query result array.
        /// </summary>
        private sealed class ColumnEntry
        {
            /// <summary>
            /// Column name as written into the SELECT list; _DefaultValue replaces a DBNull read
            /// for that column and must be boxed as the exact type the later cast expects, such as
            /// 0L for FilePos or 0.0 for IndicatorValue.
            /// </summary>
            public readonly string _Key;
            public readonly object _DefaultValue;

            public ColumnEntry(string key, object defaultValue)
            {
                _Key = key;
                _DefaultValue = defaultValue;
            }
        }

        /// <summary>
        /// Adds a column to the ClumnEntries. Ths records the SQL columns of interest, along with a default 
        /// value in case a column value is null (SQLite abberration). Columns are requested in the order given 
        /// in the query results. The resulting objects are placed in the corresponding index in the query result array.
        /// </summary>
        private static int AddColumn(List<ColumnEntry> columns, string key, object defaultValue)
        {
            // The returned index equals the column's position in the SELECT list, which is also
            // its slot in the array filled by SQLiteDataReader.GetValues, so callers keep it to
            // read the value back; the first call returns 0, the second 1, and so on.
            columns.Add(new ColumnEntry(key, defaultValue));
            return columns.Count - 1;
        }

        /// <summary>
        /// Builds the SQL conditions that correspond to the given search filter.
        /// </summary>
        public static List<string> ConstructSearchConditions(AccumulatedReadResults accResults,
                                                             SearchFilter filter)
        {
            List<string> conditions = new List<string>();
            // A StartDateFilter of DateTime.MinValue means no date restriction; any later start
            // date turns on the range condition, with EndDateFilter as the other bound.
            if (filter.StartDateFilter > DateTime.MinValue)
            {
                DateTime startDateTenative = filter.StartDateFilter;
                DateTime endDateTenative = filter.EndDateFilter;

                {
                    // Swap so start is always less than end.
                    DateTime temp;
                    // Swapping lets a filter entered backwards, for example start 5 June and end 1
                    // June, still give the inclusive range 1 June to 5 June instead of a range
                    // that matches nothing.
                    if (endDateTenative < startDateTenative)
                    {
                        temp = endDateTenative;
                        endDateTenative = startDateTenative;
                        startDateTenative = temp;
                    }
                }

                long startDate = UnixTime.FromDateTime(startDateTenative);
                long endDate = UnixTime.FromDateTime(endDateTenative);

                // PartTimeStamp is stored relative to _TimeBase, so the absolute Unix times are
                // shifted down before comparison. Example: time base 1000, start 1500 and end 1800
                // give "PartTimeStamp >= 500 AND PartTimeStamp <= 800"; DoSearch adds the time
                // base back when reading rows.
                string cond = "PartTimeStamp >= " + (startDate - accResults._TimeBase)
                    + " AND PartTimeStamp <= " + (endDate - accResults._TimeBase);

                conditions.Add(cond);
            }

            // Each name or type filter adds an equality test only when it is not the all-values
            // filter; the numeric IDs are concatenated straight into the SQL text.
            if (!filter.InspectionFilter.IsAllFilter())
            {
                string cond = " InspectionNameID = " + filter.InspectionFilter.NameID;
                conditions.Add(cond);
            }

            if (!filter.InspectionTypeFilter.IsAllFilter())
            {
                string cond = " InspectionType = " + filter.InspectionTypeFilter.IntValue;
                conditions.Add(cond);
            }

            if (!filter.PartProgramFilter.IsAllFilter())
            {
                string cond = " PartProgramNameID = " + filter.PartProgramFilter.NameID;
                conditions.Add(cond);
            }

            if (!filter.SensorFilter.IsAllFilter())
            {
                string cond = " SensorNameID = " + filter.SensorFilter.NameID;
                conditions.Add(cond);
            }

            // MPFilter element i constrains column MP(i+1), so the array is indexed in step with
            // col_names and can use at most four entries.
            if (filter.MPFilter != null)
            {
                string[] col_names = new string[]
                {
                    "MP1",
                    "MP2",
                    "MP3",
                    "MP4"
                };

                List<string> mpFilterConds = new List<string>();

                for (int mpIndex = 0; mpIndex < filter.MPFilter.Length; mpIndex++)
                {
                    MachinePartFilter mpf = filter.MPFilter[mpIndex];

                    // A machine part whose filter reports no filtering adds nothing, leaving that
                    // column unconstrained.
                    if (mpf.IsFiltering())
                    {
                        List<string> colConds = new List<string>();
                        for (int i = 0; i < mpf.IndividualNameIDs.Count; i++)
                        {
                            string expr = " " + col_names[mpIndex] + " = " + mpf.IndividualNameIDs[i];
                            colConds.Add(expr);
                        }

                        // NameIDRanges holds flat pairs of inclusive bounds, low then high; Count
                        // / 2 pairs are read, so a trailing unpaired value is not used. Example:
                        // individual IDs {3} and ranges {10, 20} on the second part give "( MP2 =
                        // 3 OR (MP2 >= 10 AND MP2 <= 20))".
                        for (int i = 0; i < mpf.NameIDRanges.Count / 2; i++)
                        {
                            string expr = "(" + col_names[mpIndex] + " >= " + (mpf.NameIDRanges[2 * i])
                                        + " AND " + col_names[mpIndex] + " <= " + (mpf.NameIDRanges[2 * i + 1]) + ")";
                            colConds.Add(expr);
                        }

                        // A filtering entry with neither individual IDs nor ranges produces no
                        // clause rather than an empty "()".
                        if (colConds.Count > 0)
                            mpFilterConds.Add("(" + String.Join(" OR ", colConds) + ")");
                    }
                }

                string mpCond = "";
                // The alternatives for one machine part are joined with OR, and the machine parts
                // are joined with AND.
                for (int i = 0; i < mpFilterConds.Count; i++)
                {
                    mpCond += mpFilterConds[i];
                    if (i < mpFilterConds.Count - 1)
                        mpCond += " AND ";
                }

                // Added only when at least one machine part produced a clause, and wrapped in
                // parentheses so the inner ORs bind before the AND that joins all conditions in
                // DoSearch.
                if (!String.IsNullOrEmpty(mpCond))
                {
                    mpCond = " (" + mpCond + ") ";
                    conditions.Add(mpCond);
                }
            }

            return conditions;
        }

        /// <summary>
        /// The filter used to produce most recent search. If search results have not yet been produced, this is null.
        /// </summary>
        public SearchFilter _LastSearchFilter
        {
            get
            {
                return m_lastSearchFilter;
            }

            // The setter is private: DoSearch sets the filter after a search that was not stopped,
            // and Clear resets it to null.
            private
            set
            {
                m_lastSearchFilter = value;
            }
        }
        private SearchFilter m_lastSearchFilter;

        /// <summary>
        /// Clears current search results.
        /// </summary>
        public void Clear()
        {
            // Both the results and the remembered filter are reset, so a null _LastSearchFilter
            // again means no results are held.
            _SearchResults.Clear();
            _LastSearchFilter = null;
        }

        /// <summary>
        /// The DefectDBSearch sorts this data according to the searchFilter after it is requested.
        /// </summary>
        public readonly SearchResults _SearchResults = new SearchResults();

        /// <summary>
        /// Constructs this search object around the given defect database.
        /// </summary>
        public DefectDBSearch(AccumulatedReadResults accReadResults,
                              SQLiteConnection database)
        {
            // The same connection and accumulated read results serve every search; DoSearch reads
            // _TimeBase, _NameTable and _RecordPointer.RowCount from the latter each time it runs.
            _AccReadResults = accReadResults;
            _Database = database;
        }
        private readonly AccumulatedReadResults _AccReadResults;
        private readonly SQLiteConnection _Database;

        /// <summary>
        /// Runs a database query constructed from the search filter. The _SearchResults property holds the search results.
        /// </summary>
        public void DoSearch(SearchFilter filter,
                             SearchProgressManagerBase searchProgressManager)
        {
            AccumulatedReadResults acc = _AccReadResults;
            SQLiteConnection conn = _Database;
            SearchResults sr = _SearchResults;
            // The one SearchResults instance is reused, so earlier results are discarded before
            // the new query; a search that throws partway leaves it partly filled.
            sr.Clear();

            List<string> conds = ConstructSearchConditions(acc, filter);

            DefectDBNameTable nameTable = acc._NameTable;

            SQLiteCommand cmd = conn.CreateCommand();
            string query;

            // Specify the columns of interest, along with a default return value for when the db produces null.
            // These must be in the order specified by the query results.
            List<ColumnEntry> columns = new List<ColumnEntry>();
            // The order of these calls fixes both the SELECT column order and the indices used to
            // read each row, so a new column is added here and read back through its returned
            // index. Each default is boxed as the type its value is later cast to.
            int i__rowid_ = AddColumn(columns, "_rowid_", -1);
            int iRecordType = AddColumn(columns, "RecordType", 0);
            int iSensorNameID = AddColumn(columns, "SensorNameID", 0);
            int iSensorID = AddColumn(columns, "SensorID", 0);
            int iMPCount = AddColumn(columns, "MPCount", 0);
            int iMP1 = AddColumn(columns, "MP1", 0);
            int iMP2 = AddColumn(columns, "MP2", 0);
            int iMP3 = AddColumn(columns, "MP3", 0);
            int iMP4 = AddColumn(columns, "MP4", 0);
            int iPartProgramID = AddColumn(columns, "PartProgramID", -1);
            int iPartProgramNameID = AddColumn(columns, "PartProgramNameID", 0);
            int iInspectionID = AddColumn(columns, "InspectionID", -1);
            int iInspectionType = AddColumn(columns, "InspectionType", -1);
            int iInspectionNameID = AddColumn(columns, "InspectionNameID", 0);
            int iFilePos = AddColumn(columns, "FilePos", 0L);
            int iIndicatorCode = AddColumn(columns, "IndicatorCode", -1);
            int iIndicatorValue = AddColumn(columns, "IndicatorValue", 0.0);
            int iTotalParts = AddColumn(columns, "TotalParts", 0);
            int iPartTimeStamp = AddColumn(columns, "PartTimeStamp", 0);
            int iDiagnostics1 = AddColumn(columns, "Diagnostics1", 0);

            // The query result columns must be in the identical order with the same nubmers as is given in the columns list.
            string columns_runtime = "";
            {
                // Joins the keys with commas in list order, for example
                // "_rowid_,RecordType,SensorNameID,..." with no trailing comma.
                int totalColumns = columns.Count;
                for (int i = 0; i < totalColumns; i++)
                {
                    columns_runtime += columns[i]._Key;
                    if (i < totalColumns - 1)
                    {
                        columns_runtime += ",";
                    }
                }
            }

            string conditions = " FROM FailedInspection";

            {
                List<string> condsPlus = new List<string>(conds);
                // This extra condition limits the query to rows up to _RecordPointer.RowCount, so
                // condsPlus always holds at least one entry and the WHERE clause is always
                // emitted; all conditions are joined with AND.
                condsPlus.Add("_rowID_ <= " + acc._RecordPointer.RowCount);

                if (condsPlus.Count > 0)
                {
                    conditions += " WHERE ";
                    for (int i = 0; i < condsPlus.Count; i++)
                    {
                        conditions += condsPlus[i];
                        if (i < condsPlus.Count - 1)
                            conditions += " AND ";
                    }
                }
            }

            long totalRange = acc._RecordPointer.RowCount;
            // The capacity is raised to the row count plus 1000 so that appending records during
            // the read need not keep regrowing the list; it is a minimum and never shrinks
            // existing capacity.
            sr.ReserveCapacity((int)totalRange + 1000);

            // The SELECT runs between BEGIN TRANSACTION and END TRANSACTION sent on the same
            // command; END is sent on both the normal and the exception path.
            cmd.CommandText = "BEGIN TRANSACTION;";
            cmd.ExecuteNonQuery();
            try
            {
                query = "SELECT " + columns_runtime + conditions;
                cmd.CommandText = query;

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    object[] values = new object[columns.Count];
                    // Defaults are copied into an array parallel to values once, before the loop,
                    // so replacing a null costs only an index lookup per row.
                    object[] defaultResults = new object[columns.Count];
                    for (int i = 0; i < defaultResults.Length; i++)
                    {
                        defaultResults[i] = columns[i]._DefaultValue;
                    }

                    bool[] isReadNull = new bool[columns.Count];

                    // The state is set to Searching before the first row is read and to Stopping
                    // after the transaction ends.
                    if (searchProgressManager != null)
                        searchProgressManager._SearchState = SearchProgressManagerBase.SearchState.Searching;
                    int rowsRead = 0;

                    while (reader.Read())
                    {
                        // If there is a progress report method, ask how far along we are
                        if (rowsRead++ % 10000 == 0 && searchProgressManager != null)
                        {
                            searchProgressManager.UpdateProgress(rowsRead, (int)totalRange);


                            if (searchProgressManager.IsStopRequested())
                            {
                                break;
                            }
                        }

                        DefectDBRecord dbRecord = new DefectDBRecord();


                        // Load query results
                        reader.GetValues(values);

                        bool isAnyNull = false;
                        for (int i = 0; i < isReadNull.Length; i++)
                        {
                            bool isNull = values[i] is System.DBNull;
                            isReadNull[i] = isNull;
                            isAnyNull = isAnyNull || isNull;
                        }

                        // The second pass runs only when some column was null, swapping each
                        // DBNull for its column's default.
                        if (isAnyNull)
                        {
                            for (int i = 0; i < isReadNull.Length; i++)
                            {
                                if (isReadNull[i])
                                {
                                    values[i] = defaultResults[i];
                                }
                            }
                        }

                        // Each cast unboxes the stored object, which succeeds only if the boxed
                        // type is exactly the one named in the cast.
                        dbRecord.RowID = (long)values[i__rowid_];

                        dbRecord.RecordType = (int)values[iRecordType];
                        dbRecord.SensorDataFilePos = (long)values[iFilePos];


                        int sensorNameID = (int)values[iSensorNameID];

                        // Name IDs are resolved to display strings through the name table here,
                        // and the raw IDs are kept beside the names for later grouping and
                        // filtering.
                        dbRecord.SensorName = nameTable.GetName(sensorNameID);
                        dbRecord.SensorID = (int)values[iSensorID];
                        dbRecord.SensorNameID = sensorNameID;

                        dbRecord.MPCount = (int)values[iMPCount];

                        {
                            int id = (int)values[iMP1];
                            // Machine part values carry their kind in the sign: a negative value
                            // is a negated name ID, zero means none and shows "--", and a positive
                            // value is shown as its number. Example: -7 shows
                            // nameTable.GetName(7), 0 shows "--", 42 shows "42". The raw value is
                            // kept in MPIDs.
                            dbRecord.MachinePart1 = id < 0 ? nameTable.GetName(-id) : (id == 0 ? "--" : id.ToString());
                            dbRecord.MPIDs[0] = id;
                        }
                        {
                            int id = (int)values[iMP2];
                            dbRecord.MachinePart2 = id < 0 ? nameTable.GetName(-id) : (id == 0 ? "--" : id.ToString());
                            dbRecord.MPIDs[1] = id;
                        }
                        {
                            int id = (int)values[iMP3];
                            dbRecord.MachinePart3 = id < 0 ? nameTable.GetName(-id) : (id == 0 ? "--" : id.ToString());
                            dbRecord.MPIDs[2] = id;
                        }
                        {
                            int id = (int)values[iMP4];
                            dbRecord.MachinePart4 = id < 0 ? nameTable.GetName(-id) : (id == 0 ? "--" : id.ToString());
                            dbRecord.MPIDs[3] = id;
                        }

                        dbRecord.InspectionID = (int)values[iInspectionID];
                        dbRecord.InspectionTypeID = (int)values[iInspectionType];
                        // InspectionTypeInfo.GetInspectionTypeName maps the numeric type to a
                        // display name with the help of the accumulated results.
                        dbRecord.InspectionTypeName = InspectionTypeInfo.GetInspectionTypeName(acc, dbRecord.InspectionTypeID);

                        {
                            int id = (int)values[iPartProgramNameID];
                            dbRecord.PartProgramName = nameTable.GetName(id);
                            dbRecord.PartProgramID = (int)values[iPartProgramID];
                            dbRecord.PartProgramNameID = id;
                        }

                        {
                            int id = (int)values[iInspectionNameID];
                            dbRecord.InspectionName = nameTable.GetName(id);
                            dbRecord.InspectionNameID = id;
                        }

                        dbRecord.IndicatorValue = (double)values[iIndicatorValue];
                        dbRecord.IndicatorCode = (int)values[iIndicatorCode];

                        // Q: What is a representative time stamp for spill records?
                        // A: Just let it be the same as the autoclave record it belongs to.
                        {
                            int relTimestamp = (int)values[iPartTimeStamp];
                            // The stored timestamp is relative, so the time base is added back to
                            // give an absolute Unix time, which is converted to TimeStamp below.
                            dbRecord.TimestampValue = acc._TimeBase + relTimestamp;
                        }

                        dbRecord.TotalParts = (int)values[iTotalParts];

                        dbRecord.Diagnostics1 = (int)values[iDiagnostics1];

                        dbRecord.TimeStamp = UnixTime.ToDateTime(dbRecord.TimestampValue);

                        // RecordType 1 goes through AddRecord and 2 through AddSpillRecord, both
                        // of which append to _Records; rows of any other type are dropped.
                        if (dbRecord.RecordType == 1)
                        {
                            sr.AddRecord(dbRecord);
                        }
                        else if (dbRecord.RecordType == 2)
                        {
                            sr.AddSpillRecord(dbRecord);
                        }

                    } // Query results are all read.

                } // End using reader

                // Sorting happens before CompleteSearch, so the distinct-ID lists it builds follow
                // first appearance in time order.
                SortResults(sr._Records);

                sr.CompleteSearch(searchProgressManager, acc);

                // The stop request is checked again here; a stopped search keeps its partial
                // results but leaves _LastSearchFilter unchanged.
                bool isFinished = (searchProgressManager == null || !searchProgressManager.IsStopRequested());

                if (isFinished)
                {
                    _LastSearchFilter = new SearchFilter(filter);
                }
            }
            catch (Exception whatJustHappened)
            {
                // On failure END TRANSACTION is attempted and any error from it is ignored, so the
                // exception from the search is the one rethrown.
                try
                {
                    cmd.CommandText = "END TRANSACTION;";
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                throw whatJustHappened;
            }

            cmd.CommandText = "END TRANSACTION;";
            cmd.ExecuteNonQuery();

            if (searchProgressManager != null)
                searchProgressManager._SearchState = SearchProgressManagerBase.SearchState.Stopping;
        }

        /// <summary>
        /// Sort the query results by increasing timestamp, then by total parts.
        /// </summary>
        private static void SortResults(List<DefectDBRecord> queryResults)
        {
            // Timestamps are long, so the comparator returns the sign of their difference rather
            // than the difference itself, which could overflow an int. Ties fall back to
            // TotalParts ascending, then 0; List.Sort is not stable, so fully tied records may end
            // in any order.
            queryResults.Sort((lhs, rhs) =>
            {
                long timeDelta = lhs.TimestampValue - rhs.TimestampValue;
                if (timeDelta != 0)
                {
                    return timeDelta > 0 ? 1 : -1;
                }

                int mpdelta = lhs.TotalParts - rhs.TotalParts;
                if (mpdelta != 0)
                {
                    return mpdelta;
                }

                return 0;
            });

            if (IsDebug)
            {
                for (int i = 1; i < queryResults.Count; i++)
                {
                    if (queryResults[i].TimestampValue < queryResults[i - 1].TimestampValue)
                    {
                        throw new PostConditionFailed("Not sorted by time.");
                    }
                }
            }
        }

        /// <summary>
        /// The DefectDBSearch sorts this data according to the searchFilter after it is requested.
        /// </summary>
        public class SearchResults
        {
            /// <summary>
            /// The first n defect records that correspond to search results.
            /// </summary>
            public readonly List<DefectDBRecord> _Records = new List<DefectDBRecord>(0);

            /// <summary>
            /// Each list of distinct IDs has a names list filled in CompleteSearch at the same
            /// indices, so for example _SensorNamesFound[k] names _SensorNameIDsFound[k].
            /// </summary>
            public readonly List<int> _InspectionNameIDsFound = new List<int>();
            public readonly List<string> _InspectionNamesFound = new List<string>();
            /// <summary>
            /// Filled only when ShowInspectionID is on: each inspection name followed by the
            /// highest InspectionID seen for it, in brackets.
            /// </summary>
            public readonly List<string> _InspectionNamesFound_extendedByMaxID = new List<string>();
            public readonly List<int> _PartProgramNameIDsFound = new List<int>();
            public readonly List<string> _PartProgramNamesFound = new List<string>();
            public readonly List<int> _SensorNameIDsFound = new List<int>();
            public readonly List<string> _SensorNamesFound = new List<string>();
            public readonly List<int> _InspectionTypeIDsFound = new List<int>();
            public readonly List<string> _InspectionTypeNamesFound = new List<string>();
            /// <summary>
            /// Largest spill count seen, read from the InspectionID field of spill records.
            /// </summary>
            public int _MaxSpillCount = 0;
            /// <summary>
            /// Highest InspectionID per inspection name ID; an entry starts at 0 when its name is
            /// first seen and is raised only while ShowInspectionID is on.
            /// </summary>
            public readonly Dictionary<int, int> _InspectionMaxIDByNameID = new Dictionary<int, int>();

            public void Clear()
            {
                // Every list and the map are emptied and the spill maximum reset, so results from
                // one search never mix with the next.
                this._Records.Clear();

                this._InspectionNameIDsFound.Clear();
                this._InspectionNamesFound.Clear();
                this._InspectionNamesFound_extendedByMaxID.Clear();

                this._PartProgramNameIDsFound.Clear();
                this._PartProgramNamesFound.Clear();

                this._SensorNameIDsFound.Clear();
                this._SensorNamesFound.Clear();

                this._InspectionTypeIDsFound.Clear();
                this._InspectionTypeNamesFound.Clear();

                this._MaxSpillCount = 0;
                this._InspectionMaxIDByNameID.Clear();
            }

            public void AddRecord(DefectDBRecord record)
            {
                _Records.Add(record);
            }

            public void AddSpillRecord(DefectDBRecord record)
            {
                _Records.Add(record);
            }

            /// <summary>
            /// Capacity only grows; a smaller request leaves the list unchanged.
            /// </summary>
            public void ReserveCapacity(int minCapacity)
            {
                if (_Records.Capacity < minCapacity)
                {
                    _Records.Capacity = minCapacity;
                }
            }

            /// <summary>
            /// Each name is dereferences the name table to find out what the name is.
            /// </summary>
            public void CompleteSearch(SearchProgressManagerBase searchProgressManager,
                                       AccumulatedReadResults acc)
            {
                // Records are scanned once in sorted order; each distinct-ID list keeps first-seen
                // order, and List.Contains makes each check linear in the number of IDs found.
                // Stop requests are checked every 10000 records, and a stop leaves the lists built
                // from the records scanned so far.
                for (int rowIndex = 0; rowIndex < _Records.Count; rowIndex++)
                {
                    if (rowIndex % 10000 == 0 && searchProgressManager != null)
                    {
                        if (searchProgressManager.IsStopRequested())
                        {
                            break;
                        }
                    }

                    DefectDBRecord dbRecord = _Records[rowIndex];

                    // Spill records contribute only their spill count and their part program name
                    // ID; inspection names, sensors and inspection types come from non-spill
                    // records alone.
                    bool isSpill = (dbRecord.RecordType == 2);
                    bool fillInspectionAndProgramNames = !isSpill;
                    bool fillInspectionType = !isSpill;
                    bool isSensorAndMachinePartsApplicable = !isSpill;
                    bool isExpired = true;

                    if (isSpill)
                    {
                        int spillCount = dbRecord.InspectionID;
                        if (spillCount > _MaxSpillCount)
                        {
                            _MaxSpillCount = spillCount;
                        }
                    }

                    if (fillInspectionAndProgramNames)
                    {
                        int iNameID = dbRecord.InspectionNameID;
                        // The map entry is created when the name ID first appears, so the lookup
                        // below always finds it.
                        if (!_InspectionNameIDsFound.Contains(iNameID))
                        {
                            _InspectionNameIDsFound.Add(iNameID);
                            _InspectionMaxIDByNameID.Add(iNameID, 0);
                        }

                        // With ShowInspectionID on, the map keeps the largest InspectionID per
                        // inspection name; IDs 3, 9 and 5 for one name leave 9.
                        if (Environment.SeriesV.DefectDatabase.ShowInspectionID.On)
                        {
                            int prev = _InspectionMaxIDByNameID[iNameID];
                            if (dbRecord.InspectionID > prev)
                            {
                                prev = dbRecord.InspectionID;
                                _InspectionMaxIDByNameID[iNameID] = prev;
                            }
                        }
                    }

                    if (isExpired)
                    {
                        // Part program name IDs are collected from every record, spill records
                        // included.
                        int pnameID = dbRecord.PartProgramNameID;
                        if (!_PartProgramNameIDsFound.Contains(pnameID))
                        {
                            _PartProgramNameIDsFound.Add(pnameID);
                        }
                    }

                    if (isSensorAndMachinePartsApplicable)
                    {
                        int snameID = dbRecord.SensorNameID;
                        if (!_SensorNameIDsFound.Contains(snameID))
                        {
                            _SensorNameIDsFound.Add(snameID);
                        }
                    }

                    if (fillInspectionType)
                    {
                        int typeID = dbRecord.InspectionTypeID;
                        if (!_InspectionTypeIDsFound.Contains(typeID))
                        {
                            _InspectionTypeIDsFound.Add(typeID);
                        }
                    }
                }

                // Names are resolved after the scan, once per distinct ID, giving lists parallel
                // to the ID lists.
                foreach (int nameID in _InspectionNameIDsFound)
                {
                    _InspectionNamesFound.Add(acc._NameTable.GetName(nameID));
                }

                foreach (int nameID in _PartProgramNameIDsFound)
                {
                    _PartProgramNamesFound.Add(acc._NameTable.GetName(nameID));
                }

                foreach (int nameID in _SensorNameIDsFound)
                {
                    _SensorNamesFound.Add(acc._NameTable.GetName(nameID));
                }

                foreach (int typeID in _InspectionTypeIDsFound)
                {
                    _InspectionTypeNamesFound.Add(InspectionTypeInfo.GetInspectionTypeName(acc, typeID));
                }

                if (Environment.SeriesV.DefectDatabase.ShowInspectionID.On)
                {
                    // Each record's InspectionName gets its own ID appended, such as " [12]",
                    // while the extended list shows each name once with the largest ID seen for
                    // it.
                    foreach (DefectDBRecord record in _Records)
                    {
                        record.InspectionName = record.InspectionName + " [" + record.InspectionID + "]";
                    }
                    foreach (int nameID in _InspectionNameIDsFound)
                    {
                        string str = acc._NameTable.GetName(nameID) + " [" + _InspectionMaxIDByNameID[nameID] + "]";
                        _InspectionNamesFound_extendedByMaxID.Add(str);
                    }
                }
            }
        }
    }
}
