/*
 * Holds a rounding rule and applies it to decimal and double values. The rule is no rounding, a
 * fixed count of digits after the decimal point, or a count of significant digits. The double
 * overload converts to decimal, rounds there and converts back, so both paths share one rule.
 */
using System;

namespace Misc.Math
{
    /// <summary>
    /// How a number is rounded for display: not at all, to a number of digits after the decimal
    /// point, or to a number of significant digits.
    /// </summary>
    public struct RoundingInfo
    {
        public RoundingMode _RoundingMode;
        public int _NumDigits;

        /// <summary>No rounding.</summary>
        public static RoundingInfo _Default
        {
            get { return new RoundingInfo { _RoundingMode = RoundingMode.NoRounding, _NumDigits = 0 }; }
        }

        /// <summary>The rounding of a numeric type: integers to whole numbers, fractions not at all.</summary>
        public RoundingInfo(Type numericType)
        {
            // A null type, or one NumberType.isInteger does not report as integral, gets no
            // rounding; integral types round to 0 decimals.
            if (numericType != null && NumberType.isInteger(numericType))
            {
                _RoundingMode = RoundingMode.DigitsAfterDecimal;
                _NumDigits = 0;
            }
            else
            {
                _RoundingMode = RoundingMode.NoRounding;
                _NumDigits = 0;
            }
        }

        public RoundingInfo(RoundingInfo src)
        {
            _RoundingMode = src._RoundingMode;
            _NumDigits = src._NumDigits;
        }

        public decimal Round(decimal value)
        {
            switch (_RoundingMode)
            {
                case RoundingMode.DigitsAfterDecimal:
                    // decimal.Round accepts only 0 to 28 decimals, so the count is clamped to that
                    // range; midpoints go away from zero, e.g. 2.5 to 3 and -2.5 to -3.
                    return decimal.Round(value, System.Math.Max(0, System.Math.Min(28, _NumDigits)), MidpointRounding.AwayFromZero);
                case RoundingMode.SignificantDigits:
                    if (value == 0m || _NumDigits <= 0) return value;
                    // magnitude is the count of digits before the point, e.g. 1234.5 gives
                    // floor(3.09)+1 = 4 and 0.01234 gives floor(-1.91)+1 = -1, so 2 significant
                    // digits of 0.01234 means 3 decimals, giving 0.012.
                    int magnitude = (int)System.Math.Floor(System.Math.Log10((double)System.Math.Abs(value))) + 1;
                    int digits = _NumDigits - magnitude;
                    if (digits >= 0)
                        return decimal.Round(value, System.Math.Min(28, digits), MidpointRounding.AwayFromZero);
                    // Keeping fewer digits than the magnitude rounds to a power of ten: 1234.5
                    // with 2 digits gives digits = -2 and factor 100; 12.345 rounds to 12, and
                    // times 100 that is 1200.
                    decimal factor = (decimal)System.Math.Pow(10, -digits);
                    return decimal.Round(value / factor, 0, MidpointRounding.AwayFromZero) * factor;
                default:
                    return value;
            }
        }

        public double Round(double value)
        {
            // Converting NaN, an infinity or a value beyond decimal's range to decimal would
            // throw, so these pass through unrounded.
            if (_RoundingMode == RoundingMode.NoRounding || double.IsNaN(value) || double.IsInfinity(value)
                || System.Math.Abs(value) >= (double)decimal.MaxValue)
                return value;
            return (double)Round((decimal)value);
        }

        public override string ToString()
        {
            return _RoundingMode + ":" + _NumDigits;
        }
    }
}
