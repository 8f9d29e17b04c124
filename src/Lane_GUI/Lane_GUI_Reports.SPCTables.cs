/*
 * Lays out SPC report tables and writes each one to a text builder through TableFormatter2, to a
 * GemBox Excel worksheet, or to both, depending on which outputs the FormatTarget carries. The
 * header table is written either whole by Format or a page of columns at a time by Format2, which
 * keeps its place in a FormatState between calls. The legend table explains three column captions.
 * The correlation table joins per-measurement tables whose rows line up into one wide table. In
 * every table a cell getter is called with row -1 for the header and 0-based indexes for data
 * rows, and the Excel paths advance the target's shared ExcelRow cursor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using Misc.Text;
using Misc;

using Selmerix.Localization;

using RemoteClassLib;
using GemBox.Spreadsheet;
using Misc.Intellispec;
using InspectionManagerLib;
using Misc.Exceptions;

namespace Lane_GUI
{
	public partial class Lane_GUI_Reports
	{
		private partial class SPCHeaderTable
		{
			/// <summary>
			/// One summary line of the header table: a measurement with its limits, the time span
			/// of its samples, sample and failure counts, statistics and the last value.
			/// </summary>
			private class Row
			{
				public string FullName;
				public SPCMeasurement Measurement;
				public LimitsSettingsF Limits;
				public DateTime TimeFirst;
				public DateTime TimeLast;
				public int Count;
				public int FailedCount;
				public float FailedPercent;
				public float Avg;
				public float STD;
				public float CP;
				public float CPK;
				public float Min;
				public float Max;
				public float Last;
			}
			/// <summary>
			/// Writes one page of columns and returns true while columns remain, so a caller
			/// repeats it with the same state until it returns false. The first call, seen by
			/// OriginalColumnEnds being null, builds columns and rows and measures their widths.
			/// Later calls only update the current ends. Each page repeats the leading fixed
			/// columns and then continues from NdxFirstRemainingColumn.
			/// </summary>
			public bool Format2(FormatTarget target, Lane_GUI_Reports.SPCFormatSpecs formatSpecs, FormatState state)
			{
				// The ordinal column is used only for flow output, and then it takes one more
				// leading slot.
				bool flowPrint = target.FlowBuilder != null;
				bool includeOrdinal = flowPrint;
				int nLeading = 1;
				int ndxColumnsOrd = 0;
				if (includeOrdinal)
				{
					ndxColumnsOrd = nLeading;
					++nLeading;
				}
				// Columns and rows are rebuilt only on the first page, so every page of a run
				// shows the same data and measured widths.
				if (state.OriginalColumnEnds == null)
				{
					m_reducedColumns = null;
					this.MakeColumns(-1, includeOrdinal);
					this.MakeRows();
					state.OriginalColumnEnds = this.FindOriginalColumnEnds(formatSpecs, target);
					state.CurrentColumnEnds = state.OriginalColumnEnds.Copy();
				}
				else
					state.UpdateCurrentColumnEnds(nLeading);
				// GetEndColumnsIncluded gives the exclusive end of the columns that fit on this
				// page.
				int end = state.GetEndColumnsIncluded();
				// The page is not the last one while end stops short of the column count. For
				// example, with 16 columns and end = 10, columns 10 to 15 still remain and true is
				// returned.
				bool moreColumnsRemain = end < this.m_columns.Length;

				// The reduced set holds the leading fixed columns (nLeading) plus this page's slice.
				// For example, nLeading = 2, NdxFirstRemainingColumn = 2 and end = 7 give 2 + 5 = 7
				// columns.
				int nReducedColumns = nLeading + (end - state.NdxFirstRemainingColumn);
				this.m_reducedColumns = new SPCHeaderTable.ColumnInfo[nReducedColumns];
				int ndxReduced;
				ndxReduced = 0;
				if (includeOrdinal)
					this.m_reducedColumns[ndxReduced++] = new SPCHeaderTable.ColumnInfo(this, SPCHeaderTable.ColumnType.Ordinal);
				// The fixed column at ndxColumnsOrd (the measurement name) is repeated on every
				// page, after the ordinal where there is one.
				if (ndxReduced < nLeading)
					this.m_reducedColumns[ndxReduced++] = this.m_columns[ndxColumnsOrd];
				for (int ndxColumn = state.NdxFirstRemainingColumn; ndxColumn < end; ++ndxColumn)
					this.m_reducedColumns[ndxReduced++] = this.m_columns[ndxColumn];

				// The settings are sized to the reduced column set, not to the full table.
				Misc.Text.TableFormatter2.Settings settings = new Misc.Text.TableFormatter2.Settings(target.CurrentName, this.m_reducedColumns.Length);
				formatSpecs.ApplyTo(settings);
				{
					// The Limits and Units columns get a fresh column format that centres them,
					// replacing whatever ApplyTo gave them.
					int ndxLimits = this.ColumnIndex(SPCHeaderTable.ColumnType.Limits);
					int ndxUnits = this.ColumnIndex(SPCHeaderTable.ColumnType.Units);
					if (ndxLimits >= 0)
					{
						settings.Formats[ndxLimits] = settings.NewColumnFormat();
						settings.Formats[ndxLimits].Alignment = StringAlignment.Center;
					}

					if (ndxUnits >= 0)
					{
						settings.Formats[ndxUnits] = settings.NewColumnFormat();
						settings.Formats[ndxUnits].Alignment = StringAlignment.Center;
					}
				}
				TableFormatter2 tf = new TableFormatter2(settings);
				var ci = LanguageHelper.GetLanguage(Msg.Mode.Detailed, this.m_settings.Language);
				// One data row is asked for per fully named measurement, in the language chosen in
				// the table's settings.
				tf.Format(this.m_settings.FullyNamedMeasurements.Count, new Misc.Text.TableFormatter2.CellGetter(this.GetCell), (TableFormatter2.LineWriter) null, ci, target.SB, target.FlowBuilder);
				// The reduced set is dropped once the page is written, and the next page builds a
				// new one.
				this.m_reducedColumns = (SPCHeaderTable.ColumnInfo[]) null;
				// Saving end is what moves the next call on to the following slice; without it the
				// same page would be written again.
				state.NdxFirstRemainingColumn = end;
				return moreColumnsRemain;
			}

			/// <summary>
			/// Writes the whole table with no paging and no ordinal column, to text when SB is set
			/// and to Excel when ExcelWS is set. Columns and rows are rebuilt on every call for the
			/// given level.
			/// </summary>
			public void Format(Lane_GUI_Reports.FormatTarget target, Lane_GUI_Reports.SPCFormatSpecs formatSpecs, int level)
			{
				this.m_reducedColumns = (SPCHeaderTable.ColumnInfo[]) null;
				this.MakeColumns(level, false);
				this.MakeRows();
				// The text path asks for FullyNamedMeasurements.Count data rows, while the Excel
				// path below walks m_rows.
				if (target.SB != null)
				{
					Misc.Text.TableFormatter2.Settings settings = new Misc.Text.TableFormatter2.Settings(target.CurrentName, this.m_columns.Length);
					formatSpecs.ApplyTo(settings);
					int ndxLimits = this.ColumnIndex(SPCHeaderTable.ColumnType.Limits);
					int ndxUnits = this.ColumnIndex(SPCHeaderTable.ColumnType.Units);
					if (ndxLimits >= 0)
					{
						settings.Formats[ndxLimits] = settings.NewColumnFormat();
						settings.Formats[ndxLimits].Alignment = StringAlignment.Center;
					}

					if (ndxUnits >= 0)
					{
						settings.Formats[ndxUnits] = settings.NewColumnFormat();
						settings.Formats[ndxUnits].Alignment = StringAlignment.Center;
					}

					TableFormatter2 tf = new TableFormatter2(settings);
					var ci = LanguageHelper.GetLanguage(Msg.Mode.Detailed, this.m_settings.Language);
					tf.Format(this.m_settings.FullyNamedMeasurements.Count, new Misc.Text.TableFormatter2.CellGetter(this.GetCell), (TableFormatter2.LineWriter) null, ci, target.SB, target.FlowBuilder);
				}

				// Starting at row -1 writes the header row first. After each row the column
				// returns to ExcelBaseColumn and ExcelRow moves down one, so ExcelRow is left on
				// the first row after the table.
				if (target.ExcelWS != null)
				{
					target.ExcelColumn = target.ExcelBaseColumn;
					for (int r = -1; r < this.m_rows.Count; ++r)
					{
						for (int c = 0; c < this.m_columns.Length; ++c)
						{
							ValueObject cellObject = this.GetCellObject(r, c);
							target.Formatter.PutExcelCell(target.ExcelWS.Cells[target.ExcelRow, target.ExcelColumn++], cellObject);
						}
						++target.ExcelRow;
						target.ExcelColumn = target.ExcelBaseColumn;
					}
				}
			}

			/// <summary>
			/// Kinds of header-table column. The value also picks the caption through
			/// GetColumnDisplayName.
			/// </summary>
			enum ColumnType
			{
				Ordinal,
				Measurement,
				Limits,
				Units,
				TimeFirst,
				TimeLast,
				Count,
				FailedCount,
				FailedPercent,
				Avg,
				STD,
				CP,
				CPK,
				Min,
				Max,
				LastValue
			}
			/// <summary>
			/// A header-table column. Its caption is fixed when it is created, in the owner's
			/// settings language, so a later language change affects only columns made after it.
			/// </summary>
			class ColumnInfo
			{
				readonly SPCHeaderTable Owner;
				public readonly ColumnType ColumnType;
				public string ColumnDisplayName;
				public ColumnInfo(SPCHeaderTable owner, ColumnType type)
				{
					this.Owner = owner;
					ColumnType = type;
					ColumnDisplayName = owner.GetColumnDisplayName(type, owner.m_settings.Language);
				}

				/// <summary>
				/// Gives the caption followed by the enum name in brackets, for example "Avg
				/// [Avg]".
				/// </summary>
				public override string ToString()
				{
					return this.ColumnDisplayName + " [" + ColumnType + "]";
				}
			}
			/// <summary>
			/// Input of the header table: the output language, English unless set, and the
			/// measurements to list.
			/// </summary>
			public class Settings
			{
				public LanguageTarget Language = LanguageTarget.En;
				public readonly List<SPCMeasurement.NameHierarchy> FullyNamedMeasurements;
				public readonly List<StatisticsCommands.SPCMeasurementOverall> OverallMeasurements;
				/// <summary>
				/// Both lists are copied into new lists, so later adds or removes on the caller's
				/// lists do not change the table. A null argument makes the List constructor throw
				/// ArgumentNullException.
				/// </summary>
				public Settings(List<SPCMeasurement.NameHierarchy> fullyNamedMeasurements, List<StatisticsCommands.SPCMeasurementOverall> overallMeasurements)
				{
					this.FullyNamedMeasurements = new List<SPCMeasurement.NameHierarchy>((IEnumerable<SPCMeasurement.NameHierarchy>) fullyNamedMeasurements);
					this.OverallMeasurements = new List<StatisticsCommands.SPCMeasurementOverall>((IEnumerable<StatisticsCommands.SPCMeasurementOverall>) overallMeasurements);
				}
			}
		}

		/// <summary>
		/// Two-column legend that pairs each caption key with its description. The two lists run in
		/// parallel, index by index.
		/// </summary>
		class SPCLegendTable
		{
			List<string> m_keys = new List<string>();
			List<string> m_descriptions = new List<string>();
			/// <summary>
			/// Used for Excel only. It has no header case, so r must be 0 or more, as in the Excel
			/// loop that starts at 0.
			/// </summary>
			private ValueObject GetCellObject(int r, int c)
			{
				string v = c == 0 ? this.m_keys[r] : this.m_descriptions[r];
				return new ValueObject((object) v);
			}

			/// <summary>
			/// For text output, the header row (r &lt; 0) is returned as null cells, so the legend
			/// has no captions of its own. Column 0 is the key and any other column is the
			/// description.
			/// </summary>
			private object GetCell(int r, int c)
			{
				if (r < 0)
					return (object) null;
				string v = c == 0 ? this.m_keys[r] : this.m_descriptions[r];
				return (object) v;
			}

			/// <summary>
			/// Refills the legend with three entries on each call: failed count, failed percent and
			/// standard deviation. Clearing first stops entries from a previous call from piling
			/// up.
			/// </summary>
			public void Format(Lane_GUI_Reports.FormatTarget target, Lane_GUI_Reports.SPCFormatSpecs formatSpecs)
			{
				this.m_keys.Clear();
				this.m_descriptions.Clear();
				// Keys and descriptions are always translated to English, whatever language the
				// other tables use.
				this.m_keys.Add(formatSpecs.OutOfLimitsCaptionMsg.ToTranslatedString(LanguageTarget.En));
				this.m_descriptions.Add(Msg.S("`Number of times the measure was found outside the error limits.").ToTranslatedString(LanguageTarget.En));
				this.m_keys.Add(Msg.F(Str.R0_percent_.Dflt, (ArgBase) formatSpecs.OutOfLimitsCaptionMsg).ToTranslatedString(LanguageTarget.En));
				this.m_descriptions.Add(Msg.S("`Percentage of times the measure was found outside the error limits.").ToTranslatedString(LanguageTarget.En));
				this.m_keys.Add(formatSpecs.StandardDeviationCaptionMsg.ToTranslatedString(LanguageTarget.En));
				this.m_descriptions.Add(Msg.F(Str.Standard_Deviation.Dflt).ToTranslatedString(LanguageTarget.En));
				// Text and Excel output are independent, so either one, both or neither is
				// written.
				if (target.SB != null)
				{
					Misc.Text.TableFormatter2.Settings settings = new Misc.Text.TableFormatter2.Settings(target.CurrentName, 2);
					formatSpecs.ApplyTo(settings);
					TableFormatter2 tf = new TableFormatter2(settings);
					var li = LanguageHelper.GetLanguage(Msg.Mode.Detailed, LanguageTarget.En);
					tf.Format(this.m_keys.Count, new Misc.Text.TableFormatter2.CellGetter(this.GetCell), (TableFormatter2.LineWriter) null, li, target.SB, target.FlowBuilder);
				}

				// Unlike the header table, no header row is written to Excel; only the three key
				// and description rows go out, and ExcelRow ends just below them.
				if (target.ExcelWS != null)
				{
					target.ExcelColumn = target.ExcelBaseColumn;
					for (int r = 0; r < this.m_keys.Count; ++r)
					{
						for (int c = 0; c < 2; ++c)
						{
							ValueObject cellObject = this.GetCellObject(r, c);
							target.Formatter.PutExcelCell(target.ExcelWS.Cells[target.ExcelRow, target.ExcelColumn++], cellObject);
						}
						++target.ExcelRow;
						target.ExcelColumn = target.ExcelBaseColumn;
					}
				}
			}
		}

		private partial class SPCCorrelationTable
		{
			/// <summary>
			/// Null means the table holds no rows of its own and only combines the tables passed to
			/// Join (see IsMultiTable).
			/// </summary>
			readonly SPCMeasurement m_measurement;
			readonly List<SPCDataRow> m_tableRows = new List<SPCDataRow>();
			/// <summary>
			/// Tables passed to Join, in order. Index 0 becomes the left-most sub-table.
			/// </summary>
			readonly List<SPCCorrelationTable> m_subTables = new List<SPCCorrelationTable>();
			/// <summary>
			/// One entry per table that CombineTables accepted. MakeColumns and the cell getters
			/// work from these, not from m_subTables.
			/// </summary>
			readonly List<SubTableInfo> m_subTableInfos = new List<SubTableInfo>();
			private ColumnInfo[] m_columns;
			/// <summary>
			/// Width in characters of the laid-out table, or 0 before any column ends have been
			/// computed.
			/// </summary>
			public int OverallWidth_chars
			{
				get
				{
					if (this.m_columnEnds == null)
						return 0;
					return this.m_columnEnds.GetFinalTextEnd();
				}
			}
			private bool IsMultiTable
			{
				get
				{
					return this.m_measurement == (SPCMeasurement) null;
				}
			}

			/// <summary>
			/// Supplies the failed and standard deviation captions that GetColumnDisplayName uses.
			/// </summary>
			private Lane_GUI_Reports.SPCFormatSpecs m_currentFormatSpecs = new Lane_GUI_Reports.SPCFormatSpecs();
			Lane_GUI_Reports.SPCCorrelationTable.Settings m_settings = new Lane_GUI_Reports.SPCCorrelationTable.Settings();
			Lane_GUI_Reports.AlternateColumnEnds m_columnEnds;

			public SPCCorrelationTable(SPCMeasurement measurement)
			{
				this.m_measurement = measurement;
			}
			public override string ToString()
			{
				if (this.m_measurement != (SPCMeasurement) null)
					return "" + (object) this.m_measurement;
				if (this.m_subTables.Count > 0)
					return "MultiTable (" + (object) this.m_subTables.Count + " Tables); Table[0]=" + (object) this.m_subTables[0].m_measurement + "";
				return "MultiTable (0 Tables)";
			}
			/// <summary>
			/// Passing null falls back to default settings, so m_settings is never null.
			/// </summary>
			public void ChangeSettings(Lane_GUI_Reports.SPCCorrelationTable.Settings settings)
			{
				this.m_settings = settings ?? new Lane_GUI_Reports.SPCCorrelationTable.Settings();
			}
			/// <summary>
			/// Only the left-most sub-table shows the correlation column, so the shared key appears
			/// once per row.
			/// </summary>
			private bool HasCorrelationValue(SubTableInfo subTable)
			{
				return subTable.IsLeftMost;
			}
			private bool HasCount(SubTableInfo subTable)
			{
				return subTable.ShowCount;
			}
			private bool HasAverage(SubTableInfo subTable)
			{
				return subTable.ShowAvg;
			}
			private bool HasSTD(SubTableInfo subTable)
			{
				return subTable.ShowSTD;
			}
			private bool HasCP(SubTableInfo subTable)
			{
				return subTable.ShowCP;
			}
			private bool HasCPK(SubTableInfo subTable)
			{
				return subTable.ShowCPK;
			}
			private bool HasMin(SubTableInfo subTable)
			{
				return subTable.ShowMin;
			}
			private bool HasMax(SubTableInfo subTable)
			{
				return subTable.ShowMax;
			}
			private bool HasFailedCount(SubTableInfo subTable)
			{
				return subTable.ShowFailedCount;
			}
			private bool HasFailedPercent(SubTableInfo subTable)
			{
				return subTable.ShowFailedPercent;
			}
			/// <summary>
			/// A sample count needs the sub-table's count to be shown. It is then shown always if
			/// the settings say so, and otherwise only for the left-most sub-table or one whose
			/// counts differ from it. For example, a second sub-table with the same N on every row
			/// gets no N column of its own.
			/// </summary>
			private bool HasSamples(SubTableInfo subTable)
			{
				if (!this.HasCount(subTable))
					return false;
				if (this.m_settings.AllSubTablesShowSamples)
					return true;
				return subTable.IsLeftMost || !subTable.AllCountsEqualToLeftMostTable;
			}
			/// <summary>
			/// Passes the same ten predicates that MakeColumns checks, one per possible column of a
			/// sub-table.
			/// </summary>
			private int CountColumns(SubTableInfo subTable)
			{
				return CountTrueValues(new bool[]
				{
					this.HasCorrelationValue(subTable),
					this.HasSamples(subTable),
					this.HasAverage(subTable),
					this.HasSTD(subTable),
					this.HasCP(subTable),
					this.HasCPK(subTable),
					this.HasMin(subTable),
					this.HasMax(subTable),
					this.HasFailedCount(subTable),
					this.HasFailedPercent(subTable)
				});
			}
			public void Add(SPCDataRow row)
			{
				this.m_tableRows.Add(row);
			}

			/// <summary>
			/// Builds the caption of a column type in Detailed mode for the given language. Any
			/// type without a case throws IllegalDefaultCase.
			/// </summary>
			private string GetColumnDisplayName(SPCCorrelationTable.ColumnType columnType, LanguageTarget language)
			{
				Msg msg;
				switch (columnType)
				{
				// The correlation caption is the ordinal-pound text formatted with an empty
				// argument.
				case SPCCorrelationTable.ColumnType.CorrelationValue:
					msg = Msg.F(Str._R0.OrdinalPound, (ArgBase) Msg.F_Empty());
					break;
				case SPCCorrelationTable.ColumnType.SampleCount:
					msg = Msg.F("`N", new ArgBase[0]);
					break;
				case SPCCorrelationTable.ColumnType.FailedCount:
					msg = this.m_currentFormatSpecs.OutOfLimitsCaptionMsg;
					break;
				case SPCCorrelationTable.ColumnType.FailedPercent:
					msg = Msg.F(Str.R0_percent_.Dflt, (ArgBase) this.m_currentFormatSpecs.OutOfLimitsCaptionMsg);
					break;
				case SPCCorrelationTable.ColumnType.Average:
					msg = Msg.F(Str.Avg.Dflt);
					break;
				case SPCCorrelationTable.ColumnType.STD:
					msg = this.m_currentFormatSpecs.StandardDeviationCaptionMsg;
					break;
				case SPCCorrelationTable.ColumnType.CP:
					msg = Msg.F(Str.CP.Dflt);
					break;
				case SPCCorrelationTable.ColumnType.CPK:
					msg = Msg.F(Str.CPK.Dflt);
					break;
				case SPCCorrelationTable.ColumnType.Min:
					msg = Msg.F(Str.Min.Dflt);
					break;
				case SPCCorrelationTable.ColumnType.Max:
					msg = Msg.F(Str.Max.Dflt);
					break;
				default:
					throw new IllegalDefaultCase((Enum) columnType);
				}
				return msg.MakeHumanReadableString(Msg.Mode.Detailed, language);
			}

			/// <summary>
			/// Columns are grouped by sub-table in m_subTableInfos order. Within each group the
			/// order is correlation, N, failed count, failed percent, average, STD, CP, CPK, min,
			/// max. For example, a left-most sub-table showing count and average, then a second
			/// with equal counts showing average only, gives #, N, Avg, Avg.
			/// </summary>
			private void MakeColumns()
			{
				List<SPCCorrelationTable.ColumnInfo> columnInfoList = new List<SPCCorrelationTable.ColumnInfo>();
				for (int index = 0; index < this.m_subTableInfos.Count; ++index)
				{
					SubTableInfo subTable = this.m_subTableInfos[index];
					if (this.HasCorrelationValue(subTable))
						columnInfoList.Add(new SPCCorrelationTable.ColumnInfo(subTable, SPCCorrelationTable.ColumnType.CorrelationValue));
					if (this.HasSamples(subTable))
						columnInfoList.Add(new SPCCorrelationTable.ColumnInfo(subTable, SPCCorrelationTable.ColumnType.SampleCount));
					if (this.HasFailedCount(subTable))
						columnInfoList.Add(new SPCCorrelationTable.ColumnInfo(subTable, SPCCorrelationTable.ColumnType.FailedCount));
					if (this.HasFailedPercent(subTable))
						columnInfoList.Add(new SPCCorrelationTable.ColumnInfo(subTable, SPCCorrelationTable.ColumnType.FailedPercent));
					if (this.HasAverage(subTable))
						columnInfoList.Add(new SPCCorrelationTable.ColumnInfo(subTable, SPCCorrelationTable.ColumnType.Average));
					if (this.HasSTD(subTable))
						columnInfoList.Add(new SPCCorrelationTable.ColumnInfo(subTable, SPCCorrelationTable.ColumnType.STD));
					if (this.HasCP(subTable))
						columnInfoList.Add(new SPCCorrelationTable.ColumnInfo(subTable, SPCCorrelationTable.ColumnType.CP));
					if (this.HasCPK(subTable))
						columnInfoList.Add(new SPCCorrelationTable.ColumnInfo(subTable, SPCCorrelationTable.ColumnType.CPK));
					if (this.HasMin(subTable))
						columnInfoList.Add(new SPCCorrelationTable.ColumnInfo(subTable, SPCCorrelationTable.ColumnType.Min));
					if (this.HasMax(subTable))
						columnInfoList.Add(new SPCCorrelationTable.ColumnInfo(subTable, SPCCorrelationTable.ColumnType.Max));
				}
				this.m_columns = columnInfoList.ToArray();
			}

			/// <summary>
			/// Join the second table into this one.
			/// </summary>
			public void Join(SPCCorrelationTable joinedTable)
			{
				// Nothing is compared here; rows are checked later, when CombineTables calls
				// Join2.
				this.m_subTables.Add(joinedTable);
			}

			/// <summary>
			/// Try to join the second table into this one. Returns true if successful.
			/// </summary>
			private bool Join2(SPCCorrelationTable joinedTable)
			{
				// Only the rows both tables have are compared. For example, 5 rows here and 3 in
				// the joined table compare rows 0 to 2.
				int count = joinedTable.m_tableRows.Count;
				if (count > this.m_tableRows.Count)
					count = this.m_tableRows.Count;
				bool comparable = true;
				bool samplesEqual = true;
				// The loop stops at the first row that fails to match, so samplesEqual covers only
				// the rows checked up to that point.
				for (int index = 0; index < count && comparable != false; ++index)
				{
					SPCDataRow thisRow = this.m_tableRows[index];
					SPCDataRow joinedRow = joinedTable.m_tableRows[index];
					// A row matches when both its correlation value and its machine part are
					// equal. The non-short-circuit & evaluates both comparisons.
					comparable &= joinedRow.CorrelationValue == thisRow.CorrelationValue & joinedRow.MachinePart == thisRow.MachinePart;
					samplesEqual &= joinedRow.Values.Samples == thisRow.Values.Samples;
				}

				// A table that does not match gets no SubTableInfo and so does not appear in the
				// output.
				if (comparable)
				{
					this.m_subTableInfos.Add(new SubTableInfo(joinedTable, this, joinedTable.m_measurement, joinedTable.m_tableRows, samplesEqual));
				}
				return comparable;
			}

			/// <summary>
			/// Turns the table into SubTableInfos. A single table describes itself. A multi-table
			/// takes the rows of sub-table 0 as its own and tries to join every sub-table to them.
			/// </summary>
			private void CombineTables()
			{
				if (!this.IsMultiTable)
				{
					// A single-measurement table adds itself as its only sub-table, with its own
					// rows and counts.
					this.m_subTableInfos.Add(new SubTableInfo(this, this, this.m_measurement, this.m_tableRows, true));
				}
				else
				{
					// A multi-table with nothing joined keeps no SubTableInfos and so gets no
					// columns.
					if (this.m_subTables.Count <= 0)
						return;
					int leftMostTableIndex = 0;
					// Clearing first lets a repeated call start again from sub-table 0's rows
					// instead of adding to old ones.
					this.m_tableRows.Clear();
					this.m_tableRows.AddRange((IEnumerable<SPCDataRow>) this.m_subTables[leftMostTableIndex].m_tableRows);
					// Index 0 is also passed to Join2, which compares it with a copy of its own
					// rows. When a join succeeds, the SubTableInfo just added is marked left-most
					// only for index 0.
					for (int index = 0; index < this.m_subTables.Count; ++index)
					{
						if (this.Join2(this.m_subTables[index]))
							this.m_subTableInfos[this.m_subTableInfos.Count - 1].IsLeftMost = index == leftMostTableIndex;
					}
				}
			}

			/// <summary>
			/// Excel cell for row r and column c. Row -1 is the centred caption. Data rows come
			/// from the column's own sub-table, row by row, in line with the others because Join2
			/// required matching rows.
			/// </summary>
			private ValueObject GetCellObject(int r, int c)
			{
				SPCCorrelationTable.ColumnInfo column = this.m_columns[c];
				if (r == -1)
					return new ValueObject((object) column.ColumnDisplayName, ValueObject.FormatTypes.Centered);
				SPCDataRow tableRow = column.Owner.TableRows[r];
				switch (column.ColumnType)
				{
				case SPCCorrelationTable.ColumnType.CorrelationValue:
					// A correlation label, when one is set, is shown instead of the raw
					// correlation value.
					return new ValueObject(tableRow.CorrelationLabel != null ? tableRow.CorrelationLabel : (object) tableRow.CorrelationValue);
				case SPCCorrelationTable.ColumnType.SampleCount:
					return new ValueObject((object) tableRow.Values.Samples);
				case SPCCorrelationTable.ColumnType.FailedCount:
					return new ValueObject((object) tableRow.Values.FailedSamples);
				// The failed percent is 100 × failed / samples. For example, 3 failed of 40 gives
				// 7.5. Zero samples gives 0 rather than a division by zero.
				case SPCCorrelationTable.ColumnType.FailedPercent:
					return new ValueObject((object) (tableRow.Values.Samples > 0 ? (float) (100 * tableRow.Values.FailedSamples) / (float) tableRow.Values.Samples : 0.0f), ValueObject.FormatTypes.Percent);
				case SPCCorrelationTable.ColumnType.Average:
					return new ValueObject((object) tableRow.Values.Average);
				case SPCCorrelationTable.ColumnType.STD:
					return new ValueObject((object) tableRow.Values.STD);
				case SPCCorrelationTable.ColumnType.CP:
					return new ValueObject((object) tableRow.Values.CP);
				case SPCCorrelationTable.ColumnType.CPK:
					return new ValueObject((object) tableRow.Values.CPK);
				case SPCCorrelationTable.ColumnType.Min:
					return new ValueObject((object) tableRow.Values.Min);
				case SPCCorrelationTable.ColumnType.Max:
					return new ValueObject((object) tableRow.Values.Max);
				// A column type with no case here gives a null cell.
				default:
					return (ValueObject) null;
				}
			}

			/// <summary>
			/// The same values as GetCellObject, but as plain objects for TableFormatter2, without
			/// centring or percent format hints.
			/// </summary>
			private object GetCell(int r, int c)
			{
				SPCCorrelationTable.ColumnInfo column = this.m_columns[c];
				if (r == -1)
					return (object) column.ColumnDisplayName;
				SPCDataRow tableRow = column.Owner.TableRows[r];
				switch (column.ColumnType)
				{
				case SPCCorrelationTable.ColumnType.CorrelationValue:
					if (tableRow.CorrelationLabel == null)
						return (object) tableRow.CorrelationValue;
					return tableRow.CorrelationLabel;
				case SPCCorrelationTable.ColumnType.SampleCount:
					return (object) tableRow.Values.Samples;
				case SPCCorrelationTable.ColumnType.FailedCount:
					return (object) tableRow.Values.FailedSamples;
				// Any sample count of 0 or less gives 0 for the failed percent.
				case SPCCorrelationTable.ColumnType.FailedPercent:
					return tableRow.Values.Samples <= 0 ? (object) (float) 0 : (object) ((float) (100 * tableRow.Values.FailedSamples) / (float) tableRow.Values.Samples);
				case SPCCorrelationTable.ColumnType.Average:
					return (object) tableRow.Values.Average;
				case SPCCorrelationTable.ColumnType.STD:
					return (object) tableRow.Values.STD;
				case SPCCorrelationTable.ColumnType.CP:
					return (object) tableRow.Values.CP;
				case SPCCorrelationTable.ColumnType.CPK:
					return (object) tableRow.Values.CPK;
				case SPCCorrelationTable.ColumnType.Min:
					return (object) tableRow.Values.Min;
				case SPCCorrelationTable.ColumnType.Max:
					return (object) tableRow.Values.Max;
				default:
					return (object) null;
				}
			}

			/// <summary>
			/// Records, for each sub-table, the character range its value columns take in the text
			/// layout. The left-most sub-table's correlation column is left out. This relies on
			/// MakeColumns keeping each sub-table's columns next to each other.
			/// </summary>
			private void FindValueColumnCharacterRanges()
			{
				// Nothing is recorded until text column ends exist.
				if (this.m_columnEnds.TextEnds == null)
					return;
				int previousTextEnd = -1;
				List<SPCCorrelationTable.SubTableInfo> subTablesSeen = new List<SPCCorrelationTable.SubTableInfo>();
				SPCCorrelationTable.ColumnType firstValueColumnType = SPCCorrelationTable.ColumnType.Average;
				for (int ndxColumn = 0; ndxColumn < this.m_columnEnds.Length; ++ndxColumn)
				{
					int textEnd = this.m_columnEnds.GetTextEnd(ndxColumn);
					// Column ndxColumn spans from just after the previous end to one character before
					// its own end. For example, ends 5 and 12 give 0..4 and 6..11.
					int firstCharIndex = previousTextEnd + 1;
					int lastCharIndex = textEnd - 1;
					previousTextEnd = textEnd;
					SPCCorrelationTable.ColumnInfo column = this.m_columns[ndxColumn];
					SPCCorrelationTable.SubTableInfo subTableInfo = column.Owner;
					// At a sub-table's first column, the range starts there and the first value
					// column type is chosen in MakeColumns order, skipping the correlation column.
					if (!subTablesSeen.Contains(subTableInfo))
					{
						subTableInfo.ValueColumnsFirstCharIndex = firstCharIndex;
						subTablesSeen.Add(subTableInfo);
						if (this.HasSamples(subTableInfo))
							firstValueColumnType = SPCCorrelationTable.ColumnType.SampleCount;
						else if (this.HasFailedCount(subTableInfo))
							firstValueColumnType = SPCCorrelationTable.ColumnType.FailedCount;
						else if (this.HasFailedPercent(subTableInfo))
							firstValueColumnType = SPCCorrelationTable.ColumnType.FailedPercent;
						else if (this.HasAverage(subTableInfo))
							firstValueColumnType = SPCCorrelationTable.ColumnType.Average;
						else if (this.HasSTD(subTableInfo))
							firstValueColumnType = SPCCorrelationTable.ColumnType.STD;
						else if (this.HasCP(subTableInfo))
							firstValueColumnType = SPCCorrelationTable.ColumnType.CP;
						else if (this.HasCPK(subTableInfo))
							firstValueColumnType = SPCCorrelationTable.ColumnType.CPK;
						else if (this.HasMin(subTableInfo))
							firstValueColumnType = SPCCorrelationTable.ColumnType.Min;
						else if (this.HasMax(subTableInfo))
							firstValueColumnType = SPCCorrelationTable.ColumnType.Max;
					}

					// When the chosen column is reached, the start moves to it. For example, with
					// # at 0..4, N at 6..11 and Avg at 13..20, the start goes from 0 to 6.
					if (column.ColumnType == firstValueColumnType)
						subTableInfo.ValueColumnsFirstCharIndex = firstCharIndex;
					// The length is updated at every column, so it ends at the sub-table's last
					// column: 20 + 1 − 6 = 15 in the example above.
					subTableInfo.ValueColumnsCharLength = lastCharIndex + 1 - subTableInfo.ValueColumnsFirstCharIndex;
				}
			}
		}
	}
}
