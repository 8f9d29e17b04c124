/*
 * Appends one tab-separated line per logged event to a UTF-8 text file, through a single shared
 * instance. Each public Log method fills a different subset of the fixed columns and passes its
 * extra values as trailing columns. All of them end in WriteLine, which holds the lock while it
 * checks the suspend count and appends to the file. The rollback entry also sets the revision and
 * deletion ID fields just for the length of its write. Parameter changes come from the
 * inspections: BeginChangeLogContext and EndChangeLogContext bracket an edit, and LogChanges
 * writes what the inspections report as changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using GUIElementsLib;
using InspectionManagerLib;
using Misc.Intellispec;

namespace ParameterChangeLogging
{
    /// <summary>
    /// Writes the lane's parameter change log: one tab-separated line per change (a parameter's
    /// value before and after an edit, a renamed inspection, a created, copied, renamed, deleted
    /// or rolled back part program), in the columns that ParsedChangeLogEditEntry reads back.
    /// </summary>
    public class ChangeLogger
    {
        public const string COLUMN_NAME_LINE_IN_FILE = "LineInFile";
        public const string COLUMN_NAME_ROW_INDEX = "RowIndex";
        public const string COLUMN_NAME_TYPE = "Type";
        public const string COLUMN_NAME_TIME_STAMP = "TimeStamp";
        public const string COLUMN_NAME_USER = "User";
        public const string COLUMN_NAME_SENSOR_NAME = "SensorName";
        public const string COLUMN_NAME_SENSOR_ID = "SensorID";
        public const string COLUMN_NAME_PART_PROGRAM_NAME = "PartProgramName";
        public const string COLUMN_NAME_PART_PROGRAM_CURRENT_NAME = "PartProgramCurrentName";
        public const string COLUMN_NAME_PART_PROGRAM_ID = "PartProgramID";
        public const string COLUMN_NAME_PART_PROGRAM_REVISION = "PartProgramRevision";
        public const string COLUMN_NAME_PART_PROGRAM_DELETION_ID = "PartProgramDeletionID";
        public const string COLUMN_NAME_INSPECTION_NAME = "InspectionName";
        public const string COLUMN_NAME_INSPECTION_CURRENT_NAME = "InspectionCurrentName";
        public const string COLUMN_NAME_INSPECTION_ID = "InspectionID";
        public const string COLUMN_NAME_INSPECTION_TYPE = "InspectionType";
        public const string COLUMN_NAME_PARAMETER_NAME = "ParameterName";
        public const string COLUMN_NAME_PARAMETER_MSG_NAME = "ParameterMsgName";
        public const string COLUMN_NAME_PARAMETER_INTERNAL_NAME = "ParameterInternalName";
        public const string COLUMN_NAME_BEFORE = "Before";
        public const string COLUMN_NAME_AFTER = "After";

        /// <summary>The file name (without extension) of the change log in the lane's part program folder.</summary>
        public const string FileName = "ParameterChangeLog";

        /// <summary>
        /// Written by name into the first column.
        /// </summary>
        public enum EntryType
        {
            ParameterChange,
            InspectionRename,
            PartProgramCreate,
            PartProgramCopy,
            PartProgramRename,
            PartProgramDelete,
            PartProgramRollback,
        }

        /// <summary>How an entry shows in the log viewer; a created part program shows as its copy or import.</summary>
        public enum DisplayedEntryType
        {
            ParameterChange,
            InspectionRename,
            PartProgramCreate,
            PartProgramCopy,
            PartProgramRename,
            PartProgramDelete,
            PartProgramRollback,
            Copy,
            Import,
        }

        public class EntryTypeInfo
        {
            public readonly EntryType EntryType_;
            public DisplayedEntryType DisplayedEntryType_;

            public EntryTypeInfo(EntryType entryType)
            {
                EntryType_ = entryType;
                // Maps by name, so every EntryType needs a DisplayedEntryType member of the same
                // name or this throws ArgumentException. A caller may afterwards set the displayed
                // type to Copy or Import.
                DisplayedEntryType_ = (DisplayedEntryType)Enum.Parse(typeof(DisplayedEntryType), entryType.ToString());
            }

            public static explicit operator EntryTypeInfo(EntryType entryType) { return new EntryTypeInfo(entryType); }

            public override string ToString() { return DisplayedEntryType_.ToString(); }
        }

        /// <summary>Where a created part program came from: new, a copy of another or an import.</summary>
        public class CreateSource
        {
            public enum CreateType { New, Copy, Import }

            public readonly CreateType Type;
            public readonly string PartProgramName;

            public CreateSource(CreateType type, string partProgramName)
            {
                Type = type;
                // Null becomes empty, so PartProgramName is never null.
                PartProgramName = partProgramName ?? "";
            }

            /// <summary>
            /// Gives, for example, 'Copy:LineA' for a copy of LineA; TryParse reads this back.
            /// </summary>
            public override string ToString() { return Type + ":" + PartProgramName; }

            public static bool TryParse(string s, out CreateSource source)
            {
                source = null;
                if (s == null) return false;
                // Splits at the first colon, so a name that contains colons survives: 'Copy:A:B'
                // gives Copy and 'A:B'. The part before the colon must be a CreateType member name
                // or number, and text without a colon fails.
                int colon = s.IndexOf(':');
                CreateType type;
                if (colon < 0 || !Enum.TryParse(s.Substring(0, colon), out type)) return false;
                source = new CreateSource(type, s.Substring(colon + 1));
                return true;
            }
        }

        /// <summary>
        /// Created with the class; the private constructor keeps this the only instance.
        /// </summary>
        static readonly ChangeLogger s_instance = new ChangeLogger();
        public static ChangeLogger Instance { get { return s_instance; } }

        readonly object m_lock = new object();
        /// <summary>
        /// Depth of nested SuspendLogging calls; entries are written only while it is 0.
        /// </summary>
        int m_suspendCount;

        /// <summary>The file the entries go to; by default the lane's change log.</summary>
        public string _FilePath { get; set; }

        ChangeLogger() { }

        /// <summary>
        /// _FilePath, when set, replaces the lane's default path built from FileName and the lane
        /// ID.
        /// </summary>
        string FilePath { get { return _FilePath ?? ProjectFileLocations.BuildParametersChangeLogFilePath(FileName, GlobalSettings.LaneID); } }

        /// <summary>Nothing is logged between SuspendLogging and ResumeLogging (calls nest).</summary>
        public void SuspendLogging() { lock (m_lock) { ++m_suspendCount; } }
        /// <summary>
        /// Never goes below zero, so an extra ResumeLogging does not cancel a later SuspendLogging.
        /// </summary>
        public void ResumeLogging() { lock (m_lock) { if (m_suspendCount > 0) --m_suspendCount; } }

        public void BeginChangeLogContext(IEnumerable<InspectionBase> inspections)
        {
            foreach (InspectionBase insp in inspections) insp.BeginChangeLogContext();
        }

        public void EndChangeLogContext(IEnumerable<InspectionBase> inspections)
        {
            foreach (InspectionBase insp in inspections) insp.EndChangeLogContext();
        }

        /// <summary>Logs each parameter value that changed between Begin and EndChangeLogContext.</summary>
        public void LogChanges(IEnumerable<InspectionBase> inspections, User user)
        {
            foreach (InspectionBase insp in inspections)
            {
                foreach (ChangeLogValueList values in insp.GetChangedParameters())
                {
                    foreach (ChangeLogValue value in values)
                    {
                        if (!value._HasChanged) continue;
                        // The name is the translated display path joined with dots; for example,
                        // the parts Region and Width give 'Region.Width'. Without a display name,
                        // the internal name stands in.
                        string name = value._ParameterDisplayName == null ? value._LoggedParameterInternalName
                                                                            : string.Join(".", value._ParameterDisplayName.ConvertAll(m => m.ToTranslatedString()).ToArray());
                        WriteLine(EntryType.ParameterChange, user, null, insp, name, value._LoggedParameterInternalName,
                                  value._BeforeValue, value._AfterValue, value.WriteParseInfo(), null);
                    }
                }
            }
        }

        public void LogRenameInspection(InspectionBase inspection, string oldName, string newName)
        {
            // The new and the old name go into the extra columns, in that order.
            WriteLine(EntryType.InspectionRename, User.NoUser, null, inspection, null, null, null, null, null, newName, oldName);
        }

        public void LogCreatePartProgram(PartProgramDescriptor ppd)
        {
            WriteLine(EntryType.PartProgramCreate, User.NoUser, ppd, null, null, null, null, null, null, new CreateSource(CreateSource.CreateType.New, ppd._Name).ToString());
        }

        public void LogCopyPartProgram(PartProgramDescriptor source, PartProgramDescriptor destination)
        {
            // A copy is logged as a create whose source records the copied part program's name,
            // for example 'Copy:A'.
            WriteLine(EntryType.PartProgramCreate, User.NoUser, destination, null, null, null, null, null, null, new CreateSource(CreateSource.CreateType.Copy, source._Name).ToString());
        }

        public void LogRenamePartProgram(PartProgramDescriptor ppd, string oldName, string newName)
        {
            WriteLine(EntryType.PartProgramRename, User.NoUser, ppd, null, null, null, null, null, null, newName, oldName);
        }

        public void LogDeletePartProgram(PartProgramDescriptor ppd)
        {
            // A lone null for the params argument arrives as a null array, which WriteLine turns
            // into no extra columns.
            WriteLine(EntryType.PartProgramDelete, User.NoUser, ppd, null, null, null, null, null, null, null);
        }

        /// <summary>Logs the rollback to targetRevision (the revision column) from latestRevision.</summary>
        public void LogRollbackPartProgram(PartProgramDescriptor ppd, ArchiveFile.Revision latestRevision, ArchiveFile.Revision targetRevision, int deletionTimestamp)
        {
            // The revision and deletion ID reach WriteLine through fields. A negative
            // deletionTimestamp leaves the deletion column empty.
            m_revision = targetRevision;
            m_deletionID = deletionTimestamp >= 0 ? (int?)deletionTimestamp : null;
            try
            {
                WriteLine(EntryType.PartProgramRollback, User.NoUser, ppd, null, null, null, null, null, null, Convert.ToString(latestRevision));
            }
            finally
            {
                // Cleared even when writing throws, so later entries leave the revision and
                // deletion columns empty.
                m_revision = null;
                m_deletionID = null;
            }
        }

        ArchiveFile.Revision m_revision;
        int? m_deletionID;

        static string UserColumn(User user)
        {
            // A null user and the no-user ID both give '(no user)'. A pseudo user is written as
            // '__pseudo_user[' followed by its ID and ']'.
            if (user == null || user.ID.ID == User.NoUser.ID.ID) return "(no user)";
            if (User.IsPseudoUser(user.ID)) return "__pseudo_user[" + user.ID.ID + "]";
            return user.Name;
        }

        /// <summary>
        /// One line: type, time stamp, user, sensor name and ID, part program name, ID, revision and
        /// deletion ID, inspection name, ID and type, parameter name and internal name, before, after,
        /// parse info, then further information. Empty columns stay empty.
        /// </summary>
        void WriteLine(EntryType type, User user, PartProgramDescriptor ppd, InspectionBase insp,
                       string parameterName, string parameterInternalName, string before, string after, string parseInfo,
                       params string[] miscInfo)
        {
            lock (m_lock)
            {
                // While logging is suspended the entry is dropped, not queued.
                if (m_suspendCount > 0) return;

                // Seventeen fixed columns. The two after the user are the sensor name and ID and
                // are always empty here, and the time stamp is local time in round-trip form.
                var columns = new List<string>
                {
                    type.ToString(),
                    DateTime.Now.ToString("o", CultureInfo.InvariantCulture),
                    UserColumn(user),
                    "", "",
                    ppd == null ? "" : ppd._Name,
                    ppd == null ? "" : ppd._ID.Value.ToString(CultureInfo.InvariantCulture),
                    m_revision == null ? "" : m_revision.ToString(),
                    m_deletionID == null ? "" : m_deletionID.Value.ToString(CultureInfo.InvariantCulture),
                    insp == null ? "" : insp._InspectionName,
                    insp == null ? "" : insp._UniqueID.ID.ToString(CultureInfo.InvariantCulture),
                    insp == null ? "" : insp._InspectionClassType.ToString(),
                    parameterName ?? "", parameterInternalName ?? "", before ?? "", after ?? "", parseInfo ?? "",
                };
                // Null extra values are left out rather than written as empty columns, so the ones
                // after them shift left.
                foreach (string info in miscInfo ?? new string[0])
                    if (info != null) columns.Add(info);

                // Tabs and line breaks inside values become spaces, so each entry stays one line
                // with its column boundaries intact.
                string line = string.Join("\t", columns.ConvertAll(c => (c ?? "").Replace('\t', ' ').Replace('\n', ' ').Replace('\r', ' ')).ToArray());
                // Appending creates the file if it is missing; the lock keeps lines from
                // concurrent callers whole.
                System.IO.File.AppendAllText(FilePath, line + System.Environment.NewLine, Encoding.UTF8);
            }
        }
    }
}
