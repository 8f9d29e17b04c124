/*
 * Holds one inspection module's discovery settings: a name, four LCB MAC addresses, sensor and
 * board counts, a configuration number and eight sensor slots. Load reads from an XmlTextReader
 * positioned inside an inspection_system element and returns at its end tag; Save writes that
 * element back. Reset restores the name, counts and configuration number to defaults but leaves
 * the addresses and sensor slots alone. The == operator compares field by field, and among the
 * sensor slots it only looks at those within the sensor count.
 */
using System;
using System.Xml;

using Selmerix.Localization;
using Misc;

using ChromaPulseLib;

namespace DiscoveryLib
{
   public class InspectionModuleDiscoveryConfiguration
   {
      /// <summary>
      /// Load matches these names against element names, so a name changed here must match the
      /// files already on disk.
      /// </summary>
      private const string m_cfg_XML_InspectionModule = "inspection_system";
      private const string m_cfg_XML_Name = "name";
      private const string m_cfg_XML_Sensor = "sensor";
      private const string m_cfg_XML_LCB1MACAddress = "LCB1_MAC_Address";
      private const string m_cfg_XML_LCB2MACAddress = "LCB2_MAC_Address";
      private const string m_cfg_XML_LCB3MACAddress = "LCB3_MAC_Address";
      private const string m_cfg_XML_LCB4MACAddress = "LCB4_MAC_Address";
      private const string m_cfg_XML_NumberOfSensors = "number_of_sensors";
      private const string m_cfg_XML_NumberOfLightingControllerBoards = "number_of_lighting_controller_boards";
      private const string m_cfg_XML_ConfigurationNumber = "configuration_number";

      private string m_Name;
      private MACAddress m_LCB1_MACAddress;
      private MACAddress m_LCB2_MACAddress;
      private MACAddress m_LCB3_MACAddress;
      private MACAddress m_LCB4_MACAddress;
      private int m_NumberOfSensors;
      private int m_NumberOfLightingControllerBoards;
      private int m_ConfigurationNumber;
      private SensorDiscoveryConfiguration[] m_SensorConfiguration;

      public string Name
      {
         get { return m_Name; }
         set { m_Name = value; }
      }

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

      public SensorDiscoveryConfiguration[] SensorConfiguration
      {
         get { return m_SensorConfiguration; }
      }

      /// <summary>
      /// Always creates eight sensor slots whatever the sensor count; Load fills them in file
      /// order, and the count decides how many are saved and compared.
      /// </summary>
      public InspectionModuleDiscoveryConfiguration()
      {
         m_LCB1_MACAddress = new MACAddress();
         m_LCB2_MACAddress = new MACAddress();
         m_LCB3_MACAddress = new MACAddress();
         m_LCB4_MACAddress = new MACAddress();

         m_SensorConfiguration = new SensorDiscoveryConfiguration[8];
         for (int n = 0; n < 8; n++)
         {
            m_SensorConfiguration[n] = new SensorDiscoveryConfiguration();
         }

         Reset();
      }

      /// <summary>
      /// Builds new MACAddress and SensorDiscoveryConfiguration objects from src's, so the copy
      /// holds none of src's references; its sensor array has the same length as src's.
      /// </summary>
      public InspectionModuleDiscoveryConfiguration( InspectionModuleDiscoveryConfiguration src )
      {
         m_ConfigurationNumber = src.m_ConfigurationNumber;
         m_LCB1_MACAddress = new MACAddress( src.m_LCB1_MACAddress );
         m_LCB2_MACAddress = new MACAddress( src.m_LCB2_MACAddress );
         m_LCB3_MACAddress = new MACAddress( src.m_LCB3_MACAddress );
         m_LCB4_MACAddress = new MACAddress( src.m_LCB4_MACAddress );
         m_Name = src.m_Name;
         m_NumberOfLightingControllerBoards = src.m_NumberOfLightingControllerBoards;
         m_NumberOfSensors = src.m_NumberOfSensors;
         m_SensorConfiguration = new SensorDiscoveryConfiguration[src.m_SensorConfiguration.Length];
         for (int n = 0; n < m_SensorConfiguration.Length; n++)
         {
            m_SensorConfiguration[n] = new SensorDiscoveryConfiguration( src.m_SensorConfiguration[n] );
         }
      }

      /// <summary>
      /// Defaults are an empty name, one sensor, one board and a configuration number of -1; the
      /// MAC addresses and sensor slots keep their values.
      /// </summary>
      public void Reset()
      {
         m_Name = "";
         m_NumberOfSensors = 1;
         m_NumberOfLightingControllerBoards = 1;
         m_ConfigurationNumber = -1;
      }

      /// <summary>
      /// Two nulls are equal through ReferenceEquals, and null against a non-null module is
      /// unequal. ConfigurationNumber is not compared, so two modules that differ only there are
      /// equal.
      /// </summary>
      public static bool operator ==( InspectionModuleDiscoveryConfiguration lhs, InspectionModuleDiscoveryConfiguration rhs )
      {
         if( ReferenceEquals( lhs, rhs ) ) {
            return true;
         }

         if( ReferenceEquals( lhs, null ) ) {
            return false;
         }

         if( ReferenceEquals( null, rhs ) ) {
            return false;
         }

         if( lhs.m_LCB1_MACAddress != rhs.m_LCB1_MACAddress ) {
            return false;
         }

         if( lhs.m_LCB2_MACAddress != rhs.m_LCB2_MACAddress ) {
            return false;
         }

         if( lhs.m_LCB3_MACAddress != rhs.m_LCB3_MACAddress ) {
            return false;
         }

         if( lhs.m_LCB4_MACAddress != rhs.m_LCB4_MACAddress ) {
            return false;
         }

         if( lhs.m_Name != rhs.m_Name ) {
            return false;
         }

         if( lhs.m_NumberOfLightingControllerBoards != rhs.m_NumberOfLightingControllerBoards ) {
            return false;
         }

         if( lhs.m_NumberOfSensors != rhs.m_NumberOfSensors ) {
            return false;
         }

         // The sensor counts already match at this point, so using lhs's count for both arrays
         // reads the same number of slots on each side; slots past the count are ignored.
         for( int n = 0; n < lhs.m_NumberOfSensors; n++ ) {
            if( lhs.m_SensorConfiguration[n] != rhs.m_SensorConfiguration[n] ) {
               return false;
            }
         }

         return true;
      }

      public static bool operator !=( InspectionModuleDiscoveryConfiguration lhs, InspectionModuleDiscoveryConfiguration rhs )
      {
         return !( lhs == rhs );
      }

      /// <summary>
      /// A non-module or null obj becomes null through as, which == then handles.
      /// </summary>
      public override bool Equals( object obj )
      {
         InspectionModuleDiscoveryConfiguration rhs = obj as InspectionModuleDiscoveryConfiguration;
         return ( this == rhs );
      }

      /// <summary>
      /// Returns object's reference-based hash, not one built from the fields that == compares.
      /// </summary>
      public override int GetHashCode()
      {
         return base.GetHashCode();
      }

      /// <summary>
      /// Reads nodes until this module's inspection_system end tag and returns true there, or when
      /// the input runs out. MAC address and sensor elements are passed to their own Load on the
      /// same reader; text nodes are assigned by the last element name seen. An exception goes to
      /// DefaultExceptionHandler, and false is returned if it is not rethrown.
      /// </summary>
      public bool Load( XmlTextReader LS_Reader )
      {
         try
         {
            String LS_Name = "";
            // Sensor counts sensor elements in file order, so each one fills the next of the eight
            // slots.
            int Sensor = 0;

            while( LS_Reader.Read() )
            {
               switch( LS_Reader.NodeType )
               {
                  case XmlNodeType.Element:
                     LS_Name = LS_Reader.Name;

                     if( LS_Name == m_cfg_XML_LCB1MACAddress )
                     {
                        m_LCB1_MACAddress.Load( LS_Reader);
                     }
                     else if( LS_Name == m_cfg_XML_LCB2MACAddress )
                     {
                        m_LCB2_MACAddress.Load( LS_Reader );
                     }
                     else if( LS_Name == m_cfg_XML_LCB3MACAddress )
                     {
                        m_LCB3_MACAddress.Load( LS_Reader );
                     }
                     else if( LS_Name == m_cfg_XML_LCB4MACAddress )
                     {
                        m_LCB4_MACAddress.Load( LS_Reader );
                     }
                     else if( LS_Name == m_cfg_XML_Sensor )
                     {
                        m_SensorConfiguration[Sensor++].Load( LS_Reader );
                     }
                     break;

                  case XmlNodeType.EndElement:
                     // Stopping at this module's own end tag lets the caller's read loop go on
                     // with the next sibling element.
                     if( LS_Reader.Name == m_cfg_XML_InspectionModule )
                     {
                        return true;
                     }
                     break;

                  // captures the text inside an element
                  case XmlNodeType.Text:
                     switch( LS_Name )
                     {
                        case m_cfg_XML_Name:
                           m_Name = LS_Reader.Value;
                           break;

                        // Int32.Parse throws on non-numeric text, which sends Load into the catch
                        // below.
                        case m_cfg_XML_NumberOfSensors:
                           m_NumberOfSensors = Int32.Parse( LS_Reader.Value );
                           break;

                        case m_cfg_XML_NumberOfLightingControllerBoards:
                           m_NumberOfLightingControllerBoards = Int32.Parse( LS_Reader.Value );
                           break;

                        case m_cfg_XML_ConfigurationNumber:
                           m_ConfigurationNumber = Int32.Parse( LS_Reader.Value );
                           break;
                     }
                     break;

                  case XmlNodeType.Attribute:
                     break;
               }

            }

            return true;
         }
         catch( Exception e )
         {
            if( Misc.Exceptions.DefaultExceptionHandler.Handle( e ) )
               throw;
         }

         return false;
      }

      /// <summary>
      /// Writes one inspection_system element: the name, counts and configuration number first,
      /// then the four MAC addresses, then the first m_NumberOfSensors sensors. Load finds each
      /// field by its element name, so this order does not matter for reading.
      /// </summary>
      public bool Save( XmlTextWriter LS_Writer )
      {
         try
         {
            LS_Writer.WriteStartElement( m_cfg_XML_InspectionModule );
            LS_Writer.WriteElementString( m_cfg_XML_Name, m_Name );
            LS_Writer.WriteElementString( m_cfg_XML_NumberOfSensors, m_NumberOfSensors.ToString() );
            LS_Writer.WriteElementString( m_cfg_XML_NumberOfLightingControllerBoards, m_NumberOfLightingControllerBoards.ToString() );
            LS_Writer.WriteElementString( m_cfg_XML_ConfigurationNumber, m_ConfigurationNumber.ToString() );
            m_LCB1_MACAddress.Save( LS_Writer, m_cfg_XML_LCB1MACAddress );
            m_LCB2_MACAddress.Save( LS_Writer, m_cfg_XML_LCB2MACAddress );
            m_LCB3_MACAddress.Save( LS_Writer, m_cfg_XML_LCB3MACAddress );
            m_LCB4_MACAddress.Save( LS_Writer, m_cfg_XML_LCB4MACAddress );

            // With a count of zero or less, no sensor elements are written, and a later Load
            // leaves the sensor slots as they were.
            if( m_NumberOfSensors > 0 )
            {
               for( int n = 0; n < m_NumberOfSensors; n++ )
               {
                  m_SensorConfiguration[n].Save( LS_Writer );
               }
            }

            LS_Writer.WriteEndElement();

            return true;
         }
         catch( Exception e )
         {
            if( Misc.Exceptions.DefaultExceptionHandler.Handle( e ) )
               throw;
         }

         return false;
      }
   }
}
