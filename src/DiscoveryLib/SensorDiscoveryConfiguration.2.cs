/*
 * Holds the settings of one sensor and moves them to and from XML: name, device type, an analog
 * input number, sensor and gateway MAC addresses, image size, offsets, depth and exposure, focus,
 * aperture and Z-axis flags with Z-axis motion values, and a CameraLightingModule. Fields start
 * from initializer defaults; the copy constructor deep-copies the nested address and lighting
 * objects and copies the rest by value. Load reads the children of one sensor element and stops at
 * its closing tag, handing nested address and lighting elements to their own classes; Save writes
 * all twenty fields under that tag. InspectionModuleDiscoveryConfiguration calls Load and Save
 * once per used sensor slot, and == compares every field.
 */
using System;
using GUIElementsLib;
using Misc.Exceptions;
using System.Xml;
using ChromaPulseLib;


namespace DiscoveryLib
{
    public class SensorDiscoveryConfiguration
    {
        #region XML tags for SensorDiscoveryConfiguration

        // These tags are used for the Save/Load functions
        const string m_cfg_XML_Sensor = "sensor";

        /// <summary>
        /// Load and Save share these constants, so renaming a string makes that value in files
        /// written earlier be ignored and keep its default.
        /// </summary>
        const string m_cfg_XML_Name = "name";
        const string m_cfg_XML_SensorType = "sensor_type";
        const string m_cfg_T4K_AnalogInputNumber = "T4KAnalogInputNumber0";
        /// <summary>
        /// This tag and the gateway one wrap MACAddress content, read and written by MACAddress
        /// itself.
        /// </summary>
        const string m_cfg_XML_SensorMACAddress = "sensor_MAC_Address";

        const string m_cfg_XML_Exposure = "exposure";
        const string m_cfg_XML_Width = "width";
        const string m_cfg_XML_Height = "height";
        const string m_cfg_XML_CameraXOffset = "camera_x_offset";
        const string m_cfg_XML_CameraYOffset = "camera_y_offset";
        const string m_cfg_XML_Depth = "depth";

        const string m_cfg_XML_UseGateway = "use_gateway";
        const string m_cfg_XML_GatewayMACAddress = "gateway_MAC_Address";

        const string m_cfg_XML_HasFocusControl = "has_focus_control";
        const string m_cfg_XML_HasApertureControl = "has_aperture_control";
        const string m_cfg_XML_HasZaxisControl = "has_Z_Axis_control";
        const string m_cfg_XML_ZaxisStepSize = "Z_Axis_step_size";
        const string m_cfg_XML_ZaxisCurrent = "Z_Axis_current";
        const string m_cfg_XML_ZaxisSlew = "Z_Axis_slew";
        const string m_cfg_XML_ZaxisLimitType = "Z_Axis_limit_type";

        /// <summary>
        /// Wraps the nested lighting content; Load routes it to CameraLightingModule.Load.
        /// </summary>
        const string m_cfg_XML_CameraLighting = "camera_lighting";
        #endregion

        #region Member variables
        /// <summary>
        /// Initializer defaults, used by new sensors and kept by Load for any tag that is missing
        /// from the XML.
        /// </summary>
        string m_Name = "";
        DeviceTypes m_SensorType = DeviceTypes.MonochromeCamera;
        MACAddress m_MACAddress = new MACAddress();
        /// <summary>
        /// Starts at zero, the default for int.
        /// </summary>
        int m_T4KAnalogInputNumber_;

        int m_Width = 640;
        int m_Height = 480;
        /// <summary>
        /// Public fields and also reachable through CameraXOffset and CameraYOffset; both routes
        /// share the same storage.
        /// </summary>
        public int m_CameraXOffset;
        public int m_CameraYOffset;
        /// <summary>
        /// Initial depth of one byte, per the comment on the line.
        /// </summary>
        int m_Depth = 1;                    // One byte
        int m_Exposure = 250;
        bool m_UseGateway = false;
        /// <summary>
        /// Readonly: set by its initializer or by the copy constructor; Load changes its content in
        /// place.
        /// </summary>
        readonly MACAddress m_Gateway_MACAddress = new MACAddress();

        bool m_HasFocusControl;
        bool m_HasApertureControl;
        bool m_HasZaxisControl;
        int m_ZaxisStepSize = 1;
        int m_ZaxisCurrent = 500;
        int m_ZaxisSlew = 5000;
        int m_ZaxisLimitType = 240;

        /// <summary>
        /// Same as the gateway address: readonly, replaced only in the copy constructor, filled in
        /// place by Load.
        /// </summary>
        readonly CameraLightingModule m_CameraLighting = new CameraLightingModule();
        #endregion

        #region Properties
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public DeviceTypes SensorType
        {
            get { return m_SensorType; }
            set { m_SensorType = value; }
        }

        /// <summary>
        /// The same value is saved and loaded under the T4KAnalogInputNumber0 tag.
        /// </summary>
        public int T4KAnalogInputNumber
        {
            get { return m_T4KAnalogInputNumber_; }
            set { m_T4KAnalogInputNumber_ = value; }
        }

        /// <summary>
        /// Unlike Gateway_MACAddress this one has a setter, so it can be swapped for another
        /// instance; Load fills whichever instance is current at the time.
        /// </summary>
        public MACAddress MACAddress
        {
            get { return m_MACAddress; }
            set { m_MACAddress = value; }
        }

        public bool UseGateway
        {
            get { return m_UseGateway; }
            set { m_UseGateway = value; }
        }

        /// <summary>
        /// Getter only, because the field is readonly; callers change the address through the
        /// returned object.
        /// </summary>
        public MACAddress Gateway_MACAddress
        { get { return m_Gateway_MACAddress; } }

        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public int Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public int CameraXOffset
        {
            get { return m_CameraXOffset; }
            set { m_CameraXOffset = value; }
        }

        public int CameraYOffset
        {
            get { return m_CameraYOffset; }
            set { m_CameraYOffset = value; }
        }

        public int Depth
        {
            get { return m_Depth; }
            set { m_Depth = value; }
        }

        public int Exposure 
        {
            get { return m_Exposure; }
            set { m_Exposure = value; }
        }

        public bool HasFocusControl
        {
            get { return m_HasFocusControl; }
            set { m_HasFocusControl = value; }
        }

        public bool HasApertureControl
        {
            get { return m_HasApertureControl; }
            set { m_HasApertureControl = value; }
        }

        public bool HasZaxisControl
        {
            get { return m_HasZaxisControl; }
            set { m_HasZaxisControl = value; }
        }

        public int ZaxisStepSize
        {
            get { return m_ZaxisStepSize; }
            set { m_ZaxisStepSize = value; }
        }

        public int ZaxisCurrent
        {
            get { return m_ZaxisCurrent; }
            set { m_ZaxisCurrent = value; }
        }

        public int ZaxisSlew
        {
            get { return m_ZaxisSlew; }
            set { m_ZaxisSlew = value; }
        }

        public int ZaxisLimitType
        {
            get { return m_ZaxisLimitType; }
            set { m_ZaxisLimitType = value; }
        }

        /// <summary>
        /// Getter only; the lighting object is changed through the returned instance.
        /// </summary>
        public CameraLightingModule CameraLighting
        {
            get { return m_CameraLighting; }
        }
        #endregion //Properties

        /// <summary>
        /// All state comes from the field initializers.
        /// </summary>
        public SensorDiscoveryConfiguration()
        {
        }

        /// <summary>
        /// Throws ArgumentNullException for a null source before touching any field. The two MAC
        /// addresses and the lighting module are new objects built from the source's, so edits to
        /// the copy do not reach the original; all other fields are values or strings.
        /// </summary>
        public SensorDiscoveryConfiguration(SensorDiscoveryConfiguration src)
        {
            if (src == null)
            {
                throw new ArgumentNullException("Copy constructor argument must not be null");
            }
            m_CameraLighting = new CameraLightingModule(src.m_CameraLighting);

            m_Depth = src.m_Depth;
            T4KAnalogInputNumber = src.T4KAnalogInputNumber;
            m_Exposure = src.m_Exposure;
            m_Gateway_MACAddress = new MACAddress(src.m_Gateway_MACAddress);
            m_HasApertureControl = src.m_HasApertureControl;
            m_HasFocusControl = src.m_HasFocusControl;
            m_HasZaxisControl = src.m_HasZaxisControl;
            m_ZaxisStepSize = src.m_ZaxisStepSize;
            m_ZaxisCurrent = src.m_ZaxisCurrent;
            m_ZaxisSlew = src.m_ZaxisSlew;
            m_ZaxisLimitType = src.m_ZaxisLimitType;

            m_Height = src.m_Height;
            m_MACAddress = new MACAddress(src.m_MACAddress);
            m_Name = src.m_Name;
            m_SensorType = src.m_SensorType;
            m_UseGateway = src.m_UseGateway;
            m_Width = src.m_Width;
            CameraXOffset = src.CameraXOffset;
            CameraYOffset = src.CameraYOffset;
        }

        /// <summary>
        /// Same reference or both null gives true, exactly one null gives false; then each field is
        /// compared in turn and the first difference returns false.
        /// </summary>
        public static bool operator ==(SensorDiscoveryConfiguration lhs, SensorDiscoveryConfiguration rhs)
        {
            if (ReferenceEquals(lhs, rhs))
            {
                return true;
            }
            if (ReferenceEquals(lhs, null))
            {
                return false;
            }
            if (ReferenceEquals(null, rhs))
            {
                return false;
            }
            // Uses CameraLightingModule's own != operator, so equality of the lighting settings
            // depends on that class.
            if (lhs.m_CameraLighting != rhs.m_CameraLighting)
            { return false; }

            if (lhs.m_Depth != rhs.m_Depth)
            { return false; }

            if (lhs.T4KAnalogInputNumber != rhs.T4KAnalogInputNumber)
            { return false; }

            if (lhs.m_Exposure != rhs.m_Exposure)
            { return false; }

            // MAC addresses are compared with MACAddress's own != operator.
            if (lhs.m_Gateway_MACAddress != rhs.m_Gateway_MACAddress)
            { return false; }

            if (lhs.m_HasApertureControl != rhs.m_HasApertureControl)
            { return false; }

            if (lhs.m_HasFocusControl != rhs.m_HasFocusControl)
            { return false; }

            if (lhs.m_HasZaxisControl != rhs.m_HasZaxisControl)
            { return false; }

             if(lhs.m_ZaxisStepSize != rhs.m_ZaxisStepSize)
            { return false;}

            if (lhs.m_ZaxisCurrent != rhs.m_ZaxisCurrent)
            { return false; }

            if (lhs.m_ZaxisSlew != rhs.m_ZaxisSlew)
            { return false; }

            if (lhs.m_ZaxisLimitType != rhs.m_ZaxisLimitType)
            { return false; }

            if (lhs.m_Height != rhs.m_Height)
            { return false; }

            if (lhs.m_MACAddress != rhs.m_MACAddress)
            { return false; }

            if (lhs.m_Name != rhs.m_Name)
            { return false; }

            if (lhs.m_SensorType != rhs.m_SensorType)
            { return false; }

            if (lhs.m_UseGateway != rhs.m_UseGateway)
            { return false; }

            if (lhs.m_Width != rhs.m_Width)
            { return false; }

            if (lhs.m_CameraXOffset != rhs.m_CameraXOffset)
            { return false; }

            if (lhs.m_CameraYOffset != rhs.m_CameraYOffset)
            { return false; }

            return true;
        }

        public static bool operator !=(SensorDiscoveryConfiguration lhs, SensorDiscoveryConfiguration rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // The as cast gives null for another type, which == then reports as not equal.
            SensorDiscoveryConfiguration rhs = obj as SensorDiscoveryConfiguration;
            return this == rhs;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Reads from the current reader position until the closing sensor tag, returning true
        /// there or when input ends. Fields are not reset first, so tags that are absent keep the
        /// current values.
        /// </summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            try
            {
                string myString = "";


                while (LS_Reader.Read())
                {
                    switch (LS_Reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // The last opened element name is kept so the Text node that follows
                            // is matched to its field.
                            myString = LS_Reader.Name;
                            if (myString == m_cfg_XML_SensorMACAddress)
                            {
                                // Nested address and lighting elements are handed to their own
                                // Load methods, which read from the current reader position.
                                MACAddress.Load(LS_Reader);
                            }
                            else if (myString == m_cfg_XML_GatewayMACAddress)
                            {
                                Gateway_MACAddress.Load(LS_Reader);
                            }
                            else if (myString == m_cfg_XML_CameraLighting)
                            {
                                m_CameraLighting.Load(LS_Reader);
                            }
                            break;
                        case XmlNodeType.EndElement:
                            // Closing tags of the nested elements are skipped; only the sensor's
                            // own closing tag ends reading, and the module's loop then carries on
                            // after it.
                            if (LS_Reader.Name == m_cfg_XML_Sensor) return true;
                            break;
                        case XmlNodeType.Text:
                            #region name, sensor_type, exposure
                            switch (myString)
                            {
                                case m_cfg_XML_Name: Name = LS_Reader.Value; break;
                                // The parsed integer is cast without a range check: text such as 7
                                // gives a DeviceTypes value that has no name.
                                case m_cfg_XML_SensorType: SensorType = (DeviceTypes)Int32.Parse(LS_Reader.Value); break;
                                case m_cfg_T4K_AnalogInputNumber:
                                    T4KAnalogInputNumber = Int32.Parse(LS_Reader.Value);
                                    break;
                                case m_cfg_XML_Exposure: Exposure = Int32.Parse(LS_Reader.Value); break;
                                case m_cfg_XML_Width: Width = Int32.Parse(LS_Reader.Value); break;
                                case m_cfg_XML_Height: Height = Int32.Parse(LS_Reader.Value); break;
                                case m_cfg_XML_CameraXOffset: CameraXOffset = Int32.Parse(LS_Reader.Value); break;
                                case m_cfg_XML_CameraYOffset: CameraYOffset = Int32.Parse(LS_Reader.Value); break;
                                case m_cfg_XML_Depth: Depth = Int32.Parse(LS_Reader.Value); break;
                                case m_cfg_XML_UseGateway:
                                    // Boolean.Parse accepts True or False in any case and throws
                                    // FormatException on other text, which goes to the catch.
                                    UseGateway = Boolean.Parse(LS_Reader.Value);
                                    break;
                                case m_cfg_XML_HasFocusControl:
                                    HasFocusControl = Boolean.Parse(LS_Reader.Value);
                                    break;
                                case m_cfg_XML_HasApertureControl:
                                    HasApertureControl = Boolean.Parse(LS_Reader.Value);
                                    break;
                                case m_cfg_XML_HasZaxisControl:
                                    HasZaxisControl = Boolean.Parse(LS_Reader.Value);
                                    break;
                                case m_cfg_XML_ZaxisStepSize:
                                    ZaxisStepSize = Int32.Parse(LS_Reader.Value);
                                    break;
                                case m_cfg_XML_ZaxisCurrent:
                                    ZaxisCurrent = Int32.Parse(LS_Reader.Value);
                                    break;
                                case m_cfg_XML_ZaxisSlew:
                                    ZaxisSlew = Int32.Parse(LS_Reader.Value);
                                    break;
                                case m_cfg_XML_ZaxisLimitType:
                                    ZaxisLimitType = Int32.Parse(LS_Reader.Value);
                                    break;
                            }
                            #endregion //Text
                            break;
                        case XmlNodeType.Attribute:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Handler returning true rethrows the original exception; otherwise Load returns
                // false with the fields read so far kept.
                if (DefaultExceptionHandler.Handle(e))
                {
                    throw;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes one sensor element: name, type, input number, the two MAC addresses, geometry,
        /// exposure and depth, the gateway flag, the focus, aperture and Z-axis settings, then the
        /// lighting module.
        /// </summary>
        public bool Save(XmlTextWriter LS_Writer)
        {
            try
            {
                LS_Writer.WriteStartElement(m_cfg_XML_Sensor);

                LS_Writer.WriteElementString(m_cfg_XML_Name, Name);
                // Stored as its integer value, which Load casts back to DeviceTypes.
                LS_Writer.WriteElementString(m_cfg_XML_SensorType, ((int)SensorType).ToString());
                LS_Writer.WriteElementString(m_cfg_T4K_AnalogInputNumber,
                  T4KAnalogInputNumber.ToString());
                MACAddress.Save(LS_Writer, m_cfg_XML_SensorMACAddress);
                Gateway_MACAddress.Save(LS_Writer, m_cfg_XML_GatewayMACAddress);

                LS_Writer.WriteElementString(m_cfg_XML_Exposure, Exposure.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_Width, Width.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_Height, Height.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_CameraXOffset, CameraXOffset.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_CameraYOffset, CameraYOffset.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_Depth, Depth.ToString());

                // bool.ToString gives True or False, which Boolean.Parse reads back in Load.
                LS_Writer.WriteElementString(m_cfg_XML_UseGateway, UseGateway.ToString());

                LS_Writer.WriteElementString(m_cfg_XML_HasFocusControl, HasFocusControl.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_HasApertureControl, HasApertureControl.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_HasZaxisControl, HasZaxisControl.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_ZaxisStepSize, ZaxisStepSize.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_ZaxisCurrent, ZaxisCurrent.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_ZaxisSlew, ZaxisSlew.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_ZaxisLimitType, ZaxisLimitType.ToString());

                // The lighting module writes its own content; Load gives it back to
                // CameraLightingModule.Load only when it meets a camera_lighting element.
                CameraLighting.Save(LS_Writer);

                // Closes the sensor element, the tag this class's Load waits for to stop.
                LS_Writer.WriteEndElement();
            }
            catch (Exception e)
            {
                // Rethrows when the handler asks for it; otherwise Save returns false, possibly
                // after a partly written element.
                if (DefaultExceptionHandler.Handle(e))
                {
                    throw;
                }
                else return false;
            }
            return true;
        }

    }
}
