using System.Xml;

namespace LaneConfigurationLib
{
    /// <summary>The kinds of diverter a lane can have.</summary>
    public enum DiverterType
    {
        ShufflerArm,
        RainbowServo,
        SICK_Diverter
    }

    /// <summary>
    /// The lane's diverter: whether one is installed, its kind and its spin-up time. It is its
    /// own section of the lane configuration file (&lt;Diverter&gt;).
    /// </summary>
    public class DiverterConfiguration
    {
        public const string RootElement = "Diverter";
        const string m_cfg_XML_IsInstalled = "is_installed";
        const string m_cfg_XML_Type = "type";
        const string m_cfg_XML_SpinupTime = "spinup_time";

        public bool IsInstalled;
        public DiverterType Type;
        public int SpinupTime = 10;

        /// <summary>Reads the section up to its closing element; false when a value did not parse.</summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            if (LS_Reader.IsEmptyElement) return true;
            var parser = new ConfigValueParser("DiverterConfiguration");
            string current = "";
            while (LS_Reader.Read())
            {
                switch (LS_Reader.NodeType)
                {
                    case XmlNodeType.Element:
                        current = LS_Reader.Name;
                        break;
                    case XmlNodeType.Text:
                        switch (current)
                        {
                            case m_cfg_XML_IsInstalled: parser.Parse(LS_Reader, ref IsInstalled); break;
                            case m_cfg_XML_Type: parser.Parse(LS_Reader, ref Type); break;
                            case m_cfg_XML_SpinupTime: parser.Parse(LS_Reader, ref SpinupTime); break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (LS_Reader.Name == RootElement)
                        {
                            parser.WriteToLog();
                            return !parser.HasErrors();
                        }
                        break;
                }
            }
            return false;
        }

        public void Save(XmlTextWriter LS_Writer, bool fromDiscovery)
        {
            LS_Writer.WriteStartElement(RootElement);
            LS_Writer.WriteElementString(m_cfg_XML_IsInstalled, IsInstalled.ToString());
            LS_Writer.WriteElementString(m_cfg_XML_Type, Type.ToString());
            LS_Writer.WriteElementString(m_cfg_XML_SpinupTime, SpinupTime.ToString());
            LS_Writer.WriteEndElement();
        }
    }
}
