/*
 * Wraps typed values (time stamps, doubles, longs, chars, string IDs, messages, symbols and plain
 * strings) as ArgBase arguments for localized messages. Each argument type has a one-character XML
 * tag, returns its raw value from getValue and writes a culture-independent text through
 * toInvariantString. A static fromXmlString parses element content back into an argument; on
 * failure it returns null and sets err. Most types also have an Arr list variant, tagged with the
 * lowercase letter of the scalar tag, and a lazily created Factory that implements IFactory by
 * delegating to fromXmlString and allocating typed arrays. Formatted builds number and time stamp
 * arguments whose format strings are first stripped of any "{0:...}" wrapper; GetFormattedValue
 * then renders them with the culture from LanguageHelper.GetLanguage and appends an optional units
 * message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using WelsaRia.SingleLineXml;
using Xml = WelsaRia.SingleLineXml.Xml;

namespace Selmerix.Localization
{
	/// <summary>
	/// Holds the argument types as nested classes, and static shorthand creators for them at the
	/// end.
	/// </summary>
	public class Arg
	{
		/// <summary>
		/// Time stamp argument. Its invariant text has millisecond precision, with a space between
		/// date and time, and it parses back through fromXmlString.
		/// </summary>
		public class TimeStamp : ArgBase, ArgBase.ISupportFormatting
		{
			/// <summary>
			/// Uppercase tag for a single value; the list form TimeStamp.Arr uses the lowercase
			/// 'd'.
			/// </summary>
			public const char XML_NAME = 'D';

			private DateTime dt;

			public override char XMLName { get { return XML_NAME; } }


			public TimeStamp(DateTime dt)
			{
				this.dt = dt;
			}
			/// <summary>
			/// A null sFmt leaves HasFormatting false.
			/// </summary>
			public TimeStamp(DateTime dt, string sFmt)
			{
				this.dt = dt;
				this.FormatString = sFmt;
			}

			#region ISupportFormatting
			public string FormatString { get; set; }
			/// <summary>
			/// A null FormatString makes DateTime.ToString use its general pattern for the culture
			/// that LanguageHelper picks for this mode and target.
			/// </summary>
			public string GetFormattedValue(Msg.Mode mode, LanguageTarget target)
			{
				try
				{
					return dt.ToString(FormatString, LanguageHelper.GetLanguage(mode, target));
				}
				catch (FormatException)
				{
					// An invalid format string is not passed on to the caller; the value falls
					// back to DateTime's default text for the current culture.
					return dt.ToString();
				}
			}
			public bool HasFormatting { get { return FormatString != null; } }

			/// <summary>
			/// Time stamps never carry units: these explicit members always read null and drop any
			/// value assigned to them.
			/// </summary>
			ArgBase ArgBase.ISupportFormatting.UnitsMsg { get { return null; } set { /* value ignored */ } }
			Arg.CharArg ArgBase.ISupportFormatting.UnitsSpacer { get { return null; } set { /* value ignored */ } }
			#endregion

			public override object getValue() { return dt; }

			/// <summary>
			/// Accepts two encodings. Text holding an 'x' or 'X' is read as the hexadecimal
			/// DateTime.ToBinary form; any other text must match the fixed 23-character layout that
			/// TryParseDateTime reads.
			/// </summary>
			public static ArgBase fromXmlString(string xmlElementContent, out string err)
			{
				err = null;

				long val;
				string sContent = xmlElementContent;

				int ixHex = -1;
				// Finds the first 'x' or 'X' anywhere in the text, so a "0x" prefix is not
				// required. Any characters before it are ignored.
				for (int i = 0; i < xmlElementContent.Length; i++)
				{
					char c = xmlElementContent[i];
					if (c == 'x' || c == 'X')
					{
						ixHex = i;
						break;
					}
				}

				const NumberStyles HEX_STYLE = NumberStyles.AllowHexSpecifier;

				if (ixHex >= 0)
				{
					// Only the characters after the marker are parsed. AllowHexSpecifier allows no
					// sign, no whitespace and no "0x" prefix.
					sContent = sContent.Substring(ixHex + 1);
					if (!long.TryParse(sContent, HEX_STYLE, NumberFormatInfo.InvariantInfo, out val))
					{
						err = string.Format(
							"Cannot parse '{0}' as a hexadecimal long value (binary representation of a time stamp).",
							xmlElementContent
							);
						return null;
					}
					try
					{
						// FromBinary throws ArgumentException for bit patterns that are not valid
						// DateTime values; the catch turns this into an err message.
						return new TimeStamp(DateTime.FromBinary(val));
					}
					catch (ArgumentException)
					{
						err = string.Format("The value 0x{0:X8} is not valid as a time stamp.", val);
						return null;
					}
				}
				else
				{
					DateTime dt;
					// The text path keeps the whole content, which must be exactly 23 characters
					// long.
					if (!TryParseDateTime(sContent, out dt))
					{
						err = string.Format("Cannot parse '{0}' as a time stamp.", xmlElementContent);
						return null;
					}
					return new TimeStamp(dt);
				}
			}

			/// <summary>
			/// Produces the sortable "s" pattern (yyyy-MM-ddTHH:mm:ss) followed by three-digit
			/// milliseconds, e.g. 42 ms gives ".042". The 'T' stays in this output, unlike
			/// toInvariantString.
			/// </summary>
			private static string FormatDateTime(DateTime dt)
			{
				return dt.ToString("s") + "." + string.Format("{0:000}", dt.Millisecond);
			}
			/// <summary>
			/// Parses yyyy-MM-dd, a 'T' or a space, then HH:mm:ss, a '.', and milliseconds. It
			/// returns false on any length, separator or number mismatch. DateTime's own
			/// constructor checks the ranges.
			/// </summary>
			private static bool TryParseDateTime(string sDt, out DateTime dt)
			{
				dt = new DateTime();

				// Only the length of this pattern is used (23 characters); its letters are never
				// compared against the input.
				const string FORMAT = "yyyy-mm-dd mm:hh:ss.xxx";

				int nReqLength = FORMAT.Length;
				if (sDt.Length != nReqLength)
				{
					return false;
				}

				int yea, mnt, dia, hou, min, sec, mse;
				int ix = 0;

				// Each field is cut by position and the index moves past it. The separator that
				// follows is checked before the field's digits are parsed.
				string sYear = sDt.Substring(ix, 4); ix += 4;
				if (sDt[ix++] != '-') { return false; }
				if (!int.TryParse(sYear, out yea)) { return false; }

				string sMonth = sDt.Substring(ix, 2); ix += 2;
				if (sDt[ix++] != '-') { return false; }
				if (!int.TryParse(sMonth, out mnt)) { return false; }

				string sDay = sDt.Substring(ix, 2); ix += 2;
				// The date and time may be separated by 'T' (as FormatDateTime writes) or by a
				// space (as toInvariantString writes). Any other character falls through to return
				// false.
				char ch = sDt[ix++];
				switch (ch)
				{
					case 'T':
					case ' ':
						if (!int.TryParse(sDay, out dia)) { return false; }

						string sHour = sDt.Substring(ix, 2); ix += 2;
						if (sDt[ix++] != ':') { return false; }
						if (!int.TryParse(sHour, out hou)) { return false; }

						string sMinute = sDt.Substring(ix, 2); ix += 2;
						if (sDt[ix++] != ':') { return false; }
						if (!int.TryParse(sMinute, out min)) { return false; }

						string sSecond = sDt.Substring(ix, 2); ix += 2;
						if (sDt[ix++] != '.') { return false; }
						if (!int.TryParse(sSecond, out sec)) { return false; }

						// Everything after the '.' is read as milliseconds. The length check
						// leaves exactly three characters here.
						string sMillisecond = sDt.Substring(ix);
						if (!int.TryParse(sMillisecond, out mse)) { return false; }

						// Uses DateTime's constructor with Kind left unspecified. Out-of-range
						// parts such as month 13 are rejected by this constructor, not by the
						// checks above.
						dt = new DateTime(yea, mnt, dia, hou, min, sec, mse);
						return true;
				}

				return false;
			}


			/// <summary>
			/// This version is always in the same format, regardless of date or locale.
			/// Precision is to milliseconds only.
			/// </summary>
			/// <param name="sb"></param>
			/// <param name="xmlEncode">Is irrelevant to this type.</param>
			public override void toInvariantString(StringBuilder sb, bool xmlEncode)
			{
				// Remembers where this argument's text starts in sb, because sb may already hold
				// earlier text.
				int sentinel = sb.Length;

				sb.AppendFormat("{0}.{1:000}",
					dt.ToString("s", NumberFormatInfo.InvariantInfo),
					dt.Millisecond
					);

				// In "s" output the 'T' between date and time sits at offset 10. It is replaced
				// with a space so the text matches the layout TryParseDateTime accepts.
				sb[sentinel + /* after "yyyy-MM-dd" */ 10] = ' ';

				return;
			}


			/// <summary>
			/// Same layout as toInvariantString but without milliseconds. The 'T' at offset 10 is
			/// again replaced with a space.
			/// </summary>
			public override void toDefaultString(StringBuilder sb)
			{
				int sentinel = sb.Length;

				sb.Append(this.dt.ToString("s", System.Globalization.CultureInfo.InvariantCulture));
				sb[sentinel + /* after "yyyy-MM-dd" */ 10] = ' ';

				return;
			}

			//=========================  CLASS  =========================
			public class Arr : ArgBase
			{
				/// <summary>
				/// Tag for a list of time stamps. Each element is written with FormatDateTime, so
				/// the 'T' is kept.
				/// </summary>
				public const char XML_NAME = 'd';

				private List<DateTime> dts;

				public override char XMLName { get { return XML_NAME; } }


				/// <summary>
				/// Allocates the typed DateTime array returned by Factory.CreateArray.
				/// </summary>
				public static Array CreateArray(int nSize) { return new DateTime[nSize]; }

				/// <summary>
				/// Copies the sequence into its own list, so later changes to the source do not
				/// affect this argument.
				/// </summary>
				public Arr(IEnumerable<DateTime> dts)
				{
					this.dts = new List<DateTime>(dts);
				}

				/// <summary>
				/// Returns the internal list itself, not a copy.
				/// </summary>
				public override object getValue()
				{
					return this.dts;
				}

				/// <summary>
				/// Writes "(a,b,...)". An empty list gives "()" because last is -1 and no comma is
				/// emitted.
				/// </summary>
				public override void toInvariantString(StringBuilder sb, bool xmlEncode)
				{
					const string FORMAT = "yyyy-mm-dd mm:hh:ss.xxx";

					// 23 characters per time stamp plus one for the comma. This is only a capacity
					// hint; the appends grow sb as needed.
					int nReqExtra = FORMAT.Length + 1/* for comma */;
					sb.EnsureCapacity(1 + this.dts.Count * nReqExtra);

					sb.Append("(");
					int i = 0, last = this.dts.Count - 1;
					foreach (DateTime dt in this.dts)
					{
						sb.Append(TimeStamp.FormatDateTime(dt));

						// Adds a comma after every element except the last.
						if (i++ != last)
						{
							sb.Append(",");
						}
					}
					sb.Append(")");
				}
			}
			//=========================  CLASS  =========================
			public class Factory : IFactory
			{
				/// <summary>
				/// Allocates a DateTime[] of length n.
				/// </summary>
				public Array CreateArray(int n) { return Arr.CreateArray(n); }

				public ArgBase FromXmlString(string xmlElementContent, out string err)
				{
					return TimeStamp.fromXmlString(xmlElementContent, out err);
				}


				/// <summary>
				/// Created on the first Get call and reused by every later call.
				/// </summary>
				private static Factory s_instance;

				public static Factory Get()
				{
					if (s_instance == null)
					{
						s_instance = new Factory();
					}
					return s_instance;
				}
			}
		}


		//=============================================================================
		//								CLAZZ
		//=============================================================================
		public class FloatNum : ArgBase, ArgBase.ISupportFormatting
		{
			/// <summary>
			/// Double argument. It can carry a .NET numeric format string and an optional units
			/// message, which is appended after the formatted value.
			/// </summary>
			public const char XML_NAME = 'F';

			private double d;

			public override char XMLName { get { return XML_NAME; } }

			public FloatNum(double val)
			{
				this.d = val;
				this.FormatString = null;
			}
			public FloatNum(double val, string sFmt)
			{
				this.d = val;
				this.FormatString = sFmt;
			}
			/// <summary>
			/// The units message is wrapped with ArgBase.Create. A spacer of '\0' means no spacer.
			/// The spacer is ignored when unitsMsg is null.
			/// </summary>
			public FloatNum(double val, string sFmt, Msg unitsMsg, char unitsSpacer)
			{
				this.d = val;
				this.FormatString = sFmt;
				if (unitsMsg != null)
				{
					this.UnitsMsg = ArgBase.Create(unitsMsg);
					if (unitsSpacer != '\0')
					{
						this.UnitsSpacer = new CharArg(unitsSpacer);
					}
				}
			}

			#region ISupportFormatting
			public string FormatString { get; set; }
			/// <summary>
			/// Formats with the culture for this mode and target. When UnitsMsg wraps a Msg, its
			/// human-readable text is appended, preceded by the spacer char if one is set. For
			/// example, with format "0.0", a space spacer and a units message rendering "kg", the
			/// value 2.25 gives "2.3 kg" under a culture using '.'.
			/// </summary>
			public string GetFormattedValue(Msg.Mode mode, LanguageTarget target)
			{
				try
				{
					string s = d.ToString(this.FormatString, LanguageHelper.GetLanguage(mode, target));
					// The pattern match also skips units whose wrapped value is not a Msg.
					if (this.UnitsMsg != null
					&&  this.UnitsMsg.getValue() is Msg msgUnits
					)
					{
						string sUnits = msgUnits.MakeHumanReadableString(mode, target);
						if (this.UnitsSpacer != null)
						{
							s += this.UnitsSpacer.getValue();
						}
						s += sUnits;
					}
					return s;
				}
				catch (FormatException)
				{
					// On a bad format string, the current-culture default text is returned without
					// units.
					return d.ToString();
				}
			}
			/// <summary>
			/// Only a format string counts here; unlike IntNum, units on their own do not make
			/// HasFormatting true.
			/// </summary>
			public bool HasFormatting { get { return FormatString != null; } }
			public ArgBase UnitsMsg { get; set; }
			public CharArg UnitsSpacer { get; set; }
			#endregion

			public override object getValue() { return d; }

			/// <summary>
			/// Allows a leading sign, a decimal point and an exponent, read with invariant rules.
			/// "-1.5e3" gives -1500. Whitespace, thousands separators and "NaN" are rejected.
			/// </summary>
			public static ArgBase fromXmlString(string xmlElementContent, out string err)
			{
				err = null;

				double val;
				if (!double.TryParse(xmlElementContent,
					NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent,
					NumberFormatInfo.InvariantInfo,
					out val))
				{
					err = string.Format("Cannot parse '{0}' as a floating point value. (Whitespace is not permitted.)",
						xmlElementContent);
					return null;
				}
				return new FloatNum(val);
			}

			/// <summary>
			/// For FloatNum this has no side effects with positions or sentinels.
			/// </summary>
			public override void toInvariantString(StringBuilder sb, bool xmlEncode)
			{
				sb.Append(d.ToString(NumberFormatInfo.InvariantInfo));
			}

			public class Arr : ArgBase
			{
				/// <summary>
				/// Tag for a list of doubles, written as "(v1,v2,...)" with invariant number text.
				/// </summary>
				public const char XML_NAME = 'f';

				private List<double> vals;
				
				public override char XMLName { get { return XML_NAME; } }

				public static Array CreateArray(int nSize) { return new double[nSize]; }

				public Arr(IEnumerable<double> vals)
				{
					this.vals = new List<double>(vals);
				}

				public override object getValue()
				{
					return this.vals;
				}

				public override void toInvariantString(StringBuilder sb, bool xmlEncode)
				{
					// Asks for about 16 extra characters per value beyond the current capacity.
					// This is only a capacity hint.
					sb.EnsureCapacity(sb.Capacity + this.vals.Count * 16);
					sb.Append("(");
					int i = 0, last = this.vals.Count - 1;
					foreach (double val in this.vals)
					{
						sb.Append(val.ToString(NumberFormatInfo.InvariantInfo));

						if (i++ != last)
						{
							sb.Append(",");
						}
					}
					sb.Append(")");
				}
			}
			//===============================================================
			public class Factory : IFactory
			{
				/// <summary>
				/// Allocates a double[] of length n.
				/// </summary>
				public Array CreateArray(int n) { return Arr.CreateArray(n); }

				public ArgBase FromXmlString(string xmlElementContent, out string err)
				{
					return FloatNum.fromXmlString(xmlElementContent, out err);
				}

				private static Factory s_instance;

				public static Factory Get()
				{
					if (s_instance == null)
					{
						s_instance = new Factory();
					}
					return s_instance;
				}
			}
		}

		//=============================================================================
		//								CLAZZ
		//=============================================================================
		public class IntNum : ArgBase, ArgBase.ISupportFormatting
		{
			/// <summary>
			/// Long argument with the same formatting and units behaviour as FloatNum.
			/// </summary>
			public const char XML_NAME = 'N';

			private long val;

			public override char XMLName { get { return XML_NAME; } }

			public IntNum(long val)
			{
				this.val = val;
			}
			public IntNum(long val, string sFmt)
			{
				this.val = val;
				this.FormatString = sFmt;
			}
			public IntNum(long val, string sFmt, Msg unitsMsg, char unitsSpacer)
			{
				this.val = val;
				this.FormatString = sFmt;
				if (unitsMsg != null)
				{
					this.UnitsMsg = ArgBase.Create(unitsMsg);
					if (unitsSpacer != '\0')
					{
						this.UnitsSpacer = new CharArg(unitsSpacer);
					}
				}
			}

			#region ISupportFormatting
			public string FormatString { get; set; }
			/// <summary>
			/// True when either a format string or a units message is present.
			/// </summary>
			public bool HasFormatting { get { return FormatString != null || UnitsMsg != null; } }
			public ArgBase UnitsMsg { get; set; }
			public CharArg UnitsSpacer { get; set; }
			/// <summary>
			/// Works like FloatNum.GetFormattedValue. With a null format the culture's default
			/// integer text is used, and any units are still appended.
			/// </summary>
			public string GetFormattedValue(Msg.Mode mode, LanguageTarget target)
			{
				try
				{
					string s = this.val.ToString(this.FormatString, LanguageHelper.GetLanguage(mode, target));
					if (this.UnitsMsg != null 
					&&  this.UnitsMsg.getValue() is Msg msgUnits)
					{
						string sUnits = msgUnits.MakeHumanReadableString(mode, target);
						if (this.UnitsSpacer != null)
						{
							s += this.UnitsSpacer.getValue();
						}
						s += sUnits;
					}
					return s;
				}
				catch (FormatException)
				{
					return this.val.ToString();
				}
			}
			#endregion

			public override object getValue() { return val; }

			/// <summary>
			/// For Int this has no side effects with positions or sentinels.
			/// </summary>
			public override void toInvariantString(StringBuilder sb, bool xmlEncode)
			{
				sb.Append(this.val.ToString(NumberFormatInfo.InvariantInfo));
			}

			/// <summary>
			/// Only a leading sign is allowed, under invariant rules. "+42" and "-7" parse; " 42",
			/// "4,200" and "1e3" do not.
			/// </summary>
			public static ArgBase fromXmlString(string xmlElementContent, out string err)
			{
				err = null;

				long val;
				if (!long.TryParse(xmlElementContent, NumberStyles.AllowLeadingSign, NumberFormatInfo.InvariantInfo, out val))
				{
					err = string.Format("Cannot parse '{0}' as an integer value. " +
						"(Whitespace is not permitted.)",
						xmlElementContent);
					return null;
				}
				return new IntNum(val);
			}
			//===========================================================================
			public class Arr : ArgBase
			{
				/// <summary>
				/// Tag for a list of longs. Comma-separated invariant text inside parentheses.
				/// </summary>
				public const char XML_NAME = 'n';

				private List<long> vals;

				public override char XMLName { get { return XML_NAME; } }

				public static Array CreateArray(int nSize) { return new long[nSize]; }

				public Arr(IEnumerable<long> vals)
				{
					this.vals = new List<long>(vals);
				}

				public override object getValue()
				{
					return this.vals;
				}

				public override void toInvariantString(StringBuilder sb, bool xmlEncode)
				{
					sb.Append("(");
					// Capacity hint of about 16 characters per value. It runs after "(" has been
					// appended, which has no effect on the output.
					sb.EnsureCapacity(sb.Capacity + this.vals.Count * 16);
					int i = 0, last = this.vals.Count - 1;
					foreach (long val in this.vals)
					{
						sb.Append(val.ToString(NumberFormatInfo.InvariantInfo));

						if (i++ != last)
						{
							sb.Append(",");
						}
					}
					sb.Append(")");
				}
			}
			//==========================================================================
			public class Factory : IFactory
			{
				/// <summary>
				/// Allocates a long[] of length n.
				/// </summary>
				public Array CreateArray(int n) { return Arr.CreateArray(n); }

				public ArgBase FromXmlString(string xmlElementContent, out string err)
				{
					return IntNum.fromXmlString(xmlElementContent, out err);
				}

				private static Factory s_instance;
				public static Factory Get()
				{
					if (s_instance == null)
					{
						s_instance = new Factory();
					}
					return s_instance;
				}
			}
		}

		//=============================================================================
		//								CLAZZ
		//=============================================================================
		public class CharArg : ArgBase
		{
			/// <summary>
			/// Single character argument.
			/// </summary>
			public const char XML_NAME = 'C';

			private char val;

			public override char XMLName { get { return XML_NAME; } }

			public CharArg(char val)
			{
				this.val = val;
			}

			public override object getValue() { return this.val; }

			/// <summary>
			/// In XML mode the char is written by Xml.charToXmlContent. Otherwise it is wrapped in
			/// single quotes with no escaping, so a quote char appears as '''.
			/// </summary>
			public override void toInvariantString(StringBuilder sb, bool xmlEncode)
			{
				if (xmlEncode)
				{
					Xml.charToXmlContent(this.val, sb);
				}
				else
				{
					sb.Append("'");
					sb.Append(this.val);
					sb.Append("'");
				}
			}

			/// <summary>
			/// Decoding is delegated to Xml.xmlContentToChar. Success is judged only by err staying
			/// null; the returned char is ignored otherwise.
			/// </summary>
			public static ArgBase fromXmlString(string xmlElementContent, out string err)
			{
				err = null;

				var sb = new StringBuilder();
				var ch = Xml.xmlContentToChar(xmlElementContent, sb, out err);
				if (err != null)
				{
					return null;
				}
				return new CharArg(ch);
			}
			//===========================================================================
			public class Arr : ArgBase
			{
				/// <summary>
				/// Tag for a list of chars. Each element is written like a single CharArg,
				/// separated by commas inside parentheses.
				/// </summary>
				public const char XML_NAME = 'c';

				private List<char> vals;

				public override char XMLName { get { return Arr.XML_NAME; } }

				public static Array CreateArray(int nSize) { return new char[nSize]; }

				public Arr(IEnumerable<char> vals)
				{
					this.vals = new List<char>(vals);
				}

				public override object getValue()
				{
					return this.vals;
				}

				public override void toInvariantString(StringBuilder sb, bool xmlEncode)
				{
					sb.Append("(");
					// Capacity hint of about 6 characters per char, covering quotes or short XML
					// escapes.
					sb.EnsureCapacity(sb.Capacity + this.vals.Count * 6);
					int i = 0, last = this.vals.Count - 1;
					foreach (char val in this.vals)
					{
						if (xmlEncode)
						{
							Xml.charToXmlContent(val, sb);
						}
						else
						{
							sb.Append("'");
							sb.Append(val);
							sb.Append("'");
						}

						if (i++ != last)
						{
							sb.Append(",");
						}
					}
					sb.Append(")");
				}
			}
			//===========================================================================
			public class Factory : IFactory
			{
				/// <summary>
				/// Allocates a char[] of length n.
				/// </summary>
				public Array CreateArray(int n) { return Arr.CreateArray(n); }

				public ArgBase FromXmlString(string xmlElementContent, out string err)
				{
					return CharArg.fromXmlString(xmlElementContent, out err);
				}

				private static Factory s_instance;
				public static Factory Get()
				{
					if (s_instance == null)
					{
						s_instance = new Factory();
					}
					return s_instance;
				}
			}
		}

		/// <summary>
		/// Argument holding a StrID. Its invariant text is the ID name, and parsing resolves a name
		/// back through StrInternal.
		/// </summary>
		public class StrArg : ArgBase
		{
			public const char XML_NAME = 'S';

			private StrID str;

			public override char XMLName { get { return XML_NAME; } }

			public StrArg(StrID str)
			{
				this.str = str;
			}

			public override object getValue() { return this.str; }

			/// <summary>
			/// Typed accessor for the same StrID that getValue returns as object.
			/// </summary>
			public StrID get() { return this.str; }

			public override void toInvariantString(StringBuilder sb, bool xmlEncode)
			{
				// Writes only the IDName, with no quoting or XML encoding, whatever xmlEncode is.
				sb.Append(str.IDName);
			}

			public static ArgBase fromXmlString(string xmlElementContent, out string err)
			{
				// StrInternal._fromIDName does the lookup, starting at position 0 of the content,
				// and reports failures through err.
				return StrInternal._fromIDName(xmlElementContent, 0, out err);
			}
			//===========================================================================
			public class Factory : IFactory
			{
				/// <summary>
				/// There is no list form of StrArg, so this factory throws instead of allocating.
				/// </summary>
				public Array CreateArray(int n) { throw new NotSupportedException("Arrays of Str are not supported"); }

				public ArgBase FromXmlString(string xmlElementContent, out string err)
				{
					return StrArg.fromXmlString(xmlElementContent, out err);
				}

				private static Factory s_instance;
				public static Factory Get()
				{
					if (s_instance == null)
					{
						s_instance = new Factory();
					}
					return s_instance;
				}
			}
		}


		//=============================================================================
		//								CLAZZ
		//=============================================================================
		public class MsgArg : ArgBase
		{
			/// <summary>
			/// Argument wrapping a MsgF. Its invariant text is the message's token string, and
			/// parsing is done by MsgF.fromXmlString.
			/// </summary>
			public const char XML_NAME = 'M';

			private MsgF msg;

			public override char XMLName { get { return XML_NAME; } }

			public MsgArg(MsgF msg)
			{
				this.msg = msg;
			}

			public override object getValue() { return this.msg; }

			/// <summary>
			/// Built once by the static constructor: a "Msg" node holding one empty "ID" leaf.
			/// </summary>
			private static Xml.Element.Node templateRoot;
			static MsgArg()
			{
				var l = new List<Xml.Element>();
				l.Add(new Xml.Element.Leaf("ID", ""));
				templateRoot = new Xml.Element.Node("Msg", l);
			}

			public static ArgBase fromXmlString(string xmlElementContent, out string err)
			{
				return MsgF.fromXmlString(xmlElementContent, out err);
			}

			public override void toInvariantString(StringBuilder sb, bool xmlEncode)
			{
				// xmlEncode is not used; the message writes its own token string into sb.
				this.msg.makeTokenString(sb);
			}
			//=========================================================================
			public class Arr : ArgBase
			{
				/// <summary>
				/// Tag for a list of messages, written as "(tok1,tok2,...)" from each message's
				/// token string.
				/// </summary>
				public const char XML_NAME = 'm';

				private List<MsgF> msgs;

				public override char XMLName { get { return XML_NAME; } }

				public static Array CreateArray(int nSize) { return new MsgF[nSize]; }

				public Arr(IEnumerable<MsgF> msgs)
				{
					this.msgs = new List<MsgF>(msgs);
				}

				public override object getValue()
				{
					// Returns a new array copied from the list, unlike most other Arr types, which
					// return their internal list.
					return this.msgs.ToArray();
				}

				public override void toInvariantString(StringBuilder sb, bool xmlEncode)
				{
					sb.Append("(");
					int i = this.msgs.Count - 1;
					// i holds the last index, so a comma follows every element but the last. An
					// empty list writes "()".
					for (int k = 0; k < this.msgs.Count; k++)
					{
						this.msgs[k].makeTokenString(sb);
						if (k < i)
						{
							sb.AppendFormat(",");
						}
					}
					sb.AppendFormat(")");
				}
			}
			//=========================================================================//
			public class Factory : IFactory
			{
				/// <summary>
				/// Allocates a MsgF[] of length n.
				/// </summary>
				public Array CreateArray(int n) { return Arr.CreateArray(n); }

				public ArgBase FromXmlString(string xmlElementContent, out string err)
				{
					return MsgArg.fromXmlString(xmlElementContent, out err);
				}

				private static Factory s_instance;
				public static Factory Get()
				{
					if (s_instance == null)
					{
						s_instance = new Factory();
					}
					return s_instance;
				}
			}
		}


		//=============================================================================
		//								CLAZZ
		//=============================================================================
		public class SymbolArg : ArgBase
		{
			/// <summary>
			/// Argument wrapping a MsgSymbol. It is built the same way as MsgArg, but tagged 'Y'.
			/// </summary>
			public const char XML_NAME = 'Y';

			private MsgSymbol msg;

			public override char XMLName { get { return XML_NAME; } }

			public SymbolArg(MsgSymbol msg)
			{
				this.msg = msg;
			}

			public override object getValue() { return this.msg; }

			/// <summary>
			/// Built once by the static constructor: a "Symbol" node holding one empty "ID" leaf.
			/// </summary>
			private static Xml.Element.Node templateRoot;
			static SymbolArg()
			{
				var l = new List<Xml.Element>();
				l.Add(new Xml.Element.Leaf("ID", ""));
				templateRoot = new Xml.Element.Node("Symbol", l);
			}

			public static ArgBase fromXmlString(string xmlElementContent, out string err)
			{
				var symbol = MsgSymbol.fromXmlString(xmlElementContent, out err);
				// MsgSymbol.fromXmlString signals failure with null and has already set err, so
				// null is returned as is.
				if (symbol == null)
				{
					return null;
				}
				return new SymbolArg(symbol);
			}

			public override void toInvariantString(StringBuilder sb, bool xmlEncode)
			{
				this.msg.makeTokenString(sb);
			}
			//===========================================================================
			public class Arr : ArgBase
			{
				public const char XML_NAME = 'y';

				private List<MsgSymbol> msgs;

				public override char XMLName { get { return XML_NAME; } }

				public static Array CreateArray(int nSize) { return new MsgSymbol[nSize]; }

				public Arr(IEnumerable<MsgSymbol> msgs)
				{
					this.msgs = new List<MsgSymbol>(msgs);
				}

				public override object getValue()
				{
					// Like MsgArg.Arr, it hands out a fresh array copy rather than the list.
					return this.msgs.ToArray();
				}

				public override void toInvariantString(StringBuilder sb, bool xmlEncode)
				{
					sb.Append("(");
					int i = this.msgs.Count - 1;
					for (int k = 0; k < this.msgs.Count; k++)
					{
						this.msgs[k].makeTokenString(sb);
						if (k < i)
						{
							sb.AppendFormat(",");
						}
					}
					sb.AppendFormat(")");
				}
			}
			//===========================================================================
			public class Factory : IFactory
			{
				/// <summary>
				/// Allocates a MsgSymbol[] of length n.
				/// </summary>
				public Array CreateArray(int n) { return Arr.CreateArray(n); }

				public ArgBase FromXmlString(string xmlElementContent, out string err)
				{
					return SymbolArg.fromXmlString(xmlElementContent, out err);
				}

				private static Factory s_instance;
				public static Factory Get()
				{
					if (s_instance == null)
					{
						s_instance = new Factory();
					}
					return s_instance;
				}
			}
		}

		/// <summary>
		/// Free-text string argument. Its XML content is decoded on parse and encoded on output.
		/// </summary>
		public class StringArg : ArgBase
		{
			public const char XML_NAME = 'U';

			private string s;

			public override char XMLName { get { return XML_NAME; } }

			public StringArg(string s)
			{
				this.s = s;
			}

			public override object getValue() { return this.s; }

			public static ArgBase fromXmlString(string xmlElementContent, out string err)
			{
				// Reserves a little more than the content length for the decoded text.
				// Xml.xmlContentToString returns false and sets err on bad content.
				var sb = new StringBuilder(xmlElementContent.Length + 30);
				if (!Xml.xmlContentToString(xmlElementContent, sb, out err))
				{
					return null;
				}

				return new StringArg(sb.ToString());
			}

			public override void toInvariantString(StringBuilder sb, bool xmlEncode)
			{
				if (xmlEncode)
				{
					// XML mode delegates all output to Xml.stringToXmlContent with true. Otherwise
					// the text is wrapped in double quotes without escaping, so embedded quotes
					// are written as they stand.
					Xml.stringToXmlContent(this.s, sb, true);
				}
				else
				{
					sb.Append("\"" + s + "\"");
				}
			}
			public override void toDefaultString(StringBuilder sb)
			{
				// Appends the raw string, with no quotes or encoding.
				sb.Append(s);
			}
			//=========================================================================
			public class Arr : ArgBase
			{
				/// <summary>
				/// Tag for a list of strings.
				/// </summary>
				public const char XML_NAME = 'u';

				private List<string> ss;

				public override char XMLName { get { return XML_NAME; } }

				public static Array CreateArray(int nSize) { return new string[nSize]; }

				public Arr(IEnumerable<string> ss)
				{
					this.ss = new List<string>(ss);
				}

				public override object getValue()
				{
					return this.ss;
				}

				public override void toInvariantString(StringBuilder sb, bool xmlEncode)
				{
					int moreCapacity = 0;
					foreach (var s in ss)
					{
						// Reserves each string's length plus 30 characters for quotes and XML
						// escapes. A null element would throw here on Length.
						moreCapacity += s.Length + /* extra for " chars and possibly xml expansion */ 30;
					}
					sb.EnsureCapacity(sb.Capacity + moreCapacity);

					sb.Append("(");
					{
						int syze = ss.Count;
						int i = 0, last = syze - 1;
						foreach (var str in ss)
						{
							// The list writes the double quotes itself and passes false to
							// stringToXmlContent. A single StringArg passes true.
							sb.Append("\"");
							if (xmlEncode)
							{
								Xml.stringToXmlContent(str, sb, false);
							}
							else
							{
								sb.Append(str);
							}
							sb.Append("\"");
							if (i++ != last)
							{
								sb.Append(",");
							}
						}
						sb.Append(")");
					}
				}
			}
			//=======================================================================
			public class Factory : IFactory
			{
				/// <summary>
				/// Allocates a string[] of length n.
				/// </summary>
				public Array CreateArray(int n) { return Arr.CreateArray(n); }

				public ArgBase FromXmlString(string xmlElementContent, out string err)
				{
					return StringArg.fromXmlString(xmlElementContent, out err);
				}

				private static Factory s_instance;
				public static Factory Get()
				{
					if (s_instance == null)
					{
						s_instance = new Factory();
					}
					return s_instance;
				}
			}
		}



		//============================================================

		//============================================================

		//============================================================
		public static Arg.TimeStamp.Arr Ts(params DateTime[] dts)
		{
			// Ts, Fs and Ns copy the params array into the matching Arr list argument. Passing no
			// values gives an empty list, written as "()".
			return new Arg.TimeStamp.Arr(dts);
		}

		public static Arg.FloatNum.Arr Fs(params double[] vals)
		{
			return new Arg.FloatNum.Arr(vals);
		}

		public static Arg.IntNum.Arr Ns(params long[] vals)
		{
			return new Arg.IntNum.Arr(vals);
		}

		//============================================================
		public static TimeStamp T(DateTime dt)
		{
			return new TimeStamp(dt);
		}

		/// <summary>
		/// Each read makes a new argument holding the local time at that moment, so two reads can
		/// differ.
		/// </summary>
		public static TimeStamp Now
		{
			get
			{
				return new TimeStamp(DateTime.Now);
			}
		}

		public static FloatNum F(double val)
		{
			return new FloatNum(val);
		}
		/// <summary>
		/// The float is widened to double, so its binary value shows in full precision: 0.1f
		/// becomes about 0.100000001490116.
		/// </summary>
		public static FloatNum F(float val)
		{
			return new FloatNum(val);
		}

		/// <summary>
		/// The int is widened to long; the value does not change.
		/// </summary>
		public static IntNum N(int val)
		{
			return new IntNum(val);
		}
		public static IntNum N(long val)
		{
			return new IntNum(val);
		}

		//============================================================
		public static StrArg S(StrID str)
		{
			return new StrArg(str);
		}

		public static MsgArg M(MsgF msg)
		{
			return new MsgArg(msg);
		}
		/// <summary>
		/// Packs the messages into a MsgArg.Arr, which copies them into its own list.
		/// </summary>
		public static MsgArg.Arr Ms(params MsgF[] msgs)
		{
			return new MsgArg.Arr(msgs);
		}

		public static SymbolArg Y(MsgSymbol msg)
		{
			return new SymbolArg(msg);
		}
		public static SymbolArg.Arr Ys(params MsgSymbol[] msgs)
		{
			return new SymbolArg.Arr(msgs);
		}

		//============================================================
		public static StringArg Str(string s) { return new StringArg(s); }
		/// <summary>
		/// Str, Name, UserString, Env, Prg and TokenString all build the same StringArg from the
		/// input, unchanged; only the name at the call site differs. The plural forms build
		/// StringArg.Arr.
		/// </summary>
		public static StringArg Name(string s) { return new StringArg(s); }

		public static StringArg UserString(string s)
		{
			return new StringArg(s);
		}
		public static StringArg.Arr UserStrings(params string[] ss)
		{
			return new StringArg.Arr(ss);
		}
		public static StringArg Env(string s)
		{
			return new StringArg(s);
		}
		public static StringArg Prg(string s)
		{
			return new StringArg(s);
		}

		public static StringArg TokenString(string s)
		{
			return new StringArg(s);
		}
		public static StringArg.Arr TokenStrings(params string[] ss)
		{
			return new StringArg.Arr(ss);
		}
	}

	//============================================================

	//============================================================

	//============================================================

	public class Formatted
	{
		/// <summary>
		/// Turns a composite format such as "{0:0.000}" into the bare pattern "0.000". Any other
		/// string, including null, is returned unchanged.
		/// </summary>
		private static string ConditionFormat(string sFmt)
		{
			//optimistically, the user has specified a full format such as "{0:0.00}":
			//e.g.: unit.log("{0:0.000}", 1.23456);
			if (sFmt != null)
			{
				int ixBegin = sFmt.IndexOf(':');
				//the ixBegin > 0 skips the special case of ":" as the formatting string itself
				if (ixBegin > 0 && char.IsDigit(sFmt[ixBegin - 1]))
				{
					// Runs only when a ':' follows a digit at index one or later. "{0:0.000}" has
					// ':' at 2 after '0', so it is cut to "{0:0.000" at the last '}' and then to
					// "0.000". "HH:mm" is kept because 'H' is not a digit, and ":" alone is kept
					// because its ':' is at index 0. A bare "00:00" is also cut, giving "00".
					int ixEnd = sFmt.LastIndexOf('}');
					if (ixEnd >= 0)
					{
						sFmt = sFmt.Substring(0, ixEnd);
					}
					// If there is no '}', only the text before and including the ':' is removed:
					// "{0:N2" gives "N2".
					sFmt = sFmt.Substring(ixBegin + 1);
				}
			}
			return sFmt;
		}

		/// <summary>
		/// The MsgF and MsgSymbol overloads pass the units message to the FloatNum constructor,
		/// which wraps it with ArgBase.Create.
		/// </summary>
		public static Arg.FloatNum Number(double v, string sFmt, MsgF unitsMsg, char unitsSpacer)
		{
			sFmt = ConditionFormat(sFmt);
			return new Selmerix.Localization.Arg.FloatNum(v, sFmt, unitsMsg, unitsSpacer);
		}
		public static Arg.FloatNum Number(double v, string sFmt, MsgSymbol unitsMsg, char unitsSpacer)
		{
			sFmt = ConditionFormat(sFmt);
			return new Selmerix.Localization.Arg.FloatNum(v, sFmt, unitsMsg, unitsSpacer);
		}
		/// <summary>
		/// A Literal is first turned into a Msg by Msg.L, then handled like the other units
		/// overloads.
		/// </summary>
		public static Arg.FloatNum Number(double v, string sFmt, Literal unitsMsg, char unitsSpacer)
		{
			sFmt = ConditionFormat(sFmt);
			return new Selmerix.Localization.Arg.FloatNum(v, sFmt, Msg.L(unitsMsg), unitsSpacer);
		}

		public static Arg.IntNum Number(long v, string sFmt, MsgF unitsMsg, char unitsSpacer)
		{
			sFmt = ConditionFormat(sFmt);
			return new Selmerix.Localization.Arg.IntNum(v, sFmt, unitsMsg, unitsSpacer);
		}
		public static Arg.IntNum Number(long v, string sFmt, MsgSymbol unitsMsg, char unitsSpacer)
		{
			sFmt = ConditionFormat(sFmt);
			return new Selmerix.Localization.Arg.IntNum(v, sFmt, unitsMsg, unitsSpacer);
		}
		public static Arg.IntNum Number(long v, string sFmt, Literal unitsMsg, char unitsSpacer)
		{
			sFmt = ConditionFormat(sFmt);
			return new Selmerix.Localization.Arg.IntNum(v, sFmt, Msg.L(unitsMsg), unitsSpacer);
		}

		public static Arg.FloatNum Number(double v, string sFmt)
		{
			sFmt = ConditionFormat(sFmt);
			return new Selmerix.Localization.Arg.FloatNum(v, sFmt);
		}
		public static Arg.IntNum Number(long v, string sFmt)
		{
			sFmt = ConditionFormat(sFmt);
			// Builds an IntNum with no units message and no spacer; only the format is kept.
			return new Selmerix.Localization.Arg.IntNum(v, sFmt, null, '\0');
		}

		/// <summary>
		/// The format is normalised like a number format. An invalid result makes GetFormattedValue
		/// fall back to the default date text.
		/// </summary>
		public static Arg.TimeStamp TimeStamp(DateTime dt, string sFmt)
		{
			sFmt = ConditionFormat(sFmt);
			return new Selmerix.Localization.Arg.TimeStamp(dt, sFmt);
		}
	}
}
