/*
 * Holds the discovered settings for one lane and moves them to and from an XML <lane> block. The
 * constructor fills in defaults and eight inspection-module slots; Load then overwrites fields
 * from a reader positioned inside the block, and Save writes them back in a fixed element order.
 * The three MAC addresses and the inspection modules read and write their own sub-elements, while
 * the scalar settings are plain text elements. ServoProfile is held in memory only and is never
 * read or written by Load or Save.
 */
using System;
using System.Xml;
using static Misc.Text.Message;
using Selmerix.Localization;
using Misc.Text;

namespace DiscoveryLib
{
	/// <summary>
	/// Configuration for a lane.
	/// </summary>
	public class LaneDiscoveryConfiguration
	{

		#region variable

		#region xml constants
		/// <summary>
		/// Element names used by both Load and Save; renaming one stops Load from matching elements
		/// written under the earlier name.
		/// </summary>
		private const string m_cfg_XML_Lane			="lane";
		private const string m_cfg_XML_Name			="name";
		private const string m_cfg_XML_PartTrackerMACAddress = "Part_Tracker_MAC_Address";
		private const string m_cfg_XML_PDNIOMACAddress		= "PDN_IO_MAC_Address";
		private const string m_cfg_XML_GatewayMACAddress		= "gateway_MAC_Address";
		private const string m_cfg_XML_PartTrackerType = "part_tracker_type";
		private const string m_cfg_XML_NumberOfInspectionModules = "number_of_inspection_systems";
		private const string m_cfg_XML_NumberOfRejecters		= "number_of_rejecters";
		private const string m_cfg_XML_ConfiguredPartType = "configured_part_type";

		private const string m_cfg_XML_EnableCorrelation = "enable_correlation";
		private const string m_cfg_XML_EnableCorrelationForwarding = "correlation_forwarding";
		private const string m_cfg_XML_EnableCorrelationForwardingMaster = "correlation_forwarding_master";
		private const string m_cfg_XML_CorrelationForwardingMachinePartAlignment = "correlation_forwarding_machine_part_alignment";

		private const string m_cfg_XML_InspectionModule = "inspection_system";
		
		#endregion

		#region members
		private string m_Name;
		private MACAddress m_PartTracker_MACAddress;
		private MACAddress m_PDNIO_MACAddress;
		private MACAddress m_Gateway_MACAddress;
		private int m_NumberOfInspectionModules;
		private LaneConfigurationLib.LaneConfiguration.PartTracker_t m_partTrackerType;
		private int m_NumberOfRejecters;
		private LaneConfigurationLib.ServoProfiles m_ServoProfile;
		private int m_ConfiguredPartType;
		private bool m_EnableCorrelation;
		private bool m_EnableCorrelationForwarding;
		private bool m_EnableCorrelationForwardingMaster;
		private int m_CorrelationForwardingMachinePartAlignment;

		/// <summary>
		/// Given eight slots by the constructor; Load fills them in the order inspection_system
		/// elements appear, and Save writes only the first NumberOfInspectionModules.
		/// </summary>
		private InspectionModuleDiscoveryConfiguration[]	m_InspectionModuleConfiguration;
		#endregion
		#endregion

		#region properties
		///<summary>Get/set the name of this lane</summary>
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public MACAddress PartTracker_MACAddress
		{
			get {
				// Reports a new all-zero address whenever IsIntellitrainer() is true, whatever was
				// loaded; Save still writes the stored address.
				if (Utility.GuiUtility.IsIntellitrainer())
				{
					return new MACAddress();
				}
				return m_PartTracker_MACAddress; 
			}
		}

		public MACAddress PDNIO_MACAddress
		{
			get { return m_PDNIO_MACAddress; }
		}

		public MACAddress Gateway_MACAddress
		{
			get { return m_Gateway_MACAddress; }
		}

		public LaneConfigurationLib.LaneConfiguration.PartTracker_t PartTrackerType
		{
			get { return m_partTrackerType; }
			set { m_partTrackerType = value; }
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

		public LaneConfigurationLib.ServoProfiles ServoProfile
		{
			get { return m_ServoProfile; }
			set { m_ServoProfile = value; }
		}

		public int ConfiguredPartType
		{
			get { return m_ConfiguredPartType; }
			set { m_ConfiguredPartType = value; }
		}

		///<summary>Is correlation enabled?</summary>
		public bool EnableCorrelation 
		{
			get { return m_EnableCorrelation; }
			set { m_EnableCorrelation = value; }
		}

		///<summary>Is correlation forwarding enabled?</summary>
		public bool EnableCorrelationForwarding
		{
			get { return m_EnableCorrelationForwarding; }
			set { m_EnableCorrelationForwarding = value; }
		}

		///<summary>Is this lane the correlation forwarding master?</summary>
		public bool EnableCorrelationForwardingMaster
		{
			get { return m_EnableCorrelationForwardingMaster; }
			set { m_EnableCorrelationForwardingMaster = value; }
		}

		///<summary>The machine-part-alignment setting.</summary>
		public int CorrelationForwardingMachinePartAlignment 
		{
			get { return m_CorrelationForwardingMachinePartAlignment; }
			set  { m_CorrelationForwardingMachinePartAlignment = value; }
		}

		public InspectionModuleDiscoveryConfiguration[] InspectionModuleConfiguration
		{
			// Returns the array itself, so callers change the slots in place.
			get { return m_InspectionModuleConfiguration; }
		}
		#endregion

		#region methods

		public LaneDiscoveryConfiguration()
		{
			// Every address starts as all zeros and every module slot is built here, so Load and
			// Save can call into them directly; the array length of 8 caps how many modules either
			// method handles.
			m_PartTracker_MACAddress = new MACAddress();
			m_PDNIO_MACAddress = new MACAddress();
			m_Gateway_MACAddress		= new MACAddress();

			m_InspectionModuleConfiguration = new InspectionModuleDiscoveryConfiguration[8];

			for (int i = 0; i < 8; ++i)
			{
				m_InspectionModuleConfiguration[i] = new InspectionModuleDiscoveryConfiguration();
			}

			//initialize membervariables
			m_Name =		"";
			m_NumberOfInspectionModules =	0;
			m_NumberOfRejecters =			1;
			m_partTrackerType = LaneConfigurationLib.LaneConfiguration.PartTracker_t.PanasonicAtomProNPM; // defaulting to panasonicAtomProNPM..
			m_ServoProfile = LaneConfigurationLib.ServoProfiles.HighSpeedSmallParts; // defaulting to high speed..
			m_ConfiguredPartType = 0xa; // defaulting to 10

			m_EnableCorrelation = false;
			m_EnableCorrelationForwarding = false;
			m_EnableCorrelationForwardingMaster = false;
		}

		/// <summary>
		/// Streams through the reader until the closing &lt;/lane&gt; tag and returns true there or
		/// when input ends. An Element node records its name in CurrentNode, and the next Text node
		/// is assigned by that name, so an empty element such as &lt;name/&gt; leaves the field
		/// unchanged. Bad values make int.Parse, bool.Parse or Enum.Parse throw into the catch
		/// block, and fields already read keep their new values.
		/// </summary>
		public bool Load(XmlTextReader LS_Reader)
		{
            try
			{
				string	CurrentNode =		"";
				int		iFoundInspectionModules=0;

				while(LS_Reader.Read())
				{
					switch(LS_Reader.NodeType)
					{
						case XmlNodeType.Element:
							CurrentNode = LS_Reader.Name;
							// MACAddress.Load reads on until the element's own end tag, so its
							// child text never reaches the Text case below.
							if(CurrentNode == m_cfg_XML_PartTrackerMACAddress)
							{
								m_PartTracker_MACAddress.Load(LS_Reader);
							}
							else if (CurrentNode == m_cfg_XML_InspectionModule)
							{
								// Each inspection_system element takes the next slot; a ninth one
								// indexes past the eight-slot array, and the exception goes to the
								// catch block. The count from number_of_inspection_systems is
								// stored separately and is not checked against how many were
								// found.
								m_InspectionModuleConfiguration[iFoundInspectionModules++].Load(LS_Reader);
							}
							else if(CurrentNode == m_cfg_XML_PDNIOMACAddress)
							{
								m_PDNIO_MACAddress.Load(LS_Reader);
							}
							else if(CurrentNode == m_cfg_XML_GatewayMACAddress)
							{
								m_Gateway_MACAddress.Load(LS_Reader);
							}
							break;
						case XmlNodeType.EndElement:
							// Only the lane's own end tag stops the loop; other end tags leave
							// CurrentNode set to the last element name.
							if(LS_Reader.Name == m_cfg_XML_Lane)
							{
								return true;
							}
							break;
						case XmlNodeType.Text:
							switch(CurrentNode)
							{
								case m_cfg_XML_Name:		m_Name = LS_Reader.Value;				break;
								case m_cfg_XML_NumberOfInspectionModules:	m_NumberOfInspectionModules =int.Parse(LS_Reader.Value);	break;
								case m_cfg_XML_PartTrackerType:
									// The text must be an enum member name or number, as Save
									// writes with ToString(); any other text throws.
									m_partTrackerType = (LaneConfigurationLib.LaneConfiguration.PartTracker_t)Enum.Parse(typeof(LaneConfigurationLib.LaneConfiguration.PartTracker_t), LS_Reader.Value);
									break;
								case m_cfg_XML_NumberOfRejecters:	m_NumberOfRejecters =int.Parse(LS_Reader.Value);	break;
								case m_cfg_XML_ConfiguredPartType: m_ConfiguredPartType = int.Parse(LS_Reader.Value); break;
								case m_cfg_XML_EnableCorrelation: m_EnableCorrelation = bool.Parse(LS_Reader.Value); break;
								case m_cfg_XML_EnableCorrelationForwarding: m_EnableCorrelationForwarding = bool.Parse(LS_Reader.Value); break;
								case m_cfg_XML_EnableCorrelationForwardingMaster: m_EnableCorrelationForwardingMaster = bool.Parse(LS_Reader.Value); break;
								case m_cfg_XML_CorrelationForwardingMachinePartAlignment: m_CorrelationForwardingMachinePartAlignment = int.Parse(LS_Reader.Value); break;
							}
							break;
						case XmlNodeType.Attribute:
							break;
					}
				}
				// Reached when input runs out before </lane>; this still counts as success.
				return true;
			}
			catch (Exception exc)
			{
				// When the handler returns false, the exception is swallowed and Load returns
				// false.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc))
					throw;
			}
			return false;
		}

		/// <summary>
		/// Writes one &lt;lane&gt; element with the scalar settings in a fixed order, then the
		/// first NumberOfInspectionModules module entries. Booleans and the enum are written with
		/// ToString(), giving "True"/"False" and member names that bool.Parse and Enum.Parse in
		/// Load read back.
		/// </summary>
		public bool Save(XmlTextWriter LS_Writer)
		{
            try
			{
				LS_Writer.WriteStartElement(m_cfg_XML_Lane);

				LS_Writer.WriteElementString(m_cfg_XML_Name, m_Name);

				// Each address is written under the name passed here, either as six <element>
				// children or as one hyphenated string, depending on the legacy address-format
				// setting.
				m_PartTracker_MACAddress.Save(LS_Writer, m_cfg_XML_PartTrackerMACAddress);
				m_PDNIO_MACAddress.Save(LS_Writer,m_cfg_XML_PDNIOMACAddress);
				m_Gateway_MACAddress.Save(LS_Writer,m_cfg_XML_GatewayMACAddress);
				LS_Writer.WriteElementString(m_cfg_XML_NumberOfInspectionModules, m_NumberOfInspectionModules.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_PartTrackerType, m_partTrackerType.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_NumberOfRejecters, m_NumberOfRejecters.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_ConfiguredPartType, m_ConfiguredPartType.ToString());

				LS_Writer.WriteElementString(m_cfg_XML_EnableCorrelation, m_EnableCorrelation.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_EnableCorrelationForwarding, m_EnableCorrelationForwarding.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_EnableCorrelationForwardingMaster, m_EnableCorrelationForwardingMaster.ToString());
				LS_Writer.WriteElementString(m_cfg_XML_CorrelationForwardingMachinePartAlignment, m_CorrelationForwardingMachinePartAlignment.ToString());

				// A NumberOfInspectionModules above 8 indexes past the slot array and ends in the
				// catch block after part of the <lane> element has been written.
				for(int currentInspectionModule=0; currentInspectionModule < m_NumberOfInspectionModules; currentInspectionModule++)
				{
					m_InspectionModuleConfiguration[currentInspectionModule].Save(LS_Writer);
				}
				LS_Writer.WriteEndElement();
				return true;
			}
			catch (Exception exc)
			{
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(exc))
					throw;
			}
			return false;
		}
		#endregion methods
	}
}
