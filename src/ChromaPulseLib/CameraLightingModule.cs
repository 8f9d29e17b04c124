/*
 * Holds one camera's lighting setup: eight light arrays, a calibration, the index of a shared
 * sensor and a part size. It also writes that setup to XML and reads it back.
 * CameraLightingModule.Save writes a camera_lighting element containing its two scalar children,
 * then the calibration element, then one light_array element per array. Load walks the reader
 * forward and hands it to LightingCalibration.Load or LightArray.Load when it meets their start
 * elements; each nested loader consumes nodes up to its own end element and then returns. The copy
 * constructors rebuild every array and the calibration, so copies share no mutable state.
 * FindActiveColors has to be run again after zone colours or the active-zone count change, so that
 * ActiveColor stays in step.
 */
using System;
using System.Globalization;
using System.Xml;
using Misc.Exceptions;

namespace ChromaPulseLib
{
    // -----------------------------------------------------------------------------------------------------
    /// <summary>
    /// The lighting of one camera: its 8 light arrays, each with up to 16 zones wired to an output
    /// of a strobe of a lighting control board, and the calibration the dwells are computed with.
    /// Kept in the sensor's configuration as the element "camera_lighting".
    /// </summary>
    // -----------------------------------------------------------------------------------------------------
    public class CameraLightingModule
    {
        /// <summary>
        /// Element names shared by Save and Load. Load compares them with the reader's names
        /// exactly, so renaming one stops files written under the old name from supplying that
        /// value.
        /// </summary>
        private const string m_cfg_XML_CameraLighting = "camera_lighting";
        private const string m_cfg_XML_SharesSensor = "shares_sensor";
        private const string m_cfg_XML_PhysicalPartSize = "physical_part_size";

        /// <summary>
        /// Fixed at MaximumArrays slots. Both constructors put an instance in every slot, so Save,
        /// Load and FindActiveColors index each entry without a null check.
        /// </summary>
        public LightArray[] Arrays = new LightArray[LightingConstants.MaximumArrays];
        /// <summary>
        /// Load writes into this instance in place. SetDefaultCalibration and the copy constructor
        /// replace it with a new object, so a caller holding the old reference stops seeing later
        /// changes.
        /// </summary>
        public LightingCalibration Calibration = new LightingCalibration();

        /// <summary>Index of the sensor whose lighting this camera shares, -1 for none.</summary>
        public int SharesSensor = -1;
        /// <summary>
        /// Saved and parsed with the invariant culture, so 12.5 is written as "12.5" on any locale
        /// and reads back as the same number.
        /// </summary>
        public float PhysicalPartSize;

        public CameraLightingModule()
        {
            // The field initializer only allocates empty slots. Each slot gets its own LightArray,
            // which starts with the defaults from Reset.
            for (int i = 0; i < Arrays.Length; i++)
                Arrays[i] = new LightArray();
        }

        /// <summary>
        /// Deep copy: every array and the calibration are rebuilt through their own copy
        /// constructors, so edits to the copy never reach src. The loop runs over this object's
        /// MaximumArrays slots and reads the same index from src.
        /// </summary>
        public CameraLightingModule(CameraLightingModule src)
        {
            for (int i = 0; i < Arrays.Length; i++)
                Arrays[i] = new LightArray(src.Arrays[i]);
            Calibration = new LightingCalibration(src.Calibration);
            SharesSensor = src.SharesSensor;
            PhysicalPartSize = src.PhysicalPartSize;
        }

        /// <summary>
        /// Replaces the calibration with a fresh one: every colour factor 1.0, MaxPulse 200,
        /// Normalization false and NormalizationLocal null. Anything loaded earlier is dropped.
        /// </summary>
        public void SetDefaultCalibration()
        {
            Calibration = new LightingCalibration();
        }

        /// <summary>Marks in each array the colours that its active zones use.</summary>
        public void FindActiveColors()
        {
            // Colours are cleared first, so a colour no active zone uses any more reads false.
            // Only zones 0 to NumberOfActiveZones - 1 count, and their ZoneColor values index
            // ActiveColor directly. A colour outside 0 to MaximumColors - 1, or a zone count above
            // MaximumZones, therefore throws IndexOutOfRangeException. Example: three active zones
            // with colours 3, 3 and 5 leave only ActiveColor[3] and ActiveColor[5] true.
            foreach (LightArray array in Arrays)
            {
                for (int color = 0; color < array.ActiveColor.Length; color++)
                    array.ActiveColor[color] = false;
                for (int zone = 0; zone < array.NumberOfActiveZones; zone++)
                    array.ActiveColor[array.ZoneColor[zone]] = true;
            }
        }

        // ---------------------------------------------------------------------------
        public bool Save(XmlTextWriter LS_Writer)
        {
            // Returns true once the end tag is written. An exception goes to
            // DefaultExceptionHandler.Handle: when it returns true the exception is rethrown,
            // otherwise Save returns false and the writer may hold a partly written element.
            try
            {
                LS_Writer.WriteStartElement(m_cfg_XML_CameraLighting);
                // Scalars go first, then the calibration, then the arrays in index order. Load
                // matches the scalars by name, but it fills arrays in the order it meets them, so
                // this order is what puts each array back in its slot.
                LS_Writer.WriteElementString(m_cfg_XML_SharesSensor, SharesSensor.ToString(CultureInfo.InvariantCulture));
                LS_Writer.WriteElementString(m_cfg_XML_PhysicalPartSize, PhysicalPartSize.ToString(CultureInfo.InvariantCulture));
                Calibration.Save(LS_Writer);
                for (int i = 0; i < Arrays.Length; i++)
                    Arrays[i].Save(LS_Writer);
                LS_Writer.WriteEndElement();
                return true;
            }
            catch (Exception exc)
            {
                // A bare throw keeps the original stack trace. When the handler declines, control
                // falls through to return false.
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
            return false;
        }

        // ---------------------------------------------------------------------------
        /// <summary>Reads the content of the "camera_lighting" element the reader stands on.</summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            // Expects the reader to stand on the camera_lighting start element. It reads forward
            // node by node and returns true at the matching end element, and returns false if the
            // input ends first. A parse failure here or in a nested loader, such as a
            // FormatException, reaches the catch below.
            try
            {
                // Counts the light_array elements already loaded. Once MaximumArrays have been
                // read, a further light_array is not handed on; its child elements then pass
                // through this loop, and their text matches none of the names below, so it is
                // ignored.
                int iArray = 0;
                string xmlElementName = "";
                while (LS_Reader.Read())
                {
                    switch (LS_Reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // The name is kept until the next start element, so a text node is
                            // matched to the element that encloses it.
                            xmlElementName = LS_Reader.Name;
                            // The nested loaders stop at their own end tag, so after they return
                            // this loop continues with the next sibling element.
                            if (xmlElementName == LightingCalibration.m_cfg_XML_Calibration)
                                Calibration.Load(LS_Reader);
                            else if (xmlElementName == LightArray.m_cfg_XML_Array && iArray < Arrays.Length)
                                Arrays[iArray++].Load(LS_Reader);
                            break;
                        // Values are parsed with the invariant culture to match Save. Malformed
                        // text throws, and the exception goes to the catch below.
                        case XmlNodeType.Text:
                            if (xmlElementName == m_cfg_XML_SharesSensor)
                                SharesSensor = int.Parse(LS_Reader.Value, CultureInfo.InvariantCulture);
                            else if (xmlElementName == m_cfg_XML_PhysicalPartSize)
                                PhysicalPartSize = float.Parse(LS_Reader.Value, CultureInfo.InvariantCulture);
                            break;
                        // Only the outer end tag stops the loop. End tags of simple children such
                        // as shares_sensor are skipped, and the nested loaders have already
                        // consumed their own.
                        case XmlNodeType.EndElement:
                            if (LS_Reader.Name == m_cfg_XML_CameraLighting)
                                return true;
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
            return false;
        }
    }

    // -----------------------------------------------------------------------------------------------------
    /// <summary>
    /// One light array of a camera. Per zone: its colour (LightingConstants.LightColor...), and the
    /// board (0 to 3, -1 for none), strobe (0 to 3) and output (0 to 15) that drive it.
    /// </summary>
    // -----------------------------------------------------------------------------------------------------
    public class LightArray
    {
        /// <summary>
        /// Element name that CameraLightingModule.Load watches for before handing the reader to
        /// Load below.
        /// </summary>
        internal const string m_cfg_XML_Array = "light_array";

        public bool Enabled;
        /// <summary>
        /// An empty name is written as an empty element. That element yields no text node on load,
        /// so this field keeps whatever value it had.
        /// </summary>
        public string UserArrayName = "";
        /// <summary>A LightTypes value.</summary>
        public int LightType;
        /// <summary>Dwell units per intensity step of the array's board.</summary>
        public int TimeBase = 1;
        /// <summary>
        /// Only zones 0 to NumberOfActiveZones - 1 are treated as in use. Entries past that keep
        /// their values and are still saved and loaded.
        /// </summary>
        public int NumberOfActiveZones;
        /// <summary>
        /// The four zone arrays are parallel: index i in each describes the same zone. Each has
        /// MaximumZones entries.
        /// </summary>
        public int[] ZoneColor = new int[LightingConstants.MaximumZones];
        public int[] ZoneBoardNumber = new int[LightingConstants.MaximumZones];
        public int[] ZoneStrobeNumber = new int[LightingConstants.MaximumZones];
        public int[] ZoneOutputNumber = new int[LightingConstants.MaximumZones];
        /// <summary>By colour, whether an active zone uses it (set by CameraLightingModule.FindActiveColors).</summary>
        public bool[] ActiveColor = new bool[LightingConstants.MaximumColors];

        /// <summary>
        /// Compares the stored int with the enum value, so a LightType read from a file with a
        /// number outside LightTypes is simply not a panel.
        /// </summary>
        public bool IsPanel { get { return LightType == (int)LightTypes.PANEL; } }

        /// <summary>
        /// The field initializers leave every board number at 0. Reset turns them into -1 and sets
        /// the type to OFF.
        /// </summary>
        public LightArray()
        {
            Reset();
        }

        /// <summary>
        /// Every zone array and ActiveColor is cloned, so changing a zone in the copy leaves src
        /// unchanged.
        /// </summary>
        public LightArray(LightArray src)
        {
            Enabled = src.Enabled;
            UserArrayName = src.UserArrayName;
            LightType = src.LightType;
            TimeBase = src.TimeBase;
            NumberOfActiveZones = src.NumberOfActiveZones;
            ZoneColor = (int[])src.ZoneColor.Clone();
            ZoneBoardNumber = (int[])src.ZoneBoardNumber.Clone();
            ZoneStrobeNumber = (int[])src.ZoneStrobeNumber.Clone();
            ZoneOutputNumber = (int[])src.ZoneOutputNumber.Clone();
            ActiveColor = (bool[])src.ActiveColor.Clone();
        }

        /// <summary>Back to an array of no type with no zones and no outputs assigned.</summary>
        public void Reset()
        {
            // Enabled, UserArrayName, TimeBase and ActiveColor are left as they are, so a reset
            // array keeps its name and its enabled flag.
            LightType = (int)LightTypes.OFF;
            NumberOfActiveZones = 0;
            for (int i = 0; i < LightingConstants.MaximumZones; i++)
            {
                ZoneColor[i] = 0;
                // -1 marks a zone with no board. Strobe and output fall back to 0, which is a
                // valid number for both.
                ZoneBoardNumber[i] = -1;
                ZoneStrobeNumber[i] = 0;
                ZoneOutputNumber[i] = 0;
            }
        }

        /// <summary>
        /// All MaximumZones entries of each zone array are written, active and inactive alike, as
        /// one comma-separated list. Enabled is written through bool.ToString as "True" or "False",
        /// which bool.Parse accepts back.
        /// </summary>
        internal void Save(XmlTextWriter LS_Writer)
        {
            LS_Writer.WriteStartElement(m_cfg_XML_Array);
            LS_Writer.WriteElementString("enabled", Enabled.ToString());
            LS_Writer.WriteElementString("name", UserArrayName);
            LS_Writer.WriteElementString("light_type", LightType.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteElementString("time_base", TimeBase.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteElementString("active_zones", NumberOfActiveZones.ToString(CultureInfo.InvariantCulture));
            // Example: a board list reads "0,0,1,-1,..." with one entry per zone.
            LS_Writer.WriteElementString("zone_color", string.Join(",", ZoneColor));
            LS_Writer.WriteElementString("zone_board", string.Join(",", ZoneBoardNumber));
            LS_Writer.WriteElementString("zone_strobe", string.Join(",", ZoneStrobeNumber));
            LS_Writer.WriteElementString("zone_output", string.Join(",", ZoneOutputNumber));
            LS_Writer.WriteEndElement();
        }

        /// <summary>
        /// Stops at its own end element and returns nothing. A parse error therefore reaches the
        /// caller's catch as an exception. Element names not listed below are ignored.
        /// </summary>
        internal void Load(XmlTextReader LS_Reader)
        {
            string xmlElementName = "";
            while (LS_Reader.Read())
            {
                switch (LS_Reader.NodeType)
                {
                    case XmlNodeType.Element:
                        xmlElementName = LS_Reader.Name;
                        break;
                    case XmlNodeType.Text:
                        string value = LS_Reader.Value;
                        switch (xmlElementName)
                        {
                            case "enabled": Enabled = bool.Parse(value); break;
                            case "name": UserArrayName = value; break;
                            case "light_type": LightType = int.Parse(value, CultureInfo.InvariantCulture); break;
                            case "time_base": TimeBase = int.Parse(value, CultureInfo.InvariantCulture); break;
                            case "active_zones": NumberOfActiveZones = int.Parse(value, CultureInfo.InvariantCulture); break;
                            // ParseZones only overwrites as many entries as the list holds, so a
                            // shorter list changes just the leading zones.
                            case "zone_color": ParseZones(value, ZoneColor); break;
                            case "zone_board": ParseZones(value, ZoneBoardNumber); break;
                            case "zone_strobe": ParseZones(value, ZoneStrobeNumber); break;
                            case "zone_output": ParseZones(value, ZoneOutputNumber); break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (LS_Reader.Name == m_cfg_XML_Array)
                            return;
                        break;
                }
            }
        }

        /// <summary>
        /// Parses up to zones.Length comma-separated integers with the invariant culture. Extra
        /// items are ignored, and missing ones leave the earlier entries in place. Example: "3,4"
        /// into a 16-entry array sets zones[0] to 3 and zones[1] to 4 and keeps the other fourteen.
        /// An empty item, as in "1,,2", makes int.Parse throw.
        /// </summary>
        private static void ParseZones(string value, int[] zones)
        {
            string[] items = value.Split(',');
            for (int i = 0; i < items.Length && i < zones.Length; i++)
                zones[i] = int.Parse(items[i], CultureInfo.InvariantCulture);
        }
    }

    // -----------------------------------------------------------------------------------------------------
    /// <summary>
    /// The calibration a camera's dwells are computed with: the longest pulse (intensity 100) and,
    /// when normalization is on, a spectral response factor for each of the 8 colours.
    /// </summary>
    // -----------------------------------------------------------------------------------------------------
    public class LightingCalibration
    {
        /// <summary>
        /// Element name that CameraLightingModule.Load watches for before handing the reader to
        /// Load below.
        /// </summary>
        internal const string m_cfg_XML_Calibration = "calibration";

        /// <summary>
        /// One factor per colour, indexed by colour number. It is private, so GetColor and SetColor
        /// are the only way in from outside.
        /// </summary>
        private float[] m_Colors = new float[LightingConstants.MaximumColors];

        public int MaxPulse = 200;
        /// <summary>
        /// Saved and loaded. NormalizationLocal is not written to XML, so only the copy constructor
        /// carries it over.
        /// </summary>
        public bool Normalization;
        /// <summary>The lane's own normalization choice; null until set, then used instead of Normalization.</summary>
        public bool? NormalizationLocal;

        /// <summary>
        /// Every colour factor starts at 1.0.
        /// </summary>
        public LightingCalibration()
        {
            for (int i = 0; i < m_Colors.Length; i++)
                m_Colors[i] = 1.0F;
        }

        public LightingCalibration(LightingCalibration src)
        {
            m_Colors = (float[])src.m_Colors.Clone();
            MaxPulse = src.MaxPulse;
            Normalization = src.Normalization;
            NormalizationLocal = src.NormalizationLocal;
        }

        /// <summary>
        /// ColorNumber must be 0 to MaximumColors - 1. Any other value throws
        /// IndexOutOfRangeException, and SetColor behaves the same way.
        /// </summary>
        public float GetColor(int ColorNumber)
        {
            return m_Colors[ColorNumber];
        }

        public void SetColor(int ColorNumber, float Value)
        {
            m_Colors[ColorNumber] = Value;
        }

        /// <summary>
        /// Factors are formatted with the invariant culture and joined with commas, e.g.
        /// "1,0.95,1.1,...". A locale whose decimal separator is a comma therefore cannot split one
        /// number into two items.
        /// </summary>
        internal void Save(XmlTextWriter LS_Writer)
        {
            LS_Writer.WriteStartElement(m_cfg_XML_Calibration);
            LS_Writer.WriteElementString("max_pulse", MaxPulse.ToString(CultureInfo.InvariantCulture));
            LS_Writer.WriteElementString("normalization", Normalization.ToString());
            string[] colors = new string[m_Colors.Length];
            for (int i = 0; i < m_Colors.Length; i++)
                colors[i] = m_Colors[i].ToString(CultureInfo.InvariantCulture);
            LS_Writer.WriteElementString("colors", string.Join(",", colors));
            LS_Writer.WriteEndElement();
        }

        /// <summary>
        /// Reads until its own end element. Unknown children are ignored, and a malformed number or
        /// bool throws to the caller.
        /// </summary>
        internal void Load(XmlTextReader LS_Reader)
        {
            string xmlElementName = "";
            while (LS_Reader.Read())
            {
                switch (LS_Reader.NodeType)
                {
                    case XmlNodeType.Element:
                        xmlElementName = LS_Reader.Name;
                        break;
                    case XmlNodeType.Text:
                        if (xmlElementName == "max_pulse")
                            MaxPulse = int.Parse(LS_Reader.Value, CultureInfo.InvariantCulture);
                        else if (xmlElementName == "normalization")
                            Normalization = bool.Parse(LS_Reader.Value);
                        else if (xmlElementName == "colors")
                        {
                            // Fewer items than colours leave the remaining factors unchanged, and
                            // extra items are ignored.
                            string[] items = LS_Reader.Value.Split(',');
                            for (int i = 0; i < items.Length && i < m_Colors.Length; i++)
                                m_Colors[i] = float.Parse(items[i], CultureInfo.InvariantCulture);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (LS_Reader.Name == m_cfg_XML_Calibration)
                            return;
                        break;
                }
            }
        }
    }
}
