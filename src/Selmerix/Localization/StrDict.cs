/*
 * Keeps four separately keyed string tables (F, S and Symbol string IDs plus plain literals) and
 * turns a key into a Msg or display text. Add refuses a key already in the same table and only
 * reports it, so the first entry wins, though one key may still sit in several tables. GetMsg
 * searches the tables in a fixed order (F, S, Symbol, literals) and, when nothing matches, builds
 * a message from the key itself, optionally wrapped in untranslated markers. GetText renders that
 * message, except under IsDesignTime, where the key is formatted directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selmerix.Localization
{
    /// <summary>
    /// Class to manage a dictionary and prevent double adding of strings
    /// </summary>
    public class StrDict
    {
        /// <summary>The string contexts that attributes name (Dialog: a string's default context, Localized: its first other).</summary>
        public const int Dialog = 0, Localized = 1;
        /// <summary>
        /// The container for the dictionary
        /// </summary>
        private readonly Dictionary<string, StrID_F> m_dictF = new Dictionary<string, StrID_F>();
        /// <summary>
        /// One table per string kind; a key present in more than one is settled by the fixed order
        /// in which lookups check them.
        /// </summary>
        private readonly Dictionary<string, StrID_S> m_dictS = new Dictionary<string, StrID_S>();
        private readonly Dictionary<string, StrID_Symbol> m_dictY = new Dictionary<string, StrID_Symbol>();
        private readonly Dictionary<string, string> m_dictL = new Dictionary<string, string>();

        /// <summary>
        /// Reports to the trace output and the internal error log; an exception while building or
        /// writing the log message is caught and traced, so it is not passed on to Add.
        /// </summary>
        private void ShowDuplicateError(string sKey)
        {
            try
            {
                System.Diagnostics.Trace.WriteLine(string.Format("Error: duplicate string added: {0}", sKey));
                var msg = Msg.L("@Error: duplicate string added: {0}", (Name)sKey);
                global::Logging.Log.writeIntErr(msg);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("Exception in ShowDuplicateError: {0}", ex.Message));
            }
        }

        public void Add(string sKey, StrID_F str)
        {
            // A repeated key keeps the first value; the new one is dropped after the report.
            if (m_dictF.ContainsKey(sKey))
            {
                ShowDuplicateError(sKey);
                return;
            }
            m_dictF.Add(sKey, str);
        }
        public void Add(string sKey, StrID_S str)
        {
            if (m_dictS.ContainsKey(sKey))
            {
                ShowDuplicateError(sKey);
                return;
            }
            m_dictS.Add(sKey, str);
        }
        public void Add(string sKey, StrID_Symbol str)
        {
            if (m_dictY.ContainsKey(sKey))
            {
                ShowDuplicateError(sKey);
                return;
            }
            m_dictY.Add(sKey, str);
        }
        public void Add(string sKey, string sLiteral)
        {
            if (m_dictL.ContainsKey(sKey))
            {
                ShowDuplicateError(sKey);
                return;
            }
            // With untranslated markers off, a leading backtick is removed before storing, e.g.
            // "`Open" is stored as "Open"; with markers on it is kept.
            if (Environment.SeriesV.Localization.MarkUntranslated.Off)
            {
                if (sLiteral.StartsWith("`"))
                {
                    sLiteral = sLiteral.Substring(1);
                }
            }
            m_dictL.Add(sKey, sLiteral);
        }
        
        public void Clear()
        {
            m_dictF.Clear();
            m_dictS.Clear();
            m_dictL.Clear();
            m_dictY.Clear();
        }

        /// <summary>
        /// The underlying dictionary type supports Containskey, add, remove, count and indexer;
        ///   This function is in class to just complete the list
        /// </summary>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public bool ContainsKey(string sKey)
        {
            // Looks at all four tables, unlike GetStrID, which looks at the F and S tables only.
            if (m_dictL.ContainsKey(sKey)) return true;
            if (m_dictS.ContainsKey(sKey)) return true;
            if (m_dictF.ContainsKey(sKey)) return true;
            if (m_dictY.ContainsKey(sKey)) return true;
            return false;
        }

        /// <summary>
        /// This function does not prefix and '#' characters - pass it the value from the duplicates file
        /// This returns null if the key does not exist
        /// </summary>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public StrID GetStrID(string sKey)
        {
            // F is checked before S, so a key in both yields the F entry; Symbol and literal
            // entries give null.
            if (m_dictF.ContainsKey(sKey)) return m_dictF[sKey];
            if (m_dictS.ContainsKey(sKey)) return m_dictS[sKey];
            return null;
        }

        /// <summary>
        /// This function does not prefix and '#' characters - pass it the value from the duplicates file
        /// </summary>
        /// <param name="sKey"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public Msg GetMsg(string sKey, params ArgBase[] args)
        {
            return GetMsg(typeof(MsgL), sKey, args);
        }
        /// <summary>
        /// msgTypeDefault matters only for keys found in the literal table or in none; matches in
        /// the F, S or Symbol tables keep their own kind.
        /// </summary>
        public Msg GetMsg(Type msgTypeDefault, string sKey, params ArgBase[] args)
        {
            if (m_dictF.ContainsKey(sKey))
            {
                var str = m_dictF[sKey];
                return Msg.F(str, args);
            }
            if (m_dictS.ContainsKey(sKey))
            {
                var str = m_dictS[sKey];
                return Msg.S(str, args);
            }
            if (m_dictY.ContainsKey(sKey))
            {
                var str = m_dictY[sKey];
                return Msg.Symbol(str);
            }
            // Markers make untranslated text visible: a literal stored as "Open" becomes
            // "?*Open*?", and a key "Save" found in no table becomes "??Save??".
            var useMarkers = Environment.SeriesV.Localization.MarkUntranslated.On;
            string msgString;
            if (m_dictL.ContainsKey(sKey))
            {
                msgString = m_dictL[sKey];
                if (useMarkers)
                    msgString = "?*" + msgString + "*?";
            }
            else
            {
                msgString = sKey;
                if (useMarkers)
                    msgString = "??" + msgString + "??";
            }
            // Any other type, including MsgL, falls through to Msg.L; Symbol messages take no
            // args.
            if (msgTypeDefault == typeof(MsgF))
                return Msg.F(msgString, args);
            if (msgTypeDefault == typeof(MsgS))
                return Msg.S(msgString, args);
            if (msgTypeDefault == typeof(MsgSymbol))
                return Msg.Symbol(msgString);
            return Msg.L(msgString, args);
        }
        /// <summary>
        /// This function only uses m_dictL
        /// This function does not prefix and '#' characters - pass it the value from the duplicates file
        /// </summary>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public string GetTextValue(string sKey)
        {
            if (m_dictL.ContainsKey(sKey))
            {
                var v = m_dictL[sKey];
                // Strips a leading backtick whatever the marker setting, so a value stored with
                // its backtick while markers were on still comes back without it.
                if (v.StartsWith("`"))
                    v = v.Substring(1);
                return v;
            }
            return null;
        }

        private static bool IsDesignTime()
        {
            return AppDomain.CurrentDomain.BaseDirectory.Contains("Microsoft");
        }

        public string GetText(LanguageTarget2 target, string sKey, params ArgBase[] args)
        {
            if (IsDesignTime())
            {
                try
                {
                    // Each arg becomes its value's ToString, null args or values become empty
                    // strings, and the key is the format string; e.g. key "{0} items" with value 3
                    // gives "3 items".
                    var v = new string[args.Length];
                    for (var i = 0; i < args.Length; i++)
                    {
                        var o = ReferenceEquals(args[i], null) ? null : args[i].getValue();
                        var s = ReferenceEquals(o, null) ? "" : o.ToString();
                        v[i] = s;
                    }
                    return string.Format(sKey, v);
                }
                catch (Exception)
                {
                    // A format error, or an exception from an arg's getValue, yields the key
                    // prefixed with FMT-ERROR: instead of throwing.
                    return "FMT-ERROR:" + sKey;
                }
            }
            else
            {
                // Goes through GetMsg with its MsgL default, then translates for the given target;
                // a leading backtick in the result is removed only when markers are off.
                var s = GetMsg(sKey, args).ToTranslatedString(target);
                if (Environment.SeriesV.Localization.MarkUntranslated.Off)
                {
                    if (s.StartsWith("`"))
                    {
                        return s.Substring(1);
                    }
                }
                return s;
            }
        }
        public string GetText(string sKey, params ArgBase[] args)
        {
            return GetText(LanguageTarget2.Display, sKey, args);
        }
    }
}
