/*
 * Holds a lane's alarm settings as one tree that serialises to a single XML section. The lane's
 * own alarms and attributes live in the SensorAlarmConfiguration base; fixed arrays of sensor and
 * rejector groups and a resizable list of machine-part groups hang under it. Load walks the
 * section while keeping a current group: each alarm element goes to that group, and the group
 * switches when a sensor, rejector or machine-part element opens or closes. Save writes the same
 * layout back in a fixed order, and equality and hashing compare that text, so two objects that
 * would write the same section count as equal. The edit file holds the section alone until
 * LoadEditFile reads and deletes it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ConstantsLib;
using Misc.Intellispec;

namespace LaneConfigurationLib
{
    /// <summary>
    /// The lane's alarm settings: the lane's own alarms, each sensor's, rejector's and machine part's.
    /// Its own section of the lane configuration file:
    /// &lt;alarm_configuration percent_defects_percent_trigger="..."&gt; with &lt;alarm&gt; elements, then a
    /// &lt;sensor_alarms index="n"&gt; a sensor, a &lt;rejector_alarms index="n"&gt; a rejector and a
    /// &lt;machine_part_alarms index="n"&gt; a machine part.
    /// </summary>
    public class AlarmConfiguration : SensorAlarmConfiguration
    {
        public const string RootElement = "alarm_configuration";
        /// <summary>
        /// Load matches these element names and Save writes them, so renaming one changes both
        /// reading and writing of the section.
        /// </summary>
        const string m_cfg_XML_SensorAlarms = "sensor_alarms";
        const string m_cfg_XML_MachinePartAlarms = "machine_part_alarms";
        const string m_cfg_XML_RejectorAlarms = "rejector_alarms";
        /// <summary>The most rejecters a lane has (its rejecter delays 1 to 4).</summary>
        const int MaxRejecters = 4;
        /// <summary>
        /// The index attribute is 0-based, because Save writes the loop counter i.
        /// </summary>
        const string m_cfg_XML_Index = "index";

        /// <summary>
        /// The constructor fills these fixed-length arrays and nothing replaces them, so every
        /// index from 0 to the length minus one always has a group.
        /// </summary>
        private readonly SensorAlarmConfiguration[] m_sensorAlarms = new SensorAlarmConfiguration[GUIRTConsts.MAX_SENSORS];
        /// <summary>
        /// This is the only collection whose size changes; MPConfigChanged, CopyFrom and Load
        /// resize it.
        /// </summary>
        private readonly List<MachinePartAlarmConfiguration> m_machinePartAlarms = new List<MachinePartAlarmConfiguration>();
        private readonly RejectorAlarmConfiguration[] m_rejectorAlarms = new RejectorAlarmConfiguration[MaxRejecters];

        public AlarmConfiguration()
        {
            for (int i = 0; i < m_sensorAlarms.Length; i++)
                m_sensorAlarms[i] = new SensorAlarmConfiguration();
            for (int i = 0; i < m_rejectorAlarms.Length; i++)
                m_rejectorAlarms[i] = new RejectorAlarmConfiguration();
            // A new object starts with MPIndex.MaxCount machine-part groups.
            MPConfigChanged(new MPIndex.Generator(MPIndex.MaxCount));
        }

        public SensorAlarmConfiguration GetSensorAlarmConfiguration(int ndxSensor)
        {
            // Returns the stored group itself, so changes made through it change this
            // configuration.
            return m_sensorAlarms[ndxSensor];
        }

        public RejectorAlarmConfiguration GetRejectorAlarmConfiguration(int ndxRejector)
        {
            return m_rejectorAlarms[ndxRejector];
        }

        public MachinePartAlarmConfiguration GetMachinePartAlarmConfiguration(MPJoseIndex ndxMachinePart)
        {
            return m_machinePartAlarms[(int)ndxMachinePart];
        }

        /// <summary>
        /// The lane's machine parts changed: one machine part alarm configuration for each (those
        /// of machine parts that remain keep their settings).
        /// </summary>
        /// <summary>The lane's machine parts as the last MPConfigChanged gave them.</summary>
        public MPIndex.Generator MPLocalIndex { get; private set; }

        public void MPConfigChanged(MPIndex.Generator machineParts)
        {
            // Trims or extends the list to the new count. Example: with 5 groups and a count of 3,
            // RemoveRange(3, 2) drops groups 3 and 4; with a count of 7, two default groups are
            // added and groups 0–4 keep their settings.
            MPLocalIndex = machineParts;
            while (m_machinePartAlarms.Count < machineParts.Count)
                m_machinePartAlarms.Add(new MachinePartAlarmConfiguration());
            if (m_machinePartAlarms.Count > machineParts.Count)
                m_machinePartAlarms.RemoveRange(machineParts.Count, m_machinePartAlarms.Count - machineParts.Count);
        }

        public void CopyFrom(AlarmConfiguration src)
        {
            base.CopyFrom(src);
            for (int i = 0; i < m_sensorAlarms.Length; i++)
                m_sensorAlarms[i].CopyFrom(src.m_sensorAlarms[i]);
            for (int i = 0; i < m_rejectorAlarms.Length; i++)
                m_rejectorAlarms[i].CopyFrom(src.m_rejectorAlarms[i]);
            // The list is rebuilt from new objects, so its length matches src and no group is
            // shared between the two configurations.
            m_machinePartAlarms.Clear();
            foreach (MachinePartAlarmConfiguration mp in src.m_machinePartAlarms)
            {
                var copy = new MachinePartAlarmConfiguration();
                copy.CopyFrom(mp);
                m_machinePartAlarms.Add(copy);
            }
        }

        public AlarmConfiguration Copy()
        {
            // CopyFrom overwrites the constructor's default groups, including the machine-part
            // list that it clears and refills.
            AlarmConfiguration copy = new AlarmConfiguration();
            copy.CopyFrom(this);
            return copy;
        }

        /// <summary>The same settings (as the lane's file holds them).</summary>
        public static bool operator ==(AlarmConfiguration lhs, AlarmConfiguration rhs)
        {
            if (ReferenceEquals(lhs, rhs)) return true;
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
            // Save always writes the same order, so equal values always give equal text.
            return lhs.ToXml() == rhs.ToXml();
        }

        public static bool operator !=(AlarmConfiguration lhs, AlarmConfiguration rhs) { return !(lhs == rhs); }
        public override bool Equals(object obj) { return this == (obj as AlarmConfiguration); }
        /// <summary>
        /// Hashes the same text that == compares, so objects that are equal get equal hashes.
        /// </summary>
        public override int GetHashCode() { return ToXml().GetHashCode(); }

        private string ToXml()
        {
            // This writer emits no declaration and no indentation; the text is only used for
            // comparing.
            System.IO.StringWriter text = new System.IO.StringWriter();
            using (XmlTextWriter writer = new XmlTextWriter(text))
                Save(writer);
            return text.ToString();
        }

        /// <summary>The file in which another lane's alarm settings edited here wait until that lane merges them.</summary>
        public static string EditFilePath(int laneID)
        {
            // The edit file sits next to the lane's configuration file, with ".alarms_edit"
            // appended to its full name.
            return GUIElementsLib.ProjectFileLocations.BuildLaneConfigurationFilePath(laneID) + ".alarms_edit";
        }

        public void SaveEditFile(int laneID)
        {
            // The folder is created first because the writer cannot create a file in a folder that
            // does not exist; CreateDirectory does nothing when the folder is already there.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(EditFilePath(laneID)));
            // An existing edit file is overwritten.
            using (XmlTextWriter writer = new XmlTextWriter(EditFilePath(laneID), System.Text.Encoding.UTF8))
            {
                writer.WriteStartDocument();
                Save(writer);
                writer.WriteEndDocument();
            }
        }

        /// <summary>Reads the lane's edit file, if there is one, and deletes it; false when there was none.</summary>
        public bool LoadEditFile(int laneID)
        {
            string path = EditFilePath(laneID);
            if (!System.IO.File.Exists(path)) return false;
            using (XmlTextReader reader = new XmlTextReader(path))
            {
                // Skips the declaration, so Load starts on the alarm_configuration element.
                reader.MoveToContent();
                Load(reader);
            }
            // The file is deleted only after reading; if Load throws, it stays in place.
            System.IO.File.Delete(path);
            return true;
        }

        /// <summary>Reads the section up to its closing element; false when a value did not parse.</summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            var parser = new ConfigValueParser("AlarmConfiguration");
            LoadAttributes(LS_Reader, parser);
            // An empty root element carries only attributes, and returning here leaves the reader
            // on it.
            if (LS_Reader.IsEmptyElement) return true;
            // group is where alarm elements go: this object at the top level, or else the sensor,
            // rejector or machine-part group whose element is open.
            SensorAlarmConfiguration group = this;
            while (LS_Reader.Read())
            {
                if (LS_Reader.NodeType == XmlNodeType.Element)
                {
                    int index;
                    switch (LS_Reader.Name)
                    {
                        case AlarmSettings.RootElement:
                            group.LoadAlarm(LS_Reader, parser);
                            break;
                        case m_cfg_XML_SensorAlarms:
                        case m_cfg_XML_RejectorAlarms:
                        case m_cfg_XML_MachinePartAlarms:
                            // A missing or non-numeric index gives 0, so such a group loads into
                            // slot 0.
                            int.TryParse(LS_Reader.GetAttribute(m_cfg_XML_Index), out index);
                            if (LS_Reader.Name == m_cfg_XML_SensorAlarms)
                                group = m_sensorAlarms[index];
                            else if (LS_Reader.Name == m_cfg_XML_RejectorAlarms)
                                group = m_rejectorAlarms[index];
                            else
                            {
                                // Grows the list when the index is past its end and never shrinks
                                // it. Example: index 5 with 3 groups gives a count of 6, and
                                // groups 0–2 are kept.
                                MPConfigChanged(new MPIndex.Generator(Math.Max(index + 1, m_machinePartAlarms.Count)));
                                group = m_machinePartAlarms[index];
                            }
                            group.LoadAttributes(LS_Reader, parser);
                            // A self-closing group element has no end tag, so the top level is
                            // restored at once.
                            if (LS_Reader.IsEmptyElement) group = this;
                            break;
                    }
                }
                else if (LS_Reader.NodeType == XmlNodeType.EndElement)
                {
                    // Stops at the section's own end tag and leaves the reader there for the
                    // caller.
                    if (LS_Reader.Name == RootElement) break;
                    if ((LS_Reader.Name == m_cfg_XML_SensorAlarms) || (LS_Reader.Name == m_cfg_XML_RejectorAlarms) || (LS_Reader.Name == m_cfg_XML_MachinePartAlarms)) group = this;
                }
            }
            parser.WriteToLog();
            // Errors are logged before the result is returned; true means that no value failed to
            // parse.
            return !parser.HasErrors();
        }

        public void Save(XmlTextWriter LS_Writer)
        {
            LS_Writer.WriteStartElement(RootElement);
            SaveAttributes(LS_Writer);
            SaveAlarms(LS_Writer);
            // Every sensor and rejector slot is written, even one with default settings, and then
            // the machine-part groups; Load accepts them in any order.
            for (int i = 0; i < m_sensorAlarms.Length; i++)
                SaveGroup(LS_Writer, m_cfg_XML_SensorAlarms, i, m_sensorAlarms[i]);
            for (int i = 0; i < m_rejectorAlarms.Length; i++)
                SaveGroup(LS_Writer, m_cfg_XML_RejectorAlarms, i, m_rejectorAlarms[i]);
            for (int i = 0; i < m_machinePartAlarms.Count; i++)
                SaveGroup(LS_Writer, m_cfg_XML_MachinePartAlarms, i, m_machinePartAlarms[i]);
            LS_Writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one group as an indexed element holding its attributes and alarms, which is the
        /// shape Load expects.
        /// </summary>
        private static void SaveGroup(XmlTextWriter LS_Writer, string element, int index, SensorAlarmConfiguration group)
        {
            LS_Writer.WriteStartElement(element);
            LS_Writer.WriteAttributeString(m_cfg_XML_Index, index.ToString());
            group.SaveAttributes(LS_Writer);
            group.SaveAlarms(LS_Writer);
            LS_Writer.WriteEndElement();
        }
    }
}
