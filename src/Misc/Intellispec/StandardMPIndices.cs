/*
 * Holds the positions of the standard machine parts (cavity, spindle, infeed, outfeed, filler,
 * capper) as a blittable struct whose first field records its own marshalled size. Default fills
 * in fixed positions. ForNames starts from Default and overrides each position from a
 * name-to-index map by matching each name against the parts' display texts.
 */
using Selmerix.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
namespace Misc.Intellispec
{
    /// <summary>
    /// Indices of special machine parts filling roles like cavity, spindle, filler, and capper.
    /// </summary>
    public struct StandardMPIndices
    {
        public static StandardMPIndices Default
        {
            get
            {
                StandardMPIndices ret = new StandardMPIndices();
                // SizeOf is the marshalled size of this struct: seven ints with default sequential
                // layout, so 28 bytes.
                ret.SizeOf = Marshal.SizeOf(typeof(Misc.Intellispec.StandardMPIndices));
                ret.CavityIndex = DEFAULT_CAVITY_INDEX;
                ret.SpindleIndex = DEFAULT_SPINDLE_INDEX;
                ret.InfeedIndex = DEFAULT_INFEED_INDEX;
                ret.OutfeedIndex = DEFAULT_OUTFEED_INDEX;
                ret.FillerIndex = DEFAULT_FILLER_INDEX;
                ret.CapperIndex = DEFAULT_CAPPER_INDEX;
                return ret;

            }
        }
        public const int DEFAULT_CAVITY_INDEX = 0;
        public const int DEFAULT_SPINDLE_INDEX = (1);
        public const int DEFAULT_INFEED_INDEX = (2);
        public const int DEFAULT_OUTFEED_INDEX = (3);

        /// <summary>
        /// Filler and capper defaults reuse 0 and 1, the same values as cavity and spindle.
        /// </summary>
        public const int DEFAULT_FILLER_INDEX = 0;
        public const int DEFAULT_CAPPER_INDEX = 1;

        public int SizeOf;
        public int CavityIndex;
        public int SpindleIndex;
        public int InfeedIndex;
        public int OutfeedIndex;
        public int FillerIndex;
        public int CapperIndex;
        /// <summary>
        /// True if the machine part name actually has the base name for the StandardMachinePart in question.
        /// </summary>
        static bool IsStandardName(string sNormalName, StandardMachinePart checkedMP)
        {
            // Matches by substring against both the English text and the English-target
            // translation, each trimmed and lower-cased. The caller lower-cases the name with the
            // invariant culture, so "Cavity 2" matches when the display text is "Cavity".
            MsgF msg = Misc.Enumerations.EnumGUITools.GetDisplayName(checkedMP);
            const LanguageTarget englishTarget = LanguageTarget.English;
            string sEnglishText = msg.ToEnglishString().Trim().ToLowerInvariant();
            string sTranslatedText = msg.ToTranslatedString(englishTarget).Trim().ToLowerInvariant();
            bool bRet =
                sNormalName.Contains(sEnglishText) ||
                sNormalName.Contains(sTranslatedText);
            return bRet;
        }
        public static StandardMPIndices ForNames(
            Dictionary<string, int> indexByName)
        {
            StandardMPIndices ret = StandardMPIndices.Default;
            string sNormalName;
            // Every name is checked against every part, so one name can set several indices. When
            // several names match one part, the last in dictionary enumeration order wins, and
            // parts that no name matches keep their defaults.
            foreach (KeyValuePair<string, int> pair in indexByName)
            {
                sNormalName = (pair.Key ?? "").ToLowerInvariant();
                if (IsStandardName(sNormalName, StandardMachinePart.Cavity))
                {
                    ret.CavityIndex = pair.Value;
                }
                if (IsStandardName(sNormalName, StandardMachinePart.Spindle))
                {
                    ret.SpindleIndex = pair.Value;
                }
                if (IsStandardName(sNormalName, StandardMachinePart.Infeed))
                {
                    ret.InfeedIndex = pair.Value;
                }
                if (IsStandardName(sNormalName, StandardMachinePart.Outfeed))
                {
                    ret.OutfeedIndex = pair.Value;
                }
                if (IsStandardName(sNormalName, StandardMachinePart.Filler))
                {
                    ret.FillerIndex = pair.Value;
                }
                if (IsStandardName(sNormalName, StandardMachinePart.Capper))
                {
                    ret.CapperIndex = pair.Value;
                }
            }
            return ret;
        }
    }
}
