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
        // The camera's: image type and size, gains and offsets (of the second camera of a muxed
        // pair too), its lighting boards and lighting, its motors' gateway and ranges.
        const string m_cfg_XML_CameraImageType = "camera_image_type";
        const string m_cfg_XML_Width_pix = "width_pix";
        const string m_cfg_XML_Height_pix = "height_pix";
        const string m_cfg_XML_MuxedCameraConfiguration = "muxed_camera_configuration";
        const string m_cfg_XML_Gain = "gain";
        const string m_cfg_XML_Offset = "offset";
        const string m_cfg_XML_GainMux2 = "gain_mux2";
        const string m_cfg_XML_OffsetMux2 = "offset_mux2";
        const string m_cfg_XML_GainRed = "gain_red";
        const string m_cfg_XML_GainGreen = "gain_green";
        const string m_cfg_XML_GainBlue = "gain_blue";
        const string m_cfg_XML_GainRedCam2 = "gain_red_cam2";
        const string m_cfg_XML_GainGreenCam2 = "gain_green_cam2";
        const string m_cfg_XML_GainBlueCam2 = "gain_blue_cam2";
        const string m_cfg_XML_LCB1_IPAddress = "lcb1_ip_address";
        const string m_cfg_XML_LCB2_IPAddress = "lcb2_ip_address";
        const string m_cfg_XML_LCB3_IPAddress = "lcb3_ip_address";
        const string m_cfg_XML_LCB4_IPAddress = "lcb4_ip_address";
        const string m_cfg_XML_CameraLighting = "camera_lighting";
        const string m_cfg_XML_PartPresentCalibrationBacklightDelay = "part_present_calibration_backlight_delay";
        const string m_cfg_XML_Gateway_IPAddress = "gateway_ip_address";
        const string m_cfg_XML_HasFocusControl = "has_focus_control";
        const string m_cfg_XML_HasApertureControl = "has_aperture_control";
        const string m_cfg_XML_HasZaxisControl = "has_zaxis_control";
        const string m_cfg_XML_FocusRange = "focus_range";
        const string m_cfg_XML_ApertureRange = "aperture_range";
        const string m_cfg_XML_ZaxisRange = "zaxis_range";

        /// <summary>A gain or offset of this value was not configured (the part program's stays).</summary>
        public const int GainDefault = 0;
        public const int OffsetDefault = 0;

        public string Name { get; set; }
        public SensorTypes SensorType { get; set; }
        public int PartPresentDelay { get; set; }
        /// <summary>The rejecter (0-based) this sensor's defects fire.</summary>
        public int RejecterSelection { get; set; }
        public bool DisableRejecter { get; set; }

        public CameraImageType CameraImageType { get; set; }
        public System.Drawing.Size Dimensions_pix { get; set; }
        /// <summary>Above 0 when two cameras are muxed into this sensor.</summary>
        public int MuxedCameraConfiguration { get; set; }
        public int Gain { get; set; }
        public int Offset { get; set; }
        public int GainMux2 { get; set; }
        public int OffsetMux2 { get; set; }
        public int GainRed { get; set; }
        public int GainGreen { get; set; }
        public int GainBlue { get; set; }
        public int GainRedCam2 { get; set; }
        public int GainGreenCam2 { get; set; }
        public int GainBlueCam2 { get; set; }
        public uint LCB1_IPAddress { get; set; }
        public uint LCB2_IPAddress { get; set; }
        public uint LCB3_IPAddress { get; set; }
        public uint LCB4_IPAddress { get; set; }
        public ChromaPulseLib.CameraLightingModule CameraLighting { get; set; }
        public int PartPresentCalibrationBacklightDelay { get; set; }
        /// <summary>The stepper motors' gateway (0: none).</summary>
        public uint Gateway_IPAddress { get; set; }
        public bool HasFocusControl { get; set; }
        public bool HasApertureControl { get; set; }
        public bool HasZaxisControl { get; set; }
        /// <summary>A motor's range, -1 until it was read from the motor.</summary>
        public int FocusRange { get; set; }
        public int ApertureRange { get; set; }
        public int ZaxisRange { get; set; }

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
            CameraImageType = CameraImageType.ImageType_Unspecified;
            Dimensions_pix = System.Drawing.Size.Empty;
            MuxedCameraConfiguration = 0;
            Gain = GainMux2 = GainDefault;
            Offset = OffsetMux2 = OffsetDefault;
            GainRed = GainGreen = GainBlue = GainRedCam2 = GainGreenCam2 = GainBlueCam2 = 0;
            LCB1_IPAddress = LCB2_IPAddress = LCB3_IPAddress = LCB4_IPAddress = Gateway_IPAddress = 0;
            CameraLighting = new ChromaPulseLib.CameraLightingModule();
            PartPresentCalibrationBacklightDelay = 0;
            HasFocusControl = HasApertureControl = HasZaxisControl = false;
            FocusRange = ApertureRange = ZaxisRange = -1;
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
                        if (current == m_cfg_XML_CameraLighting && !LS_Reader.IsEmptyElement)
                            CameraLighting.Load(LS_Reader);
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
                            case m_cfg_XML_CameraImageType: CameraImageType imageType = CameraImageType; parser.ParseEnum(LS_Reader, ref imageType); CameraImageType = imageType; break;
                            case m_cfg_XML_Width_pix: Dimensions_pix = new System.Drawing.Size(parser.Parse(LS_Reader, Dimensions_pix.Width), Dimensions_pix.Height); break;
                            case m_cfg_XML_Height_pix: Dimensions_pix = new System.Drawing.Size(Dimensions_pix.Width, parser.Parse(LS_Reader, Dimensions_pix.Height)); break;
                            case m_cfg_XML_MuxedCameraConfiguration: MuxedCameraConfiguration = parser.Parse(LS_Reader, MuxedCameraConfiguration); break;
                            case m_cfg_XML_Gain: Gain = parser.Parse(LS_Reader, Gain); break;
                            case m_cfg_XML_Offset: Offset = parser.Parse(LS_Reader, Offset); break;
                            case m_cfg_XML_GainMux2: GainMux2 = parser.Parse(LS_Reader, GainMux2); break;
                            case m_cfg_XML_OffsetMux2: OffsetMux2 = parser.Parse(LS_Reader, OffsetMux2); break;
                            case m_cfg_XML_GainRed: GainRed = parser.Parse(LS_Reader, GainRed); break;
                            case m_cfg_XML_GainGreen: GainGreen = parser.Parse(LS_Reader, GainGreen); break;
                            case m_cfg_XML_GainBlue: GainBlue = parser.Parse(LS_Reader, GainBlue); break;
                            case m_cfg_XML_GainRedCam2: GainRedCam2 = parser.Parse(LS_Reader, GainRedCam2); break;
                            case m_cfg_XML_GainGreenCam2: GainGreenCam2 = parser.Parse(LS_Reader, GainGreenCam2); break;
                            case m_cfg_XML_GainBlueCam2: GainBlueCam2 = parser.Parse(LS_Reader, GainBlueCam2); break;
                            case m_cfg_XML_LCB1_IPAddress: LCB1_IPAddress = parser.Parse(LS_Reader, LCB1_IPAddress); break;
                            case m_cfg_XML_LCB2_IPAddress: LCB2_IPAddress = parser.Parse(LS_Reader, LCB2_IPAddress); break;
                            case m_cfg_XML_LCB3_IPAddress: LCB3_IPAddress = parser.Parse(LS_Reader, LCB3_IPAddress); break;
                            case m_cfg_XML_LCB4_IPAddress: LCB4_IPAddress = parser.Parse(LS_Reader, LCB4_IPAddress); break;
                            case m_cfg_XML_PartPresentCalibrationBacklightDelay: PartPresentCalibrationBacklightDelay = parser.Parse(LS_Reader, PartPresentCalibrationBacklightDelay); break;
                            case m_cfg_XML_Gateway_IPAddress: Gateway_IPAddress = parser.Parse(LS_Reader, Gateway_IPAddress); break;
                            case m_cfg_XML_HasFocusControl: HasFocusControl = parser.Parse(LS_Reader, HasFocusControl); break;
                            case m_cfg_XML_HasApertureControl: HasApertureControl = parser.Parse(LS_Reader, HasApertureControl); break;
                            case m_cfg_XML_HasZaxisControl: HasZaxisControl = parser.Parse(LS_Reader, HasZaxisControl); break;
                            case m_cfg_XML_FocusRange: FocusRange = parser.Parse(LS_Reader, FocusRange); break;
                            case m_cfg_XML_ApertureRange: ApertureRange = parser.Parse(LS_Reader, ApertureRange); break;
                            case m_cfg_XML_ZaxisRange: ZaxisRange = parser.Parse(LS_Reader, ZaxisRange); break;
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
            LS_Writer.WriteElementString(m_cfg_XML_CameraImageType, CameraImageType.ToString());
            foreach (var kv in new[] {
                new { Name = m_cfg_XML_Width_pix, Value = (object)Dimensions_pix.Width }, new { Name = m_cfg_XML_Height_pix, Value = (object)Dimensions_pix.Height },
                new { Name = m_cfg_XML_MuxedCameraConfiguration, Value = (object)MuxedCameraConfiguration },
                new { Name = m_cfg_XML_Gain, Value = (object)Gain }, new { Name = m_cfg_XML_Offset, Value = (object)Offset },
                new { Name = m_cfg_XML_GainMux2, Value = (object)GainMux2 }, new { Name = m_cfg_XML_OffsetMux2, Value = (object)OffsetMux2 },
                new { Name = m_cfg_XML_GainRed, Value = (object)GainRed }, new { Name = m_cfg_XML_GainGreen, Value = (object)GainGreen },
                new { Name = m_cfg_XML_GainBlue, Value = (object)GainBlue }, new { Name = m_cfg_XML_GainRedCam2, Value = (object)GainRedCam2 },
                new { Name = m_cfg_XML_GainGreenCam2, Value = (object)GainGreenCam2 }, new { Name = m_cfg_XML_GainBlueCam2, Value = (object)GainBlueCam2 },
                new { Name = m_cfg_XML_LCB1_IPAddress, Value = (object)LCB1_IPAddress }, new { Name = m_cfg_XML_LCB2_IPAddress, Value = (object)LCB2_IPAddress },
                new { Name = m_cfg_XML_LCB3_IPAddress, Value = (object)LCB3_IPAddress }, new { Name = m_cfg_XML_LCB4_IPAddress, Value = (object)LCB4_IPAddress },
                new { Name = m_cfg_XML_PartPresentCalibrationBacklightDelay, Value = (object)PartPresentCalibrationBacklightDelay },
                new { Name = m_cfg_XML_Gateway_IPAddress, Value = (object)Gateway_IPAddress },
                new { Name = m_cfg_XML_HasFocusControl, Value = (object)HasFocusControl }, new { Name = m_cfg_XML_HasApertureControl, Value = (object)HasApertureControl },
                new { Name = m_cfg_XML_HasZaxisControl, Value = (object)HasZaxisControl },
                new { Name = m_cfg_XML_FocusRange, Value = (object)FocusRange }, new { Name = m_cfg_XML_ApertureRange, Value = (object)ApertureRange },
                new { Name = m_cfg_XML_ZaxisRange, Value = (object)ZaxisRange } })
                LS_Writer.WriteElementString(kv.Name, Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture));
            CameraLighting.Save(LS_Writer);
            LS_Writer.WriteEndElement();
            return true;
        }
    }
}
