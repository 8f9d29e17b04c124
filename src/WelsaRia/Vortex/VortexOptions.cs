namespace WelsaRia.Vortex
{
    /// <summary>
    /// Options of the build: isDebug is true in a debug build (TouchScreenCleaning then throws on a
    /// bad command line instead of only logging it).
    /// </summary>
    public static class VortexOptions
    {
#if DEBUG
        public static readonly bool isDebug = true;
#else
        public static readonly bool isDebug = false;
#endif
    }
}
