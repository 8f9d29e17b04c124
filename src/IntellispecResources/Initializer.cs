/*
 * Static startup hooks for the resources library: one reorganises the themes folder through the
 * themes manager, the other initialises the theme resources and then loads the cursors. Trace
 * output goes to the "Resources" category only when that tracing flag is set or the call is forced
 * by passing long.MaxValue as the flags.
 */
using Misc.Intellispec;

namespace IntellispecResources
{
    public static class Initializer
    {
        public static void EnsureThemesDirectoryCleanedOnce()
        {
            Themes.ThemesManagerV2.CleanThemesBaseDirectoryOnce();
        }

        public static void InitializeAll()
        {
            TraceLine("Loading Resources");
            Themes.ThemesManagerV2.Instance().Initialize();
            CursorPool.Load();
        }

        static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.Resources, fmt, args);
        }

        static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine((TracingFlags) long.MaxValue, fmt, args);
        }

        static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if (Tracing.FlagsSet(flags) || (long)flags == long.MaxValue)
            {
                DebugOut.TraceLine("Resources", fmt, args);
            }
        }
    }
}
