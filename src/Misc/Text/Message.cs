/*
 * Maps MsgType values to shared type objects, formats indented message text, and in Recorder
 * collects LogEntry items together with a parallel list of recoverable flags. Recorder's add
 * overloads map MsgType to LogType and may throw first when built with throwOnError. They then
 * append the entry and its flag together, so the flag at an index always describes the entry at
 * that index. clearMessageAdded marks a position, and queries run with checkAll or getAll false
 * look only at entries added after it. Recorded messages leave through message lists, a scrollable
 * message box, or the log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Misc.Exceptions;
using Misc.Text;

using Selmerix.Localization;
using MsgList = Selmerix.Localization.Msg.MsgList;
using LogEntry = global::Logging.Log.LogEntry;
using LogType = global::Logging.Log.LogType;


namespace Misc.Text
{
    /// <summary>
    /// Wraps one MsgType value in an object; each subclass fixes the value in its constructor.
    /// </summary>
    public class MsgTypeBase
    {
        MsgType t;
        public MsgType getMsgType()
        {
            return t;
        }
        public MsgTypeBase(MsgType t)
        {
            this.t = t;
        }
    }
    public class MsgTypeInfo : MsgTypeBase
    {
        public MsgTypeInfo() : base(MsgType.Info) { }
    }
    public class MsgTypeWarning : MsgTypeBase
    {
        public MsgTypeWarning() : base(MsgType.Warning) { }
    }
    public class MsgTypeError : MsgTypeBase
    {
        public MsgTypeError() : base(MsgType.Error) { }
    }
    public class MsgTypeInternalError : MsgTypeBase
    {
        public MsgTypeInternalError() : base(MsgType.InternalError) { }
    }
    public class MsgTypeDiagnostics : MsgTypeBase
    {
        public MsgTypeDiagnostics() : base(MsgType.Diagnostics) { }
    }
    /// <summary>
    /// Holds one shared instance per type class, built once by the static constructor, so getType
    /// returns the same object on every call.
    /// </summary>
    public static class MsgTypeMap
    {
        static readonly MsgTypeInfo tInfo;
        static readonly MsgTypeWarning tWrn;
        static readonly MsgTypeError tErr;
        static readonly MsgTypeInternalError tIntErr;
        static readonly MsgTypeDiagnostics tDiag;
        static MsgTypeMap()
        {
            tInfo = new MsgTypeInfo();
            tWrn = new MsgTypeWarning();
            tErr = new MsgTypeError();
            tIntErr = new MsgTypeInternalError();
            tDiag = new MsgTypeDiagnostics();

            // The array order must follow the MsgType values, since getType indexes it by (int)t.
            // InternalWarning, DetailedErr and the types after it have no type object: getType
            // gives null for them.
            map = new MsgTypeBase[] { tInfo, tWrn, tErr, tIntErr, null, tDiag, null };
        }
        static MsgTypeBase[] map;

        /// <summary>
        /// Values at or past the array's length also give null. For example, with seven slots,
        /// (int)t of 7 gives null and (int)t of 5 gives the Diagnostics object.
        /// </summary>
        public static MsgTypeBase getType(MsgType t)
        {
            return (int)t < map.Length ? map[(int)t] : null;
        }
        /// <summary>
        /// The reverse direction needs no table, because each type object carries its own MsgType.
        /// </summary>
        public static MsgType getType(MsgTypeBase b)
        {
            return b.getMsgType();
        }
    }
    public class Message
    {
        /// <summary>
        /// Number of spaces per indent level.
        /// </summary>
        private const int indentSize = 4;
        private int indentLevel;
        private MsgType type;
        private string msg;
        private object[] replacers;
        private Message(MsgType type, int indentLevel, string msg, params object[] replacers)
        {
            this.msg = msg;
            this.replacers = replacers;
            this.type = type;
            this.indentLevel = indentLevel;
        }
        public MsgTypeBase getMsgType()
        {
            return MsgTypeMap.getType(type);
        }
        public MsgType getMsgTypeE()
        {
            return this.type;
        }
        public string display()
        {
            // Level 2 gives 8 leading spaces. The spaces become part of the format string, and msg
            // itself is used as a format string with replacers. So any literal braces in msg must
            // be doubled.
            string spaces = Strings.mkStr(" ", indentLevel * indentSize);
            return string.Format(spaces + msg, replacers);
        }

        public class Recorder
        {
            /// <summary>
            /// msgs and itemRecoverableAtIndex grow together, one flag per entry at the same index.
            /// </summary>
            List<LogEntry> msgs = new List<LogEntry>();
            List<bool> itemRecoverableAtIndex = new List<bool>();
            /// <summary>
            /// Index of the last entry that existed at the last clearMessageAdded. With -1, every
            /// "since clear" query starts at index 0.
            /// </summary>
            int ndxBeforeClearMessageAdded= -1;
            /// <summary>
            /// When true, adding a non-recoverable error throws before the entry is stored.
            /// </summary>
            readonly bool m_throwOnError;
            /// <summary>
            /// Returns the recorder's own list object, not a copy. prepend replaces that object, so
            /// a reference taken earlier stops following the recorder after a prepend.
            /// </summary>
            public List<LogEntry> getList() { return msgs; }
            /// <summary>The recorded messages, as a list to add to another recorder.</summary>
            public MsgList Entries { get { return getList(null); } }
            /// <summary>
            /// Appends each entry's message to msgs_, or to a new list when msgs_ is null, and
            /// returns that list. Indent levels are not passed on here.
            /// </summary>
            public MsgList getList(MsgList msgs_)
            {
                if (msgs_ == null) { msgs_ = new MsgList(); }

                foreach (LogEntry e in msgs)
                {
                    msgs_.add(e.getMsgEntry());
                }
                return msgs_;
            }
            public LogEntry this[int i]
            {
                get { return msgs[i]; }
            }
            public int Count { get { return msgs.Count; } }
            /// <summary>
            /// Set by every add path, by checkThrow and by combine. Only clearMessageAdded resets
            /// it.
            /// </summary>
            public bool MessageAdded { get;  private set; }
            /// <summary>
            /// With 3 entries present, the index becomes 2, so later "since clear" checks start at
            /// index 3.
            /// </summary>
            public void clearMessageAdded()
            {
                MessageAdded = false;
                ndxBeforeClearMessageAdded = this.msgs.Count-1;
            }
            /// <summary>
            /// Returns false at once when nothing was added since the last clear. Otherwise only
            /// entries after the clear index are checked for non-recoverable errors.
            /// </summary>
            public bool NonRecoverableErrorAdded
            {
                get
                {
                    if (!MessageAdded) { return false; }
                    return getHasAnyNonRecoverableErrors(false);
                }
            }
            public bool getErrorMessageAdded()
            {
                return getErrorMessageAdded(false);
            }
            /// <summary>
            /// Error, InternalError and Exception entries count; their recoverable flags are
            /// ignored here.
            /// </summary>
            public bool getErrorMessageAdded(bool checkAll)
            {
                int ndxStart = (checkAll) ? 0 : ndxBeforeClearMessageAdded + 1;
                for (int i = ndxStart; i < this.msgs.Count; ++i)
                {
                    LogType lt = msgs[i].LT;
                    if (lt == LogType.Error) { return true; }
                    if (lt == LogType.InternalError) { return true; }
                    if (lt == LogType.Exception) { return true; }
                }
                return false;
            }
            public MsgTypes GetMessageTypesAdded()
            {
                return GetMessageTypesAdded(false);
            }
            /// <summary>
            /// Combines one flag per entry type found in the range, so the result can hold several
            /// flags at once.
            /// </summary>
            public MsgTypes GetMessageTypesAdded(bool checkAll)
            {
                int ndxStart = (checkAll) ? 0 : ndxBeforeClearMessageAdded + 1;

                MsgTypes msgTypes = MsgTypes.None;
                for (int i=ndxStart;i<msgs.Count;++i)
                {
                    LogType lt = msgs[i].LT;
                    switch (lt)
                    {
                        case LogType.Info: msgTypes |= MsgTypes.Info; break;
                        case LogType.Warning: msgTypes |= MsgTypes.Warning; break;
                        case LogType.Error: msgTypes |=  MsgTypes.Error; break;
                        case LogType.InternalError: 
                        // Exception entries are reported as InternalError because MsgTypes has no flag of
                        // its own for it.
                        case LogType.Exception: msgTypes |= MsgTypes.InternalError; break;
                        case LogType.InternalWarning: msgTypes |= MsgTypes.InternalWarning; break;
                        case LogType.Diagnostics: msgTypes |= MsgTypes.Diagnostics; break;
                    }
                }

                return msgTypes;
            }

            /// <summary>
            /// Logging.Log.isForUser decides which entries count as user messages.
            /// </summary>
            public void GetUserDisplayableMessages(Selmerix.Localization.MsgList_ItemList itemList, bool getAll)
            {
                int ndxStart = (getAll) ? 0 : ndxBeforeClearMessageAdded + 1;
                for (int i=ndxStart;i<msgs.Count;++i)
                {
                    LogType lt = msgs[i].LT;
                    if (Logging.Log.isForUser(lt))
                    {
                        itemList.AddLine(msgs[i].Msg);
                    }
                }
            }
            /// <summary>
            /// A NewLine follows a user entry whenever any entry, of whatever type, comes after it
            /// in the recorder.
            /// </summary>
            public void GetUserDisplayableMessages(RecursiveMsgList msgList, bool getAll)
            {
                int ndxStart = (getAll) ? 0 : ndxBeforeClearMessageAdded + 1;
                for (int i = ndxStart; i < msgs.Count; ++i)
                {
                    LogType lt = msgs[i].LT;
                    if (Logging.Log.isForUser(lt))
                    {
                        msgList.Add(msgs[i].Msg);
                        if (i < msgs.Count-1)
                        { msgList.Add(SpacingMsg.NewLine); }
                    }
                }
            }
            public bool getHasUserDisplayableMessages(bool checkAll)
            {
                int ndxStart = (checkAll) ? 0 : ndxBeforeClearMessageAdded + 1;
                for (int i=ndxStart;i<msgs.Count;++i)
                {
                    LogType lt = msgs[i].LT;
                    if (Logging.Log.isForUser(lt))
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// Unlike the methods above, checkAll defaults to true here. userOnly leaves out
            /// InternalWarning.
            /// </summary>
            public bool getHasWarningMessages(bool checkAll = true, bool userOnly = false)
            {
                int ndxStart = (checkAll) ? 0 : ndxBeforeClearMessageAdded + 1;
                for (int i = ndxStart; i < msgs.Count; ++i)
                {
                    LogType lt = msgs[i].LT;
                    if (lt == LogType.Warning)
                    {
                        return true;
                    }
                    else if (lt == LogType.InternalWarning && !userOnly)
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// userOnly leaves out InternalError. LogType.Exception entries are not counted by this
            /// check.
            /// </summary>
            public bool getHasErrorMessages(bool checkAll = true, bool userOnly = false)
            {
                int ndxStart = (checkAll) ? 0 : ndxBeforeClearMessageAdded + 1;
                for (int i = ndxStart; i < msgs.Count; ++i)
                {
                    LogType lt = msgs[i].LT;
                    if (lt == LogType.Error)
                    {
                        return true;
                    }
                    else if (lt == LogType.InternalError && !userOnly)
                    {
                        return true;
                    }
                }
                return false;
            }
            public bool getHasAnyNonRecoverableErrors(bool checkAll = true)
            {
                int ndxStart = (checkAll) ? 0 : ndxBeforeClearMessageAdded + 1;
                return getHasAnyNonRecoverableErrors(ndxStart);
            }
            /// <summary>
            /// An entry with no flag at its index (index at or past the flag count) is treated as
            /// non-recoverable.
            /// </summary>
            public bool getHasAnyNonRecoverableErrors(int ndxFirst)
            {
                int n = itemRecoverableAtIndex.Count;
                for (int i= ndxFirst; i<msgs.Count;++i)
                {
                    LogType lt = msgs[i].LT;
                    bool recoverable = (i < n) ? itemRecoverableAtIndex[i] : false;
                    switch (lt)
                    {
                        case LogType.Error:
                        case LogType.InternalError:
                        case LogType.Exception:
                            if (!recoverable) { return true; }
                            break;

                    }
                }
                return false;
            }
            public Recorder()
            {
            }
            /// <summary>
            /// Both lists were already made by the field initializers; they are created again here,
            /// before any entry exists.
            /// </summary>
            public Recorder(bool throwOnError)
                : this()
            {
                this.m_throwOnError = throwOnError;
                msgs = new List<LogEntry>();
                itemRecoverableAtIndex = new List<bool>();
            }
            /// <summary>
            /// Copies entries and flags from each source in order into a recorder that never
            /// throws. Each source needs a flag for every entry, or the indexer throws. The
            /// result's clear index is -1, so every copied entry counts as newly added.
            /// </summary>
            public static Recorder combine(IEnumerable<Recorder> msgRecs)
            { 
                Recorder rec = new Recorder(false);
                foreach(Recorder src in msgRecs)
                {
                    for(int i=0;i<src.msgs.Count;++i)
                    {
                        rec.msgs.Add(src.msgs[i]);
                        rec.itemRecoverableAtIndex.Add(src.itemRecoverableAtIndex[i]);
                    }
                }
                rec.MessageAdded = rec.msgs.Count > 0;
                return rec;
            }
            /// <summary>
            /// The single-entry append that keeps both lists the same length.
            /// </summary>
            void addMsg(LogEntry msg, bool recoverable)
            {
                MessageAdded = true;
                msgs.Add(msg);
                itemRecoverableAtIndex.Add(recoverable);
            }
            /// <summary>
            /// MessageAdded is set before any throw, so an add that throws still marks the recorder
            /// as changed, even though no entry is stored. Only Error and InternalError that are
            /// not recoverable throw, and only when m_throwOnError is on.
            /// </summary>
            void checkThrow(MsgType t, bool recoverable)
            {
                MessageAdded = true;
                if (!m_throwOnError) return;
                if (recoverable) return;

                switch (t)
                {
                    case MsgType.Info:
                    case MsgType.Warning:
                    case MsgType.InternalWarning:
                        break; // don't throw.
                    case MsgType.Error: throw new System.Exception();
                    case MsgType.InternalError: throw new System.Exception();
                    case MsgType.Diagnostics: break;
                    case MsgType.DetailedErr: break;
                    default: throw new IllegalDefaultCase(t);
                }
            }
            /// <summary>
            /// There is no recoverable parameter here, so the LogType add overloads throw on Error,
            /// InternalError or Exception even when their recoverable argument is true.
            /// </summary>
            void checkThrow(LogType lt)
            {
                MessageAdded = true;
                if (!m_throwOnError) return;

                switch (lt)
                {
                    case LogType.Error: throw new System.Exception();
                    case LogType.Info:break;
                    case LogType.Warning: break;
                    case LogType.InternalError: throw new System.Exception();
                    case LogType.InternalWarning: break;
                    case LogType.Diagnostics: break;
                    case LogType.Exception: throw new System.Exception();
                }
            }

            public void showMessageBox(bool userDisplayableEntriesOnly)
            {
                showMessageBox(null, userDisplayableEntriesOnly, false, false);
            }
            public void showMessageBox(bool userDisplayableEntriesOnly, bool errorsOnly, bool nonRecoverableOnly)
            {
                showMessageBox(null, userDisplayableEntriesOnly, errorsOnly, nonRecoverableOnly);
            }
            public void showMessageBox()
            {
                showMessageBox(null, false, false, false);
            }
            public void showMessageBox(IWin32Window owner)
            {
                showMessageBox(owner, false, false, false);
            }
            public void showMessageBox(IWin32Window owner, bool userDisplayableEntriesOnly)
            {
                showMessageBox(owner, userDisplayableEntriesOnly, false, false);
            }
            public void showMessageBox(IWin32Window owner, 
                bool userDisplayableEntriesOnly,
                bool errorsOnly, 
                bool nonRecoverableOnly)
            {
                // The overloads without a caption use this default caption. The overloads without
                // an owner pass null, which the method below replaces with the main control.
                MsgF caption = Msg.F(Str.Intellispec.Dflt);
                showMessageBox(owner, caption, userDisplayableEntriesOnly, errorsOnly, nonRecoverableOnly);
            }
            /// <summary>
            /// Throws InvalidOperationException on an empty recorder. The three filters must all
            /// pass for an entry to be shown. If they remove every entry, a general notice that
            /// warning or error messages were logged is shown in their place, so the box is never
            /// empty.
            /// </summary>
            public void showMessageBox(IWin32Window owner, MsgF caption, 
                bool userDisplayableEntriesOnly,
                bool errorsOnly,
                bool nonRecoverableOnly)
            {
                if (msgs.Count == 0) throw new InvalidOperationException();

                MsgList list = new MsgList();
                for (int i = 0; i < msgs.Count; ++i)
                {
                    if (userDisplayableEntriesOnly && !Logging.Log.isForUser(msgs[i].LT)) { continue; }
                    if (errorsOnly && !Logging.Log.isError(msgs[i].LT)) { continue; }
                    // Relies on a flag existing for every entry index.
                    if (nonRecoverableOnly && itemRecoverableAtIndex[i]) { continue; }

                    list.add(msgs[i].IndentLevel, msgs[i].getMsgEntry());
                }
                if (list.Entries.Count == 0)
                {
                    list.add(Msg.S(Str.Warning_or_error_messages_were_logged_Please_refer_to_the_log_.Dflt));
                }

                if (owner == null) { owner = Misc.Intellispec.GlobalSettings.MainControl; }

                GUI.ScrollableMessageBox.Show(owner, caption, list.Entries);
            }
            public void clear()
            {
                // MessageAdded is left unchanged. The clear index goes back to -1, as the entries
                // it skipped are gone.
                this.msgs.Clear();
                this.itemRecoverableAtIndex.Clear();
                ndxBeforeClearMessageAdded = -1;
            }
            public void add(MsgType type, LogEntry entry)
            { 
                add(type, entry, false);
            }
            public void add(MsgType type, LogEntry entry, bool recoverable)
            { 
                // The check runs before the append, so when it throws, the entry is not recorded.
                checkThrow(type, recoverable);
                addMsg(entry, recoverable);
            }

            /// <summary>
            /// A Msg given without a type is recorded as InternalError and is not recoverable.
            /// </summary>
            public void add(Msg msg)
            {
                add(MsgType.InternalError, msg);
            }
            public void add(Msg msg, bool recoverable)
            {
                add(MsgType.InternalError, msg, recoverable);
            }
            /// <summary>
            /// Each list entry keeps its own indent level and is added as non-recoverable.
            /// </summary>
            public void add(MsgType type, Msg.MsgList msgs)
            {
                foreach (Msg.ListEntry entry in msgs.Entries)
                {
                    add(type, entry.IndentLevel, entry.getMsg());
                }
            }
            public void add(Msg.MsgList msgs)
            {
                add(MsgType.InternalError, msgs);
            }
            public void add(int indentLevel, Msg msg)
            {
                // Goes through the LogType path, so checkThrow(LogType) decides whether this
                // throws.
                add(LogType.InternalError, indentLevel, msg);
            }
            public void add(MsgType type, int indentLevel, Msg msg)
            {
                add(type, indentLevel, msg, false);
            }

            /// <summary>
            /// Several MsgType values fold into fewer LogTypes: DetailedErr, Support and Config
            /// become Diagnostics, and Log, Domain and FOOTNOTE become Info. Any value outside the
            /// cases listed throws IllegalDefaultCase.
            /// </summary>
            public void add(MsgType type, int indentLevel, Msg msg, bool recoverable)
            {
                checkThrow(type, recoverable);

                LogType lt;
                MsgType t = type;
                switch (t)
                {
                    case MsgType.Info: lt = LogType.Info; break;
                    case MsgType.Warning: lt = LogType.Warning; break;
                    case MsgType.Error: lt = LogType.Error; break;
                    case MsgType.InternalError: lt = LogType.InternalError; break;
                    case MsgType.InternalWarning: lt = LogType.InternalWarning; break;
                    case MsgType.Diagnostics: lt = LogType.Diagnostics; break;
                    case MsgType.DetailedErr: lt = LogType.Diagnostics; break;
                    case MsgType.Log: lt = LogType.Info; break;  // an entry only for the log (the rejecting changes)
                    case MsgType.Support: case MsgType.Config: lt = LogType.Diagnostics; break;  // details for support: the log's
                    case MsgType.Domain: case MsgType.FOOTNOTE: lt = LogType.Info; break;
                    default: throw new Misc.Exceptions.IllegalDefaultCase(type);
                }
                LogEntry entry = new LogEntry(lt, indentLevel, msg);
                addMsg(entry, recoverable);

            }
            public void add(MsgType type, Msg msg)
            {
                add(type, msg, false);
            }
            public void add(MsgType type, Msg msg, bool recoverable)
            {
                add(type, 0, msg, recoverable);
            }
            public void add(LogType lt, int indentLevel, Msg msg)
            {
                add(lt, indentLevel, msg, false);
            }
            /// <summary>
            /// Only LocalizableMsg and NonLocalizableMsg are accepted. Any other Msg subclass
            /// throws ArgumentException, after checkThrow has already set MessageAdded.
            /// </summary>
            public void add(LogType lt, int indentLevel, Msg msg, bool recoverable)
            {
                checkThrow(lt);

                var msg_ = msg as LocalizableMsg;
                var msg__ = msg as NonLocalizableMsg;

                LogEntry entry;
                if (msg_ != null) { entry = new LogEntry(lt, indentLevel, msg_); }
                else if (msg__ != null) { entry = new LogEntry(lt, indentLevel, msg__); }
                else { throw new ArgumentException("Unexpected type: " + msg.GetType().FullName); }

                addMsg(entry, recoverable);
            }
            public void add(List<LogEntry> entries)
            {
                add(entries, false);
            }
            public void add(List<LogEntry> entries, bool recoverable)
            {
                // Entries are appended without a throw check; MessageAdded is set as by a single
                // add. Every entry receives the same recoverable flag.
                this.msgs.AddRange(entries);
                foreach (LogEntry e in entries) { itemRecoverableAtIndex.Add(recoverable); MessageAdded = true; }
            }


            public void prepend(Logging.Log.LogType lt, Msg msg)
            {
                prepend(lt, msg, false);
            }
            /// <summary>
            /// The new entry sits at level 0 and every existing entry moves in by one level.
            /// </summary>
            public void prepend(Logging.Log.LogType lt, Msg msg, bool recoverable)
            {
                prepend(lt, 0, 1, msg, recoverable);
            }

            public void prepend(Logging.Log.LogType lt, int indentLevelPrepend, int indentLevelAdded, Msg msg)
            {
                prepend(lt, indentLevelPrepend, indentLevelAdded, msg, false);
            }
            /// <summary>
            /// The new entry goes at index 0 and every existing entry is indented by
            /// indentLevelAdded. For example, existing level 1 with indentLevelAdded 1 becomes
            /// level 2. A clear index moves with the entries it marks.
            /// </summary>
            public void prepend(Logging.Log.LogType lt, int indentLevelPrepend, int indentLevelAdded, Msg msg, bool recoverable)
            {
                List<LogEntry> newList = new List<LogEntry>(msgs.Count + 1);
                newList.Add(new LogEntry(lt, indentLevelPrepend, msg));
                this.itemRecoverableAtIndex.Insert(0, recoverable);
                // For example, with the clear index at 2 the index becomes 3, still marking the
                // same entry. The new entry at index 0 then falls in the already-seen part. A
                // clear index of -1 stays -1. prepend does not set MessageAdded and never throws.
                if (ndxBeforeClearMessageAdded >= 0) { ndxBeforeClearMessageAdded++; }
                for (int i = 0; i < msgs.Count; ++i)
                {
                    int n = msgs[i].IndentLevel + indentLevelAdded;
                    // Builds a new entry from the old one with the shifted level rather than
                    // changing the old entry.
                    newList.Add(new LogEntry(n, msgs[i]));
                }
                this.msgs = newList;
            }
            public void prepend(List<LogEntry> prepended, int indentLevelAdded)
            { 
                prepend(prepended, indentLevelAdded, false);
            }
            /// <summary>
            /// The prepended entries keep their own indent levels; only the existing entries are
            /// shifted. Each prepended entry gets the same flag. Because every flag goes to the
            /// front, their order among themselves does not matter.
            /// </summary>
            public void prepend(List<LogEntry> prepended, int indentLevelAdded, bool recoverable)
            {
                List<LogEntry> newList = new List<LogEntry>(msgs.Count + prepended.Count);
                for (int i = 0; i < prepended.Count; ++i)
                {
                    newList.Add(prepended[i]);
                    this.itemRecoverableAtIndex.Insert(0, recoverable);
                }
                if (ndxBeforeClearMessageAdded >= 0) { ndxBeforeClearMessageAdded += prepended.Count; }
                for (int i = 0; i < msgs.Count; ++i)
                {
                    int n = msgs[i].IndentLevel + indentLevelAdded;
                    newList.Add(new LogEntry(n, msgs[i]));
                }
                this.msgs = newList;
            }
            public void writeToLog(global::Logging.Log log)
            {
                // An empty recorder writes nothing.
                if (this.Count > 0)
                {
                    Logging.Log.write(log, this.getList());
                }
            }
            public void writeToLog()
            {
                writeToLog(null);
            }
            /// <summary>
            /// Creates a recorder only when none exists. An existing one keeps its own throwOnError
            /// setting.
            /// </summary>
            public static void EnsureExists(ref Recorder msgs, bool throwOnError)
            {
                if (msgs == null) { msgs = new Recorder(throwOnError); }
                
            }
            public static void EnsureExists(ref Recorder msgs)
            {
                Recorder.EnsureExists(ref msgs, false);
            }
        }
    }

}
