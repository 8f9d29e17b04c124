/*
 * Chooses the rounding digits and a matching custom format pattern for a numeric type at a given
 * scale, and returns both with the type in a FormatInfo.
 */
using System;
using Misc.Collections;
using Misc.Math;
using Misc.Math.ScaleMapping;

using Selmerix.Localization;

namespace Misc.Text
{
  public static class RoundingHelper
  {
    public class FormatInfo
    {
      public Type _NumericType;
      public RoundingInfo _Rounding;
      public string _FormatPattern;
    }

    public static FormatInfo FindFormat(Type numericType, int numFloatDigits)
    {
      return FindFormat(decimal.One, numericType, numFloatDigits);
    }

    public static FormatInfo FindFormat(decimal scale, Type numericType, int numFloatDigits)
    {
      if (numFloatDigits < 0)
      {
        numFloatDigits = 0;
      }
      else
      if (numFloatDigits > 16)
      {
        numFloatDigits = 16;
      }

      RoundingInfo info = new RoundingInfo(numericType);

      // A whole-number scale gives an integer type no decimals. A fractional scale keeps
      // numFloatDigits even for integers, so scale 0.5 with int and 2 digits gives "###0.00".
      if (System.Math.Truncate(scale) == scale)
      {
        info._NumDigits = NumberType.isInteger(numericType)
          ? 0
          : numFloatDigits;
      }
      else
      {
        info._NumDigits = numFloatDigits;
      }

      string s = (info._NumDigits == 0) ? "###0" : "###0." + new string('0', numFloatDigits);

      return new FormatInfo { _NumericType = numericType, _Rounding = info, _FormatPattern = s };
    }
  }
}
