/*
 * Turns a single XML element string into a LogMarkup value. The element name sets isBegin:
 * begin_markup gives true and end_markup gives false. The contained text must equal a LogMarkup
 * member name. Each failure returns zero and sets err.
 */
using Logging;
using System;
using System.Xml;

namespace LogReading
{
    public class MarkupReader
    {
        private static MarkupReader s_instance;

        private MarkupReader() {}

        /// <summary>
        /// Creates the shared instance on the first call and returns that same object afterwards.
        /// </summary>
        public static MarkupReader Instance()
        {
            if(s_instance==null) { s_instance = new MarkupReader(); }
            return s_instance;
        }

        public LogMarkup FromMarkupXml(string xml, out bool isBegin, out string err)
        {
            isBegin = false;
            var elmt = WelsaRia.SingleLineXml.Xml.Element.fromString(xml, out err);
            if(elmt==null) { return (LogMarkup)0; }

            if(elmt.Name=="begin_markup") { isBegin = true; }
            else if(elmt.Name=="end_markup") { isBegin = false; }
            else { err = "Unexpected node name '"+elmt.Name+"'.";  return (LogMarkup)0; }

            LogMarkup markup = (LogMarkup)0;
            string containedName = elmt.getContainedXml(xml);
            foreach(LogMarkup checkMarkup in Enum.GetValues(typeof(LogMarkup))) { if(checkMarkup.ToString() == containedName) {  markup = checkMarkup;  break; } }
            // Zero doubles as the not-found result, so a LogMarkup member with value 0 is reported
            // as undefined.
            if(markup==(LogMarkup)0)
            {
                err = "undefined markup name: '" + containedName + "'.";
                return (LogMarkup)0;
            }
            return markup;
        }
    }
}
