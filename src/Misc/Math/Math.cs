using System;
using System.Linq;

namespace Misc.Math
{
    ///
    /// Extends the System.Math class with additional generic capabilities.
    ///
    public static class Math
    {
        /// <summary>
        /// Takes two decimals and subtrates the second from the first. An overflow protected version of decimal 
        /// subtraction clamped to the values given. Min and max should be the mininimum and maxinum values 
        /// for the original type that was converted to decimal.
        /// </summary>
        /// <returns>
        /// Returns the result of the subtraction clamped to either max or min.
        /// </returns>
        public static decimal Substract_OverflowProtected(decimal x, decimal y, decimal minPossible, decimal maxPossible)
        {
            // Absolute value of the lower bound, used as the offset in the signed checks below.
            decimal negativeOffest = minPossible > 0 ? minPossible : -minPossible;
            //If we're working with signed numbers this gets more complicated...
            if (minPossible < 0)
            {
                // if we're dealing with negative numbers...
                if ((x < 0 && x + negativeOffest < y) ||
                    (y > 0 && -y + negativeOffest < -x))// Reduced the offset I compare to for signed 64-bit conversions
                {
                    // Example for sbyte (-128..127): x=-100, y=50 gives -100+128=28 < 50, so the
                    // result clamps to -128.
                    return minPossible;
                }

                //If we have negative numbers along with large positive numbers...
                if ((x > 0 && y < 0) &&
                    (x - maxPossible > y))
                {
                    // Example for sbyte: x=100, y=-50 gives 100-127=-27 > -50, so the result
                    // clamps to 127.
                    return maxPossible;
                }
            }//If we're working with unsigned numbers it's a lot simpler...
            else
            {
                // The unsigned branch treats zero as the lower bound whatever minPossible holds;
                // for byte, 10-20 gives 0.
                if (x < y)
                {
                    return 0;
                }

                if ((x - y) > maxPossible)
                {
                    return maxPossible;
                }
            }

            return x - y;
        }
        public static decimal Substract_OverflowProtected(decimal x, decimal y, Type numericType)
        {
            return Math.Substract_OverflowProtected(x, y, MinValue(numericType), MaxValue(numericType));
        }


        /// <summary>
        /// Signed types are handled as x - (-y). The bounds checks choose which operand is negated
        /// so the negation itself stays inside the range.
        /// </summary>
        public static decimal Add_OverflowProtected(decimal x, decimal y, Type numericType)
        {
            decimal min = MinValue(numericType);
            decimal max = MaxValue(numericType);
            //Doesn't work properly for unisigned numbers.
            if (min < 0)
            {
                if (y > min + 1)
                {
                    return Math.Substract_OverflowProtected(x, -y, numericType);
                }
                if (x > min + 1)
                {
                    return Math.Substract_OverflowProtected(y, -x, numericType);
                }

                // Both operands are at or near min, so the sum clamps to min.
                return min;
            }
            else if (max - x < y)
            {
                return max;
            }

            return x + y;
        }

        /// <summary>
        /// Returns the min value of a given numeric type as a decimal
        /// </summary>
        /// <param name="numericType">The type to return the min value of</param>
        public static decimal MinValue(Type numericType)
        {
            //Since decimal casts to double effectively inf the min value we need to manually check the double case.
            bool isDouble = (numericType == typeof(double) || numericType == typeof(float));
            // double and float both map to the decimal range, so their bounds stay finite values
            // that fit in decimal.
            Type workType = (isDouble) ? typeof(decimal) : numericType;
            return System.Convert.ToDecimal(NumberType.getMin(workType));
        }

        /// <summary>
        /// Returns the max value of a given numeric type as a decimal
        /// </summary>
        /// <param name="numericType">The type to return the max value of.</param>
        public static decimal MaxValue(Type numericType)
        {
            //Since decimal casts to double effectively inf the max value we need to manually check the double case.
            bool isDouble = (numericType == typeof(double) || numericType == typeof(float));
            Type workType = (isDouble) ? typeof(decimal) : numericType;
            return System.Convert.ToDecimal(NumberType.getMax(workType));
        }

        /// <summary>
        /// Upper 16 bits as a signed short; 0x12345678 gives 0x1234, and a set top bit gives a
        /// negative value.
        /// </summary>
        public static short MSW(int val)
        {
            return (short)((val >> 16) & 0xffff);
        }

        /// <summary>
        /// Lower 16 bits; 0x12345678 gives 0x5678.
        /// </summary>
        public static short LSW(int val)
        {
            return (short)(val & 0xffff);
        }

        public static decimal ClampToDecimal(double Value)
        {
            // Close to decimal's maximum, about 7.92e28. NaN is clamped to the maximum as well.
            const double maxValue = 7.922816251426433e+28;
            const double minValue = -7.922816251426433e+28;

            decimal decValue;
            if (Value < minValue || double.IsNegativeInfinity(Value))
            {
                decValue = (decimal)minValue;
            }
            else if (Value > maxValue || double.IsPositiveInfinity(Value) || double.IsNaN(Value))
            {
                decValue = (decimal)maxValue;
            }
            else
            {
                decValue = (decimal)Value;
            }
            return decValue;
        }

        public static decimal MakeNumericTypeSafe(decimal Input, Type NumericType)
        {
            decimal Output;
            decimal min = MinValue(NumericType);
            decimal max = MaxValue(NumericType);
            if (Input < min)
            {
                Output = min;
            }
            else if (Input > max)
            {
                Output = max;
            }
            else
            {
                Output = Input;
            }

            return Output;
        }

        /// <summary>
        /// Always sets OutValue; returns false when the input was clamped to decimal.MinValue or
        /// decimal.MaxValue.
        /// </summary>
        public static bool ConvertDoubleToDecimal(double InValue, out decimal OutValue)
        {
            const double maxValue = (double)decimal.MaxValue;
            const double minValue = (double)decimal.MinValue;
            bool isSuccessful = true;

            if (InValue < minValue || double.IsNegativeInfinity(InValue))
            {
                OutValue = decimal.MinValue;
                isSuccessful = false;
            }
            else if (InValue > maxValue || double.IsPositiveInfinity(InValue) || double.IsNaN(InValue))
            {
                OutValue = decimal.MaxValue;
                isSuccessful = false;
            }
            else
            {
                OutValue = (decimal)InValue;
            }

            return isSuccessful;
        }

        public static double GetAverage(double[] data)
        {
            int count = data.Length;
            if (count == 0)
                throw new ArgumentException("No data");

            double sum = 0.0;
            for (int i = 0; i < data.Length; i++)
            {
                sum += data[i];
            }
            return sum / count;
        }

        /// <summary>
        /// Population variance, dividing by count rather than count-1; {1,3} gives 1. An empty
        /// array throws from GetAverage.
        /// </summary>
        public static double GetVariance(double[] data)
        {
            int count = data.Length;
            double avg = GetAverage(data);
            double sqrDiffSum = 0.0;
            for (int i = 0; i < data.Length; i++)
            {
                sqrDiffSum += System.Math.Pow(data[i] - avg, 2);
            }
            return sqrDiffSum / count;
        }

        public static double GetStdev(double[] data)
        {
            return System.Math.Sqrt(GetVariance(data));
        }

        public static class Misc
        {
            public static bool IsFiniteNumber(double d)
            {
                bool infOrNaN = Double.IsInfinity(d) || Double.IsNaN(d);
                return !infOrNaN;
            }

            public static bool IsFiniteNumber(float d)
            {
                bool infOrNaN = Single.IsInfinity(d) || Single.IsNaN(d);
                return !infOrNaN;
            }

            public static double length2D(double x, double y)
            {
                // see http://stackoverflow.com/questions/3764978/why-hypot-function-is-so-slow
                double absX = x * x;
                double absY = y * y;

                // Dividing the smaller square by the larger keeps the ratio at 1 or below. When
                // the squares are equal, including when both are zero, the division is skipped, so
                // 0,0 returns 0.
                if (absX > absY)
                {
                    return System.Math.Abs(x) * System.Math.Sqrt(1.0 + absY / absX);
                }
                else if (absX < absY)
                {
                    return System.Math.Abs(y) * System.Math.Sqrt(1.0 + absX / absY);
                }
                else
                {
                    // With equal magnitudes the length is |x| times the square root of 2.
                    return System.Math.Abs(x) * 1.4142135623730951;    // Common routine with the Sqrt term was measurably slower
                }
            }
        }
    }
}
