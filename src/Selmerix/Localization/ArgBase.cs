using System;
using System.Collections.Generic;
using System.Text;
using WelsaRia.SingleLineXml;

namespace Selmerix.Localization {

  /// <summary>
  /// MsgF argument broker base class.  MsgF uses a collection of these
  /// to store the arguements of a compound message.  Arguments are
  /// written to and read back from a compact XML form.
  /// </summary>
  public abstract class ArgBase {

    /// <summary>
    /// Widening conversions kept as delegates so ConvertAll can reuse them for every call.
    /// </summary>
    private static Converter<int, long> convInt32ToInt64 = k => k;
    private static Converter<float, double> convFloatToDouble = f => f;

    /// <summary>
    /// Returns the boxed value of the argument.
    /// </summary>
    /// <returns>Not null for concrete classes as one can box a non-null
    /// value type or reference.</returns>
    public abstract object getValue();

    /// <summary>
    /// A message argument that can be formatted by a MsgF.
    /// </summary>
    public interface ISupportFormatting {
      string FormatString { get; set; }
      ArgBase UnitsMsg { get; set; }
      Arg.CharArg UnitsSpacer { get; set; }

      string GetFormattedValue(Msg.Mode mode, LanguageTarget target);

      bool HasFormatting { get; }
    }

    /// <summary>
    /// produces a string representation of the arg in its lowest-level POD form
    /// </summary>
    /// <param name="sb">A string builder to append the representation to. Cannot be null.</param>
    /// <param name="xmlEncode">Whether the contents should be encoded for transmission as XML (e.g. &amp; => &amp;amp; )</param>
    public abstract void toInvariantString(StringBuilder sb, bool xmlEncode);

    /// <summary>
    /// Hook for irrecoverable errors; does nothing here.
    /// </summary>
    protected void error() {
    }

    // virtuals here can be overridden in the concrete class for more efficient operation
    public abstract char XMLName { get; }

    /// <param name="sb">The string builder to which to append the standard formatted value.</param>
    /// <remarks>Override this to provide
    /// locale-specific string representations.</remarks>
    public virtual void toDefaultString(StringBuilder sb) {
      toInvariantString(sb, false);
    }

    protected interface IFactory {
      ArgBase FromXmlString(string xmlElementContent, out string err);
      Array CreateArray(int n);
    }

    private static IFactory GetFactory(char xmlElementName) {
      switch (xmlElementName) {
        case 'N':
        case 'n':
          return Arg.IntNum.Factory.Get();
        case 'F':
        case 'f':
          return Arg.FloatNum.Factory.Get();
        case 'D':
        case 'd':
          return Arg.TimeStamp.Factory.Get();
        case 'U':
        case 'u':
          return Arg.StringArg.Factory.Get();
        case 'M':
        case 'm':
          return Arg.MsgArg.Factory.Get();
        case 'S':
          return Arg.StrArg.Factory.Get();
        case 'Y':
        case 'y':
          return Arg.SymbolArg.Factory.Get();
        default:
          throw new InvalidOperationException("Unhandled case: " + xmlElementName);
      }
    }

    /// <summary>
    /// Interprets the <pre>H</pre> element: an argument with its format string, units and units spacer.
    /// </summary>
    /// <param name="xmlElementContent"></param>
    /// <param name="err"></param>
    /// <returns>Some non-null arg.  A null return indicates a problem that is reported via err.</returns>
    public static ArgBase FormattedFromXml(string xmlElementContent, out string err) {
      // The content is wrapped in an H element so it parses as one node and child offsets index
      // into this wrapped string, which getContainedXml is given.
      xmlElementContent = "<H>" + xmlElementContent + "</H>";
      var top = Xml.Element.fromString(xmlElementContent, out err) as Xml.Element.Node;
      if (null == top)
        return null;
      string formatString = null;
      ArgBase toBeFormatted = null, units = null;
      Arg.CharArg spacer = null;
      foreach (var kid in top.Children) {
        if (kid.Name[0] == 'h') {
          formatString = kid.getContainedXml(xmlElementContent);
          // A format string starting with a quote was written encoded by toXml and is decoded
          // here; if decoding fails the raw text is kept and err holds the failure.
          if (formatString.StartsWith("\"")) { // decode string into string
            var sb = new StringBuilder(formatString.Length + 30);
            if (Xml.xmlContentToString(formatString, sb, out err))
              formatString = sb.ToString();
          }
        }
        else {
          var next = fromXml(kid.Name[0], kid.getContainedXml(xmlElementContent), out err);
          // A MsgArg child is always taken as the units; once the value is a symbol or string arg,
          // any later non-char child also becomes the units rather than replacing it.
          if (next is Arg.CharArg)
            spacer = (Arg.CharArg)next;
          else if (next is Arg.MsgArg || toBeFormatted is Arg.SymbolArg || toBeFormatted is Arg.StringArg)
            units = next;
          else
            toBeFormatted = next;
        }

      }
      // Format, spacer and units are dropped if the value does not implement ISupportFormatting;
      // the bare value is still returned.
      if (null != toBeFormatted) {
        ISupportFormatting fmter;
        if (toBeFormatted is ISupportFormatting) {
          fmter = (ISupportFormatting)toBeFormatted;
          fmter.FormatString = formatString;
          fmter.UnitsSpacer = spacer;
          fmter.UnitsMsg = units;
        }
      } else
        err = "Argument not found.";
      return toBeFormatted;
    }


    /// <summary>
    /// Makes an ArgBase arg from its lowest-level POD string representation.
    /// </summary>
    public static ArgBase fromXml(char xmlElementName, string xmlElementContent, out string err) {
      err = null;
      switch (xmlElementName) {
        case 'H':
          return FormattedFromXml(xmlElementContent, out err);
        case 'N':
          return Arg.IntNum.fromXmlString(xmlElementContent, out err);
        case 'F':
          return Arg.FloatNum.fromXmlString(xmlElementContent, out err);
        case 'D':
          return Arg.TimeStamp.fromXmlString(xmlElementContent, out err);
        case 'U':
          return Arg.StringArg.fromXmlString(xmlElementContent, out err);
        case 'C':
          return Arg.CharArg.fromXmlString(xmlElementContent, out err);
        case 'M':
          return Arg.MsgArg.fromXmlString(xmlElementContent, out err);
        case 'S':
          return Arg.StrArg.fromXmlString(xmlElementContent, out err);
        case 'Y':
          return Arg.SymbolArg.fromXmlString(xmlElementContent, out err);
        // Lower-case names mark arrays of the matching upper-case type; for example 'n' reads an
        // array of IntNum values.
        case 'c':
        case 'd':
        case 'f':
        case 'm':
        case 'n':
        case 'u':
        case 'y':
          // handle array types only
          return ArrFromXML(xmlElementName, xmlElementContent, out err);
        default:
          // 'S' has no array form here and 'h' is only valid inside an H element, so both land
          // here.
          throw new InvalidOperationException();
      }
    }

    /// <summary>
    /// Makes an array arg from its XML representation.
    /// </summary>
    private static ArgBase ArrFromXML(char xmlElementName, string xmlElementContent, out string err) {
      ParseError perr;
      var sections = ArrayParser.Parse(new TextSection(xmlElementContent, 0, xmlElementContent.Length), out perr);
      if (null != perr) {
        err = perr.DisplayText;
        return null;
      }
      // GetFactory throws for a name with no array form, so this must stay in step with the
      // lower-case cases in fromXml.
      var factory = GetFactory(xmlElementName);
      var arr = factory.CreateArray(sections.Count);
      // This check follows the use of sections.Count above, so it never prevents that access.
      if (null != sections) {
        for (int i = 0; i < arr.Length; i++) {
          TextSection si = sections[i];
          // Each element is parsed from its own slice of the shared source text; the first failing
          // element aborts the whole array.
          var obj = factory.FromXmlString(si.Text.Substring(si.Start, si.Length), out err);
          if (null != err)
            return null;
          try {
            // The factory's array element type must accept the boxed value, for example long
            // values into a long array for 'n'.
            arr.SetValue(obj.getValue(), i);
          }
          catch (InvalidCastException) {
            err = "Unable to set array value for array of type " + arr.GetType().Name
              + " from object of type " + obj.getValue().GetType().Name;
            return null;
          }
        }
      }
      err = null;
      // Create_ maps the filled array back to the matching array arg, handling string arrays that
      // Create does not accept.
      return Create_(arr);
    }

    /// <summary>
    /// The reverse of fromXml
    /// </summary>
    public void toXml(StringBuilder sb) {
      ISupportFormatting fmt_self;
      // Formatted output is used only when formatting is set; otherwise the plain element form
      // keeps the XML compact.
      if (this is ISupportFormatting && ((fmt_self = (ISupportFormatting)this).HasFormatting)) {
        sb.Append("<H><" + XMLName + ">");
        toInvariantString(sb, true);
        sb.Append("</" + XMLName + ">");
        var fmt = fmt_self.FormatString;
        if (null != fmt) {
          sb.Append("<h>");
          // The format string is encoded so that FormattedFromXml can recognize and decode it on
          // reading.
          Xml.stringToXmlContent(fmt, sb, true);
          sb.Append("</h>");
        }
        // The spacer is written only together with units, so a spacer without units is not written
        // out.
        if (null != fmt_self.UnitsMsg) {
          fmt_self.UnitsMsg.toXml(sb);
          // The spacer comes after the units; FormattedFromXml tells them apart by type, not by
          // position.
          if (null != fmt_self.UnitsSpacer)
            fmt_self.UnitsSpacer.toXml(sb);
        }
        sb.Append("</H>");
      } else {
        sb.Append("<" + XMLName + ">");
        toInvariantString(sb, true);
        sb.Append("</" + XMLName + ">");
      }
    }

    // implicit conversion operators //
    public static implicit operator ArgBase(int k) {
      return new Arg.IntNum(k);
    }
    public static implicit operator ArgBase(List<int> ks) {
      // Int values are widened to long because IntNum.Arr holds long values only.
      return new Arg.IntNum.Arr(longFromInt(ks));
    }
    public static implicit operator ArgBase(int[] ks) {
      return new Arg.IntNum.Arr(longFromInt(ks));
    }

    public static implicit operator ArgBase(long k) {
      return new Arg.IntNum(k);
    }
    public static implicit operator ArgBase(List<long> ks) {
      return new Arg.IntNum.Arr(ks);
    }
    public static implicit operator ArgBase(long[] ks) {
      return new Arg.IntNum.Arr(ks);
    }

    public static implicit operator ArgBase(DateTime dt) {
      return new Arg.TimeStamp(dt);
    }
    public static implicit operator ArgBase(List<DateTime> dts) {
      return new Arg.TimeStamp.Arr(dts);
    }
    public static implicit operator ArgBase(DateTime[] dts) {
      return new Arg.TimeStamp.Arr(dts);
    }

    public static implicit operator ArgBase(double d) {
      return new Arg.FloatNum(d);
    }
    public static implicit operator ArgBase(List<double> ds) {
      return new Arg.FloatNum.Arr(ds);
    }
    public static implicit operator ArgBase(double[] ds) {
      return new Arg.FloatNum.Arr(ds);
    }

    public static implicit operator ArgBase(float f) {
      return new Arg.FloatNum(f);
    }
    public static implicit operator ArgBase(List<float> fs) {
      // Float values are widened to double because FloatNum.Arr holds double values only.
      return new Arg.FloatNum.Arr(doubleFromFloat(fs));
    }
    public static implicit operator ArgBase(float[] fs) {
      return new Arg.FloatNum.Arr(doubleFromFloat(fs));
    }

    /// <param name="msg">the message to be placed in the argument</param>
    /// <returns>a message arg
    /// </returns>
    public static implicit operator ArgBase(MsgF msg) {
      return new Arg.MsgArg(msg);
    }

    /// <param name="str">the string to be placed in the arg</param>
    /// <returns>a StrArg object wrapping <tt>str</tt></returns>
    public static implicit operator ArgBase(StrID str) {
      return new Arg.StrArg(str);
    }

    public static implicit operator ArgBase(char c) {
      return new Arg.CharArg(c);
    }

    public static implicit operator ArgBase(Name name) {
      return new Arg.StringArg((string)name);
    }

    public static implicit operator ArgBase(Literal literal) {
      return new Arg.StringArg((string)literal);
    }

    /// <arg name="symbol">symbol which can only be mapped after all
    /// other arguments are known and exist as strings.</arg>
    /// <returns>an arg wrapping <arg>symbol</arg></returns>
    /// <seealso cref="Arg.SymbolArg"/>
    public static implicit operator ArgBase(MsgSymbol symbol) {
      return new Arg.SymbolArg(symbol);
    }

    // since array types can be arguments themselves,
    // hide this anomoly from the client.
    private static ArgBase Create_(object o) {
      // Matching on the full type name hits only an exact string array, not an array of a derived
      // type.
      switch (o.GetType().FullName) {
        case "System.String[]":
          return new Arg.StringArg.Arr((string[])o);
        default:
          return Create(o);
      }
    }
    // factory method //
    public static ArgBase Create(object o) {
      // value types
      if (ReferenceEquals(o, null))
        throw new ArgumentNullException();
      // Tests run in this order and each casts through the implicit operator above, so the result
      // is the same as a direct conversion.
      if (o is int)
        return (ArgBase)((int)o);
      if (o is List<int>)
        return (ArgBase)((List<int>)o);
      if (o is int[])
        return (ArgBase)((int[])o);
      if (o is long)
        return (ArgBase)((long)o);
      if (o is List<long>)
        return (ArgBase)((List<long>)o);
      if (o is long[])
        return (ArgBase)((long[])o);
      if (o is DateTime)
        return (ArgBase)((DateTime)o);
      if (o is List<DateTime>)
        return (ArgBase)((List<DateTime>)o);
      if (o is DateTime[])
        return (ArgBase)((DateTime[])o);
      if (o is double)
        return (ArgBase)((double)o);
      if (o is List<double>)
        return (ArgBase)((List<double>)o);
      if (o is double[])
        return (ArgBase)((double[])o);
      if (o is float)
        return (ArgBase)((float)o);
      if (o is List<float>)
        return (ArgBase)((List<float>)o);
      if (o is float[])
        return (ArgBase)((float[])o);
      // object types
      if (o is MsgF)
        return (ArgBase)((MsgF)o);
      if (o is StrID)
        return (ArgBase)((StrID)o);
      if (o is char)
        return (ArgBase)((char)o);
      if (o is Name)
        return (ArgBase)((Name)o);
      if (o is Literal)
        return (ArgBase)((Literal)o);
      if (o is MsgSymbol)
        return (ArgBase)((MsgSymbol)o);
      // Any type without an implicit operator above ends here, including a string, which must be
      // passed as Name or Literal.
      throw new InvalidCastException(String.Format(
        "The passed argument '{0}' is of type {1}, "
        + "which can't be converted to ArgBase", o, o.GetType()));
    }

    /// <summary>
    /// Widens a sequence of ints to an array of longs.
    /// </summary>
    private static long[] longFromInt(IEnumerable<int> arg) {
      // The copy into a list is needed because ConvertAll is a List method; both arrays and lists
      // arrive here.
      var converted = new List<int>(arg);
      return converted.ConvertAll<long>(convInt32ToInt64).ToArray();
    }

    /// <summary>
    /// Widens a sequence of floats to an array of doubles.
    /// </summary>
    private static double[] doubleFromFloat(IEnumerable<float> arg) {
      var converted = new List<float>(arg);
      return converted.ConvertAll<double>(convFloatToDouble).ToArray();
    }

  }// end Argument class
}
