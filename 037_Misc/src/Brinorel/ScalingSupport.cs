namespace Misc.Brinorel
{
    /// <summary>The section and keys of a mass sensor's scaling file (an INI file).</summary>
    public class ScalingSupport
    {
        public readonly string IniFile_coefKey = "Coefficients";
        public readonly string IniFile_coefSlope = "Slope";
        public readonly string IniFile_coefInterceptY = "InterceptY";
        public readonly string IniFile_coefRsquared = "RSquared";
        public readonly string IniFile_useZeroIntercept = "UseZeroIntercept";
        public readonly string IniFile_True = "True";
        public readonly string IniFile_False = "False";
    }
}
