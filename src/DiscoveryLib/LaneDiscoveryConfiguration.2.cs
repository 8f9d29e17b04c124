/*
 * Holds one lane's discovery settings and reads them from and writes them to XML. The constructor
 * sets defaults and creates eight inspection-module slots. Load walks a reader forward, filling
 * fields from element text until the closing lane element. Save writes the same elements inside a
 * lane element. The part tracker address and each inspection module read and write their own child
 * elements through their own Load and Save calls. Both methods use the same tag constants, so
 * Save's output can be read back by Load.
 */
using System;
using System.Xml;
using GUIElementsLib;
using LaneConfigurationLib;

namespace DiscoveryLib
{
    public class LaneDiscoveryConfiguration
    {
        /// <summary>
        /// Tag names shared by Load and Save. Changing one changes both the written and the
        /// accepted name.
        /// </summary>
        private const string m_cfg_XML_Lane = "lane";
        private const string m_cfg_XML_Name = "name";
        private const string m_cfg_XML_PartTrackerMACAddress = "Part_Tracker_MAC_Address";
        private const string m_cfg_XML_PartTrackerType = "part_tracker_type";
        private const string m_cfg_XML_NumberOfInspectionModules = "number_of_inspection_systems";
        private const string m_cfg_XML_NumberOfRejecters = "number_of_rejecters";
        private const string m_cfg_XML_ConfiguredPartType = "configured_part_type";
        private const string m_cfg_XML_EnableCorrelation = "enable_correlation";
        private const string m_cfg_XML_InspectionModule = "inspection_system";

        private string m_Name;
        private MACAddress m_PartTracker_MACAddress;
        private int m_NumberOfInspectionModules;
        private LaneConfiguration.PartTracker_t m_partTrackerType;
        private int m_NumberOfRejecters;
        private int m_ConfiguredPartType;
        private bool m_EnableCorrelation;

        /// <summary>
        /// A fixed array of eight slots. Load fills them in the order inspection_system elements
        /// appear, while Save writes only the first NumberOfInspectionModules.
        /// </summary>
        private InspectionModuleDiscoveryConfiguration[] m_InspectionModuleConfiguration;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public MACAddress PartTracker_MACAddress
        {
            get
            {
                // This must return a NULL address if ForcePartSimulation is true, or if running on 
                // Intellitrainer.  Because SamplingPartTracker is a singleton constructed at the same
                // time Discovery is constructed.  That makes it impossible for me to have any preference
                // choice for using or not using the physical part tracker.

                if (Environment.SeriesV.Debugging.ForcePartSimulation.On || Utility.GuiUtility.IsIntellitrainer())
                {
                    // Only the getter hides the stored address. Save writes the field directly, so
                    // the configured address is still kept.
                    return new MACAddress();
                }

                return m_PartTracker_MACAddress;
            }
        }

        public MACAddress PDNIO_MACAddress
        {
            get
            {
                // No field backs this property, so every call returns a fresh default address.
                return new MACAddress();
            }
        }

        public LaneConfiguration.PartTracker_t PartTrackerType
        {
            get { return m_partTrackerType; }
            set {m_partTrackerType = value;}
        }

        public int NumberOfInspectionModules
        {
            get { return m_NumberOfInspectionModules; }
            set { m_NumberOfInspectionModules = value; }
        }

        public int NumberOfRejecters
        {
            get { return m_NumberOfRejecters; }
            set { m_NumberOfRejecters = value; }
        }

        public int ConfiguredPartType
        {
            get { return m_ConfiguredPartType; }
            set { m_ConfiguredPartType = value; }
        }

        public bool EnableCorrelation
        {
            get { return m_EnableCorrelation; }
            set { m_EnableCorrelation = value; }
        }


        public InspectionModuleDiscoveryConfiguration[] InspectionModuleConfiguration
        {
            // Returns the array itself, so callers change the slots in place.
            get { return m_InspectionModuleConfiguration; }
        }

        public LaneDiscoveryConfiguration()
        {
            m_PartTracker_MACAddress = new MACAddress();
            m_InspectionModuleConfiguration = new InspectionModuleDiscoveryConfiguration[8];

            for (int System = 0; System < 8; System++)
            {
                m_InspectionModuleConfiguration[System] = new InspectionModuleDiscoveryConfiguration();
            }

            m_Name = "";
            m_NumberOfInspectionModules = 0;
            // Defaults are one rejecter, no inspection modules, a null part tracker device and
            // GreenBottle stored as its int value.
            m_NumberOfRejecters = 1;
            m_partTrackerType = LaneConfiguration.PartTracker_t.PartTracker_NullDevice;
            m_ConfiguredPartType = (int)PartTypes.GreenBottle;
            m_EnableCorrelation = false;
        }

        /// <summary>
        /// Returns true on reaching the lane end element or the end of the stream. On a parse
        /// failure it returns false unless the handler rethrows, and any fields read before the
        /// failure keep their new values.
        /// </summary>
        public bool Load(XmlTextReader LS_Reader)
        {
            try
            {
                string CurrentXMLTag = "";
                int InspectionModule = 0;
                
                while (LS_Reader.Read())
                {
                    switch (LS_Reader.NodeType)
                    {
					case XmlNodeType.Element:
						// The tag is remembered until the next start element, so each text node is
						// assigned to the most recently opened element.
						CurrentXMLTag = LS_Reader.Name;
                        if (CurrentXMLTag == m_cfg_XML_PartTrackerMACAddress)
                        {
                            m_PartTracker_MACAddress.Load(LS_Reader);
                        }
                        else if (CurrentXMLTag == m_cfg_XML_InspectionModule)
                        {
                            // The index counts inspection_system elements and is not limited by
                            // number_of_inspection_systems. A ninth element throws
                            // IndexOutOfRangeException, which goes to the handler below.
                            m_InspectionModuleConfiguration[InspectionModule++].Load(LS_Reader);
                        }
						break;

					case XmlNodeType.EndElement:
						// Other end elements are ignored and do not clear CurrentXMLTag.
						if (LS_Reader.Name == m_cfg_XML_Lane)
                        {
							return true;
						}
						break;

					case XmlNodeType.Text:
						switch (CurrentXMLTag)
						{
							case m_cfg_XML_Name:
								m_Name = LS_Reader.Value;
								break;

							case m_cfg_XML_NumberOfInspectionModules:
								// int.Parse throws FormatException on text such as "two", ending
								// the load through the catch.
								m_NumberOfInspectionModules = int.Parse(LS_Reader.Value);
								break;

							case m_cfg_XML_PartTrackerType:
								// Enum.Parse here is case-sensitive and accepts the member names
								// that Save writes with ToString.
								m_partTrackerType = (LaneConfiguration.PartTracker_t)Enum.Parse(typeof(LaneConfiguration.PartTracker_t), LS_Reader.Value);
								break;

							case m_cfg_XML_NumberOfRejecters:
								m_NumberOfRejecters = int.Parse(LS_Reader.Value);
								break;

							case m_cfg_XML_ConfiguredPartType:
								m_ConfiguredPartType = int.Parse(LS_Reader.Value);
								break;

							case m_cfg_XML_EnableCorrelation:
								// bool.Parse ignores case, so the "True" or "False" that Save
								// writes reads back correctly.
								m_EnableCorrelation = bool.Parse(LS_Reader.Value);
								break;
						}
						break;

					case XmlNodeType.Attribute:
						break;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The handler decides: true rethrows the exception to the caller, and false falls
                // through to return false.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }

            return false;
        }

        /// <summary>
        /// Writes one complete lane element. The writer must be positioned where a child element is
        /// allowed.
        /// </summary>
        public bool Save(XmlTextWriter LS_Writer)
        {
            try
            {
                LS_Writer.WriteStartElement(m_cfg_XML_Lane);

                LS_Writer.WriteElementString(m_cfg_XML_Name, m_Name);

                // MAC address
                m_PartTracker_MACAddress.Save(LS_Writer, m_cfg_XML_PartTrackerMACAddress);

                // Written before the modules so the count and the number of inspection_system
                // elements agree. For example, a count of 3 writes slots 0 to 2.
                LS_Writer.WriteElementString(m_cfg_XML_NumberOfInspectionModules, m_NumberOfInspectionModules.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_PartTrackerType, m_partTrackerType.ToString());

                LS_Writer.WriteElementString(m_cfg_XML_NumberOfRejecters, m_NumberOfRejecters.ToString());

                LS_Writer.WriteElementString(m_cfg_XML_ConfiguredPartType, m_ConfiguredPartType.ToString());
                LS_Writer.WriteElementString(m_cfg_XML_EnableCorrelation, m_EnableCorrelation.ToString());

                // A count above 8 makes this loop throw IndexOutOfRangeException, which goes to
                // the handler.
                for (int System = 0; System < m_NumberOfInspectionModules; System++)
                {
                    m_InspectionModuleConfiguration[System].Save(LS_Writer);
                }

                // Closes the lane element whose end Load waits for.
                LS_Writer.WriteEndElement();
                return true;
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
            
            return false;
        }
    }

}
