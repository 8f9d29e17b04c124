// Stand-in for the real-time process's statistics based alarms (its checks of the parts against the alarm settings
// that the lane saved): each enabled statistics alarm of the lane, its sensors and its machine parts, as the alarm
// section of the lane's configuration file (<base>\Lane N\Configuration\Configuration.SC) names it, is checked over
// the parts made (Parts) with its trigger and sample size. A check that trips counts the alarm's trigger and starts
// its sample again; AlarmCommands' GetAlarms answers the count of trips, GetAlarmTriggerInfo each alarm's record, and
// StatisticsCommands' GetCurrent*AlarmCheckSampleInfo where each check stands. A statistics reset or a newly saved
// configuration starts every check again (a reset forgets the records too).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace LaneRT
{
    static partial class Parts
    {
        enum Check { Percent, Excessive, Warnings, Consecutive, GoodParts }
        const int LaneSource = 0, SensorSource = 1, MachinePartSource = 3;   // 037's AlarmSourceType

        // The statistics alarms by source: their values (037's LaneAlarmType, SensorAlarmType, MachinePartAlarmType), the
        // names their settings are saved under, their check and the attributes of their trigger and sample size.
        static readonly object[][] statisticsAlarms =
        {
            new object[] { LaneSource, 2, "LaneAlarmType.TooManyRejects", Check.Percent, "percent_defects_percent_trigger", "percent_defects_minimum_overall_count" },
            new object[] { LaneSource, 3, "LaneAlarmType.TooFewGoodParts", Check.GoodParts, "good_parts_trigger", "good_parts_sample_size" },
            new object[] { SensorSource, 2, "SensorAlarmType.TooManyRejects|SensorAlarmType.Percent", Check.Percent, "percent_defects_percent_trigger", "percent_defects_minimum_overall_count" },
            new object[] { SensorSource, 3, "SensorAlarmType.ExcessiveRejectTriggersBySensor|SensorAlarmType.Excessive", Check.Excessive, "excessive_defects_percent_trigger", "excessive_defects_sample_size" },
            new object[] { SensorSource, 4, "SensorAlarmType.ExcessiveWarningTriggersBySensor|SensorAlarmType.Warning", Check.Warnings, "excessive_warnings_percent_trigger", "excessive_warnings_sample_size" },
            new object[] { SensorSource, 5, "SensorAlarmType.ConsecutiveDefects|SensorAlarmType.Consecutive", Check.Consecutive, "consecutive_defects_consecutive_trigger", null },
            new object[] { MachinePartSource, 0, "MachinePartAlarmType.ConsecutiveDefectsError", Check.Consecutive, "consecutive_defects_consecutive_trigger", null },
            new object[] { MachinePartSource, 1, "MachinePartAlarmType.ExcessiveDefectsError", Check.Excessive, "excessive_defects_percent_trigger", "excessive_defects_sample_size" },
            new object[] { MachinePartSource, 2, "MachinePartAlarmType.PercentDefectsError", Check.Percent, "percent_defects_percent_trigger", "percent_defects_minimum_overall_count" },
            new object[] { MachinePartSource, 3, "MachinePartAlarmType.ExcessiveWarningsError", Check.Warnings, "excessive_warnings_percent_trigger", "excessive_warnings_sample_size" },
        };

        class AlarmCheck
        {
            public Check Kind;
            public int Key, SampleSize, Count, Triggers;   // Key: the inspector whose flaws it counts
            public double Threshold;
        }

        // StatisticsAlarmCheckSampleInfo (_CurrentCount, _CurrentTriggers, _SampleSize, _ThresholdDouble, _ThresholdInt) and
        // AlarmTriggerInfo (_TimeCleared, _TimeFirstTriggered, _TimeLastTriggered, _TimesTriggered, _ClearedBy_userID) by
        // source, alarm and index.
        static readonly Dictionary<Tuple<int, int, int>, AlarmCheck> checks = new Dictionary<Tuple<int, int, int>, AlarmCheck>();
        static readonly Dictionary<Tuple<int, int, int>, long[]> triggered = new Dictionary<Tuple<int, int, int>, long[]>();
        static int trips;
        static long checkedTo, checkedReset = -1;
        static DateTime settingsSaved;

        /// <summary>Checks the parts made since the last call (the checks of the settings saved last).</summary>
        public static void CheckAlarms(int lane)
        {
            string file = ConfigurationFile(lane);
            DateTime saved = File.Exists(file) ? File.GetLastWriteTimeUtc(file) : DateTime.MinValue;
            long made = Made;
            if (reset != checkedReset) triggered.Clear();   // (the trips before a statistics reset are gone with it)
            if (saved != settingsSaved || reset != checkedReset)
            {
                settingsSaved = saved;
                checkedReset = reset;
                checkedTo = made;
                ReadAlarmSettings(file);
            }
            for (; checkedTo < made; checkedTo++)
                foreach (KeyValuePair<Tuple<int, int, int>, AlarmCheck> check in checks)
                    if (Trips(check.Value, Flaw(checkedTo, check.Value.Key)))
                    {
                        long[] record;
                        if (!triggered.TryGetValue(check.Key, out record)) triggered.Add(check.Key, record = new long[3]);
                        long now = DateTime.Now.ToFileTime();
                        if (record[2]++ == 0) record[0] = now;
                        record[1] = now;
                        trips++;
                    }
        }

        /// <summary>Counts the part; true when the check trips (its sample then starts again).</summary>
        static bool Trips(AlarmCheck c, bool flaw)
        {
            bool tripped = false;
            c.Count++;
            switch (c.Kind)
            {
                case Check.Percent:       // at least SampleSize parts, of which Threshold % or more rejected
                    if (flaw) c.Triggers++;
                    tripped = c.Count >= c.SampleSize && 100.0 * c.Triggers >= c.Threshold * c.Count;
                    break;
                case Check.Excessive:     // Threshold % or more of each SampleSize parts rejected (warned: these parts have no warnings)
                case Check.Warnings:
                    if (flaw && c.Kind == Check.Excessive) c.Triggers++;
                    if (c.Count < c.SampleSize) return false;
                    tripped = 100.0 * c.Triggers >= c.Threshold * c.Count;
                    c.Count = c.Triggers = 0;
                    break;
                case Check.Consecutive:   // Threshold rejects in a row
                    c.Triggers = flaw ? c.Triggers + 1 : 0;
                    tripped = c.Triggers >= c.Threshold;
                    break;
                case Check.GoodParts:     // fewer than Threshold good parts in each SampleSize parts
                    if (!flaw) c.Triggers++;
                    if (c.Count < c.SampleSize) return false;
                    tripped = c.Triggers < c.Threshold;
                    c.Count = c.Triggers = 0;
                    break;
            }
            if (tripped) c.Count = c.Triggers = 0;
            return tripped;
        }

        /// <summary>The checks of the enabled statistics alarms in the lane's alarm section: the lane's own, each sensor's and machine part's.</summary>
        static void ReadAlarmSettings(string file)
        {
            checks.Clear();
            var doc = new XmlDocument();
            try { doc.Load(file); }
            catch (Exception x) when (x is IOException || x is XmlException || x is UnauthorizedAccessException) { return; }
            XmlElement lane = doc.SelectSingleNode("//alarm_configuration") as XmlElement;
            if (lane == null) return;
            AddChecks(lane, LaneSource, 0, -1);
            foreach (XmlElement group in lane.SelectNodes("sensor_alarms"))
                AddChecks(group, SensorSource, int.Parse(group.GetAttribute("index")), int.Parse(group.GetAttribute("index")));
            foreach (XmlElement group in lane.SelectNodes("machine_part_alarms"))
                AddChecks(group, MachinePartSource, int.Parse(group.GetAttribute("index")), 2000 + int.Parse(group.GetAttribute("index")));
        }

        static void AddChecks(XmlElement group, int source, int index, int key)
        {
            foreach (object[] alarm in statisticsAlarms)
            {
                if ((int)alarm[0] != source) continue;
                bool enabled = false;
                foreach (XmlElement setting in group.SelectNodes("alarm"))
                    if (Array.IndexOf(((string)alarm[2]).Split('|'), setting.GetAttribute("name")) >= 0)
                        enabled = setting.GetAttribute("enable") == "True";
                if (!enabled) continue;
                checks.Add(Tuple.Create(source, (int)alarm[1], index), new AlarmCheck
                {
                    Kind = (Check)alarm[3],
                    Key = key,
                    Threshold = Number(group, (string)alarm[4]),
                    SampleSize = (int)Number(group, (string)alarm[5]),
                });
            }
        }

        static double Number(XmlElement group, string attribute)
        {
            double value;
            return attribute != null && double.TryParse(group.GetAttribute(attribute), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>GetAlarms: LaneAlarmInfo, the count of the checks' trips.</summary>
        public static int AlarmTrips { get { return trips; } }

        /// <summary>GetAlarmTriggerInfo (param1: source kind &lt;&lt; 16 | alarm, param2: the source's index): AlarmTriggerInfo.</summary>
        public static byte[] AlarmTriggerInfo(int sourceAndAlarm, int index)
        {
            long[] record;
            triggered.TryGetValue(Tuple.Create(sourceAndAlarm >> 16, sourceAndAlarm & 0xFFFF, index), out record);
            record = record ?? new long[3];
            var bytes = new byte[32];
            BitConverter.GetBytes(record[0]).CopyTo(bytes, 8);
            BitConverter.GetBytes(record[1]).CopyTo(bytes, 16);
            BitConverter.GetBytes((int)record[2]).CopyTo(bytes, 24);
            return bytes;
        }

        /// <summary>GetCurrentLaneAlarmCheckSampleInfo, GetCurrentSensorAlarmCheckSampleInfo: StatisticsAlarmCheckSampleInfo (zeros where no check runs).</summary>
        public static byte[] AlarmCheckSampleInfo(int source, int alarm, int index)
        {
            AlarmCheck c;
            checks.TryGetValue(Tuple.Create(source, alarm, index), out c);
            c = c ?? new AlarmCheck();
            var bytes = new byte[24];
            BitConverter.GetBytes(c.Count).CopyTo(bytes, 0);
            BitConverter.GetBytes(c.Triggers).CopyTo(bytes, 4);
            BitConverter.GetBytes(c.SampleSize).CopyTo(bytes, 8);
            BitConverter.GetBytes(c.Threshold).CopyTo(bytes, 12);
            BitConverter.GetBytes((int)c.Threshold).CopyTo(bytes, 20);
            return bytes;
        }
    }
}
