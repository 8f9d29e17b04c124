using System;

namespace Misc.Intellispec
{
    /// <summary>
    /// Whether warnings (the warning limits and their properties) are on for the lane; the lane
    /// configuration sets it, the screens follow EnabledChanged.
    /// </summary>
    public static class WarningsOption
    {
        static bool s_enabled = true;

        public static bool _Enabled { get { return s_enabled; } }

        public static event Action EnabledChanged;

        /// <summary>Sets the option (only the lane configuration calls this); a change is told.</summary>
        public static void Enable_CalledByLaneConfigOnly(bool enabled)
        {
            if (s_enabled == enabled) return;
            s_enabled = enabled;
            var handler = EnabledChanged;
            if (handler != null) handler();
        }
    }
}
