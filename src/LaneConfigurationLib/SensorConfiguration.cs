/*
 * Holds everything stored about one lane sensor, from its rejecter wiring to camera network
 * addresses, gains and motor ranges, and moves it to and from one sensor element of the lane
 * configuration XML. Load resets a few core fields, then walks the reader node by node. It
 * remembers the last start element's name and parses the text that follows into the matching
 * property through a ConfigValueParser. Save writes each value back as a child element in a fixed
 * order, then the camera lighting block. Because Load matches on names, element order in the file
 * does not matter, but the names must agree between the two methods.
 */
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
        /// <summary>
        /// Load stops at the end tag of this name and Save opens with it, so it marks where one
        /// sensor's data ends inside the lane file.
        /// </summary>
        public const string RootElement = "sensor";
        /// <summary>
        /// Element names shared by Load and Save; the other names are string literals written
        /// twice, once in each method. Renaming any of them in only one place makes existing files
        /// stop loading that value, because Load reacts only to an exact match.
        /// </summary>
        const string m_cfg_XML_Name = "name";
        const string m_cfg_XML_SensorType = "sensor_type";
        const string m_cfg_XML_PartPresentDelay = "part_present_delay";
        const string m_cfg_XML_FireStrobeDelay = "fire_strobe_delay";
        const string m_cfg_XML_TriggerDelay = "trigger_delay";
        const string m_cfg_XML_RejecterSelection = "rejecter_selection";
        const string m_cfg_XML_DisableRejecter = "disable_rejecter";

        public string Name { get; set; }
        public SensorTypes SensorType { get; set; }
        /// <summary>
        /// Reset sets this to 0, so a file without part_present_delay yields 0 rather than an
        /// earlier value.
        /// </summary>
        public int PartPresentDelay { get; set; }
        /// <summary>The delays (10 us units) of the strobe and of the camera trigger after part present.</summary>
        public int FireStrobeDelay { get; set; }
        /// <summary>How the sensor's images are turned for display.</summary>
        public DisplayImageTransform _DisplayImageTransform { get; set; }
        /// <summary>An X-ray sensor's tube voltage and current and its detector's voltage (X-ray calibration).</summary>
        public decimal XRayTubeVoltage { get; set; }
        public decimal XRayTubeCurrent { get; set; }
        public decimal XRayPMTDetectorVoltage { get; set; }
        public int TriggerDelay { get; set; }
        /// <summary>The rejecter (0-based) this sensor's defects fire.</summary>
        public int RejecterSelection { get; set; }
        public bool DisableRejecter { get; set; }
        /// <summary>False for a sensor switched off from the lane's sensor menu.</summary>
        public bool Enabled { get; set; } = true;

        // The camera and its hardware, as the discovery (DiscoveryLib) finds and sets them up.
        public int MuxedCameraConfiguration { get; set; }
        /// <summary>The description of the sensor's data (its depth and size): the configuration itself.</summary>
        public SensorConfiguration _SensorData { get { return this; } }
        /// <summary>Whether a device delivers the sensor's data: it has an image size.</summary>
        public bool IsHardware() { return DataWidth > 0 && DataHeight > 0; }
        /// <summary>
        /// The image width and height decide IsHardware and Dimensions_pix. Both stay 0 until
        /// loaded or set, so a new configuration counts as not hardware, and so does a 1024 x 0
        /// one.
        /// </summary>
        public int DataDepth { get; set; }
        public int DataHeight { get; set; }
        public int DataWidth { get; set; }
        public int CameraXoffset { get; set; }
        public int CameraYoffset { get; set; }
        public int T4KAnalogInputNumber { get; set; }
        public int Exposure { get; set; }
        public int ExposureMux2 { get; set; }
        public int ImageFlip { get; set; }
        public int ImageFlipMux2 { get; set; }
        public int ZaxisStepSize { get; set; }
        public int ZaxisCurrent { get; set; }
        public int ZaxisSlew { get; set; }
        public int ZaxisLimitType { get; set; }
        public int InspectionModuleConfigurationNumber { get; set; }
        public int InspectionModuleSensorIndex { get; set; }
        public int ServerIndex { get; set; }
        /// <summary>
        /// The IP addresses are held as 32-bit integers and saved as decimal numbers, not in dotted
        /// form; Load parses them back into the same integers.
        /// </summary>
        public UInt32 SensorIPAddress { get; set; }
        public UInt32 SensorIPAddress2 { get; set; }
        public UInt32 LCB1_IPAddress { get; set; }
        public UInt32 LCB2_IPAddress { get; set; }
        public UInt32 LCB3_IPAddress { get; set; }
        public UInt32 LCB4_IPAddress { get; set; }
        public UInt32 Gateway_IPAddress { get; set; }
        public bool UseGateway { get; set; }
        public bool HasFocusControl { get; set; }
        public bool HasApertureControl { get; set; }
        public bool HasZaxisControl { get; set; }
        public PixelEncodingTypes PixelEncodingType { get; set; }
        public DualSnapTypes DualSnapType { get; set; }
        /// <summary>
        /// Six-byte arrays that ParseMAC fills in place. Reset does not clear them and the arrays
        /// are never replaced, so bytes missing from a file keep their earlier values.
        /// </summary>
        public byte[] Sensor_MACAddress = new byte[6];
        public byte[] Sensor_MACAddress2 = new byte[6];
        /// <summary>
        /// Save writes an empty element when this is null; Load takes the element's text as it
        /// stands.
        /// </summary>
        public string _SensorModelName = "";
        /// <summary>
        /// Load fills this only from a non-empty camera_lighting element, and Save writes it after
        /// all other values.
        /// </summary>
        public ChromaPulseLib.CameraLightingModule CameraLighting { get; set; } = new ChromaPulseLib.CameraLightingModule();

        // The camera's image, gains and offsets (of the second camera of a muxed pair too), its
        // part present calibration backlight delay and its motors' ranges (-1 until read).
        /// <summary>A gain or offset of this value was not configured (the part program's stays).</summary>
        public const int GainDefault = 0;
        public const int OffsetDefault = 0;
        /// <summary>An exposure (µs) below this gives a black image; the camera wizard's default exposure replaces it.</summary>
        public const int MinimumCameraExposure = 1, DefaultExposure = 250;
        public CameraImageType CameraImageType { get; set; }
        /// <summary>
        /// Built anew from DataWidth and DataHeight on every read, so it always matches them; a 640
        /// x 480 image gives Size(640, 480).
        /// </summary>
        public System.Drawing.Size Dimensions_pix { get { return new System.Drawing.Size(DataWidth, DataHeight); } }
        /// <summary>
        /// The gains and offsets start at GainDefault and OffsetDefault through their initializers
        /// only. Reset leaves them alone, so a second Load keeps earlier values for any gain the
        /// file lacks.
        /// </summary>
        public int Gain { get; set; } = GainDefault;
        public int Offset { get; set; } = OffsetDefault;
        public int GainMux2 { get; set; } = GainDefault;
        public int OffsetMux2 { get; set; } = OffsetDefault;
        public int GainRed { get; set; }
        public int GainGreen { get; set; }
        public int GainBlue { get; set; }
        public int GainRedCam2 { get; set; }
        public int GainGreenCam2 { get; set; }
        public int GainBlueCam2 { get; set; }
        public int PartPresentCalibrationBacklightDelay { get; set; }
        /// <summary>
        /// As with the gains, only the initializers set -1 here, and Reset does not restore it.
        /// </summary>
        public int FocusRange { get; set; } = -1;
        public int ApertureRange { get; set; } = -1;
        public int ZaxisRange { get; set; } = -1;

        /// <summary>
        /// The references are fixed for the configuration's lifetime. Neither Load nor Save in this
        /// class reads or writes these objects.
        /// </summary>
        public readonly MassSensorCalibration massSensorCalibration = new MassSensorCalibration();
        public readonly MassSensorScaling massSensorScaling = new MassSensorScaling();

        /// <summary>
        /// Property initializers run before this body, then Reset sets the core fields, so a new
        /// instance matches one that has just been reset.
        /// </summary>
        public SensorConfiguration()
        {
            Reset();
        }

        /// <summary>
        /// Restores only the name, type, part present delay, rejecter selection, disable flag and
        /// Enabled; every other member keeps its value. Load calls it first, so these six always
        /// come from the file or from these defaults, never from a previous load.
        /// </summary>
        public void Reset()
        {
            Name = "";
            SensorType = SensorTypes.Unspecified;
            PartPresentDelay = 0;
            RejecterSelection = 0;
            DisableRejecter = false;
            Enabled = true;
        }

        /// <summary>
        /// Reads the element up to its closing tag. An element that does not parse keeps its
        /// value and makes the result false.
        /// </summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            // Resetting comes before the empty check, so an empty sensor element yields the
            // default core fields and returns true.
            Reset();
            if (LS_Reader.IsEmptyElement) return true;
            // Collects the parse problems of this element under the given label, for the log and
            // for HasErrors at the closing tag.
            var parser = new ConfigValueParser("SensorConfiguration");
            // The name of the most recent start element. Text is assigned by this name, so the
            // text of an element whose name has no case below falls through the switch and is
            // ignored.
            string current = "";
            while (LS_Reader.Read())
            {
                switch (LS_Reader.NodeType)
                {
                    case XmlNodeType.Element:
                        current = LS_Reader.Name;
                        // A non-empty camera_lighting element is handed to CameraLighting.Load on
                        // the same reader. An empty one leaves the lighting as it was.
                        if (current == "camera_lighting" && !LS_Reader.IsEmptyElement) CameraLighting.Load(LS_Reader);
                        break;
                    case XmlNodeType.EndElement:
                        // End tags of child elements fall through; only the sensor's own closing
                        // tag ends the read.
                        if (LS_Reader.Name == RootElement)
                        {
                            // The log is written before returning, so every bad value is reported
                            // even though the caller gets only a bool.
                            parser.WriteToLog();
                            return !parser.HasErrors();
                        }
                        break;
                    // XmlTextReader reports whitespace between elements as Whitespace nodes, not
                    // Text nodes, so only the text inside a leaf element reaches this switch.
                    case XmlNodeType.Text:
                        switch (current)
                        {
                            case m_cfg_XML_Name: Name = LS_Reader.Value; break;
                            // A property cannot be passed by ref, so the enum goes through a local
                            // seeded with the current value and is written back afterwards. The
                            // same pattern is used for the other enums.
                            case m_cfg_XML_SensorType: SensorTypes type = SensorType; parser.ParseEnum(LS_Reader, ref type); SensorType = type; break;
                            case m_cfg_XML_PartPresentDelay: PartPresentDelay = parser.Parse(LS_Reader, PartPresentDelay); break;
                            case m_cfg_XML_FireStrobeDelay: FireStrobeDelay = parser.Parse(LS_Reader, FireStrobeDelay); break;
                            // Stored as the enum's integer value: it is parsed as an int and cast
                            // back, and Save writes the same integer.
                            case "display_image_transform": _DisplayImageTransform = (DisplayImageTransform)parser.Parse(LS_Reader, (int)_DisplayImageTransform); break;
                            case "xray_tube_voltage": XRayTubeVoltage = parser.Parse(LS_Reader, XRayTubeVoltage); break;
                            case "xray_tube_current": XRayTubeCurrent = parser.Parse(LS_Reader, XRayTubeCurrent); break;
                            case "xray_pmt_detector_voltage": XRayPMTDetectorVoltage = parser.Parse(LS_Reader, XRayPMTDetectorVoltage); break;
                            case m_cfg_XML_TriggerDelay: TriggerDelay = parser.Parse(LS_Reader, TriggerDelay); break;
                            case m_cfg_XML_RejecterSelection: RejecterSelection = parser.Parse(LS_Reader, RejecterSelection); break;
                            case m_cfg_XML_DisableRejecter: DisableRejecter = parser.Parse(LS_Reader, DisableRejecter); break;
                            case "Enabled": Enabled = parser.Parse(LS_Reader, Enabled); break;
                            case "MuxedCameraConfiguration": MuxedCameraConfiguration = parser.Parse(LS_Reader, MuxedCameraConfiguration); break;
                            case "DataDepth": DataDepth = parser.Parse(LS_Reader, DataDepth); break;
                            case "DataHeight": DataHeight = parser.Parse(LS_Reader, DataHeight); break;
                            case "DataWidth": DataWidth = parser.Parse(LS_Reader, DataWidth); break;
                            case "CameraXoffset": CameraXoffset = parser.Parse(LS_Reader, CameraXoffset); break;
                            case "CameraYoffset": CameraYoffset = parser.Parse(LS_Reader, CameraYoffset); break;
                            case "T4KAnalogInputNumber": T4KAnalogInputNumber = parser.Parse(LS_Reader, T4KAnalogInputNumber); break;
                            case "Exposure": Exposure = parser.Parse(LS_Reader, Exposure); break;
                            case "ExposureMux2": ExposureMux2 = parser.Parse(LS_Reader, ExposureMux2); break;
                            case "ImageFlip": ImageFlip = parser.Parse(LS_Reader, ImageFlip); break;
                            case "ImageFlipMux2": ImageFlipMux2 = parser.Parse(LS_Reader, ImageFlipMux2); break;
                            case "ZaxisStepSize": ZaxisStepSize = parser.Parse(LS_Reader, ZaxisStepSize); break;
                            case "ZaxisCurrent": ZaxisCurrent = parser.Parse(LS_Reader, ZaxisCurrent); break;
                            case "ZaxisSlew": ZaxisSlew = parser.Parse(LS_Reader, ZaxisSlew); break;
                            case "ZaxisLimitType": ZaxisLimitType = parser.Parse(LS_Reader, ZaxisLimitType); break;
                            case "InspectionModuleConfigurationNumber": InspectionModuleConfigurationNumber = parser.Parse(LS_Reader, InspectionModuleConfigurationNumber); break;
                            case "InspectionModuleSensorIndex": InspectionModuleSensorIndex = parser.Parse(LS_Reader, InspectionModuleSensorIndex); break;
                            case "ServerIndex": ServerIndex = parser.Parse(LS_Reader, ServerIndex); break;
                            case "SensorIPAddress": SensorIPAddress = parser.Parse(LS_Reader, SensorIPAddress); break;
                            case "SensorIPAddress2": SensorIPAddress2 = parser.Parse(LS_Reader, SensorIPAddress2); break;
                            case "LCB1_IPAddress": LCB1_IPAddress = parser.Parse(LS_Reader, LCB1_IPAddress); break;
                            case "LCB2_IPAddress": LCB2_IPAddress = parser.Parse(LS_Reader, LCB2_IPAddress); break;
                            case "LCB3_IPAddress": LCB3_IPAddress = parser.Parse(LS_Reader, LCB3_IPAddress); break;
                            case "LCB4_IPAddress": LCB4_IPAddress = parser.Parse(LS_Reader, LCB4_IPAddress); break;
                            case "Gateway_IPAddress": Gateway_IPAddress = parser.Parse(LS_Reader, Gateway_IPAddress); break;
                            case "UseGateway": UseGateway = parser.Parse(LS_Reader, UseGateway); break;
                            case "HasFocusControl": HasFocusControl = parser.Parse(LS_Reader, HasFocusControl); break;
                            case "HasApertureControl": HasApertureControl = parser.Parse(LS_Reader, HasApertureControl); break;
                            case "HasZaxisControl": HasZaxisControl = parser.Parse(LS_Reader, HasZaxisControl); break;
                            case "PixelEncodingType": { var v = PixelEncodingType; parser.ParseEnum(LS_Reader, ref v); PixelEncodingType = v; } break;
                            case "DualSnapType": { var v = DualSnapType; parser.ParseEnum(LS_Reader, ref v); DualSnapType = v; } break;
                            // A short address changes only the leading bytes; see ParseMAC.
                            case "Sensor_MACAddress": ParseMAC(LS_Reader.Value, Sensor_MACAddress); break;
                            case "Sensor_MACAddress2": ParseMAC(LS_Reader.Value, Sensor_MACAddress2); break;
                            case "SensorModelName": _SensorModelName = LS_Reader.Value; break;
                            case "CameraImageType": { var v = CameraImageType; parser.ParseEnum(LS_Reader, ref v); CameraImageType = v; } break;
                            case "Gain": Gain = parser.Parse(LS_Reader, Gain); break;
                            case "Offset": Offset = parser.Parse(LS_Reader, Offset); break;
                            case "GainMux2": GainMux2 = parser.Parse(LS_Reader, GainMux2); break;
                            case "OffsetMux2": OffsetMux2 = parser.Parse(LS_Reader, OffsetMux2); break;
                            case "GainRed": GainRed = parser.Parse(LS_Reader, GainRed); break;
                            case "GainGreen": GainGreen = parser.Parse(LS_Reader, GainGreen); break;
                            case "GainBlue": GainBlue = parser.Parse(LS_Reader, GainBlue); break;
                            case "GainRedCam2": GainRedCam2 = parser.Parse(LS_Reader, GainRedCam2); break;
                            case "GainGreenCam2": GainGreenCam2 = parser.Parse(LS_Reader, GainGreenCam2); break;
                            case "GainBlueCam2": GainBlueCam2 = parser.Parse(LS_Reader, GainBlueCam2); break;
                            case "PartPresentCalibrationBacklightDelay": PartPresentCalibrationBacklightDelay = parser.Parse(LS_Reader, PartPresentCalibrationBacklightDelay); break;
                            case "FocusRange": FocusRange = parser.Parse(LS_Reader, FocusRange); break;
                            case "ApertureRange": ApertureRange = parser.Parse(LS_Reader, ApertureRange); break;
                            case "ZaxisRange": ZaxisRange = parser.Parse(LS_Reader, ZaxisRange); break;
                        }
                        break;
                }
            }
            // The reader ran out before the closing sensor tag. The result is false, and the
            // sensor keeps Reset's values plus whatever was read up to that point.
            return false;
        }

        /// <summary>
        /// Splits the text at hyphens and converts each hex pair into the array in order. Pieces
        /// beyond the array's length are ignored, and missing ones leave the trailing bytes as they
        /// were: for "0A-0B" only mac[0] becomes 10 and mac[1] becomes 11. A piece that is not hex
        /// makes Convert.ToByte throw, and the exception leaves Load.
        /// </summary>
        static void ParseMAC(string text, byte[] mac)
        {
            var bytes = text.Split('-');
            for (int i = 0; i < mac.Length && i < bytes.Length; i++)
                mac[i] = Convert.ToByte(bytes[i], 16);
        }

        /// <summary>
        /// Writes one sensor element at the writer's current position and returns true. Values go
        /// out in the text forms Load reads back: enums by member name, bools as True or False,
        /// numbers in decimal and MAC addresses as hyphenated hex.
        /// </summary>
        public bool Save(XmlTextWriter LS_Writer, bool fromDiscovery)
        {
            LS_Writer.WriteStartElement(RootElement);
            LS_Writer.WriteElementString(m_cfg_XML_Name, Name);
            LS_Writer.WriteElementString(m_cfg_XML_SensorType, SensorType.ToString());
            LS_Writer.WriteElementString(m_cfg_XML_PartPresentDelay, PartPresentDelay.ToString());
            LS_Writer.WriteElementString(m_cfg_XML_FireStrobeDelay, FireStrobeDelay.ToString());
            LS_Writer.WriteElementString("display_image_transform", ((int)_DisplayImageTransform).ToString());
            // The decimals use the invariant culture, so the file has a point as its decimal
            // separator whatever the machine's regional settings.
            LS_Writer.WriteElementString("xray_tube_voltage", XRayTubeVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture));
            LS_Writer.WriteElementString("xray_tube_current", XRayTubeCurrent.ToString(System.Globalization.CultureInfo.InvariantCulture));
            LS_Writer.WriteElementString("xray_pmt_detector_voltage", XRayPMTDetectorVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture));
            LS_Writer.WriteElementString(m_cfg_XML_TriggerDelay, TriggerDelay.ToString());
            LS_Writer.WriteElementString(m_cfg_XML_RejecterSelection, RejecterSelection.ToString());
            LS_Writer.WriteElementString(m_cfg_XML_DisableRejecter, DisableRejecter.ToString());
            LS_Writer.WriteElementString("Enabled", Enabled.ToString());
            LS_Writer.WriteElementString("MuxedCameraConfiguration", MuxedCameraConfiguration.ToString());
            LS_Writer.WriteElementString("DataDepth", DataDepth.ToString());
            LS_Writer.WriteElementString("DataHeight", DataHeight.ToString());
            LS_Writer.WriteElementString("DataWidth", DataWidth.ToString());
            LS_Writer.WriteElementString("CameraXoffset", CameraXoffset.ToString());
            LS_Writer.WriteElementString("CameraYoffset", CameraYoffset.ToString());
            LS_Writer.WriteElementString("T4KAnalogInputNumber", T4KAnalogInputNumber.ToString());
            LS_Writer.WriteElementString("Exposure", Exposure.ToString());
            LS_Writer.WriteElementString("ExposureMux2", ExposureMux2.ToString());
            LS_Writer.WriteElementString("ImageFlip", ImageFlip.ToString());
            LS_Writer.WriteElementString("ImageFlipMux2", ImageFlipMux2.ToString());
            LS_Writer.WriteElementString("ZaxisStepSize", ZaxisStepSize.ToString());
            LS_Writer.WriteElementString("ZaxisCurrent", ZaxisCurrent.ToString());
            LS_Writer.WriteElementString("ZaxisSlew", ZaxisSlew.ToString());
            LS_Writer.WriteElementString("ZaxisLimitType", ZaxisLimitType.ToString());
            LS_Writer.WriteElementString("InspectionModuleConfigurationNumber", InspectionModuleConfigurationNumber.ToString());
            LS_Writer.WriteElementString("InspectionModuleSensorIndex", InspectionModuleSensorIndex.ToString());
            LS_Writer.WriteElementString("ServerIndex", ServerIndex.ToString());
            LS_Writer.WriteElementString("SensorIPAddress", SensorIPAddress.ToString());
            LS_Writer.WriteElementString("SensorIPAddress2", SensorIPAddress2.ToString());
            LS_Writer.WriteElementString("LCB1_IPAddress", LCB1_IPAddress.ToString());
            LS_Writer.WriteElementString("LCB2_IPAddress", LCB2_IPAddress.ToString());
            LS_Writer.WriteElementString("LCB3_IPAddress", LCB3_IPAddress.ToString());
            LS_Writer.WriteElementString("LCB4_IPAddress", LCB4_IPAddress.ToString());
            LS_Writer.WriteElementString("Gateway_IPAddress", Gateway_IPAddress.ToString());
            LS_Writer.WriteElementString("UseGateway", UseGateway.ToString());
            LS_Writer.WriteElementString("HasFocusControl", HasFocusControl.ToString());
            LS_Writer.WriteElementString("HasApertureControl", HasApertureControl.ToString());
            LS_Writer.WriteElementString("HasZaxisControl", HasZaxisControl.ToString());
            LS_Writer.WriteElementString("PixelEncodingType", PixelEncodingType.ToString());
            LS_Writer.WriteElementString("DualSnapType", DualSnapType.ToString());
            // BitConverter.ToString gives hex pairs joined by hyphens, the form ParseMAC splits.
            LS_Writer.WriteElementString("Sensor_MACAddress", BitConverter.ToString(Sensor_MACAddress));
            LS_Writer.WriteElementString("Sensor_MACAddress2", BitConverter.ToString(Sensor_MACAddress2));
            LS_Writer.WriteElementString("SensorModelName", _SensorModelName ?? "");
            LS_Writer.WriteElementString("CameraImageType", CameraImageType.ToString());
            LS_Writer.WriteElementString("Gain", Gain.ToString());
            LS_Writer.WriteElementString("Offset", Offset.ToString());
            LS_Writer.WriteElementString("GainMux2", GainMux2.ToString());
            LS_Writer.WriteElementString("OffsetMux2", OffsetMux2.ToString());
            LS_Writer.WriteElementString("GainRed", GainRed.ToString());
            LS_Writer.WriteElementString("GainGreen", GainGreen.ToString());
            LS_Writer.WriteElementString("GainBlue", GainBlue.ToString());
            LS_Writer.WriteElementString("GainRedCam2", GainRedCam2.ToString());
            LS_Writer.WriteElementString("GainGreenCam2", GainGreenCam2.ToString());
            LS_Writer.WriteElementString("GainBlueCam2", GainBlueCam2.ToString());
            LS_Writer.WriteElementString("PartPresentCalibrationBacklightDelay", PartPresentCalibrationBacklightDelay.ToString());
            LS_Writer.WriteElementString("FocusRange", FocusRange.ToString());
            LS_Writer.WriteElementString("ApertureRange", ApertureRange.ToString());
            LS_Writer.WriteElementString("ZaxisRange", ZaxisRange.ToString());
            // Written before the end tag, so Load meets camera_lighting as a child of this sensor.
            CameraLighting.Save(LS_Writer);
            LS_Writer.WriteEndElement();
            return true;
        }
    }
}
