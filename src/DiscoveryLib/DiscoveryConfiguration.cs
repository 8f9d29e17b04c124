/*
 * Holds the discovery configuration as process-wide static state: up to 8 lane slots, the number
 * of lanes in use, and a fixed pool of 200 slots for unassigned devices. Load and Save read and
 * write Configuration.xml in the discovery directory, first recovering the file if the last atomic
 * write failed. The edit methods insert or delete lanes and inspection modules by shifting array
 * slots, and deletions put the removed hardware back in the unassigned pool when DiscoveredDevices
 * knows its MAC. RebuildUnassignedDevices recomputes that pool by matching every discovered device
 * against all configured addresses. ApplyExistingSettingsFromLanes copies names and sensor
 * settings from each lane's saved configuration into the slots.
 */
using System;
using System.Text;
using System.Xml;
using IO = System.IO;

using Misc.File;
using Misc.Exceptions;
using GUIElementsLib;
using LaneConfigurationLib;
using Logging;
using Selmerix.Localization;

namespace DiscoveryLib
{
   public class DiscoveryConfiguration
   {
      /// <summary>
      /// Element names in Configuration.xml; Load matches the same strings that Save writes.
      /// </summary>
      private const string m_cfg_XML_DiscoveryConfiguration = "discovery_configuration";
      private const string m_cfg_XML_NumberOfLanes = "number_of_lanes";
      private const string m_cfg_XML_Lane = "lane";

      /// <summary>
      /// Size of m_LaneConfiguration; InsertLane shifts slots up by one without checking, so
      /// callers must keep the lane count below this.
      /// </summary>
      private const Int32 MaxNumberOfLanes = 8;

      /// <summary>
      /// Lanes in use; only slots 0 to this minus one are saved, scanned for devices or copied
      /// into.
      /// </summary>
      private static Int32 m_NumberOfLanes;
      private static LaneDiscoveryConfiguration[] m_LaneConfiguration;
      /// <summary>
      /// Filled length of m_UnassignedDevices; entries past it are leftovers and are never read.
      /// </summary>
      private static Int32 m_NumberOfUnassignedDevices;
      private static DeviceDescription[] m_UnassignedDevices;

      public static Int32 NumberOfLanes
      {
         get { return m_NumberOfLanes; }
         // The setter does not touch the slots, so slots past the new count keep whatever
         // configuration they held.
         set { m_NumberOfLanes = value; }
      }

      public static LaneDiscoveryConfiguration[] LaneConfiguration
      {
         get { return m_LaneConfiguration; }
      }

      public static Int32 NumberOfUnassignedDevices
      {
         get { return m_NumberOfUnassignedDevices; }
         set { m_NumberOfUnassignedDevices = value; }
      }

      public static DeviceDescription[] UnassignedDevices
      {
         get { return m_UnassignedDevices; }
      }

      private const string ConfigurationFilename = "Configuration.xml";

      /// <summary>
      /// Runs once before the class is first used: each of the 8 slots gets a fresh configuration
      /// with a 1-based name, so slot 0 is "Lane 1", and the lane count starts at 1.
      /// </summary>
      static DiscoveryConfiguration()
      {
         m_LaneConfiguration = new LaneDiscoveryConfiguration[ MaxNumberOfLanes ] ;

         for( Int32 n = 0; n < MaxNumberOfLanes; n++ )
         {
            m_LaneConfiguration[ n ] = new LaneDiscoveryConfiguration();
            m_LaneConfiguration[ n ].Name = "Lane " + ( n + 1 ).ToString();
         }

         m_NumberOfLanes = 1;
         // Fixed capacity of 200; AddUnassignedDevice and RebuildUnassignedDevices append into it
         // without growing it.
         m_UnassignedDevices = new DeviceDescription[ 200 ];
         m_NumberOfUnassignedDevices = 0;
      }

      /// <summary>
      /// If AtomicStreamWriter reports that the last write to path failed, restores the file with
      /// Recover and logs a warning that includes the failure time; otherwise does nothing. Load
      /// and Save both call this before they touch the file.
      /// </summary>
      private static void RecoverIfLastWriteFailed( string path )
      {
         if( AtomicStreamWriter.LastWriteFailed( path ) ) {
            DateTime failedAt = AtomicStreamWriter.LastWriteFailedAtTime( path );
            AtomicStreamWriter.Recover( path );
            Log.writeWarning( Msg.S( Str.The_previous_attempt_to_save_the_discovery_configuration_file_had_failed_at_time_R0_the_file_was_recovered_.Dflt, failedAt ) );
         }

      }

      /// <summary>
      /// For each lane in use whose lane directory exists and whose saved configuration loads,
      /// overwrites the slot's name, part type index and servo profile. Lane numbers are 1-based
      /// here, so slot 0 reads lane 1.
      /// </summary>
      public static void ApplyExistingSettingsFromLanes() {
         var lc = LaneConfigurationLib.LaneConfiguration.Instance();

         for( Int32 nLane = 0; nLane < NumberOfLanes; ++nLane ) {
            var laneNumber = nLane + 1;

            if( IO.Directory.Exists( GUIElementsLib.ProjectFileLocations.BuildLaneDirectoryPath( laneNumber ) ) &&
                lc.Load( laneNumber )
            )
            {
               var lane_configuration = LaneConfiguration[ nLane ];

               lane_configuration.Name = lc.Name;
               lane_configuration.ConfiguredPartType = lc.ConfiguredPartType.Index;
               lane_configuration.ServoProfile = lc.ServoProfile;

               var nSensors = lc.NumberOfSensors;
               // The lane configuration numbers its sensors straight through all modules, so
               // idx_Sensor keeps counting from module to module; e.g. modules with 2 and 3
               // sensors take lane sensors 0-1 and 2-4. Copying stops when either side runs out.
               for( Int32 idx_Sensor = 0, idx_Inspect = 0;
                  idx_Sensor < nSensors && idx_Inspect < lane_configuration.NumberOfInspectionModules;
                  ++idx_Inspect
               )
               {
                  var inspection_configuraiton = lane_configuration.InspectionModuleConfiguration[ idx_Inspect ];

                  var nInspectionModuleSensors = inspection_configuraiton.NumberOfSensors;
                  for( int idx_MIS = 0; idx_MIS < nInspectionModuleSensors && idx_Sensor < nSensors; ++idx_MIS ) {
                     var sensor_configuration = inspection_configuraiton.SensorConfiguration[ idx_MIS ];
                     var lc_sensor_configuration = lc.SensorConfiguration[ idx_Sensor ];

                     sensor_configuration.Name = lc_sensor_configuration.Name;
                     sensor_configuration.Exposure = lc_sensor_configuration.Exposure;
                     sensor_configuration.ExposureMux2 = lc_sensor_configuration.ExposureMux2;
                     sensor_configuration.ImageFlip = lc_sensor_configuration.ImageFlip;
                     sensor_configuration.ImageFlipMux2 = lc_sensor_configuration.ImageFlipMux2;

                     ++idx_Sensor;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Reads Configuration.xml into the static state. Returns true if the file exists and was
      /// read; otherwise sets the lane count to 0 and returns false. An exception goes to
      /// DefaultExceptionHandler, which decides whether it is rethrown.
      /// </summary>
      public static Boolean Load()
      {
         try
         {
            string DataPath = ProjectFileLocations.BuildDiscoveryPath() + "\\" + ConfigurationFilename;

            RecoverIfLastWriteFailed( DataPath );

            if( IO.File.Exists( DataPath ) ) {
               string LS_Name = "";

               using( IO.StreamReader LS_Stream = new IO.StreamReader( DataPath, System.Text.Encoding.UTF8, true ) ) {
                  using( XmlTextReader LS_Reader = new XmlTextReader( LS_Stream ) ) {
                     LS_Reader.WhitespaceHandling = WhitespaceHandling.Significant;

                     // Lane elements fill the slots in file order from 0, and each lane's own Load
                     // reads that lane's content from the same reader.
                     Int32 LaneIndex = 0;

                     while( LS_Reader.Read() ) {
                        switch( LS_Reader.NodeType ) {
                           case XmlNodeType.Element:
                              LS_Name = LS_Reader.Name;

                              if( LS_Name == m_cfg_XML_Lane ) {
                                 m_LaneConfiguration[ LaneIndex++ ].Load( LS_Reader );
                              }
                              break;

                           // captures the text inside an element
                           case XmlNodeType.Text:
                              switch( LS_Name ) {
                                 case m_cfg_XML_NumberOfLanes:
                                    // Int32.Parse throws on non-numeric text, and the exception
                                    // goes to the catch below.
                                    m_NumberOfLanes = Int32.Parse( LS_Reader.Value );
                                    break;
                              }
                              break;

                           case XmlNodeType.Attribute:
                              break;

                           case XmlNodeType.EndElement:
                              break;
                        }
                     }
                  }
               }

               return true;
            }
         }
         catch( Exception e ) {
            if( DefaultExceptionHandler.Handle( e ) )
               throw;
         }

         // Reached when the file is missing or an exception was handled without a rethrow; in both
         // cases no lanes are in use.
         m_NumberOfLanes = 0;

         return false;
      }

      /// <summary>
      /// Writes the lanes in use to Configuration.xml through AtomicStreamWriter, creating the
      /// discovery directory if needed. Returns true on success, or false when an exception is
      /// handled without a rethrow.
      /// </summary>
      public static Boolean Save() {
         try {
            string DiscoveryDirectory = ProjectFileLocations.BuildDiscoveryPath();

            if( !IO.Directory.Exists( DiscoveryDirectory ) ) {
               IO.Directory.CreateDirectory( DiscoveryDirectory );
            }

            string DataPath = ProjectFileLocations.BuildDiscoveryPath() + "\\" + ConfigurationFilename;

            RecoverIfLastWriteFailed( DataPath );

            using( AtomicStreamWriter LS_Stream = AtomicStreamWriter.Open( DataPath, System.Text.Encoding.UTF8 ) ) {
               using( XmlTextWriter LS_Writer = new XmlTextWriter( LS_Stream ) ) {
                  LS_Writer.Formatting = System.Xml.Formatting.Indented;                   // makes the output of the stream easier for a human to read

                  LS_Writer.WriteStartDocument();                          // write the start header
                  LS_Writer.WriteComment( "This file contains the discovery configuration." );

                  LS_Writer.WriteStartElement( m_cfg_XML_DiscoveryConfiguration );
                  LS_Writer.WriteElementString( m_cfg_XML_NumberOfLanes, m_NumberOfLanes.ToString() );

                  // Slots past m_NumberOfLanes are not written, so their contents are lost on the
                  // next Load.
                  for( Int32 n = 0; n < m_NumberOfLanes; n++ ) {
                     m_LaneConfiguration[ n ].Save( LS_Writer );
                  }

                  LS_Writer.WriteEndElement();
                  // Reached only after the root element and every lane were written; an exception
                  // further up skips this call.
                  LS_Stream.WriteComplete();
               }
            }

            return true;
         }
         catch( Exception e ) {
            if( DefaultExceptionHandler.Handle( e ) )
               throw;
         }

         return false;
      }

      /// <summary>
      /// LaneNumber is a 0-based slot. The lane's part tracker, each module's four LCB addresses
      /// and each sensor's MAC and gateway MAC go back to the unassigned pool, but only if they are
      /// among the discovered devices. Later lanes then shift down one slot and the count drops.
      /// </summary>
      public static void DeleteLane( Int32 LaneNumber )
      {
         AddUnassignedDevice( m_LaneConfiguration[ LaneNumber ].PartTracker_MACAddress );

         if( m_LaneConfiguration[ LaneNumber ].NumberOfInspectionModules > 0 )
         {
            for( Int32 n = 0; n < m_LaneConfiguration[ LaneNumber ].NumberOfInspectionModules; n++ )
            {
               AddUnassignedDevice( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ n ].LCB1_MACAddress );
               AddUnassignedDevice( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ n ].LCB2_MACAddress );
               AddUnassignedDevice( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ n ].LCB3_MACAddress );
               AddUnassignedDevice( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ n ].LCB4_MACAddress );

               if( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ n ].NumberOfSensors > 0 )
               {
                  for( Int32 m = 0; m < m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ n ].NumberOfSensors; m++ )
                  {
                     AddUnassignedDevice( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ n ].SensorConfiguration[ m ].MACAddress );
                     AddUnassignedDevice( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ n ].SensorConfiguration[ m ].Gateway_MACAddress );
                  }
               }
            }
         }

         // E.g. with 4 lanes, deleting slot 1 copies slots 2 and 3 into 1 and 2, then resets slot
         // 3 and leaves 3 lanes.
         if( LaneNumber < m_NumberOfLanes - 1 )
         {
            for( Int32 n = LaneNumber; n < m_NumberOfLanes - 1; n++ )
            {
               m_LaneConfiguration[ n ] = m_LaneConfiguration[ n + 1 ];
            }
         }
   
         // After the shift, the last used slot holds the same object as the slot below it, so it
         // gets a new object to stop the two from sharing it.
         m_LaneConfiguration[ m_NumberOfLanes - 1 ] = new LaneDiscoveryConfiguration();
         m_NumberOfLanes--;
      }

      /// <summary>
      /// Works like DeleteLane inside one lane: the module's LCB and sensor addresses return to the
      /// pool, later modules shift down one, the last used slot gets a new object and that lane's
      /// module count drops by one.
      /// </summary>
      public static void DeleteInspectionModule( Int32 LaneNumber, Int32 InspectNumber )
      {
         AddUnassignedDevice( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ InspectNumber ].LCB1_MACAddress );
         AddUnassignedDevice( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ InspectNumber ].LCB2_MACAddress );
         AddUnassignedDevice( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ InspectNumber ].LCB3_MACAddress );
         AddUnassignedDevice( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ InspectNumber ].LCB4_MACAddress );

         if( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ InspectNumber ].NumberOfSensors > 0 )
         {
            for( Int32 n = 0; n < m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ InspectNumber ].NumberOfSensors; n++ )
            {
               AddUnassignedDevice( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ InspectNumber ].SensorConfiguration[ n ].MACAddress );
               AddUnassignedDevice( m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ InspectNumber ].SensorConfiguration[ n ].Gateway_MACAddress );
            }
         }

         if( InspectNumber < m_LaneConfiguration[ LaneNumber ].NumberOfInspectionModules - 1 )
         {
            for( Int32 n = InspectNumber; n < m_LaneConfiguration[ LaneNumber ].NumberOfInspectionModules - 1; n++ )
            {
               m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ n ] = m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ n + 1 ];
            }
         }

         m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ m_LaneConfiguration[ LaneNumber ].NumberOfInspectionModules - 1 ] = new InspectionModuleDiscoveryConfiguration();
         m_LaneConfiguration[ LaneNumber ].NumberOfInspectionModules -= 1;
      }

      /// <summary>
      /// Turns a 1-based lane number into that lane's directory path.
      /// </summary>
      static string GetLanePath( Int32 num ) {
         return GUIElementsLib.ProjectFileLocations.BuildLaneDirectoryPath( num );
      }

      /// <summary>
      /// BeforeLaneNumber is a 0-based slot; slots from there up to the last lane move up one and
      /// the freed slot gets a new object, because after the shift it still holds the same object
      /// as the slot above it. The lane directories are then renumbered to match.
      /// </summary>
      public static void InsertLane( Int32 BeforeLaneNumber )
      {
         for( Int32 n = m_NumberOfLanes - 1; n >= BeforeLaneNumber; n-- )
         {
            m_LaneConfiguration[ n + 1 ] = m_LaneConfiguration[ n ];
         }

         m_LaneConfiguration[ BeforeLaneNumber ] = new LaneDiscoveryConfiguration();
         m_NumberOfLanes++;

         // Directory numbers are 1-based and are moved from the highest down, so each target name
         // is free before it is used; e.g. inserting at slot 1 moves directories 8 to 2 up to 9 to
         // 3 and leaves directory 1 alone. A move that throws is skipped.
         for( Int32 n = MaxNumberOfLanes; n > BeforeLaneNumber; n-- ) {
            if( IO.Directory.Exists( GetLanePath( n ) ) ) {
               try {
                  IO.Directory.Move( GetLanePath( n ), GetLanePath( n + 1 ) );
               }
               catch( Exception ) { }
            }
         }
      }

      /// <summary>
      /// Opens a gap at BeforeInspectNumber by shifting modules up one, starting from the last,
      /// then puts a new module there so it shares no object with its neighbour, and raises the
      /// lane's module count.
      /// </summary>
      public static void InsertInspectionModule( Int32 LaneNumber, Int32 BeforeInspectNumber )
      {
         for( Int32 n = m_LaneConfiguration[ LaneNumber ].NumberOfInspectionModules - 1; n >= BeforeInspectNumber; n-- )
         {
            m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ n + 1 ] = m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ n ];
         }

         m_LaneConfiguration[ LaneNumber ].InspectionModuleConfiguration[ BeforeInspectNumber ] = new InspectionModuleDiscoveryConfiguration();
         m_LaneConfiguration[ LaneNumber ].NumberOfInspectionModules += 1;
      }

      /// <summary>
      /// Shifts later entries down over the removed one; the last entry is left where it was and
      /// drops out when the count is lowered.
      /// </summary>
      public static void RemoveUnassignedDevice( Int32 DeviceNumber )
      {
         if( DeviceNumber < m_NumberOfUnassignedDevices - 1 )
         {
            for( Int32 n = DeviceNumber; n < m_NumberOfUnassignedDevices - 1; n++ )
            {
               m_UnassignedDevices[ n ] = m_UnassignedDevices[ n + 1 ];
            }
         }

         m_NumberOfUnassignedDevices--;
      }

      /// <summary>
      /// Removes only the first entry whose MAC matches, and does nothing if none does.
      /// </summary>
      public static void RemoveUnassignedDevice( MACAddress MAC )
      {
         if( m_NumberOfUnassignedDevices > 0 )
         {
            for( Int32 n = 0; n < m_NumberOfUnassignedDevices; n++ )
            {
               if( MAC.Compare( m_UnassignedDevices[ n ].MACAddress ) )
               {
                  RemoveUnassignedDevice( n );
                  return;
               }
            }
         }
      }

      /// <summary>
      /// Appends the DiscoveredDevices entry whose MAC matches. An address that was not discovered
      /// is ignored, so the pool only holds discovered devices; there is no check for a device
      /// already in the pool.
      /// </summary>
      public static void AddUnassignedDevice( MACAddress MAC )
      {
         if( DiscoveredDevices.Count > 0 )
         {
            for( Int32 n = 0; n < DiscoveredDevices.Count; n++ )
            {
               if( MAC.Compare( DiscoveredDevices.Devices[ n ].MACAddress ) )
               {
                  m_UnassignedDevices[ m_NumberOfUnassignedDevices ] = DiscoveredDevices.Devices[ n ];
                  m_NumberOfUnassignedDevices++;
                  return;
               }
            }
         }
      }

      /// <summary>
      /// Recomputes the pool. A discovered device is unassigned when its MAC matches none of these
      /// in any lane in use: the part tracker, PDNIO and gateway addresses, an LCB address within
      /// the board count, a sensor MAC or MACAddress2, or a sensor gateway address where UseGateway
      /// is set. The pool keeps the order of DiscoveredDevices.
      /// </summary>
      public static void RebuildUnassignedDevices()
      {
         m_NumberOfUnassignedDevices = 0;

         if( DiscoveredDevices.Count > 0 )
         {
            for( Int32 Device = 0; Device < DiscoveredDevices.Count; Device++ )
            {
               Boolean Matched = false;

               MACAddress MAC = DiscoveredDevices.Devices[ Device ].MACAddress;

               for( Int32 Lane = 0; Lane < m_NumberOfLanes; Lane++ )
               {
                  if( MAC.Compare( m_LaneConfiguration[ Lane ].PartTracker_MACAddress ) )
                  {
                     Matched = true;
                     break;
                  }

                  if( MAC.Compare( m_LaneConfiguration[ Lane ].PDNIO_MACAddress ) )
                  {
                     Matched = true;
                     break;
                  }

                  if( MAC.Compare( m_LaneConfiguration[ Lane ].Gateway_MACAddress ) )
                  {
                     Matched = true;
                     break;
                  }

                  for( Int32 Inspect = 0; Inspect < m_LaneConfiguration[ Lane ].NumberOfInspectionModules; Inspect++ )
                  {
                     InspectionModuleDiscoveryConfiguration IM = m_LaneConfiguration[ Lane ].InspectionModuleConfiguration[ Inspect ];

                     // Only LCB addresses within the module's board count are checked; e.g. with 2
                     // boards, LCB3 and LCB4 are ignored even if they are set.
                     if( IM.NumberOfLightingControllerBoards > 0 )
                     {
                        if( MAC.Compare( IM.LCB1_MACAddress ) )
                        {
                           Matched = true;
                           break;
                        }
                     }
                     if( IM.NumberOfLightingControllerBoards > 1 )
                     {
                        if( MAC.Compare( IM.LCB2_MACAddress ) )
                        {
                           Matched = true;
                           break;
                        }
                     }
                     if( IM.NumberOfLightingControllerBoards > 2 )
                     {
                        if( MAC.Compare( IM.LCB3_MACAddress ) )
                        {
                           Matched = true;
                           break;
                        }
                     }
                     if( IM.NumberOfLightingControllerBoards > 3 )
                     {
                        if( MAC.Compare( IM.LCB4_MACAddress ) )
                        {
                           Matched = true;
                           break;
                        }
                     }

                     // Each break leaves only its own loop, so Matched is checked again after the
                     // sensor loop and after the module loop to end the scan of the lanes.
                     for( Int32 Sensor = 0; Sensor < IM.NumberOfSensors; Sensor++ )
                     {
                        if( MAC.Compare( IM.SensorConfiguration[ Sensor ].MACAddress )
                        ||  MAC.Compare( IM.SensorConfiguration[ Sensor ].MACAddress2 ) )
                        {
                           Matched = true;
                           break;
                        }

                        if( IM.SensorConfiguration[ Sensor ].UseGateway )
                        {
                           if( MAC.Compare( IM.SensorConfiguration[ Sensor ].Gateway_MACAddress ) )
                           {
                              Matched = true;
                              break;
                           }
                        }
                     }

                     if( Matched )
                     {
                        break;
                     }
                  }

                  if( Matched )
                  {
                     break;
                  }
               }

               if( !Matched )
               {
                  m_UnassignedDevices[ m_NumberOfUnassignedDevices ] = DiscoveredDevices.Devices[ Device ];
                  m_NumberOfUnassignedDevices++;
               }
            }
         }
      }
   }
}
