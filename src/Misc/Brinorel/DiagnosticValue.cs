using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Misc.Brinorel
{
    /// <summary>
    /// Interface to manage a setting within the "DIAG" section of the mass_0.ini file.
    /// 
    /// Defines a bitmap of diagnostic settings. A bit value of "0" indicates the 
    /// bit is off, a value of "1" indicates the bit is on.
    /// 
    /// This bitmap is contained within the variable #DiagBitMap_1# in the "DIAG" section
    /// of the mass_0.ini file. 
    /// </summary>
    public static class DiagnosticValue
    {
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
        string section,
        string key,
        string def,
        StringBuilder retVal,
        int size,
        string filePath);

        public static bool GetBit(int bit_1)
        {

            bool bReturn = false;

            // Bits are numbered from 1, so bit 1 tests mask 0x1 and bit 4 tests 0x8; bit 0 or
            // below, or above 32, shifts by a wrapped count and tests an unrelated bit.
            int diagVal = 1<<(bit_1-1);

            string sDiag = readString("DIAG", "DiagBitMap_1", "0");

            try
            {
                // A value that is not a plain decimal integer, or is outside Int32 range, throws
                // here and the bit reads as off.
                int diagMap = Convert.ToInt32(sDiag);
                // All bits of the mask must be set in the map; for example a map of 10 (binary
                // 1010) gives bit 2 and bit 4 on.
                bReturn = ((diagVal&diagMap) == diagVal);
            }
            catch
            {
                bReturn = false;
            }

            return bReturn; 
        }
        private static string readString(
            string Section, string Key, string defaultValue)
        {
            StringBuilder sb = new StringBuilder(255);
            // An empty string is passed as the native default so that a missing key, and a key
            // with an empty value, both yield an empty buffer and fall through to the caller's
            // default below.
            GetPrivateProfileString(Section, Key, "", sb, 255, m_filespec);
            if (sb.Length == 0)
            {
                sb.Append(defaultValue);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The settings file path is fixed; every lookup reads this file again, so changes take
        /// effect on the next call without a restart.
        /// </summary>
        static string m_filespec = @"C:\Selmerix\Logs\mass_0.ini";
    }


}
