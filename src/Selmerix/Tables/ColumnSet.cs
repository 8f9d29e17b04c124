using System.Data;
using System.Collections;
using System.Collections.Generic; // List, IEnumerable, maybe others

using LogReading;

using Misc.Exceptions;

namespace Selmerix.Tables
{
    /// <summary>
    /// Handles the creation of the set of columns for a particular ViewConfiguration
    /// </summary>
    public class ColumnSet : IEnumerable<DataColumn>
    {
        public System.Collections.Generic.List<DataColumn> _Columns
        {
            get
            {
                // Returns a copy, so callers can't reorder or change the internal column list.
                return new List<DataColumn>(m_columns);
            }
        }

        public LogReading.LogColumn GetColumnIndexer(DataColumn column)
        {
            // Throws KeyNotFoundException for a column that wasn't created by this set.
            return m_columnTypeByKey[column.ColumnName];
        }

        // Helper functions
        private static string MakeLaneName(LaneDescriptor lane)
        {
            if (lane == null)
            {
                return "Lane?";
            }

            if (lane._LaneName == null)
            {
                return "Lane " + lane._LaneIndex;
            }
            else
            {
                return lane._LaneName;
            }
        }

        private static string MakeSensorBaseName(SensorDescriptor sensor)
        {
            if (sensor == null)
            {
                return "sensor?";
            }

            if (sensor._SensorName == null)
            {
                return "Sensor " + sensor._SensorIndex;
            }
            else
            {
                return sensor._SensorName;
            }
        }

        private static string MakeSensorName(LaneDescriptor lane, SensorDescriptor sensor)
        {
            return MakeLaneName(lane) + " " + MakeSensorBaseName(sensor);
        }

        // Member variables We use two distinct data structures. We need to keep the columns in the
        // order we add them, and we need to know what kind of column we want a given column to be.

        private readonly List<DataColumn> m_columns = new List<DataColumn>();
        /// <summary>
        /// Key is the DataColumn name. AddColumn throws on a duplicate key, so every column name
        /// must be unique.
        /// </summary>
        private readonly Dictionary<string, LogColumn> m_columnTypeByKey = new Dictionary<string, LogColumn>();

        /// <summary>
        /// The column goes into both structures at once, which keeps the ordered list and the
        /// lookup in step.
        /// </summary>
        private void AddColumn(string key, System.Type type, string caption, LogColumn logColumn)
        {
            DataColumn dc = new DataColumn(key, type);
            dc.Caption = caption;
            m_columns.Add(dc);
            m_columnTypeByKey.Add(key, logColumn);
        }

        internal ColumnSet(LogTable table, SystemDescriptor systemDescriptor, ViewConfiguration viewConfiguration)
        {
            // Useful bits of information that we'll hold on to, for convenience
            Selmerix.Localization.Msg.Mode mode = viewConfiguration._MsgMode;
            var columnsShown = viewConfiguration._ColumnsShown;

            // Walks the table's columns in order. Columns with no LogColumn are left out of this
            // view.
            int count = table.Columns.Count;
            for (int i = 0; i < count; i++)
            {
                // 'maybeColumn' is the type of column we want this to be, or null to indicate that
                // we don't want it to appear in this type of view, or it's just not in view ever.
                LogColumn? maybeColumn = table.GetColumnIndexer(i);
                if (maybeColumn != null)
                {
                    System.Type columnDataType = table.Columns[i].DataType;
                    Selmerix.Localization.Msg columnKeyMsg = Selmerix.Localization.Msg.L("@" + maybeColumn ?? "Unknown");
                    Selmerix.Localization.Msg columnCaptionMsg = maybeColumn != null
                            ? LogReading.LogColumnHelper.GetColumnOrganizerCaption_(maybeColumn.Value) ?? Selmerix.Localization.Msg.L("@Unknown")
                            : Selmerix.Localization.Msg.L("@Unknown");

                    // Turn Msg's into DataColumn friendly strings
                    string key = columnKeyMsg.makeHumanReadableString(mode);
                    string caption = columnCaptionMsg.makeHumanReadableString(mode);

                    // some columns require expansion for one of the sensors
                    if (maybeColumn == LogColumn.State_Alarms_Detail && maybeColumn != null)
                    {
                        // for each lane
                        for (int laneIndex = 0; laneIndex < systemDescriptor._LaneTracker._LanesFound.Count; laneIndex++)
                        {
                            LaneDescriptor lane = systemDescriptor._LaneTracker._LanesFound[laneIndex];
                            if (lane == null)
                            {
                                continue;
                            }

                            // The lane's position in LanesFound is the index passed here.
                            SensorTracker tracker = systemDescriptor.GetSensorsForLane(laneIndex);
                            if (tracker == null)
                            {
                                continue;
                            }

                            // for each sensor in that lane
                            for (int sensorIndex = 0; sensorIndex < tracker._SensorsFound.Count; sensorIndex++)
                            {
                                SensorDescriptor sensor = tracker._SensorsFound[sensorIndex];

                                // limit actual columns added to only the ones we actually
                                // know have sensors there (ie, they have a real name)
                                if (sensor == null || sensor._SensorName == null)
                                {
                                    continue;
                                }

                                // expand the key so it's not just "Eject Permit" but "Lane 1 Eject Permit"
                                key = MakeSensorName(lane, sensor);

                                // just so there's something and we can have monolithic view without a lot of changes
                                AddColumn(key, columnDataType, caption, maybeColumn.Value);
                            }
                        }
                    }
                    else
                    {
                        // just so there's something and we can have monolithic view without a lot of changes
                        AddColumn(key, columnDataType, caption, maybeColumn.Value);
                    }
                }
            }
        }

        IEnumerator<DataColumn> IEnumerable<DataColumn>.GetEnumerator()
        {
            // Enumerates the internal list directly, in the order the columns were added.
            return m_columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<DataColumn>)this).GetEnumerator();
        }
    }
}
