/*
 * Holds the INI section and key names for generic-sensor diagnostic switches and builds the
 * per-lane path of the generic-sensor INI file. It also decides whether the program runs in
 * engineering development mode, and that result picks how INI entries are created.
 */
using Misc.Exceptions;
using Misc.File;
using System;

namespace Lane_GUI
{
    public class GenericSensor
    {
        public const string DiagnosticSection = "DIAG";
        public const string UseInternalEncoderKey = "UseInternalEncoder";
        public const string EnableAdvancedXRayCalibrationKey = "EnableAdvancedXrayCalibration";
        public const string EnableAdvancedInformationOnPPDcalKey = "EnableAdvancedInformationOnPPDcal";
        public const string EnableAutoCalInPPDKey = "EnableAutoCalInPPD";
        public const string EngineeringFeaturesOnOfflineDataDisplayKey = "EngineeringFeaturesOnOfflineDataDisplay";   //for now, only intended to turn on features appropriate to a taktile logpack lane
        public const string UseTallelixKeepAliveKey = "UseTallelixKeepAlive";
        public const string ShowT4kDiagnosticsKey = "ShowT4kDiagnostics";
        /// <summary>
        /// LANE_NUMBER is the placeholder that GenericSensorIniFilespec replaces, so it must stay
        /// spelled exactly as that method searches for it.
        /// </summary>
        private const string GenericSensorIniFilespecByLane = @"C:\selmerix\logs\GenericSensor_LANE_NUMBER.ini";

        /// <summary>
        /// Substitutes the zero-based lane number into the template path; lane 0 gives
        /// C:\selmerix\logs\GenericSensor_0.ini.
        /// </summary>
        public static string GenericSensorIniFilespec(int laneNumber_base0)
        {
            var filespec = GenericSensorIniFilespecByLane;
            try { return filespec.Replace("LANE_NUMBER", laneNumber_base0.ToString()); }
            catch (Exception ex)
            {
                // If the handler returns false, the exception is swallowed and the caller receives
                // the template with LANE_NUMBER still in it.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            return filespec;
        }

        /// <summary>
        /// Gives the createEntry mode to pass to INI reads such as iniFileIO.readBool, chosen by
        /// EngineeringDevelopmentMode.
        /// </summary>
        public static iniFileIO.createEntry EngineeringModeOfEntryCreation()
        {
            if (!EngineeringDevelopmentMode())
                return iniFileIO.createEntry.always;
            else
                return iniFileIO.createEntry.noEntry;
        }


        /// <summary>
        /// True when massDeveloper reports a developer, or when the machine name equals DEVBENCH-2
        /// exactly; the == comparison is case-sensitive, and a new massDeveloper is made on every
        /// call.
        /// </summary>
        public static bool EngineeringDevelopmentMode()
        {
            var dev = new massDeveloper();
            return dev.isMassDeveloper() || System.Environment.MachineName == "DEVBENCH-2";
        }

    }   // end class
}   //end namespace
