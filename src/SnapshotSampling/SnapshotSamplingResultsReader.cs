/*
 * Reads one snapshot folder into per-part results and sorts the parts into groups by the part
 * program each one ran under. Read does the work and must come first. It loads the lane's name
 * table and decodes the change history. It merges the per-head result records into one per part
 * and sizes every part to the widest sensor and group counts. It stamps each part with the
 * settings and wall-clock time in force for it, then hangs the saved image buffers on their
 * sensors. ReduceAll, GetContexts, GetReportGenerators and DumpFile only walk m_dataByContext, so
 * they see nothing until Read has filled it.
 */
namespace SnapshotSampling
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using Misc.Intellispec;
    using Misc.Timing;

    /// <summary>
    /// Reads one snapshot folder as the real-time process wrote it: the part results
    /// (SnapshotResults.dat, ResultsCollectionEx records), the saved images of the parts
    /// (ImageToPartMap.dat, SavedDataBufferInfo records), the configuration changes
    /// (ChangeHistory.dat, ChangeHistory.Item records) and the names (NameTable.txt).
    /// The parts are split by part program, one SnapshotData (and one report) per context.
    /// </summary>
    class SnapshotSamplingResultsReader
    {
        /// <summary>
        /// Marks a complete ResultsCollectionEx record.
        /// </summary>
        const ushort ResultsMarker = 0xBEAF;

        /// <summary>
        /// Gives every file path and the snapshot's source identity, and is handed the name table
        /// once it is loaded.
        /// </summary>
        readonly SnapshotFileLocations Locations;
        /// <summary>
        /// One SnapshotData per context, kept sorted by SnapshotContext; every public method walks
        /// it in that order.
        /// </summary>
        readonly SortedList<SnapshotContext, SnapshotData> m_dataByContext = new SortedList<SnapshotContext, SnapshotData>();
        /// <summary>
        /// Names for this snapshot's machine and lane; stays null when NameTable.txt is missing or
        /// no lane matches, and is passed on as null in that case.
        /// </summary>
        ISpecNameTable.SingleLane m_nameTable;

        public SnapshotSamplingResultsReader(SnapshotFileLocations locations)
        {
            Locations = locations;
        }

        /// <summary>
        /// Reads fixed-size records; a missing file gives none, and a trailing partial record is ignored.
        /// </summary>
        static T[] ReadRecords<T>(string path) where T : struct
        {
            if (!File.Exists(path)) return new T[0];
            byte[] bytes = File.ReadAllBytes(path);
            // The unmanaged record size sets how many whole records the bytes hold; for example,
            // 100 bytes of 24-byte records gives 4.
            int size = Marshal.SizeOf(typeof(T));
            var records = new T[bytes.Length / size];
            // Pinning keeps the byte array from moving while each record is copied out from offset
            // i * size; the finally frees the pin even if a copy throws.
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                for (int i = 0; i < records.Length; i++)
                {
                    records[i] = (T)Marshal.PtrToStructure(IntPtr.Add(handle.AddrOfPinnedObject(), i * size), typeof(T));
                }
            }
            finally
            {
                handle.Free();
            }
            return records;
        }

        /// <summary>
        /// The value of the last change at or before the part; the changes are in part order.
        /// </summary>
        static T ValueAt<T>(KeyValuePair<FullyUniquePartID, T>[] changes, FullyUniquePartID partID, T initial)
        {
            // Starts from the initial value so a part before the first change gets it, and the
            // scan stops at the first change after the part. Example: with changes at parts 10 and
            // 20, part 15 gets the value set at 10, part 20 the one set at 20, and part 5 the
            // initial value.
            T value = initial;
            foreach (var change in changes)
            {
                if (change.Key.CompareTo(partID) > 0) break;
                value = change.Value;
            }
            return value;
        }

        /// <summary>
        /// Turns the part's high-resolution counter into wall-clock time from the first sync entry
        /// of its session with a positive frequency: tick difference divided by frequency, added to
        /// the reference time. Example: 3,000,000 ticks past the reference at 1,000,000 Hz gives
        /// RefTime plus 3 s. With no usable entry it returns DateTime.MinValue; the frequency test
        /// keeps zero out of the division.
        /// </summary>
        static DateTime TimeOf(KeyValuePair<int, HighResTimeRef>[] syncTimes, FullyUniquePartID partID)
        {
            foreach (var syncTime in syncTimes)
            {
                if (syncTime.Key == partID.IntellispecSessionID && syncTime.Value.Frequency_Hz > 0)
                {
                    double seconds = (double)(partID.HighResCounterTicks - syncTime.Value.RefHighResTicks) / syncTime.Value.Frequency_Hz;
                    return syncTime.Value.RefTime.AddSeconds(seconds);
                }
            }
            return DateTime.MinValue;
        }

        void LoadNameTable()
        {
            // Reset first so a repeated Read never keeps an earlier table when the file is gone or
            // no lane matches; the first matching lane wins.
            m_nameTable = null;
            string path = Locations.GetNameTableFullPath();
            if (!File.Exists(path)) return;
            ISpecNameTable list = ISpecNameTable.ForReading();
            list.Load(path);
            SnapshotID snapshot = Locations.GetSource().SnapshotID;
            foreach (ISpecNameTable.SingleLane namesOneLane in list.ListSingleLanes())
            {
                if ((string)namesOneLane.GetSystemName() == snapshot.MachineName && namesOneLane.GetLaneID() == snapshot.LaneID)
                {
                    m_nameTable = namesOneLane;
                    break;
                }
            }
        }

        public void Read()
        {
            // Clearing makes Read repeatable: the contexts are rebuilt wholly from the files.
            m_dataByContext.Clear();
            LoadNameTable();
            // Locations gets the same table, null included, that the report generators are given
            // later.
            Locations.SetNameTable(m_nameTable);

            // The five lists taken from the history are looked up per part by ValueAt and TimeOf.
            var history = new ChangeHistory(ReadRecords<ChangeHistory.Item>(Locations.GetChangeHistoryFullPath()));
            var partPrograms = history.GetPartProgramChanges();
            var versions = history.GetPartProgramVersionChanges();
            var groupMappings = history.GetGroupContainsSensorChanges();
            var partTypes = history.GetGroupPartTypeChanges();
            var syncTimes = history.GetSyncTimes();

            // A part inspected by several heads has one record per head.
            var resultsByPart = new SortedList<FullyUniquePartID, ResultsCollectionEx>();
            foreach (ResultsCollectionEx results in ReadRecords<ResultsCollectionEx>(Locations.GetSnapshotResultsFullPath()))
            {
                // Records without the marker are incomplete and are dropped before merging.
                if (results.Marker != ResultsMarker) continue;
                ResultsCollectionEx combined;
                // ResultsCollectionEx is a struct, so TryGetValue returns a copy; CombineWith
                // changes only that copy, and the write-back stores the merged record.
                if (resultsByPart.TryGetValue(results.PartID, out combined))
                {
                    combined.CombineWith(results);
                    resultsByPart[results.PartID] = combined;
                }
                else
                {
                    resultsByPart.Add(results.PartID, results);
                }
            }

            // Every part gets as many sensors and groups as the widest part, so they reduce together.
            int sensorCount = 0;
            int groupCount = 0;
            foreach (ResultsCollectionEx results in resultsByPart.Values)
            {
                sensorCount = Math.Max(sensorCount, results.GetSensorCount());
                groupCount = Math.Max(groupCount, results.GetGroupCount());
            }

            var partByID = new Dictionary<FullyUniquePartID, SinglePartResult>();
            foreach (var pair in resultsByPart)
            {
                var part = new SinglePartResult();
                // The arrays get the common width before ApplyTo works on them, so every part has
                // the same number of sensor and group slots.
                part.SensorResults = new SensorResult[sensorCount];
                part.GroupResults = new GroupResult[groupCount];
                pair.Value.ApplyTo(part);
                // Each setting is the one in force at this part; a part older than every change
                // gets the default given (empty version, a new mapping per part, undefined part
                // type).
                part.PartProgramVersion = ValueAt(versions, pair.Key, Misc.Version.Version.Empty);
                part.GroupToSensorsMapping = ValueAt(groupMappings, pair.Key, new WalkByGroupContainsSensors());
                part.GroupPartTypeID = ValueAt(partTypes, pair.Key, GroupPartTypeID.UndefinedPartType);
                part.TimeStamp = TimeOf(syncTimes, pair.Value.PartID);

                // The part program in force at each part picks its context, so a program change in
                // mid-snapshot splits the parts into separate SnapshotData, each later its own
                // report; parts before any change go under PartProgramID.Undefined.
                var context = new SnapshotContext(Locations.GetSource().SnapshotID, ValueAt(partPrograms, pair.Key, PartProgramID.Undefined));
                SnapshotData data;
                if (!m_dataByContext.TryGetValue(context, out data))
                {
                    data = new SnapshotData(context);
                    data.PartResults = new SortedList<FullyUniquePartID, SinglePartResult>();
                    m_dataByContext.Add(context, data);
                }
                // Keys come from resultsByPart and are unique, so neither Add can meet a
                // duplicate.
                data.PartResults.Add(pair.Key, part);
                // Lets the buffer pass below find parts by ID across all contexts.
                partByID.Add(pair.Key, part);
            }

            foreach (SavedDataBufferInfo saved in ReadRecords<SavedDataBufferInfo>(Locations.GetDataBufferMapFullPath()))
            {
                var buffer = new BufferInfo();
                saved.ApplyTo(buffer);
                SinglePartResult part;
                // A buffer is attached only when its part exists and its sensor index fits the
                // common sensor count; others are dropped. The buffer and the sensor then refer to
                // each other.
                if (partByID.TryGetValue(buffer.PartID, out part) && buffer.SensorIndex < part.SensorResults.Length)
                {
                    buffer.PartInfo = part;
                    part.SensorResults[buffer.SensorIndex].Buffer = buffer;
                }
            }
        }

        public void ReduceAll()
        {
            // With nothing read, there is nothing to reduce.
            foreach (SnapshotData data in m_dataByContext.Values)
            {
                data.Reduce();
            }
        }

        public List<SnapshotContext> GetContexts()
        {
            // A fresh list in sorted context order, so callers can change it without touching the
            // reader.
            return new List<SnapshotContext>(m_dataByContext.Keys);
        }

        public List<ReportGenerator> GetReportGenerators()
        {
            var generators = new List<ReportGenerator>(m_dataByContext.Count);
            foreach (SnapshotData data in m_dataByContext.Values)
            {
                // One generator per context, all sharing the same locations and the same name
                // table, null included.
                generators.Add(new ReportGenerator(Locations, data, m_nameTable));
            }
            return generators;
        }

        /// <summary>
        /// Writes what was read (each part with its sensors and groups), or with reduced set the
        /// reduced results, per context.
        /// </summary>
        public void DumpFile(string path, bool reduced)
        {
            // false overwrites any existing file; the text is written as UTF-8.
            using (var writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                string indentation = "";
                // The lambda reads indentation when it runs, so indent's changes apply to every
                // later line, including those ReducedResults.Dump writes.
                Action<string> writeLine = s => writer.WriteLine(indentation + s);
                // indent(true) adds two spaces and indent(false) removes up to two; Math.Min keeps
                // Substring from failing when already flush, so "    " becomes "  " and "" stays
                // "".
                Action<bool> indent = deeper => indentation = deeper ? indentation + "  " : indentation.Substring(Math.Min(2, indentation.Length));

                foreach (SnapshotData data in m_dataByContext.Values)
                {
                    writeLine(data.Context.ToString());
                    indent(true);
                    if (reduced)
                    {
                        data.ReducedResults.Dump(writeLine, indent);
                    }
                    else
                    {
                        foreach (SinglePartResult part in data.PartResults.Values)
                        {
                            // A part with no usable sync time prints the DateTime.MinValue date.
                            writeLine("Part " + part.PartID + " " + part.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + part.PartQuality);
                            indent(true);
                            for (int i = 0; i < part.SensorResults.Length; i++)
                            {
                                // Sensors are numbered from 1, and every part lists all slots of
                                // the common width.
                                writeLine("Sensor #" + (i + 1) + " " + part.SensorResults[i]);
                            }
                            for (int i = 0; i < part.GroupResults.Length; i++)
                            {
                                writeLine("Group #" + (i + 1) + " " + part.GroupResults[i]);
                            }
                            indent(false);
                        }
                    }
                    // Pairs with indent(true) after the context line, so the next context starts
                    // flush.
                    indent(false);
                }
            }
        }
    }
}
