using System;
using System.Xml;
using Misc.Intellispec;

namespace LaneConfigurationLib
{
    /// <summary>
    /// One sensor of the lane: its name and type, its part present delay and the rejecter it
    /// fires. Saved as a &lt;sensor&gt; element of the lane configuration file. A mass sensor's
    /// calibration is not read from the file (LaneConfiguration.Load reads its coefficients).
    /// </summary>
    public class SensorConfiguration
    {
        public const string RootElement = "sensor";
        const string m_cfg_XML_Name = "name";
        const string m_cfg_XML_SensorType = "sensor_type";
        const string m_cfg_XML_PartPresentDelay = "part_present_delay";
        const string m_cfg_XML_RejecterSelection = "rejecter_selection";
        const string m_cfg_XML_DisableRejecter = "disable_rejecter";

        public string Name { get; set; }
        public SensorTypes SensorType { get; set; }
        public int PartPresentDelay { get; set; }
        /// <summary>The rejecter (0-based) this sensor's defects fire.</summary>
        public int RejecterSelection { get; set; }
        public bool DisableRejecter { get; set; }

        public readonly MassSensorCalibration massSensorCalibration = new MassSensorCalibration();
        public readonly MassSensorScaling massSensorScaling = new MassSensorScaling();

        public SensorConfiguration()
        {
            Reset();
        }

        public void Reset()
        {
            Name = "";
            SensorType = SensorTypes.Unspecified;
            PartPresentDelay = 0;
            RejecterSelection = 0;
            DisableRejecter = false;
        }

        /// <summary>
        /// Reads the element up to its closing tag. An element that does not parse keeps its
        /// value and makes the result false.
        /// </summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            Reset();
            if (LS_Reader.IsEmptyElement) return true;
            var parser = new ConfigValueParser("SensorConfiguration");
            string current = "";
            while (LS_Reader.Read())
            {
                switch (LS_Reader.NodeType)
                {
                    case XmlNodeType.Element:
                        current = LS_Reader.Name;
                        break;
                    case XmlNodeType.EndElement:
                        if (LS_Reader.Name == RootElement)
                        {
                            parser.WriteToLog();
                            return !parser.HasErrors();
                        }
                        break;
                    case XmlNodeType.Text:
                        switch (current)
                        {
                            case m_cfg_XML_Name: Name = LS_Reader.Value; break;
                            case m_cfg_XML_SensorType: SensorTypes type = SensorType; parser.ParseEnum(LS_Reader, ref type); SensorType = type; break;
                            case m_cfg_XML_PartPresentDelay: PartPresentDelay = parser.Parse(LS_Reader, PartPresentDelay); break;
                            case m_cfg_XML_RejecterSelection: RejecterSelection = parser.Parse(LS_Reader, RejecterSelection); break;
                            case m_cfg_XML_DisableRejecter: DisableRejecter = parser.Parse(LS_Reader, DisableRejecter); break;
                        }
                        break;
                }
            }
            return false;
        }

        public bool Save(XmlTextWriter LS_Writer, bool fromDiscovery)
        {
            LS_Writer.WriteStartElement(RootElement);
            LS_Writer.WriteElementString(m_cfg_XML_Name, Name);
            LS_Writer.WriteElementString(m_cfg_XML_SensorType, SensorType.ToString());
            LS_Writer.WriteElementString(m_cfg_XML_PartPresentDelay, PartPresentDelay.ToString());
            LS_Writer.WriteElementString(m_cfg_XML_RejecterSelection, RejecterSelection.ToString());
            LS_Writer.WriteElementString(m_cfg_XML_DisableRejecter, DisableRejecter.ToString());
            LS_Writer.WriteEndElement();
            return true;
        }
    }
}
