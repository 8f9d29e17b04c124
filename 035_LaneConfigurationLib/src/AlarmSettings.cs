using System;
using System.Xml;

namespace LaneConfigurationLib
{
    /// <summary>
    /// How one alarm signals: whether it is on, its audible and visual signals (each for a time
    /// or until acknowledged), the digital output it sets and whether the ready (okay) bit drops.
    /// Saved as an &lt;alarm name="..."&gt; element of its alarm configuration.
    /// </summary>
    public class AlarmSettings
    {
        public enum eDurationMode
        {
            Manual,
            Timed,
            Duration = Timed,
            OffAfterTrigger
        }

        public enum eTriggerMode
        {
            eTriggerOnPrimary,
            eCountOnly,
            Shutdown
        }

        public enum eVisualAlarmColor
        {
            Default,
            Red,
            Yellow
        }

        public const string RootElement = "alarm";
        const string m_cfg_XML_Name = "name";

        public bool AlarmEnable;
        public eTriggerMode TriggerMode = eTriggerMode.eTriggerOnPrimary;
        public bool AudibleEnable;
        public eDurationMode AudibleDurationMode = eDurationMode.Timed;
        public int AudibleDuration = 5000;
        public bool VisualEnable;
        public eDurationMode VisualDurationMode = eDurationMode.Manual;
        public int VisualDuration = 5000;
        public eVisualAlarmColor VisualAlarmColor = eVisualAlarmColor.Default;
        /// <summary>The digital output the alarm sets (0: none).</summary>
        public int AlarmOutput;
        /// <summary>Whether the alarm drops the ready (okay) bit.</summary>
        public bool OkayBitEnable;

        public void ApplyFrom(AlarmSettings src)
        {
            AlarmEnable = src.AlarmEnable;
            TriggerMode = src.TriggerMode;
            AudibleEnable = src.AudibleEnable;
            AudibleDurationMode = src.AudibleDurationMode;
            AudibleDuration = src.AudibleDuration;
            VisualEnable = src.VisualEnable;
            VisualDurationMode = src.VisualDurationMode;
            VisualDuration = src.VisualDuration;
            VisualAlarmColor = src.VisualAlarmColor;
            AlarmOutput = src.AlarmOutput;
            OkayBitEnable = src.OkayBitEnable;
        }

        public bool SettingsDiffer(AlarmSettings rhs)
        {
            return (AlarmEnable != rhs.AlarmEnable) || (TriggerMode != rhs.TriggerMode)
                || (AudibleEnable != rhs.AudibleEnable) || (AudibleDurationMode != rhs.AudibleDurationMode) || (AudibleDuration != rhs.AudibleDuration)
                || (VisualEnable != rhs.VisualEnable) || (VisualDurationMode != rhs.VisualDurationMode) || (VisualDuration != rhs.VisualDuration)
                || (VisualAlarmColor != rhs.VisualAlarmColor) || (AlarmOutput != rhs.AlarmOutput) || (OkayBitEnable != rhs.OkayBitEnable);
        }

        /// <summary>Reads the settings from the attributes of the reader's &lt;alarm&gt; element; a missing attribute keeps its value.</summary>
        public void Load(XmlReader LS_Reader, ConfigValueParser parser)
        {
            Read(LS_Reader, "enable", ref AlarmEnable, parser);
            Read(LS_Reader, "trigger_mode", ref TriggerMode, parser);
            Read(LS_Reader, "audible_enable", ref AudibleEnable, parser);
            Read(LS_Reader, "audible_duration_mode", ref AudibleDurationMode, parser);
            Read(LS_Reader, "audible_duration", ref AudibleDuration, parser);
            Read(LS_Reader, "visual_enable", ref VisualEnable, parser);
            Read(LS_Reader, "visual_duration_mode", ref VisualDurationMode, parser);
            Read(LS_Reader, "visual_duration", ref VisualDuration, parser);
            Read(LS_Reader, "visual_color", ref VisualAlarmColor, parser);
            Read(LS_Reader, "output", ref AlarmOutput, parser);
            Read(LS_Reader, "okay_bit_enable", ref OkayBitEnable, parser);
        }

        public void Save(XmlTextWriter LS_Writer, string name)
        {
            LS_Writer.WriteStartElement(RootElement);
            LS_Writer.WriteAttributeString(m_cfg_XML_Name, name);
            LS_Writer.WriteAttributeString("enable", AlarmEnable.ToString());
            LS_Writer.WriteAttributeString("trigger_mode", TriggerMode.ToString());
            LS_Writer.WriteAttributeString("audible_enable", AudibleEnable.ToString());
            LS_Writer.WriteAttributeString("audible_duration_mode", AudibleDurationMode.ToString());
            LS_Writer.WriteAttributeString("audible_duration", AudibleDuration.ToString());
            LS_Writer.WriteAttributeString("visual_enable", VisualEnable.ToString());
            LS_Writer.WriteAttributeString("visual_duration_mode", VisualDurationMode.ToString());
            LS_Writer.WriteAttributeString("visual_duration", VisualDuration.ToString());
            LS_Writer.WriteAttributeString("visual_color", VisualAlarmColor.ToString());
            LS_Writer.WriteAttributeString("output", AlarmOutput.ToString());
            LS_Writer.WriteAttributeString("okay_bit_enable", OkayBitEnable.ToString());
            LS_Writer.WriteEndElement();
        }

        private static void Read<T>(XmlReader LS_Reader, string attribute, ref T value, ConfigValueParser parser)
        {
            if (LS_Reader.MoveToAttribute(attribute))
                parser.Parse(LS_Reader, ref value);
            LS_Reader.MoveToElement();
        }
    }
}
