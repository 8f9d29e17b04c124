/*
 * Models how one alarm signals, and how its settings are copied, compared and stored.
 * AlarmSettings keeps eleven public fields. ApplyFrom copies all of them, or with a Filter only
 * the flagged ones, and SettingsDiffer compares all of them or a filtered subset by building a
 * merged copy. Load reads each field from an attribute of the current element through a
 * ConfigValueParser, and Save writes the same attributes plus a name. AlarmSettingsEx adds a
 * sample size and a trigger threshold that count in its equality and copying, but not in Load or
 * Save.
 */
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
        /// <summary>
        /// Duration is an alias of Timed with the same underlying value 1, so both names parse to
        /// the same mode; Manual is 0 and OffAfterTrigger is 2.
        /// </summary>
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

        /// <summary>Which settings a copy or comparison takes: one bit a setting.</summary>
        [Flags]
        public enum Filter
        {
            /// <summary>
            /// Each setting has its own bit, from 0 to 12. ApplyFrom and SettingsDiffer test only
            /// bits 0–10; SampleSize and TriggerThreshold name values that only AlarmSettingsEx
            /// holds, and these methods ignore them.
            /// </summary>
            None = 0,
            AlarmEnable = 1 << 0,
            TriggerMode = 1 << 1,
            AudibleEnable = 1 << 2,
            AudibleDurationMode = 1 << 3,
            AudibleDuration = 1 << 4,
            VisualEnable = 1 << 5,
            VisualDurationMode = 1 << 6,
            VisualDuration = 1 << 7,
            VisualAlarmColor = 1 << 8,
            AlarmOutput = 1 << 9,
            OkayBitEnable = 1 << 10,
            SampleSize = 1 << 11,
            /// <summary>
            /// BeginSettingsFilter below is (1 &lt;&lt; 13) - 1 = 8191, which sets exactly bits
            /// 0–12, so a new setting needs bit 13 and a wider mask; InMenu is 2048 | 4096 = 6144.
            /// </summary>
            TriggerThreshold = 1 << 12,
            /// <summary>
            /// The setting only the system error details dialog edits (each system error's trigger
            /// mode); the alarm configuration's own controls write all the others.
            /// </summary>
            InDetails = TriggerMode,
            /// <summary>The settings only the main dialog shows.</summary>
            InMenu = SampleSize | TriggerThreshold,
            /// <summary>Every setting (what "apply to all alarms" starts with).</summary>
            BeginSettingsFilter = (1 << 13) - 1,
        }

        /// <summary>One setting, as the configuration dialog shows it.</summary>
        public enum SingleSetting
        {
            Enabled,
            DigitalOutput,
            AudibleEnabled,
            AudibleDurationInMilliSeconds,
            AudibleSustainDurationInMilliseconds,
            VisualEnabled,
            VisualDurationInMilliseconds,
            VisualSustainDurationInMilliseconds,
            VisualColor,
            ReadyBitIfNotEnabled,
        }

        /// <summary>
        /// "alarm" is also the element name that AlarmConfiguration.Load switches on, so both
        /// reading and writing depend on it.
        /// </summary>
        public const string RootElement = "alarm";
        const string m_cfg_XML_Name = "name";

        /// <summary>
        /// A new instance starts disabled, with a timed audible signal, a manual visual signal,
        /// both durations at 5000, the default colour, output 0 and the ready bit not dropped; Load
        /// and ApplyFrom overwrite from here.
        /// </summary>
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

        /// <summary>
        /// Copies every field. A new field has to be added here, in the filtered ApplyFrom, in
        /// SettingsDiffer, Load, Save and Filter, or copies, comparisons and files will lose it.
        /// </summary>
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

        /// <summary>Copies the settings that the filter names.</summary>
        public void ApplyFrom(AlarmSettings src, Filter filter)
        {
            // Each bit is tested on its own, so None copies nothing and any mix of bits copies
            // just those fields.
            if ((filter & Filter.AlarmEnable) != 0) AlarmEnable = src.AlarmEnable;
            if ((filter & Filter.TriggerMode) != 0) TriggerMode = src.TriggerMode;
            if ((filter & Filter.AudibleEnable) != 0) AudibleEnable = src.AudibleEnable;
            if ((filter & Filter.AudibleDurationMode) != 0) AudibleDurationMode = src.AudibleDurationMode;
            if ((filter & Filter.AudibleDuration) != 0) AudibleDuration = src.AudibleDuration;
            if ((filter & Filter.VisualEnable) != 0) VisualEnable = src.VisualEnable;
            if ((filter & Filter.VisualDurationMode) != 0) VisualDurationMode = src.VisualDurationMode;
            if ((filter & Filter.VisualDuration) != 0) VisualDuration = src.VisualDuration;
            if ((filter & Filter.VisualAlarmColor) != 0) VisualAlarmColor = src.VisualAlarmColor;
            if ((filter & Filter.AlarmOutput) != 0) AlarmOutput = src.AlarmOutput;
            if ((filter & Filter.OkayBitEnable) != 0) OkayBitEnable = src.OkayBitEnable;
        }

        /// <summary>Whether a setting the filter names differs.</summary>
        public bool SettingsDiffer(AlarmSettings rhs, Filter filter)
        {
            // Starts from a copy of rhs and overwrites only the filtered fields with this object's
            // values, so fields outside the filter always match rhs. Example: filter
            // AudibleDuration, this 3000, rhs 5000 gives a copy holding 3000, which differs; a
            // difference only in VisualDuration would give false.
            AlarmSettings lhs = new AlarmSettings();
            lhs.ApplyFrom(rhs);
            lhs.ApplyFrom(this, filter);
            return lhs.SettingsDiffer(rhs);
        }

        public bool SettingsDiffer(AlarmSettings rhs)
        {
            // Compares all eleven fields exactly; no filter applies here.
            return (AlarmEnable != rhs.AlarmEnable) || (TriggerMode != rhs.TriggerMode)
                || (AudibleEnable != rhs.AudibleEnable) || (AudibleDurationMode != rhs.AudibleDurationMode) || (AudibleDuration != rhs.AudibleDuration)
                || (VisualEnable != rhs.VisualEnable) || (VisualDurationMode != rhs.VisualDurationMode) || (VisualDuration != rhs.VisualDuration)
                || (VisualAlarmColor != rhs.VisualAlarmColor) || (AlarmOutput != rhs.AlarmOutput) || (OkayBitEnable != rhs.OkayBitEnable);
        }

        /// <summary>Reads the settings from the attributes of the reader's &lt;alarm&gt; element; a missing attribute keeps its value.</summary>
        public void Load(XmlReader LS_Reader, ConfigValueParser parser)
        {
            // Each Read stands alone, so a missing attribute does not stop the later ones; the
            // attribute names must match those that Save writes.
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

        /// <summary>
        /// Writes the name first and then the eleven settings, always in this order;
        /// AlarmConfiguration compares the resulting text, so the order is part of what it
        /// compares.
        /// </summary>
        public void Save(XmlTextWriter LS_Writer, string name)
        {
            LS_Writer.WriteStartElement(RootElement);
            LS_Writer.WriteAttributeString(m_cfg_XML_Name, name);
            // bool.ToString gives "True" or "False", and enum fields write member names such as
            // "Manual" or "Red".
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
            // When the attribute is missing, MoveToAttribute returns false and leaves the reader
            // where it is, so the value keeps its current content.
            if (LS_Reader.MoveToAttribute(attribute))
                parser.Parse(LS_Reader, ref value);
            // Returns to the element in both cases, so the reader is on the alarm element for the
            // next attribute, the next Read and the caller.
            LS_Reader.MoveToElement();
        }
    }

    /// <summary>An alarm's settings with the sample size and trigger threshold its source keeps for it.</summary>
    public class AlarmSettingsEx : AlarmSettings
    {
        /// <summary>
        /// ApplyFrom, Load and Save never touch these two fields; only CopyFrom, FromBase's
        /// defaults and equality involve them.
        /// </summary>
        public int _SampleSize;
        public float _TriggerThreshold;

        /// <summary>The same settings, sample size and trigger threshold.</summary>
        public static bool operator ==(AlarmSettingsEx lhs, AlarmSettingsEx rhs)
        {
            if (ReferenceEquals(lhs, rhs)) return true;
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
            // The threshold is compared with exact float equality, so two values differing only in
            // the last bit count as different.
            return !lhs.SettingsDiffer(rhs) && lhs._SampleSize == rhs._SampleSize && lhs._TriggerThreshold == rhs._TriggerThreshold;
        }

        public static bool operator !=(AlarmSettingsEx lhs, AlarmSettingsEx rhs) { return !(lhs == rhs); }
        public override bool Equals(object obj) { return this == (obj as AlarmSettingsEx); }
        /// <summary>
        /// Uses only _SampleSize and AlarmOutput, which objects equal under == always share, so
        /// equal objects get equal hashes. Example: sample size 10 and output 3 give 10 ^ 3 = 9.
        /// </summary>
        public override int GetHashCode() { return _SampleSize ^ AlarmOutput; }

        public void CopyFrom(AlarmSettingsEx src)
        {
            // ApplyFrom copies the eleven base fields and the two extra fields follow, so the copy
            // equals src under ==.
            ApplyFrom(src);
            _SampleSize = src._SampleSize;
            _TriggerThreshold = src._TriggerThreshold;
        }

        public static AlarmSettingsEx FromBase(AlarmSettings settings)
        {
            // The new object's sample size and threshold stay 0, since a plain AlarmSettings has
            // neither to copy.
            AlarmSettingsEx ex = new AlarmSettingsEx();
            ex.ApplyFrom(settings);
            return ex;
        }
    }
}
