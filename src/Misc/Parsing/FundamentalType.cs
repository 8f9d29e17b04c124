/*
 * Gives one tryParse name for each built-in numeric type, bool and string, so callers pick the
 * parser by the type of their out variable. Each overload forwards to that type's framework
 * TryParse, which returns false and leaves the default value on null, malformed or out-of-range
 * text; for example "300" for byte gives false and 0.
 */
using System;

namespace Misc.Parsing
{
	public static class FundamentalType
	{
		public static bool tryParse(string s, out byte result)
		{
		    return Byte.TryParse(s, out result);
		}

        public static bool tryParse(string s, out sbyte result)
		{
		    return SByte.TryParse(s, out result);
		}

        public static bool tryParse(string s, out short result)
		{
		    return Int16.TryParse(s, out result);
		}

        public static bool tryParse(string s, out ushort result)
        {
            return UInt16.TryParse(s, out result);
        }

        public static bool tryParse(string s, out int result)
        {
            return Int32.TryParse(s, out result);
        }

        public static bool tryParse(string s, out uint result)
        {
            return UInt32.TryParse(s, out result);
        }

        public static bool tryParse(string s, out long result)
        {
            return Int64.TryParse(s, out result);
        }


        public static bool tryParse(string s, out ulong result)
        {
            return UInt64.TryParse(s, out result);
        }


        /// <summary>
        /// This and the two overloads below use the framework's default number style and the
        /// current culture, so the decimal separator follows the machine's settings.
        /// </summary>
        public static bool tryParse(string s, out float result)
        {
            return Single.TryParse(s, out result);
        }


        public static bool tryParse(string s, out double result)
        {
            return Double.TryParse(s, out result);
        }

        public static bool tryParse(string s, out decimal result)
        {
            return Decimal.TryParse(s, out result);
        }

        /// <summary>
        /// Never fails; the text, null included, is passed back as is.
        /// </summary>
        public static bool tryParse(string s, out string result)
        {
            result = s;
            return true;
        }

        public static bool tryParse(string s, out bool result)
        {
            return Boolean.TryParse(s, out result);
        }
	}
}
