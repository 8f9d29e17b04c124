/*
 * Holds the helper types that the alarm configuration form uses to number alarm sources across
 * lanes, group them into joined sets, and show them as grid rows and list items.
 * `GlobalSourceIndex.Factory` turns a 1-based lane ID plus a per-lane source index into one flat
 * index, using running offsets built from each lane's source count. `SharingPartition` takes those
 * flat indices and tracks which sources are joined, through a partition id per source and a member
 * count per partition id. `SharingLink` wraps one source as a checked row whose `Special` column
 * marks settings that differ from the display or the edit. `AlarmSelection` and `LaneSelection`
 * are list entries compared by alarm value or lane index.
 */
using System;
using System.Windows.Forms;
using Misc.Enumerations;
using Misc.GUI;
using Misc.Intellispec;
using PopupDialogLib;
using RemoteClassLib;
using Lane_GUI.Alarms;
using LaneConfigurationLib;
using Misc.Exceptions;
using System.ComponentModel;

namespace Lane_GUI
{
    public partial class FormAlarmConfigurationV2 : PShadowForm
    {
        /// <summary>
        /// A flat index over the sources of all lanes. The constructor is private, so outside code
        /// gets one only from `Factory.Create` or as the default value 0.
        /// </summary>
        public struct GlobalSourceIndex
        {
            public readonly int GlobalIndex;

            // Implicit conversion to int supports passing instances to methods expecting indices/integers
            public static implicit operator int(GlobalSourceIndex ndx)
            {
                return ndx.GlobalIndex;
            }

            private GlobalSourceIndex(int globalIndex)
            {
                GlobalIndex = globalIndex;
            }

            // Construct instances of wrapping struct when you want to generate a new GlobalSourceIndex
            // from a {LaneID, AlarmSourceIndex} pair
            public class Factory
            {
                /// <summary>
                /// Index `i` holds the number of sources in every lane before lane `i + 1`, which
                /// is the flat index of that lane's first source.
                /// </summary>
                private readonly int[] SourceOffsetByLaneIndex;

                public readonly int TotalSources;

                /// <summary>
                /// Builds running offsets. For example, counts {3, 2, 4} give offsets {0, 3, 5} and
                /// `TotalSources` 9.
                /// </summary>
                public Factory(int[] sourceCountByLaneIndex)
                {
                    SourceOffsetByLaneIndex = new int[sourceCountByLaneIndex.Length];

                    int totalSources = 0;

                    for (int i = 0; i < sourceCountByLaneIndex.Length; i++)
                    {
                        SourceOffsetByLaneIndex[i] = totalSources;
                        totalSources += sourceCountByLaneIndex[i];
                    }

                    TotalSources = totalSources;
                }

                /// <summary>
                /// `laneID` is 1-based and `laneSourceIndex` is not range-checked. With the offsets
                /// {0, 3, 5}, `Create(2, 1)` returns 3 + 1 = 4, and a `laneID` of 0 or greater than
                /// the lane count throws `IndexOutOfRangeException`.
                /// </summary>
                public GlobalSourceIndex Create(int laneID, int laneSourceIndex)
                {
                    return new GlobalSourceIndex(SourceOffsetByLaneIndex[laneID - 1] + laneSourceIndex);
                }
            }
        }

        /// <summary>
        /// There are as many partition ids as sources, and the counts always sum to the number of
        /// sources. A count of 0 marks a partition id that is free for reuse.
        /// </summary>
        private class SharingPartition
        {
            private readonly int[] PartitionIndexBySource;

            private readonly int[] SourceCountByPartitionIndex;

            /// <summary>
            /// Starts with every source alone: source `i` is in partition `i` and every count is 1.
            /// </summary>
            public SharingPartition(int nSources)
            {
                PartitionIndexBySource = new int[nSources];
                SourceCountByPartitionIndex = new int[nSources];

                for (int i = 0; i < PartitionIndexBySource.Length; i++)
                {
                    PartitionIndexBySource[i] = i;
                    SourceCountByPartitionIndex[i] = 1;
                }
            }

            /// <summary>
            /// Copies both arrays element by element, so joins made on the copy leave this instance
            /// unchanged.
            /// </summary>
            public SharingPartition Copy()
            {
                SharingPartition spCopy = new SharingPartition(PartitionIndexBySource.Length);

                for (int i = 0; i < PartitionIndexBySource.Length; i++)
                {
                    spCopy.PartitionIndexBySource[i] = PartitionIndexBySource[i];
                    spCopy.SourceCountByPartitionIndex[i] = SourceCountByPartitionIndex[i];
                }

                return spCopy;
            }

            /// <summary>
            /// Moves only `ndxSource` into the partition of `ndxSourceJoinedTo`, and the other
            /// members of its old partition stay where they are. With A and B in partition 0 and C
            /// in 2, `JoinToSource(A, C)` leaves B alone in 0 (count 1) and puts A and C in 2
            /// (count 2).
            /// </summary>
            public void JoinToSource(GlobalSourceIndex ndxSource, GlobalSourceIndex ndxSourceJoinedTo)
            {
                int ndxPart = PartitionIndexBySource[ndxSource];
                int ndxPartJoinedTo = PartitionIndexBySource[ndxSourceJoinedTo];

                // Sources that are already joined are left as they are, so the counts are not
                // changed twice.
                if (ndxPart != ndxPartJoinedTo)
                {
                    PartitionIndexBySource[ndxSource] = PartitionIndexBySource[ndxSourceJoinedTo];

                    SourceCountByPartitionIndex[ndxPartJoinedTo]++;
                    SourceCountByPartitionIndex[ndxPart]--;
                }
            }

            public bool AreJoined(GlobalSourceIndex ndxSourceLhs, GlobalSourceIndex ndxSourceRhs)
            {
                return PartitionIndexBySource[ndxSourceLhs] == PartitionIndexBySource[ndxSourceRhs];
            }

            /// <summary>
            /// Returns the number of other sources in the same partition: 0 for a source that is
            /// alone.
            /// </summary>
            public int NumberOfPeers(GlobalSourceIndex ndxSource)
            {
                int ndxPartition = PartitionIndexBySource[ndxSource];
                return SourceCountByPartitionIndex[ndxPartition] - 1;
            }

            /// <summary>
            /// Splits one source off into a partition of its own and leaves the rest of its group
            /// joined.
            /// </summary>
            public void Unjoin(GlobalSourceIndex ndxSource)
            {
                int ndxPartition = PartitionIndexBySource[ndxSource];

                // A source that is already alone is left in place.
                if (SourceCountByPartitionIndex[ndxPartition] > 1)
                {
                    int ndxNewPartition = ndxPartition;

                    // Finds the first free partition id. Because the counts sum to the number of
                    // ids and this partition holds at least two sources, some id has a count of 0.
                    for (int i = 0; i < SourceCountByPartitionIndex.Length; i++)
                    {
                        if (SourceCountByPartitionIndex[i] == 0)
                        {
                            ndxNewPartition = i;
                            break;
                        }
                    }

                    PartitionIndexBySource[ndxSource] = ndxNewPartition;

                    SourceCountByPartitionIndex[ndxPartition]--;
                    SourceCountByPartitionIndex[ndxNewPartition]++;
                }
            }

            /// <summary>
            /// Resets the instance to the same state the constructor produces.
            /// </summary>
            public void UnjoinAll()
            {
                for (int i = 0; i < PartitionIndexBySource.Length; i++)
                {
                    PartitionIndexBySource[i] = i;
                    SourceCountByPartitionIndex[i] = 1;
                }
            }
        }

        /// <summary>
        /// One checked row per alarm source; a separator row stands for a lane heading. `ItemA`
        /// shows the source name.
        /// </summary>
        private class SharingLink : CheckedRow
        {
			private static readonly string sAsterisk = char.ConvertFromUtf32(0x2733); // 0x2733 = Eight spoked asterisk.
			private static readonly string sEditChanged = sAsterisk;
			private static readonly string sDisplayDiffers =  char.ConvertFromUtf32(0x2260); // 0x2260 = Not equal to.
            private static readonly string sPlaceHolderDisp = char.ConvertFromUtf32(0x2007); // 0x2007 = Figure space
            private static readonly string sPlaceHolderEdit = char.ConvertFromUtf32(0x2001); //0x2001 = Em-sized space

            // The 'Special' string property marks sources whose alarm settings differ from the
            // displayed and/or the edited alarm configuration.
            private static bool ShowEditChanged = true;
            /// <summary>
            /// Both flags are static, so they apply to every row and decide the layout of
            /// `Special`.
            /// </summary>
            private static bool ShowDisplayDiffers = true;

            public readonly AlarmSourceEx Source;

            /// <summary>
            /// Set by the caller and read only by `Special`.
            /// </summary>
            public bool SettingsDifferFromDisplay;

            public bool SettingsDifferFromEdited;

            public bool IsSeparator;

            public int LaneID { get { return Source.LaneID; } }

            /// <summary>
            /// When both flags are on, the value is two characters: a display slot (not-equal sign
            /// or figure space) and an edit slot (asterisk or em space). The placeholders keep the
            /// column aligned. For example, differs from display and not from edit gives not-equal
            /// sign plus em space. `Browsable(true)` exposes the property to component-model
            /// browsing.
            /// </summary>
            [Browsable(true)]
            public string Special
            {
                get
                {
                    if (ShowEditChanged)
                    {
                        if (!ShowDisplayDiffers)
                        {
                            return (SettingsDifferFromEdited ? sEditChanged : "");
                        }

                        string valSettingsDiffer = sDisplayDiffers + sPlaceHolderEdit;
                        string valEditedChanged = sPlaceHolderDisp + sEditChanged;

                        if (SettingsDifferFromDisplay)
                        {
                            string val_TT = sDisplayDiffers + sEditChanged;

                            return (!SettingsDifferFromEdited ? valSettingsDiffer : val_TT);
                        }
                        else
                        {
                            string val_FF = sPlaceHolderDisp + sPlaceHolderEdit;

                            return (!SettingsDifferFromEdited ? val_FF : valEditedChanged);
                        }
                    }
                    else if (ShowDisplayDiffers)
                    {

                        return (!SettingsDifferFromDisplay
                                    ? sPlaceHolderDisp
                                    : sDisplayDiffers);
                    }
                    else
                    {
                        return "";
                    }
                }
                // Assigned values are discarded; the result always comes from the two flags.
                set { }
            }

            public SharingLink(AlarmSourceEx source)
            {
                ItemA = source.Name;

                Source = source;
            }

            /// <summary>
            /// Builds a heading row from a source with `AST_INVALID` type, the lane name as its
            /// name, and index 0.
            /// </summary>
            public static SharingLink Separator(int laneID, string sLaneName)
            {
                AlarmSourceEx source = new AlarmSourceEx(AlarmSourceType.AST_INVALID, sLaneName, laneID, 0);

                return new SharingLink(source){ IsSeparator = true };
            }

            public override string ToString()
            {
                // Produces "laneID.source", with " SEP" appended for separator rows.
                return Source.LaneID + "." + Source + (IsSeparator ? " SEP" : "");
            }
        }

        /// <summary>
        /// A list entry for one alarm enum value. Its enabled state is looked up on the owning form
        /// each time it is read.
        /// </summary>
        private class AlarmSelection
        {
            private readonly FormAlarmConfigurationV2 m_outer;

            public readonly Enum _Alarm;

            /// <summary>
            /// Returns false when the form has no edit context or has no settings for this alarm in
            /// that context.
            /// </summary>
            public bool _AlarmEnabled
            {
                get
                {
                    var editContext = m_outer.GetEditContext();

                    if (editContext != null)
                    {
                        var settings = m_outer.GetSettingsForAlarm(editContext.ChangeContext(_Alarm));

                        return (settings != null && settings.AlarmEnable);
                    }

                    return false;
                }
            }

            private static readonly string sCheckMark = char.ConvertFromUtf32(0x2713);

            public AlarmSelection(FormAlarmConfigurationV2 outer, Enum alarm)
            {
                m_outer = outer;

                _Alarm = alarm;
            }

            public override string ToString()
            {
                string sAlarmName = EnumGUITools.EnumGetItemDisplayName(_Alarm);

                // Disabled alarms get two spaces in place of the check mark, so their names stay
                // roughly aligned with checked ones.
                return (!_AlarmEnabled ? "  " + sAlarmName : sCheckMark + sAlarmName);
            }

            #region Equality

            /// <summary>
            /// Two nulls are equal through the first `ReferenceEquals` check, and one null against
            /// a non-null is not.
            /// </summary>
            public static bool operator ==(AlarmSelection lhs, AlarmSelection rhs)
            {
                if (ReferenceEquals(lhs, rhs))
                {
                    return true;
                }

                if (ReferenceEquals(null, rhs))
                {
                    return false;
                }

                if (ReferenceEquals(lhs, null))
                {
                    return false;
                }

                // `object.Equals` on boxed enums also compares the enum type, so equal numbers
                // from different alarm enums are not equal.
                return object.Equals(lhs._Alarm, rhs._Alarm);
            }

            public static bool operator !=(AlarmSelection lhs, AlarmSelection rhs)
            {
                return !(lhs == rhs);
            }

            public override bool Equals(object oRhs)
            {
                return (this == oRhs as AlarmSelection);
            }

            public override int GetHashCode()
            {
                // Hashes the same value that equality compares, so equal selections hash alike.
                return _Alarm.GetHashCode();
            }

            #endregion Equality

            #region Conversions

            public static explicit operator LaneAlarmType(AlarmSelection src)
            {
                // Unboxes the stored value; a null `src` throws `NullReferenceException`.
                return (LaneAlarmType)src._Alarm;
            }

            public static explicit operator SensorAlarmType(AlarmSelection src)
            {
                return (SensorAlarmType)src._Alarm;
            }

            public static explicit operator RejectorAlarmType(AlarmSelection src)
            {
                return (RejectorAlarmType)src._Alarm;
            }

            public static explicit operator MachinePartAlarmType(AlarmSelection src)
            {
                return (MachinePartAlarmType)src._Alarm;
            }

            public static implicit operator Enum(AlarmSelection src)
            {
                // A null selection converts to a null `Enum` instead of throwing.
                return (src != null ? src._Alarm : null);
            }

            #endregion Conversions
        }

        /// <summary>
        /// A lane list entry that displays `Name`. Equality and hashing use `Index` only.
        /// </summary>
        private class LaneSelection
        {
            public readonly int Index;

            public readonly string Name;

            public LaneSelection(int index, string sName)
            {
                Index = index;
                Name = sName;
            }

            public override string ToString()
            {
                return Name;
            }

            #region Equality

            public static bool operator ==(LaneSelection lhs, LaneSelection rhs)
            {
                if (ReferenceEquals(lhs, rhs))
                {
                    return true;
                }

                if (ReferenceEquals(lhs, null))
                {
                    return false;
                }

                if (ReferenceEquals(null, rhs))
                {
                    return false;
                }

                // Entries with the same index but different names are equal.
                return lhs.Index == rhs.Index;
            }

            public static bool operator !=(LaneSelection lhs, LaneSelection rhs)
            {
                return !(lhs == rhs);
            }

            public override bool Equals(object oRhs)
            {
                return (this == oRhs as LaneSelection);
            }

            public override int GetHashCode()
            {
                return Index;
            }

            #endregion Equality

            #region Conversions

            public static implicit operator Int32(LaneSelection src)
            {
                // A null selection converts to -1.
                return (src != null ? src.Index : -1);
            }

            #endregion Conversions
        }
    }
}
