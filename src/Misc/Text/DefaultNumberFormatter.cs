/*
 * Formats a number as text for either the invariant culture or the selected display language. The
 * value first goes through the optional _ScaleMapping as a decimal. It is then converted to the
 * target type, which is formatAsType or, when that is null, the value's own type. Fractional
 * results are rounded and printed with one to four decimals.
 */
using System;
using Misc.Math;
using Misc.Math.ScaleMapping;

using Selmerix.Localization;

namespace Misc.Text
{
  /// <remarks>
  /// This class formats numbers in the following way:
  ///  1) decimal numbers are rounded to normalized, i.e. trailing zeros are removed.
  ///     So 1.7500 is displayed as 1.75.
  ///  2) the decimal point shown is the runtime system decimal character.
  /// </remarks>

  public class DefaultNumberFormatter : INumberFormatter
  {
    public static readonly DefaultNumberFormatter _Instance = new DefaultNumberFormatter();
    public DefaultNumberFormatter()
    {
    }


    public IScaleMapping _ScaleMapping { get; set; }

    #region INumberFormatter Members

    public string FormatInvariantString(object o, Type formatAsType, RoundingInfo rounding)
    {
      return FormatString(o, formatAsType, rounding, true);
    }

    public string FormatDisplayString(object o, Type formatAsType, RoundingInfo rounding)
    {
      return FormatString(o, formatAsType, rounding, false);
    }

    public string FormatString(object o, Type formatAsType, RoundingInfo rounding, bool isInvariant)
    {
      Type t = formatAsType != null ? formatAsType : o.GetType();

      if (_ScaleMapping != null)
      {
        var unscaled = o is double ? Misc.Math.Math.ClampToDecimal((double) o) : (decimal) Convert.ChangeType(o, typeof(decimal));
        // The mapped value replaces o, so the ChangeType below converts the scaled value rather
        // than the original.
        o = _ScaleMapping.GetUnscaledToScaled(unscaled);
      }


      o = Convert.ChangeType(o, t);

      if (NumberType.isNumericPrimitive(t))
      {
        if (NumberType.isFractional(t))
        {
          System.Globalization.NumberFormatInfo numberFormatInfo = isInvariant ? System.Globalization.CultureInfo.InvariantCulture.NumberFormat : LanguageHelper.GetSelectedLanguage().NumberFormat;

          if (o is double)
          {
            double d = (double)o;
            // A double inside decimal range becomes a decimal so RoundingInfo.Round can apply; a
            // double outside that range is formatted without rounding.
            if ((double)decimal.MinValue < d && d < (double)decimal.MaxValue)
            {
              o = (decimal)d;
            }
          }

          if (o is decimal)
          {
            o = rounding.Round((decimal)o);
          }

          // The pattern prints between one and four decimals: 3 gives "3.0" and 1234.5 gives
          // "1234.5".
          return string.Format(numberFormatInfo, "{0:###0.0###}", o);
        }

        if (t == typeof(decimal))
        {
          o = Misc.Math.DecimalHelper.Normalize((decimal)o);
        }
      }

      return isInvariant ? string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", o)
                         : string.Format(LanguageHelper.GetSelectedLanguage(), "{0}", o);
    }
    #endregion
  }
}
