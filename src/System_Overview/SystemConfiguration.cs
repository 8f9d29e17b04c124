/*
 * Holds the settings shared by System_Overview and the lanes in public fields with built-in
 * defaults, reached through one lazily created instance. Load reads the XML file element by
 * element and assigns each recognised element's text to its field, while Save writes every field
 * back, followed by the language configuration. Both guard the file with the same named mutex and
 * give up with false if it is not acquired within the timeout. MergeSharedTo copies the shared
 * trend-point count into a lane's configuration, so it should follow Load if the file's value is
 * wanted.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Xml;
using IO = System.IO;

using Misc.File;
using Misc.Exceptions;
using Misc.Synchronization;
using GUIElementsLib;
using RemoteClassLib;

namespace System_Overview
{
   /// <summary>
   /// The settings that System_Overview and the lanes share, kept as XML in
   /// ProjectFileLocations.BuildSystemConfigurationFilePath() ("SystemConfiguration.SC") with the
   /// GUI and report languages, under the named mutex "Mutex_SystemConfig".
   /// </summary>
   public class SystemConfiguration
   {
      /// <summary>
      /// Load and Save use the same element names, so renaming one makes files written earlier lose
      /// that setting on reading, and the field keeps its default.
      /// </summary>
      private const string m_cfg_XML_SystemConfiguration = "system_configuration";
      private const string m_cfg_XML_LanguageConfigurations = "language_configurations";
      private const string m_cfg_XML_LogoutOnTimer = "logout_on_timer";
      private const string m_cfg_XML_LogoutTimeInMinutes = "logout_time_in_minutes";
      private const string m_cfg_XML_EnableRemotePartSelect = "enable_remote_part_select";
      private const string m_cfg_XML_AllowNetworkAPI = "allow_network_api";
      private const string m_cfg_XML_GraphType = "graph_type";
      private const string m_cfg_XML_NumberOfTrendPoints = "number_of_trend_points";
      private const string m_cfg_XML_SoftwareVersion = "software_version";
      private const string m_cfg_XML_MinimumVersion = "minimum_version";
      private const string m_cfg_XML_MemoryLowThresholdPercent = "memory_low_threshold_percent";
      private const string m_cfg_XML_MemoryLowClearDeltaMB = "memory_low_clear_delta_mb";
      private const string m_cfg_XML_MemoryPollingIntervalSeconds = "memory_polling_interval_seconds";
      private const string m_cfg_XML_MemoryShowMessageBoxOnLowMemory = "memory_show_message_box_on_low_memory";
      private const string m_cfg_XML_InvalidImageBackgroundEnabled = "invalid_image_background_enabled";
      private const string m_cfg_XML_InvalidImageTextEnabled = "invalid_image_text_enabled";
      private const string m_cfg_XML_InvalidImageBackgroundColor = "invalid_image_background_color";
      private const string m_cfg_XML_DDFMinWriteTimePerPart = "ddf_min_write_time_per_part_ms";
      private const string m_cfg_XML_DDFMinDelayAfterWrite = "ddf_min_delay_after_write_ms";

      private const string m_cfg_XML_SerialNumber = "serial_number";
      private const string m_cfg_XML_GoOnlineAtStartup = "go_online_at_startup";
      private const string m_cfg_XML_SaveEveryImageAllowed = "save_every_image_allowed";

      /// <summary>
      /// Load and Save both lock on this name; AcquireMutex returning null after 2000 ms makes
      /// either method return false without touching the file.
      /// </summary>
      private const string MutexName = "Mutex_SystemConfig";
      private const int MutexTimeout_ms = 2000;

      private static SystemConfiguration m_Instance;

      /// <summary>
      /// Instance only creates the object with the field defaults below; it does not call Load.
      /// </summary>
      public static SystemConfiguration Instance()
      {
         if( m_Instance == null )
            m_Instance = new SystemConfiguration();
         return m_Instance;
      }

      /// <summary>
      /// These defaults stay in force for any element the file lacks or leaves empty.
      /// </summary>
      public bool LogoutOnTimer = false;
      public int LogoutTimeInMinutes = 10;
      public bool EnableRemotePartSelect = false;
      public bool AllowNetworkAPI = false;
      public StatisticsCommands.TrendGraphType GraphType = StatisticsCommands.TrendGraphType.TimeBasedCount;
      public int NumberOfTrendPoints = 13;
      public string SoftwareVersion = "";
      public string MinimumVersion = "";
      public double MemoryLowThreshold_percent = 20;
      public int MemoryLowClear_deltaMB = 200;
      public int Memory_PollingInterval_seconds = 30;
      public bool Memory_ShowMessageBoxOnLowMemory = true;
      public bool InvalidImage_Background_Enabled = false;
      public bool InvalidImage_Text_Enabled = false;
      public Color InvalidImage_Background_Color = Color.Black;
      /// <summary>The defect data files' writing: the least time a part's write takes, the least pause after a write.</summary>
      public int DDFMinWriteTimePerPart_ms = 0;
      /// <summary>The system's serial number (GlobalSettings._SerialNumber).</summary>
      public string SerialNumber = "";
      /// <summary>The lanes go online when the system starts.</summary>
      public bool GoOnlineAtStartup = false;
      /// <summary>The overview offers saving every image.</summary>
      public bool SaveEveryImage_Allowed = false;
      public int DDFMinDelayAfterWrite_ms = 0;

      /// <summary>Hands the settings the lanes share (those named) on to the lane's configuration.</summary>
      public void MergeSharedTo( LaneConfigurationLib.LaneConfiguration laneConfig, SystemSharedLaneSettings appliesTo )
      {
         // Any value other than None copies the count, whichever flags are set: with 13 trend
         // points here, the lane's NumberOfTrendPoints becomes 13.
         if( appliesTo != SystemSharedLaneSettings.None )
            laneConfig.NumberOfTrendPoints = NumberOfTrendPoints;
      }

      /// <summary>
      /// Reads the file; a missing file keeps the values as they are and returns false.
      /// </summary>
      public bool Load()
      {
         try
         {
            string DataPath = ProjectFileLocations.BuildSystemConfigurationFilePath();

            using( AutoMutex mutex = AutoMutex.AcquireMutex( MutexName, MutexTimeout_ms ) )
            {
               // A lock timeout and a missing file both return false and leave every field as it
               // was.
               if( mutex == null || !IO.File.Exists( DataPath ) )
                  return false;

               // Holds the name of the last element opened; each text node is matched against it.
               // Example: the element logout_time_in_minutes holding 15 sets LS_Name, then its
               // text "15" gives LogoutTimeInMinutes = 15. An empty element yields no text node,
               // so its field is left unchanged.
               string LS_Name = "";
               using( IO.StreamReader LS_Stream = new IO.StreamReader( DataPath, System.Text.Encoding.UTF8, true ) )
               using( XmlTextReader LS_Reader = new XmlTextReader( LS_Stream ) )
               {
                  while( LS_Reader.Read() )
                  {
                     // Whitespace between elements comes as Whitespace nodes, not Text, so
                     // indentation never reaches the switch below.
                     switch( LS_Reader.NodeType )
                     {
                        case XmlNodeType.Element:
                           LS_Name = LS_Reader.Name;
                           if( LS_Name == m_cfg_XML_LanguageConfigurations )
                              new LanguageConfiguration().Load( LS_Reader );
                           break;

                        case XmlNodeType.Text:
                           string v = LS_Reader.Value;
                           // Names not listed here are ignored, including the root element and any
                           // element this class does not know.
                           switch( LS_Name )
                           {
                              // A Parse failure throws into the catch below; fields read before it
                              // keep their new values and those after it keep their old ones.
                              case m_cfg_XML_LogoutOnTimer: LogoutOnTimer = bool.Parse( v ); break;
                              case m_cfg_XML_LogoutTimeInMinutes: LogoutTimeInMinutes = int.Parse( v ); break;
                              case m_cfg_XML_EnableRemotePartSelect: EnableRemotePartSelect = bool.Parse( v ); break;
                              case m_cfg_XML_AllowNetworkAPI: AllowNetworkAPI = bool.Parse( v ); break;
                              // Enum.Parse matches the member name that Save writes with ToString,
                              // so the value round-trips.
                              case m_cfg_XML_GraphType: GraphType = (StatisticsCommands.TrendGraphType)Enum.Parse( typeof( StatisticsCommands.TrendGraphType ), v ); break;
                              case m_cfg_XML_NumberOfTrendPoints: NumberOfTrendPoints = int.Parse( v ); break;
                              case m_cfg_XML_SoftwareVersion: SoftwareVersion = v; break;
                              case m_cfg_XML_MinimumVersion: MinimumVersion = v; break;
                              // The invariant culture makes the decimal point the same in every
                              // locale, so 20.5 is written and read as "20.5".
                              case m_cfg_XML_MemoryLowThresholdPercent: MemoryLowThreshold_percent = double.Parse( v, CultureInfo.InvariantCulture ); break;
                              case m_cfg_XML_MemoryLowClearDeltaMB: MemoryLowClear_deltaMB = int.Parse( v ); break;
                              case m_cfg_XML_MemoryPollingIntervalSeconds: Memory_PollingInterval_seconds = int.Parse( v ); break;
                              case m_cfg_XML_MemoryShowMessageBoxOnLowMemory: Memory_ShowMessageBoxOnLowMemory = bool.Parse( v ); break;
                              case m_cfg_XML_InvalidImageBackgroundEnabled: InvalidImage_Background_Enabled = bool.Parse( v ); break;
                              case m_cfg_XML_InvalidImageTextEnabled: InvalidImage_Text_Enabled = bool.Parse( v ); break;
                              // Save writes this with ToHtml, which gives a named color by name
                              // (Color.Black becomes "Black") and others as #RRGGBB; FromHtml
                              // reads both forms.
                              case m_cfg_XML_InvalidImageBackgroundColor: InvalidImage_Background_Color = ColorTranslator.FromHtml( v ); break;
                              case m_cfg_XML_DDFMinWriteTimePerPart: DDFMinWriteTimePerPart_ms = int.Parse( v ); break;
                              case m_cfg_XML_DDFMinDelayAfterWrite: DDFMinDelayAfterWrite_ms = int.Parse( v ); break;
                              case m_cfg_XML_SerialNumber: SerialNumber = v; break;
                              case m_cfg_XML_GoOnlineAtStartup: GoOnlineAtStartup = bool.Parse( v ); break;
                              case m_cfg_XML_SaveEveryImageAllowed: SaveEveryImage_Allowed = bool.Parse( v ); break;
                           }
                           break;
                     }
                  }
               }
               // True means the file was read, even if it held no known element.
               return true;
            }
         }
         catch( Exception e )
         {
            // Handle decides whether the exception is rethrown; if it is not, the method returns
            // false.
            if( DefaultExceptionHandler.Handle( e ) )
               throw;
         }
         return false;
      }

      public bool Save()
      {
         try
         {
            string DataPath = ProjectFileLocations.BuildSystemConfigurationFilePath();
            // Creating the folder is a no-op when it already exists and is done before the lock is
            // taken.
            IO.Directory.CreateDirectory( ProjectFileLocations.BuildSystemConfigurationPath() );

            using( AutoMutex mutex = AutoMutex.AcquireMutex( MutexName, MutexTimeout_ms ) )
            {
               if( mutex == null )
                  return false;

               using( AtomicStreamWriter LS_Stream = AtomicStreamWriter.Open( DataPath, System.Text.Encoding.UTF8 ) )
               using( XmlTextWriter LS_Writer = new XmlTextWriter( LS_Stream ) )
               {
                  // Indented output only affects layout; Load skips the whitespace it adds.
                  LS_Writer.Formatting = Formatting.Indented;
                  LS_Writer.WriteStartDocument();
                  LS_Writer.WriteStartElement( m_cfg_XML_SystemConfiguration );
                  // bool.ToString writes "True" or "False", which bool.Parse in Load reads back.
                  LS_Writer.WriteElementString( m_cfg_XML_LogoutOnTimer, LogoutOnTimer.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_LogoutTimeInMinutes, LogoutTimeInMinutes.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_EnableRemotePartSelect, EnableRemotePartSelect.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_AllowNetworkAPI, AllowNetworkAPI.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_GraphType, GraphType.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_NumberOfTrendPoints, NumberOfTrendPoints.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_SoftwareVersion, SoftwareVersion );
                  LS_Writer.WriteElementString( m_cfg_XML_MinimumVersion, MinimumVersion );
                  // Only this double uses the invariant culture; the int values use the current
                  // culture for ToString here and for int.Parse in Load.
                  LS_Writer.WriteElementString( m_cfg_XML_MemoryLowThresholdPercent, MemoryLowThreshold_percent.ToString( CultureInfo.InvariantCulture ) );
                  LS_Writer.WriteElementString( m_cfg_XML_MemoryLowClearDeltaMB, MemoryLowClear_deltaMB.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_MemoryPollingIntervalSeconds, Memory_PollingInterval_seconds.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_MemoryShowMessageBoxOnLowMemory, Memory_ShowMessageBoxOnLowMemory.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_InvalidImageBackgroundEnabled, InvalidImage_Background_Enabled.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_InvalidImageTextEnabled, InvalidImage_Text_Enabled.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_InvalidImageBackgroundColor, ColorTranslator.ToHtml( InvalidImage_Background_Color ) );
                  LS_Writer.WriteElementString( m_cfg_XML_DDFMinWriteTimePerPart, DDFMinWriteTimePerPart_ms.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_DDFMinDelayAfterWrite, DDFMinDelayAfterWrite_ms.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_SerialNumber, SerialNumber );
                  LS_Writer.WriteElementString( m_cfg_XML_GoOnlineAtStartup, GoOnlineAtStartup.ToString() );
                  LS_Writer.WriteElementString( m_cfg_XML_SaveEveryImageAllowed, SaveEveryImage_Allowed.ToString() );
                  // The languages are written inside the root after the scalar settings; Load
                  // hands them on wherever the element appears.
                  new LanguageConfiguration().Save( LS_Writer );
                  LS_Writer.WriteEndElement();
                  // WriteComplete is reached only after the whole document has been written; an
                  // exception before it leaves the using blocks to dispose the writers without
                  // this call.
                  LS_Stream.WriteComplete();
               }
               // Returns true only after the write finished inside the lock.
               return true;
            }
         }
         catch( Exception e )
         {
            if( DefaultExceptionHandler.Handle( e ) )
               throw;
         }
         return false;
      }
   }
}
