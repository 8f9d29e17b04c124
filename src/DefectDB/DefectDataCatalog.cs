/*
 * Keeps an in-memory index of defect records, each an Item with a time stamp, lane, three name IDs
 * and a file position, and answers searches over it. Items are added between BeginAdd and EndAdd;
 * EndAdd sorts them by time and builds, for each lane ID from 1 to the length of the name-set
 * array, the distinct lane, sensor and part program name IDs seen and the time range they cover,
 * so the per-lane lookups reflect the items present at the last EndAdd. FindItems scans a span of
 * the item list, forwards or backwards, for items matching a lane, three name IDs and a time
 * range, and reports how many matched and where the first and last hits sit. Navigator builds on
 * that: it finds the span of matches once, then moves one match at a time by asking FindItems for
 * a single hit beyond the current index.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace DefectDB
{
    public class DefectDataCatalog
    {
        #region Attributes

        /// <summary>
        /// Items in the order added until EndAdd sorts them by time; the indexes in FindResult and
        /// Navigator are positions in this list.
        /// </summary>
        private readonly List<Item> m_items = new List<Item>();
        public int Count { get { return m_items.Count; } }
        /// <summary>
        /// The constructor keeps the caller's array itself, not a copy, and any slot may be null.
        /// </summary>
        private readonly NameSet[] m_nameSetByLaneIndex; //not ordered by lane ID, but by (lane ID) - 1
        /// <summary>
        /// These four dictionaries are filled only by EndAdd and always receive the same lane keys
        /// together.
        /// </summary>
        private readonly Dictionary<int, List<NameID>> m_laneNamesByLaneID = new Dictionary<int,List<NameID>>();
        private readonly Dictionary<int, List<NameID>> m_sensorNamesByLaneID = new Dictionary<int,List<NameID>>();
        private readonly Dictionary<int, List<NameID>> m_partProgramNamesByLaneID = new Dictionary<int,List<NameID>>();
        private readonly Dictionary<int, TimeRange> m_timeRangeByLaneID = new Dictionary<int,TimeRange>();
        private TimeRange m_timeRangeOverall;

        #endregion

        #region Construction

        /// <summary>
        /// A null argument becomes eight empty slots, so lane IDs 1 to 8 are accepted but no lane
        /// has a name set and EndAdd leaves their name lists in first-seen order. Each non-null set
        /// gets SortByName before any item arrives.
        /// </summary>
        public DefectDataCatalog(NameSet[] laneNameSets)
        {
            if (laneNameSets == null)
            {
                laneNameSets = new NameSet[8];
            }
            m_nameSetByLaneIndex = laneNameSets;
            for (int ndx = 0; ndx < m_nameSetByLaneIndex.Length; ndx++)
            {
                if (m_nameSetByLaneIndex[ndx] != null)
                {
                    m_nameSetByLaneIndex[ndx].SortByName();
                }
            }
        }

        #endregion

        #region DB I/O support

        /// <summary>
        /// Out-of-range indexes, including the -1 a Navigator holds before it has found a match,
        /// give null instead of throwing.
        /// </summary>
        private Item GetItem(int ndx)
        {
            if (ndx < 0 || ndx >= m_items.Count) { return null; }
            return m_items[ndx];
        }

        public List<Item> FindCatalogEntriesDescribingItemAtFilePos(long FilePos)
        {
            // Several items can share one file position, so this can return more than one; null
            // entries are skipped.
            return m_items.FindAll(item_ => item_ != null && item_.FilePos == FilePos);
        }


       
        /// <returns>Item[2] { oldest, newest }</returns>
        public Item[] FindOldestAndNewest()
        {
            // A single linear pass that does not rely on the list being sorted. Strict comparisons
            // keep the earlier item on ties, and an empty catalog returns two nulls. An item
            // stamped exactly DateTime.MinValue is never chosen as newest, nor one stamped
            // DateTime.MaxValue as oldest.
            DateTime newestTimeStamp = DateTime.MinValue;
            DateTime oldestTimeStamp = DateTime.MaxValue;

            Item newest = null;
            Item oldest = null;
            for (int ndx = 0; ndx < m_items.Count; ndx++)
            {
                Item item = m_items[ndx];
                if (item.TimeStamp > newestTimeStamp)
                {
                    newest = item;
                    newestTimeStamp = item.TimeStamp;
                }
                if (item.TimeStamp < oldestTimeStamp)
                {
                    oldest = item;
                    oldestTimeStamp = item.TimeStamp;
                }
            }

            return new Item[] { oldest, newest };
        }

        /// <summary>
        /// An item added after EndAdd stays out of the per-lane lists and time ranges until EndAdd
        /// runs again, and may leave the list out of time order.
        /// </summary>
        public void Add(Item item)
        {
            m_items.Add(item);
        }

        /// <summary>
        /// Only grows the list's capacity, so a batch of Add calls avoids repeated reallocation; a
        /// smaller value is ignored.
        /// </summary>
        public void BeginAdd(int nCapacity)
        {
            if (m_items.Capacity < nCapacity)
            {
                m_items.Capacity = nCapacity;
            }
           
        }
        public void EndAdd()
        {
            // Sorting first means the loop visits items oldest to newest, so each name list
            // collects IDs in order of first appearance in time before any name-set sort. An item
            // whose LaneID falls outside 1 to the array length stays in the catalog and can still
            // be found by FindItems, but adds nothing to lane lists or ranges.
            Item.SortByTime(m_items);

            foreach (Item item in m_items)
            {
                bool badLaneIndex = (item.LaneID < 1 || item.LaneID > m_nameSetByLaneIndex.Length);

                if (!badLaneIndex)
                {
                    // The four dictionaries get a lane key together here, which keeps GetLaneIDs,
                    // the name getters and the time range lookup in agreement.
                    if (!m_laneNamesByLaneID.ContainsKey(item.LaneID))
                    {
                        m_laneNamesByLaneID.Add(item.LaneID, new List<NameID>());
                        m_sensorNamesByLaneID.Add(item.LaneID, new List<NameID>());
                        m_partProgramNamesByLaneID.Add(item.LaneID, new List<NameID>());
                        m_timeRangeByLaneID.Add(item.LaneID, new TimeRange(item.TimeStamp));
                    }

                    //Set item indexes
                    JoinNameID(m_laneNamesByLaneID[item.LaneID], item.LaneNameID);
                    JoinNameID(m_sensorNamesByLaneID[item.LaneID], item.SensorNameID);
                    JoinNameID(m_partProgramNamesByLaneID[item.LaneID], item.PartProgramNameID);

                    // Widening works on a copy of the struct, so the assignment after the two
                    // checks is what stores the result.
                    TimeRange range = m_timeRangeByLaneID[item.LaneID];
                    if (item.TimeStamp < range.First)
                    {
                        range.First = item.TimeStamp;
                    }

                    if (item.TimeStamp > range.Last)
                    {
                        range.Last = item.TimeStamp;
                    }
                    m_timeRangeByLaneID[item.LaneID] = range;
                }
            }

            //Sort as necessary
            foreach (int iLaneID in GetLaneIDs())
            {
                // A lane whose slot has no name set (as with a null constructor argument) keeps its
                // lists in first-seen order.
                if (m_nameSetByLaneIndex[iLaneID-1] == null)
                {
                    continue;
                }
                // Every lane ID here passed the range check in the loop above, so iLaneID-1 is a
                // valid slot.
                m_nameSetByLaneIndex[iLaneID-1].SortByName(m_laneNamesByLaneID[iLaneID]);
                m_nameSetByLaneIndex[iLaneID-1].SortByName(m_sensorNamesByLaneID[iLaneID]);
                m_nameSetByLaneIndex[iLaneID-1].SortByName(m_partProgramNamesByLaneID[iLaneID]);
            }

            //Overall time range
            List<TimeRange> timeRanges = new List<TimeRange>(m_timeRangeByLaneID.Values);
            // If no item falls in a valid lane, the overall range keeps its previous value, the
            // default on a first call.
            if (timeRanges.Count > 0)
            {
                // TimeRange is a struct, so this copies the first lane's range and widening it
                // leaves that lane's range as it is.
                m_timeRangeOverall = timeRanges[0];
                for (int ndx = 1; ndx < timeRanges.Count; ndx++)
                {
                    if (timeRanges[ndx].First < m_timeRangeOverall.First)
                    {
                        m_timeRangeOverall.First = timeRanges[ndx].First;
                    }
                    if (timeRanges[ndx].Last > m_timeRangeOverall.Last)
                    {
                        m_timeRangeOverall.Last = timeRanges[ndx].Last;
                    }
                }
            }
        }

        

        /// <summary>
        /// The linear Contains keeps each ID once and in first-seen order; the list holds only
        /// distinct IDs for one lane.
        /// </summary>
        private static void JoinNameID(List<NameID> ids, NameID id)
        {
            if (!ids.Contains(id)) { ids.Add(id); }
        }
     
        #endregion

        #region Catalog organization support

        /// <summary>
        /// An ascending copy of the lanes that had at least one item at the last EndAdd; changing
        /// it does not change the catalog.
        /// </summary>
        public List<int> GetLaneIDs()
        {
            List<int> laneIDs = new List<int>(m_laneNamesByLaneID.Keys);
            laneIDs.Sort();
            return laneIDs;
        }

        public NameSet GetNameSet(int laneID)
        {
            // Null for a lane outside 1 to the array length, and also for a slot with no name set.
            if (laneID >= 1 && laneID <= m_nameSetByLaneIndex.Length)
            {
                return m_nameSetByLaneIndex[laneID - 1];
            }

            return null;
        }

        /// <summary>
        /// Returns lane names for a lane.
        /// </summary>
        /// <param name="laneID">Lane number 1-8</param>
        /// <returns>A list of lane names</returns>
        public List<NameID> GetLaneNames(int laneID)
        {
            // Returns a copy; a lane with no items at the last EndAdd throws KeyNotFoundException
            // from the dictionary indexer.
            return (new List<NameID>(m_laneNamesByLaneID[laneID]));
        }

        /// <summary>
        /// Returns sensor names for a lane.
        /// </summary>
        /// <param name="laneID">Lane number 1-8</param>
        /// <returns>A list of sensor names</returns>
        public List<NameID> GetSensorNames(int laneID)
        {
            // Same copying and missing-lane behaviour as GetLaneNames.
            return (new List<NameID>(m_sensorNamesByLaneID[laneID]));
        }

        /// <summary>
        /// Returns part program names for a lane.
        /// </summary>
        /// <param name="laneID">Lane number 1-8</param>
        /// <returns>A list of part program names</returns>
        public List<NameID> GetPartProgramNames(int laneID)
        {
            // Same copying and missing-lane behaviour as GetLaneNames.
            return (new List<NameID>(m_partProgramNamesByLaneID[laneID]));
        }

        /// <summary>
        /// The result of one search: the criteria searched, the time stamps of the first and last
        /// hits, the hit count and the list indexes of those hits, with -1 for both indexes when
        /// nothing matched.
        /// </summary>
        public class FindResult
        {
            public readonly int LaneID;
            public readonly NameID LaneNameID;
            public readonly NameID SensorNameID;
            public readonly NameID PartProgramNameID;
            public readonly TimeRange TimeRange;
            public readonly int ItemCount;
            public readonly int FirstIndex, LastIndex;

            /// <summary>
            /// To create a FindResult representing the absence of any items, use the constructor
            /// FindResult(0, 0, 0, 0, new TimeRange(),0,-1,-1)
            /// </summary>
            public FindResult(int laneID, NameID laneNameID, NameID sensorNameID, NameID partProgramNameID, TimeRange timeRange, int itemCount, int firstIndex, int lastIndex)
            {
                LaneID = laneID;
                LaneNameID = laneNameID;
                SensorNameID = sensorNameID;
                PartProgramNameID = partProgramNameID;
                TimeRange = timeRange;
                ItemCount = itemCount;
                FirstIndex = firstIndex;
                LastIndex = lastIndex;
            }

            public FindResult(FindResult src)
            {
                // Copies field by field; TimeRange is a struct, so the copy holds its own range
                // value.
                LaneID = src.LaneID;
                LaneNameID = src.LaneNameID;
                SensorNameID = src.SensorNameID;
                PartProgramNameID = src.PartProgramNameID;
                TimeRange = src.TimeRange;
                ItemCount = src.ItemCount;
                FirstIndex = src.FirstIndex;
                LastIndex = src.LastIndex;
            }
        }

        /// <summary>
        /// Search the catalog for items with specified names
        /// </summary>
        /// <param name="laneID"></param>
        /// <param name="laneNameID"></param>
        /// <param name="sensorNameID"></param>
        /// <param name="partProgramNameID"></param>
        /// <returns></returns>
        public FindResult FindItems(int laneID, NameID laneNameID, NameID sensorNameID, NameID partProgramNameID)
        {
            // Passing -1 for both indexes scans the whole list forwards with no limit on hits, and
            // the range from MinValue to MaxValue accepts every stamp.
            return FindItems(laneID, laneNameID, sensorNameID, partProgramNameID, new TimeRange(DateTime.MinValue, DateTime.MaxValue), -1, -1, 0);
        }

        public FindResult FindItems(FindResult oldResult, TimeRange reducedTimeRange)
        {
            // Rescans only the indexes of the earlier hits with a new time range, so a narrowed
            // range costs no more than the old span; an earlier empty result has -1 indexes and so
            // rescans the whole list.
            return FindItems(oldResult.LaneID, oldResult.LaneNameID, oldResult.SensorNameID, oldResult.PartProgramNameID, reducedTimeRange, oldResult.FirstIndex, oldResult.LastIndex, 0);
        }

        /// <summary>
        /// ndxFirst and ndxLast give both the span and the direction: when ndxFirst is greater than
        /// ndxLast, the span is walked backwards from the larger index down to the smaller. Both
        /// ends are inclusive, and a negative end is open, meaning 0 at the low end or the last
        /// item at the high end. An nMaxReturnCount of 0 returns all hits; a positive value stops
        /// after that many.
        /// </summary>
        private FindResult FindItems(int laneID, NameID laneNameID, NameID sensorNameID, NameID partProgramNameID, TimeRange timeRange, int ndxFirst, int ndxLast, int nMaxReturnCount)
        {
            // An empty catalog returns the no-match result before any index is read.
            if (m_items.Count == 0) { return new FindResult(laneID, laneNameID, sensorNameID, partProgramNameID, new TimeRange(), 0, -1, -1); }

            //Initialize
            bool firstResult = true;
            int nItemCount = 0;

            // Equal indexes count as forwards, so (-1, -1) scans the whole list forwards.
            bool getNext = (ndxFirst <= ndxLast);

            if (!getNext) //swap
            {
                int temp = ndxFirst;
                ndxFirst = ndxLast;
                ndxLast = temp;
            }

            // Example: Navigator.Previous at index 10 with the first match at 3 passes (9, 3);
            // after the swap the bounds become 3 and 10, and the loop runs from 9 down to 3.
            int ndxFirstAbsolute = (ndxFirst >= 0) ? ndxFirst : 0;
            // The +1 makes the high bound exclusive for the loop while the caller's index stays
            // inclusive.
            int ndxLastAbsolute = (ndxLast >= 0) ? ndxLast + 1 : m_items.Count;
            int step = (getNext) ? 1 : -1;

            //Results
            int ndxFirstResult = -1, ndxLastResult = -1;

            //Search data
            for (int ndx = (getNext) ? ndxFirstAbsolute : ndxLastAbsolute - 1; getNext ? ndx < ndxLastAbsolute : ndx >= ndxFirstAbsolute; ndx += step)
            {
                Item item = m_items[ndx];
                // All four IDs must match exactly and the stamp must lie within the range, both
                // ends included.
                if (item.LaneID  == laneID &&
                    item.LaneNameID == laneNameID &&
                    item.SensorNameID == sensorNameID &&
                    item.PartProgramNameID == partProgramNameID &&
                    item.TimeStamp >= timeRange.First && item.TimeStamp <= timeRange.Last)
                {
                    // FirstIndex is the first hit in scan order, so on a backwards scan it is the
                    // highest matching index, the match nearest to where the scan began.
                    if (firstResult)
                    {
                        ndxFirstResult = ndx;
                        ndxLastResult = ndx;
                        firstResult = false;
                    }
                    else
                    {
                        ndxLastResult = ndx;
                    }
                    nItemCount++;
                    if (nMaxReturnCount > 0)
                    {
                        if (nItemCount >= nMaxReturnCount)
                        {
                            break;
                        }
                    }
                }
            }

            //Return result
            if (nItemCount == 0)
            {
                return new FindResult(laneID, laneNameID, sensorNameID, partProgramNameID, new TimeRange(), 0, -1, -1);
            }
            else
            {
                // The range comes from the stamps of the first and last hits in scan order; on a
                // forwards scan of a time-sorted list that runs from earliest to latest.
                TimeRange actualTimeRange = new TimeRange(m_items[ndxFirstResult].TimeStamp, m_items[ndxLastResult].TimeStamp);
                return new FindResult(laneID, laneNameID, sensorNameID, partProgramNameID, actualTimeRange, nItemCount, ndxFirstResult, ndxLastResult);
            }
        }

        /// <summary>
        /// Walks the items that match one fixed set of criteria one at a time in list order,
        /// holding no list of its own; each move is a fresh search of the catalog.
        /// </summary>
        public class Navigator
        {
            #region Attributes

            /// <summary>
            /// The stored indexes are positions in this catalog's item list and would point at
            /// other items if that list were re-sorted by a later EndAdd.
            /// </summary>
            DefectDataCatalog m_outer = null;
            private readonly int m_laneID;
            private readonly NameID m_laneNameID;
            private readonly NameID m_sensorNameID;
            private readonly NameID m_partProgramNameID;
            private readonly TimeRange m_timeRange;

            public Item _CurrentItem { get { return m_outer.GetItem(m_ndxCurrent); } }
            public int _CurrentItemIndex { get { return m_ndxCurrent; } }
            public int _CurrentStepIndex { get { return m_ndxStep; } }

            /// <summary>
            /// -1 until the first search; after that, the index in the catalog list of the current
            /// match.
            /// </summary>
            int m_ndxCurrent = -1;

            //These indexes include all items in order in the overall database that have matching names
            int m_ndxFirst = -1;
            int m_ndxLast = -1;
            /// <summary>
            /// Negative means not yet searched; EnsureInitialized fills this and the two indexes
            /// above from one full search.
            /// </summary>
            int m_nItems = -1;

            /// <summary>
            /// -1 if this navigator has not been initialized.
            /// </summary>
            int m_ndxStep = -1;

            #endregion

            #region Construction

            public Navigator(DefectDataCatalog outer, int laneID, NameID laneNameID, NameID sensorNameID, NameID partProgramNameID, TimeRange timeRange)
            {
                m_outer = outer; m_laneID = laneID; m_laneNameID = laneNameID; m_sensorNameID = sensorNameID; m_partProgramNameID = partProgramNameID; m_timeRange = timeRange;
            }

            /// <summary>
            /// Reports whether any of the five criteria differ from the stored ones, so a navigator
            /// with matching criteria can be reused with its current position.
            /// </summary>
            public bool InitializersDiffer(int laneID, NameID laneNameID, NameID sensorNameID, NameID partProgramNameID, TimeRange timeRange)
            {
                return m_laneID != laneID || m_laneNameID != laneNameID || m_sensorNameID != sensorNameID || m_partProgramNameID != partProgramNameID || m_timeRange != timeRange;
            }

            #endregion

            #region Internal

            /// <summary>
            /// Do whatever processing is required to ensure this object is ready to navigate.
            /// </summary>
            private void EnsureInitialized()
            {
                // Runs only once, because the search sets m_nItems to zero or more. The current
                // index starts at the first match, but m_ndxStep stays -1 until First or Last sets
                // it.
                if (m_nItems < 0)
                {
                    FindResult result = m_outer.FindItems(m_laneID, m_laneNameID, m_sensorNameID, m_partProgramNameID, m_timeRange, -1, -1, 0);
                    m_ndxFirst = result.FirstIndex;
                    m_ndxLast = result.LastIndex;
                    m_ndxCurrent = m_ndxFirst;
                    m_nItems = result.ItemCount;
                }
            }

            #endregion

            #region Public

            public bool HasNext()
            {
                EnsureInitialized();
                // m_ndxLast is itself a match, so a current index below it means at least one more
                // match lies ahead.
                return m_nItems != 0 && m_ndxCurrent < m_ndxLast;
            }

            public bool HasPrevious()
            {
                EnsureInitialized();
                return m_nItems != 0 && m_ndxFirst < m_ndxCurrent;
            }

            /// <summary>
            /// Moves to the first match and sets the step index to 0; returns false when nothing
            /// matched.
            /// </summary>
            public bool First()
            {
                EnsureInitialized();

                if (m_nItems == 0)
                {
                    return false;
                }
                else
                {
                    m_ndxCurrent = m_ndxFirst;
                    m_ndxStep = 0;
                    return true;
                }
            }

            public bool Last()
            {
                EnsureInitialized();

                if (m_nItems == 0)
                {
                    return false;
                }
                else
                {
                    m_ndxCurrent = m_ndxLast;
                    // The last step index is the hit count minus one, e.g. 5 matches give step 4,
                    // so stepping back with Previous counts down to 0 at the first match.
                    m_ndxStep = (m_nItems - 1);
                    return true;
                }
            }

            public bool Step(Misc.Enumerations.NextOrPrevious direction)
            {
                // Any direction other than Next is treated as Previous.
                return ((direction == Misc.Enumerations.NextOrPrevious.Next) ? Next() : Previous());
            }

            public bool HasStep(Misc.Enumerations.NextOrPrevious direction)
            {
                return ((direction == Misc.Enumerations.NextOrPrevious.Next) ? HasNext() : HasPrevious());
            }

            public bool Next()
            {
                EnsureInitialized();

                if (m_nItems == 0 || m_ndxCurrent == m_ndxLast) { return false; }

                // Searches forwards from the index after the current one up to the last match for
                // a single hit and moves there; since that span ends at a known match, a hit is
                // found whenever the guard above passes.
                FindResult result = m_outer.FindItems(m_laneID, m_laneNameID, m_sensorNameID, m_partProgramNameID, m_timeRange, m_ndxCurrent + 1, m_ndxLast, 1);
                m_ndxCurrent = result.FirstIndex;


                // The step index moves by one with each move, counting matches from the first once
                // First or Last has set it.
                m_ndxStep++;

                return result.ItemCount > 0;
            }

            public bool Previous()
            {
                // Unlike Next, this does not call EnsureInitialized; on a navigator that has not
                // searched yet, current and first are both -1, so the guard returns false without
                // searching.
                if (m_nItems == 0 || m_ndxCurrent <= m_ndxFirst) { return false; }

                // Scans backwards from the index before the current one down to the first match
                // and takes the nearest hit; the example at the bounds in FindItems traces the
                // numbers.
                FindResult result = m_outer.FindItems(m_laneID, m_laneNameID, m_sensorNameID, m_partProgramNameID, m_timeRange, m_ndxCurrent - 1, m_ndxFirst, 1);
                m_ndxCurrent = result.FirstIndex;

                m_ndxStep--;

                return result.ItemCount > 0;
            }

            #endregion
        }

        /// <summary>
        /// A plain record with public mutable fields; the catalog reads TimeStamp, LaneID, the
        /// three name IDs and FilePos.
        /// </summary>
        public class Item
        {
            #region Attributes

            public DateTime TimeStamp;
            public int LaneID;
            public NameID LaneNameID;

            public NameID SensorNameID;

            public NameID PartProgramNameID;

            public long FilePos;
            public int CatalogIndex;
            public int CatalogCycle;

            #endregion

            #region Misc

            public override string ToString()
            {
                // Writes the file position, then the lane ID after L, and the lane name, sensor
                // name and part program name IDs after the letters l, s and p.
                return "" + FilePos + " L" + LaneID + " l" + LaneNameID + " s" + SensorNameID + " p" + PartProgramNameID;
            }

            #endregion

            #region Sorting support

            public static void SortByTime(List<Item> items)
            {
                // A first pass checks for ascending order and sorts only when some pair is out of
                // order, so an already sorted list costs one scan. List.Sort is not stable, so
                // items with equal stamps may change their relative order when a sort does run.
                bool okSoFar = true;
                for (int ndx = 1; ndx < items.Count; ndx++)
                {
                    if (items[ndx - 1].TimeStamp.CompareTo(items[ndx].TimeStamp) > 0)
                    {
                        okSoFar = false;
                        break;
                    }
                }
                if (!okSoFar)
                {
                    items.Sort(new Comparison<Item>(delegate(Item lhs, Item rhs) { return (lhs.TimeStamp.CompareTo(rhs.TimeStamp)); }));
                }
            }

            #endregion
        }

        #endregion

    }
}
