using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace LaneConfigurationLib
{
    /// <summary>
    /// The lane's multi-zone part tracking settings. It is its own section of the lane configuration file (&lt;MultiZonePartTracking&gt;):
    /// whether it is on, the zones (each a <c>zone</c> element) and the part width multiplier and entrance delay.
    /// </summary>
    public class MultiZonePartTrackingConfiguration
    {
        public const string RootElement = "MultiZonePartTracking";

        /// <summary>Whether a zone's part detect is where parts enter it or leave it.</summary>
        public enum ZoneType { Entrance, Exit }

        /// <summary>What a transmission to the tracker changed (part widths, the zones' routing).</summary>
        [System.Flags]
        public enum TransmitResult { None = 0, HasChanges_PartWidth = 1, HasChanges_Routing = 2 }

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

            public Zone Copy() { return (Zone)MemberwiseClone(); }
            public bool SameRouting(Zone z) { return EncoderIndex == z.EncoderIndex && PartDetectIndexForZoneEntrance == z.PartDetectIndexForZoneEntrance && ZoneType == z.ZoneType; }
            public bool SameAs(Zone z) { return SameRouting(z) && Name == z.Name && ZoneLength_ticks == z.ZoneLength_ticks && ZoneAutoResetLimit_ticks == z.ZoneAutoResetLimit_ticks && GoldenPartWidth_ticks == z.GoldenPartWidth_ticks; }
        }

        /// <summary>What differs between this and other's zones: their part widths (or the multiplier), their routing (count, encoders, part detects, types).</summary>
        public TransmitResult CompareZones(MultiZonePartTrackingConfiguration other)
        {
            TransmitResult result = (ZoneCount != other.ZoneCount) ? TransmitResult.HasChanges_Routing : TransmitResult.None;
            if (PartWidthMultiplier != other.PartWidthMultiplier) result |= TransmitResult.HasChanges_PartWidth;
            for (int i = 0; i < System.Math.Max(m_zones.Count, other.m_zones.Count); i++)
            {
                Zone a = i < m_zones.Count ? m_zones[i] : new Zone(), b = i < other.m_zones.Count ? other.m_zones[i] : new Zone();
                if (!a.SameRouting(b)) result |= TransmitResult.HasChanges_Routing;
                if (a.GoldenPartWidth_ticks != b.GoldenPartWidth_ticks) result |= TransmitResult.HasChanges_PartWidth;
            }
            return result;
        }

        public override bool Equals(object obj)
        {
            MultiZonePartTrackingConfiguration o = obj as MultiZonePartTrackingConfiguration;
            if (ReferenceEquals(o, null) || Enabled != o.Enabled || ZoneCount != o.ZoneCount || PartWidthMultiplier != o.PartWidthMultiplier ||
                PDE1Delay_pockets != o.PDE1Delay_pockets || !Equals(PartProgramCalibratedOnID, o.PartProgramCalibratedOnID)) return false;
            for (int i = 0; i < System.Math.Max(m_zones.Count, o.m_zones.Count); i++)
                if (!(i < m_zones.Count ? m_zones[i] : new Zone()).SameAs(i < o.m_zones.Count ? o.m_zones[i] : new Zone())) return false;
            return true;
        }

        public override int GetHashCode() { return ZoneCount; }
        public static bool operator ==(MultiZonePartTrackingConfiguration a, MultiZonePartTrackingConfiguration b) { return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b); }
        public static bool operator !=(MultiZonePartTrackingConfiguration a, MultiZonePartTrackingConfiguration b) { return !(a == b); }

        /// <summary>The most zones a tracker takes.</summary>
        public const int MaxZones = 8;

        private List<Zone> m_zones = new List<Zone>();

        public bool Enabled;
        public int ZoneCount;
        public double PartWidthMultiplier = 1.0;
        public ushort PDE1Delay_pockets;
        /// <summary>The part program the zones' widths were calibrated on.</summary>
        public Misc.Intellispec.PartProgramID PartProgramCalibratedOnID;

        /// <summary>Multi-zone tracking needs the eight channel part tracker (its encoders and part detects).</summary>
        public static bool IsThisFeatureAvailable { get { return LaneConfiguration.Instance().IsEightChannelTracker(); } }

        /// <summary>Whether the tracker reports the zones' diagnostics (else the screen shows its debug tools).</summary>
        public static bool IsDiagnosticsAvailable { get { return IsThisFeatureAvailable; } }

        public static bool IsLaneUsingMultiZone(LaneConfiguration lc)
        {
            return IsThisFeatureAvailable && lc.MultiZonePartTracking.Enabled && lc.MultiZonePartTracking.ZoneCount > 0;
        }

        /// <summary>Zone n (0-based), made when first asked for.</summary>
        public Zone GetZone(int n)
        {
            while (m_zones.Count <= n) m_zones.Add(new Zone());
            return m_zones[n];
        }

        public void SetZone(int n, Zone zone)
        {
            GetZone(n);
            m_zones[n] = zone;
        }

        public MultiZonePartTrackingConfiguration Copy()
        {
            MultiZonePartTrackingConfiguration copy = (MultiZonePartTrackingConfiguration)MemberwiseClone();
            copy.m_zones = m_zones.ConvertAll(z => z.Copy());
            return copy;
        }

        /// <summary>Keeps the zone count within 0..MaxZones, telling msgs when it corrects it.</summary>
        public void EnsureConsistency(Misc.Text.Message.Recorder msgs)
        {
            int count = System.Math.Max(0, System.Math.Min(MaxZones, ZoneCount));
            if (count != ZoneCount)
            {
                msgs.add(Selmerix.Localization.Msg.L("@Multi-zone part tracking: {0} zones changed to {1}", ZoneCount, count));
                ZoneCount = count;
            }
            GetZone(ZoneCount);
        }

        /// <summary>Reads the section up to its closing element.</summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            if (LS_Reader.IsEmptyElement) return true;
            Zone zone = null;
            bool onNextNode = false;   // ReadElementContentAsString leaves the reader on the node after the element
            while (onNextNode || LS_Reader.Read())
            {
                onNextNode = false;
                if ((LS_Reader.NodeType == XmlNodeType.EndElement) && (LS_Reader.Name == RootElement))
                    return true;
                if (LS_Reader.NodeType != XmlNodeType.Element) continue;
                string name = LS_Reader.Name;
                if (name == "zone")
                {
                    zone = GetZone(m_zones.Count);
                    continue;
                }
                if (LS_Reader.IsEmptyElement) continue;
                string value = LS_Reader.ReadElementContentAsString();
                onNextNode = true;
                switch (name)
                {
                    case "enabled": Enabled = bool.Parse(value); break;
                    case "zone_count": ZoneCount = int.Parse(value); break;
                    case "part_width_multiplier": PartWidthMultiplier = double.Parse(value, CultureInfo.InvariantCulture); break;
                    case "pde1_delay_pockets": PDE1Delay_pockets = ushort.Parse(value); break;
                    case "name": zone.Name = value; break;
                    case "encoder": zone.EncoderIndex = int.Parse(value); break;
                    case "entrance_part_detect": zone.PartDetectIndexForZoneEntrance = int.Parse(value); break;
                    case "length_ticks": zone.ZoneLength_ticks = int.Parse(value); break;
                    case "auto_reset_ticks": zone.ZoneAutoResetLimit_ticks = int.Parse(value); break;
                    case "golden_part_width_ticks": zone.GoldenPartWidth_ticks = int.Parse(value); break;
                    case "type": zone.ZoneType = (ZoneType)System.Enum.Parse(typeof(ZoneType), value); break;
                }
            }
            return false;
        }

        public void Save(XmlTextWriter LS_Writer)
        {
            LS_Writer.WriteStartElement(RootElement);
            LS_Writer.WriteElementString("enabled", Enabled.ToString());
            LS_Writer.WriteElementString("zone_count", ZoneCount.ToString());
            LS_Writer.WriteElementString("part_width_multiplier", PartWidthMultiplier.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteElementString("pde1_delay_pockets", PDE1Delay_pockets.ToString());
            foreach (Zone zone in m_zones)
            {
                LS_Writer.WriteStartElement("zone");
                LS_Writer.WriteElementString("name", zone.Name ?? string.Empty);
                LS_Writer.WriteElementString("encoder", zone.EncoderIndex.ToString());
                LS_Writer.WriteElementString("entrance_part_detect", zone.PartDetectIndexForZoneEntrance.ToString());
                LS_Writer.WriteElementString("length_ticks", zone.ZoneLength_ticks.ToString());
                LS_Writer.WriteElementString("auto_reset_ticks", zone.ZoneAutoResetLimit_ticks.ToString());
                LS_Writer.WriteElementString("golden_part_width_ticks", zone.GoldenPartWidth_ticks.ToString());
                LS_Writer.WriteElementString("type", zone.ZoneType.ToString());
                LS_Writer.WriteEndElement();
            }
            LS_Writer.WriteEndElement();
        }
    }
}
