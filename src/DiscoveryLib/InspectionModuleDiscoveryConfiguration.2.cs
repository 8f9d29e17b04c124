/*
 * Holds the discovery settings of one inspection system and moves them to and from XML. The
 * default constructor builds four MACAddress objects and eight SensorDiscoveryConfiguration slots,
 * then Reset sets the scalar fields; the copy constructor deep-copies all of them. Load reads the
 * children of an inspection_system element, handing each LCB MAC tag to its MACAddress and each
 * sensor tag to the next sensor slot, and stops at the closing inspection_system tag; Save writes
 * the same tags inside one such element. Equality compares name, counts and addresses field by
 * field, plus only the first NumberOfSensors sensor slots.
 */
using System;

using System.Xml;
using Misc.Exceptions;

namespace DiscoveryLib
{
    public class InspectionModuleDiscoveryConfiguration
    {
        #region XML tags for InspectionModuleDiscoveryConfiguration

        // These tags are used for the Save/Load functions
        const string m_cfg_XML_InspectionModule = "inspection_system";

        /// <summary>
        /// Element names for the scalar fields; Load and Save share these constants, so changing
        /// one makes values in files written earlier be ignored on reading.
        /// </summary>
        const string m_cfg_XML_Name = "name";
        /// <summary>
        /// Load gives every element with this tag to the next sensor slot, and
        /// SensorDiscoveryConfiguration writes its own data under the same tag, so the two must
        /// stay equal.
        /// </summary>
        const string m_cfg_XML_Sensor = "sensor";

        /// <summary>
        /// Each of these tags wraps one MACAddress, whose own Load and Save read and write the
        /// content.
        /// </summary>
        const string m_cfg_XML_LCB1MACAddress = "LCB1_MAC_Address";
        const string m_cfg_XML_LCB2MACAddress = "LCB2_MAC_Address";
        const string m_cfg_XML_LCB3MACAddress = "LCB3_MAC_Address";
        const string m_cfg_XML_LCB4MACAddress = "LCB4_MAC_Address";

        /// <summary>
        /// These three are written with int.ToString and read back with Int32.Parse.
        /// </summary>
        const string m_cfg_XML_NumberOfSensors = "number_of_sensors";
        const string m_cfg_XML_NumberOfLightingControllerBoards = "number_of_lighting_controller_boards";
        const string m_cfg_XML_ConfigurationNumber = "configuration_number";
        #endregion

        #region member variables
        private string m_Name;
        private MACAddress m_LCB1_MACAddress;
        private MACAddress m_LCB2_MACAddress;
        private MACAddress m_LCB3_MACAddress;
        private MACAddress m_LCB4_MACAddress;
        private int m_NumberOfSensors;
        private int m_NumberOfLightingControllerBoards;
        /// <summary>
        /// Copied by the copy constructor and saved, but not compared by the == operator.
        /// </summary>
        private int m_ConfigurationNumber;

        /// <summary>
        /// Eight slots from the default constructor; the copy constructor takes the source's length
        /// instead.
        /// </summary>
        private SensorDiscoveryConfiguration[] m_SensorConfiguration;

        #endregion

        #region Properties

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Getter only: the instance is created in the constructors, and Load fills it in place
        /// rather than replacing it.
        /// </summary>
        public MACAddress LCB1_MACAddress
        {
            get { return m_LCB1_MACAddress; }
        }

        public MACAddress LCB2_MACAddress
        {
            get { return m_LCB2_MACAddress; }
        }

        public MACAddress LCB3_MACAddress
        {
            get { return m_LCB3_MACAddress; }
        }

        public MACAddress LCB4_MACAddress
        {
            get { return m_LCB4_MACAddress; }
        }

        /// <summary>
        /// Save and == index the sensor array from zero up to this count, so a value above the
        /// array length, 8 by default, throws there; the setter does not check it.
        /// </summary>
        public int NumberOfSensors
        {
            get { return m_NumberOfSensors; }
            set { m_NumberOfSensors = value; }
        }

        public int NumberOfLightingControllerBoards
        {
            get { return m_NumberOfLightingControllerBoards; }
            set { m_NumberOfLightingControllerBoards = value; }
        }

        public int ConfigurationNumber
        {
            get { return m_ConfigurationNumber; }
            set { m_ConfigurationNumber = value; }
        }

        /// <summary>
        /// Returns the array itself, so a caller can change or replace its slots directly.
        /// </summary>
        public SensorDiscoveryConfiguration[] SensorConfiguration
        {
            get { return m_SensorConfiguration; }
        }
        #endregion //Properties

        #region Constructor

        public InspectionModuleDiscoveryConfiguration ()
	    {
            m_LCB1_MACAddress = new MACAddress();
            m_LCB2_MACAddress = new MACAddress();
            m_LCB3_MACAddress = new MACAddress();
            m_LCB4_MACAddress = new MACAddress();
            m_SensorConfiguration = new SensorDiscoveryConfiguration[8];
            for (int i = 0; i < 8; i++)
            {
                m_SensorConfiguration[i] = new SensorDiscoveryConfiguration();
            }
            // Reset runs last because it only sets the name and counts; the objects created above
            // are left as built.
            Reset();
	    }

        /// <summary>
        /// Deep copy: addresses and sensors are new objects built from the source's, so later edits
        /// to either side do not affect the other; a null src throws on the first field access.
        /// </summary>
        public InspectionModuleDiscoveryConfiguration(InspectionModuleDiscoveryConfiguration src)
        {
            m_ConfigurationNumber = src.m_ConfigurationNumber;
            m_LCB1_MACAddress = new MACAddress(src.m_LCB1_MACAddress);
            m_LCB2_MACAddress = new MACAddress(src.m_LCB2_MACAddress);
            m_LCB3_MACAddress = new MACAddress(src.m_LCB3_MACAddress);
            m_LCB4_MACAddress = new MACAddress(src.m_LCB4_MACAddress);
            m_Name = src.m_Name;
            m_NumberOfLightingControllerBoards = src.m_NumberOfLightingControllerBoards;
            m_NumberOfSensors = src.m_NumberOfSensors;
            // The length comes from the source, so a copy of an eight-slot configuration also has
            // eight slots.
            m_SensorConfiguration = new SensorDiscoveryConfiguration[src.m_SensorConfiguration.Length];
            for (int i = 0; i < m_SensorConfiguration.Length; ++i)
            {
                m_SensorConfiguration[i] = new SensorDiscoveryConfiguration(
                  src.m_SensorConfiguration[i]);
            }
        }
        #endregion

        #region Class methods
        /// <summary>
        /// Restores only name, counts and configuration number; MAC addresses and sensor slots keep
        /// whatever values Load or callers gave them.
        /// </summary>
        public void Reset()
        {
            m_Name = "";
            m_NumberOfSensors = 1;
            m_NumberOfLightingControllerBoards = 1;
            m_ConfigurationNumber = -1;
        }

        /// <summary>
        /// Returns true for the same reference or both null, false if just one is null, otherwise
        /// compares fields in order and stops at the first difference.
        /// </summary>
        public static bool operator == (
          InspectionModuleDiscoveryConfiguration lhs, 
          InspectionModuleDiscoveryConfiguration rhs)
        {
            if (Object.ReferenceEquals(lhs, rhs)) { return true; }
            if (Object.ReferenceEquals(lhs, null) ||
              Object.ReferenceEquals(null, rhs))
            {
                return false;
            }

            // Uses MACAddress's own != operator for each of the four addresses.
            if (lhs.m_LCB1_MACAddress != rhs.m_LCB1_MACAddress)
            { return false; }

            if (lhs.m_LCB2_MACAddress != rhs.m_LCB2_MACAddress)
            { return false; }

            if (lhs.m_LCB3_MACAddress != rhs.m_LCB3_MACAddress)
            { return false; }

            if (lhs.m_LCB4_MACAddress != rhs.m_LCB4_MACAddress)
            { return false; }

            // String == compares the characters, not the references.
            if (lhs.m_Name != rhs.m_Name)
            { return false; }

            if (lhs.m_NumberOfLightingControllerBoards != rhs.m_NumberOfLightingControllerBoards)
            { return false; }

            if (lhs.m_NumberOfSensors != rhs.m_NumberOfSensors)
            { return false; }

            // Counts are already equal here, so only the used slots are compared: two
            // configurations with NumberOfSensors 2 that differ only in slot 5 are equal.
            for (int i = 0; i < lhs.m_NumberOfSensors; ++i)
            {
                if (lhs.m_SensorConfiguration[i] != rhs.m_SensorConfiguration[i])
                { return false; }
            }
            return true;
        }

        public static bool operator != (
          InspectionModuleDiscoveryConfiguration lhs, 
          InspectionModuleDiscoveryConfiguration rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // The as cast gives null for another type or null, and == then returns false because
            // this is never null.
            InspectionModuleDiscoveryConfiguration rhs = obj as
              InspectionModuleDiscoveryConfiguration;
            return this == rhs;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Reads from the current reader position until the closing inspection_system tag or the
        /// end of input. Fields are not cleared first, so a tag missing from the XML leaves the
        /// earlier value, while sensor slots are filled again from slot 0 on every call.
        /// </summary>
        public bool Load(XmlTextReader LS_Reader) 
        {
            try
            {
                string myString = "";
                // Index of the next sensor slot to fill, in document order.
                int idx = 0;

                while (LS_Reader.Read())
                {
                    switch (LS_Reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // The last opened element name is kept so the Text node that follows
                            // can be matched to its field.
                            myString = LS_Reader.Name;
                            if (myString == m_cfg_XML_LCB1MACAddress)
                            {
                                m_LCB1_MACAddress.Load(LS_Reader);
                            }
                            else if (myString == m_cfg_XML_LCB2MACAddress)
                            {
                                m_LCB2_MACAddress.Load(LS_Reader);
                            }
                            else if (myString == m_cfg_XML_LCB3MACAddress)
                            {
                                m_LCB3_MACAddress.Load(LS_Reader);
                            }
                            else if (myString == m_cfg_XML_LCB4MACAddress)
                            {
                                m_LCB4_MACAddress.Load(LS_Reader);
                            }
                            else if (myString == m_cfg_XML_Sensor)
                            {
                                // A ninth sensor element overruns the eight-slot array; the
                                // IndexOutOfRangeException goes to the catch below.
                                m_SensorConfiguration[idx++].Load(LS_Reader);
                            }
                            break;
                        case XmlNodeType.EndElement: 
                            // Closing tags of nested elements pass through; only the module's own
                            // closing tag ends reading.
                            if (LS_Reader.Name == m_cfg_XML_InspectionModule) return true;
                            break;
                        case XmlNodeType.Text:
                            #region Name
                            switch (myString)
                            {
                                case m_cfg_XML_Name: m_Name = LS_Reader.Value; break;
                                case m_cfg_XML_NumberOfSensors: 
                                    // Non-numeric text makes Int32.Parse throw a FormatException,
                                    // handled by the catch below.
                                    m_NumberOfSensors = Int32.Parse(LS_Reader.Value); break;
                                case m_cfg_XML_NumberOfLightingControllerBoards: 
                                    m_NumberOfLightingControllerBoards = Int32.Parse(LS_Reader.Value); 
                                    break;
                                case m_cfg_XML_ConfigurationNumber: 
                                    m_ConfigurationNumber = Int32.Parse(LS_Reader.Value); break;
                            }
                            #endregion //Text
                            break;
                        case XmlNodeType.Attribute:
                            break;
                    }
                }
                // Reached when the input ends before the closing inspection_system tag appears.
                return true;
            }
            catch (Exception e)
            {
                // If the handler returns true the original exception is rethrown with its stack
                // trace; otherwise Load returns false with whatever fields were already read.
                if (DefaultExceptionHandler.Handle(e))
                {
                    throw;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes one inspection_system element: name, counts, configuration number, the four MAC
        /// addresses, then the sensors in slot order.
        /// </summary>
        public bool Save(XmlTextWriter LS_Writer) 
        {
            try
            {
                LS_Writer.WriteStartElement(m_cfg_XML_InspectionModule);

                LS_Writer.WriteElementString(m_cfg_XML_Name, m_Name);
                LS_Writer.WriteElementString(m_cfg_XML_NumberOfSensors, m_NumberOfSensors.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_NumberOfLightingControllerBoards, m_NumberOfLightingControllerBoards.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_ConfigurationNumber, m_ConfigurationNumber.ToString());

                m_LCB1_MACAddress.Save(LS_Writer, m_cfg_XML_LCB1MACAddress);
                m_LCB2_MACAddress.Save(LS_Writer, m_cfg_XML_LCB2MACAddress);
                m_LCB3_MACAddress.Save(LS_Writer, m_cfg_XML_LCB3MACAddress);
                m_LCB4_MACAddress.Save(LS_Writer, m_cfg_XML_LCB4MACAddress);
                

                // Only the used slots are written: with NumberOfSensors 3, slots 0 to 2 are saved,
                // and a later Load fills those same slots while slots 3 to 7 keep their values.
                if (m_NumberOfSensors > 0)
                {
                    for (int i = 0; i < m_NumberOfSensors; i++)
                    {
                       m_SensorConfiguration[i].Save(LS_Writer);
                    }
                }

                // This closing tag is what Load waits for to stop reading.
                LS_Writer.WriteEndElement();
                return true;
            }
            catch (Exception e)
            {
                // Same handling as in Load: rethrow when the handler says so, otherwise return
                // false, possibly after part of the element was written.
                if (DefaultExceptionHandler.Handle(e))
                {
                    throw;
                }
            }
            return false;
            
        }
        #endregion
    }
}
