using System;
using Selmerix.Localization;

namespace Misc.Math
{
    /// <summary>
    /// What kind of number a numeric type is (integer, unsigned, floating, decimal), its range,
    /// and conversions between numeric types through decimal.
    /// </summary>
    public static class NumberType
    {
        public static bool isInteger(Type t)
        {
            return t == typeof(sbyte) || t == typeof(byte) || t == typeof(short) || t == typeof(ushort)
                || t == typeof(int) || t == typeof(uint) || t == typeof(long) || t == typeof(ulong);
        }

        public static bool isUnsignedInteger(Type t)
        {
            return t == typeof(byte) || t == typeof(ushort) || t == typeof(uint) || t == typeof(ulong);
        }

        /// <summary>float and double.</summary>
        public static bool isFloating(Type t)
        {
            return t == typeof(float) || t == typeof(double);
        }

        /// <summary>Types with a fraction part: float, double and decimal.</summary>
        public static bool isFractional(Type t)
        {
            return isFloating(t) || t == typeof(decimal);
        }

        public static bool isNumericPrimitive(Type t)
        {
            return isInteger(t) || isFractional(t);
        }

        /// <summary>The smallest value of a numeric type (boxed in that type).</summary>
        public static object getMin(Type t)
        {
            if (t == typeof(sbyte)) return sbyte.MinValue;
            if (t == typeof(byte)) return byte.MinValue;
            if (t == typeof(short)) return short.MinValue;
            if (t == typeof(ushort)) return ushort.MinValue;
            if (t == typeof(int)) return int.MinValue;
            if (t == typeof(uint)) return uint.MinValue;
            if (t == typeof(long)) return long.MinValue;
            if (t == typeof(ulong)) return ulong.MinValue;
            if (t == typeof(float)) return float.MinValue;
            if (t == typeof(double)) return double.MinValue;
            if (t == typeof(decimal)) return decimal.MinValue;
            throw new ArgumentException("Not a numeric type: " + t);
        }

        /// <summary>The largest value of a numeric type (boxed in that type).</summary>
        public static object getMax(Type t)
        {
            if (t == typeof(sbyte)) return sbyte.MaxValue;
            if (t == typeof(byte)) return byte.MaxValue;
            if (t == typeof(short)) return short.MaxValue;
            if (t == typeof(ushort)) return ushort.MaxValue;
            if (t == typeof(int)) return int.MaxValue;
            if (t == typeof(uint)) return uint.MaxValue;
            if (t == typeof(long)) return long.MaxValue;
            if (t == typeof(ulong)) return ulong.MaxValue;
            if (t == typeof(float)) return float.MaxValue;
            if (t == typeof(double)) return double.MaxValue;
            if (t == typeof(decimal)) return decimal.MaxValue;
            throw new ArgumentException("Not a numeric type: " + t);
        }

        /// <summary>
        /// A number as decimal; floating values beyond decimal's range are clipped to it.
        /// </summary>
        public static decimal ToDecimal(object value)
        {
            if (value is double || value is float)
            {
                double d = Convert.ToDouble(value);
                if (d >= (double)decimal.MaxValue) return decimal.MaxValue;
                if (d <= (double)decimal.MinValue) return decimal.MinValue;
            }
            return Convert.ToDecimal(value);
        }

        public static decimal ToDecimal<T>(T value)
        {
            return ToDecimal((object)value);
        }

        public static decimal[] ToDecimal<T>(T[] values)
        {
            return System.Array.ConvertAll(values, (v) => ToDecimal((object)v));
        }

        /// <summary>
        /// A number converted to a numeric type; values beyond that type's range are clipped to it,
        /// integers are rounded.
        /// </summary>
        public static object convertTo(Type t, object value)
        {
            if (isFloating(t))
                return Convert.ChangeType(Convert.ToDouble(value), t);
            decimal d = ToDecimal(value);
            if (isInteger(t))
            {
                d = decimal.Round(d, 0, MidpointRounding.AwayFromZero);
                decimal min = Convert.ToDecimal(getMin(t)), max = Convert.ToDecimal(getMax(t));
                if (d < min) d = min;
                if (d > max) d = max;
            }
            return Convert.ChangeType(d, t);
        }

        public static T convertTo<T>(object value)
        {
            return (T)convertTo(typeof(T), value);
        }

        /// <summary>Self test: ranges and conversions.</summary>
        public static bool test(Msg.MsgList results)
        {
            bool ok = (byte)convertTo(typeof(byte), 300) == byte.MaxValue
                && (int)convertTo(typeof(int), 2.5m) == 3
                && ToDecimal(double.MaxValue) == decimal.MaxValue
                && isInteger(typeof(uint)) && isUnsignedInteger(typeof(uint)) && !isFractional(typeof(long));
            if (!ok) results.add(Msg.L("@NumberType conversions are wrong"));
            return ok;
        }
    }
}
