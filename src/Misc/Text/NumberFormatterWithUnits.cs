/*
 * Formats a number as text in the invariant culture or the selected language, and adds a
 * translated units string to display text. The value is first converted to the target type.
 * Doubles inside the decimal range become decimal so the caller's rounding applies, and fractional
 * values show one to four fraction digits. The units are read again on every call.
 */
using System;
using Misc.Math;

using Selmerix.Localization;

namespace Misc.Text
{
  /// <remarks>
  /// This class formats numbers in the following way:
  ///  1) decimal numbers are rounded to normalized, i.e. trailing zeros are removed.
  ///     So 1.7500 is displayed as 1.75.
  ///  2) the decimal point shown is the runtime system decimal character.
  /// </remarks>

  public class NumberFormatterWithUnits : INumberFormatter
  {
    #region Units

    /// <summary>
    /// Null means no units, and every reader then gets an empty string.
    /// </summary>
    private Msg m_unitsMsg;

    public string _Units { get { return m_unitsMsg == null ? "" : m_unitsMsg.ToTranslatedString(); } }

    private string _UnitsWithGap 
    { 
      get
      {
        string s = _Units;
        // The gap is added only when there are units, so a value without units gets no trailing
        // spacing.
        if (s != "")
        {
          s = TextHelper.UNITS_OFFSET + s;
        }

        return s;
      } 
    }

    public Msg _UnitsMsg 
    {
      get
      {
        return m_unitsMsg;
      }
      set
      {
        m_unitsMsg = value;
      } 
    }
    #endregion Units


    public NumberFormatterWithUnits()
    {
    }


    public NumberFormatterWithUnits(NumberFormatterWithUnits src)
    {
      // The copy takes the units message from src, which is this class's only field.
      m_unitsMsg = src.m_unitsMsg;
    }


    #region INumberFormatter Members

    public string FormatInvariantString(object o, Type formatAsType, RoundingInfo rounding)
    {
      return FormatString(o, formatAsType, rounding, true);
    }

    public string FormatDisplayString(object o, Type formatAsType, RoundingInfo rounding)
    {
      return FormatString(o, formatAsType, rounding, false);
    }


    /// <summary>
    /// Invariant text never carries units. Display text always appends the units with the gap,
    /// including for non-fractional values.
    /// </summary>
    public string FormatString(object o, Type formatAsType, RoundingInfo rounding, bool isInvariant)
    {
      // Without formatAsType the value keeps its own runtime type, so a null o throws here.
      Type t = formatAsType != null ? formatAsType : o.GetType();
      o = Convert.ChangeType(o, t);

      if (NumberType.isNumericPrimitive(t))
      {
        t = formatAsType != null ? formatAsType : o.GetType();
        if (NumberType.isFractional(t))
        {
          System.Globalization.NumberFormatInfo numberFormatInfo = isInvariant ? System.Globalization.CultureInfo.InvariantCulture.NumberFormat : LanguageHelper.GetSelectedLanguage().NumberFormat;

          if (o is double)
          {
            double d = (double)o;
            // Doubles outside the decimal range stay double and are formatted unrounded, because
            // the cast to decimal would overflow.
            if ((double)decimal.MinValue < d && d < (double)decimal.MaxValue)
            {
              o = (decimal)d;
            }
          }

          if (o is decimal)
          {
            o = rounding.Round((decimal)o);
          }

          // The pattern keeps one to four fraction digits, so an unrounded 3.14159 shows as 3.1416
          // and 7 shows as 7.0.
          return isInvariant
            ? string.Format(numberFormatInfo, "{0:###0.0###}", o)
            : string.Format(numberFormatInfo, "{0:###0.0###}{1}", o, _UnitsWithGap);
        }

        if (t == typeof(decimal))
        {
          o = Misc.Math.DecimalHelper.Normalize((decimal)o);
        }
      }

      // Other values, such as integers, use the culture's default "{0}" formatting.
      return isInvariant ? string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", o)
                         : string.Format(LanguageHelper.GetSelectedLanguage(), "{0}{1}", o, _UnitsWithGap);
    }
    #endregion
  }
}
