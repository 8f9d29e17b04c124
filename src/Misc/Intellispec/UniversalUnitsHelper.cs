/*
 * Maps a Units value and a UnitsDisplay style to a localized message, then either translates that
 * message or attaches it to a formatted number. GetUnitsMsg is the single lookup: an outer switch
 * on the unit and an inner switch on the style. GetUnits and the string-returning
 * FormatValueWithUnits overloads translate the message and join it to the number text. The
 * GetValueWithUnitsArg overloads box a long or a double and pass it to a private helper, which
 * picks a Formatted.Number overload from the message's runtime type. Both paths drop the offset
 * for angular degrees in Symbol style, and neither keeps state between calls.
 */
using Selmerix.Localization;
using Misc.Intellispec;

namespace Misc.Intellispec {
  /// <summary>
  /// Turns a Units value and a UnitsDisplay style into a localized message, and appends that
  /// message to formatted numbers.
  /// </summary>
  public static class UniversalUnitsHelper {
    #region functions
    /// <summary>
    /// The kind of message returned matters as much as its text. The argument helper branches on
    /// whether it is a MsgF, a MsgSymbol or a MsgL, so switching a case between Msg.F, Msg.Symbol
    /// and Msg.L changes how the units are attached to the value.
    /// </summary>
    public static Selmerix.Localization.Msg GetUnitsMsg(Units units, UnitsDisplay mode) 
    {
      // A Units member with no case here falls to the outer default and renders as the error
      // literal, in both GetUnits and the argument path. Any new unit needs its own case and inner
      // switch.
      switch(units) {
        // The undefined unit ignores mode and gives the same text for every style.
        case Units._undefined:            return Msg.F((StrID)Str.Undefined.Unit);
        // Unity gives an empty message for every mode. FormatValueWithUnits still appends the
        // offset in front of it.
        case Units.Unity:                 return Msg.F_Empty();

        // Terse and Verbose share one string here. Only Symbol differs.
        case Units.AngularDegrees:        switch(mode) {
                                            // Terse and Verbose are written as two returns rather
                                            // than a fall-through. Either way both styles give the
                                            // same degrees entry.
                                            case UnitsDisplay.Terse:            return Msg.F((StrID)Str.degrees.Unit);
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.degrees.Unit);
                                            // This is the one unit and mode pair that both
                                            // formatting paths print with no offset, so the degree
                                            // sign sits against the number.
                                            case UnitsDisplay.Symbol:           return Msg.Symbol(Str.SYMBOL_degree_.Angle);  
                                            // Inner defaults like this one are reached only when
                                            // mode is none of Terse, Verbose or Symbol, for
                                            // example an integer cast to UnitsDisplay. They return
                                            // the same literal as the outer default.
                                            default:                            return Msg.L("@unit error");
                                          }

        // Terse and Symbol share a Msg.F here, not a Msg.Symbol. So Celsius keeps the normal
        // offset, unlike angular degrees.
        case Units.DegreesCelsius:        switch(mode) {
                                            // Example: 20 with Verbose through
                                            // FormatValueWithUnits gives "20", then the offset,
                                            // then the translated degrees_Celsius text.
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.degrees_Celsius.Dflt);
                                            case UnitsDisplay.Terse:
                                            // Terse falls through to this Symbol case, so both
                                            // styles return the same _degree_C entry.
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str._degree_C.Dflt);

                                            default:                            return Msg.L("@unit error");
                                          }
        // Fahrenheit has the same layout as Celsius. Verbose uses the long form, and Terse and
        // Symbol share one Msg.F, so the normal offset stays before it.
        case Units.DegreesFahrenheit:     switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.degrees_Fahrenheit.Dflt);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str._degree_F.Dflt);

                                            default:                            return Msg.L("@unit error");
                                          }
        // Arbitrary units follow the common pattern: Verbose is the long phrase, and Terse and
        // Symbol share the abbreviation from the Units context.
        case Units.ArbitraryUnits:        switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.arbitrary_units.Dflt);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.A_U_.Units);
                                            default:                            return Msg.L("@unit error");
                                          }
        // All three styles differ: Terse uses the singular string and Verbose the plural. Symbol
        // is a Msg.Symbol that still gets the normal offset, because only angular degrees drop it.
        case Units.Inches:                switch(mode) {
                                            // Example: 200 in Terse style becomes "200", the
                                            // offset, then the translated singular inch entry. The
                                            // count does not switch it to a plural.
                                            case UnitsDisplay.Terse:            return Msg.F((StrID)Str.inch.Dflt);
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.inches.Unit);
                                            // This Msg.Symbol sends the argument path into its
                                            // MsgSymbol branch. There the offset character is
                                            // still the first character of UNITS_OFFSET, since
                                            // only angular degrees replace it with '\0'.
                                            case UnitsDisplay.Symbol:           return Msg.Symbol(Str.SYMBOL_.Inch); 
                                            default:                            return Msg.L("@unit error");
                                          }
        // Millimeters, meters and centimeters all use a long Verbose form, with Terse and Symbol
        // falling through to one abbreviation.
        case Units.Millimeters:           switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.millimeters.Unit);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.mm.Unit);
                                            default:                            return Msg.L("@unit error");
                                          }
        case Units.Meters:                switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.meters.Dflt);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.m.Unit);
                                            default:                            return Msg.L("@unit error");
                                          }
        case Units.Centimeters:           switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.centimeters.Dflt);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.cm.Unit);
                                            default:                            return Msg.L("@unit error");
                                          }
        // Feet takes its abbreviation from the LengthUnit context of the ft entry. The
        // feet-per-minute case below uses separate SpeedUnit entries.
        case Units.Feet:                  switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.feet.Dflt);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.ft.LengthUnit);
                                            default:                            return Msg.L("@unit error");
                                          }
        // Metric speeds share one abbreviation for Terse and Symbol, drawn from the SpeedUnit
        // context.
        case Units.MetersPerMinute:       switch(mode) {
                                            case UnitsDisplay.Verbose:      return Msg.F((StrID)Str.meters_per_minute.Dflt);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:       return Msg.F((StrID)Str.m_min.SpeedUnit);
                                            default:                        return Msg.L("@unit error");
                                          }
        case Units.MetersPerSecond:       switch(mode) {
                                            case UnitsDisplay.Verbose:      return Msg.F((StrID)Str.meters_per_second.Dflt);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:       return Msg.F((StrID)Str.m_s.SpeedUnit);
                                            default:                        return Msg.L("@unit error");
                                          }
        // Unlike the metric speeds, feet per minute has a separate Terse and Symbol form.
        case Units.FeetPerMinute:         switch(mode) {
                                            case UnitsDisplay.Verbose:      return Msg.F((StrID)Str.feet_per_minute.Dflt);
                                            // Terse and Symbol return different entries here.
                                            // Among the speed units, only feet per minute renders
                                            // differently in these two styles.
                                            case UnitsDisplay.Terse:        return Msg.F((StrID)Str.feet_min.SpeedUnit);
                                            case UnitsDisplay.Symbol:       return Msg.F((StrID)Str.ft_min.SpeedUnit);
                                            default:                        return Msg.L("@unit error");
                                          }
        // Case order inside these inner switches does not affect the result, because every case
        // returns at once.
        case Units.Pixels:                switch(mode) {
                                            case UnitsDisplay.Verbose:      return Msg.F((StrID)Str.pixels.Unit);
                                            // The symbol is extracted from the tagged text and
                                            // wrapped as Msg.L. GetValueWithUnitsArg_ therefore
                                            // handles it as a literal, not as a MsgSymbol.
                                            case UnitsDisplay.Symbol:       return Msg.L(Selmerix.Localization.TextHelper.ExtractSymbol("@SYMBOL[ⓟ]"));
                                            // Terse uses the singular pixel entry and Verbose the
                                            // plural pixels entry.
                                            case UnitsDisplay.Terse:        return Msg.F((StrID)Str.pixel.Unit);
                                            default:                        return Msg.L("@unit error");
                                          }
        // Percent returns the same percent.Unit entry for Terse and Verbose through separate
        // returns, so only Symbol changes the text.
        case Units.Percent:               switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.percent.Unit);
                                            case UnitsDisplay.Terse:            return Msg.F((StrID)Str.percent.Unit);
                                            // This is a Msg.Symbol, so it keeps the normal offset
                                            // before it.
                                            case UnitsDisplay.Symbol:           return Msg.Symbol(Str.SYMBOL_percent_.Dflt);
                                            default:                            return Msg.L("@unit error");
                                          }

        // Months, weeks and days use one string for every style.
        case Units.Months:                switch(mode) {
                                            // The three labels fall through to one return. The
                                            // style chosen changes nothing for months as long as
                                            // it is one of the three.
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Verbose:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.months.Unit);
                                            default:                            return Msg.L("@unit error");
                                          }
        case Units.Weeks:                 switch(mode) {
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Verbose:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.weeks.Unit);
                                            default:                            return Msg.L("@unit error");
                                          }
        // Days uses the same all-styles pattern as months and weeks.
        case Units.Days:                  switch(mode) {
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Verbose:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.Days.Unit);
                                            default:                            return Msg.L("@unit error");
                                          }
        // Hours, minutes, seconds, milliseconds and microseconds each pair a long Verbose entry
        // with one short entry shared by Terse and Symbol.
        case Units.Hours:                 switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.hours.Dflt);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.h.Unit);
                                            default:                            return Msg.L("@unit error");
                                          }
        case Units.Minutes:               switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.minutes.Dflt);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.min.TimeUnit);
                                            default:                            return Msg.L("@unit error");
                                          }
        case Units.Seconds:               switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.seconds.Unit);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.s.Unit);
                                            default:                            return Msg.L("@unit error");
                                          }
        case Units.Milliseconds:          switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.milliseconds.Unit);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.ms.Unit);
                                            default:                            return Msg.L("@unit error");
                                          }
        case Units.Microseconds:          switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.microseconds.Dflt);
                                            case UnitsDisplay.Terse:
                                            // Terse and Symbol for microseconds share the us entry
                                            // in its Dflt context.
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.us.Dflt);
                                            default:                            return Msg.L("@unit error");
                                          }
        case Units.Hertz:                 switch(mode) {
                                            // Hertz passes text to Msg.F directly rather than
                                            // through a StrID.
                                            case UnitsDisplay.Verbose:          return Msg.F("`Hertz");
                                            // Terse and Symbol share the same direct text, as they
                                            // do for megabytes, microns, square pixels and
                                            // per-pixel below.
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F("`Hz");
                                            default:                            return Msg.L("@unit error");
                                          }
        case Units.EncoderTicks:          switch(mode) {
                                            // Encoder ticks use the shared-abbreviation pattern,
                                            // with the short form drawn from the EncoderTicks
                                            // context.
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.Encoder_Ticks.Dflt);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.E_Ticks.EncoderTicks);
                                            default:                            return Msg.L("@unit error");
                                          }
        // Volts and VoltsDC each keep separate long and short entries, with Terse and Symbol
        // falling through to the short one.
        case Units.Volts:                 switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.Volts.ElectricalUnit);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.V.Voltage);
                                            default:                            return Msg.L("@unit error");
                                          }
        case Units.VoltsDC:               switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.Volts_DC_.DirectCurrent);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.VDC.VoltsDC);
                                            default:                            return Msg.L("@unit error");
                                          }
        // All three styles differ for milliamperes, and each is a Msg.F. Every style therefore
        // keeps the normal offset and takes the MsgF branch in the argument helper.
        case Units.MilliAmperes:          switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.milliamperes.Dflt);
                                            case UnitsDisplay.Terse:            return Msg.F((StrID)Str.milliamps.ElectricalCurrent);
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.mA.Milliamperes);
                                            default:                            return Msg.L("@unit error");
                                          }
        // For custom units, Symbol is a Msg.L, so the argument helper takes its MsgL branch and
        // wraps the English text of that space as a Literal.
        case Units.Custom:                switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.custom_units.Unit);
                                            // Symbol is a one-space literal, so the formatted
                                            // value ends with the offset followed by this space.
                                            case UnitsDisplay.Symbol:           return Msg.L(" ");
                                            // Terse uses the custom entry, separate from the
                                            // custom_units entry used for Verbose.
                                            case UnitsDisplay.Terse:            return Msg.F((StrID)Str.custom.Unit);
                                            default:                            return Msg.L("@unit error");
                                          }
        // Grams Verbose is a Msg.F, while Terse and Symbol share the literal below.
        case Units.Grams:                 switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.grams.Dflt);
                                            case UnitsDisplay.Terse:
                                            // This is a literal, not a Msg.F, so
                                            // GetValueWithUnitsArg_ takes its MsgL branch for
                                            // these two styles.
                                            case UnitsDisplay.Symbol:           return Msg.L("@g");
                                            default:                            return Msg.L("@unit error");
                                          }
        // Terse comes from the Term table. Verbose and Symbol share one Str entry.
        case Units.CalUnits:              switch(mode) {
                                            // CalUnits is the one unit whose Terse text comes from
                                            // Term instead of Str.
                                            case UnitsDisplay.Terse:            return Msg.F((StrID)Term.Cal_Units.Dflt);
                                            case UnitsDisplay.Verbose:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.C_U_.Mass);
                                            default:                            return Msg.L("@unit error");
                                          }
        // Verbose gives the long phrase, and Terse and Symbol share the NT entry, both in the Mass
        // context.
        case Units.NT:                    switch(mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F((StrID)Str.Normalized_Transmissivity.Mass);
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F((StrID)Str.NT.Mass);
                                            default:                            return Msg.L("@unit error");
                                          }
        // From here on the cases pass backtick-prefixed text to Msg.F, the same way as Hertz.
        case Units.Megabytes:             switch (mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F("`Megabytes");
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F("`MB");
                                            default:                            return Msg.L("@unit error");
                                          }
        case Units.Microns:               switch (mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F("`microns");
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F("`µm");
                                            default:                            return Msg.L("@unit error");
                                          }
        case Units.SquarePixels:          switch (mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F("`square pixels");
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F("`px²");
                                            default:                            return Msg.L("@unit error");
                                          }
        case Units.PerPixel:              switch (mode) {
                                            case UnitsDisplay.Verbose:          return Msg.F("`per pixel");
                                            case UnitsDisplay.Terse:
                                            case UnitsDisplay.Symbol:           return Msg.F("`/px");
                                            default:                            return Msg.L("@unit error");
                                          }
        // This default catches unit values that have no case, such as an integer cast to Units. It
        // gives the same error literal as the inner defaults, so a missing unit and a bad style
        // look alike in the output.
        default:                          return Msg.L("@unit error");
      }
    }
    /// <summary>
    /// The text is translated at call time, so it follows whatever language is active then.
    /// </summary>
    public static string GetUnits(Units units, UnitsDisplay mode = UnitsDisplay.Terse) {
      // The message is built fresh on each call. Nothing is cached, so repeated calls repeat the
      // lookup.
      Msg msg= GetUnitsMsg(units, mode);
      // Translating here gives a plain string. The argument path instead hands the message object
      // to Formatted.Number.
      return msg.ToTranslatedString();
    } // GetUnits

    /// <summary> Like FormatNumber() but with units appended.
    /// e.g. "200 inches"
    /// </summary>
    public static string FormatValueWithUnits(
      object   oValue,
      Units    units,
      UnitsDisplay  unitsMode,
      string   sFormatString
      ) {
      // Example: 200 with Inches and Verbose gives "200", then the offset, then the translated
      // plural.
      string sUnitsOffset= Selmerix.Localization.TextHelper.UNITS_OFFSET; // default is " " but angular degrees with a degree symbol has no space, just does superscript.
      // This check must match the one in GetValueWithUnitsArg_, or the two paths would render
      // degrees differently.
      if((units == Units.AngularDegrees) && (unitsMode == UnitsDisplay.Symbol)) {sUnitsOffset= "";}


      // A null format string falls back to "{0}".
      return Misc.Text.Number.Format(oValue, sFormatString??"{0}")
        + sUnitsOffset
        + GetUnits(units, unitsMode);
    } // FormatValueWithUnits

    /// <summary>
    /// oLongOrDoubleValue must be a boxed long or double. Any other boxed type reaches a (double)
    /// unbox and throws InvalidCastException. The public overloads guarantee one of the two types.
    /// </summary>
    private static Selmerix.Localization.ArgBase GetValueWithUnitsArg_(
      object oLongOrDoubleValue,
      Units units,
      UnitsDisplay unitsMode,
      string sFormatString
      ) {
      // The offset is read on every call, so the value of UNITS_OFFSET at call time is what gets
      // used.
      string sValueUnitsOffset= Selmerix.Localization.TextHelper.UNITS_OFFSET;
      // Only the first character of the offset is carried into the argument. An empty offset would
      // throw IndexOutOfRangeException here.
      char cUnitsOffsetChar= sValueUnitsOffset[0];
      // This follows FormatValueWithUnits, which uses no offset for this case. Here '\0' is passed
      // in place of the offset character.
      if((units == Units.AngularDegrees) && (unitsMode == UnitsDisplay.Symbol)) {cUnitsOffsetChar= '\0';}

      // The same lookup GetUnits uses. Only the message object is kept, not translated text,
      // because the branches below need its runtime type.
      Selmerix.Localization.Msg unitsMsg= GetUnitsMsg(units, unitsMode);

      // Each branch tests for long first, because unboxing a boxed long as double throws.
      if(unitsMsg is Selmerix.Localization.MsgF) {
        // Both overloads box the value themselves, so it is always a long or a double here. This
        // test sends a boxed long to the long overload.
        if(oLongOrDoubleValue is long) {
          // The MsgF is passed as it is, together with the format string and the offset character.
          // The returned argument carries the message rather than translated text.
          return Selmerix.Localization.Formatted.Number((long)oLongOrDoubleValue, sFormatString
            , (Selmerix.Localization.MsgF)unitsMsg
            , cUnitsOffsetChar
          );
        }
        // Only a boxed double reaches here. Any other boxed type would throw at this unbox.
        return Selmerix.Localization.Formatted.Number((double)oLongOrDoubleValue, sFormatString
          , (Selmerix.Localization.MsgF)unitsMsg
          , cUnitsOffsetChar
        );
      } else if(unitsMsg is Selmerix.Localization.MsgSymbol) {
        // The Msg.Symbol results reach this branch: degree, inch and percent in Symbol style. The
        // degree case arrives with '\0' as its offset character.
        if(oLongOrDoubleValue is long) {
          // The same long-first pattern as the MsgF branch, passing the MsgSymbol instead.
          return Selmerix.Localization.Formatted.Number((long)oLongOrDoubleValue, sFormatString
            , (Selmerix.Localization.MsgSymbol)unitsMsg
            , cUnitsOffsetChar
          );
        }
        // The double path for symbol units, mirroring the MsgF branch.
        return Selmerix.Localization.Formatted.Number((double)oLongOrDoubleValue, sFormatString
          , (Selmerix.Localization.MsgSymbol)unitsMsg
          , cUnitsOffsetChar
        );
      } else if(unitsMsg is Selmerix.Localization.MsgL) {
        // The literal goes in as its English text wrapped in a Literal, not as a translatable
        // message.
        if(oLongOrDoubleValue is long) {
          // The Msg.L results reach this branch, including the error literal for unknown units or
          // styles. Each becomes a Literal of its English text, so the error message also appears
          // attached to the number.
          return Selmerix.Localization.Formatted.Number((long)oLongOrDoubleValue, sFormatString
            , (Selmerix.Localization.Literal)unitsMsg.ToEnglishString()
            , cUnitsOffsetChar
          );
        }
        // The double version of the literal case, converted the same way through ToEnglishString.
        return Selmerix.Localization.Formatted.Number((double)oLongOrDoubleValue, sFormatString
          , (Selmerix.Localization.Literal)unitsMsg.ToEnglishString()
          , cUnitsOffsetChar
        );
      } else {
        // Reached when the message is none of MsgF, MsgSymbol or MsgL. The units text and the
        // offset character are then both dropped, and only the formatted number remains.
        if(oLongOrDoubleValue is long) {
          return Selmerix.Localization.Formatted.Number((long)oLongOrDoubleValue, sFormatString);
        }
        // With no units message, only the number and its format string go to Formatted.Number.
        return Selmerix.Localization.Formatted.Number((double)oLongOrDoubleValue, sFormatString);
      }
    }
    /// <summary>
    /// This overload fixes the boxed type as long, so the helper takes its long branches.
    /// </summary>
    public static Selmerix.Localization.ArgBase GetValueWithUnitsArg(
      long value,
      Units units,
      UnitsDisplay unitsMode,
      string sFormatString
      ) {
      // Passing a long boxes it as a long, so the helper's is-long checks succeed and every branch
      // uses the long overload.
      return GetValueWithUnitsArg_(value, units, unitsMode, sFormatString);
    }
    /// <summary>
    /// This overload fixes the boxed type as double.
    /// </summary>
    public static Selmerix.Localization.ArgBase GetValueWithUnitsArg(
      double value,
      Units units,
      UnitsDisplay unitsMode,
      string sFormatString
      ) {
      // The value is boxed as a double, so the helper's is-long checks fail and its double
      // unboxing succeeds.
      return GetValueWithUnitsArg_(value, units, unitsMode, sFormatString);
    }
    /// <summary>
    /// Uses the plain "{0}" format.
    /// </summary>
    public static string FormatValueWithUnits( object oValue, Units units, UnitsDisplay unitsMode) {
      // This gives the same result as calling the four-argument overload with a null format
      // string, which replaces null with "{0}" too.
      return FormatValueWithUnits(oValue, units, unitsMode, "{0}");
    } //  FormatValueWithUnits
    #endregion
  } // UniversalUnitsHelper
}
