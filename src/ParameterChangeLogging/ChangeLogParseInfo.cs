/*
 * Turns parameter values into change-log text and reads that text back, with one subclass for each
 * display type. ForType picks a subclass from a value's runtime type. FormatParseInfo writes a
 * "DisplayType:details" header, and the static TryParse reads it back by handing the text after
 * the colon to the reader that the static constructor registered for that display type. Each
 * subclass's FormatValue writes a value as text, and its TryParseValue turns that text into a
 * ChangeLogItem. Most subclasses write a null value as the marker "(null)", and every
 * TryParseValue rejects that marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Misc.Text;
using System.Drawing;
using System.Globalization;
using Misc.Exceptions;
using Misc.Enumerations;
using Misc.GUI;
using Selmerix.Localization;

using Str = Selmerix.Localization.Str;
using Misc.Math;
using LimitsLib.Constraints2;
using ParameterLib.RetroSpec;

namespace ParameterChangeLogging
{
    /// <summary>
    /// Each instance describes how values of one display type are written and read. The display
    /// type is fixed by the subclass constructor and never changes.
    /// </summary>
    public abstract class ChangeLogParseInfo
    {
        private readonly ChangeLogDisplayType m_displayType;

        protected abstract string FormatSpecificParseInfo();

        /// <summary>
        /// Has the same signature as each subclass's internal static TryParseSpecificInfo. The
        /// string it receives is the text after the first colon of a header.
        /// </summary>
        private delegate bool TryParser(string s, out ChangeLogParseInfo val);

        /// <summary>
        /// Maps each display type to the reader that rebuilds its parse info. It is filled once in
        /// the static constructor and only read afterwards.
        /// </summary>
        private static Dictionary<ChangeLogDisplayType, TryParser> s_parsers;

        /// <summary>
        /// Registers ten readers, one per display type. Dictionary.Add throws on a duplicate key,
        /// so each display type may appear only once. A new subclass needs its own line here, or
        /// TryParse will fall back to the Unparsed reader.
        /// </summary>
        static ChangeLogParseInfo()
        {
            s_parsers = new Dictionary<ChangeLogDisplayType, TryParser>();
            s_parsers.Add(ChangeLogDisplayType.Unparsed, ChangeLogParseInfo_Unparsed.TryParseSpecificInfo);
            s_parsers.Add(ChangeLogDisplayType.IntegerNumber, ChangeLogParseInfo_Integer.TryParseSpecificInfo);
            s_parsers.Add(ChangeLogDisplayType.FractionalNumber, ChangeLogParseInfo_Fractional.TryParseSpecificInfo);
            s_parsers.Add(ChangeLogDisplayType.Enum, ChangeLogParseInfo_Enum.TryParseSpecificInfo);
            s_parsers.Add(ChangeLogDisplayType.Boolean, ChangeLogParseInfo_Boolean.TryParseSpecificInfo);
            s_parsers.Add(ChangeLogDisplayType.Color, ChangeLogParseInfo_Color.TryParseSpecificInfo);
            s_parsers.Add(ChangeLogDisplayType.Tolerance, ChangeLogParseInfo_Tolerance.TryParseSpecificInfo);
            s_parsers.Add(ChangeLogDisplayType.TrackbarValue, ChangeLogParseInfo_TrackbarValue.TryParseSpecificInfo);
            s_parsers.Add(ChangeLogDisplayType.InternalValueChanged, ChangeLogParseInfo_InternalChange.TryParseSpecificInfo);
            s_parsers.Add(ChangeLogDisplayType.ArchiveRevision, ChangeLogParseInfo_ArchiveRevision.TryParseSpecificInfo);
        }


        /// <summary>
        /// InternalValueChanged is never chosen by ForType, so callers ask for it explicitly
        /// through this method.
        /// </summary>
        public static ChangeLogParseInfo ForInternalChange()
        {
            return new ChangeLogParseInfo_InternalChange();
        }

        /// <summary>
        /// The checks run in order and the first match wins. For example, typeof(int) ends in the
        /// numeric branch and gives Integer when isInteger holds. Both a null type and a type that
        /// matches no branch get Unparsed, so this method always returns an instance.
        /// </summary>
        public static ChangeLogParseInfo ForType(Type t)
        {
            if (t == null)
            {
                return new ChangeLogParseInfo_Unparsed();
            }
            else if (t.IsEnum)
            {
                return new ChangeLogParseInfo_Enum(t);
            }
            else if (t == typeof(bool))
            {
                return new ChangeLogParseInfo_Boolean();
            }
            else if (t == typeof(Color))
            {
                return new ChangeLogParseInfo_Color();
            }
            else if (Misc.Math.NumberType.isNumericPrimitive(t))
            {
                if (Misc.Math.NumberType.isInteger(t))
                {
                    return new ChangeLogParseInfo_Integer();
                }
                else
                {
                    return new ChangeLogParseInfo_Fractional();
                }
            }
            else if (t == typeof(LimitsLib.Constraints2.ToleranceIntervalWithNominal2) ||
                     t.IsSubclassOf(typeof(LimitsLib.Constraints2.ToleranceIntervalWithNominal2)))
            {
                return new ChangeLogParseInfo_Tolerance();
            }
            else if (t.GetInterface(typeof(Misc.GUI.IHasTrackbarSupport).Name) != null)
            {
                return new ChangeLogParseInfo_TrackbarValue();
            }
            else
            {
                return new ChangeLogParseInfo_Unparsed();
            }
        }

        protected ChangeLogParseInfo(ChangeLogDisplayType displayType)
        {
            this.m_displayType = displayType;
        }

        /// <summary>
        /// FormatParseInfo writes this value as the header prefix, and TryParse reads it back from
        /// there.
        /// </summary>
        public ChangeLogDisplayType _DisplayType
        {
            get
            {
                return this.m_displayType;
            }
        }

        /// <summary>
        /// Uses invariant formatting by default.
        /// </summary>
        public string FormatValue(object o)
        {
            return FormatValue(o, true);
        }

        /// <summary>
        /// When isInvariant is false, a subclass that tells the two modes apart uses
        /// culture-dependent formatting. The result for a null value differs between subclasses.
        /// </summary>
        public abstract string FormatValue(object o, bool isInvariant);

        /// <summary>
        /// An enum instance yields "Enum:" followed by the assembly-qualified type name. Subclasses
        /// that carry no extra details yield, for example, "Boolean:".
        /// </summary>
        public string FormatParseInfo()
        {
            string s = FormatSpecificParseInfo();
            return string.Format("{0}:{1}", _DisplayType, s);
        }

        /// <summary>
        /// Reverses FormatParseInfo. The text is split only at its first colon, so any later colons
        /// stay in the payload passed to the specific reader. The result is false for null, for
        /// "(null)", for text without a colon, and for a prefix that names no display type. In each
        /// of those cases info stays null.
        /// </summary>
        public static bool TryParse(string s, out ChangeLogParseInfo info)
        {
            info = null;

            if (s == null) return false;
            else if ("(null)" == s) return false;

            int indexOfColon = s.IndexOf(':');
            if (indexOfColon < 0)
            {
                return false;
            }
            else
            {
                string displayTypeStr = s.Substring(0, indexOfColon);
                ChangeLogDisplayType displayType;
                if (!EnumHelper.TryParse(displayTypeStr, out displayType))
                {
                    return false;
                }
                else
                {
                    string val = s.Substring(indexOfColon + 1);
                    // A display type with no registered reader is handled by the Unparsed reader,
                    // which ignores the payload.
                    TryParser parser = s_parsers.ContainsKey(displayType) ? s_parsers[displayType] : s_parsers[ChangeLogDisplayType.Unparsed];
                    if (parser(val, out info))
                    {
                        return true;
                    }
                    else 
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads text written by this subclass's FormatValue back into a ChangeLogItem. The rules
        /// for null and "(null)" are the same as for the header.
        /// </summary>
        public abstract bool TryParseValue(string s, out ChangeLogItem oVal);
    }

    /// <summary>
    /// Keeps values as their raw ToString text. It is the fallback for unrecognised types and for
    /// unknown display types.
    /// </summary>
    public class ChangeLogParseInfo_Unparsed: ChangeLogParseInfo
    {
        public ChangeLogParseInfo_Unparsed()
            : base(ChangeLogDisplayType.Unparsed)
        { 
        }

        public override string FormatValue(object o, bool isInvariant)
        {
            if (o == null)
            {
                return "(null)";
            }
            else 
            {
                return o.ToString();
            }
        }

        /// <summary>
        /// Any text other than null or "(null)" is accepted and wrapped as it is, so this never
        /// fails on content.
        /// </summary>
        public override bool TryParseValue(string s, out ChangeLogItem oVal)
        {
            oVal = null;

            if (s == null) return false;
            else if ("(null)" == s) return false;

            oVal = new ChangeLogItem_Unparsed(s);
            return true;
        }


        protected override string FormatSpecificParseInfo()
        {
            return "";
        }

        /// <summary>
        /// This reader needs no extra details, so it ignores the payload and always succeeds.
        /// </summary>
        internal static bool TryParseSpecificInfo(string s, out ChangeLogParseInfo info)
        {
            info = new ChangeLogParseInfo_Unparsed();
            return true;
        }
    }

    /// <summary>
    /// Records only that a value changed internally. No value is stored, which is why FormatValue
    /// always returns an empty string.
    /// </summary>
    public class ChangeLogParseInfo_InternalChange : ChangeLogParseInfo
    {
        public ChangeLogParseInfo_InternalChange()
            : base(ChangeLogDisplayType.InternalValueChanged)
        {
        }

        public override string FormatValue(object o, bool isInvariant)
        {
            return "";
        }

        public override bool TryParseValue(string s, out ChangeLogItem oVal)
        {
            oVal = null;

            if (s == null) return false;
            else if (s == "(null)") return false;

            // The flag is true for empty text. Text written by this class is always empty, so
            // reading it back gives true.
            oVal = new ChangeLogItem_InternalChange(string.IsNullOrEmpty(s));
            return true;
        }

        protected override string FormatSpecificParseInfo()
        {
            return "";
        }

        /// <summary>
        /// Ignores the payload and always succeeds.
        /// </summary>
        internal static bool TryParseSpecificInfo(string s, out ChangeLogParseInfo info)
        {
            info = new ChangeLogParseInfo_InternalChange();
            return true;
        }
    }

    public class ChangeLogParseInfo_Enum : ChangeLogParseInfo
    {
        /// <summary>
        /// Can be null when the stored type name could not be resolved while reading a header.
        /// TryParseValue then keeps the stored display text.
        /// </summary>
        private readonly Type m_enumType;

        public ChangeLogParseInfo_Enum(Type enumType)
            : base(ChangeLogDisplayType.Enum)
        {
            this.m_enumType = enumType;
        }

        /// <summary>
        /// Writes the raw enum name in parentheses, followed by the translated display name. For
        /// example, a member Bar whose display text is "Bar item" becomes "(Bar)Bar item". A value
        /// of another type is written as a bracketed WrongType text instead.
        /// </summary>
        public override string FormatValue(object o, bool isInvariant)
        {
            if (o == null)
            {
                return "(null)";
            }
            else if (o.GetType() != m_enumType)
            {
                return string.Format("[{0}]WrongType:{1}:Expected:{2}", o, o.GetType(), m_enumType);
            }
            else
            {
                MsgF msg = EnumGUITools.GetDisplayName((Enum)o);
                string formatted = msg.ToTranslatedString();
                return string.Format("({0}){1}", o, formatted);
            }
        }

        /// <summary>
        /// The text between the first '(' and the next ')' is the enum member name. Everything
        /// after the ')' is the display text that was stored.
        /// </summary>
        public override bool TryParseValue(string s, out ChangeLogItem oVal)
        {
            oVal = null;

            if (s == null) return false;
            else if (s == "(null)") return false;

            try
            {
                int paren1 = s.IndexOf('(');
                // The search starts just after paren1. When there is no '(' at all, paren1 is -1
                // and the search starts at 0, but the check below rejects that case anyway.
                int paren2 = s.IndexOf(')', paren1 + 1);

                if (paren1 < 0 || paren2 < 0) return false;

                // For "(Bar)Bar item", val is "Bar" and formatted is "Bar item".
                string val = s.Substring(paren1 + 1, paren2 - paren1 - 1);
                string formatted = s.Substring(paren2 + 1);

                try
                {
                    Enum eVal = null;

                    // If the member name no longer parses, for example because the member was
                    // renamed, DefaultExceptionHandler decides whether to rethrow. If it does not,
                    // eVal stays null and the stored display text is kept. On success, the display
                    // text is rebuilt, so it follows the current translation.
                    try
                    {
                        if (this.m_enumType != null)
                        {
                            eVal = (Enum)Enum.Parse(m_enumType, val);
                            formatted = EnumGUITools.EnumGetItemDisplayName(eVal);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (DefaultExceptionHandler.Handle(ex))
                        {
                            throw;
                        }
                    }


                    // An item is created even when eVal is null, so a name that cannot be resolved
                    // still counts as a successful read.
                    oVal = new ChangeLogItem_Enum(eVal, formatted);
                    return true;
                  
                }
                catch(Exception ex)
                {
                    // Inner catch: the handler's result decides between rethrowing and reporting
                    // failure.
                    if (DefaultExceptionHandler.Handle(ex))
                    {
                        throw;
                    }
                    else 
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Outer catch: covers the index and Substring work above with the same
                // rethrow-or-false rule.
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
                else 
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Uses the assembly-qualified name so that Type.GetType in TryParseSpecificInfo can find
        /// the enum type in any loaded assembly.
        /// </summary>
        protected override string FormatSpecificParseInfo()
        {
            return m_enumType.AssemblyQualifiedName;
        }

        /// <summary>
        /// The whole payload is treated as a type name. Type.GetType returns null when it cannot
        /// find the type, so info is still created, with a null enum type. Exceptions are passed to
        /// DefaultExceptionHandler, which either rethrows or yields false.
        /// </summary>
        internal static bool TryParseSpecificInfo(string s, out ChangeLogParseInfo info)
        {
            info = null;

            try
            {
                string typeString = s;
                Type enumType = Type.GetType( typeString );

                info = new ChangeLogParseInfo_Enum(enumType);

                return true;

            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
                else 
                {
                    return false;
                }
            }
        }
    }

    public class ChangeLogParseInfo_Boolean: ChangeLogParseInfo
    {
        public ChangeLogParseInfo_Boolean()
            : base( ChangeLogDisplayType.Boolean)
        {
        }

        /// <summary>
        /// Writes the value's ToString text in parentheses followed by the same text again, in both
        /// modes. For example, true becomes "(True)True".
        /// </summary>
        public override string FormatValue(object o, bool isInvariant)
        {
            if (o == null)
            {
                return "(null)";
            }
            else
            {
                string val;
                if (isInvariant)
                {
                    val = o.ToString();
                }
                else
                {
                    val = o.ToString();
                }
                return string.Format("({0}){1}", o, val);
            }
        }

        /// <summary>
        /// Only the text inside the first pair of parentheses is read, using bool.TryParse. The
        /// display text is built fresh from the translated Yes or No strings, and any stored
        /// trailing text is ignored.
        /// </summary>
        public override bool TryParseValue(string s, out ChangeLogItem oVal)
        {
            oVal = null;

            if (s == null) return false;
            else if (s == "(null)") return false;

            try
            {
                int paren1 = s.IndexOf('(');
                int paren2 = s.IndexOf(')', paren1 + 1);

                if (paren1 < 0 || paren2 < 0) return false;

                string val = s.Substring(paren1 + 1, paren2 - paren1 - 1);

                bool bVal;
                bool.TryParse(val, out bVal);

                MsgF mf = bVal ? Msg.F(Str.Yes.Dflt) : Msg.F(Str.No.Dflt);
                string formatted = mf.ToTranslatedString();

                oVal = new ChangeLogItem_Boolean(bVal, formatted);
                return true;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
                else
                {
                    return false;
                }
            }
        }

        protected override string FormatSpecificParseInfo()
        {
            return "";
        }

        internal static bool TryParseSpecificInfo(string s, out ChangeLogParseInfo info)
        {
            info = new ChangeLogParseInfo_Boolean();
            return true;
        }
    }

    /// <summary>
    /// Writes and reads colours in the bracketed "Color [...]" form used by
    /// System.Drawing.Color.ToString.
    /// </summary>
    public class ChangeLogParseInfo_Color : ChangeLogParseInfo
    {
        public ChangeLogParseInfo_Color()
            : base(ChangeLogDisplayType.Color)
        {
        }

        /// <summary>
        /// Alpha is written only when it is not 255. For example, FromArgb(128, 10, 20, 30) becomes
        /// "Color [A=128, R=10, G=20, B=30]", and opaque red becomes "Color [R=255, G=0, B=0]".
        /// </summary>
        public override string FormatValue(object o, bool isInvariant)
        {
            if (o == null)
            {
                return "(null)";
            }
            else if (o.GetType() != typeof(Color))
            {
                return string.Format("[{0}]WrongType:{1}:Expected:{2}", o, o.GetType(), typeof(Color).FullName);
            }
            else
            {
                Color c = (Color)o;
                return string.Format("Color [{0}R={1}, G={2}, B={3}]",
                    (c.A != 255) ? string.Format("A={0}, ",c.A) : "", c.R, c.G, c.B);
            }
        }

        /// <summary>
        /// Reads name=value pairs between the first '[' and the first ']'. If no pair is read, it
        /// tries the content as a known colour name instead.
        /// </summary>
        public override bool TryParseValue(string s, out ChangeLogItem oVal)
        {
            oVal = null;

            if (s == null) return false;
            else if (s == "(null)") return false;

            try
            {
                // One flag bit per channel. A set bit marks a channel that was read, so bits equal
                // to 0 means no pair was recognised.
                const int bitA = 1 << 0;
                const int bitR = 1 << 1;
                const int bitG = 1 << 2;
                const int bitB = 1 << 3;

                int bracket1 = s.IndexOf('[');
                int bracket2 = s.IndexOf(']');

                if (bracket1 < 0 || bracket2 < 0) return false;

                // Alpha defaults to 255 because FormatValue leaves out A for opaque colours.
                // Channels that are missing stay 0.
                int a = 255;
                int r = 0;
                int g = 0;
                int b = 0;
                int current = bracket1 + 1;
                int bits = 0;
                
                // Each pass reads one pair up to the next comma, or up to ']' for the last pair,
                // and moves current past it. A pair whose value is not a byte from 0 to 255 ends
                // the loop by setting current to bracket2, and channels already read are kept. For
                // example, "[R=300, G=1]" stops at R, leaves bits at 0, and then falls through to
                // the name lookup.
                while(current < bracket2)
                {
                    string name = "";
                    byte val = 0;
                    bool valueOk = false;

                    int indexOfEquals = s.IndexOf('=', current);
                    if (indexOfEquals >= 0)
                    {
                        name = s.Substring(current, indexOfEquals - current).Trim();
                        int valStart = indexOfEquals + 1;
                        if (valStart < bracket2)
                        {
                            int valEnd = s.IndexOf(',', valStart);
                            if (valEnd < 0)
                            {
                                valEnd = bracket2;
                            }

                            string valStr = s.Substring(valStart, valEnd - valStart).Trim();
                            valueOk = byte.TryParse(valStr, out val);

                            current = valEnd + 1;
                        }
                    }
                    if (!valueOk)
                    {
                        current = bracket2;
                    }
                    else if (name.Length == 1)
                    {
                        switch (name[0])
                        {
                            case 'A':
                                {
                                    a = val;
                                    bits |= bitA;
                                    break;
                                }
                            case 'R':
                                {
                                    r = val;
                                    bits |= bitR;
                                    break;
                                }
                            case 'G':
                                {
                                    g = val;
                                    bits |= bitG;
                                    break;
                                }
                            case 'B':
                                {
                                    b = val;
                                    bits |= bitB;
                                    break;
                                }
                            default:
                                {
                                    // do nothing
                                    break;
                                }
                        }
                    }
                }

                // Handles the named form such as "Color [Red]". It contains no '=', so the loop
                // exits at once. Color.FromName("Red") is a known colour, which gives A=255,
                // R=255, G=0, B=0. An unknown name is not a known colour, so the read fails.
                if (bits == 0)
                {
                    string colorName = s.Substring(bracket1 + 1, bracket2 - (bracket1+ 1));
                    Color knownColor = Color.FromName(colorName);
                    if (knownColor.IsKnownColor)
                    {
                        a = knownColor.A;
                        r = knownColor.R;
                        g = knownColor.G;
                        b = knownColor.B;
                        bits = bitA | bitR | bitG | bitB;
                    }
                }

                if (bits != 0)
                {
                    // The display text shows only R, G and B through the translated pattern. Alpha
                    // is kept only in the Color value.
                    MsgF mf1 = Msg.F(Str.R_eq_R0_G_eq_R1_B_eq_R2.RGBColor, r, g, b);
                    MsgF mf = Msg.F(Str.Color_R0.Prefix, mf1);
                    string sValue = mf.ToTranslatedString();

                    // Every channel comes either from byte.TryParse or from a Color, so FromArgb
                    // always receives values from 0 to 255.
                    oVal = new ChangeLogItem_Color(Color.FromArgb(a,r, g, b), sValue);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
                else
                {
                    return false;
                }
            }
        }


        protected override string FormatSpecificParseInfo()
        {
            return "";
        }

        internal static bool TryParseSpecificInfo(string s, out ChangeLogParseInfo info)
        {
            info = new ChangeLogParseInfo_Color();
            return true;
        }
    }

    public class ChangeLogParseInfo_Integer : ChangeLogParseInfo
    {
        public ChangeLogParseInfo_Integer()
            : base(ChangeLogDisplayType.IntegerNumber)
        {
        }

        /// <summary>
        /// A null value gives null here. In invariant mode the value's own ToString is used;
        /// otherwise Number.Format formats it.
        /// </summary>
        public override string FormatValue(object o, bool isInvariant)
        {
            if (o == null)
            {
                return null;
            }
            else if (isInvariant)
            {
                return o.ToString();
            }
            else
            {
                return Number.Format(o);
            }
        }

        /// <summary>
        /// decimal.TryParse(string) uses the current culture with NumberStyles.Number. The false
        /// flag marks the item as an integer.
        /// </summary>
        public override bool TryParseValue(string s, out ChangeLogItem oVal)
        {
            oVal = null;

            if (s == null) return false;
            else if ("(null)" == s) return false;

            decimal d;
            bool ok = decimal.TryParse(s, out d);
            oVal = new ChangeLogItem_Number(d, false);
            return ok;
        }

        internal static bool TryParseSpecificInfo(string s, out ChangeLogParseInfo info)
        {
            info = new ChangeLogParseInfo_Integer();
            return true;
        }


        protected override string FormatSpecificParseInfo()
        {
            return "";
        }
    }

    public class ChangeLogParseInfo_Fractional : ChangeLogParseInfo
    {
        public ChangeLogParseInfo_Fractional()
            : base(ChangeLogDisplayType.FractionalNumber)
        {
        }

        /// <summary>
        /// Invariant mode gives, for example, "1.5" even under a culture that would write "1,5".
        /// This matches the invariant parse in TryParseValue.
        /// </summary>
        public override string FormatValue(object o, bool isInvariant)
        {
            if (o == null)
            {
                return null;
            }
            else if (isInvariant)
            {
                return Convert.ToString(o, CultureInfo.InvariantCulture);
            }
            else
            {
                return Number.Format(o);
            }
        }

        public override bool TryParseValue(string s, out ChangeLogItem oVal)
        {
            oVal = null;

            if (s == null) return false;
            else if ("(null)" == s) return false;

            decimal d;
            // NumberStyles.Float accepts exponents, so a double written as "1E-05" reads back as
            // 0.00001. Values outside the decimal range, such as "1E+300", fail. The true flag
            // marks the item as fractional.
            bool ok = decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            oVal = new ChangeLogItem_Number(d, true);
            return ok;
        }

        internal static bool TryParseSpecificInfo(string s, out ChangeLogParseInfo info)
        {
            info = new ChangeLogParseInfo_Fractional();
            return true;
        }

        protected override string FormatSpecificParseInfo()
        {
            return "";
        }
    }


    /// <summary>
    /// Writes a trackbar value as its pin values separated by spaces. Each pin can carry marks for
    /// the zones on either side, and hidden pins are wrapped in parentheses. Reading keeps that
    /// text as it is.
    /// </summary>
    public class ChangeLogParseInfo_TrackbarValue : ChangeLogParseInfo
    {
        /// <summary>
        /// Both arrays are indexed by the InterPin ordinal: None gives no mark, and Good, Warning
        /// and Error give G, W and E. The left array supplies a prefix and the right array a
        /// suffix, so the array order must match the order of the enum.
        /// </summary>
        static string[] sInterPinMarkLeft = { "", "G:", "W:", "E:" };
        static string[] sInterPinMarkRight = { "", ":G", ":W", ":E" };

        public ChangeLogParseInfo_TrackbarValue()
            : base(ChangeLogDisplayType.TrackbarValue)
        {
        }

        enum InterPin
        {
            None,
            Good,
            Warning,
            Error
        }

        /// <summary>
        /// Each table holds rows for one to five pins at index pins-1. A row for n pins has n+1
        /// zones: below the first pin, between each pair of neighbouring pins, and above the last
        /// pin. This table leaves every zone unmarked.
        /// </summary>
        static List<List<InterPin>> s_interPinsNone = new List<List<InterPin>>()
            {
                new List<InterPin>() {InterPin.None, InterPin.None}, 
                new List<InterPin>() {InterPin.None, InterPin.None, InterPin.None}, 
                new List<InterPin>() {InterPin.None, InterPin.None, InterPin.None, InterPin.None}, 
                new List<InterPin>() {InterPin.None, InterPin.None, InterPin.None, InterPin.None, InterPin.None}, 
                new List<InterPin>() {InterPin.None, InterPin.None, InterPin.None, InterPin.None, InterPin.None, InterPin.None}, 
            };

        /// <summary>
        /// Good lies in the middle and Error at the ends. With two pins the zones are E, G, E; with
        /// four pins they are E, W, G, W, E. One and three pins reuse the unmarked rows.
        /// </summary>
        static List<List<InterPin>> s_interPinsInclusive = new List<List<InterPin>>()
            {
                s_interPinsNone[0],
                new List<InterPin>() {InterPin.Error, InterPin.Good, InterPin.Error}, 
                s_interPinsNone[2],
                new List<InterPin>() {InterPin.Error, InterPin.Warning, InterPin.Good, InterPin.Warning, InterPin.Error}, 
                new List<InterPin>() {InterPin.Error, InterPin.Warning, InterPin.Good, InterPin.Good, InterPin.Warning, InterPin.Error}, 
            };

        /// <summary>
        /// The mirror of the inclusive table: Error lies in the middle and Good at the ends, for
        /// the same pin counts.
        /// </summary>
        static List<List<InterPin>> s_interPinsExclusive = new List<List<InterPin>>()
            {
                s_interPinsNone[0],
                new List<InterPin>() {InterPin.Good, InterPin.Error, InterPin.Good}, 
                s_interPinsNone[2],
                new List<InterPin>() {InterPin.Good, InterPin.Warning, InterPin.Error, InterPin.Warning, InterPin.Good}, 
                new List<InterPin>() {InterPin.Good, InterPin.Warning, InterPin.Error, InterPin.Error, InterPin.Warning, InterPin.Good}, 
            };

        /// <summary>
        /// Only one or two pins are marked, from Error below to Good above. Three to five pins
        /// reuse the unmarked rows.
        /// </summary>
        static List<List<InterPin>> s_interPinsAboveLimitGood = new List<List<InterPin>>()
            {
                new List<InterPin>() {InterPin.Error, InterPin.Good}, 
                new List<InterPin>() {InterPin.Error, InterPin.Warning, InterPin.Good}, 
                s_interPinsNone[2],
                s_interPinsNone[3],
                s_interPinsNone[4]
            };

        /// <summary>
        /// The mirror of the above-limit table: Good below and Error above, for one or two pins
        /// only.
        /// </summary>
        static List<List<InterPin>> s_interPinsBelowLimitGood = new List<List<InterPin>>()
            {
                new List<InterPin>() {InterPin.Good, InterPin.Error}, 
                new List<InterPin>() {InterPin.Good, InterPin.Warning, InterPin.Error}, 
                s_interPinsNone[2],
                s_interPinsNone[3],
                s_interPinsNone[4]
            };


        /// <summary>
        /// numPins must be between 1 and 5; any other count makes the list indexer throw. A value
        /// without a retro-spec provider, or with an unlisted mode, gets no marks.
        /// </summary>
        private static List<InterPin> GetInterPins(int numPins, ParameterLib.RetroSpec.IRetroSpecProvider irsp)
        {
            if (irsp == null)
            {
                return s_interPinsNone[numPins - 1];
            }
            else
            {
                switch (irsp._RetroLimitMode)
                {
                    case ParameterLib.RetroLimitsMode.Inclusive:
                        return s_interPinsInclusive[numPins - 1];
                    case ParameterLib.RetroLimitsMode.Exclusive:
                        return s_interPinsExclusive[numPins - 1];
                    case ParameterLib.RetroLimitsMode.AboveLimitGood:
                        return s_interPinsAboveLimitGood[numPins - 1];
                    case ParameterLib.RetroLimitsMode.BelowLimitGood:
                        return s_interPinsBelowLimitGood[numPins - 1];
                    default:
                        return s_interPinsNone[numPins - 1];
                }
            }
        }

        /// <summary>
        /// A value without trackbar support is written through its number formatter when it has
        /// one, and through ToString otherwise.
        /// </summary>
        public override string FormatValue(object o, bool isInvariant)
        {
            if (o == null)
            {
                return "(null)";
            }
            else
            {
                IHasTrackbarSupport ihtbs = (o as IHasTrackbarSupport);

                if (ihtbs == null)
                {
                    IHasNumberFormatter ihnf = (o as IHasNumberFormatter);

                    if (ihnf == null || ihnf._NumberFormatter == null)
                    {
                        return o.ToString();
                    }
                    else
                    {
                        return ihnf._NumberFormatter.FormatString(o, o.GetType(), Misc.Math.RoundingInfo._Default, isInvariant);
                    }
                }
                else
                {
                    // When the value is Projectable, it formats each pin's number and honours
                    // isInvariant. Otherwise the decimal's plain ToString is used.
                    Projectable proj = (o as Projectable);

                    TrackbarPins pins = ihtbs._InternalPins;
                    TrackbarPins disPins = ihtbs._DisplayedPins;
                    int nPins = TrackbarHelper.Count(pins);
                    List<bool> inPHDs = new List<bool>(nPins);
                    List<string> vals = new List<string>(nPins);
                    var asSeq = TrackbarHelper.ToSequence(pins);

                    // Walks the internal pins in sequence order. For each pin it records whether
                    // the pin is missing from the displayed set, which means it will be wrapped in
                    // parentheses, together with its formatted value.
                    foreach (var item in asSeq)
                    {
                        bool isInDis = TrackbarHelper.PinContainedInSet(item, disPins);
                        inPHDs.Add(!isInDis);

                        decimal val = ihtbs.GetValue(item);
                        string sVal = proj != null ? proj.FormatValue(val, isInvariant) : val.ToString();
                        vals.Add(sVal);
                    }

                    {
                        IRetroSpecProvider rsp = (o as IRetroSpecProvider);

                        List<InterPin> interPins = GetInterPins(nPins, rsp);

                        // Pin i takes its left mark from zone i and its right mark from zone i+1.
                        // For example, inclusive mode with pins 1 and 5 gives zones E, G, E, so
                        // the pins become "E:1:G" and "G:5:E". If the second pin is hidden, it
                        // becomes "(G:5:E)".
                        for (int i = 0; i < vals.Count; i++)
                        {
                            string v = vals[i];
                            string markLeft = sInterPinMarkLeft[(int)interPins[i]];
                            string markRight = sInterPinMarkRight[(int)interPins[i + 1]];
                            v = markLeft + v + markRight;

                            if (inPHDs[i])
                            {
                                v = "(" + v + ")";
                            }
                            vals[i] = v;
                        }

                        // The marked values are joined with single spaces and no trailing space,
                        // for example "E:1:G G:5:E".
                        string composite = "";

                        for (int i = 0; i < vals.Count; i++)
                        {
                            composite += vals[i];
                            if (i < vals.Count - 1)
                            {
                                composite += " ";
                            }
                        }

                        return composite;
                    }
                }
            }
        }

        /// <summary>
        /// The written text is stored whole. Neither the marks nor the parentheses are decoded back
        /// into pins.
        /// </summary>
        public override bool TryParseValue(string s, out ChangeLogItem oVal)
        {
            oVal = null;

            if (s == null) return false;
            else if ("(null)" == s) return false;
            
            oVal = new ChangeLogItem_Trackbar(s);
            return true;
        }


        protected override string FormatSpecificParseInfo()
        {
            return "";
        }


        /// <summary>
        /// Needs no extra details, so it ignores the payload and always succeeds.
        /// </summary>
        internal static bool TryParseSpecificInfo(string s, out ChangeLogParseInfo info)
        {
            info = new ChangeLogParseInfo_TrackbarValue();
            return true;
        }

    }
}
