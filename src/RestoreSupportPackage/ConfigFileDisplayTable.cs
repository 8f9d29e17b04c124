/*
 * Reads a system configuration XML file into a tree of lanes, inspection-system modules and
 * sensors, and turns that tree into a localized table for display. ReadSystemConfig walks the file
 * with one xmlSearch cursor. After each anchor tag it moves the cursor's start line forward, so
 * lanes, modules and sensors are taken in the order they appear in the file. Problems are recorded
 * in SystemInfo.Errors and ErrorDetails instead of being thrown. FormatInfo takes the filled
 * SystemInfo and emits a header block per lane, a row per module and an indented row per sensor,
 * adding image dimensions only for camera sensors.
 */
using System;
using System.Collections.Generic;
using Selmerix.Localization;
using Misc;
using Misc.Enumerations;
using Misc.Intellispec;
using Misc.Exceptions;
using Logging;
using Ionic.Zip;

using PopupDialogLib;
using DiscoveryLib;
using Environment;
using System.IO;
using Microsoft.Win32;

namespace RestoreSupportPackage
{
    class ConfigFileDisplay
    {
        /// <summary>
        /// Outcome of ReadSystemConfig, one value per read. XmlReadError and Exception put their
        /// text into ErrorDetails, while NoSystemConfigFile adds no detail.
        /// </summary>
        public enum ErrorT
        {
            None,
            XmlReadError,
            Exception,
            NoSystemConfigFile
        }

        public List<string> Lines = new List<string>();

        /// <summary>
        /// One sensor as read from the file. Type holds the raw device type, and MappedType is
        /// derived from it only inside the Type setter.
        /// </summary>
        public class SensorInfo
        {
            public string Name;
            SensorTypes m_mappedType;
            DeviceTypes m_type;
            public int Width;
            public int Height;
            public int Depth;

            public SensorTypes MappedType
            {
                get { return m_mappedType; }
            }
            public DeviceTypes Type
            {
                get { return m_type; }
                // Keeps MappedType in step with Type by reusing the same integer as a SensorTypes
                // member when that enum defines it. Otherwise MappedType becomes Unspecified.
                set
                {
                    m_type = value;
                    if( Enum.IsDefined( typeof( SensorTypes ), (int) value ) )
                        m_mappedType = (SensorTypes) value;
                    else
                        m_mappedType = SensorTypes.Unspecified;
                }
            }

            /// <summary>
            /// Prefers the mapped sensor type and falls back to the raw device type when there is
            /// no mapping. It returns Enum so that either kind can be passed to EnumGUITools.
            /// </summary>
            public Enum DisplayedType
            {
                get
                {
                    if( MappedType == SensorTypes.Unspecified ) return Type;
                    return MappedType;
                }
            }

            /// <summary>
            /// Short text form: the name (or "(null)"), the display name of DisplayedType, and
            /// width x height only for camera device types. Depth is not included.
            /// </summary>
            public override string ToString()
            {
                string s = Name ?? "(null)";
                string t = EnumGUITools.EnumGetItemDisplayName( this.DisplayedType );
                s += " " + t;
                if( DeviceTypesHelper.IsCamera( this.Type ) )
                    s += " " + Width + " x " + Height;
                return s;
            }
        }

        /// <summary>
        /// One inspection system of a lane, with its sensors in file order.
        /// </summary>
        public class ModuleInfo
        {
            public string Name;
            public List<SensorInfo> Sensors = new List<SensorInfo>();

            public override string ToString()
            {
                string s = Name ?? "(null)";
                s += "; " + Sensors.Count + " Sensors";
                return s;
            }
        }

        /// <summary>
        /// Unknown is the fallback when the file text matches neither member name. The raw text is
        /// then kept in LaneInfo.PartTrackerTypeRaw.
        /// </summary>
        public enum PartTrackerType
        {
            Unknown,
            TwoChannel,
            EightChannel
        }

        /// <summary>
        /// LaneID is the 1-based position of the lane in read order; it is not read from the file.
        /// FormatInfo relies on it to decide where separators go.
        /// </summary>
        public class LaneInfo
        {
            public int LaneID;
            public string Name;
            public PartTrackerType PartTracker;
            public string PartTrackerTypeRaw;
            public int NumberOfRejectors;
            public List<ModuleInfo> Modules = new List<ModuleInfo>();

            /// <summary>
            /// Known tracker kinds get a fixed localized message. Unknown puts the raw file text
            /// into a message as a literal.
            /// </summary>
            public MsgF GetPartTrackerDisplay()
            {
                if( PartTracker == PartTrackerType.TwoChannel )
                    return Msg.F( Str._2_minus_Channel_Part_Tracker.Dflt );
                if( PartTracker == PartTrackerType.EightChannel )
                    return Msg.F( Str._8_minus_Channel_Part_Tracker.Dflt );
                return Msg.F( Str.Part_Tracker_R0.Dflt, (Literal) PartTrackerTypeRaw );
            }

            public override string ToString()
            {
                string s = Name ?? "(null)";
                // An unrecognised tracker shows its raw text after "PT=" so the unexpected value
                // stays visible. A recognised one shows the enum name.
                if( PartTracker == PartTrackerType.Unknown )
                    s += "; PT=" + (PartTrackerTypeRaw ?? "(null)");
                else
                    s += "; " + PartTracker;
                s += "; " + Modules.Count + " Modules";
                return s;
            }
        }

        /// <summary>
        /// Result of ReadSystemConfig: lanes in file order, plus an error kind and its details.
        /// Lanes can be partly filled when an exception stopped the read.
        /// </summary>
        public class SystemInfo
        {
            public readonly string SystemConfigFilePath;
            public ErrorT Errors;
            public List<string> ErrorDetails = new List<string>();
            public readonly List<LaneInfo> Lanes = new List<LaneInfo>();

            public SystemInfo( string systemConfigFilePath )
            {
                this.SystemConfigFilePath = systemConfigFilePath;
            }
        }

        #region format info
        /// <summary>
        /// Depth counts bytes per pixel. 0 shows only the rectangle, and 1 to 4 map to fixed
        /// colour-count messages (256 = 2^8 for one byte, up to 4G = 2^32 for four). Any other
        /// value, including a negative one, is shown as 8 * Depth bits per pixel, so Depth 6 gives
        /// 48 bpp.
        /// </summary>
        static MsgF ImageDimensionsMsg( int Width, int Height, int Depth )
        {
            switch( Depth )
            {
                case 0: return Msg.F( Str.R0_x_R1.RectangularDimension, Width, Height );
                case 1: return Msg.F( Str.R0_x_R1_x_256.CameraResolution, Width, Height );
                case 2: return Msg.F( Str.R0_x_R1_x_64K.CameraResolution, Width, Height );
                case 3: return Msg.F( Str.R0_x_R1_x_16M.CameraResolution, Width, Height );
                case 4: return Msg.F( Str.R0_x_R1_x_4G.CameraResolution, Width, Height );
                default: return Msg.F( Str.R0_x_R1_x_R2bpp.CameraResolution, Width, Height, 8 * Depth );
            }
        }
        /// <summary>
        /// Compares case-insensitively and ignoring surrounding whitespace against the member
        /// names, so " TwoChannel " and "twochannel" both parse. A null s throws on Trim, and
        /// ReadSystemConfig's catch turns that into ErrorT.Exception.
        /// </summary>
        static bool TryParsePartTracker( string s, out PartTrackerType pt )
        {
            s = s.Trim().ToLowerInvariant();
            string ts = PartTrackerType.TwoChannel.ToString().Trim().ToLowerInvariant();
            string es = PartTrackerType.EightChannel.ToString().Trim().ToLowerInvariant();
            if( s == ts )
            {
                pt = PartTrackerType.TwoChannel;
                return true;
            }
            if( s == es )
            {
                pt = PartTrackerType.EightChannel;
                return true;
            }
            pt = PartTrackerType.Unknown;
            return false;
        }
        /// <summary>
        /// Accepts only a decimal integer that is a defined DeviceTypes value; anything else yields
        /// 0. The result is false whenever type is 0, so a defined member whose value is 0 also
        /// reports failure.
        /// </summary>
        static bool TryParseDeviceType( string s, out DeviceTypes type )
        {
            int n;
            if( !int.TryParse( s, out n ) )
            {
                type = 0;
                n = 0;
            }
            else if( Enum.IsDefined( typeof( DeviceTypes ), n ) )
            {
                type = (DeviceTypes) n;
            }
            else
                type = 0;
            return type != 0;
        }
        /// <summary>
        /// Builds the table from an already read SystemInfo without looking at Errors. A failed
        /// read therefore gives an empty or partial table rather than an error row.
        /// </summary>
        public static TableMsg FormatInfo( SystemInfo system )
        {
            TableMsg table = new TableMsg( "System Table" );

            int numLanes_actual = DiscoveryConfiguration.NumberOfLanes;

            foreach( var lane in system.Lanes )
            {
                string laneName = lane.Name;
                int numRejectors = lane.NumberOfRejectors;

                // Adds a spacer and a full-width separator before every lane except the first,
                // which has LaneID 1.
                if( lane.LaneID > 1 )
                {
                    table.AddRowSpacer( 1 );
                    table.AddRow( LineSeparatorMsg.FullWidth );
                }

                // The lane name is the heading, on its own row followed by a small spacer.
                table.Add( Msg.L( "@{0}", laneName ) );
                table.NextRow();
                table.AddRowSpacer( 0.2f );

                table.AddRemainingRow( lane.GetPartTrackerDisplay() );
                table.AddRemainingRow( Msg.F( Str.R0_eq_R1.NameValue, Msg.F( Str.Number_of_Rejectors.Dflt ), numRejectors ) );

                foreach( var module in lane.Modules )
                {
                    table.AddRowSpacer( 1 );

                    // A null module name is shown as empty, whereas a null sensor name below is
                    // shown as "(null)".
                    string moduleName = module.Name ?? "";
                    table.AddRemainingRow( Msg.F( Str.R0_eq_R1.NameValue, Msg.F( Str.Module.HardwareConfiguration ), (Name) moduleName ) );

                    foreach( var sensor in module.Sensors )
                    {
                        Name sensorName = (Name)(sensor.Name ?? "(null)");
                        // The sensor type is mapped here through Discovery.ConvertSensorType, not
                        // through SensorInfo.MappedType. When that mapping gives Unspecified, the
                        // raw device type's display name is wrapped in an unknown-type message.
                        SensorTypes sensorType_mapped = Discovery.ConvertSensorType( sensor.Type );
                        MsgF sensorType_name;
                        if( sensorType_mapped != SensorTypes.Unspecified )
                            sensorType_name = EnumGUITools.GetDisplayName( sensorType_mapped );
                        else
                            sensorType_name = Msg.F( Str.Unknown_Type_R0_.Sensor, EnumGUITools.GetDisplayName( sensor.Type ) );

                        // First column holds the sensor name, indented by four spaces so it sits
                        // under its module row.
                        RecursiveMsgList msgColumn1 = new RecursiveMsgList();
                        msgColumn1.Add( SpacingMsg.Spaces( 4 ) );
                        msgColumn1.Add( Msg.L( "@{0}", sensorName ) );

                        table.Add( msgColumn1 );
                        table.AddColumnSpacer( 1 );
                        table.Add( sensorType_name );
                        table.AddColumnSpacer( 1 );

                        // Only camera sensors get a third column, with their dimensions. Other
                        // sensor rows end after the type column.
                        if( DeviceTypesHelper.IsCamera( sensor.Type ) )
                            table.Add( ImageDimensionsMsg( sensor.Width, sensor.Height, sensor.Depth ) );

                        table.NextRow();
                    }
                }
            }
            // Called once, after the last row of the last lane.
            table.Complete();
            return table;
        }
        #endregion

        /// <summary>
        /// Searches continue from the previous find rather than from the file start, so each lane,
        /// module and sensor is read after the one before it. Counts that fail to parse are treated
        /// as 0, which gives empty lists rather than errors. Exceptions raised during the read are
        /// caught, logged and stored in the returned SystemInfo.
        /// </summary>
        public ConfigFileDisplay.SystemInfo ReadSystemConfig( string SysConfigFilespec )
        {
            SystemInfo system = new SystemInfo( SysConfigFilespec );

            try
            {
                string[] tags = new string[] { "number_of_lanes" };

                string xmlReadError = "";
                // The reader reports problems through the ref string. Any non-empty text counts as
                // failure and is returned as XmlReadError with that text as detail.
                xmlReader pdiXML = new xmlReader( SysConfigFilespec, ref xmlReadError );

                if( xmlReadError != "" )
                {
                    system.Errors = ErrorT.XmlReadError;
                    system.ErrorDetails.Add( xmlReadError );
                    return system;
                }

                // This check runs after the reader check, so NoSystemConfigFile is returned only
                // when the reader produced no error text.
                if( !File.Exists( SysConfigFilespec ) )
                {
                    system.Errors = ErrorT.NoSystemConfigFile;
                    return system;
                }

                xmlData xmlSearch = new xmlData( tags, 0 );

                pdiXML.getValue( ref xmlSearch );

                // how many lanes?
                int NumLanes = 0;
                // If the lane count does not parse, no lanes are read and the result carries no
                // error.
                if( int.TryParse( xmlSearch.returnValue, out NumLanes ) )
                {
                    // Lane searches begin at the line where the lane count was found.
                    xmlSearch.lineNumberStartSearch = xmlSearch.lineNumberFoundAt;
                    // read each lane
                    for( int iLane = 0; iLane < NumLanes; ++iLane )
                    {
                        LaneInfo lane = new LaneInfo();
                        system.Lanes.Add( lane );

                        lane.LaneID = iLane + 1;

                        // lane name
                        xmlSearch.searchValues = new string[] { "lane", "name" };
                        pdiXML.getValue( ref xmlSearch );
                        lane.Name = xmlSearch.returnValue;

                        // part tracker type
                        tags = new string[] { "lane", "part_tracker_type" };
                        xmlSearch.searchValues = tags;
                        pdiXML.getValue( ref xmlSearch );

                        PartTrackerType partTrackerType;
                        // On a recognised name the raw text is cleared. Otherwise it is kept so
                        // that GetPartTrackerDisplay and ToString can show it.
                        if( TryParsePartTracker( xmlSearch.returnValue, out partTrackerType ) )
                        {
                            lane.PartTracker = partTrackerType;
                            lane.PartTrackerTypeRaw = null;
                        }
                        else
                        {
                            lane.PartTracker = PartTrackerType.Unknown;
                            lane.PartTrackerTypeRaw = xmlSearch.returnValue;
                        }

                        // number of rejectors
                        xmlSearch.searchValues = new string[] { "lane", "number_of_rejecters" };
                        pdiXML.getValue( ref xmlSearch );
                        int n;
                        // An unparsable or missing rejector count becomes 0.
                        if( !int.TryParse( xmlSearch.returnValue, out n ) ) n = 0;
                        lane.NumberOfRejectors = n;

                        // how many inspection systems for this lane?
                        xmlSearch.searchValues = new string[] { "lane", "number_of_inspection_systems" };
                        pdiXML.getValue( ref xmlSearch );

                        int numModules = 0;
                        // An unparsable module count becomes 0, so the lane is kept with no
                        // modules.
                        if( !int.TryParse( xmlSearch.returnValue, out numModules ) )
                            numModules = 0;

                        // find the inspection systems for this lane
                        xmlSearch.lineNumberStartSearch = xmlSearch.lineNumberFoundAt;
                        // Module searches start from the line of this lane's module count. Each
                        // module's name line then becomes the start for its own sensor-count
                        // search.
                        for( int iModule = 0; iModule < numModules; ++iModule )
                        {
                            tags = new string[] { "inspection_system", "name" };
                            xmlSearch.searchValues = tags;
                            pdiXML.getValue( ref xmlSearch );
                            // The following number_of_sensors lookup starts from this module's
                            // name line.
                            xmlSearch.lineNumberStartSearch = xmlSearch.lineNumberFoundAt;
                            
                            ModuleInfo module = new ModuleInfo();
                            lane.Modules.Add( module );
                            module.Name = xmlSearch.returnValue;
                            
                            // how many sensors for this inspection system?
                            xmlSearch.searchValues = new string[] { "number_of_sensors" };
                            pdiXML.getValue( ref xmlSearch );

                            int numSensors = 0;
                            // An unparsable sensor count becomes 0, so the module is kept with no
                            // sensors.
                            if( !int.TryParse( xmlSearch.returnValue, out numSensors ) )
                                numSensors = 0;

                            // find the sensors for this inspection system
                            xmlSearch.lineNumberStartSearch = xmlSearch.lineNumberFoundAt;
                            // For one sensor, the name, type, width, height and depth are all
                            // searched from the same start line. That line is only moved after
                            // depth.
                            for( int iSensor = 0; iSensor < numSensors; ++iSensor )
                            {
                                xmlSearch.searchValues = new string[] { "sensor", "name" };
                                pdiXML.getValue( ref xmlSearch );

                                SensorInfo sensor = new SensorInfo();
                                module.Sensors.Add( sensor );
                                sensor.Name = xmlSearch.returnValue;

                                xmlSearch.searchValues = new string[] { "sensor", "sensor_type" };
                                pdiXML.getValue( ref xmlSearch );
                                DeviceTypes sensorType;
                                // The return value is ignored. An unparsed or undefined type
                                // leaves sensorType as 0, and the Type setter maps that like any
                                // other value.
                                TryParseDeviceType( xmlSearch.returnValue, out sensorType );
                                sensor.Type = sensorType;

                                xmlSearch.searchValues = new string[] { "sensor", "width" };
                                pdiXML.getValue( ref xmlSearch );
                                int width;
                                // Width, height and depth each fall back to 0 when they do not
                                // parse. Depth 0 then shows as a plain rectangle in
                                // ImageDimensionsMsg.
                                if( !int.TryParse( xmlSearch.returnValue, out width ) )
                                    width = 0;

                                xmlSearch.searchValues = new string[] { "sensor", "height" };
                                pdiXML.getValue( ref xmlSearch );
                                int height;
                                if( !int.TryParse( xmlSearch.returnValue, out height ) )
                                    height = 0;

                                xmlSearch.searchValues = new string[] { "sensor", "depth" };
                                pdiXML.getValue( ref xmlSearch );
                                int depth;
                                if( !int.TryParse( xmlSearch.returnValue, out depth ) )
                                    depth = 0;

                                sensor.Width = width;
                                sensor.Height = height;
                                sensor.Depth = depth;
    
                                // Moves the start to where the last search, for depth, was found,
                                // so the next sensor's name search begins after this sensor.
                                xmlSearch.lineNumberStartSearch = xmlSearch.lineNumberFoundAt;
                            }
                        }
                    }
                }
            }
            catch( Exception e )
            {
                // The message replaces any earlier ErrorDetails. Lanes read before the failure
                // stay in Lanes.
                Program.TraceLine_Forced( "Exception in ReadSystemConfig: {0}", e.Message );
                system.Errors = ErrorT.Exception;
                system.ErrorDetails = new List<string>() { e.Message };
            }

            return system;
        }
    }

}
