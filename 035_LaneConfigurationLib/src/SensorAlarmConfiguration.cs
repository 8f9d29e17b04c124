using System;
using System.Collections.Generic;
using System.Xml;

namespace LaneConfigurationLib
{
    /// <summary>
    /// The alarm settings of one sensor, each alarm by its kind (an enum value), and the
    /// percentage of defects that triggers its percent-defects alarm.
    /// </summary>
    public class SensorAlarmConfiguration
    {
        const string m_cfg_XML_PercentDefectsPercentTrigger = "percent_defects_percent_trigger";

        public float PercentDefectsPercentTrigger = 10;

        private readonly Dictionary<string, AlarmSettings> m_settingsByAlarm = new Dictionary<string, AlarmSettings>();

        /// <summary>The alarm's settings (created with the defaults on first use); changing them changes this configuration.</summary>
        public AlarmSettings GetSettingsForAlarm(Enum alarm)
        {
            string key = alarm.GetType().Name + "." + alarm;
            AlarmSettings settings;
            if (!m_settingsByAlarm.TryGetValue(key, out settings))
            {
                settings = new AlarmSettings();
                m_settingsByAlarm.Add(key, settings);
            }
            return settings;
        }

        public void CopyFrom(SensorAlarmConfiguration src)
        {
            PercentDefectsPercentTrigger = src.PercentDefectsPercentTrigger;
            m_settingsByAlarm.Clear();
            foreach (KeyValuePair<string, AlarmSettings> pair in src.m_settingsByAlarm)
            {
                AlarmSettings settings = new AlarmSettings();
                settings.ApplyFrom(pair.Value);
                m_settingsByAlarm.Add(pair.Key, settings);
            }
        }

        /// <summary>Reads this group's attributes from the reader's element.</summary>
        internal void LoadAttributes(XmlReader LS_Reader, ConfigValueParser parser)
        {
            if (LS_Reader.MoveToAttribute(m_cfg_XML_PercentDefectsPercentTrigger))
                parser.Parse(LS_Reader, ref PercentDefectsPercentTrigger);
            LS_Reader.MoveToElement();
        }

        /// <summary>Reads one &lt;alarm&gt; element into the settings of the alarm it names.</summary>
        internal void LoadAlarm(XmlReader LS_Reader, ConfigValueParser parser)
        {
            string key = LS_Reader.GetAttribute("name");
            if (string.IsNullOrEmpty(key)) return;
            AlarmSettings settings;
            if (!m_settingsByAlarm.TryGetValue(key, out settings))
            {
                settings = new AlarmSettings();
                m_settingsByAlarm.Add(key, settings);
            }
            settings.Load(LS_Reader, parser);
        }

        internal void SaveAttributes(XmlTextWriter LS_Writer)
        {
            LS_Writer.WriteAttributeString(m_cfg_XML_PercentDefectsPercentTrigger, PercentDefectsPercentTrigger.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        internal void SaveAlarms(XmlTextWriter LS_Writer)
        {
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
}
