using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data.SQLite;
using System.Globalization;
using Selmerix.Localization;

namespace DefectDB
{
	/**<summary>Writes search result records into a text file.</summary>
	 */
	public class DefectDBSearchExportWriter : TableReader
	{
		/**<summary>Contains information about a failed inspection used for export.</summary>
		 */
		private class ExportRecord
		{
			public int PartProgramNameID;			///<summary>ID of the part program's name in the name table.</summary>
			public int SensorNameID;				///<summary>ID of the sensor's name in the name table.</summary>
			public int InspectionNameID;			///<summary>ID of the inspection's name in the name table.</summary>
			public int InspectionType;				///<summary>The inspection type number.</summary>
			public DateTime PartTimeStamp;			///<summary>Time of the inspection.</summary>
			public int MPCount;						///<summary>The number of machine part IDs.</summary>
			public int[] MPs;						///<summary>The machine part IDs.</summary>
		}

		/**<summary>Constructor for DefectDBSearchExportWriter.</summary>
		 */
		public DefectDBSearchExportWriter(DefectDBSQLDataContext sqlDataContext, AccumulatedReadResults accReadResults, DefectDBSchema.SchemaDecl schema, Settings settings)
			: base(sqlDataContext, schema)
		{
			m_accReadResults = accReadResults;
			m_settings = settings;
		}

		/**<summary>Contains settings for DefectDBSearchExportWriter.</summary>
		 */
		public class Settings
		{
			public CultureInfo Language;											///<summary>The language to use formating times.</summary>
			public DateTime dtFrom;													///<summary>Beginning of the time span searched.</summary>
			public DateTime dtTo;													///<summary>End of the time span searched.</summary>
			public int RecordCount;													///<summary>Number of records found.</summary>
			public string LaneName;													///<summary>Lane filter.</summary>
			public string PartProgramName;											///<summary>Part program filter.</summary>
			public string SensorName;												///<summary>Sensor filter.</summary>
			public string InspectionName;											///<summary>Inspection filter.</summary>
			public string InspectionTypeName;										///<summary>Inspection type filter.</summary>
			public Selmerix.Localization.Msg.Mode TextDisplayMode = Selmerix.Localization.Msg.Mode.Dflt; ///<summary>The text to use.</summary>
			public MachinePartFilterParam[] MachinePartFilter = null;				///<summary>Machine part filter list.</summary>
		}

		///<summary>The machine part filter.</summary>
		public class MachinePartFilterParam
		{
			public string MachinePartDisplayName;							///<summary>The machine part name or sequential number to display.</summary>
			public string Filter;											///<summary>The machine part filter.</summary>

			/**<summary>Constructor for MachinePartFilterParam.</summary>
			 * @param machinePartDisplayName The machine part name or sequential number to display.
			 * @param filter The machine part filter.
			 */
			public MachinePartFilterParam(string machinePartDisplayName, string filter)
			{
				MachinePartDisplayName = machinePartDisplayName;
				Filter = filter;
			}

			///<summary>Copy constructor for MachinePartFilterParam</summary>
			public MachinePartFilterParam(MachinePartFilterParam src)
			{
				MachinePartDisplayName = src.MachinePartDisplayName;
				Filter = src.Filter;
			}
		}

		///<summary>The name table.</summary>
		private DefectDBNameTable _NameTable { get { return m_accReadResults._NameTable; } }
		///<summary>The language to use when converting times to text.</summary>
		private CultureInfo _Language { get { return m_settings.Language; } }
		///<summary>Indicates whether to display displayable text or debug text.</summary>
		private Selmerix.Localization.Msg.Mode _TextDisplayMode { get { return m_settings.TextDisplayMode; } }

		/**<summary>Creates an output table's column captions.</summary>
		 * @return Column captions.
		 */
		private List<TableFormatting.TableField> CreateOutputTableColumnCaptions()
		{
			//Create the column titles.
			var titles = new List<string>();
			titles.Add(		Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Time_Stamp.Dflt
						).makeHumanReadableString(_TextDisplayMode));
			titles.Add(		Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Part_Program.ColumnCaption
						).makeHumanReadableString(_TextDisplayMode));
			titles.Add(		Selmerix.Localization.Msg.F(
							Selmerix.Localization.Term.Sensor.Dflt
						).makeHumanReadableString(_TextDisplayMode));
			titles.Add(		Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Inspection.Dflt
						).makeHumanReadableString(_TextDisplayMode));
			titles.Add(		Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Inspection_Type.ColumnName
						).makeHumanReadableString(_TextDisplayMode));
			// There is one column per machine part in use, up to the highest index in the read
			// results. A part without a display name gets a numbered caption starting at 1.
			for(int iMP=m_accReadResults._MachinePartMaxIndex+1, mp=0; mp < iMP; mp++)
			{
				string sMachinePartName = m_accReadResults._MachineParts[mp].DisplayName;
				if(sMachinePartName == null)
				{
					sMachinePartName = Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Machine_Part_R0.Dflt,
							mp+1
						).makeHumanReadableString(_TextDisplayMode);
				}
				titles.Add(sMachinePartName);
			}

			//Convert the column title strings into a TableFormatting.TableField structures.
			var fields = new List<TableFormatting.TableField>(titles.Count);
			foreach(string sColumnTitle in titles)
			{
				TableFormatting.TableField field = new TableFormatting.TableField();
				field.DisplayText = sColumnTitle;
				field.LeftAligned = true;
				fields.Add(field);
			}

			return fields;
		}

		/**<summary>Creates an output table's column descriptions.</summary>
		 * @return Column descriptions.
		 */
		private List<string> CreateOutputTableColumnDescriptions()
		{
			//Create the column descriptions.
			var sDescriptions = new List<string>();
			sDescriptions.Add(		Selmerix.Localization.Msg.S(
							Selmerix.Localization.Str.The_time_at_which_the_part_was_inspected_.Dflt
						).makeHumanReadableString(_TextDisplayMode));
			sDescriptions.Add(		Selmerix.Localization.Msg.S(
							Selmerix.Localization.Str.The_part_program_that_was_running_while_the_part_was_inspected_.Dflt
						).makeHumanReadableString(_TextDisplayMode));
			sDescriptions.Add(		Selmerix.Localization.Msg.S(
							Selmerix.Localization.Str.The_sensor_for_which_the_defect_was_recorded_.Dflt
						).makeHumanReadableString(_TextDisplayMode));
			sDescriptions.Add(		Selmerix.Localization.Msg.S(
							Selmerix.Localization.Str.The_name_of_the_inspection_that_failed_.Dflt
						).makeHumanReadableString(_TextDisplayMode));
			sDescriptions.Add(		Selmerix.Localization.Msg.S(
							Selmerix.Localization.Str.The_type_of_the_inspection_that_failed_.Dflt
						).makeHumanReadableString(_TextDisplayMode));
			for(int iMP=m_accReadResults._MachinePartMaxIndex+1, mp=0; mp < iMP; mp++)
			{
				string sMPName = m_accReadResults._MachineParts[mp].DisplayName;
				// This gives a numbered description only when the part has a display name, and
				// empty text otherwise. The column caption uses the numbered text in the opposite
				// case.
				sDescriptions.Add(sMPName != null? 
							Selmerix.Localization.Msg.F(
								Selmerix.Localization.Str.Machine_Part_R0.Dflt,
								mp+1
							).makeHumanReadableString(_TextDisplayMode)
						:
							""
					);
			}

			return sDescriptions;
		}

		/**<summary>Creates a matrix with per-export captions for the header.</summary>
		 * @return Captions.
		 */
		private List<string> CreateParameterCaptions()
		{
			var captions = new List<string>();
			captions.Add(Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.From_.TimeSpan
						).makeHumanReadableString(_TextDisplayMode));
			captions.Add(Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.To_.TimeSpan
						).makeHumanReadableString(_TextDisplayMode));
			captions.Add(Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Snapshot_Time.Data
						).makeHumanReadableString(_TextDisplayMode));
			captions.Add(Selmerix.Localization.Msg.F(
							Selmerix.Localization.Term.Lane.Dflt
						).makeHumanReadableString(_TextDisplayMode));
			captions.Add(Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Part_Programs.Dflt
						).makeHumanReadableString(_TextDisplayMode));
			captions.Add(Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Inspections.Dflt
						).makeHumanReadableString(_TextDisplayMode));
			captions.Add(Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Inspection_Types.Filter
						).makeHumanReadableString(_TextDisplayMode));
			if(m_settings.MachinePartFilter != null)
			{
				// Each machine part filter adds a caption here and a value in
				// CreateParameterValues, in the same order, so the two lists stay paired line by
				// line in the header.
				for(int fd=0; fd < m_settings.MachinePartFilter.Length; fd++)
				{
					captions.Add(m_settings.MachinePartFilter[fd].MachinePartDisplayName);
				}
			}

			return captions;
		}

		/**<summary>Creates a matrix with per-export parameter values for the header.</summary>
		 * @return Values.
		 */
		private List<string> CreateParameterValues()
		{
			var values = new List<string>();
			values.Add(m_settings.dtFrom.ToString("F", _Language));
			values.Add(m_settings.dtTo.ToString("F", _Language));
			values.Add(m_accReadResults._SnapshotTime.ToString("F", _Language));
			// These values are paired with the captions by index. The settings' SensorName has no
			// caption or value here.
			values.Add(m_settings.LaneName);
			values.Add(m_settings.PartProgramName);
			values.Add(m_settings.InspectionName);
			values.Add(m_settings.InspectionTypeName);

			if(m_settings.MachinePartFilter != null)
			{
				for(int fd=0; fd < m_settings.MachinePartFilter.Length; fd++)
				{
					values.Add(m_settings.MachinePartFilter[fd].Filter);
				}
			}

			return values;
		}

		/**<summary>Writes the header above the search results in the output file.</summary>
		 * @param wr The output stream.
		 */
		private void WriteHeader(TextWriter wr)
		{
			List<TableFormatting.TableField> outputColumnCaptions = CreateOutputTableColumnCaptions();
			var captions1 = new List<string>(outputColumnCaptions.Count);
			foreach(TableFormatting.TableField field in outputColumnCaptions)
			{
				captions1.Add(field.DisplayText);
			}
			var captions2 = CreateOutputTableColumnDescriptions();
			TableFormatting.AlignColumn(captions1, true);
			TableFormatting.AlignColumn(captions2, true);

			var paramCaptions = CreateParameterCaptions();
			var paramValues = CreateParameterValues();
			TableFormatting.AlignColumn(paramCaptions, true);
			TableFormatting.AlignColumn(paramValues, true);

			var comments = new List<string>();
			comments.Add(Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Number_of_Comment_Lines.FileDescriptor
						).makeHumanReadableString(_TextDisplayMode));
			comments.Add(Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Separator.FileDescriptor
						).makeHumanReadableString(_TextDisplayMode));
			var values = new List<string>();
			values.Add("?");
			values.Add(Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Tab.Separator
						).makeHumanReadableString(_TextDisplayMode));
			var headerLines = new List<string>();

			for(int i=0; i < comments.Count; i++)
			{
				headerLines.Add("# " + comments[i] + "=" + values[i]);
			}
			headerLines.Add("#");

			headerLines.Add("# " + Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Column_Descriptions.FileDescriptor
						).makeHumanReadableString(_TextDisplayMode));
			for(int i=0; i < captions1.Count; i++)
			{
				// The captions and descriptions were padded to equal widths before this, so the
				// descriptions line up after the tab.
				headerLines.Add("# " + captions1[i] + " \t" + captions2[i]);
			}
			headerLines.Add("#");

			headerLines.Add("# " + Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.Parameters.FileDescriptor
						).makeHumanReadableString(_TextDisplayMode));
			for(int i=0; i < paramCaptions.Count; i++)
			{
				headerLines.Add("#p " + paramCaptions[i] + " \t" + paramValues[i]);
			}
			headerLines.Add("#");

			// The first header line is written with a "?" placeholder and replaced here once every
			// header line is known, so the count covers all comment lines including itself and the
			// trailing "#" lines. Adding header lines after this point would make the count wrong.
			headerLines[0] = "# " + comments[0] + "=" + Misc.Text.Number.Format(headerLines.Count, _Language);
			foreach(string sLine in headerLines)
			{
				wr.WriteLine(sLine);
			}
			// The column title line is not a comment, so a reader that skips the commented lines
			// finds it first.
			for(int i=0; i < captions1.Count; i++)
			{
				wr.Write(captions1[i]);
				if(i < captions1.Count-1)
				{
					wr.Write('\t');
				}
			}
			wr.WriteLine();
		}

		/**<summary>Writes a search result record into the output file.</summary>
		 * @param wr The output stream.
		 * @param record The search result.
		 * @param sNA The text to use for unidentifiable columns.
		 * @param sColumns The output columns of the row.
		 */
		private void WriteRecord(TextWriter wr, ExportRecord record, string sNA, string[] sColumns)
		{
			int iColCount = 0;
			// The column order here must match the captions made in
			// CreateOutputTableColumnCaptions.
			sColumns[iColCount++] = record.PartTimeStamp.ToString(_Language);
			string s = _NameTable.GetName(record.PartProgramNameID);
			sColumns[iColCount++] = s;
			string sSensorName = _NameTable.GetName(record.SensorNameID);
			sColumns[iColCount++] = sSensorName;
			string sInspectionName = _NameTable.GetName(record.InspectionNameID);
			sColumns[iColCount++] = sInspectionName;
			string sInspectionTypeName = InspectionTypeInfo.GetInspectionTypeName(m_accReadResults, record.InspectionType);
			sColumns[iColCount++] = sInspectionTypeName;
			// The remaining columns, up to the machine part count in use, are left empty so that
			// every row has the same number of tab-separated fields.
			int imps = record.MPCount, emps = m_accReadResults._MachinePartMaxIndex + 1 - imps;
			for(int i=0; i < imps; i++)
			{
				int nMP = record.MPs[i];
				// A positive value is a machine part number. Zero is shown as "--". A negative
				// value is the negated ID of a name in the name table. A name that cannot be found
				// also shows as "--".
				string mp = (
						nMP >= 0? (
							nMP > 0? Misc.Text.Number.Format(nMP, _Language)
								: "--"
						)
						: _NameTable.GetName(-nMP)
					);
				sColumns[iColCount++] = mp != null? mp : "--";
			}
			for(int i=0; i < emps; i++)
			{
				sColumns[iColCount++] = "";
			}

			// The same column array is reused for every row. Entries beyond those filled above
			// would keep text from an earlier row, and null entries are written as empty text.
			for(int i=0; i < sColumns.Length; i++)
			{
				wr.Write((sColumns[i]??""));
				if(i < sColumns.Length-1)
				{
					wr.Write('\t');
				}
			}
			wr.WriteLine();
		}

		/**<summary>Writes a defect inspection search result.</summary>
		 * @param filter The filter used to select inspection records.
		 * @param sExportFileFullPath The absolute path to the output file.
		 * @param progressManager The progress manager whose state to update if not null.
		 */
		public void Export(SQLFilter filter, string sExportFileFullPath, SearchProgressManagerBase progressManager)
		{
			string sNA = Selmerix.Localization.Msg.F(
							Selmerix.Localization.Str.N_A.Dflt
						).ToTranslatedString();

			int iCol=0;
			// These indices must follow the column order of the SELECT text below, because
			// GetValues fills rowValues by position. The MP columns are selected only up to the
			// machine part count in use, so trailing slots may stay unset.
			int iCPID=iCol++, iSID=iCol++, iInspID=iCol++, iInspType=iCol++, iPTS=iCol++, iMPC=iCol++, iMP1=iCol++, iMP2=iCol++, iMP3=iCol++, iMP4=iCol++;
			DefectDBSchema.TableDecl tblDecl = Schema.FailedInspectionTableDecl;
			object[] firstRowValuesInFile = new object[iCol];
			// Default values from the schema replace NULL column values in a row, so the int casts
			// below do not fail on DBNull.
			firstRowValuesInFile[iCPID] = tblDecl.GetColumn("PartProgramNameID")._Default;
			firstRowValuesInFile[iSID] = tblDecl.GetColumn("SensorNameID")._Default;
			firstRowValuesInFile[iInspID] = tblDecl.GetColumn("InspectionNameID")._Default;
			firstRowValuesInFile[iInspType] = tblDecl.GetColumn("InspectionType")._Default;
			firstRowValuesInFile[iPTS] = tblDecl.GetColumn("PartTimeStamp")._Default;
			firstRowValuesInFile[iMPC] = tblDecl.GetColumn("MPCount")._Default;
			firstRowValuesInFile[iMP1] = tblDecl.GetColumn("MP1")._Default;
			firstRowValuesInFile[iMP2] = tblDecl.GetColumn("MP2")._Default;
			firstRowValuesInFile[iMP3] = tblDecl.GetColumn("MP3")._Default;
			firstRowValuesInFile[iMP4] = tblDecl.GetColumn("MP4")._Default;

			var nulls = new bool[iCol];
			var rowValues = new object[iCol];
			int iMaxMPCount = m_accReadResults._MachinePartMaxIndex+1;
			string sSelect = (
				"PartProgramNameID, SensorNameID, InspectionNameID, InspectionType, PartTimeStamp, MPCount"
				+((iMaxMPCount > 0)? ", MP1" : "")
				+((iMaxMPCount > 1)? ", MP2" : "")
				+((iMaxMPCount > 2)? ", MP3" : "")
				+((iMaxMPCount > 3)? ", MP4" : "")
			);
			string sWhere = filter.CreateSQLText();
			// The row holds five fixed columns plus one per machine part in use. The index list
			// has ten slots, six fixed and four MP, so subtracting four and the MPCount slot
			// leaves five. For example, with two machine parts the row has 10 - 5 + 2 = 7 columns.
			int iMaxColumn = iCol - 5 + iMaxMPCount;
			var columns = new string[iMaxColumn];
			using(var cmd = SqlDataContext.dbConnection.CreateCommand())
			{
				// The transaction spans the whole read so that every row comes from one consistent
				// view of the database, even while it is written to elsewhere.
				cmd.CommandText = "BEGIN TRANSACTION;";
				cmd.ExecuteNonQuery();
				try
				{
					string sCmdText = "SELECT "+sSelect+" FROM FailedInspection"+sWhere+" ORDER BY PartTimeStamp";
					cmd.CommandText = sCmdText;
					using(var wr = new StreamWriter(sExportFileFullPath, false, System.Text.Encoding.UTF8))
					{
						WriteHeader(wr);
						int iRecord = 0;
						using(SQLiteDataReader rd = cmd.ExecuteReader())
						{
							Func<bool> getStopRequested = () => {
								return progressManager==null? false : progressManager.IsStopRequested();
							};

							if(progressManager != null)
							{
								progressManager._SearchState = SearchProgressManagerBase.SearchState.Searching;
							}
							// The stop request is checked only after a row has been read, so a
							// stop leaves a complete file up to the last written row.
							while(rd.Read() && !getStopRequested())
							{
								rd.GetValues(rowValues);
								var hasNull = false;
								// Only columns present in the SELECT are checked. The nulls array
								// covers all ten slots, and slots that were not selected keep
								// their earlier content.
								for(int i=0; i < nulls.Length; i++)
								{
									var rowValue = rowValues[i];
									var isNull = rowValue is System.DBNull;
									nulls[i] = isNull;
									hasNull |= isNull;
								}
								if(hasNull)
								{
									for(int i=0; i < nulls.Length; i++)
									{
										if(nulls[i])
										{
											rowValues[i] = firstRowValuesInFile[i];
										}
									}
								}
								var record = new ExportRecord();
								record.PartProgramNameID = (int)rowValues[iCPID];
								record.SensorNameID = (int)rowValues[iSID];
								record.InspectionNameID = (int)rowValues[iInspID];
								record.InspectionType = (int)rowValues[iInspType];
								int iPartTimeStamp = (int)rowValues[iPTS];
								// The stored time stamp is an offset from the time base of the
								// read results, not a full Unix time.
								long timeStampUnixTime = m_accReadResults._TimeBase+iPartTimeStamp;
								record.PartTimeStamp = Misc.DateAndTime.UnixTime.ToDateTime(timeStampUnixTime); 
								int mpCount = (int)rowValues[iMPC];
								// A record may claim more machine parts than were selected. It is
								// clamped so that rowValues is never read past the selected MP
								// columns.
								if(mpCount > iMaxMPCount)
								{
									mpCount = iMaxMPCount;
								}
								record.MPCount = mpCount;
								record.MPs = new int[mpCount];
								for(int i=0; i < record.MPs.Length; i++)
								{
									record.MPs[i] = (int)rowValues[iMP1+i];
								}
								WriteRecord(wr, record, sNA, columns);
								iRecord++;
								// Progress is reported every 10000 records to keep the overhead of
								// updates low. The total comes from the settings, not from this
								// query, so the two may differ.
								if((iRecord%10000)==0)
								{
									if(progressManager != null)
									{
										progressManager.UpdateProgress(iRecord, m_settings.RecordCount);
									}
								}
							}
						}
						if(progressManager != null)
						{
							// The interruption note is written after the data rows, so a reader of
							// the file can tell that it is incomplete.
							if(progressManager.IsStopRequested())
							{
								string sMsg = Selmerix.Localization.Msg.F(
									Selmerix.Localization.Str.Interrupted.Search
								).makeHumanReadableString(_TextDisplayMode);
								wr.WriteLine(sMsg);
							}
						}
						if(iRecord==0)
						{
							wr.WriteLine(Selmerix.Localization.Msg.F(
									Selmerix.Localization.Str.No_Data.Dflt
								).makeHumanReadableString(_TextDisplayMode)
							);
						}
					}
				}
				catch(Exception ex)
				{
					try
					{
						// The transaction is ended even when the export fails, and a failure while
						// ending it is ignored so that the original exception is the one rethrown.
						cmd.CommandText = "END TRANSACTION;";
						cmd.ExecuteNonQuery();
					}
					catch(Exception)
					{}
					// Rethrowing with "throw ex" resets the exception's stack trace to this point.
					throw ex;
				}
				cmd.CommandText = "END TRANSACTION;";
				cmd.ExecuteNonQuery();

				if(progressManager != null)
				{
					progressManager._SearchState = SearchProgressManagerBase.SearchState.Stopping;
				}
			}
		}

		///<summary>Accumulated reader read results.</summary>
		private readonly AccumulatedReadResults m_accReadResults;
		///<summary>The settings to write a search result.</summary>
		private readonly Settings m_settings;
	}
}
