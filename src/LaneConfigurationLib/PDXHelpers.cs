/*
 * Decodes and sets the PDX version held in a global control word: bit 0x0080 means version 1,
 * otherwise bit 0x0400 means version 2, otherwise 0 (disabled).
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LaneConfigurationLib
{
    public static class PDXHelpers
    {
        public static bool IsPDXEnabled(ushort globalControlWord) =>
            PDXVersionFromGlobalControlWord(globalControlWord) != 0;

        public static int PDXVersionFromGlobalControlWord(ushort globalControlWord) =>
            ((globalControlWord & 0x0080) == 0x0080) ? 1 : (((globalControlWord & 0x0400) == 0x0400) ? 2 : 0);

        public static ushort ApplyPDXEnabledToGlobalControlWord(ushort globalControlWord, bool enablePDX)
        {
            // Clears both version bits first, so enabling sets version 2 only; e.g. 0x0481 becomes
            // 0x0401 when enabled.
            globalControlWord &= unchecked((ushort)~0x0480);
            if (enablePDX) globalControlWord |= 0x0400;
            return globalControlWord;
        }
    }
}
