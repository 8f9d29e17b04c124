/*
 * Reads tab-delimited change-log edit lines into immutable entries and turns each entry into one
 * row of a DataTable whose columns are named by ChangeLogger constants. ParseLine splits the line,
 * skips the first field and reads the rest in a fixed order through helpers that share one moving
 * counter and give null past the end of the line. Along the way it rewrites pseudo-user and
 * doubled parameter names and gathers any trailing fields into miscInfo. The private constructor
 * then parses the raw before/after strings through the parse info. AddDataRow maps each value to
 * its column, using DBNull for null, and for rename and create entries replaces the before/after
 * values with data taken from the name fields and miscInfo.
 */
using System;

using String = System.String;

using Misc.Intellispec;
using ParameterLib;
using InspectionManagerLib;
using ChangeLogger = ParameterChangeLogging.ChangeLogger;
using CreateSource = ParameterChangeLogging.ChangeLogger.CreateSource;
using static InspectionManagerLib.ArchiveFile;
using System.Data;
using Misc.Enumerations;
using Misc.Version;
using Selmerix.Localization;

namespace ParameterChangeLogging
{
	/// <summary>
	/// Base for a parsed log line; each subclass adds itself to a caller-supplied table as a single
	/// row.
	/// </summary>
	public abstract class ParsedChangeLogEntry
	{
		/// <summary>
		/// line is the position of the entry in the source file and is stored in its own column,
		/// apart from the zero-based row index.
		/// </summary>
		public abstract void AddDataRow(DataTable table, ChangeLogger.EntryType entryType, int line);
	}

	/// <summary>
	/// Holds one edit line as read; the constructor is private, so ParseLine is the only way to
	/// build one.
	/// </summary>
	public class ParsedChangeLogEditEntry : ParsedChangeLogEntry
	{
		private readonly System.Nullable<DateTime> m_timeStamp;
		private readonly String m_user;
		private readonly String m_sensorName;
		private readonly System.Nullable<SensorID> m_sensorID;
		private readonly String m_partProgramName;
		private readonly System.Nullable<PartProgramID> m_partProgramID;
		private readonly Revision m_partProgramRevision;
		private readonly System.Nullable<int> m_partProgramDeletionID;
		private readonly String m_inspectionName;
		private readonly System.Nullable<InspectionID> m_inspectionID;
		private readonly System.Nullable<InspectionClassType> m_inspectionClassType;
		private readonly String m_parameterName;
		private readonly LazyMsgNamePath m_parameterMsgName;
		private readonly String m_parameterInternalName;
		private readonly String m_parameterBefore;
		private readonly String m_parameterAfter;
		private readonly ChangeLogParseInfo m_parseInfo;
		/// <summary>
		/// Typed before/after values are null when there is no parse info, no raw string, or the
		/// parse fails.
		/// </summary>
		private readonly ChangeLogItem m_parsedItemBefore;
		private readonly ChangeLogItem m_parsedItemAfter;
		/// <summary>
		/// Holds every field after the parse info, joined by tabs; rename and create rows read
		/// their new name or create source from it.
		/// </summary>
		private readonly String m_miscInfo;

		public System.Nullable<DateTime> _TimeStamp { get { return m_timeStamp; } }
		public String _User { get { return m_user; } }
		public String _SensorName { get { return m_sensorName; } }
		public System.Nullable<SensorID> _SensorID { get { return m_sensorID; } }
		public String _PartProgramName { get { return m_partProgramName; } }
		public System.Nullable<PartProgramID> _PartProgramID { get { return m_partProgramID; } }
		public Revision _PartProgramRevision { get { return m_partProgramRevision; } }
		public System.Nullable<int> _PartProgramDeletionID { get { return m_partProgramDeletionID; } }
		public String _InspectionName { get { return m_inspectionName; } }
		public System.Nullable<InspectionID> _InspectionID { get { return m_inspectionID; } }
		public System.Nullable<InspectionClassType> _InspectionClassType { get { return m_inspectionClassType; } }
		public String _ParameterName { get { return m_parameterName; } }
		public LazyMsgNamePath _ParameterMsgName { get { return m_parameterMsgName; } }
		public String _ParameterInternalName { get { return m_parameterInternalName; } }
		private ChangeLogItem _ParsedItemBefore { get { return m_parsedItemBefore; } }
		private ChangeLogItem _ParsedItemAfter { get { return m_parsedItemAfter; } }
		private ChangeLogParseInfo _ParseInfo { get { return m_parseInfo; } }
		public String _MiscInfo { get { return m_miscInfo; } }

		private ParsedChangeLogEditEntry(
			System.Nullable<DateTime> timeStamp,
			String user,
			String sensorName, System.Nullable<SensorID> sensorID,
			String partProgramName, System.Nullable<PartProgramID> partProgramID, Revision partProgramRevision, System.Nullable<int> partProgramDeletionID,
			String inspectionName, System.Nullable<InspectionID> inspectionID, System.Nullable<InspectionClassType> inspectionClassType,
			String parameterName, LazyMsgNamePath parameterMsgName, String parameterInternalName,
			String parameterBefore, String parameterAfter,
			ChangeLogParseInfo parseInfo,
			String miscInfo)
		{
			m_timeStamp = timeStamp;

			m_user = user;

			m_sensorName = sensorName;
			m_sensorID = sensorID;

			m_partProgramName = partProgramName;
			m_partProgramID = partProgramID;
			m_partProgramRevision = partProgramRevision;
			m_partProgramDeletionID = partProgramDeletionID;

			m_inspectionName = inspectionName;
			m_inspectionID = inspectionID;
			m_inspectionClassType = inspectionClassType;

			m_parameterName = parameterName;
			m_parameterMsgName = parameterMsgName;
			m_parameterInternalName = parameterInternalName;

			m_parameterBefore = parameterBefore;
			m_parameterAfter = parameterAfter;

			m_parseInfo = parseInfo;

			m_miscInfo = miscInfo;

			// A failed parse leaves the parsed item null, which AddDataRow writes as DBNull; the
			// raw strings are kept regardless.
			if (parseInfo != null)
			{
				// The out argument writes straight into the readonly field, which C# allows only
				// inside a constructor.
				if (m_parameterBefore != null) { parseInfo.TryParseValue(m_parameterBefore, out m_parsedItemBefore); }
				if (m_parameterAfter != null) { parseInfo.TryParseValue(m_parameterAfter, out m_parsedItemAfter); }
			}
		}

		/// <summary>
		/// Each Parse helper advances ctr only when a field exists, so a short line yields null for
		/// every field past its end instead of throwing.
		/// </summary>
		private static DateTime? ParseDateTime(String[] sItems, ref int ctr)
		{
			if (ctr >= sItems.Length) { return null; }
			DateTime ts;
			// The index advances before TryParse runs, so a present but malformed field is still
			// consumed and later fields keep their positions.
			if (!DateTime.TryParse(sItems[ctr++], out ts)) { return null; }
			return ts;
		}
		private static int? ParseInt(String[] sItems, ref int ctr)
		{
			if (ctr >= sItems.Length) { return null; }
			int ts;
			if (!int.TryParse(sItems[ctr++], out ts)) { return null; }
			return ts;
		}
		private static Revision ParseRevision(String[] sItems, ref int ctr)
		{
			// Revision is a reference type, so an absent or unparsable revision comes back as
			// plain null rather than an empty nullable.
			if (ctr >= sItems.Length) { return null; }
			Revision rev;
			if (!Revision.TryParse(sItems[ctr++], out rev)) { return null; }
			return rev;
		}
		private static string ParseString(String[] sItems, ref int ctr)
		{
			if (ctr >= sItems.Length) { return null; }
			// An empty field between two tabs comes back as an empty string, not null; null means
			// only that the line has ended.
			return sItems[ctr++];
		}
		private static string ParseName(String[] sItems, ref int ctr, out LazyMsgNamePath lazyMsgNamePath)
		{
			lazyMsgNamePath = null;
			if (ctr >= sItems.Length) { return null; }
			var result = sItems[ctr++];
			// A name ending in ";" may carry a message id after the last backtick, e.g.
			// "Gain`abc;" gives name "Gain" and id "abc".
			if (result.EndsWith(";"))
			{
				// LastIndexOf is used, so the name itself may contain backticks and only the last
				// one splits off the id.
				var msgStrID = result.LastIndexOf('`');
				if (msgStrID >= 0)
				{
					var start = msgStrID + 1;
					var end = (result.Length - 1);
					// The end index drops the trailing ";": for "Gain`abc;" the length is 9 and
					// the backtick is at 4, so start 5, end 8, and Substring(5, 3) gives "abc".
					var strID = result.Substring(start, end - start);
					lazyMsgNamePath = new LazyMsgNamePath(strID);
					// A name that ends in ";" but has no backtick is returned unchanged, with its
					// ";" still on it.
					result = result.Substring(0, msgStrID);
				}
			}
			return result;
		}
		private static InspectionClassType? ParseInspectionType(String[] sItems, ref int ctr)
		{
			if (ctr >= sItems.Length) { return null; }
			InspectionClassType ictype;
			if (!InspectionClassTypeUtils.TryParse(sItems[ctr++], out ictype)) { return null; }
			return ictype;
		}
		private static ChangeLogParseInfo ParseParseInfo(String[] sItems, ref int ctr)
		{
			if (ctr >= sItems.Length) { return null; }
			ChangeLogParseInfo info;
			// An unknown parse info string gives null, so the constructor skips the before/after
			// parsing and both typed values stay null.
			if (!ChangeLogParseInfo.TryParse(sItems[ctr++], out info)) { return null; }
			return info;
		}

		/// <summary>
		/// Field order here must match the order the logger writes; inserting or dropping a field
		/// shifts every later one.
		/// </summary>
		internal static ParsedChangeLogEditEntry ParseLine(string s)
		{
			// tab delimited
			int ctr = 0;

			// Tab is the field separator, so no single field can hold a tab; only the trailing
			// misc part is rejoined with tabs.
			var sItems = s.Split('\t');

			// The first field is skipped; it is not part of the edit entry.
			ctr++;
			var timeStamp = ParseDateTime(sItems, ref ctr);
			var user = ParseString(sItems, ref ctr);

			// unstupidify the pseudo user display
			const string UNSTUPIDIFY_PUSER_HACK = "__pseudo_user[";
			// User is null when the line is too short, so it is checked before the prefix test.
			if (user != null && user.StartsWith(UNSTUPIDIFY_PUSER_HACK))
			{
				// The search for "]" starts right after the prefix, so any bracket inside the
				// prefix text is ignored.
				var pos = UNSTUPIDIFY_PUSER_HACK.Length;
				var pos2 = user.IndexOf(']', pos);
				if (pos2 >= 0)
				{
					// "__pseudo_user[7]" extracts "7"; a missing "]" or an id that is not a pseudo
					// user leaves the raw text.
					var success = UserID.TryParse(user.Substring(pos, pos2 - pos), out UserID puser);
					if (success && User.IsPseudoUser(puser))
					{
						// A recognised pseudo user is shown by its translated message instead of
						// the raw id text.
						user = User.GetPseudoUserMsg(puser).ToTranslatedString();
					}
				}
			}
			else if (user == "(no user)")
			{
				// The literal "(no user)" marker is replaced with its translated form, so the
				// column reads in the display language.
				user = Str.No_User.Log.F().ToTranslatedString();
			}

			var sensorName = ParseString(sItems, ref ctr);
			var sensorID_ = ParseInt(sItems, ref ctr);
			// The int is converted to the nullable id type only when present; a missing or
			// malformed id stays null.
			var sensorID = sensorID_ == null ? null : ((SensorID?)sensorID_);
			var ppName = ParseString(sItems, ref ctr);
			var ppID_ = ParseInt(sItems, ref ctr);
			var ppID = ppID_ == null ? null : ((PartProgramID?)ppID_);
			var ppRev = ParseRevision(sItems, ref ctr);
			var ppDelID = ParseInt(sItems, ref ctr);
			var ppiName = ParseString(sItems, ref ctr);
			var ppiID_ = ParseInt(sItems, ref ctr);
			var ppiID = ppiID_ == null ? null : ((InspectionID?)ppiID_);
			var ppiType = ParseInspectionType(sItems, ref ctr);
			// The message id split off the name is returned through the out variable and passed on
			// to the constructor with the name.
			var ppParamName = ParseName(sItems, ref ctr, out LazyMsgNamePath lazyMsgNamePath);
			var ppParamIName = ParseString(sItems, ref ctr);
			var ppParamBefore = ParseString(sItems, ref ctr);
			var ppParamAfter = ParseString(sItems, ref ctr);
			var ppParamInfo = ParseParseInfo(sItems, ref ctr);
			// the rest is info due to editing shortcomings
			String miscInfo = null;

			// Any fields after the parse info are rejoined with tabs into miscInfo, so tabs inside
			// it survive; it stays null if there are none.
			String sTemp = ParseString(sItems, ref ctr);
			while (sTemp != null)
			{
				// The tab goes in only between fields, so a single trailing field is copied into
				// miscInfo as it stands.
				if (miscInfo != null) { miscInfo += "\t"; }
				miscInfo += sTemp;
				sTemp = ParseString(sItems, ref ctr);
			}

			// unstupidify for IntelliParam
			if (ppParamName != null && ppParamName.Length % 2 == 1)
			{
				// An odd-length name with "." exactly in the middle and equal halves is rewritten:
				// "Gain.Gain" has length 9, split 4, a "." at index 4, and halves "Gain" and
				// "Gain", so it becomes "Gain", the name separator and the translated "Enabled"
				// text.
				var split = ppParamName.Length / 2;
				if (ppParamName[split] == '.')
				{
					var part1 = ppParamName.Substring(0, split);
					var part2 = ppParamName.Substring(split + 1);
					if (part1 == part2)
					{
						var sep = Selmerix.Localization.TextHelper.NameSeparator_period;
						ppParamName = part1 + sep + Str.Enabled.Dflt.F().ToTranslatedString();
					}
				}
			}

			// Before/after parsing happens inside the constructor, so the entry holds both the raw
			// and the typed values.
			return new ParsedChangeLogEditEntry(
				timeStamp,
				user,
				sensorName, sensorID,
				ppName, ppID, ppRev, ppDelID,
				ppiName, ppiID, ppiType,
				ppParamName, lazyMsgNamePath, ppParamIName,
				ppParamBefore, ppParamAfter,
				ppParamInfo,
				miscInfo);
		}

		private static EnumData<InspectionClassType> MakeEnum(InspectionClassType ict)
		{
			return new EnumData<InspectionClassType>(ict);
		}

		public override void AddDataRow(DataTable table, ChangeLogger.EntryType entryType, int line)
		{
			var dr = table.NewRow();
			// The converted entry type is the object put into the type column; the create handling
			// below may still change its displayed type before the row is added.
			var logyet = (ChangeLogger.EntryTypeInfo)entryType;

			dr[ChangeLogger.COLUMN_NAME_LINE_IN_FILE] = line;
			// Row index is the row count before this row is added, so it is zero-based.
			dr[ChangeLogger.COLUMN_NAME_ROW_INDEX] = table.Rows.Count;

			dr[ChangeLogger.COLUMN_NAME_TYPE] = logyet;
			// The time stamp is wrapped as FormattedDateTime so the column holds that type rather
			// than a bare DateTime.
			dr[ChangeLogger.COLUMN_NAME_TIME_STAMP] = this._TimeStamp == null ? (object)System.DBNull.Value : ((FormattedDateTime)this._TimeStamp.Value);
			dr[ChangeLogger.COLUMN_NAME_USER] = this._User == null ? (object)System.DBNull.Value : this._User;
			dr[ChangeLogger.COLUMN_NAME_SENSOR_NAME] = this._SensorName == null ? (object)System.DBNull.Value : this._SensorName;
			dr[ChangeLogger.COLUMN_NAME_SENSOR_ID] = this._SensorID == null ? (object)System.DBNull.Value : this._SensorID;
			dr[ChangeLogger.COLUMN_NAME_PART_PROGRAM_NAME] = this._PartProgramName == null ? (object)System.DBNull.Value : this._PartProgramName;
			// Current names are not known from the line and are left as DBNull here.
			dr[ChangeLogger.COLUMN_NAME_PART_PROGRAM_CURRENT_NAME] = System.DBNull.Value;
			dr[ChangeLogger.COLUMN_NAME_PART_PROGRAM_ID] = this._PartProgramID == null ? (object)System.DBNull.Value : this._PartProgramID;
			dr[ChangeLogger.COLUMN_NAME_PART_PROGRAM_REVISION] = (Revision)null == this._PartProgramRevision ? (object)System.DBNull.Value : this._PartProgramRevision;
			dr[ChangeLogger.COLUMN_NAME_PART_PROGRAM_DELETION_ID] = this._PartProgramDeletionID == null ? (object)System.DBNull.Value : this._PartProgramDeletionID;
			dr[ChangeLogger.COLUMN_NAME_INSPECTION_NAME] = this._InspectionName == null ? (object)System.DBNull.Value : this._InspectionName;
			dr[ChangeLogger.COLUMN_NAME_INSPECTION_CURRENT_NAME] = System.DBNull.Value;
			dr[ChangeLogger.COLUMN_NAME_INSPECTION_ID] = this._InspectionID == null ? (object)System.DBNull.Value : this._InspectionID;
			// The inspection type goes into the column wrapped as EnumData, not as the bare enum
			// value.
			dr[ChangeLogger.COLUMN_NAME_INSPECTION_TYPE] = this._InspectionClassType == null ? (object)System.DBNull.Value : MakeEnum(this._InspectionClassType.Value);
			dr[ChangeLogger.COLUMN_NAME_PARAMETER_NAME] = this._ParameterName == null ? (object)System.DBNull.Value : this._ParameterName;
			dr[ChangeLogger.COLUMN_NAME_PARAMETER_MSG_NAME] = this._ParameterMsgName == null ? (object)System.DBNull.Value : this._ParameterMsgName;
			dr[ChangeLogger.COLUMN_NAME_PARAMETER_INTERNAL_NAME] = this._ParameterInternalName == null ? (object)System.DBNull.Value : this._ParameterInternalName;
			// The before/after columns hold the typed items; the raw strings never reach the row.
			dr[ChangeLogger.COLUMN_NAME_BEFORE] = this._ParsedItemBefore == null ? (object)System.DBNull.Value : this._ParsedItemBefore;
			dr[ChangeLogger.COLUMN_NAME_AFTER] = this._ParsedItemAfter == null ? (object)System.DBNull.Value : this._ParsedItemAfter;

			// For renames the old name comes from the name field and the new name from miscInfo,
			// overriding the parsed before/after values.
			if (entryType == ChangeLogger.EntryType.InspectionRename || entryType == ChangeLogger.EntryType.PartProgramRename)
			{
				// The new name is wrapped unparsed because miscInfo holds plain text, not a value
				// the parse info knows.
				dr[ChangeLogger.COLUMN_NAME_AFTER] = _MiscInfo == null ? (object)System.DBNull.Value : new ChangeLogItem_Unparsed(_MiscInfo);
				if (entryType == ChangeLogger.EntryType.InspectionRename)
				{
					// An inspection rename takes its old name from the inspection name field of
					// the line.
					dr[ChangeLogger.COLUMN_NAME_BEFORE] = _InspectionName == null ? (object)System.DBNull.Value : new ChangeLogItem_Unparsed(_InspectionName);
				}
				else
				{
					dr[ChangeLogger.COLUMN_NAME_BEFORE] = _PartProgramName == null ? (object)System.DBNull.Value : new ChangeLogItem_Unparsed(_PartProgramName);
				}
			}

			// A create entry stores its source in miscInfo; Copy and Import change the displayed
			// type, while New keeps it.
			if (entryType == ChangeLogger.EntryType.PartProgramCreate && _MiscInfo != null)
			{
				CreateSource cSource;
				// If miscInfo does not parse as a create source, the before value and the
				// displayed type stay as already set.
				if (CreateSource.TryParse(_MiscInfo, out cSource))
				{
					dr[ChangeLogger.COLUMN_NAME_BEFORE] = new ChangeLogItem_CreateSource(cSource);
					switch (cSource.Type)
					{
						// New keeps the entry type as it was converted, so no override is written.
						case CreateSource.CreateType.New:
							break;
						case CreateSource.CreateType.Copy:
							// logyet is the object stored in the type column, so this change shows
							// in the row added below.
							logyet.DisplayedEntryType_ = ChangeLogger.DisplayedEntryType.Copy;
							break;
						case CreateSource.CreateType.Import:
							logyet.DisplayedEntryType_ = ChangeLogger.DisplayedEntryType.Import;
							break;
					}
				}
			}

			// The row is added only after every override, so it carries the final before/after
			// values and the displayed type.
			table.Rows.Add(dr);
		}
	}
}
