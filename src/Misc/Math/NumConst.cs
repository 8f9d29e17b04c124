/*
 * Holds shared double constants, int and long sentinels and the rounding modes, where Excel and
 * Millifractional1 are aliases for DigitsAfterDecimal and None for NoRounding.
 */
using System;

namespace Misc.Math
{
    ///================================================================================
    public static class NumConst
    {
        public const double SQRT2 = 1.4142135623730951;
        public const double SQRT3 = 1.7320508075688772;
        public const double LN2 = 0.6931471805599453;
        public const double LN10 = 2.302585092994046;
        public const double PI = 3.141592653589793;
        public const double EULER = 2.718281828459045;
        /// <summary>
        /// int.MinValue (-2147483648) has no positive counterpart, so Math.Abs on this sentinel
        /// throws and negating it wraps back to itself.
        /// </summary>
        public const int UNDEF_INT32 = int.MinValue;
        public const long UNDEF_INT64 = long.MinValue;
    }

    ///================================================================================
    public enum RoundingMode
    {
        NoRounding = 0,
        SignificantDigits,
        DigitsAfterDecimal,
        Excel = DigitsAfterDecimal,
        Millifractional1 = DigitsAfterDecimal,
        None = NoRounding
    }
}
