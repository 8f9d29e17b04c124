// The lighting colour numbers that FormPresetEditor hands to ChromaPulseLib.DisplayColors (0 to 7, in its order).
namespace DiscoveryLib
{
    public static class GUI_SYSGEN_CONSTANTS
    {
        public enum LT_COUNT
        {
            LT_COLOR_RED,
            LT_COLOR_GREEN,
            LT_COLOR_BLUE,
            LT_COLOR_WHITE,
            LT_COLOR_NEAR_INFRARED,
            LT_COLOR_MID_INFRARED,
            LT_COLOR_ULTRA_VIOLET,
            LT_COLOR_CUSTOM,
        }
    }
}
