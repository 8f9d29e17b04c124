/*
 * Keeps a flat array of change records, each tying a part ID to a kind code and a raw 64-bit
 * value, and turns it into per-kind change logs. Every public Get method calls a private overload
 * of the same name twice: first with a null array to count entries, then with an array of exactly
 * that count to fill. The Items contents must therefore stay the same between the two passes. An
 * entry is reported only when its decoded value differs from the last value reported for that
 * kind. Sync times and the two group sensor halves are each built from two consecutive items.
 */
using System;
using System.Collections.Generic;
using Misc.Intellispec;
using Misc.Timing;
using Misc.Version;

namespace SnapshotSampling
{
    /// <summary>
    /// This manages a set of "snapshots" about the configuration of a device. This includes:
    /// * Inspection ID
    /// * Part Program
    /// 
    /// By having snapshots of the configuration changes over every part, we can easily
    /// separate out the information based on how the information changes over time.
    /// </summary>
    class ChangeHistory
    {
        /// <summary>
        /// Sequential layout with Pack = 1 keeps the fields in their declared order, with no
        /// padding bytes between PartID, the 8-byte Value and the 1-byte What code.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct Item
        {
            /// <summary>
            /// For sync records, the session ID and high-resolution tick count in this part ID are
            /// read as data, not only as a key.
            /// </summary>
            public FullyUniquePartID PartID;
            /// <summary>
            /// Raw payload whose meaning depends on What. It is private, so callers read it only
            /// through the decoding TryGet methods below or through ToString.
            /// </summary>
            long Value;
            WhatChanged What;

            public override string ToString()
            {
                // Prints the undecoded Value, so a version shows as its packed 64-bit number
                // rather than as major and minor.
                return What + " changed to " + Value + " @" + PartID;
            }

            /// <summary>
            /// Succeeds only for PartProgram items and converts Value straight to PartProgramID.
            /// For any other kind, the out pair is default and false is returned, which lets the
            /// change scans skip the item.
            /// </summary>
            public bool TryGet(out KeyValuePair<FullyUniquePartID, PartProgramID> partProgram)
            {
                if (What == WhatChanged.PartProgram)
                {
                    partProgram = new KeyValuePair<FullyUniquePartID, PartProgramID>(PartID, (PartProgramID)Value);
                    return true;
                }
                else
                {
                    partProgram = new KeyValuePair<FullyUniquePartID, PartProgramID>();
                    return false;
                }
            }

            public bool TryGetPartProgramVersion(out KeyValuePair<FullyUniquePartID, Misc.Version.Version> partProgramVersion)
            {
                if (What == WhatChanged.PartProgramVersion)
                {
                    // Value packs the major number in the high 32 bits and the minor number in the
                    // low 32: for example, 0x0000000300000005 gives major 3 and minor 5.
                    int minor = (int)(Value & 0xffffffffL);
                    int major = (int)(Value >> 32);
                    var version = new Misc.Version.Version(major, minor);

                    partProgramVersion = new KeyValuePair<FullyUniquePartID, Misc.Version.Version>(PartID, version);
                    return true;
                }
                else
                {
                    partProgramVersion = new KeyValuePair<FullyUniquePartID, Misc.Version.Version>();
                    return false;
                }
            }

            /// <summary>
            /// Returns Value unchanged for the group 1 to 8 sensor kind. The 9 to 16 variant below
            /// works the same way for its own kind, and GetGroupContainsSensorChanges combines the
            /// two.
            /// </summary>
            public bool TryGetGroup1To8ContainsSensors(out KeyValuePair<FullyUniquePartID, long> groupContainsSensors)
            {
                if (What == WhatChanged.Group1To8ContainsSensor)
                {
                    groupContainsSensors = new KeyValuePair<FullyUniquePartID, long>(PartID, Value);
                    return true;
                }
                else
                {
                    groupContainsSensors = new KeyValuePair<FullyUniquePartID, long>();
                    return false;
                }
            }

            public bool TryGetGroup9To16ContainsSensors(out KeyValuePair<FullyUniquePartID, long> groupContainsSensors)
            {
                if (What == WhatChanged.Group9To16ContainsSensor)
                {
                    groupContainsSensors = new KeyValuePair<FullyUniquePartID, long>(PartID, Value);
                    return true;
                }
                else
                {
                    groupContainsSensors = new KeyValuePair<FullyUniquePartID, long>();
                    return false;
                }
            }

            public bool TryGetGroupPartTypeID(out KeyValuePair<FullyUniquePartID, GroupPartTypeID> groupPartTypeID)
            {
                if (What == WhatChanged.GroupPartTypeID)
                {
                    // Value holds an index that is narrowed to int and turned back into an ID by
                    // GroupPartTypeID.FromIndex.
                    groupPartTypeID = new KeyValuePair<FullyUniquePartID, GroupPartTypeID>(PartID, GroupPartTypeID.FromIndex((int)Value));
                    return true;
                }
                else
                {
                    groupPartTypeID = new KeyValuePair<FullyUniquePartID, GroupPartTypeID>();
                    return false;
                }
            }

            /// <summary>
            /// Static because one sync record spans two items: item0 must be SyncTime and the item
            /// directly after it must be HighResFrequency_Hz. The result is keyed by item0's
            /// session ID and ties a wall-clock time to a high-resolution tick count at the given
            /// frequency.
            /// </summary>
            public static bool TryGetSyncTime(Item item0, Item item1, out KeyValuePair<int, HighResTimeRef> syncTimeBySessionID)
            {
                if (item0.What == WhatChanged.SyncTime
                    && item1.What == WhatChanged.HighResFrequency_Hz)
                {
                    HighResTimeRef timeRef;
                    timeRef.Frequency_Hz = item1.Value;
                    // The reference ticks come from item0's part ID, not from Value, because
                    // item0's Value carries the Unix time converted on the next line.
                    timeRef.RefHighResTicks = item0.PartID.HighResCounterTicks;
                    timeRef.RefTime = Misc.DateAndTime.UnixTime.ToDateTime(item0.Value);

                    syncTimeBySessionID = new KeyValuePair<int,HighResTimeRef>(item0.PartID.IntellispecSessionID, timeRef);
                    return true;
                }
                else
                {
                    syncTimeBySessionID = new KeyValuePair<int,HighResTimeRef>();
                    return false;
                }
            }
        }

        /// <summary>
        /// Codes that describe what this item describes
        /// </summary>
        enum WhatChanged : byte
        {
            None = 0,
            PartProgram,
            PartProgramVersion,
            GroupModified,
            Group1To8ContainsSensor,
            Group9To16ContainsSensor,
            GroupPartTypeID,
            InspectionModified,
            SyncTime,
            HighResFrequency_Hz
        }

        public ChangeHistory(Item[] items)
        {
            Items = items;
        }

        public readonly Item[] Items;

        /// <summary>
        /// With null, this only counts; otherwise it also writes into syncTimes, which must hold at
        /// least the count returned by a null pass. Each adjacent pair is tested, so one item can
        /// be the second of one test and the first of the next.
        /// </summary>
        int GetSyncTimesBySessionID(KeyValuePair<int, HighResTimeRef>[] syncTimes)
        {
            bool nullSyncTimes = (syncTimes == null);

            int syncTimeCount = 0;
            // Starts at 0, so a pair for session 0 is skipped unless another session was recorded
            // just before it. Only consecutive recorded duplicates are dropped: sessions 5, 5, 7,
            // 5 give entries for 5, 7 and 5.
            int lastSessionID = 0;

            // Stops one short of the end because each test reads Items[i + 1]. With zero or one
            // item, the loop does not run and the result is 0.
            for (int i = 0; i < Items.Length - 1; i++)
            {
                KeyValuePair<int, HighResTimeRef> syncTimeBySession;
                if (Item.TryGetSyncTime(Items[i], Items[i + 1], out syncTimeBySession))
                {
                    // Have to skip adjacent equal cases
                    if (Items[i].PartID.IntellispecSessionID != lastSessionID)
                    {
                        if (!nullSyncTimes)
                        {
                            syncTimes[syncTimeCount] = syncTimeBySession;
                        }

                        syncTimeCount++;
                        lastSessionID = Items[i].PartID.IntellispecSessionID;
                    }
                }
            }

            return syncTimeCount;
        }

        /// <summary>
        /// Count pass, allocate, then fill pass, so the array length equals the number of entries
        /// written.
        /// </summary>
        public KeyValuePair<int, HighResTimeRef>[] GetSyncTimes()
        {
            int count = GetSyncTimesBySessionID(syncTimes: null);

            KeyValuePair<int, HighResTimeRef>[] syncTimes = new KeyValuePair<int, HighResTimeRef>[count];

            GetSyncTimesBySessionID(syncTimes);

            return syncTimes;
        }
        
        /// <summary>
        /// Counts the points where the combined group sensor values change, and records them when
        /// changes is non-null. A group 1-8 item is paired with the next item only when that item
        /// has the same PartID and is a group 9-16 item; both are then consumed. A lone 1-8 or lone
        /// 9-16 item is also accepted, with the missing half left as 0.
        /// </summary>
        int GetGroupContainsSensorChanges(KeyValuePair<FullyUniquePartID, WalkByGroupContainsSensors>[] changes)
        {
            bool nullChanges = (changes == null);
            WalkByGroupContainsSensors lastGroupContainsSensors = new WalkByGroupContainsSensors();

            int changeCount = 0;

            for (int i = 0; i < Items.Length; i++)
            {
                KeyValuePair<FullyUniquePartID, long> group1To8ContainsSensors, group9To16ContainsSensors;

                int matchCount = 0;

                if (Items[i].TryGetGroup1To8ContainsSensors(out group1To8ContainsSensors))
                {
                    matchCount++;

                    group9To16ContainsSensors = new KeyValuePair<FullyUniquePartID, long>();
                    // The bounds check guards the look-ahead. A 9-16 item for a different part is
                    // not paired here and is read on its own in the next iteration.
                    if (i < Items.Length - 1
                        && Items[i + 1].PartID == Items[i].PartID
                        && Items[i + 1].TryGetGroup9To16ContainsSensors(out group9To16ContainsSensors))
                    {
                        matchCount++;
                    }
                }
                else
                    // Group1To8 not found, but Group9To16 found (give preference to group 1-8)
                    if (Items[i].TryGetGroup9To16ContainsSensors(out group9To16ContainsSensors))
                    {
                        matchCount++;
                    }

                if (matchCount > 0)
                {
                    // A failed TryGet sets its out pair to default, so the absent half here is 0:
                    // a lone 9-16 value of 3 yields the pair (0, 3).
                    WalkByGroupContainsSensors groupContainsSensors = new WalkByGroupContainsSensors(
                        group1To8ContainsSensors.Value,
                        group9To16ContainsSensors.Value);

                    // lastGroupContainsSensors starts as the parameterless-constructed value, so a
                    // first combination equal to it is not reported.
                    if (groupContainsSensors != lastGroupContainsSensors)
                    {
                        if (!nullChanges)
                        {
                            changes[changeCount] = new
                                KeyValuePair<FullyUniquePartID, WalkByGroupContainsSensors>(
                                    Items[i].PartID, groupContainsSensors);
                        }

                        changeCount++;

                        lastGroupContainsSensors = groupContainsSensors;
                    }

                    // If we had to pull 2 items out, increment i
                    if (matchCount == 2)
                        i++;
                }
            }

            return changeCount;
        }

        /// <summary>
        /// The fill pass must find the same changes as the count pass, or the array would be too
        /// short or left partly default.
        /// </summary>
        public KeyValuePair<FullyUniquePartID, WalkByGroupContainsSensors>[] GetGroupContainsSensorChanges()
        {
            int count = GetGroupContainsSensorChanges(changes: null);

            KeyValuePair<FullyUniquePartID, WalkByGroupContainsSensors>[] changes 
                = new KeyValuePair<FullyUniquePartID, WalkByGroupContainsSensors>[count];

            GetGroupContainsSensorChanges(changes);

            return changes;
        }


        // ***************************************************************************************************
        // ***************************  All the various Get changes methods  *********************************
        // ***************************************************************************************************
        int GetGroupPartTypeChanges(KeyValuePair<FullyUniquePartID, GroupPartTypeID>[] changes)
        {
            // Uses the same count-then-fill contract as the sync-time scan. Because the scan
            // starts from default(GroupPartTypeID), a first item carrying the default ID is not
            // reported; after that, IDs A, A, B, A yield A, B, A.
            bool nullGroupPartTypeChanges = (changes == null);
            GroupPartTypeID lastGroupPartTypeID = default(GroupPartTypeID);

            int groupPartTypeChangeCount = 0;

            for (int i = 0; i < Items.Length; i++)
            {
                KeyValuePair<FullyUniquePartID, GroupPartTypeID> groupPartTypeID;
                if (Items[i].TryGetGroupPartTypeID(out groupPartTypeID) && groupPartTypeID.Value != lastGroupPartTypeID)
                {
                    lastGroupPartTypeID = groupPartTypeID.Value;

                    if (!nullGroupPartTypeChanges)
                    {
                        changes[groupPartTypeChangeCount] = groupPartTypeID;
                    }

                    groupPartTypeChangeCount++;
                }
            }


            return groupPartTypeChangeCount;
        }

        public KeyValuePair<FullyUniquePartID, GroupPartTypeID>[] GetGroupPartTypeChanges()
        {
            int count = GetGroupPartTypeChanges(changes: null);

            var changes = new KeyValuePair<FullyUniquePartID, GroupPartTypeID>[count];

            GetGroupPartTypeChanges(changes);

            return changes;
        }

        int GetPartProgramChanges(KeyValuePair<FullyUniquePartID, PartProgramID>[] changes)
        {
            bool nullPartProgramChanges = (changes == null);

            // Starts at Undefined, so a leading Undefined entry is not reported as a change.
            PartProgramID lastPartProgramID = PartProgramID.Undefined;

            int partProgramChangeCount = 0;

            for (int i = 0; i < Items.Length; i++)
            {
                KeyValuePair<FullyUniquePartID, PartProgramID> partProgramID;
                // Items of other kinds fail TryGet and are skipped without resetting
                // lastPartProgramID, so changes are tracked across interleaved kinds.
                if (Items[i].TryGet(out partProgramID) && partProgramID.Value != lastPartProgramID)
                {
                    lastPartProgramID = partProgramID.Value;

                    if (!nullPartProgramChanges)
                    {
                        changes[partProgramChangeCount] = partProgramID;
                    }

                    partProgramChangeCount++;
                }
            }


            return partProgramChangeCount;
        }

        public KeyValuePair<FullyUniquePartID, PartProgramID>[] GetPartProgramChanges()
        {
            int count = GetPartProgramChanges(changes: null);

            var changes = new KeyValuePair<FullyUniquePartID, PartProgramID>[count];

            GetPartProgramChanges(changes);

            return changes;
        }

        int GetPartProgramVersionChanges(KeyValuePair<FullyUniquePartID, Misc.Version.Version>[] changes)
        {
            bool nullChanges = (changes == null);

            // Because comparison starts against Empty, an Empty version as the first entry is not
            // reported.
            Misc.Version.Version lastPartProgramVersion = Misc.Version.Version.Empty;

            int count = 0;

            for (int i = 0; i < Items.Length; i++)
            {
                KeyValuePair<FullyUniquePartID, Misc.Version.Version> partProgramVersion;

                if (Items[i].TryGetPartProgramVersion(out partProgramVersion)
                    && partProgramVersion.Value != lastPartProgramVersion)
                {
                    lastPartProgramVersion = partProgramVersion.Value;

                    if (!nullChanges)
                    {
                        changes[count] = partProgramVersion;
                    }

                    count++;
                }
            }


            return count;
        }

        /// <summary>
        /// Scans Items twice with an allocation in between; the second scan writes exactly count
        /// entries.
        /// </summary>
        public KeyValuePair<FullyUniquePartID, Misc.Version.Version>[] GetPartProgramVersionChanges()
        {
            int count = GetPartProgramVersionChanges(changes: null);

            var changes = new KeyValuePair<FullyUniquePartID, Misc.Version.Version>[count];

            GetPartProgramVersionChanges(changes);

            return changes;
        }

    }
}
