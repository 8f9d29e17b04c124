using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;

namespace Misc.Xml
{
    public class XmlEntity
    {
        /// <summary>
        /// Create a dictionary of entites to transfrom.  This is to 
        /// ensure XML conformance.  The table effectively add escaping
        /// for all the bad charquacters.
        /// </summary>
        static Dictionary<char, string> m_charToEntityRef;
        static Dictionary<string, char> m_entityRefToChar;

        static XmlEntity()
        {
            m_charToEntityRef = new Dictionary<char, string>();
            m_entityRefToChar = new Dictionary<string, char>();
            // Entity names are stored without '&' and ';'; the reverse table is built from these
            // for decoding.
            m_charToEntityRef.Add('<', "lt");
            m_charToEntityRef.Add('>', "gt");
            m_charToEntityRef.Add('&', "amp");
            m_charToEntityRef.Add('\"', "quot");
            m_charToEntityRef.Add('\r', "#13");
            m_charToEntityRef.Add('\n', "#10");

            foreach (KeyValuePair<char, string> kvp in m_charToEntityRef)
            {
                m_entityRefToChar.Add(kvp.Value, kvp.Key);
            }
        }

        /// <param name="src">The string to convert to report-XML</param>
        /// <param name="dontTransform">In addition to always transforming &gt; &lt; &amp; non-printable chars (carraige return, line feed, etc.), these chars are not transformed.  Sending '\r' will result in a carraige return being sent where as sending '&amp;#13' will result in a number XML entity containing the ascii value for carraige return.</param>
        /// <returns>false if the string contains control characters other than carriage return, line feed or tab, true otherwise.</returns>
        public static bool stringToXmlContent(string src, int ndxStart, int ndxEnd, StringBuilder sb, 
            params char[] dontTransform)
        {
            bool canBeTransmitted = true;
            if (ndxEnd > src.Length)
            {
                ndxEnd = src.Length;
            }

            // Capacity is only a hint; escaped characters grow the output beyond one char each.
            sb.EnsureCapacity(sb.Length + ndxEnd - ndxStart);
            for (int ndx = ndxStart; ndx < ndxEnd; ndx++)
            {
                char c = src[ndx];
                // A character in dontTransform is appended raw even when it has an entity form.
                if (m_charToEntityRef.ContainsKey(c)
                    && !dontTransform.Contains(c))
                {
                    //the character is deemed entity-worthy
                    //and the charater hasn't been excused from transformation.
                    sb.Append("&" + m_charToEntityRef[c] + ";");
                }
                else
                {
                    // Control characters without a named entity become numeric references such as
                    // "&#7;" for char 7.
                    if (c < 32)
                    {
                        //-------------------------------------------
                        //Transformation list of chars excuted by user.
                        //and the char is a standard control character
                        if (!dontTransform.Contains(c))
                        {
                            //Stuff special characters that otherwise wouldn't go into the XML,
                            //and flag them as not transmittable.
                            sb.Append("&#" + Char.ConvertToUtf32(src, ndx) + ";");                            
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        //Flag special characters that otherwise wouldn't go into the XML,
                        //and flag them as not transmittable.
                        bool transmittable = (c == '\r' || c == '\n' || c == '\t' || 0x80 <= c && c <= 0xFF)
                            ? true
                            : false;
                        canBeTransmitted = canBeTransmitted && transmittable;
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
            }
            return canBeTransmitted;
        }
        /// <summary>
        /// Convert an Intellispec report input string into a plain string, will error and return false in <i>err</i> 
        /// if input string is malformed
        /// </summary>
        /// <param name="xmlContent">String in Intellispec report input XML format</param>
        /// <param name="sb">String to return conversion in</param>
        /// <param name="err">If conversion failed why?</param>
        public static bool xmlContentToString(string xmlContent, int ndxStart, int ndxEnd, StringBuilder sb, out string err)
        {
            err = null;
            if (ndxEnd < ndxStart)
            {
                // Start must not exceed end; an end past the string is clamped instead.
                throw new ArgumentException(String.Format("End position cannot be before start position. NdxStart: {0}, NdxEnd: {1}", ndxStart, ndxEnd));
            }
            if (ndxEnd > xmlContent.Length)
            {
                ndxEnd = xmlContent.Length;
            }
            sb.EnsureCapacity(sb.Length + ndxEnd - ndxStart + 30);
            for (int ndx = ndxStart; ndx < ndxEnd; ndx++)
            {
                char c = xmlContent[ndx];
                // A raw '<' or '>' makes the content malformed; decoding stops at the first one.
                if (c == '<' || c == '>')
                {
                    err = String.Format("Forbidden character '{0}' in '{1}' at position {2}", c, xmlContent.Substring(ndxStart, ndxEnd - ndxStart), ndx);
                    return false;
                }
                else if ('&' == c)
                {
                    // The search for ';' is not bounded by ndxEnd, so an entity may extend past
                    // the requested range.
                    int ndxEndToken = xmlContent.IndexOf(';', ndx + 1);
                    if (ndxEndToken < 1)
                    {
                        err = String.Format("Invalid entity in '{0}' at position {1}", xmlContent, ndx);
                        return false;
                    }
                    int lenToken = ndxEndToken - ndx - 1;
                    int ndxStartToken = ndx + 1;

                    //find the specified regualr entity (&gt; etc)
                    bool foundToken = false;
                    foreach (var kvp in m_entityRefToChar)
                    {
                        if (kvp.Key.Length == lenToken
                            && 0 == string.CompareOrdinal(xmlContent, ndxStartToken, kvp.Key, 0, lenToken))
                        {
                            c = kvp.Value;
                            foundToken = true;
                            break;
                        }
                    }
                    if (!foundToken)
                    {
                        //and give a 1-255 entity that ISPC has to output (&#10;)
                        bool ok = false;
                        // Numeric references need '#' plus at least one digit; "&#10;" gives a
                        // line feed.
                        if(lenToken > 1 && xmlContent[ndxStartToken] == '#')
                        {
                            int code;
                            if(int.TryParse(xmlContent.Substring(ndxStartToken+1, lenToken-1), out code))
                            {
                                c = Char.ConvertFromUtf32(code)[0];
                                ok = true;
                            }
                        }
                        if(!ok)
                        {
                            string token = xmlContent.Substring(ndxStartToken, lenToken);
                            err = String.Format("Unrecognized entity '{0}' in '{1}' at position {2}", token, xmlContent, ndx);
                            return false;
                        }
                    }
                    // Skips the entity name and ';' so the loop resumes after the entity; the
                    // decoded char is appended below.
                    ndx += lenToken + 1;
                }

                sb.Append(c);
            }
            return true;
        }
    }
}
