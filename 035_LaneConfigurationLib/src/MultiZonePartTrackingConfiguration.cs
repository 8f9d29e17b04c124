using System.Xml;

namespace LaneConfigurationLib
{
    /// <summary>
    /// The lane's multi-zone part tracking settings. It is its own section of the lane configuration file (&lt;MultiZonePartTracking&gt;).
    /// </summary>
    public class MultiZonePartTrackingConfiguration
    {
        public const string RootElement = "MultiZonePartTracking";

        /// <summary>Whether a zone's part detect is where parts enter it or leave it.</summary>
        public enum ZoneType { Entrance, Exit }

        /// <summary>One zone of the tracker: its encoder, its entrance part detect and lengths in encoder ticks.</summary>
        public class Zone
        {
            public string Name;
            public int EncoderIndex = -1;
            public int PartDetectIndexForZoneEntrance = -1;
            public int ZoneLength_ticks;
            public int ZoneAutoResetLimit_ticks;
            public int GoldenPartWidth_ticks;
            public ZoneType ZoneType;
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
