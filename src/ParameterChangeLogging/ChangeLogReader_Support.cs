/*
 * Supports reading change-log uploads. MsgTable gives each distinct message a positive integer id,
 * saves the id-to-message table to a text file stamped with a table GUID, reloads it, and hands
 * out MsgTable_ReadOnly snapshots. LazyMsgNamePath holds a string of ';'-separated ids and
 * resolves them through a snapshot whose GUID must match the one it is asked for, then joins the
 * translated names. GUID.TryParse reads that GUID back from the file header. The ChangeLogItem
 * subclasses wrap a before or after value from the log, and each supplies the text shown for it.
 */
using Selmerix.Localization;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;

namespace ParameterChangeLogging
{
    /// <summary>
    /// Parses the five dash-separated hex groups that the table header holds, which are written
    /// with Guid's default ToString format.
    /// </summary>
    static class GUID
    {
        /// <summary>
        /// Converts the string representation of a GUID to its Guid equivalent. A return value indicates
        /// whether the conversion succeeded or failed.        
        /// </summary>
        /// <param name="s">A string containing a GUID to convert.</param>
        /// <param name="guid">When this method returns, contains the Guid value equivalent to the GUID contained in 
        /// s, if the conversion succeeded, or Guid.Empty if the conversion failed.The conversion fails if the s parameter 
        /// is null or is an empty string (""), or does not contain valid GUID. The argument is passed uninitialized.</param>
        /// <returns>If the conversion succeeded, true, otherwise, false.  As, in the event a failure
        /// occurred, also assigns the empty GUID to the guid argument.</returns>
        public static bool TryParse(string s, out Guid guid)
        {
            // Set first so that every false return leaves guid empty.
            guid = Guid.Empty;

            string[] args = s.Split('-');

            // Text with any other number of groups fails here, including the undashed 32-digit
            // form.
            if (args.Length != 5)
                return false;

            bool result = true;

            const System.Globalization.NumberStyles hexNumber = System.Globalization.NumberStyles.HexNumber;

            // Each group is read as a hex number, so a short group such as "1" counts as if padded
            // with leading zeros. Because &= does not short-circuit, every parse runs, and the
            // combined flag is checked once below.
            result &= uint.TryParse(args[0], hexNumber, null, out uint a);
            result &= ushort.TryParse(args[1], hexNumber, null, out ushort b);
            result &= ushort.TryParse(args[2], hexNumber, null, out ushort c);
            result &= ushort.TryParse(args[3], hexNumber, null, out ushort d);
            result &= ulong.TryParse(args[4], hexNumber, null, out ulong e);

            if (!result)
                return false;

            // The fourth group is a ushort holding two bytes. The low byte goes to kl and, after
            // the shift, the high byte goes to jl. Example: d = 0x0102 gives jl = 0x01 and kl =
            // 0x02.
            byte kl = (byte)((d & 0xFF));
            d >>= 8;
            byte jl = (byte)((d & 0xFF));

            // The last group supplies six bytes, taken from the lowest up: il, h, g, f, m, n.
            // Example: e = 0x030405060708 gives n = 03, m = 04, f = 05, g = 06, h = 07 and il =
            // 08; any bits above the lowest 48 are dropped.
            byte il = (byte)((e & 0xFF));
            e >>= 8;
            byte h = (byte)((e & 0xFF));
            e >>= 8;
            byte g = (byte)((e & 0xFF));
            e >>= 8;
            byte f = (byte)((e & 0xFF));
            e >>= 8;
            byte m = (byte)((e & 0xFF));
            e >>= 8;
            byte n = (byte)((e & 0xFF));

            // Passing jl, kl, n, m, f, g, h, il in that order makes the Guid's last eight bytes
            // match the text read left to right. For example, "...-0102-030405060708" gives bytes
            // 01 through 08.
            guid = new Guid(a, b, c, jl, kl, n, m, f, g, h, il);
            return true;
        }
    }

    /// <summary>
    /// Used in PGM Change Log Upload Viewer (application is ChangeLogReader).
    /// Unparsed, the source ids of the 'name path,' e.g., "1;2"
    /// Reconstituted, the full name path collection, e.g., ['A'], ['B'], {'A','B'}.
    /// </summary>
    public class LazyMsgNamePath
    {
        /// <summary>
        /// Raw id text, either a single id such as "1" or several joined by ';' such as "1;2".
        /// ToString returns it unchanged.
        /// </summary>
        public readonly string SourceIDs;
        /// <summary>
        /// Filled once by Reconstitute with the messages that resolved, in the order their ids
        /// appear in the text. It stays empty if none resolved.
        /// </summary>
        readonly List<MsgAndToken> NamePath = new List<MsgAndToken>(1);

        public LazyMsgNamePath(string sourceIDs) 
        {
            SourceIDs = sourceIDs;
        }

        public override string ToString()
        {
            return SourceIDs;
        }

        /// <summary>
        /// Resolves the ids on first use, then returns one message's text as is, or several joined
        /// by a localized separator. Only the first call's table and table id are used to resolve;
        /// later calls reuse the cached path whatever they pass. An empty path yields "".
        /// </summary>
        public string GetTranslatedName(MsgTable_ReadOnly msgTable, LanguageTarget2 language, Guid sourceTableID)
        {
            if (!IsReconstituted)
                Reconstitute(msgTable, sourceTableID);

            if (NamePath.Count == 1)
            {
                return NamePath[0]._Msg.ToTranslatedString(language);
            }

            string result = "";

            // The separator's language follows the requested target: only English_LanguageFile
            // uses English, and every other value uses the active language file.
            LanguageTarget target = (language == LanguageTarget2.English_LanguageFile) ? LanguageTarget.English : LanguageTarget.LanguageFileActive;

            // Only English_English builds the separator in English-only mode; every other target
            // uses the mode with tokens.
            Msg.Mode mode = (language == LanguageTarget2.English_English) ? Msg.Mode.EnglishOnly : Msg.Mode.WithTokens;

            string sep = TextHelper.GetNameSeparator_period(mode, target);

            // Example: with names A and B the result is A, then the separator, then B; no
            // separator follows the last name.
            for (int i = 0; i < NamePath.Count; i++)
            {
                result += NamePath[i]._Msg.ToTranslatedString(language);
                if (i < NamePath.Count - 1)
                {
                    result += sep;
                }
            }

            return result;
        }

        /// <summary>
        /// Ids that fail to parse, or that the table does not return (unknown id or a different
        /// table GUID), are skipped. So the path can be shorter than the id list, or empty.
        /// </summary>
        private void Reconstitute(MsgTable_ReadOnly msgTable, Guid sourceTableID)
        {
            // A single id takes the else branch. Empty parts, as in "1;;2", fail int.TryParse and
            // are dropped.
            int split = SourceIDs.IndexOf(';');
            if (split >= 0)
            {
                foreach (string arg in SourceIDs.Split(';'))
                {
                    if (int.TryParse(arg, out int id))
                    {
                        MsgAndToken msg = msgTable.Get(id, sourceTableID);
                        if (msg != null)
                        {
                            NamePath.Add(msg);
                        }
                    }
                }
            }
            else if (int.TryParse(SourceIDs, out int id))
            {
                MsgAndToken msg = msgTable.Get(id, sourceTableID);
                if (msg != null)
                {
                    NamePath.Add(msg);
                }
            }

            // Set even when nothing resolved, so a lookup against the wrong table is never
            // retried.
            IsReconstituted = true;
        }

        public bool IsReconstituted { get; private set; }
    }


    /// <summary>
    /// The only thing useful is calling Get.  It is considering read-only because you cannot add-to
    /// or change anything once you create one for a given table.
    /// </summary>
    public class MsgTable_ReadOnly
    {
        /// <summary>
        /// GUID of the table this snapshot was made from. Get returns null for any other id.
        /// </summary>
        public readonly Guid TableID;

        readonly SortedDictionary<int, MsgAndToken> m_msgByID = new SortedDictionary<int,MsgAndToken>();

        /// <summary>
        /// Returns null when the caller's table GUID differs from this snapshot's, so ids from a
        /// log written against another table never map to a message here. It also returns null for
        /// an unknown id.
        /// </summary>
        public MsgAndToken Get(int id, Guid tableID)
        {
            if (tableID != TableID)
                return null;

            if (!m_msgByID.ContainsKey(id))
                return null;

            return m_msgByID[id];
        }

        public MsgTable_ReadOnly(SortedDictionary<int, MsgAndToken> table, Guid tableID)
        {
            // The dictionary is copied, so later Add calls on the source MsgTable do not change
            // this snapshot. The MsgAndToken entries themselves are shared references.
            m_msgByID = new SortedDictionary<int, MsgAndToken>(table);
            TableID = tableID;
        }
    }

    /// <summary>
    /// Unique MsgAndTokens are given an ID, stored in an ordered dictionary.
    /// </summary>
    class MsgTable
    {
        /// <summary>
        /// Set by both Load paths, including when the file does not exist.
        /// </summary>
        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Guid.Empty until Load or Save assigns one. It is written to the file header and carried
        /// into each read-only snapshot.
        /// </summary>
        public Guid TableID { get; private set; }

        /// <summary>
        /// Forward map, kept in step with the reverse map below. Add and Load insert into both
        /// together, so each id maps to one message and each message to one id.
        /// </summary>
        readonly SortedDictionary<int, MsgAndToken> m_msgByID = new SortedDictionary<int,MsgAndToken>();

        /// <summary>
        /// Keyed by MsgAndToken, so duplicate detection depends on how that type orders its
        /// instances.
        /// </summary>
        readonly SortedDictionary<MsgAndToken, int> m_idByMsg = new SortedDictionary<MsgAndToken,int>();

        /// <summary>
        /// Scratch buffer reused by Add and emptied at the start of each call.
        /// </summary>
        readonly StringBuilder m_sb = new StringBuilder();

        /// <summary>
        /// Next id to hand out. Ids start at 1, and Load sets this to one past the largest id read.
        /// </summary>
        int m_nextID = 1;

        public MsgTable() { }
        /// <summary>
        /// The snapshot copies the table as it is now; messages added afterwards are not visible in
        /// it.
        /// </summary>
        public MsgTable_ReadOnly AsReadOnly()
        {
            return new MsgTable_ReadOnly(m_msgByID, TableID);
        }

        /// <summary>
        /// Returns the id for a message, creating one if no equal MsgAndToken is stored. The stored
        /// text is the token string when the active language file translates the message, otherwise
        /// the English text. Example: a first new message gets 1, a second gets 2, and repeating
        /// the first returns 1 again.
        /// </summary>
        public int Add(Msg m)
        {
            m_sb.Length = 0;
            
            if (m is LocalizableMsg msg && msg.HasTranslation(LanguageTarget.LanguageFileActive))
            {
                msg.makeTokenString(m_sb);
            }
            else
            {
                m_sb.Append(m.ToEnglishString());
            }

            MsgAndToken mt = new MsgAndToken(m, m_sb.ToString());

            int id;

            if (!m_idByMsg.ContainsKey(mt))
            {
                id = m_nextID++;
                m_msgByID.Add(id, mt);
                m_idByMsg.Add(mt, id);
            }
            else
            {
                id = m_idByMsg[mt];
            }

            return id;
        }

        /// <summary>
        /// Writes a two-line header, then one line per entry in ascending id order: the id, a tab,
        /// the entry's text, and for translated messages a further tab and the English text. Load
        /// reads only the first two fields. A table without an id gets a fresh GUID here, so the
        /// header never records Guid.Empty.
        /// </summary>
        public void Save(System.IO.StreamWriter wr)
        {
            if (TableID == Guid.Empty)
                TableID = Guid.NewGuid();

            wr.WriteLine("# Change Log Msg Table File Version = 1.0");
            wr.WriteLine("# Table ID = " + TableID);

            string translated;
            LocalizableMsg msg;
            foreach (KeyValuePair<int, MsgAndToken> kvp in m_msgByID)
            {
                translated = "";
                msg = kvp.Value._Msg as LocalizableMsg;
                if (msg != null && msg.HasTranslation(LanguageTarget.LanguageFileActive))
                {
                    // Starts with a tab so that Load's search for a second tab ends the token
                    // field at this point.
                    translated = "\t " + msg.ToEnglishString();
                }

                wr.WriteLine(kvp.Key + " \t" + kvp.Value + translated);
            }
        }

        /// <summary>
        /// Overwrites the file in UTF-8, the same encoding Load reads with.
        /// </summary>
        public void Save(string sFullPath)
        {
            using (System.IO.StreamWriter wr = new System.IO.StreamWriter(sFullPath, false, Encoding.UTF8))
            {
                Save(wr);
            }
        }

        /// <summary>
        /// A missing file starts the table with a new GUID and writes it out at once. An existing
        /// file without a readable Table ID gets a new GUID and is rewritten, so the GUID on disk
        /// matches the one snapshots carry.
        /// </summary>
        public void Load(string sFullPath)
        {
            bool bUpgraded;

            if (!System.IO.File.Exists(sFullPath))
            {
                IsLoaded = true;
                TableID = Guid.NewGuid();
                bUpgraded = true;
            }
            else
            {
                using (System.IO.StreamReader rd = new System.IO.StreamReader(sFullPath, Encoding.UTF8))
                {
                    bUpgraded = Load(rd);
                }
            }

            if (bUpgraded)
            {
                Save(sFullPath);
            }
        }

        /// <summary>
        /// Returns true if upgraded (i.e., loaded and had to assign new table id).
        /// </summary>
        private bool Load(System.IO.StreamReader rd)
        {
            // Both maps are cleared, so a reload replaces the table rather than merging into it.
            m_msgByID.Clear();
            m_idByMsg.Clear();

            int maxID = 0;

            IsLoaded = true;

            Guid tableID = Guid.Empty;

            // Blank lines are skipped. Lines starting with '#' are read as "# key = value"
            // headers, and any other line is read as an entry.
            while (!rd.EndOfStream)
            {
                string s = rd.ReadLine().Trim();
                if (s == "")
                {
                    continue;
                }
                else if (s[0] == '#') //  Comment 
                {
                    int colon = s.IndexOf('=');
                    if (colon > 0)
                    {
                        // The key runs from after '#' up to '='. For example, "# Table ID = x"
                        // gives key "Table ID" and value "x".
                        string sKeyName = s.Substring(1, colon - 1).Trim();  //  1...skip the comment character
                        string val = s.Substring(colon + 1).Trim();

                        if (sKeyName == "Table ID")
                        {
                            // A failed parse sets tableID to Guid.Empty, which is later treated as
                            // no id.
                            GUID.TryParse(val, out tableID);
                        }
                        else if (sKeyName == "Change Log Msg Table Version")
                        {
                        }
                    }
                    continue;
                }

                MsgAndToken mt = null;
                int myID = 0;

                // example:    12 \t [Lane A] extra
                //

                int split = s.IndexOf('\t');
                // Example: "12 \t[Lane A]\t Lane A" splits at the first tab. "12 " parses as 12
                // because int.TryParse allows trailing spaces. The trimmed text between the first
                // and second tab is "[Lane A]", and the English after the second tab is ignored.
                // Without a second tab, the token runs to the end of the line.
                if (split >= 0)
                {
                    string idA = s.Substring(0, split);

                    if (int.TryParse(idA, out myID))
                    {
                        int start = split + 1;
                        int split2 = s.IndexOf('\t', start);

                        if (split2 < 0)
                        {
                            split2 = s.Length;
                        }
                        string tokenStr = s.Substring(split + 1, (split2 - start)).Trim();    //  [Lane A] 

                        // If the token text does not parse, mt stays null and the line is dropped
                        // below.
                        MsgAndToken.TryParse(tokenStr, out mt);
                    }
                }

                // Lines with an id of 0 or less, an unparsed message, or a message or id already
                // seen are dropped. So the first occurrence wins and both maps stay one-to-one.
                if (myID > 0 && mt != null && !m_idByMsg.ContainsKey(mt) && !m_msgByID.ContainsKey(myID))
                //  unique by msg and by id
                {
                    m_msgByID.Add(myID, mt);
                    m_idByMsg.Add(mt, myID);

                    if (maxID < myID)
                        maxID = myID;
                }
            }

            // Example: ids 1, 2 and 7 give a next id of 8, and a file with no entries gives 1.
            m_nextID = maxID + 1;

            // Returns true only when no valid Table ID was read, which tells the caller to save
            // the new GUID.
            TableID = (tableID == Guid.Empty) ? Guid.NewGuid() : tableID;

            return tableID == Guid.Empty;
        }
    }














    /// <summary>
    /// A value read back from the change log (before or after a change); it shows as its text.
    /// </summary>
    public abstract class ChangeLogItem
    {
        /// <summary>
        /// Makes every subclass supply its own display text.
        /// </summary>
        public abstract override string ToString();
    }

    /// <summary>
    /// The before side shows empty text, and the after side shows the translated
    /// Str.Changed.ParameterValue message.
    /// </summary>
    public class ChangeLogItem_InternalChange : ChangeLogItem
    {
        private readonly bool m_isBeforeItem;

        public ChangeLogItem_InternalChange(bool isBeforeItem)
        {
            m_isBeforeItem = isBeforeItem;
        }

        public override string ToString()
        {
            if (m_isBeforeItem) return "";

            MsgF msg = Msg.F(Str.Changed.ParameterValue);
            return msg.ToTranslatedString();
        }
    }
    public class ChangeLogItem_CreateSource : ChangeLogItem
    {
        private readonly ChangeLogger.CreateSource m_createSource;
        public ChangeLogger.CreateSource Source {  get { return m_createSource; } }

        public ChangeLogItem_CreateSource(ChangeLogger.CreateSource source)
        {
            m_createSource = source;
        }

        private string ShowAsCopySource()
        {
            string result;
            result = Msg.F(Str.Copy.PartProgramName).ToTranslatedString() + TextHelper.Space  + TextHelper.SurroundWith_Parens(m_createSource.PartProgramName);
            return result;
        }

        private string ShowAsImportSource()
        {
            return Msg.F(Str.Import.Log).ToTranslatedString() + TextHelper.Space + TextHelper.SurroundWith_Parens(m_createSource.PartProgramName);
        }


        public override string ToString()
        {
            // Import and Copy show a localized label followed by the part program name in
            // parentheses. New and any unlisted value show empty text.
            switch (m_createSource.Type)
            {
                case ChangeLogger.CreateSource.CreateType.Import:
                    return ShowAsImportSource();
                case ChangeLogger.CreateSource.CreateType.Copy:
                    return ShowAsCopySource();
                default:
                case ChangeLogger.CreateSource.CreateType.New:
                    return "";
            }
        }
    }

    /// <summary>
    /// Holds log text that is shown exactly as stored.
    /// </summary>
    public class ChangeLogItem_Unparsed : ChangeLogItem
    {
        private readonly string m_value;

        public string _Value { get { return m_value; } }

        public ChangeLogItem_Unparsed(string val)
        {
            m_value = val;
        }

        public override string ToString()
        {
            return _Value;
        }
    }

    /// <summary>
    /// Keeps the parsed value for callers; the shown text is the string passed in, not one derived
    /// from the value.
    /// </summary>
    public class ChangeLogItem_Enum : ChangeLogItem
    {
        readonly System.Enum m_itemValue;
        readonly string m_sItemDisplayedAs;

        public System.Enum _ItemValue { get { return m_itemValue; } }
        public string _ItemDisplayedAs { get { return m_sItemDisplayedAs; } }

        public ChangeLogItem_Enum(System.Enum itemValue, string sItemDisplayedAs)
        {
            m_itemValue = itemValue;
            m_sItemDisplayedAs = sItemDisplayedAs;
        }

        public override string ToString()
        {
            return _ItemDisplayedAs;
        }
    }

    /// <summary>
    /// As with the enum item, the shown text is the string passed in.
    /// </summary>
    public class ChangeLogItem_Boolean : ChangeLogItem
    {
        private readonly bool m_itemValue;
        private readonly string m_sItemDisplayedAs;

        public bool _ItemValue { get { return m_itemValue; } }
        public string _ItemDisplayedAs { get { return m_sItemDisplayedAs; } }

        public ChangeLogItem_Boolean(bool itemValue, string sItemDisplayedAs)
        {
            m_itemValue = itemValue;
            m_sItemDisplayedAs = sItemDisplayedAs;
        }

        public override string ToString()
        {
            return _ItemDisplayedAs;
        }
    }

    /// <summary>
    /// The colour is kept for callers; the shown text is the string passed in.
    /// </summary>
    public class ChangeLogItem_Color : ChangeLogItem
    {
        private readonly System.Drawing.Color m_itemValue;
        private readonly string m_sItemDisplayedAs;

        public System.Drawing.Color _ItemValue { get { return m_itemValue; } }
        public string _ItemDisplayedAs { get { return m_sItemDisplayedAs; } }

        public ChangeLogItem_Color(System.Drawing.Color itemValue, string sItemDisplayedAs)
        {
            m_itemValue = itemValue;
            m_sItemDisplayedAs = sItemDisplayedAs;
        }

        public override string ToString()
        {
            return _ItemDisplayedAs;
        }
    }

    /// <summary>
    /// The text comes from formatting the decimal value alone.
    /// </summary>
    public class ChangeLogItem_Number : ChangeLogItem
    {
        private readonly bool m_isFractional;
        private readonly decimal m_value;

        public bool _IsFractional { get { return m_isFractional; } }
        public decimal _Value { get { return m_value; } }

        public ChangeLogItem_Number(decimal val, bool isFractional)
        {
            m_value = val;
            m_isFractional = isFractional;
        }

        public override string ToString()
        {
            return Misc.Text.Number.Format(_Value);
        }
    }

    /// <summary>
    /// A tolerance as the log wrote it (its limits in order); it shows as that text.
    /// </summary>
    public class ChangeLogItem_Tolerance : ChangeLogItem_Unparsed
    {
        public ChangeLogItem_Tolerance(string val) : base(val) { }
    }

    /// <summary>
    /// A trackbar's values as the log wrote them; they show as that text.
    /// </summary>
    public class ChangeLogItem_Trackbar : ChangeLogItem_Unparsed
    {
        public ChangeLogItem_Trackbar(string val) : base(val) { }
    }

    /// <summary>
    /// Shows the archive revision's own text.
    /// </summary>
    public class ChangeLogItem_ArchiveRevision : ChangeLogItem
    {
        private readonly InspectionManagerLib.ArchiveFile.Revision m_revision;

        public InspectionManagerLib.ArchiveFile.Revision _Revision { get { return m_revision; } }

        public ChangeLogItem_ArchiveRevision(InspectionManagerLib.ArchiveFile.Revision revision)
        {
            m_revision = revision;
        }

        public override string ToString()
        {
            return m_revision.ToString();
        }
    }
}
