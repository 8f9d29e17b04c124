/*
 * Holds one sensor's alarm triggers as plain fields and its per-alarm settings in a dictionary
 * keyed by enum type and value name, and reads and writes both through the lane configuration XML.
 * GetSettingsForAlarm creates dictionary entries on demand. LoadAlarm fills the same dictionary
 * from alarm elements by their name attribute, and SaveAlarms writes every entry back. TriggerOf
 * maps alarm values of several enum types onto the shared trigger fields, and SettingsDiffer
 * compares these alongside each alarm's own settings. MachinePartAlarmConfiguration and
 * RejectorAlarmConfiguration add no members of their own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Misc.Intellispec;
using System.Xml;

namespace LaneConfigurationLib
{
    /// <summary>
    /// The alarm settings of one sensor, each alarm by its kind (an enum value), and what
    /// triggers its alarms.
    /// </summary>
    public class SensorAlarmConfiguration
    {
        /// <summary>The alarms' triggers: a percentage of defects (or warnings) over a sample of parts, a count of consecutive defects, correlation values out of range.</summary>
        public float PercentDefectsPercentTrigger = 10;
        /// <summary>
        /// Each group pairs a trigger with a sample size or count. Several alarm kinds can share
        /// one group, as TriggerOf shows.
        /// </summary>
        public int PercentDefectsMinimumOverallCount = 100;
        public float ExcessiveDefectsPercentTrigger = 10;
        public int ExcessiveDefectsSampleSize = 100;
        public float ExcessiveWarningsPercentTrigger = 10;
        public int ExcessiveWarningsSampleSize = 100;
        public int ConsecutiveDefectsConsecutiveTrigger = 5;
        public int CorrelationValueOutOfRangeTrigger = 5;
        public int CorrelationValueOutOfRangeSampleSize = 100;
        /// <summary>The lane's too few good parts: fewer good parts than the trigger in each sample of parts.</summary>
        public int GoodPartsTrigger = 50;
        public int GoodPartsSampleSize = 100;

        /// <summary>
        /// Keys take the form "SensorAlarmType.ConsecutiveDefects". LoadAlarm uses the file's name
        /// attribute as the key exactly as written, so only a name in this form reaches the
        /// settings that GetSettingsForAlarm returns.
        /// </summary>
        private readonly Dictionary<string, AlarmSettings> m_settingsByAlarm = new Dictionary<string, AlarmSettings>();

        /// <summary>The alarm's settings (created with the defaults on first use); changing them changes this configuration.</summary>
        public AlarmSettings GetSettingsForAlarm(Enum alarm)
        {
            // Prefixing the type name keeps equal value names of different enum types apart, for
            // example SensorAlarmType.TooManyRejects and LaneAlarmType.TooManyRejects.
            string key = alarm.GetType().Name + "." + alarm;
            AlarmSettings settings;
            // Looking up an alarm never seen adds an entry with default settings, which SaveAlarms
            // later writes. Even a read-only query therefore grows the dictionary.
            if (!m_settingsByAlarm.TryGetValue(key, out settings))
            {
                settings = new AlarmSettings();
                m_settingsByAlarm.Add(key, settings);
            }
            return settings;
        }

        /// <summary>A setting the alarm fixes, shown read-only (null: none; every setting of these alarms is editable).</summary>
        public object GetReadOnlyValue(Enum alarm, AlarmSettings.SingleSetting setting)
        {
            return null;
        }

        /// <summary>Whether the alarm's settings differ, its trigger and sample size included.</summary>
        public static bool SettingsDiffer(Enum alarm, SensorAlarmConfiguration lhs, SensorAlarmConfiguration rhs)
        {
            // Both lookups can add default entries to either configuration. TriggerOf builds new
            // arrays, so SequenceEqual compares their values. For example, ConsecutiveDefects with
            // trigger 5 against 6 gives {5} and {6}, which differ. An alarm with no trigger group
            // gives two empty arrays, which are equal, so only its AlarmSettings decide.
            return lhs.GetSettingsForAlarm(alarm).SettingsDiffer(rhs.GetSettingsForAlarm(alarm))
                || !lhs.TriggerOf(alarm).SequenceEqual(rhs.TriggerOf(alarm));
        }

        /// <summary>The trigger and sample size that this group keeps for the alarm (none for an alarm without).</summary>
        private float[] TriggerOf(Enum alarm)
        {
            // Object.Equals on boxed enums is true only for the same enum type and value, so each
            // alarm kind must be listed under its own type. The integer counts are widened to
            // float so that both values fit one array.
            if (Equals(alarm, SensorAlarmType.TooManyRejects) || Equals(alarm, LaneAlarmType.TooManyRejects) || Equals(alarm, MachinePartAlarmType.PercentDefectsError))
                return new[] { PercentDefectsPercentTrigger, PercentDefectsMinimumOverallCount };
            if (Equals(alarm, SensorAlarmType.ExcessiveRejectTriggersBySensor) || Equals(alarm, MachinePartAlarmType.ExcessiveDefectsError))
                return new[] { ExcessiveDefectsPercentTrigger, ExcessiveDefectsSampleSize };
            if (Equals(alarm, SensorAlarmType.ExcessiveWarningTriggersBySensor) || Equals(alarm, MachinePartAlarmType.ExcessiveWarningsError))
                return new[] { ExcessiveWarningsPercentTrigger, ExcessiveWarningsSampleSize };
            if (Equals(alarm, SensorAlarmType.ConsecutiveDefects) || Equals(alarm, MachinePartAlarmType.ConsecutiveDefectsError))
                return new float[] { ConsecutiveDefectsConsecutiveTrigger };
            if (Equals(alarm, MachinePartAlarmType.CorrelationValueOutOfRangeError))
                return new float[] { CorrelationValueOutOfRangeTrigger, CorrelationValueOutOfRangeSampleSize };
            if (Equals(alarm, LaneAlarmType.TooFewGoodParts))
                return new float[] { GoodPartsTrigger, GoodPartsSampleSize };
            return new float[0];
        }

        public void CopyFrom(SensorAlarmConfiguration src)
        {
            PercentDefectsPercentTrigger = src.PercentDefectsPercentTrigger;
            PercentDefectsMinimumOverallCount = src.PercentDefectsMinimumOverallCount;
            ExcessiveDefectsPercentTrigger = src.ExcessiveDefectsPercentTrigger;
            ExcessiveDefectsSampleSize = src.ExcessiveDefectsSampleSize;
            ExcessiveWarningsPercentTrigger = src.ExcessiveWarningsPercentTrigger;
            ExcessiveWarningsSampleSize = src.ExcessiveWarningsSampleSize;
            ConsecutiveDefectsConsecutiveTrigger = src.ConsecutiveDefectsConsecutiveTrigger;
            CorrelationValueOutOfRangeTrigger = src.CorrelationValueOutOfRangeTrigger;
            CorrelationValueOutOfRangeSampleSize = src.CorrelationValueOutOfRangeSampleSize;
            GoodPartsTrigger = src.GoodPartsTrigger;
            GoodPartsSampleSize = src.GoodPartsSampleSize;
            // Clearing first drops the alarms that exist only here, so the key set ends up the
            // same as the source's.
            m_settingsByAlarm.Clear();
            foreach (KeyValuePair<string, AlarmSettings> pair in src.m_settingsByAlarm)
            {
                // Each entry gets its own AlarmSettings, filled by ApplyFrom, rather than the
                // source's instance.
                AlarmSettings settings = new AlarmSettings();
                settings.ApplyFrom(pair.Value);
                m_settingsByAlarm.Add(pair.Key, settings);
            }
        }

        /// <summary>Reads this group's triggers from the attributes of the reader's element; a missing one keeps its value.</summary>
        internal void LoadAttributes(XmlReader LS_Reader, ConfigValueParser parser)
        {
            Read(LS_Reader, "percent_defects_percent_trigger", ref PercentDefectsPercentTrigger, parser);
            Read(LS_Reader, "percent_defects_minimum_overall_count", ref PercentDefectsMinimumOverallCount, parser);
            Read(LS_Reader, "excessive_defects_percent_trigger", ref ExcessiveDefectsPercentTrigger, parser);
            Read(LS_Reader, "excessive_defects_sample_size", ref ExcessiveDefectsSampleSize, parser);
            Read(LS_Reader, "excessive_warnings_percent_trigger", ref ExcessiveWarningsPercentTrigger, parser);
            Read(LS_Reader, "excessive_warnings_sample_size", ref ExcessiveWarningsSampleSize, parser);
            Read(LS_Reader, "consecutive_defects_consecutive_trigger", ref ConsecutiveDefectsConsecutiveTrigger, parser);
            Read(LS_Reader, "correlation_value_out_of_range_trigger", ref CorrelationValueOutOfRangeTrigger, parser);
            Read(LS_Reader, "correlation_value_out_of_range_sample_size", ref CorrelationValueOutOfRangeSampleSize, parser);
            Read(LS_Reader, "good_parts_trigger", ref GoodPartsTrigger, parser);
            Read(LS_Reader, "good_parts_sample_size", ref GoodPartsSampleSize, parser);
        }

        private static void Read<T>(XmlReader LS_Reader, string attribute, ref T value, ConfigValueParser parser)
        {
            // MoveToElement runs even when the attribute is missing, so every call starts from the
            // element and the order of the LoadAttributes calls does not matter.
            if (LS_Reader.MoveToAttribute(attribute))
                parser.Parse(LS_Reader, ref value);
            LS_Reader.MoveToElement();
        }

        /// <summary>Reads one &lt;alarm&gt; element into the settings of the alarm it names.</summary>
        internal void LoadAlarm(XmlReader LS_Reader, ConfigValueParser parser)
        {
            // An alarm element with a missing or empty name is skipped, and nothing is logged for
            // it.
            string key = LS_Reader.GetAttribute("name");
            if (string.IsNullOrEmpty(key)) return;
            AlarmSettings settings;
            // An alarm already present, from an earlier element or a lookup, is loaded into its
            // existing settings rather than given new ones.
            if (!m_settingsByAlarm.TryGetValue(key, out settings))
            {
                settings = new AlarmSettings();
                m_settingsByAlarm.Add(key, settings);
            }
            settings.Load(LS_Reader, parser);
        }

        internal void SaveAttributes(XmlTextWriter LS_Writer)
        {
            // Float triggers use the invariant culture, so 12.5 is written as "12.5" on every
            // locale and reads back the same.
            CultureInfo invariant = CultureInfo.InvariantCulture;
            LS_Writer.WriteAttributeString("percent_defects_percent_trigger", PercentDefectsPercentTrigger.ToString(invariant));
            LS_Writer.WriteAttributeString("percent_defects_minimum_overall_count", PercentDefectsMinimumOverallCount.ToString());
            LS_Writer.WriteAttributeString("excessive_defects_percent_trigger", ExcessiveDefectsPercentTrigger.ToString(invariant));
            LS_Writer.WriteAttributeString("excessive_defects_sample_size", ExcessiveDefectsSampleSize.ToString());
            LS_Writer.WriteAttributeString("excessive_warnings_percent_trigger", ExcessiveWarningsPercentTrigger.ToString(invariant));
            LS_Writer.WriteAttributeString("excessive_warnings_sample_size", ExcessiveWarningsSampleSize.ToString());
            LS_Writer.WriteAttributeString("consecutive_defects_consecutive_trigger", ConsecutiveDefectsConsecutiveTrigger.ToString());
            LS_Writer.WriteAttributeString("correlation_value_out_of_range_trigger", CorrelationValueOutOfRangeTrigger.ToString());
            LS_Writer.WriteAttributeString("correlation_value_out_of_range_sample_size", CorrelationValueOutOfRangeSampleSize.ToString());
            LS_Writer.WriteAttributeString("good_parts_trigger", GoodPartsTrigger.ToString());
            LS_Writer.WriteAttributeString("good_parts_sample_size", GoodPartsSampleSize.ToString());
        }

        internal void SaveAlarms(XmlTextWriter LS_Writer)
        {
            // Every entry is written, including those added only by GetSettingsForAlarm lookups.
            foreach (KeyValuePair<string, AlarmSettings> pair in m_settingsByAlarm)
            {
                pair.Value.Save(LS_Writer, pair.Key);
            }
        }
    }

    /// <summary>The alarm settings of one machine part (as a sensor's).</summary>
    public class MachinePartAlarmConfiguration : SensorAlarmConfiguration
    {
    }

    /// <summary>The alarm settings of one rejector (its alarms have no triggers of their own).</summary>
    public class RejectorAlarmConfiguration : SensorAlarmConfiguration
    {
    }
}
