using System.Xml;

namespace LaneConfigurationLib
{
    /// <summary>
    /// The lane's aggregate correlation settings. It is its own section of the lane configuration file (&lt;aggregate_correlation&gt;).
    /// </summary>
    public class AggregateCorrelationConfiguration
    {
        public const string RootElement = "aggregate_correlation";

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
