/*
 * Holds the shared definitions for mass sensor handling: packed structures for two EEPROM
 * calibration layouts, marker bytes, INI section and key names, and log file paths under the
 * system log directory. It also resolves each lane's INI file path. When that file is missing, it
 * takes over the older single mass.ini by moving it to the lane's path.
 */
using System.Runtime.InteropServices;
using System;
using System.Drawing;

namespace Lane_GUI
{
    public class massCommon
    {
        /// <summary>
        /// Pack = 1 leaves no padding between fields, so the unmanaged layout is byte for byte,
        /// with each double directly after the single type byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MassSensorEEPROM_Data
        {
            public byte massCalibrationType; // remember, byte translates to USHORT for C++ code!!!!! ugh!!
            public double a;
            public double b;
            public double c;
            public double aThick2LnT;
            public double bThick2LnT;
            public double cThick2LnT;
            /// <summary>
            /// The default marshaler treats Boolean as a four-byte Win32 BOOL, so this field takes
            /// four bytes in the unmanaged layout, not one.
            /// </summary>
            public Boolean calibrated;
            public Int64 whenCalibrated; //use ticks to hold when sensor was calibrated
            public byte checksum;
        }

        [StructLayout(LayoutKind.Sequential, Pack =1)]
        public struct MassSensorEEPROM_Data_2
        {
            public byte massCalibrationType;
            public byte pointCount;
            public PointF[] pnt;
            public Boolean calibrated;
            public Int64 whenCalibrated;//use ticks to hold when sensor was calibrated
            public byte checksum;
        }

        /// <summary>
        /// Fixed marker byte compared against stored data to mark a finished calibration; its value
        /// carries no other meaning here.
        /// </summary>
        public const byte calibrationComplete = 0xAA;

        /// <summary>
        /// Two distinct byte values that identify which calibration type a record holds, as stored
        /// in a massCalibrationType field.
        /// </summary>
        public const byte massCalibrationType1 = 0xBB;
        public const byte massCalibrationType2 = 0xBC;

        public const int numberOfHistoryFilesToManage = 21;

        public const string partPresentDelayLogFile = "PPCAL_DATA.log";

        public const string PP_Operation = "OP";
        public const string PP_SensorIndex = "SnsInd";
        public const string PP_SensorConfig = "SnsCnfg";    // older files had a PP_1 and PP_2 section.
        public const string PP_PointCount = "PntCnt";
        public const string PP_StartPoint = "StrPnt";
        public const string PP_StepSize = "StepSz";
        public const string PP_PartPresentValue = "PPV";
        public const string PP_BacklightDelayValue = "BDV";
        public const string PP_DataPoints = "dataPoints";
        public const string PP_LaneName = "LaneName";
        public const string PP_1 = "";
        public const string PP_2 = "";

        /// <summary>
        /// These paths are rebuilt on every read, so they follow any change to SystemLogDirectory.
        /// </summary>
        public static string massSensorVerificationLogFile { get { return GUIElementsLib.ProjectFileLocations.SystemLogDirectory + @"\massVerification.log"; } }
        public static string massValidationLogFile { get { return GUIElementsLib.ProjectFileLocations.SystemLogDirectory + @"\massValidationLogFile.log"; } }
        public static string massSensorOfflineDisplayStats { get { return GUIElementsLib.ProjectFileLocations.SystemLogDirectory + @"\massSensorOfflineDisplayStats.log"; } }
        public static string massSensorCalibrationLogFile { get { return GUIElementsLib.ProjectFileLocations.SystemLogDirectory + @"\massCalibration.log"; } }
        public static string massEepromIniFilespec { get { return GUIElementsLib.ProjectFileLocations.SystemLogDirectory + @"\massEeprom.ini"; } }

        public const string eepromSection = "eepromSection";
        public const string massEepromValueValueKey = "location";

        /// <summary>
        /// LANE_NUMBER is a placeholder that massIniFilespec swaps for the zero-based lane number.
        /// </summary>
        private static string massIniFilespecByLane { get { return GUIElementsLib.ProjectFileLocations.SystemLogDirectory + @"\mass_LANE_NUMBER.ini"; } }
        /// <summary>
        /// Older single INI file with no lane number; massIniFilespec moves it to a lane path the
        /// first time one is missing.
        /// </summary>
        private static string massIniFilespec0 { get { return GUIElementsLib.ProjectFileLocations.SystemLogDirectory + @"\mass.ini"; } }
        public const string massIniDiagnosticSection = "DIAG";
        public const string massLogDataCountKey = "logDataCount";

        public const string autoLogMassSensorData = "autoLogMassSensorData";
        public const string autoLogMassSPCData = "autoLogMassSPCData";
        public const string massEnableEepromSimulation = "EnableEepromSimulation";
        public const string forceToUseCalDataCacheFile = "forceToUseCalDataCacheFile";
        public const string massUseAdvancedOfflineDisplay = "UseAdvancedOfflineDisplay";
        public const string massUseOfflineDisplayDtaLogging = "massUseOfflineDisplayDtaLogging";
        public const string massEnableLightingAdvancedTest = "EnableLightingAdvancedTest";
        public const string massSensorDemoBacklightValueForSensor = "massSensorDemoBacklightValueForSensor";
        public const string massSensorDemoBottleValueForSensor = "massSensorDemoBottleValueForSensor";

        public const string LogSensorDataInRecorder = "LogSensorDataInRecorder";

        public const int defaultMassSampleInterval = 0;
        public const int MaximumSafeSampleInterval = 100;

        public const string massEnableCalibrationMenuItem = "enableMassCalibrationTwo"; // was enableNewMassCalibration before must press calibration lanes.

        public const string massCalibrationTolerance = "MassCalibrationTolerance";
        public const string massVerificationTolerance = "MassVerTol";

        /// <summary>
        /// Worked example: for lane 0 the result is "&lt;log dir&gt;\mass_0.ini". If that file is
        /// missing and mass.ini exists, mass.ini is renamed to it. Only the first lane asked for
        /// while mass.ini exists inherits its contents; later lanes get a path to a file that does
        /// not yet exist.
        /// </summary>
        public static string massIniFilespec(int laneNumber_base0)
        {
            string useThisIniFile = massIniFilespecByLane;
            try
            {
                // Replace returns a new string, so the result must be assigned back.
                useThisIniFile = useThisIniFile.Replace("LANE_NUMBER", laneNumber_base0.ToString());
                if (!System.IO.File.Exists(useThisIniFile) && System.IO.File.Exists(massIniFilespec0))
                {
                    //move it
                    System.IO.File.Move(massIniFilespec0, useThisIniFile);
                }
                return useThisIniFile;
            }
            catch(Exception ex)
            {
                // The handler's return value decides whether the exception is rethrown or
                // swallowed.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
            // Reached only when the handler swallows the exception; the path returned still has
            // the lane number substituted if the failure came after the Replace.
            return useThisIniFile;
        }
    }
}
