using System.Xml;

namespace LaneConfigurationLib
{
    /// <summary>
    /// The lane's RetroSpec settings. It is its own section of the lane configuration file (&lt;retrospec_configuration&gt;).
    /// </summary>
    public class RetroSpecConfiguration
    {
        public const string RootElement = "retrospec_configuration";
        /// <summary>Whether the reduced-size RetroSpec images can be configured (none of its settings is stored yet).</summary>
        public bool ReducedSizeAvailable { get; set; }
        public RetroSpecConfiguration(bool initDefaults)
        {
        }

        /// <summary>Reads the section up to its closing element.</summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            if (LS_Reader.IsEmptyElement) return true;
            while (LS_Reader.Read())
            {
                if ((LS_Reader.NodeType == XmlNodeType.EndElement) && (LS_Reader.Name == RootElement))
                    return true;
            }
            return false;
        }

        public void Save(XmlTextWriter LS_Writer)
        {
            LS_Writer.WriteStartElement(RootElement);
            LS_Writer.WriteEndElement();
        }
    }
}
