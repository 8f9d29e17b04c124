using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Misc.Exceptions;
using Misc.Intellispec;

namespace SnapshotSampling
{
    /// <summary>
    /// Mirror structure to SavedDataBufferInfo in MiscLib see DataCopyEngine.cs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    struct SavedDataBufferInfo
    {
        public int IntellispecSessionID; /* o=0 - id for reporting seq. is number after softreset */
        public uint UniquePartID;        /* o=4 - wraps danger! */

        public long AcquisitionHighResCounterTicks;     /* o=8 - absolute time */
        public int SavedBufferIndex;                    /* o=16 - seq 1..n for parts saved since softreset*/
        public DataCopyStatus CopyStatus;               /* o=20 */
        public ushort PartProgramID;                    /* o=24 */
        public byte SensorIndex;                        /* o=26 */
        public InspectionResult2 Result;                /* o=27 */

        /// <summary>
        /// Copies one native record into a BufferInfo. The PartID high-res ticks are zeroed, so
        /// only AcquisitionHighResCounterTicks carries time.
        /// </summary>
        public void ApplyTo(BufferInfo info)
        {
            info.PartID.IntellispecSessionID = IntellispecSessionID;
            info.PartID.UniquePartID = UniquePartID;

            // only acq high res is used
            info.PartID.HighResCounterTicks = 0;    
            info.AcquisitionHighResCounterTicks = AcquisitionHighResCounterTicks;
            info.SavedBufferIndex = SavedBufferIndex;
            info.PartProgramID = (PartProgramID)PartProgramID;
            info.CopyStatus = CopyStatus;
            info.SensorIndex = SensorIndex;
            info.Result = Result;
        }
    }

    // POST-PROCESSING TIME


    class BufferInfo
    {
        [Flags]
        public enum Show
        {
            None = 0,
            BufferIndex = 1,
            Sensor = 1<<1,
            PartProgramID = 1<<2,
            Quality = 1<<3, 
            TimeStamp = 1<<4,

            /// <summary>
            /// All leaves out TimeStamp, so the default ToString omits the time.
            /// </summary>
            All = BufferIndex | Sensor | PartProgramID | Quality,
        }

        public FullyUniquePartID PartID;
        public long AcquisitionHighResCounterTicks;
        public DataCopyStatus CopyStatus;
        public int SensorIndex;
        public InspectionResult2 Result;

        public PartProgramID PartProgramID;
        public int SavedBufferIndex;

        /// <summary>
        /// Reference to single part results. Set after READ and before REDUCE
        /// </summary>
        public SinglePartResult PartInfo;

        /// <summary>
        /// For DEVELOPMENT, DO NOT RELY ON THIS FORMAT
        /// </summary>
        public string ToString(Show show)
        {
            string s = "";
            // PartInfo must be set for any field to print, even fields that do not read it.
            if (PartInfo == null)
            {
                return "(empty)";
            }

            if ((show & Show.BufferIndex) != 0)
            {
                s = s + "#" + SavedBufferIndex.ToString("D3") + " ";
            }
            if ((show & Show.Sensor) != 0)
            {
                // Printed 1-based; SensorIndex itself is 0-based.
                s = s + $"S#{SensorIndex + 1} ";
            }

            if ((show & Show.PartProgramID) != 0)
            {
                s = s + "ppID" + PartProgramID.Value.ToString("D3") + " ";
            }

            if ((show & Show.Quality) != 0)
            {
                s = s + (Result.ToString()) + " ";
            }

            if ((show & Show.TimeStamp) != 0)
            {
                s = s + PartInfo.TimeStamp.ToString("HH:mm:ss.fff") + " ";
            }

            // CopyStatus is printed whenever it is not INVALID_NOT_TOPP2, whatever flags are
            // given.
            if (CopyStatus != DataCopyStatus.INVALID_NOT_TOPP2)
            {
                s = s + CopyStatus + " ";
            }

            return s;
        }
        
        public override string ToString()
        {
            return ToString(Show.All);
        }
    }

    /// <summary>
    /// Holds all the buffers of possibly different types (based on quality) for a single Sensor for a category REDUCE step
    /// </summary>
    class SensorBuffers
    {
        public int Count; 
        public readonly BufferInfo[] Buffers;

        public void Append(BufferInfo buffer)
        {
            // Throws IndexOutOfRangeException once more buffers are appended than the size given
            // to the constructor.
            Buffers[Count++] = buffer;
        }

        /// <summary>
        /// All slots are filled up front with placeholder BufferInfo objects. Append overwrites
        /// them in order, so only the first Count entries are real.
        /// </summary>
        public SensorBuffers(int nBuffers)
        {
            Buffers = new BufferInfo[nBuffers];
            for (int i = 0; i < Buffers.Length; i++)
            {
                Buffers[i] = new BufferInfo();
            }
        }

        /// <summary>
        /// Copies whole arrays, including unused placeholder slots. The result's Count stays 0.
        /// </summary>
        public static SensorBuffers Combine(SensorBuffers[] buffers)
        {
            int length = 0;
            for (int i = 0; i < buffers.Length; i++)
            {
                length += buffers[i].Buffers.Length;
            }

            var ret = new SensorBuffers(length);

            int offset = 0;
            for (int i = 0; i < buffers.Length; i++)
            {
                var ar = buffers[i].Buffers;
                int count = ar.Length;
                Array.Copy(ar, 0, ret.Buffers, offset, count);
                offset += count;
            }

            return ret;
        }
    }

    // POST-READ TIME

    /// <summary>
    /// Holds Qualities for each $Sensor for a $SinglePart, This is read from each ResultsCollectionEx().
    /// </summary>
    /// <remarks>
    /// Reference to BufferInfo for a sensor. There is no such thing as EmptyBuffer. If a sensor was not enabled or
    /// it is not TOPP2. Refer to CopyStatus
    /// </remarks>
    struct SensorResult
    {
        public bool Enabled;
        public bool Acquired;
        public bool NotEmptyPocket;
        public QualityT Quality;
        public BufferInfo Buffer;

        public override string ToString()
        {
            return Quality.ToString() + ((Buffer != null) ? Buffer.ToString() : "");
        }
    }

    /// <summary>
    /// Holds Qualities for each $Group for a $SinglePart.
    /// </summary>
    struct GroupResult
    {
        public QualityT Quality;
        
        public override string ToString()
        {
            return Quality.ToString();
        }
    }

    /// <summary>
    /// From MISC.Lib.Utils.DataManagement.Data, Intellispec. That is supposed to be
    ///  from FnReadIntermediateResults. This can be considered as a single raw OUTPUT part (single part) for ALL sensors.
    /// </summary>
    struct ResultsCollectionEx
    {
        public FullyUniquePartID PartID;
        public InspectionResult2 PartResult;

        public byte SensorEnabledMask;
        public byte SensorAcquiredMask;
        public byte SensorNotEmptyPocketMask;
        public byte SensorInspectionsBadBits;
        public byte SensorInspectionsGoodBits;

        public ushort GroupInspectionsBadBits;
        public ushort GroupInspectionsGoodBits;

        /// <summary>
        /// (marker == 0xBEAF)
        /// </summary>
        public ushort Marker;

        private static readonly int SensorMaskBitCount;
        private static readonly int GroupMaskBitCount;

        static ResultsCollectionEx()
        {
            var results = default(ResultsCollectionEx);
            // Widths are taken from the field types, so the scans follow the mask sizes: 8 bits
            // for sensors and 16 for groups.
            SensorMaskBitCount = 8 * Marshal.SizeOf(results.SensorEnabledMask);
            GroupMaskBitCount = 8 * Marshal.SizeOf(results.GroupInspectionsGoodBits);
        }

        /// <summary>
        /// When one big logic lane has multiple heads.
        /// </summary>
        public void CombineWith(ResultsCollectionEx rhs)
        {
            // I am sure that the one with no result from detectorlogic DOES not contain any bits.
            SensorEnabledMask |= rhs.SensorEnabledMask;
            SensorAcquiredMask |= rhs.SensorAcquiredMask;
            SensorNotEmptyPocketMask |= rhs.SensorNotEmptyPocketMask;
            SensorInspectionsBadBits |= rhs.SensorInspectionsBadBits;
            SensorInspectionsGoodBits |= rhs.SensorInspectionsGoodBits;
            GroupInspectionsBadBits |= rhs.GroupInspectionsBadBits;
            GroupInspectionsGoodBits |= rhs.GroupInspectionsGoodBits;
        }

        public SensorResult GetSensorResult(int ndxSensor)
        {
            SensorResult dst;
            dst.Buffer = null;
            // ndxSensor must be below 8 (the byte mask width). Higher indices read as not enabled
            // and with quality None.
            int mask = 1 << ndxSensor;
            dst.Enabled = (SensorEnabledMask & mask      ) != 0;
            dst.Acquired = (SensorAcquiredMask & mask    ) != 0;
            dst.NotEmptyPocket = (SensorNotEmptyPocketMask & mask    ) != 0;

            var goodBit = (SensorInspectionsGoodBits & mask) != 0;
            var badBit  = (SensorInspectionsBadBits & mask ) != 0;

            // Both bits set together means Warning. Good alone is Good, Bad alone is Bad, and
            // neither is None.
            var warnBit = goodBit && badBit;

            dst.Quality = (warnBit) ? QualityT.Warning :
                          goodBit   ? QualityT.Good :
                          badBit    ? QualityT.Bad :
                                      QualityT.None;

            return dst;
        }

        /// <summary>
        /// Returns 1 plus the index of the highest sensor that is enabled or acquired, and 0 if
        /// none is. Example: masks 0b0000_0101 give 3.
        /// </summary>
        public int GetSensorCount()
        {
            int n = SensorMaskBitCount;
            int mask = 1 << (SensorMaskBitCount - 1);
            while (mask != 0)
            {
                bool found = ((SensorEnabledMask  & mask ) != 0) ||
                             ((SensorAcquiredMask & mask ) != 0);

                if (found)
                {
                    break;
                }

                mask >>= 1;
                n--;
            }
            return n;
        }

        /// <summary>
        /// Same rule over the 16 group bits, using only the good and bad bits. A group with neither
        /// bit set above the highest marked group is not counted.
        /// </summary>
        public int GetGroupCount()
        {
            int n = GroupMaskBitCount;
            int mask = 1 << (GroupMaskBitCount - 1);
            while (mask != 0)
            {
                bool found = ((GroupInspectionsGoodBits & mask) != 0) ||
                             ((GroupInspectionsBadBits & mask) != 0);

                if (found)
                {
                    break;
                }

                mask >>= 1;
                n--;
            }
            return n;
        }

        public GroupResult GetGroupResult(int ndxGroup)
        {
            int mask = 1 << ndxGroup;
            var goodBit = (GroupInspectionsGoodBits & mask) != 0;
            var badBit = (GroupInspectionsBadBits & mask) != 0;

            var warnBit = goodBit && badBit;

            var dst = default(GroupResult);
            dst.Quality = (warnBit) ? QualityT.Warning :
                          goodBit ? QualityT.Good :
                          badBit  ? QualityT.Bad :
                          QualityT.None;

            return dst;
        }

        public void ApplyTo(SinglePartResult partResult)
        {

            partResult.PartID = PartID;

            // can happen only if after reading this data has been changed.
            var goodBit = PartResult == InspectionResult2.INSPECTION_GOOD;
            var warnBit = PartResult == InspectionResult2.WARNING_RECOVERED;
            var badBit = PartResult == InspectionResult2.INSPECTION_NO_GOOD;

            partResult.PartQuality = (goodBit) ? QualityT.Good :
                                     (warnBit) ? QualityT.Warning :
                                     (badBit) ? QualityT.Bad :
                                     QualityT.None;



            // Array lengths are set by the caller. Every entry's Buffer is left null here, and
            // only the caller can attach buffers later.
            for (int i = 0; i < partResult.SensorResults.Length; i++)
            {
                partResult.SensorResults[i] = GetSensorResult(i);
            }

            for (int i = 0; i < partResult.GroupResults.Length; i++)
            {
                partResult.GroupResults[i] = GetGroupResult(i);
            }

        }
    }

    /// <summary>
    /// Hold $Qualities for each %QualityFactor (may be LANE, SENSOR, OR GROUP) for a single %Part
    /// combining data info ResultsCollectionEx, IntellispecSnapShotReport.BufferExInfo,
    /// BufferInfo (basically based o $ResultsCollectionEx).
    /// </summary>
    /// <remarks>
    /// This is used within ReduceSingle().
    /// </remarks>
    class SinglePartResult
    {
        public WalkByGroupContainsSensors GroupToSensorsMapping;
        public GroupPartTypeID GroupPartTypeID;
        public Misc.Version.Version PartProgramVersion;
        public FullyUniquePartID PartID;
        public DateTime TimeStamp;

        public QualityT PartQuality;
        public SensorResult[] SensorResults;
        public GroupResult[] GroupResults;
    }

    // POST-REDUCE TIME

    class ReducedResult
    {
        public Category AppliesTo
        {
            get { return m_category; }
        }

        public int AppliesToID
        {
            get { return m_itemID; }
        }

        public int Total
        {
            get { return m_numberOfParts; }
        }

        public int PartsOf(QualityT quality)
        {
            return m_numberOfPartsWithQuality[(int)quality];
        }

        public float PercentOf(QualityT quality)
        {
            if (m_numberOfParts <= 0)
            {
                return 0;
            }
        
            // Example: 3 of 8 parts gives 37.5. With no parts the result is 0 rather than NaN.
            return ((100f * m_numberOfPartsWithQuality[(int)quality]) / m_numberOfParts);
        }

        public BufferInfo[] BuffersOf(QualityT quality)
        {
            return m_buffersByQuality[(int)quality].Buffers;
        }

        public int BufferCountOf(QualityT quality)
        {
            return m_buffersByQuality[(int)quality].Count;
        }


        readonly Category m_category;
        readonly int m_itemID;
        int m_numberOfParts;
        /// <summary>
        /// Tallies are indexed by (int)QualityT, which assumes the enum values run
        /// 0..QualityCount-1.
        /// </summary>
        readonly int[] m_numberOfPartsWithQuality = new int[QualityCount];

        /// <summary>
        /// This static must stay above m_buffersByQuality. Static initializers run in textual
        /// order, and it is read when instances are built.
        /// </summary>
        private static readonly int QualityCount = Enum.GetValues(typeof(QualityT)).Length;

        readonly SensorBuffers[] m_buffersByQuality = new SensorBuffers[QualityCount];

        public ReducedResult(Category category, int itemID, int[] bufferCountByQuality)
        {
            m_category = category;
            m_itemID = itemID;

            // note that the bufferCountByQuality is gotten by index of quality.
            for (int i = 0; i < bufferCountByQuality.Length; i++)
            {
                m_buffersByQuality[i] = new SensorBuffers(bufferCountByQuality[i]);
            }
        }

        public void AddPart(QualityT partQuality)
        {
            // Both the total and the per-quality count move together, so the per-quality counts
            // always sum to Total.
            m_numberOfParts++;
            m_numberOfPartsWithQuality[(int)partQuality]++;
        }

        public void AddSensorBuffer(QualityT quality, BufferInfo sensorBuffer)
        {
            var qualityIndex = (int)quality;
            m_buffersByQuality[qualityIndex].Append(sensorBuffer);
        }

        public void Dump(Action<string> writeLine, Action<bool> indent)
        {
            writeLine("Total Parts = " + Total);
            indent(true);

            foreach (var quality in (QualityT[])Enum.GetValues(typeof(QualityT)))
            {
                writeLine(quality + " Parts = " + PartsOf(quality) + " (" + PercentOf(quality) + "%)");

                int i = (int)quality;

                indent(true);

                var sensorBuffers = m_buffersByQuality[i];
                var ar = sensorBuffers.Buffers;
                // Only the first Count slots are written out; the rest are unused placeholders.
                for (int j = 0; j < sensorBuffers.Count; j++)
                {
                    writeLine(ar[j].ToString(BufferInfo.Show.BufferIndex | BufferInfo.Show.Sensor | BufferInfo.Show.TimeStamp));
                }
                
                indent(false);
            }

            indent(false);
        }
    }

    /// <summary>
    /// Finally reduced results combining $SinglePartResults from all parts.
    /// </summary>
    class ReducedResults
    {
        ReducedResult LaneResults;
        ReducedResult[] ResultsBySensor;
        ReducedResult[] ResultsByGroup;
        readonly SnapshotContext Context;

        /// <summary>
        /// Lane always reports 1. Sensor and Group need ReduceAll to have run first, otherwise the
        /// arrays are null.
        /// </summary>
        public int GetCount(Category category)
        {
            switch (category)
            {
                case Category.Lane:
                    return 1;
                case Category.Sensor:
                    return ResultsBySensor.Length;
                case Category.Group:
                    return ResultsByGroup.Length;
                default:
                    throw new IllegalDefaultCase(category); 
            }
        }

        public ReducedResult GetResult(Category category, int itemIndex)
        {
            switch (category)
            {
                case Category.Lane:
                    return LaneResults;
                case Category.Sensor:
                    return ResultsBySensor[itemIndex];
                case Category.Group:
                    return ResultsByGroup[itemIndex];
                default:
                    throw new IllegalDefaultCase(category); 
            }
        }


        public ReducedResults(SnapshotContext context)
        {
            Context = context;
        }

        public void Dump(Action<string> writeLine, Action<bool> indent)
        {
            writeLine("REDUCED");

            writeLine("Reduced Lane");
            LaneResults.Dump(writeLine, indent);
            writeLine("END Reduced Lane");

            for (int i = 0; i < ResultsBySensor.Length; i++)
            {
                writeLine("Reduced Sensor #" + (i + 1));
                ResultsBySensor[i].Dump(writeLine, indent);
                writeLine("END Reduced Sensor #" + (i + 1));
            }

            for (int i = 0; i < ResultsByGroup.Length; i++)
            {
                writeLine("Reduced Group #" + (i + 1));
                ResultsByGroup[i].Dump(writeLine, indent);
                writeLine("END Reduced Group #" + (i + 1));
            }

            writeLine("END REDUCED");
        }

        /// <summary>
        /// Time Consuming Process for complex reports
        /// </summary>
        public void ReduceAll(SinglePartResult[] allParts)
        {
            AllocateBuffers(allParts);
            Reduce(allParts);
        }

        /// <summary>
        /// Ranks None above Bad above Warning above Good, so any None input makes the result None.
        /// Example: Warning and Bad give Bad; Good and None give None.
        /// </summary>
        static QualityT WorseOf(QualityT lhs, QualityT rhs)
        {
            if (lhs == QualityT.None || rhs == QualityT.None)
            {
                return QualityT.None;
            }
            if (lhs == QualityT.Bad || rhs == QualityT.Bad)
            {
                return QualityT.Bad;
            }
            if (lhs == QualityT.Warning || rhs == QualityT.Warning)
            {
                return QualityT.Warning;
            }
            return QualityT.Good;
        }

        void Reduce(SinglePartResult[] allParts)
        {
            var Qualities = (QualityT[])Enum.GetValues(typeof(QualityT));
            int qCount = Qualities.Length;
            int nMaxSensors = 0;
            int nMaxGroups = 0;

            int i, j;

            for (i = 0; i < allParts.Length; i++)
            {
                nMaxSensors = Math.Max(nMaxSensors, allParts[i].SensorResults.Length);
                // Here the count is the last part's length, not a maximum as in AllocateBuffers.
                // If the lengths differ, this can disagree with ResultsByGroup.Length or overrun
                // GroupResults[i].
                nMaxGroups = allParts[i].GroupResults.Length;           // should be all the same
            }

            var rebuiltGroupSensorBuffers = new List<BufferInfo>[nMaxGroups, qCount];
            var rebuiltLaneSensorBuffers = new List<BufferInfo>[qCount];
            var groupworstQualities = new QualityT[nMaxGroups];


            for (j = 0; j < qCount; j++)
            {
                rebuiltLaneSensorBuffers[j] = new List<BufferInfo>(nMaxSensors);
                for (i = 0; i < nMaxGroups; i++)
                {
                    rebuiltGroupSensorBuffers[i,j] = new List<BufferInfo>(nMaxSensors);
                }
            }

            // Two passes per part: the lane and group buffers are first staged in per-quality
            // lists, then only the list for the final quality is copied into the ReducedResult.
            // The staging lists are reused across parts, so they must be cleared at the start of
            // every part.
            for (int nP = 0; nP < allParts.Length; nP++)     /// READ ALL COMBINED BUFFER DATA
            {
                // CLEAR TIME
                for (j = 0; j < qCount; j++)
                {
                    rebuiltLaneSensorBuffers[j].Clear();

                    for (i = 0; i < nMaxGroups; i++)
                    {
                        rebuiltGroupSensorBuffers[i,j].Clear();
                        // Good is the neutral start for WorseOf. A group with no mapped buffered
                        // sensor keeps Good and adds nothing, because its Good list is empty.
                        groupworstQualities[i] = QualityT.Good;
                    }
                } 

                var part = allParts[nP];
                var quality = part.PartQuality;
                int qIndx = (int)quality;

                LaneResults.AddPart(quality);

                // START FILLING TIME
                for (i = 0; i < nMaxGroups; i++)
                {
                    // Every part adds one count to each group, including groups whose quality is
                    // None.
                    ResultsByGroup[i].AddPart(part.GroupResults[i].Quality);        
                }

                for (i = 0; i < part.SensorResults.Length; i++)             /// FOREACH SENSOR
                {
                    var sensorResult = part.SensorResults[i]; 
                    var sensorQ = sensorResult.Quality;
                    var sensorBuffer = sensorResult.Buffer;

                    ResultsBySensor[i].AddPart(sensorQ);

                    if (sensorBuffer != null)
                    {
                        // Sensor buffers are filed by sensor quality, the lane by part quality,
                        // and groups by group quality. Each tally was sized for its own rule in
                        // AllocateBuffers.
                        ResultsBySensor[i].AddSensorBuffer(sensorQ, sensorBuffer);

                        // In the lane, all sensors may have failed for different reasons.
                        // Handle the sensorBuffer in this case as well.
                        rebuiltLaneSensorBuffers[qIndx].Add(sensorBuffer);

                        int maskOfSensor = (1 << i);

                        for (int j2 = 0; j2 < nMaxGroups; j2++)           /// FOREACH GROUP IN SENSOR
                        {
                            // When this sensor belongs to this group.
                            var maskOfSensorsInGroup = part.GroupToSensorsMapping.GetSensorsForGroup(j2);
                            if ((maskOfSensorsInGroup & maskOfSensor) != 0)
                            {
                                
                                // -------------------------------------------------------------
                                // The group quality != sensor quality, in input header, the sensors
                                // are mapped to multiple groups, each with different Bit Level 
                                // setting, thus ON PART_LEVEL, the sensors may be assigned different
                                // quality by the detector logic... However on the GROUP level. The
                                // quality may be the worst of the sensors that were mapped to this
                                // group.
                                // -------------------------------------------------------------

                                var gQ = part.GroupResults[j2].Quality;
                                var gQi = (int)gQ;
                                rebuiltGroupSensorBuffers[j2, gQi].Add(sensorBuffer);
                                groupworstQualities[j2] = WorseOf(groupworstQualities[j2], gQ);
                            }
                        }
                    }
                }   // FOREACH SENSOR

                // Each part takes only the staged lane list for its own part quality. The other
                // lane lists stay empty for this part because lane buffers are always staged under
                // qIndx.
                var laneSensorBuffers = rebuiltLaneSensorBuffers[qIndx];
                foreach (var sensorBuffer in laneSensorBuffers)
                {
                    LaneResults.AddSensorBuffer(quality, sensorBuffer);
                }

                // A group receives only the buffers staged under its worst quality from this part.
                // With one group quality per part, all of a group's staged buffers sit in that one
                // list, so nothing is dropped.
                for (i = 0; i < nMaxGroups; i++)
                {
                    var gq = groupworstQualities[i];
                    var laneBuffers = rebuiltGroupSensorBuffers[i, (int)gq];
                    foreach (var sensorBuffer in laneBuffers)
                    {
                        ResultsByGroup[i].AddSensorBuffer(gq, sensorBuffer);
                    }
                }



            }
        }

        /// <summary>
        /// We are correlating data based on the expectation that the count of buffers for each sensor WOULD NOT EXCEED
        /// (it may be less in some cases because of sorting based on quality. This should not be wrong after all, because
        /// actually each sensor once gets results as a complex bitmask. If this mask has the GOOD bit, this goes to the good
        /// strem, if BAD, goes to the Bad stream, if both then its reasonable to be bad (or wierd). 
        /// </summary>
        /// <remarks>
        /// Looking at the group, again the number of buffers based on a sensor and group, CAN NOT EVER BE MORE THEN THE LENGTH
        /// OF THE SENSOR BUFFER FOR ITS QUALITIES. But for the GROUPS, QUALITY WE EXPECT IT TO BE ==,  OR LESS,. We are not guarenteeing it
        /// in here if any of the group buffers gets more than that it WILL FAIL.
        /// </remarks>
        void AllocateBuffers(SinglePartResult[] allParts)
        {
            var qCount = Enum.GetValues(typeof(QualityT)).Length;

            int nMaxSensors = 0;
            int nMaxGroups = 0;
            for (int i = 0; i < allParts.Length; i++)
            {
                nMaxSensors = Math.Max(nMaxSensors, allParts[i].SensorResults.Length);
                nMaxGroups = Math.Max(nMaxGroups, allParts[i].GroupResults.Length);
            }

            int[] rebuildArrayQ = new int[qCount];
            int[,] rebuildArrayQS = new int[qCount, nMaxSensors];
            int[,] rebuildArrayQG = new int[qCount, nMaxGroups];

            var querryArray = new int[qCount];

            for (int nP = 0; nP < allParts.Length; nP++)     /// READ ALL COMBINED BUFFER DATA
            {


                var part = allParts[nP];
                var quality = part.PartQuality;
                int qIndx = (int)quality;

                /// CLEAR TIME
                for (int i2 = 0; i2 < querryArray.Length; i2++)
                {
                    querryArray[i2] = 0;
                }

                // START FILLING TIME
                for (int i = 0; i < part.SensorResults.Length; i++)             /// FOREACH SENSOR
                {
                    var sensorResult = part.SensorResults[i]; 
                    if (sensorResult.Buffer != null)
                    {
                        var sensorQ = sensorResult.Quality;
                        var sensorQIndex = (int)sensorQ;

                        // Per sensor, one count per buffered part under the sensor's quality. This
                        // matches AddSensorBuffer(sensorQ, ...) in Reduce.
                        rebuildArrayQS[sensorQIndex, i]++;
                        querryArray[sensorQIndex] |= 1 << i;

                        int maskOfSensor = (1 << i);
                        // The lane is counted under the part quality, once for every buffered
                        // sensor. Example: a Bad part with 3 buffered sensors adds 3 to Bad.
                        rebuildArrayQ[qIndx]++;

                        for (int j = 0; j < nMaxGroups; j++)                        /// FOREACH GROUP IN SENSOR
                        {
                            // When this sensor belongs to this group.
                            var maskOfSensorsInGroup = part.GroupToSensorsMapping.GetSensorsForGroup(j);
                            if ((maskOfSensorsInGroup & maskOfSensor) != 0)
                            {
                                var q = part.GroupResults[j].Quality;
                                var qIndx2 = (int)q;

                                // Counts under the group's own quality for each buffered sensor
                                // mapped to the group. This is the upper bound for the group
                                // buffers added in Reduce.
                                rebuildArrayQG[qIndx2, j]++;
                            }
                        }
                    }
                }
            }

            LaneResults = new ReducedResult(Category.Lane, Context.Snapshot.LaneID, rebuildArrayQ);

            ResultsBySensor = new ReducedResult[nMaxSensors];
            // sensorAr is reused for every sensor and group. ReducedResult reads the values only
            // inside its constructor, so overwriting them afterwards is harmless.
            var sensorAr = new int[qCount];
            for (int j = 0; j < ResultsBySensor.Length; j++)
            {
                for (int i = 0; i < sensorAr.Length; i++)
                {
                    sensorAr[i] = rebuildArrayQS[i, j];
                }

                // the index begins with 1 for all placing.
                ResultsBySensor[j] = new ReducedResult(Category.Sensor, j + 1, sensorAr);
            }


            ResultsByGroup = new ReducedResult[nMaxGroups];
            for (int j = 0; j < ResultsByGroup.Length; j++)
            {
                for (int i = 0; i < sensorAr.Length; i++)
                {
                    sensorAr[i] = rebuildArrayQG[i, j];
                }
                
                int id = j + 1;

                // index begins from 1 for all prints.
                ResultsByGroup[j] = new ReducedResult(Category.Group, id, sensorAr);
            }
        }
    }
}
