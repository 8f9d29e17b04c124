/*
 * Holds integer constants for the library: capacity limits for arrays, zones, strobes, outputs,
 * colors and boards, then numeric codes for light colors, light array positions and light
 * configurations. The class has no state or methods, so callers compare against these values or
 * index with them directly.
 */
using Misc;

namespace ChromaPulseLib
{
    public class LightingConstants
    {
        /*		INTERFACE CONSTANTS		*/
        /*		---------------------	*/
        public const int MaximumArrays = 8;
        /// <summary>
        /// These are const fields, so C# copies their values into each referencing assembly at
        /// compile time, and changing one means recompiling those assemblies too.
        /// </summary>
        public const int MaximumZones = 16;
        public const int MaximumStrobes = 4;
        public const int MaximumOutputs = 16;
        public const int MaximumColors = 8;
        public const int MaximumBoards = 4;

        /// <summary>
        /// Color codes run 0 to 7, which is eight values and equals MaximumColors, so any color
        /// code can index an array sized by MaximumColors.
        /// </summary>
        public const int LightColorRed = 0;
        public const int LightColorGreen = 1;
        public const int LightColorBlue = 2;
        public const int LightColorWhite = 3;
        public const int LightColorNearInfrared = 4;
        public const int LightColorMidInfrared = 5;
        public const int LightColorUltraviolet = 6;
        public const int LightColorCustom = 7;

        /// <summary>
        /// Array position codes run in sequence from 0 to 19, with 0 meaning none; the blank-line
        /// groups do not affect the values.
        /// </summary>
        public const int LightArrayNone = 0;
        public const int LightArrayFill = 1;
        public const int LightArrayUpper = 2;
        public const int LightArrayMiddle = 3;
        public const int LightArrayLower = 4;
        public const int LightArrayBottom = 5;
        public const int LightArrayRing = 6;

        public const int LightArrayBase = 7;
        public const int LightArrayNeck = 8;
        public const int LightArraySeal = 9;
        public const int LightArrayPreform = 10;
        public const int LightArrayBack = 11;

        public const int LightArrayUpperRing = 12;
        public const int LightArray4400Upper = 13;
        public const int LightArray4400Middle = 14;
        public const int LightArray4400Bottom = 15;

        public const int LightArrayPanel = 16;
        public const int LightArraySidewall = 17;
        public const int LightArrayIVBase = 18;
        public const int LightArrayIVNeck = 19;

        public const int LightConfigurationNone = 0;
        public const int LightConfigurationMultispec = 1;
        public const int LightConfigurationAllRed = 2;
        public const int LightConfigurationAllGreen = 3;
        public const int LightConfigurationAllBlue = 4;
        public const int LightConfigurationAllIR = 5;

        /// <summary>
        /// Configuration codes jump from 5 to 20, so 6 to 19 are unassigned and a loop over
        /// configurations cannot assume a contiguous range.
        /// </summary>
        public const int LightConfigurationBase = 20;
        public const int LightConfigurationNeck = 21;
        public const int LightConfigurationSeal = 22;
        public const int LightConfigurationPreform = 23;

    }
}
