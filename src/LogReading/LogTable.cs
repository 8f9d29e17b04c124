using System;
using System.Collections.Generic;
using System.Data;
using Selmerix;
using Misc;
using Misc.Enumerations;
using Misc.Diagnostics;
using Selmerix.Localization;
using Selmerix.Tables;
using Logging;

namespace LogReading
{
    class LogTable : DataTable
    {
        /// <summary>
        /// Localized text for entries without a logged-in user; CompleteMissingEntries hands it to
        /// new UserDescriptor cells, and UpdateNotLoggedInString copies a refreshed value into
        /// existing ones.
        /// </summary>
        String m_sNotLoggedIn;

        readonly List<String> m_sLaneNames = new List<string>();

        /// <summary>
        /// Filled once by initialize with an entry for each defined LogColumn member, using
        /// ColumnSettingsAttribute.Default where a member carries no attribute.
        /// </summary>
        readonly Dictionary<LogColumn, ColumnSettingsAttribute> m_settingsByColumn = new Dictionary<LogColumn,ColumnSettingsAttribute>();

        /// <summary>
        /// Returns the raw cell with no range check, unlike the int-based getters, so bad indices
        /// surface as DataTable exceptions.
        /// </summary>
        public object this[int r, int c]
        {
            get
            {
                return Rows[r][c];
            }
        }

        public LogTable()
        {
            initialize();
        }

        public LogTable(String tableName)
            : base(tableName)
        {
            initialize();
        }

        /// <summary>
        /// Shared by both constructors; the not-logged-in text is built before anything else so it
        /// exists when CompleteMissingEntries creates user cells.
        /// </summary>
        void initialize()
        {
            // Construction always uses Translated mode; callers can rebuild the text later in
            // another mode.
            RecreateTranslatedStrings(Msg.Mode.Translated);
            foreach (LogColumn logColumn in System.Enum.GetValues(typeof(LogColumn)))
            {
                ColumnSettingsAttribute settings = logColumn.EnumGetItemAttribute<ColumnSettingsAttribute>();
                m_settingsByColumn.Add(logColumn, settings ?? ColumnSettingsAttribute.Default);
            }
        }

        public bool IsSortable(LogColumn column)
        {
            ColumnSettingsAttribute settings = m_settingsByColumn[column];
            if (settings == null)
                return false;
            return settings._Sortable;
        }

        public ColumnSettingsAttribute GetSettings(LogColumn column)
        {
            // The filler columns DataColumnEx adds between LogColumn values have no settings.
            ColumnSettingsAttribute settings;
            // Returns null instead of throwing for a column with no settings entry.
            return m_settingsByColumn.TryGetValue(column, out settings) ? settings : null;
        }

        /// <summary>
        /// Only checks against Columns.Count, then maps the index to LogColumn by numeric value.
        /// </summary>
        public bool IsSortable(int ndxColumn)
        {
            if (!IsValidColumn(ndxColumn))
                return false;
            return IsSortable((LogColumn)ndxColumn);
        }

        public bool IsValidRow(int ndxRow)
        {
            return (ndxRow >= 0) && (ndxRow < Rows.Count);
        }

        public bool IsValidColumn(int ndxColumn)
        {
            return (ndxColumn >= 0) && (ndxColumn < Columns.Count);
        }

        /// <summary>
        /// No fallback here, so a cell that was never filled comes back as DBNull.Value.
        /// </summary>
        public Object GetTag(DataRow row)
        {
            return row[GetColumnIndex(LogColumn.Tag)];
        }

        public Object GetTag(int ndxRow)
        {
            if (!IsValidRow(ndxRow))
                return null;
            return GetTag(Rows[ndxRow]);
        }

        public Log.LogType GetLogType(DataRow row)
        {
            // A DBNull or any value that is not a LogTypeHolder yields _Undefined.
            var logTypeHolder = row[GetColumnIndex(LogColumn.LogType)] as LogTypeHolder;
            if (logTypeHolder == null)
                return Log.LogType._Undefined; 
            return logTypeHolder._LogType;
        }

        public Log.LogType GetLogType(int ndxRow)
        {
            if (!IsValidRow(ndxRow))
                return Log.LogType._Undefined;
            return GetLogType(Rows[ndxRow]);
        }

        public Logging.LogMarkups GetMarkups(DataRow row)
        {
            // Reads column 2 by fixed position rather than through GetColumnIndex; anything that
            // is not a boxed int, including DBNull, ends in LogMarkups.None.
            int? iMarkups = row[2] as int?;
            if (iMarkups.HasValue)
                try
                {
                    return (Logging.LogMarkups)(iMarkups.Value);
                }
                catch { }
            return LogMarkups.None;
        }

        public LogMarkups GetMarkups(int ndxRow)
        {
            if (!IsValidRow(ndxRow))
                return LogMarkups.None;
            return GetMarkups(Rows[ndxRow]);
        }

        public RowMarkup GetRowMarkup(DataRow row)
        {
            return row[GetColumnIndex(LogColumn.RowMarkup)] as RowMarkup;
        }

        public RowMarkup GetRowMarkup(int ndxRow)
        {
            if (!IsValidRow(ndxRow))
                return null;
            return GetRowMarkup(Rows[ndxRow]);
        }

        public ExtendedDateTime GetDateTime(DataRow row)
        {
            // Falls back to ExtendedDateTime.MinValue when the cell holds no ExtendedDateTime.
            return (row[GetColumnIndex(LogColumn.DateTime)] as ExtendedDateTime ?? ExtendedDateTime.MinValue); 
        }

        public ExtendedDateTime GetDateTime(int ndxRow)
        {
            if (!IsValidRow(ndxRow))
                return ExtendedDateTime.MinValue;
            // Repeats the DataRow overload's lookup inline, with the same MinValue fallback.
            return (Rows[ndxRow][GetColumnIndex(LogColumn.DateTime)] as ExtendedDateTime ?? ExtendedDateTime.MinValue); 
        }

        public int GetLine(DataRow row)
        {
            // -1 marks a row without a line number, e.g. a DBNull cell gives -1.
            return (row[GetColumnIndex(LogColumn.Line)] as int?) ?? -1;
        }

        public int GetLine(int ndxRow)
        {
            if (!IsValidRow(ndxRow))
                return -1;
            return GetLine(Rows[ndxRow]); 
        }

        public LaneDescriptor GetLane(DataRow row)
        {
            // Missing lanes come back as LaneDescriptor.Empty, so callers never receive null.
            return (row[GetColumnIndex(LogColumn.Lane)] as LaneDescriptor) ?? LaneDescriptor.Empty;
        }

        public LaneDescriptor GetLane(int ndxRow)
        {
            if (!IsValidRow(ndxRow))
                return LaneDescriptor.Empty;
            return GetLane(Rows[ndxRow]);
        }

        public PartProgramDescriptor GetPartProgram(DataRow row)
        {
            return (row[GetColumnIndex(LogColumn.State_PartProgram)] as PartProgramDescriptor) ?? PartProgramDescriptor.Empty;
        }

        public PartProgramDescriptor GetPartProgram(int ndxRow)
        {
            if (!IsValidRow(ndxRow))
                return PartProgramDescriptor.Empty;
            return GetPartProgram(Rows[ndxRow]);
        }

        public Msg GetMessage(DataRow row)
        {
            // Null when the message cell holds no MsgHolder.
            return (row[GetColumnIndex(LogColumn.Message)] as MsgHolder);
        }

        public Msg GetMessage(int ndxRow)
        {
            if (!IsValidRow(ndxRow))
                return null;
            return GetMessage(Rows[ndxRow]);
        }

        public String GetMessageText(DataRow row)
        {
            MsgHolder msgHolder = row[GetColumnIndex(LogColumn.Message)] as MsgHolder;
            if (msgHolder == null)
                return null;
            // Text comes from the holder's ToString, so it follows whatever text the holder
            // currently has.
            return msgHolder.ToString();
        }

        public String GetMessageText(int ndxRow)
        {
            if (!IsValidRow(ndxRow))
                return null;
            return GetMessageText(Rows[ndxRow]);
        }

        public String GetParseErrorMessage(DataRow row)
        {
            return (row[GetColumnIndex(LogColumn.ParseErrorDetail)] as String);
        }

        public String GetParseErrorMessage(int ndxRow)
        {
            if (!IsValidRow(ndxRow))
                return null;
            return GetParseErrorMessage(Rows[ndxRow]);
        }

        public AlarmDescriptor GetAlarmDetails(DataRow row)
        {
            return row[GetColumnIndex(LogColumn.State_Alarms_Detail)] as AlarmDescriptor;
        }

        public AlarmDescriptor GetAlarmDetails(int ndxRow)
        {
            if (!IsValidRow(ndxRow))
                return null;
            return GetAlarmDetails(Rows[ndxRow]);
        }

        public AlarmOverall GetAlarmOverall(DataRow row)
        {
            return row[GetColumnIndex(LogColumn.State_Alarms_Overall)] as AlarmOverall;
        }

        public AlarmOverall GetAlarmOverall(int ndxRow)
        {
            if (!IsValidRow(ndxRow))
                return null;
            return GetAlarmOverall(Rows[ndxRow]);
        }

        /// <summary>
        /// The mapping is the identity on the enum's numeric value, so columns must be added in the
        /// enum's order: a member with value 5 reads Columns[5].
        /// </summary>
        public int GetColumnIndex(LogColumn logColumn)
        {
            return (int)logColumn;
        }

        /// <summary>
        /// Inverse of GetColumnIndex; indices without a defined LogColumn member, such as filler
        /// columns, give null.
        /// </summary>
        public LogColumn? GetColumnIndexer(int ndx)
        {
            if (System.Enum.IsDefined(typeof(LogColumn), ndx))
                return (LogColumn)ndx;
            return null;
        }

        /// <summary>
        /// At design time a fixed English text is used instead of the localization lookup. Only the
        /// field changes, so existing rows keep the old text until UpdateNotLoggedInString runs for
        /// each row.
        /// </summary>
        public void RecreateTranslatedStrings(Msg.Mode mode)
        {
            if (RuntimeUtils.IsDesignTime())
            {
                m_sNotLoggedIn = "not logged in";
                return;
            }
            m_sNotLoggedIn = Msg.F(Str.Not_logged_in.Dflt).makeHumanReadableString(mode);
        }

        public void UpdateNotLoggedInString(DataRow row)
        {
            // After CompleteMissingEntries every row has a UserDescriptor, so rows are only
            // skipped before post-processing.
            UserDescriptor user = row[GetColumnIndex(LogColumn.State_User)] as UserDescriptor;
            if (user != null)
                user._NotLoggedInString = m_sNotLoggedIn;
        }

        public void RecreateMsgText(DataRow row, Msg.Mode mode)
        {
            MsgHolder msg = row[GetColumnIndex(LogColumn.Message)] as MsgHolder;
            if (msg != null)
                msg.RecreateText(mode);
        }

        /// <summary>
        /// Clears cached values on the three date-time cells so they are recomputed on the next
        /// read; cells that are not ExtendedDateTime are skipped.
        /// </summary>
        public void ReformatDateTime(DataRow row)
        {
            ExtendedDateTime dateTime = row[GetColumnIndex(LogColumn.DateTime)] as ExtendedDateTime;
            ExtendedDateTime date = row[GetColumnIndex(LogColumn.Date)] as ExtendedDateTime;
            ExtendedDateTime time = row[GetColumnIndex(LogColumn.Time)] as ExtendedDateTime;

            if (dateTime != null)
                dateTime.ClearLazyValues();
            if (date != null)
                date.ClearLazyValues();
            if (time != null)
                time.ClearLazyValues();
        }

        public void SetSortDirection(bool ascending)
        {
            // Changes the shared time view, which every date-time cell points at after
            // PostProcessLoadData, so sorting order changes for all rows at once.
            ViewConfiguration.Instance()._TimeView.SortAscending = ascending;
        }

        /// <summary>
        /// Order matters: CompleteMissingEntries must come first, because the loop below and
        /// UpdateErrorAndWarningStandInText use direct casts that would throw InvalidCastException
        /// on DBNull cells.
        /// </summary>
        public void PostProcessLoadData()
        {
            CompleteMissingEntries();
            UpdateErrorAndWarningStandInText();
            UpdateOverallAlarmsText();

            int ndxColumnTime = GetColumnIndex(LogColumn.DateTime);
            for (int n = 0; n < Rows.Count; n++)
            {
                ExtendedDateTime time = (ExtendedDateTime)Rows[n][ndxColumnTime];
                // Each row's date-time receives its row position, e.g. the third row gets
                // SequenceIndex 2.
                time.SequenceIndex = n;
                time._View = ViewConfiguration.Instance()._TimeView;

            }

        }

        public void UpdateColumnCaptions()
        {
            Msg.Mode mode = ViewConfiguration.Instance()._MsgMode;
            for (Int32 c = 0; c < Columns.Count; c++)
            {
                // Every column must be a DataColumnEx; a plain DataColumn would make this cast
                // throw.
                DataColumnEx column = (DataColumnEx)Columns[c];
                column.GenerateCaption(mode);
            }
        }

        public void UpdateOverallAlarmsText()
        {
            MsgF raisedFunctor = Msg.F(Str.Raised.Alarm);
            MsgF acknowledgedFunctor = Msg.F(Str.Acknowledged.Alarm);

            String sRaisedText = raisedFunctor.makeHumanReadableString(ViewConfiguration.Instance()._MsgMode);
            String sAcknowledgedText = acknowledgedFunctor.makeHumanReadableString(ViewConfiguration.Instance()._MsgMode);
            // These are static on AlarmOverall, so the texts apply to every AlarmOverall instance,
            // not just this table's.
            AlarmOverall.RaisedString = sRaisedText;
            AlarmOverall.AcknowledgedString = sAcknowledgedText;
        }

        public void UpdateAlarmDetails(bool showDetails)
        {
            // Sets the detail flag on each row's alarm descriptor in place; rows without one are
            // left alone.
            for (int nRow = 0; nRow < Rows.Count; nRow++)
            {
                DataRow row = Rows[nRow];

                AlarmDescriptor alarm = GetAlarmDetails(row);
                if (alarm != null)
                    alarm._ShowDetails = showDetails;
            }
        }

        public void UpdateErrorAndWarningStandInText()
        {
            Int32 iColumnMessage = GetColumnIndex(LogColumn.Message);

            String msgInternalErrorStandIn = null;
            // The bitwise test treats the level as flags, so any level that includes the Debug bit
            // counts as a debugging view.
            Boolean debuggingView = (ViewConfiguration.Instance()._DetailsLevel & DetailsLevel.Debug) == DetailsLevel.Debug;
            if (!debuggingView)
            {
                MsgF msgInternalError = Msg.F(Str.Internal_Error.Dflt);
                msgInternalErrorStandIn = msgInternalError.makeHumanReadableString(ViewConfiguration.Instance()._MsgMode);
            }

            String msgInternalWarningStandIn = null;
            if (!debuggingView)
            {
                MsgF msgInternalWarning = Msg.F(Str.Internal_Warning.Dflt);
                msgInternalWarningStandIn = msgInternalWarning.makeHumanReadableString(ViewConfiguration.Instance()._MsgMode);
            }

            for (int nRow = 0; nRow < Rows.Count; nRow++)
            {
                DataRow row = Rows[nRow];
                // Direct cast: the cell must be a MsgHolder or null, which CompleteMissingEntries
                // arranges by filling DBNull with MsgHolder.Empty.
                MsgHolder msg = (MsgHolder)row[iColumnMessage];
                Log.LogType type = GetLogType(row);
                Boolean isInternalError = Log.isInternalError(type);
                if (msg != null)
                {
                    // The internal-error test comes first, so the warning branch only sees types
                    // that Log.isInternalError rejects.
                    if (isInternalError)
                        msg.SetStandInText(msgInternalErrorStandIn);
                    else if (type == Log.LogType.InternalWarning)
                        msg.SetStandInText(msgInternalWarningStandIn);
                    else
                        msg.SetStandInText(null);
                }

            }
        }

        /// <summary>
        /// Fills DBNull cells with placeholder objects and derives dependent columns from the
        /// DateTime and alarm-detail cells, so later code can cast cells directly.
        /// </summary>
        void CompleteMissingEntries()
        {
            Int32 iColumnUser = GetColumnIndex(LogColumn.State_User);
            Int32 iColumnDateTime = GetColumnIndex(LogColumn.DateTime);
            Int32 iColumnDate = GetColumnIndex(LogColumn.Date);
            Int32 iColumnTime = GetColumnIndex(LogColumn.Time);
            Int32 iColumnWeekday = GetColumnIndex(LogColumn.Weekday);
            Int32 iColumnLogType = GetColumnIndex(LogColumn.LogType);
            Int32 iColumnLane = GetColumnIndex(LogColumn.Lane);
            Int32 iColumnState_PartProgram = GetColumnIndex(LogColumn.State_PartProgram);
            Int32 iColumnMessage = GetColumnIndex(LogColumn.Message);
            Int32 iColumnState_Alarms_Overall = GetColumnIndex(LogColumn.State_Alarms_Overall);
            Int32 iColumnState_Alarms_Detail = GetColumnIndex(LogColumn.State_Alarms_Detail);
            // Created once and shared by every start-marker row in this pass.
            MsgHolder msgLogStart = new MsgHolder(Msg.S(Str.System_process_starts_.Log));
            MsgHolder msgLaneStart = new MsgHolder(Msg.S(Str.Lane_process_starts_.Log));

            for (int nRow = 0; nRow < Rows.Count; nRow++)
            {
                DataRow row = Rows[nRow];
                UserDescriptor user = row[iColumnUser] as UserDescriptor;
                // New users take the not-logged-in text current at this moment.
                if (user == null)
                {
                    user = new UserDescriptor(m_sNotLoggedIn);
                    row[iColumnUser] = user;
                }
                if (row[iColumnDateTime] == DBNull.Value)
                    row[iColumnDateTime] = ExtendedDateTime.MinValue;
                if (row[iColumnLogType] == DBNull.Value)
                    row[iColumnLogType] = LogTypeHolder.For(Log.LogType._Undefined);
                // The holder is converted to Log.LogType for the comparisons below.
                Log.LogType type = (LogTypeHolder)row[iColumnLogType];

                // Start-marker rows always get the fixed start message, replacing any message they
                // were loaded with.
                if (type == Log.LogType.MarkSystemStart)
                    row[iColumnMessage] = msgLogStart;
                else if (type == Log.LogType.MarkLaneStart)
                    row[iColumnMessage] = msgLaneStart;

                if (row[iColumnLane] == DBNull.Value)
                    row[iColumnLane] = LaneDescriptor.Empty;
                if (row[iColumnState_PartProgram] == DBNull.Value)
                    row[iColumnState_PartProgram] = PartProgramDescriptor.Empty;
                if (row[iColumnMessage] == DBNull.Value)
                    row[iColumnMessage] = MsgHolder.Empty;
                if (row[iColumnState_Alarms_Detail] == DBNull.Value)
                    row[iColumnState_Alarms_Detail] = AlarmDescriptor.Empty;
                // The cell has just been filled if it was DBNull, so it holds either the loaded
                // value or AlarmDescriptor.Empty.
                AlarmDescriptor alarmDesciptor = (AlarmDescriptor)row[iColumnState_Alarms_Detail];
                // The overall alarm cell is always rebuilt from the detail, replacing any loaded
                // value.
                row[iColumnState_Alarms_Overall] = new AlarmOverall(alarmDesciptor);

                // Weekday, time and date are always recomputed from the full date-time, so a row
                // that got MinValue above gets descriptors built from MinValue.
                ExtendedDateTime fullTime = (ExtendedDateTime)row[iColumnDateTime];
                row[iColumnWeekday] = WeekdayDescriptor.For(fullTime.Time);
                row[iColumnTime] = new TimeDescriptor(fullTime);
                row[iColumnDate] = new DateDescriptor(fullTime);
            }

        }


    }
}
