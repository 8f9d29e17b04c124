/*
 * Reads rows of the FailedInspection SQLite table over the connection that TableReader supplies.
 * ReadSingleRecord fetches one row by rowid, swaps NULL columns for the schema's column defaults
 * and copies the values into a FailedInspectionRecord, offsetting the stored timestamp by the
 * caller's time base. FindSelectables scans FlyingStart, FalseIndicator and StandardFlaw rows up
 * to the record pointer's row count and takes the timestamp range from all of them. From
 * StandardFlaw rows only, it gathers distinct part programs, sensors, inspections, inspection
 * types and per-slot indicator data, then fills the caller's lists and machineParts array.
 * AccumulatedReadResults carries the time base, row count and name table that both methods read.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace DefectDB
{
    /// <summary>
    /// Bag of public fields passed into both reader methods; in this file only _TimeBase,
    /// _RecordPointer and _NameTable are read.
    /// </summary>
    public class AccumulatedReadResults
    {
        public DateTime _SnapshotTime;
        public string _DBTarget;
        public int _SchemaVersion;
        /// <summary>
        /// Added to each int PartTimeStamp read from the table, so stored timestamps are offsets
        /// from this base; a stored 120 with a base of 1,000,000 gives 1,000,120.
        /// </summary>
        public long _TimeBase;
        public LaneInfo _LaneInfo;
        /// <summary>
        /// Its RowCount caps the rowids FindSelectables will process, and a RowCount of 0 makes
        /// FindSelectables skip the query entirely.
        /// </summary>
        public RecordPointer _RecordPointer;
        public DateTime _FirstTime;
        public DateTime _LastTime;
        /// <summary>
        /// FindSelectables uses this table, not the reader's own, to name each machine part from
        /// its caption ID.
        /// </summary>
        public DefectDBNameTable _NameTable;
        public List<PartProgramInfo> _PartPrograms;
        public List<SensorInfo> _Sensors;
        public List<InspectionInfo> _Inspections;
        public List<InspectionTypeInfo> _InspectionTypes;
        public MachinePartInfo[] _MachineParts;
        public int _MachinePartMaxIndex = -1;
    }

    /// <summary>
    /// Turns FailedInspection rows into records or summary lists, using the connection and schema
    /// held by the base class.
    /// </summary>
    public class FailedInspectionReader : TableReader
    {
        /// <summary>
        /// Resolves name IDs to display names for part programs, sensors, inspections and failed
        /// indicators after a scan.
        /// </summary>
        private readonly DefectDBNameTable m_nameTable;
        private DefectDBNameTable NameTable { get { return m_nameTable; } }

        public FailedInspectionReader(DefectDBSQLDataContext sqlDataContext, DefectDBNameTable nameTable, DefectDBSchema.SchemaDecl schema)
            : base(sqlDataContext, schema)
        {
            m_nameTable = nameTable;
        }

        /// <summary>
        /// Returns a new record even when no row has the given rowid, in which case its fields keep
        /// their constructor values; accResults is dereferenced only when a row is found.
        /// </summary>
        public FailedInspectionRecord ReadSingleRecord(AccumulatedReadResults accResults, long rowID)
        {
            // Each index is the position of its column in the SELECT below, handed out in order
            // from 0; adding or moving a column means changing both, or values are cast into the
            // wrong fields.
            int loadItemCount = 0;
            int iRowID = loadItemCount++;

            int iRecordType = loadItemCount++;
            int iPartProgramID = loadItemCount++;
            int iPartProgramNameID = loadItemCount++;
            int iSensorID = loadItemCount++;
            int iSensorNameID = loadItemCount++;
            int iInspectionID = loadItemCount++;
            int iInspectionNameID = loadItemCount++;
            int iInspectionType = loadItemCount++;
            int iPartTimeStamp = loadItemCount++;
            int iTotalParts = loadItemCount++;
            int iMPCount = loadItemCount++;
            int iMP1 = loadItemCount++;
            int iMP2 = loadItemCount++;
            int iMP3 = loadItemCount++;
            int iMP4 = loadItemCount++;
            int iMP1Caption = loadItemCount++;
            int iMP2Caption = loadItemCount++;
            int iMP3Caption = loadItemCount++;
            int iMP4Caption = loadItemCount++;
            int iIndicatorValue = loadItemCount++;
            int iIndicatorCode = loadItemCount++;
            int iFailedIndicatorsCount = loadItemCount++;
            int iInspectionResultCode = loadItemCount++;
            int iFilePos = loadItemCount++;
            int iInspectionSpecific1 = loadItemCount++;
            int iInspectionSpecific2 = loadItemCount++;

            DefectDBSchema.TableDecl tableDecl = Schema.FailedInspectionTableDecl;
            // Per-column fallback values taken from the schema declaration, used in place of any
            // NULL the query returns; the rowid slot gets 0.
            object[] defaultLoadItems = new object[loadItemCount];
            defaultLoadItems[iRowID] = 0;
            defaultLoadItems[iRecordType] = tableDecl.GetColumn("RecordType")._Default;
            defaultLoadItems[iPartProgramID] = tableDecl.GetColumn("PartProgramID")._Default;
            defaultLoadItems[iPartProgramNameID] = tableDecl.GetColumn("PartProgramNameID")._Default;
            defaultLoadItems[iSensorID] = tableDecl.GetColumn("SensorID")._Default;
            defaultLoadItems[iSensorNameID] = tableDecl.GetColumn("SensorNameID")._Default;
            defaultLoadItems[iInspectionID] = tableDecl.GetColumn("InspectionID")._Default;
            defaultLoadItems[iInspectionNameID] = tableDecl.GetColumn("InspectionNameID")._Default;
            defaultLoadItems[iInspectionType] = tableDecl.GetColumn("InspectionType")._Default;
            defaultLoadItems[iPartTimeStamp] = tableDecl.GetColumn("PartTimeStamp")._Default;
            defaultLoadItems[iTotalParts] = tableDecl.GetColumn("TotalParts")._Default;
            defaultLoadItems[iMPCount] = tableDecl.GetColumn("MPCount")._Default;
            defaultLoadItems[iMP1] = tableDecl.GetColumn("MP1")._Default;
            defaultLoadItems[iMP2] = tableDecl.GetColumn("MP2")._Default;
            defaultLoadItems[iMP3] = tableDecl.GetColumn("MP3")._Default;
            defaultLoadItems[iMP4] = tableDecl.GetColumn("MP4")._Default;
            defaultLoadItems[iMP1Caption] = tableDecl.GetColumn("MP1Caption")._Default;
            defaultLoadItems[iMP2Caption] = tableDecl.GetColumn("MP2Caption")._Default;
            defaultLoadItems[iMP3Caption] = tableDecl.GetColumn("MP3Caption")._Default;
            defaultLoadItems[iMP4Caption] = tableDecl.GetColumn("MP4Caption")._Default;
            defaultLoadItems[iIndicatorValue] = tableDecl.GetColumn("IndicatorValue")._Default;
            defaultLoadItems[iIndicatorCode] = tableDecl.GetColumn("IndicatorCode")._Default;
            defaultLoadItems[iFailedIndicatorsCount] = tableDecl.GetColumn("FailedIndicatorsCount")._Default;
            defaultLoadItems[iInspectionResultCode] = tableDecl.GetColumn("InspectionResultCode")._Default;
            defaultLoadItems[iFilePos] = tableDecl.GetColumn("FilePos")._Default;
            defaultLoadItems[iInspectionSpecific1] = tableDecl.GetColumn("InspectionSpecific1")._Default;
            defaultLoadItems[iInspectionSpecific2] = tableDecl.GetColumn("InspectionSpecific2")._Default;
            // Both arrays have one slot per selected column, 27 here.
            bool[] nullFlags = new bool[loadItemCount];
            object[] loadItems = new object[loadItemCount];

            using (SQLiteCommand command = SqlDataContext.dbConnection.CreateCommand())
            {
                // rowID is a long, so it is written into the WHERE clause as a plain number.
                command.CommandText = ("SELECT _rowid_, RecordType, PartProgramID, PartProgramNameID, SensorID, SensorNameID, InspectionID, "
                                        + "InspectionNameID, InspectionType, PartTimeStamp, TotalParts, MPCount, MP1, MP2, MP3, MP4, MP1Caption, MP2Caption, "
                                        + "MP3Caption, MP4Caption, IndicatorValue, IndicatorCode, FailedIndicatorsCount, InspectionResultCode, FilePos, "
                                        + "InspectionSpecific1, InspectionSpecific2 FROM FailedInspection "
                                        + "WHERE _rowid_ = " + rowID);

                // Created before reading so that a missing row still yields a record rather than
                // null.
                FailedInspectionRecord record = new FailedInspectionRecord();

                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    // Only the first row is used; a rowid match yields at most one row.
                    if (reader.Read())
                    {
                        // GetValues fills loadItems in column order and puts DBNull where a column
                        // is NULL.
                        reader.GetValues(loadItems);
                        bool anyNulls = false;
                        // The first pass only flags NULLs, so the substitution pass below runs
                        // only for rows that actually contain one.
                        for (int i = 0; i < nullFlags.Length; i++)
                        {
                            bool isNull = nullFlags[i] = loadItems[i] is DBNull;
                            anyNulls |= isNull;
                        }

                        if (anyNulls)
                        {
                            for (int i = 0; i < nullFlags.Length; i++)
                            {
                                object item = loadItems[i];
                                if (nullFlags[i])
                                {
                                    loadItems[i] = defaultLoadItems[i];
                                }
                            }
                        }

                        // Each cast unboxes, so the object in its slot, whether read from the row
                        // or taken from a schema default, must be exactly that type (long, int or
                        // double) or an InvalidCastException is thrown.
                        record._rowid_ = (long)loadItems[iRowID];
                        record.RecordType = (int)loadItems[iRecordType];
                        record.PartProgramID = (int)loadItems[iPartProgramID];
                        record.PartProgramNameID = (int)loadItems[iPartProgramNameID];
                        record.SensorID = (int)loadItems[iSensorID];
                        record.SensorNameID = (int)loadItems[iSensorNameID];
                        record.InspectionID = (int)loadItems[iInspectionID];
                        record.InspectionNameID = (int)loadItems[iInspectionNameID];
                        record.InspectionType = (int)loadItems[iInspectionType];
                        int partTimeStampInt = (int)loadItems[iPartTimeStamp];
                        // The stored int is relative; adding the caller's time base gives the full
                        // timestamp.
                        record.PartTimeStamp = accResults._TimeBase + partTimeStampInt;
                        record.TotalParts = (int)loadItems[iTotalParts];
                        record.MPCount = (int)loadItems[iMPCount];
                        // The four MP and MPCaption columns go to indexes 0 to 3, so both arrays
                        // on the record must hold at least four entries.
                        record.MP[0] = (int)loadItems[iMP1];
                        record.MP[1] = (int)loadItems[iMP2];
                        record.MP[2] = (int)loadItems[iMP3];
                        record.MP[3] = (int)loadItems[iMP4];
                        record.MPCaption[0] = (int)loadItems[iMP1Caption];
                        record.MPCaption[1] = (int)loadItems[iMP2Caption];
                        record.MPCaption[2] = (int)loadItems[iMP3Caption];
                        record.MPCaption[3] = (int)loadItems[iMP4Caption];
                        record.IndicatorValue = (double)loadItems[iIndicatorValue];
                        // The IndicatorCode column is stored in the record's IndicatorIndex.
                        record.IndicatorIndex = (int)loadItems[iIndicatorCode];
                        record.FailedIndicatorsCount = (int)loadItems[iFailedIndicatorsCount];
                        record.InspectionResultCode = (int)loadItems[iInspectionResultCode];
                        record.FilePos = (long)loadItems[iFilePos];
                        record.InspectionSpecific1 = (double)loadItems[iInspectionSpecific1];
                        record.InspectionSpecific2 = (int)loadItems[iInspectionSpecific2];
                    }
                }
                return record;
            }
        }

        /// <summary>
        /// Appends to the caller's lists without clearing them and overwrites machineParts[0..3],
        /// so the array needs at least four slots when rows exist. If the user cancels, it returns
        /// with dtFirst at DateTime.MaxValue and dtLast at DateTime.MinValue, the lists partly
        /// filled and no display names set.
        /// </summary>
        public void FindSelectables(AccumulatedReadResults accResults,
            List<PartProgramInfo> partPrograms, List<SensorInfo> sensors, List<InspectionInfo> inspections, List<InspectionTypeInfo> inspectionTypes,
            MachinePartInfo[] machineParts, out DateTime dtFirst, out DateTime dtLast, SearchProgressManagerBase searchProgressManager)
        {
            // An empty table skips the query: both dates become the current time and every
            // machineParts slot gets an empty entry with range 0..0.
            if (accResults._RecordPointer.RowCount == 0)
            {
                dtLast = dtFirst = DateTime.Now;
                for (int i = 0; i < machineParts.Length; i++)
                {
                    machineParts[i] = new MachinePartInfo(0, 0, new List<NamedItemInfo>());
                }
            }
            else
            {
                dtFirst = DateTime.MaxValue;
                dtLast = DateTime.MinValue;
                // These start inverted and stay that way unless at least one row is processed,
                // which is checked after the scan.
                int minPartTimeStamp = Int32.MaxValue;
                int maxPartTimeStamp = Int32.MinValue;

                // Uses a smaller column set than ReadSingleRecord, and PartTimeStamp is last here;
                // the indexes must follow this query's SELECT order.
                int loadItemCount = 0;
                int iRowID = loadItemCount++;
                int iRecordType = loadItemCount++;
                int iPartProgramID = loadItemCount++;
                int iPartProgramNameID = loadItemCount++;
                int iSensorID = loadItemCount++;
                int iSensorNameID = loadItemCount++;
                int iInspectionID = loadItemCount++;
                int iInspectionNameID = loadItemCount++;
                int iInspectionType = loadItemCount++;
                int iMPCount = loadItemCount++;
                int iMP1 = loadItemCount++;
                int iMP2 = loadItemCount++;
                int iMP3 = loadItemCount++;
                int iMP4 = loadItemCount++;
                int iMP1Caption = loadItemCount++;
                int iMP2Caption = loadItemCount++;
                int iMP3Caption = loadItemCount++;
                int iMP4Caption = loadItemCount++;
                int iPartTimeStamp = loadItemCount++;

                DefectDBSchema.TableDecl tableDecl = Schema.FailedInspectionTableDecl;
                object[] defaultLoadItems = new object[loadItemCount];
                defaultLoadItems[iRowID] = 0;
                // RecordType falls back to 0 here rather than to the schema default.
                defaultLoadItems[iRecordType] = 0;
                defaultLoadItems[iPartProgramID] = tableDecl.GetColumn("PartProgramID")._Default;
                defaultLoadItems[iSensorID] = tableDecl.GetColumn("SensorID")._Default;
                defaultLoadItems[iPartProgramNameID] = tableDecl.GetColumn("PartProgramNameID")._Default;
                defaultLoadItems[iSensorNameID] = tableDecl.GetColumn("SensorNameID")._Default;
                defaultLoadItems[iInspectionID] = tableDecl.GetColumn("InspectionID")._Default;
                defaultLoadItems[iInspectionNameID] = tableDecl.GetColumn("InspectionNameID")._Default;
                defaultLoadItems[iInspectionType] = tableDecl.GetColumn("InspectionType")._Default;
                defaultLoadItems[iMPCount] = tableDecl.GetColumn("MPCount")._Default;
                defaultLoadItems[iMP1] = tableDecl.GetColumn("MP1")._Default;
                defaultLoadItems[iMP2] = tableDecl.GetColumn("MP2")._Default;
                defaultLoadItems[iMP3] = tableDecl.GetColumn("MP3")._Default;
                defaultLoadItems[iMP4] = tableDecl.GetColumn("MP4")._Default;
                defaultLoadItems[iMP1Caption] = tableDecl.GetColumn("MP1Caption")._Default;
                defaultLoadItems[iMP2Caption] = tableDecl.GetColumn("MP2Caption")._Default;
                defaultLoadItems[iMP3Caption] = tableDecl.GetColumn("MP3Caption")._Default;
                defaultLoadItems[iMP4Caption] = tableDecl.GetColumn("MP4Caption")._Default;
                defaultLoadItems[iPartTimeStamp] = tableDecl.GetColumn("PartTimeStamp")._Default;
                bool[] nullFlags = new bool[loadItemCount];
                object[] loadItems = new object[loadItemCount];

                List<int> namesFound = new List<int>(2000);
                List<int> inspectionTypeIDs = new List<int>(200);

                // One slot per MP column, MP1 to MP4.
                int MPCount = 4;
                // Despite the name, this holds the newest timestamp seen for each slot, and the
                // Specific2 array holds that row's caption. For example, timestamps 50 (caption 7)
                // then 80 (caption 9) leave 80 and 9. Because it starts at 0, rows with timestamps
                // of 0 or less never set a caption.
                int[] failedIndicatorCount = new int[MPCount];
                int[] failedIndicatorSpecific2 = new int[MPCount];
                List<int>[] failedIndicatorNameIDs = new List<int>[MPCount];
                for (int j = 0; j < failedIndicatorNameIDs.Length; j++)
                {
                    failedIndicatorNameIDs[j] = new List<int>(25);
                }
                // Running min and max of the positive MP values per slot, with sentinels that mark
                // a slot as never having seen one.
                int[] minIndicatorNameIDs = new int[MPCount];
                int[] maxIndicatorNameIDs = new int[MPCount];
                for (int j = 0; j < MPCount; j++)
                {
                    minIndicatorNameIDs[j] = Int32.MaxValue;
                    maxIndicatorNameIDs[j] = Int32.MinValue;
                }

                // Maps slot i to its MP and caption column indexes in loadItems.
                int[] mpsColumns = new int[] { iMP1, iMP2, iMP3, iMP4 };
                int[] mpsCaptionsColumns = new int[] { iMP1Caption, iMP2Caption, iMP3Caption, iMP4Caption };

                using (SQLiteCommand command = SqlDataContext.dbConnection.CreateCommand())
                {

                    // All three record types count toward the date range; only StandardFlaw rows
                    // feed the lists and machine parts.
                    command.CommandText = ("SELECT _rowid_, RecordType, PartProgramID, PartProgramNameID, SensorID, SensorNameID, InspectionID, "
                                            + "InspectionNameID, InspectionType, MPCount, MP1, MP2, MP3, MP4, MP1Caption, MP2Caption, "
                                            + "MP3Caption, MP4Caption, PartTimeStamp FROM FailedInspection "
                                            + "WHERE RecordType==" + (int)DefectDBSchema.RecordType.FlyingStart + " OR " + "RecordType==" + (int)DefectDBSchema.RecordType.FalseIndicator + " OR "
                                            + "RecordType==" + (int)DefectDBSchema.RecordType.StandardFlaw);

                    // Without a record pointer there is no rowid cap.
                    long maxrow = accResults != null && accResults._RecordPointer != null ? accResults._RecordPointer.RowCount : Int64.MaxValue;
                    int recCounter = 0;
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        // row starts at -1 so the first test is 0 <= maxrow. The loop stops once a
                        // processed row has rowid >= maxrow or the reader runs out. With maxrow
                        // 100, reading rowid 100 makes row + 1 = 101, so the loop ends.
                        for (long row = -1; row + 1 <= maxrow && reader.Read(); )
                        {
                            // Marked as Searching on every row while the scan runs.
                            if (searchProgressManager != null)
                            {
                                searchProgressManager._SearchState = SearchProgressManagerBase.SearchState.Searching;
                            }

                            reader.GetValues(loadItems);
                            bool anyNulls = false;
                            for (int i = 0; i < nullFlags.Length; i++)
                            {
                                bool isNull = nullFlags[i] = loadItems[i] is DBNull;
                                anyNulls |= isNull;
                            }

                            if (anyNulls)
                            {
                                for (int i = 0; i < nullFlags.Length; i++)
                                {
                                    object item = loadItems[i];
                                    if (nullFlags[i])
                                    {
                                        loadItems[i] = defaultLoadItems[i];
                                    }
                                }
                            }

                            row = (long)loadItems[iRowID];
                            // A row whose rowid exceeds the cap contributes nothing, and it also
                            // ends the loop.
                            if (row <= maxrow)
                            {
                                int partTimeStampInt = (int)loadItems[iPartTimeStamp];
                                if (partTimeStampInt < minPartTimeStamp)
                                {
                                    minPartTimeStamp = partTimeStampInt;
                                }
                                if (partTimeStampInt > maxPartTimeStamp)
                                {
                                    maxPartTimeStamp = partTimeStampInt;
                                }

                                // FlyingStart and FalseIndicator rows stop here, after updating
                                // the timestamp range.
                                int recordType = (int)loadItems[iRecordType];
                                if (recordType == (int)DefectDBSchema.RecordType.StandardFlaw)
                                {
                                    int partProgramNameID = (int)loadItems[iPartProgramNameID];
                                    int partProgramID = (int)loadItems[iPartProgramID];
                                    int sensorNameID = (int)loadItems[iSensorNameID];
                                    int sensorID = (int)loadItems[iSensorID];
                                    int inspectionNameID = (int)loadItems[iInspectionNameID];
                                    int inspectionID = (int)loadItems[iInspectionID];
                                    int inspectionType = (int)loadItems[iInspectionType];

                                    // Entries are matched by name ID through a linear search; the
                                    // first row with a given name sets the entry's ID.
                                    PartProgramInfo partProgram = partPrograms.Find(pp_ => (int)pp_.NameID == partProgramNameID);
                                    if (partProgram == null)
                                    {
                                        partProgram = new PartProgramInfo() { NameID = (NameID)partProgramNameID, ID = partProgramID };
                                        partPrograms.Add(partProgram);
                                    }
                                    // When one name shows up with different IDs, the entry's ID
                                    // becomes -3 and stays -3. For example, name 12 seen with ID 5
                                    // and then ID 6 ends with ID -3.
                                    if (partProgram.ID != partProgramID && partProgram.ID != -3)
                                    {
                                        partProgram.ID = -3;
                                    }

                                    SensorInfo sensor = sensors.Find(sensor_ => (int)sensor_.NameID == sensorNameID);
                                    if (sensor == null)
                                    {
                                        sensor = new SensorInfo() { NameID = (NameID)sensorNameID, ID = sensorID };
                                        sensors.Add(sensor);
                                    }
                                    if (sensor.ID != sensorID && sensor.ID != -3)
                                    {
                                        sensor.ID = -3;
                                    }

                                    InspectionInfo inspection = inspections.Find(inspection_ => (int)inspection_.NameID == inspectionNameID);
                                    if (inspection == null)
                                    {
                                        inspection = new InspectionInfo() { NameID = (NameID)inspectionNameID, ID = inspectionID };
                                        inspections.Add(inspection);
                                    }
                                    if (inspection.ID != inspectionID && inspection.ID != -3)
                                    {
                                        inspection.ID = -3;
                                    }

                                    // Distinct inspection types are kept in the order they are
                                    // first seen.
                                    if (!inspectionTypeIDs.Contains(inspectionType))
                                    {
                                        inspectionTypeIDs.Add(inspectionType);
                                    }

                                    // Clamped to the four MP columns; a count of zero or less
                                    // skips the slot loop.
                                    int failedMPCount = (int)loadItems[iMPCount];
                                    int columnsCount = mpsColumns.Length;
                                    if (failedMPCount > columnsCount)
                                    {
                                        failedMPCount = columnsCount;
                                    }
                                    for (int i = 0; i < failedMPCount; i++)
                                    {
                                        int failedInspection = (int)loadItems[mpsColumns[i]];
                                        int failedInspectionSpecific2 = (int)loadItems[mpsCaptionsColumns[i]];

                                        if (failedIndicatorCount[i] < partTimeStampInt)
                                        {
                                            failedIndicatorCount[i] = partTimeStampInt;
                                            failedIndicatorSpecific2[i] = failedInspectionSpecific2;
                                        }

                                        // A negative MP value is the negated name ID of a failed
                                        // indicator and is collected once per slot, so -42 adds
                                        // 42. A positive value widens that slot's min/max range,
                                        // and zero is ignored.
                                        if (failedInspection < 0)
                                        {
                                            int indicatorNameID = -failedInspection;
                                            if (!failedIndicatorNameIDs[i].Contains(indicatorNameID))
                                            {
                                                failedIndicatorNameIDs[i].Add(indicatorNameID);
                                            }
                                        }
                                        else if (failedInspection > 0)
                                        {
                                            if (failedInspection < minIndicatorNameIDs[i])
                                            {
                                                minIndicatorNameIDs[i] = failedInspection;
                                            }
                                            if (failedInspection > maxIndicatorNameIDs[i])
                                            {
                                                maxIndicatorNameIDs[i] = failedInspection;
                                            }
                                        }
                                    }
                                }
                            }
                            // Every 10,000 rows, including rows that were skipped, the global
                            // progress object is asked about cancellation. A cancel returns at
                            // once, before dates, names, machine parts or inspection types are
                            // filled in.
                            if (++recCounter % 10000 == 0)
                            {
                                if (Startup.Instance().Progress.CheckCancelAndNotify())
                                {
                                    return;
                                }
                            }
                        }
                    }

                    // Still inverted means no row was processed, so both dates fall back to the
                    // current time.
                    if (minPartTimeStamp <= maxPartTimeStamp)
                    {
                        // The int extremes are offset by the time base before conversion, as in
                        // ReadSingleRecord.
                        dtFirst = Misc.DateAndTime.UnixTime.ToDateTime(minPartTimeStamp + accResults._TimeBase);
                        dtLast = Misc.DateAndTime.UnixTime.ToDateTime(maxPartTimeStamp + accResults._TimeBase);
                    }
                    else
                    {
                        dtLast = dtFirst = DateTime.Now;
                    }
                    for (int i = 0; i < MPCount; i++)
                    {
                        // A slot that never saw a positive MP value gets the range 0..0 instead of
                        // the sentinels.
                        if (minIndicatorNameIDs[i] == Int32.MaxValue && maxIndicatorNameIDs[i] == Int32.MinValue)
                        {
                            minIndicatorNameIDs[i] = maxIndicatorNameIDs[i] = 0;
                        }
                        List<int> list = failedIndicatorNameIDs[i];
                        List<NamedItemInfo> failedIndicatorsList = new List<NamedItemInfo>(list.Count);
                        for (int j = 0; j < list.Count; j++)
                        {
                            int index = list[j];
                            NamedItemInfo item = new NamedItemInfo();
                            item.NameID = (NameID)index;
                            // Indicator names come from the reader's name table.
                            item.DisplayName = NameTable.GetName(index);
                            failedIndicatorsList.Add(item);
                        }

                        // Every one of the four slots is rebuilt here, whether or not any
                        // StandardFlaw row touched it.
                        machineParts[i] = new MachinePartInfo(minIndicatorNameIDs[i], maxIndicatorNameIDs[i], failedIndicatorsList);
                        int indicatorNameID = failedIndicatorSpecific2[i];
                        // The part's name comes from the caption of the newest row for that slot,
                        // looked up in the caller's name table; a slot that never recorded a
                        // caption uses ID 0.
                        machineParts[i].DisplayName = accResults._NameTable.GetName(indicatorNameID);
                        machineParts[i].NameID = (NameID)indicatorNameID;
                    }

                    // Names are resolved once per entry after the scan, including entries that
                    // were already in the caller's lists.
                    foreach (PartProgramInfo partProgram in partPrograms)
                    {
                        partProgram.DisplayName = NameTable.GetName((int)partProgram.NameID);
                    }
                    foreach (SensorInfo sensor in sensors)
                    {
                        sensor.DisplayName = NameTable.GetName((int)sensor.NameID);
                    }
                    foreach (InspectionInfo inspection in inspections)
                    {
                        inspection.DisplayName = NameTable.GetName((int)inspection.NameID);
                    }

                    // One InspectionTypeInfo is appended per distinct type, in first-seen order.
                    foreach (int inspectionTypeID in inspectionTypeIDs)
                    {
                        InspectionTypeInfo inspectionType = new InspectionTypeInfo(inspectionTypeID);
                        inspectionTypes.Add(inspectionType);
                    }
                }
            }
        }
    }
}
