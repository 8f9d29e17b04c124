using System.Collections.Generic;
using Logging;
using System.Windows.Forms;
using Selmerix.Localization;

namespace Selmerix.Localization
{
    /// <summary>
    /// Pairs a string with the culture it falls back to. The fields are set only in the
    /// constructors; fallbackCulture is null when built without one.
    /// </summary>
    public class LocalizedStr
    {
        #region Public Fields
        public CachedCulture FallbackCulture { get { return fallbackCulture; } }
        public string Value { get { return s; } }
        #endregion

        /// <summary>
        /// The culture to which the string belonged when it was echo localized.
        /// If the string is displayed to the user and written to the log file, 
        /// the fallbackStr is written to the log file.
        /// Using this culture means that the string is translated similar to other strings 
        /// in a message might be, e.g. fields names or other words that form an entry.
        /// This variable is not null, if this instance is not echo-localized.
        /// </summary>
        private CachedCulture fallbackCulture;

        /// <summary>
        /// Note that a string is never echo-localized.
        /// </summary>
        private string s;

        public LocalizedStr(string s, CachedCulture fallbackCulture)
        {
            this.fallbackCulture = fallbackCulture;
            this.s = s;
        }

        public LocalizedStr(string s)
        {
            this.fallbackCulture = null;
            this.s = s;
        }
    }


    public static class Localized
    {
        /// <summary>
        /// A localized version of System.Windows.Forms.MessageBox.
        /// </summary>
        public static class MessageBox
        {
            /// <summary>
            /// Shown in Msg.Mode.Translated, whereas LineBuffer.commit shows English text.
            /// </summary>
            public static DialogResult Show(MsgS msg)
            {
                string shown = msg.makeHumanReadableString(Msg.Mode.Translated);
                return System.Windows.Forms.MessageBox.Show(shown);
            }

            public static DialogResult Show(IEnumerable<Msg.ListEntry> entries)
            {
                string shown = Msg.makeHumanReadableString(entries, Msg.Mode.Translated);
                return System.Windows.Forms.MessageBox.Show(shown);
            }

            public static DialogResult Show(Msg.MsgList entries)
            {
                return Show(entries.Entries);
            }

            /// <summary>
            /// Entries keep their order. Each LogEntry is converted with getMsgEntry before
            /// display.
            /// </summary>
            public static DialogResult Show(IEnumerable<global::Logging.Log.LogEntry> entries)
            {
                Msg.MsgList lst = new Msg.MsgList();
                foreach (var item in entries)
                    lst.add(item.getMsgEntry());

                return Show(lst);
            }
        }
    }
}
