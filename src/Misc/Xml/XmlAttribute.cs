/*
 * Holds one XML attribute as a name and a decoded value, and converts between that and the text
 * form Name="Value". ToXmlString escapes the value through XmlEntity. fromXmlString scans a range
 * of a string for leading whitespace, a name, '=', and a double-quoted value, then decodes the
 * value; parse failures are added to the message recorder and null is returned instead of an
 * exception.
 */
using System;
using System.Text;
using Selmerix.Localization;
using Misc.Text;

namespace Misc.Xml
{
    /// <summary>
    /// Represents an Xml attribute
    /// </summary>
    public class XmlAttribute
    {
        readonly XmlName m_name;
        readonly string m_value;

        public XmlName Name { get { return m_name; } }
        public string Value { get { return m_value; } }

        /// <summary>
        /// The value is escaped into a builder presized to its raw length, while the name is
        /// written unchanged.
        /// </summary>
        public string ToXmlString()
        {
            StringBuilder sb = new StringBuilder(this.Value.Length);

            XmlEntity.stringToXmlContent(this.Value, 0, this.Value.Length, sb, new char[] { });

            return (string)this.Name + "=\"" + sb.ToString() + "\"";
        }

        public XmlAttribute(XmlName name, string value_)
        {
            this.m_name = name;
            this.m_value = value_;
        }

        /// <summary>
        /// Parses an XmlAttribute from <paramref name="xml"/>[ndxStart, ndxEnd). If unsuccessent
        /// returns null.
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="ndxStart"></param>
        /// <param name="ndxEnd"></param>
        /// <param name="ndxAfterAttribute">The position of the character after the end of attribute</param>
        /// <returns></returns>
        public static XmlAttribute fromXmlString(string xml, int ndxStart, int ndxEnd, out int ndxAfterAttribute, Misc.Text.Message.Recorder msgs)
        {
            // Requires non-null xml and msgs and 0 <= ndxStart <= ndxEnd <= xml.Length.
            Misc.Diagnostics.ArgumentCheck.FailOnNullR(0, xml);
            Misc.Diagnostics.ArgumentCheck.LowerLimitD(1, ndxStart, 0);
            Misc.Diagnostics.ArgumentCheck.RangeD(1, ndxStart, 0, ndxEnd);
            Misc.Diagnostics.ArgumentCheck.RangeD(2, ndxEnd, ndxStart, xml.Length);
            Misc.Diagnostics.ArgumentCheck.FailOnNullR(4, msgs);

            ndxAfterAttribute = -1; // Default for failure

            int i, j, k, l, m;
            int len = ndxEnd;
            // A range holding only whitespace returns null without adding any message, so an empty
            // remainder is not treated as an error.
            i = Misc.Text.Parsing.skipAnyOf(xml, " \t\r\n", ndxStart, ndxEnd);

            if (i == len) return null;

            char[] wSpaceOrEqual = new char[] { ' ', '\t', '\r', '\n', '=' };

            string fmtErrAttributeFormat = "@Expected an attribute of form 'Name = \"Value\"' between position {0} and {1}.";

            // The name ends at the first whitespace or '='; e.g. in '  id = "7"' from start 0, i
            // is 2 and j is 4, giving the name 'id'.
            j = xml.IndexOfAny(wSpaceOrEqual, i, ndxEnd-i);
            if (j < 0)
            {
                msgs.add(Msg.L(fmtErrAttributeFormat, ndxStart, ndxEnd)); return null;
            }

            string name = xml.Substring(i, j - i);
            if (!XmlName.IsValidXmlName(name))
            {
                msgs.add(Msg.L("@The attribute name '{0}' is not a valid xml name", name)); 
                return null;
            }

            // '=' is searched from the end of the name, so spaces before it are accepted.
            k = xml.IndexOf('=', j);
            if (k < 0)
            {
                msgs.add(Msg.L(fmtErrAttributeFormat, ndxStart, ndxEnd));
                msgs.add(1, Msg.L("@Token '=' is missing after position {0}", j)); 
                return null;
            }

            // l is the first non-whitespace character after '='; only a double quote is accepted
            // there, so single-quoted values fail.
            l = Misc.Text.Parsing.skipAnyOf(xml, " \t\r\n", k + 1, ndxEnd);
            if (l >= ndxEnd)
            {
                msgs.add(Msg.L(fmtErrAttributeFormat, ndxStart, ndxEnd));
                msgs.add(1, Msg.L("@Value is missing after '=' at position {0}", k)); 
                return null;
            }

            char cv = xml[l];

            if (cv != '"')
            {
                msgs.add(Msg.L(fmtErrAttributeFormat, ndxStart, ndxEnd));
                msgs.add(1, Msg.L("@The start quote for the value is missing after '=' at position {0}.", k)); 
                return null;
            }

            // The value runs to the next double quote; the raw text between the quotes is then
            // decoded by XmlEntity.
            m = xml.IndexOf('"', l + 1);
            if( m < 0 )
            {
                msgs.add(Msg.L(fmtErrAttributeFormat, ndxStart, ndxEnd));
                msgs.add(1, Msg.L("@The end quote for the value is missing after the open quote at position {0}.", l)); 
                return null;
            }

            // Set before decoding, so even when decoding fails the caller still learns where the
            // attribute text ended.
            ndxAfterAttribute = m + 1; // So, back-to-back attributes can also be parsed.

            string fmtErrInvalidValue;
            StringBuilder value = new StringBuilder();
            if (!XmlEntity.xmlContentToString(xml, l + 1, m, value, out fmtErrInvalidValue))
            {
                msgs.add(Msg.L("@The value \"{0}\" is not a validly encoded xml string.", xml.Substring(l + 1, m - l - 1)));
                // The decoder's own error text is added after the summary message, as the other
                // detail lines in this method are.
                msgs.add(1, Msg.L("@{0}", Arg.Prg(fmtErrInvalidValue)));
                return null;
            }

            // The cast to XmlName happens only after IsValidXmlName has accepted the name.
            return new XmlAttribute((XmlName)name, value.ToString());
        }
    }
}
