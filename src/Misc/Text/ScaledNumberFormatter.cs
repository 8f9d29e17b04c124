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

  public class ScaledNumberFormatter : INumberFormatter
  {
    public static readonly ScaledNumberFormatter _Instance = new ScaledNumberFormatter();
    #region ScaleFactor

    private decimal m_ScaleFactor;

    public decimal _ScaleFactor
    {
      get { return m_ScaleFactor; }
      set { m_ScaleFactor = value; }
    }
    #endregion ScaleFactor


    #region Units

    private Msg m_unitsMsg;

    public string _Units { 
      get
      {
        return m_unitsMsg == null ? "" : m_unitsMsg.ToTranslatedString();
      }
    }

    private string _UnitsWithGap 
    { 
      get
      {
        string s = _Units;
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



    public ScaledNumberFormatter()
    {
    }


    public ScaledNumberFormatter(ScaledNumberFormatter src)
    {
      _ScaleFactor = src._ScaleFactor;
      _UnitsMsg = src._UnitsMsg;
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
    /// The value is scaled by the scale factor. Doubles stay doubles. Decimals are rounded after
    /// scaling.
    /// </summary>
    private object GetScaledValue(object o, RoundingInfo rounding)
    {
      if (o is double)
      {
        double scaledDouble = (double) o * (double) m_ScaleFactor;
        if (double.MaxValue >= scaledDouble && scaledDouble >= double.MinValue)
        {
          o = scaledDouble;
        }
      }
      else
      if (o is decimal)
      {
        o = (decimal) o * m_ScaleFactor;
        
        o = rounding.Round((decimal) o);
      }
      else
      {
        // The integer branch converts any integer type to decimal. This branch also changes the
        // caller's rounding object to two digits after the decimal point.
        if (NumberType.isInteger(o.GetType()))
        {
          o = Convert.ToDecimal(o);

          rounding._RoundingMode = RoundingMode.DigitsAfterDecimal;
          rounding._NumDigits = 2;
        }
        else
        {
          // Any other numeric value, such as a float, is converted to decimal before scaling.
          o = Convert.ToDecimal(o);
        }

        o = (decimal) o * m_ScaleFactor;
      }

      return o;
    }

    public string FormatString(object o, Type formatAsType, RoundingInfo rounding, bool isInvariant)
    {
      Type t = formatAsType != null ? formatAsType : o.GetType();


      o = Convert.ChangeType(o, t);

      if (NumberType.isNumericPrimitive(t))
      {
        // Scaling applies only to display text. Invariant text keeps the unscaled value.
        if (!isInvariant)
        {
          o= GetScaledValue(o, rounding);
        }

        // The type is read again, because scaling can turn an integer into a decimal.
        t = o.GetType();
        if (NumberType.isFractional(t))
        {
          // Invariant text uses the invariant number format and leaves out the units. Display text
          // uses the selected language's number format.
          System.Globalization.NumberFormatInfo numberFormatInfo = isInvariant
            ? System.Globalization.NumberFormatInfo.InvariantInfo
            : LanguageHelper.GetSelectedLanguage().NumberFormat;

          if (o is double)
          {
            double d = (double)o;
            if ((double)decimal.MinValue < d && d < (double)decimal.MaxValue)
            {
              o = (decimal)d;
            }
          }

          if (o is decimal)
          {
            o = rounding.Round((decimal)o);
          }

          // When zero digits are requested, no fraction part is shown. Otherwise one to four
          // fraction digits are shown.
          string s = (rounding._NumDigits == 0) ? "###0" : "###0.0###";

          return isInvariant
            ? string.Format(numberFormatInfo, "{0:" + s + "}", o)
            : string.Format(numberFormatInfo, "{0:" + s + "}{1}", o, _UnitsWithGap);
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
