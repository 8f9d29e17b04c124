/*
 * Formats numbers for display by passing them through a chained scale mapping, rounding them,
 * applying a custom number pattern and appending translated units. Invariant output skips all of
 * these steps and is the value's plain invariant-culture text. The pattern is instance state:
 * ApplyNumberFormatForScale sets it and the four-argument FormatString reads it. The FormatInfo
 * overload instead takes its pattern from the caller, such as one from RoundingHelper.FindFormat.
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

  public class ScaledNumberFormatterV2 : INumberFormatter
  {
    private readonly ChainedScaleMapping m_scaleMapping = new ChainedScaleMapping();
    public ChainedScaleMapping _ScaleMapping { get { return m_scaleMapping; } }

    #region NumberFormatPattern

    private string m_formatPattern;

    public string _NumberFormatPattern
    {
      // A null pattern means the default "###0.0###", which prints one to four decimals.
      get { return m_formatPattern != null ? m_formatPattern : "###0.0###"; }
      set 
      {
        // The candidate pattern is tried once on a sample decimal, so a pattern that string.Format
        // rejects fails here with ArgumentException instead of at display time. A null value skips
        // the check and restores the default.
        string pattern = "{0:$$$}";
        try
        {
          if (value != null)
          {
            pattern = pattern.Replace("$$$", value);
            string.Format(pattern, 1234.5678m);
          }
        }
        catch
        {
          throw new ArgumentException("The string '" + pattern + "' is not a valid number format pattern");
        }
        m_formatPattern = value; 
      }
    }
    #endregion NumberFormatPattern


    #region ApplyNumberFormatForFactor

    public RoundingInfo ApplyNumberFormatForScale(decimal scale, Type numericType)
    {
      return ApplyNumberFormatForScale(scale, numericType, 2);
    }


    /// <summary>
    /// Uses the same digit rules as RoundingHelper.FindFormat, but stores the pattern in this
    /// formatter instead of returning it. Later calls that format through _NumberFormatPattern are
    /// therefore affected.
    /// </summary>
    public RoundingInfo ApplyNumberFormatForScale(decimal scale, Type numericType, int numFloatDigits)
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

      {
        if (System.Math.Truncate(scale) == scale)
        {
          info._NumDigits = NumberType.isInteger(numericType) ? 0 : numFloatDigits;
        }
        else
        {
          info._NumDigits = numFloatDigits;
        }
      }

      _NumberFormatPattern = (info._NumDigits == 0) ? "###0" : "###0." + new string('0', numFloatDigits);

      return info;
    }
    #endregion ApplyNumberFormatForScale


    #region Units

    public string _Units
    {
      get { return _UnitsMsg == null ? "" : _UnitsMsg.ToTranslatedString(); }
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

    private Msg m_unitsMsg;

    public Msg _UnitsMsg
    {
      // Never returns null: a missing message becomes an empty one, so callers can call
      // ToTranslatedString directly.
      get { return m_unitsMsg == null ? Msg.L("") : m_unitsMsg; }
      set { m_unitsMsg = value; }
    }

    #endregion Units


    public ScaledNumberFormatterV2()
    {
    }


    public ScaledNumberFormatterV2(ScaledNumberFormatterV2 src)
    {
      _UnitsMsg = src._UnitsMsg;
      // Builds a new ChainedScaleMapping from the source's, so the two formatters hold separate
      // mapping objects. The number pattern is not copied, so the copy starts with the default.
      m_scaleMapping = src.m_scaleMapping != null ? new ChainedScaleMapping(src.m_scaleMapping) : null;
    }

    #region INumberFormatter Members

    public string FormatInvariantString(object o, Type formatAsType, RoundingInfo rounding)
    {
      return FormatString(o, formatAsType, rounding, true);
    }

    public string FormatDisplayString(object o, RoundingHelper.FormatInfo info)
    {
      return FormatString(o, false, info);
    }

    public string FormatDisplayString(object o, Type formatAsType, RoundingInfo rounding)
    {
      return FormatString(o, formatAsType, rounding, false);
    }


    public string FormatString(object o, Type formatAsType, RoundingInfo rounding, bool isInvariant)
    {
      return FormatString(o, isInvariant,
        new RoundingHelper.FormatInfo
        {
          _NumericType = formatAsType,
          _FormatPattern = _NumberFormatPattern,
          _Rounding = rounding,
        });
    }


    private string FormatString(object o, bool isInvariant, RoundingHelper.FormatInfo info)
    {
      if (o == null)
      {
        return "";
      }

      // Invariant text ignores the target type, scaling, rounding, pattern and units.
      if (isInvariant)
      {
        return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", o);
      }


      Type t = info._NumericType != null ? info._NumericType : o.GetType();
      // Non-numeric values or target types are shown in the selected culture, with the units
      // appended without the gap.
      if (!NumberType.isNumericPrimitive(o.GetType()) || !NumberType.isNumericPrimitive(t))
      {
        string s = _UnitsMsg.ToTranslatedString();
        string n = string.Format(LanguageHelper.GetSelectedLanguage(), "{0}", o);
        return n + s;
      }

      decimal unscaled = o is double
        ? Misc.Math.Math.ClampToDecimal((double)o) 
        : (decimal)Convert.ChangeType(o, typeof(decimal));

      if (_ScaleMapping != null)
      {
        // isInvariant is false here, because invariant requests already returned above.
        unscaled = _ScaleMapping.GetUnscaledToScaled(unscaled, isInvariant);
      }
      decimal rounded = info._Rounding.Round(unscaled);

      System.Globalization.NumberFormatInfo numberFormatInfo = 
        LanguageHelper.GetSelectedLanguage().NumberFormat;

      // Uses the selected language's separators; for example, pattern "###0.00" turns 2.5 into
      // "2.50". When units are non-empty, they follow after TextHelper.UNITS_OFFSET.
      string nnn = string.Format(numberFormatInfo, "{0:" + info._FormatPattern + "}", rounded);
      return nnn + _UnitsWithGap;
    }
    #endregion
  }
}
