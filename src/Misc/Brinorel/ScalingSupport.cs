namespace Misc.Brinorel
{
    /// <summary>The section and keys of a mass sensor's scaling file (an INI file, its section named as the calibration file's).</summary>
    public class ScalingSupport
    {
        public readonly string IniFile_coefKey = "COEFFICIENTS";
        public readonly string IniFile_coefSlope = "SLOPE";
        public readonly string IniFile_coefInterceptY = "INTERCEPT_Y";
        public readonly string IniFile_coefRsquared = "R_SQUARED";
        public readonly string IniFile_useZeroIntercept = "USE_ZERO_INTERCEPT";
        public readonly string IniFile_True = "True";
        public readonly string IniFile_False = "False";
        public readonly string Scale_XML_SensorName = "<SensorName>";   // the element of a .history file that holds its sensor's name
    }
}
