using System.Xml;

namespace LaneConfigurationLib
{
    /// <summary>
    /// The lane's aggregate correlation settings. It is its own section of the lane configuration file (&lt;aggregate_correlation&gt;).
    /// </summary>
    public class AggregateCorrelationConfiguration
    {
        public const string RootElement = "aggregate_correlation";
        const string m_cfg_XML_Enabled = "enabled";

        public bool Enabled { get; set; }

        /// <summary>The feature is there while its switch is on (the lane file keeps its section only then).</summary>
        public static bool IsThisFeatureAvailable { get { return Environment.SeriesV.WhileImplementing.AggregateCorrelation.On; } }

        public static bool IsLaneUsingAggregateCorrelation(LaneConfiguration lcf)
        {
            return IsThisFeatureAvailable && lcf.AggregateCorrelationConfiguration.Enabled;
        }

        /// <summary>Reads the section up to its closing element.</summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            if (LS_Reader.IsEmptyElement) return true;
            while (LS_Reader.Read())
            {
                if ((LS_Reader.NodeType == XmlNodeType.EndElement) && (LS_Reader.Name == RootElement))
                    return true;
                if (LS_Reader.NodeType == XmlNodeType.Element && LS_Reader.Name == m_cfg_XML_Enabled)
                    Enabled = bool.Parse(LS_Reader.ReadString());
            }
            return false;
        }

        public void Save(XmlTextWriter LS_Writer)
        {
            LS_Writer.WriteStartElement(RootElement);
            LS_Writer.WriteElementString(m_cfg_XML_Enabled, Enabled.ToString());
            LS_Writer.WriteEndElement();
        }
    }
}
