/*
 * Builds statistics report data from a snapshot fetched from the remote statistics service, and
 * lays out a header table of per-measurement overall figures. SPCReportData.Generate stores the
 * request, asks the service for a header struct plus a native memory block, unpacks that block
 * into per-measurement overall records and per-machine-part, per-correlation-value rows with
 * derived STD, CP and CPK, then frees the block. SPCHeaderTable works from Settings: it builds
 * full measurement names once, fills rows from the overall statistics, and serves header and body
 * cells by row and column index. It also runs a table formatter over those cells to find column
 * end positions, in graphics units when printing or in characters otherwise.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Text;


using Misc;
using Misc.Exceptions;
using Misc.DateAndTime;
using Selmerix.Localization;
using InspectionManagerLib;
using RemoteClassLib;
using Misc.Intellispec;
using Misc.Text;
using System.Runtime.InteropServices;


namespace Lane_GUI
{
	public partial class Lane_GUI_Reports
	{
        /// <summary>
        /// Header values copied from one coherent snapshot, plus the inspection IDs that Unpack
        /// collects while reading the measurement records.
        /// </summary>
        public class SPCReportDataInfo
        {
            public RemoteClassLib.StatisticsCommands.SPCRequestFlags RequestFlags;
            /// <summary>
            /// Cleared by Initialize and then filled by Unpack, one entry per distinct inspection,
            /// in order of first appearance.
            /// </summary>
            public readonly List<InspectionID> InspectionIDs = new List<InspectionID>();
            public int MeasurementCount;
            public DateTime TimeCleared;
            public long TotalParts; 		
            /// <summary>
            /// Fixed at four entries, one per machine-part index. Initialize copies exactly this
            /// many from the source, and Unpack indexes it by (int)(MPIndex) of each machine part.
            /// </summary>
            public readonly int[] ConfiguredMachinePartValueCount = new int[4];
            public int ConfiguredMachinePartCount;
            public int ConfiguredMPOffset0;

            /// <summary>
            /// Tests the machine part against the request flags copied from the snapshot, using the
            /// filter's static helper.
            /// </summary>
            public bool ContainsMP(MPJoseIndex ndxMP)
            {
                return RemoteClassLib.StatisticsCommands.SPCRequestFilter.ContainsMP(RequestFlags, ndxMP);
            }

            /// <summary>
            /// Copies the scalar header fields and converts TimeCleared from Unix time. It also
            /// empties InspectionIDs so that a following Unpack can fill it again.
            /// </summary>
            public unsafe void Initialize(RemoteClassLib.StatisticsCommands.SPCCoherentData fromData)
            {
                RequestFlags = fromData.RequestFlags;
                InspectionIDs.Clear();
                MeasurementCount = fromData.MeasurementCount;
                TimeCleared = UnixTime.ToDateTime(fromData.TimeCleared);
                TotalParts = fromData.TotalParts;
                ConfiguredMachinePartCount = fromData.ConfiguredMachinePartCount;
                ConfiguredMPOffset0 = fromData.ConfiguredMPOffset0;
                // The loop bound is the length of the destination array (four), so the source must
                // supply at least four counts.
                for (int cushion = 0; cushion < ConfiguredMachinePartValueCount.Length; ++cushion)
                {
                    ConfiguredMachinePartValueCount[cushion] = fromData.ConfiguredMachinePartValueCount[cushion];
                }
            }
        }

		/// <summary>
		/// Holds one generated report: the request it was built from, the header info, the overall
		/// record of each measurement and the per-correlation-value rows.
		/// </summary>
		private class SPCReportData
		{
            public List<SPCMeasurement> MeasurementsRequested
			{
				get
				{
					return m_request.Measurements;
				}
			}

            public List<SPCDataRow> GetRows()
			{
                return m_rows;
			}

            public SPCReportDataInfo GetInfo()
			{
                return m_info;
			}

            /// <summary>
            /// Linear search by ID. When nothing matches it returns a default-constructed struct,
            /// not an error, so callers get zeroed fields for an unknown ID.
            /// </summary>
            public RemoteClassLib.StatisticsCommands.SPCMeasurementOverall GetOverallInfo(RemoteClassLib.StatisticsCommands.SPCMeasurementID measurementID)
            {
                for (int cushion = 0; cushion < m_measurementsOverall.Count; ++cushion)
                {
                    if (m_measurementsOverall[cushion].ID == measurementID)
                    {
                        return m_measurementsOverall[cushion];
                    }
                }

                return new RemoteClassLib.StatisticsCommands.SPCMeasurementOverall();
            }

            public RemoteClassLib.StatisticsCommands.SPCRequestFilter GetFilter()
            {
                return m_request.Filter;
            }

            /// <summary>
            /// Calls InspectionManager.Instance() only for its side effect, since the result is
            /// discarded. It builds a default request and adds FilterByTimeCleared when the
            /// configured data set is LastSetup.
            /// </summary>
            public static SPCReportData Generate(ReportConfiguration config)
			{
				InspectionManager.Instance();
                SPCRequest request = new SPCRequest();
				request.CreateDefault();
                if (config.SPCDataSet == SPCDataSet.LastSetup)
                {
                    request.Filter.Flags |= RemoteClassLib.StatisticsCommands.SPCRequestFlags.FilterByTimeCleared;
                }

                SPCReportData data = new SPCReportData();
				data.Generate(request);
				return data;
			}

            /// <summary>
            /// m_request must be set first, because GetFilter reads it here and Unpack reads it
            /// again for the machine-part filter. The native block returned in p is read by Unpack
            /// and then released with FreeHGlobal.
            /// </summary>
            public void Generate(SPCRequest request)
			{
                m_request = request;
                RemoteClassLib.StatisticsCommands.SPCCoherentData data;
                IntPtr p;
                int nSize;
                RemoteClassLib.StatisticsCommands.Instance().GetSPCCoherentData(GetFilter(),out data, out p, out nSize);
                Unpack(ref data, p, nSize);
                Marshal.FreeHGlobal(p);
			}

            /// <summary>
            /// Cached once per inspection ID during Unpack, so the inspection and its sensor are
            /// looked up once each.
            /// </summary>
            private struct InspectionInfo
            {
                public InspectionBase Inspection;
                public SensorID Sensor;
            }
            private SPCRequest m_request = SPCRequest.Empty;
            private List<SPCDataRow> m_rows = new List<SPCDataRow>();
            private readonly SPCReportDataInfo m_info = new SPCReportDataInfo();
            /// <summary>
            /// Appended to by Unpack in record order and searched by GetOverallInfo.
            /// </summary>
            private readonly List<RemoteClassLib.StatisticsCommands.SPCMeasurementOverall> m_measurementsOverall = new List<RemoteClassLib.StatisticsCommands.SPCMeasurementOverall>();

            /// <summary>
            /// The dynamic block starts with MeasurementCount SPCMeasurementOverall records packed
            /// back to back. Value elements begin at data.ByteOffsetValueElementsPtr and are read
            /// in sequence: by measurement, then by included machine part, then by correlation
            /// value 1..n. Every read is checked against nDynamicSize first. The first one that
            /// would pass the end sets _ok to false and stops all further unpacking.
            /// </summary>
            public unsafe void Unpack(ref RemoteClassLib.StatisticsCommands.SPCCoherentData data, IntPtr dynamicData, int nDynamicSize)
            {
                int[] sorted;
                // Runs first because the row loop below reads
                // m_info.ConfiguredMachinePartValueCount.
                m_info.Initialize(data);

                m_rows.Clear();
                Dictionary<InspectionID, InspectionInfo> inspections = new Dictionary<InspectionID, InspectionInfo>();
                InspectionManager IM = InspectionManager.Instance();
                List<SPCMeasurement> measurements = new List<SPCMeasurement>(data.MeasurementCount);

                // Marshalled struct sizes, used only for the end-of-block checks.
                int nSizeOfOverall = System.Runtime.InteropServices.Marshal.SizeOf(typeof (RemoteClassLib.StatisticsCommands.SPCMeasurementOverall));
                int nSizeOfMemberStats = System.Runtime.InteropServices.Marshal.SizeOf(typeof (RemoteClassLib.StatisticsCommands.StatisticsValueElement));
                bool _ok = true; 
                
                unsafe
                {
                    byte* pSrc0 = (byte*) dynamicData.ToPointer();
                    byte* pEnd = pSrc0 + nDynamicSize;
                    RemoteClassLib.StatisticsCommands.SPCMeasurementOverall* pSrc = (RemoteClassLib.StatisticsCommands.SPCMeasurementOverall*) pSrc0;
                    // pSrc and pDst start at the same record. Only pDst advances, one record per
                    // measurement.
                    RemoteClassLib.StatisticsCommands.SPCMeasurementOverall* pDst = pSrc;
                    for (int measurementIndex = 0; measurementIndex < data.MeasurementCount; ++measurementIndex)
                    {
                        // Checks that a whole record fits before it is read. For example, with
                        // record size S the third record needs 3·S ≤ nDynamicSize.
                        byte* pEndNeeded = ((byte*) pDst) + nSizeOfOverall;
                        _ok = pEndNeeded <= pEnd;
                        if (!_ok)
                        {
                            break;
                        }

                        RemoteClassLib.StatisticsCommands.SPCMeasurementOverall SPCmeasurement = *pDst++;
                        InspectionID inspectionId = (InspectionID) SPCmeasurement.ID.InspectionID;
                        InspectionInfo inspectionInfo;
                        // On first sight of an inspection ID, records it in the info and resolves
                        // its inspection and sensor once. Later records with the same ID reuse the
                        // cached entry.
                        if (!inspections.ContainsKey(inspectionId))
                        {
                            m_info.InspectionIDs.Add(inspectionId);
                            InspectionBase inspection = IM.GetInspection(inspectionId);
                            inspectionInfo.Inspection = inspection;
                            inspectionInfo.Sensor = IM.GetSensorIDByInspectionID(inspectionId);
                            inspections.Add(inspectionId, inspectionInfo);
                        }
                        else
                        {
                            inspectionInfo = inspections[inspectionId];
                        }

                        // The measurements list stays parallel to m_measurementsOverall, one entry
                        // per record read.
                        measurements.Add(new SPCMeasurement(inspectionInfo.Inspection, SPCmeasurement.ID.RetroSpecID, ""));
                        m_measurementsOverall.Add(SPCmeasurement);
                    }

                	if (_ok)
                	{
                		// The generator supplies the range of machine-part indices. Both label
                		// lookup and value counts are indexed by that index cast to int, within
                		// the four-entry arrays.
                		MPIndex.Generator enumMPs = new MPIndex.Generator(data.ConfiguredMachinePartCount, data.ConfiguredMPOffset0);
                        RemoteClassLib.StatisticsCommands.SPCRequestFilter requestFilter = GetFilter();
                		Dictionary<int, string>[] correlationLabels = new Dictionary<int, string>[4];
                		for (MPJoseIndex joseIndex = enumMPs.JoseFirstIndex;
                		     (MPIndex) joseIndex < (MPIndex) enumMPs.JoseEndIndex;
                		     ++joseIndex)
                		{
                			// Fetches the label mapping once per machine part rather than once per
                			// measurement. A mapping may be null, and the row code allows for
                			// that.
                			correlationLabels[(int) (MPIndex) joseIndex] =
                				CorrelationLabels.Instance()
                				                 .GetCorrelationLabelMapping(joseIndex, LanguageTarget.User);
                		}

                		// Runs across all measurements. For example, if two machine parts are
                		// included with counts 3 and 2, each measurement uses five elements, and
                		// the second measurement starts at element 5. Machine parts the filter
                		// skips do not advance it.
                		int valueElementSerial = 0;
                		foreach (SPCMeasurement SPCmeasurement in measurements)
                		{
                			// When the inspection is not cached, value elements are still read and
                			// counted below but no row is added, so later measurements stay
                			// aligned with their elements.
                			bool haveInspectionInfo = inspections.ContainsKey(SPCmeasurement.InspectionID);
                			SensorID sensor = haveInspectionInfo
                			                  	? inspections[SPCmeasurement.InspectionID].Sensor
                			                  	: SensorID.Undefined;
                			RemoteClassLib.LimitsSettingsF RetroSpecLimitsF = SPCmeasurement.GetRetroSpecLimitsF();
                			for (MPJoseIndex joseIndex = enumMPs.JoseFirstIndex;
                			     (MPIndex) joseIndex < (MPIndex) enumMPs.JoseEndIndex;
                			     ++joseIndex)
                			{
                                if (!requestFilter.ContainsMP(joseIndex))
                                {
                                    continue;
                                }

                				Dictionary<int, string> labels = correlationLabels[(int) (MPIndex) joseIndex];
                				int n = m_info.ConfiguredMachinePartValueCount[(int) (MPIndex) joseIndex];
                				for (int valueIndex = 1;
                				     valueIndex <= n;
                				     ++valueIndex)
                				{
                					// The element address is recomputed from the block start each
                					// time: the block start plus ByteOffsetValueElementsPtr, then
                					// indexed by valueElementSerial.
                					byte* pSrc0_10 = (byte*) dynamicData.ToPointer();
                					byte* pEnd_11 = pSrc0_10 + nDynamicSize;
                					RemoteClassLib.StatisticsCommands.StatisticsValueElement* pValueSrc =
                						(RemoteClassLib.StatisticsCommands.StatisticsValueElement*)
                						(pSrc0_10 + data.ByteOffsetValueElementsPtr);
                					RemoteClassLib.StatisticsCommands.StatisticsValueElement* pValueDst = pValueSrc;
                					// Checks that element valueElementSerial ends within the block
                					// before any of its fields is read.
                					byte* pEndNeeded = (((byte*) (pValueDst + valueElementSerial)) + nSizeOfMemberStats);
                					_ok = pEndNeeded <= pEnd_11;
                					if (!_ok)
                					{
                						break;
                					}

                					int sample_size = pValueDst[valueElementSerial].Count;
                					int fails = pValueDst[valueElementSerial].FailedCount;
                					float _avg = pValueDst[valueElementSerial].Average;
                					float sq_std = pValueDst[valueElementSerial].Variance;
                					float _min = pValueDst[valueElementSerial].Min;
                					float _max = pValueDst[valueElementSerial].Max;
                					// Advanced before the skip below, so an element is used up
                					// even when no row is made from it.
                					++valueElementSerial;
                					if (!haveInspectionInfo)
                					{
                						continue;
                					}

                					SPCDataRow row = new SPCDataRow();
                					row.CorrelationValue = valueIndex;
                					// Uses a label only when a mapping exists and holds this
                					// correlation value; otherwise the label is null.
                					row.CorrelationLabel = labels != null && labels.ContainsKey(valueIndex)
                					                       	? labels[valueIndex]
                					                       	: null;
                					row.MachinePart = joseIndex;
                					row.Measurement = SPCmeasurement;
                					row.SensorID = sensor;
                					row.Values.Samples = sample_size;
                					row.Values.FailedSamples = fails;
                					row.Values.Average = _avg;
                		            // STD is the square root of the variance, so a variance of
                		            // 0.25 gives 0.5. Zero or negative variance gives 0.
                		            row.Values.STD = sq_std > 0 ? (float) Math.Sqrt(sq_std) : 0;
                					// CP and CPK come from the measurement's retro spec limits,
                					// using the average and STD just derived.
                					row.Values.CP = RetroSpecLimitsF.CalculateCP(row.Values.Average, row.Values.STD);
                					row.Values.CPK = RetroSpecLimitsF.CalculateCPK(row.Values.Average, row.Values.STD);
                					row.Values.Min = _min;
                					row.Values.Max = _max;
                		            m_rows.Add(row);
                		        }

                				// Passes a failed bounds check out through the machine-part loop,
                				// and the check below passes it out of the measurement loop.
                				if (!_ok)
                				{
                					break;
                				}
                			}

                			if (!_ok)
                			{
                				break;
                			}
                		}
                	}

                    // Sorting runs only when the whole block was read without passing its end.
                    if (_ok)
                    {
                        SPCMeasurement.Sort(measurements, out sorted);
                    }
                }
            }
		}

		private partial class SPCHeaderTable
		{
            /// <summary>
            /// Indexed in parallel with Settings.FullyNamedMeasurements and with the row index used
            /// by MakeRows and the cell getters.
            /// </summary>
            private readonly string[] m_fullMeasurementNames;
            private readonly Settings m_settings;
            private ColumnInfo[] m_columns = null;
            private ColumnInfo[] m_reducedColumns = null;
            /// <summary>
            /// When a reduced column set is present, it replaces the full set for every cell lookup
            /// and for ColumnIndex.
            /// </summary>
            private ColumnInfo[] GetEffectiveColumns()
            {
                if (m_reducedColumns != null)
                {
                    return m_reducedColumns;
                }
                return m_columns;
            }

            private List<Row> m_rows = new List<Row>();
			private SPCFormatSpecs m_currentFormatSpecs = new SPCFormatSpecs();

            /// <summary>
            /// Builds the full names once, joined with " - ". MakeFullMeasurementNames can rebuild
            /// them later with another separator.
            /// </summary>
            public SPCHeaderTable(Settings settings)
			{
				m_settings = settings;

				// Yes, we could make names the fly.  But there may be several.
				// Better to do it exactly ONCE.
				m_fullMeasurementNames = new string[m_settings.FullyNamedMeasurements.Count];
				for (int r = 0; r < m_fullMeasurementNames.Length; ++r)
				{
					m_fullMeasurementNames[r] = m_settings.FullyNamedMeasurements[r].MakeFullName(" - ");
				}
			}

			/// <summary>
			/// Overwrites the existing array in place with names joined by the format specs'
			/// separator. The array length stays the same.
			/// </summary>
			private void MakeFullMeasurementNames(SPCFormatSpecs formatSpecs)
			{
				for (int r = 0; r < m_fullMeasurementNames.Length; ++r)
				{
					m_fullMeasurementNames[r] = m_settings.FullyNamedMeasurements[r].MakeFullName(formatSpecs.FullNameSeparator);
				}
			}

			/// <summary>
			/// Captions come from localized strings, from fixed Msg.S text, or, for the
			/// failed-count and STD columns, from the current format specs. The failed-percent
			/// caption wraps the out-of-limits caption in a percent format. A column type not
			/// listed here throws IllegalDefaultCase.
			/// </summary>
			private string GetColumnDisplayName(ColumnType column, LanguageTarget language)
			{
				Msg xdisplayName;

				switch (column)
				{
					case ColumnType.Ordinal:
						xdisplayName = Msg.F_Empty();
						break;
					case ColumnType.Measurement:
						xdisplayName = Msg.F(Str.Measure.Measurement);
						break;
					case ColumnType.Limits:
						xdisplayName = Msg.F(Str.Limits.Inspection);
						break;
					case ColumnType.Units:
						xdisplayName = Msg.F(Str.Units.Dflt);
						break;
					case ColumnType.TimeFirst:
						xdisplayName = Msg.S("`Time First");
						break;
					case ColumnType.TimeLast:
						xdisplayName = Msg.S("`Time Last");
						break;
					case ColumnType.Count:
						xdisplayName = Msg.S("`N");
						break;
					case ColumnType.FailedCount:
						xdisplayName = m_currentFormatSpecs.OutOfLimitsCaptionMsg;
						break;
					case ColumnType.FailedPercent:
						xdisplayName = Msg.F(Str.R0_percent_.Dflt, (ArgBase)m_currentFormatSpecs.OutOfLimitsCaptionMsg);
						break;
					case ColumnType.Avg:
						xdisplayName = Msg.F(Str.Avg.Dflt);
						break;
					case ColumnType.STD:
						xdisplayName = m_currentFormatSpecs.StandardDeviationCaptionMsg;
						break;
					case ColumnType.CP:
						xdisplayName = Msg.F(Str.CP.Dflt);
						break;
					case ColumnType.CPK:
						xdisplayName = Msg.F(Str.CPK.Dflt);
						break;
					case ColumnType.Min:
						xdisplayName = Msg.F(Str.Min.Dflt);
						break;
					case ColumnType.Max:
						xdisplayName = Msg.F(Str.Max.Dflt);
						break;
					case ColumnType.LastValue:
						xdisplayName = Msg.S("`Last");
						break;
					default:
						throw new IllegalDefaultCase(column);
				}

				return xdisplayName.MakeHumanReadableString(Msg.Mode.TranslatedOrEnglish, language);
			}

            /// <summary>
            /// Chooses columns in enum value order. A negative level takes all columns, level 0
            /// takes types with value ≤ 5 and level 1 takes types above 5. Any other level gives
            /// Measurement only, which is always included. includeOrdinal can only remove Ordinal;
            /// it never adds it.
            /// </summary>
            private void MakeColumns(int level, bool includeOrdinal)
            {
                List<ColumnInfo> columns = new List<ColumnInfo>();
                foreach (ColumnType columnType in Enum.GetValues(typeof(ColumnType)))
                {
                    bool used = 
                        columnType == ColumnType.Measurement ||
                        level < 0 ||
                        (level == 0 && (int)columnType <= 5) ||
                        (level == 1 && (int)columnType > 5);

                    if (!includeOrdinal)
                    {
                        used &= columnType != ColumnType.Ordinal;
                    }

                    if (used)
                    {
                        columns.Add(new ColumnInfo(this, columnType));
                    }
                }

                m_columns = columns.ToArray();
            }

			/// <summary>
			/// Returns the short unit name, localized for the configured language.
			/// </summary>
			private string FormatUnits(SPCMeasurement measurement)
			{
				Units units = measurement.GetUnits();
				Msg unitName = UniversalUnitsHelper.GetUnitsMsg(units, UnitsDisplay.ShortName);

				return unitName.MakeHumanReadableString(Msg.Mode.TranslatedOrEnglish, m_settings.Language);
			}

			/// <summary>
			/// In range mode it shows lower–upper, or lower with an empty upper when no upper limit
			/// is defined. Outside range mode it shows only an upper limit, if one is defined. With
			/// neither, the result is empty.
			/// </summary>
			private string FormatLimits(SPCMeasurement measurement)
			{
                LimitsSettings messageLimits = measurement.GetRetroSpecLimits();
                messageLimits = messageLimits.Round(5);

                Msg msg;
                if ((messageLimits.UsageFlags & RemoteClassLib.LimitsSettings.UsageFlagsType.RangeMode) ==
                    RemoteClassLib.LimitsSettings.UsageFlagsType.RangeMode)
                {
                    if ((messageLimits.UsageFlags & RemoteClassLib.LimitsSettings.UsageFlagsType.UpperDefined) ==
                        RemoteClassLib.LimitsSettings.UsageFlagsType.UpperDefined)
                    {
                        msg =
                            Str.R0_R1.WideRange.F(messageLimits.LowerError,
                                                         messageLimits.UpperError);
                    }
                    else // lower only
                    {
                        msg = Str.R0_R1.WideRange.F(messageLimits.LowerError, Msg.F_Empty());
                    }
                }
                else if ((messageLimits.UsageFlags & RemoteClassLib.LimitsSettings.UsageFlagsType.UpperDefined) ==
                         RemoteClassLib.LimitsSettings.UsageFlagsType.UpperDefined)
                {
                    // upper only
                    msg = Str.R0_R1.WideRange.F(Msg.F_Empty(),messageLimits.UpperError); 
                }
                else
                {
                    // none defined!
                    msg = Msg.F_Empty();
                }
                
                return msg.MakeHumanReadableString(Msg.Mode.TranslatedOrEnglish, m_settings.Language);
			}

            /// <summary>
            /// The loop count comes from OverallMeasurements, while names and measurements are
            /// taken from FullyNamedMeasurements at the same index. The two lists must therefore be
            /// parallel and at least as long.
            /// </summary>
            private void MakeRows()
			{
				m_rows.Clear();

				for (int idx = 0; idx < m_settings.OverallMeasurements.Count; ++idx)
				{
					SPCMeasurement measurement = m_settings.FullyNamedMeasurements[idx].Measurement;
				    RemoteClassLib.StatisticsCommands.StatisticsValueElementEx stat = m_settings.OverallMeasurements[idx].Statistics;

                    Row row = new Row();
					row.FullName = m_fullMeasurementNames[idx];
					row.Measurement = measurement;
					row.Limits = measurement.GetRetroSpecLimitsF().Round(5);
					row.Count = stat.Base.Count;
					row.FailedCount = stat.Base.FailedCount;
					// Percent of samples out of limits, for example 3 failed of 60 gives 5. A
					// count of zero gives 0 instead of dividing.
					row.FailedPercent = row.Count > 0 ? 100.0f * (float) row.FailedCount / (float) row.Count : 0; 
					row.Avg = stat.Base.Average;
                    row.STD = stat.Base.Variance > 0 ? (float)Math.Sqrt(stat.Base.Variance) : 0;
					row.CP = row.Limits.CalculateCP(row.Avg, row.STD);
					row.CPK = row.Limits.CalculateCPK(row.Avg, row.STD);
					row.Min = stat.Base.Min;
					row.Max = stat.Base.Max;
					row.Last = stat.Last;
                    // Both times depend on Time_first. When it is 0, both become
                    // DateTime.MinValue, which the cell getters show as blank or pass to
                    // FormatDateTime.
                    row.TimeFirst = stat.Time_first != 0 ? UnixTime.ToDateTime(stat.Time_first) : DateTime.MinValue;
                    row.TimeLast = stat.Time_first != 0 ? UnixTime.ToDateTime(stat.Time_last) : DateTime.MinValue;
					m_rows.Add(row);
				}
			}

			/// <summary>
			/// Row −1 is the header and returns the column caption. Other rows read m_rows by
			/// index, with the ordinal shown 1-based. An unlisted column type gives null.
			/// </summary>
			private ValueObject GetCellObject(int r, int c)
			{
                ColumnInfo col = GetEffectiveColumns()[c];
				if (r == -1)
				{
                    return new ValueObject(col.ColumnDisplayName,ValueObject.FormatTypes.Centered);
				}

                switch (col.ColumnType)
				{
					case ColumnType.Ordinal:
						return new ValueObject(r + 1);
					case ColumnType.Measurement:
						return new ValueObject(m_fullMeasurementNames[r]);
					case ColumnType.Limits:
						return new ValueObject(FormatLimits(m_rows[r].Measurement), ValueObject.FormatTypes.Centered);
					case ColumnType.Units:
						return new ValueObject(FormatUnits(m_rows[r].Measurement), ValueObject.FormatTypes.Centered);
					case ColumnType.Count:
						return new ValueObject(m_rows[r].Count);
					case ColumnType.FailedCount:
						return new ValueObject(m_rows[r].FailedCount);
					case ColumnType.FailedPercent:
						return new ValueObject(m_rows[r].FailedPercent, ValueObject.FormatTypes.Percent);
					case ColumnType.Avg:
						return new ValueObject(m_rows[r].Avg);
					case ColumnType.STD:
						return new ValueObject(m_rows[r].STD);
					case ColumnType.CP:
						return new ValueObject(m_rows[r].CP);
					case ColumnType.CPK:
						return new ValueObject(m_rows[r].CPK);
					case ColumnType.Min:
						return new ValueObject(m_rows[r].Min);
					case ColumnType.Max:
						return new ValueObject(m_rows[r].Max);
					case ColumnType.LastValue:
						return new ValueObject(m_rows[r].Last);
					case ColumnType.TimeFirst:
						return new ValueObject(m_rows[r].TimeFirst, ValueObject.FormatTypes.BlankForNever);
					case ColumnType.TimeLast:
						return new ValueObject(m_rows[r].TimeLast, ValueObject.FormatTypes.BlankForNever);
					default:
						return null;
				}
			}

			/// <summary>
			/// Gives plain cell values to the table formatter. Ordinals become localized ordinal
			/// strings and times are formatted through FormatDateTime. Row −1 returns the caption.
			/// </summary>
			private object GetCell(int r, int c)
			{
				ColumnInfo[] columns = GetEffectiveColumns();
				ColumnInfo col = columns[c];

				if (r == -1)
				{
					return col.ColumnDisplayName;
				}

				switch (col.ColumnType)
				{
					case ColumnType.Ordinal:
			            return Str.R0_.OrdinalPoint.F(r + 1).ToTranslatedString(LanguageTarget.User);
					case ColumnType.Measurement:
						return m_fullMeasurementNames[r];
					case ColumnType.Limits:
						return FormatLimits(m_rows[r].Measurement);
					case ColumnType.Units:
						return FormatUnits(m_rows[r].Measurement);
					case ColumnType.Count:
						return m_rows[r].Count;
					case ColumnType.FailedCount:
						return m_rows[r].FailedCount;
					case ColumnType.FailedPercent:
						return m_rows[r].FailedPercent;
					case ColumnType.Avg:
						return m_rows[r].Avg;
					case ColumnType.STD:
						return m_rows[r].STD;
					case ColumnType.CP:
						return m_rows[r].CP;
					case ColumnType.CPK:
						return m_rows[r].CPK;
					case ColumnType.Min:
						return m_rows[r].Min;
					case ColumnType.Max:
						return m_rows[r].Max;
					case ColumnType.LastValue:
						return m_rows[r].Last;
					case ColumnType.TimeFirst:
						return FormatDateTime(m_rows[r].TimeFirst,"",true);
					case ColumnType.TimeLast:
						return FormatDateTime(m_rows[r].TimeLast,"",true);
					default:
						return null;
				}
			}

			/// <summary>
			/// Searches the effective column set and returns −1 when the column type is absent.
			/// </summary>
			private int ColumnIndex(ColumnType type)
			{
                ColumnInfo[] columns = GetEffectiveColumns();
                for (int c = 0; c < columns.Length; ++c)
                {
                    if (columns[c].ColumnType == type)
                    {
                        return c;
                    }
                }

				return -1;
			}

			/// <summary>
			/// The formatter settings are sized to the full column set, even though GetCell reads
			/// the effective set. Limits and Units are centred when present.
			/// </summary>
			private AlternateColumnEnds FindOriginalColumnEnds(SPCFormatSpecs formatSpecs, FormatTarget target)
			{
				// Make the default range longer than we'll need.
                TableFormatter2.Settings settings = new TableFormatter2.Settings("(find column ends)", m_columns.Length);
				formatSpecs.ApplyTo(settings);

                int limitsIndex = ColumnIndex(ColumnType.Limits);
				int unitsIndex = ColumnIndex(ColumnType.Units);
				if (limitsIndex >= 0)
				{
                    settings.Formats[limitsIndex] = settings.NewColumnFormat();
					settings.Formats[limitsIndex].Alignment = System.Drawing.StringAlignment.Center;
				}
				if (unitsIndex >= 0)
				{
                    settings.Formats[unitsIndex] = settings.NewColumnFormat();
					settings.Formats[unitsIndex].Alignment = System.Drawing.StringAlignment.Center;
				}

                TableFormatter2 tf = new TableFormatter2(settings);
				System.Globalization.CultureInfo culture = LanguageHelper.GetLanguage(Msg.Mode.TranslatedOrEnglish, m_settings.Language);
				StringBuilder wholeTable = new StringBuilder(1024);
				FlowBuilder flowBuilder = target.FlowBuilder != null ? new FlowBuilder() : null;
                // Formats one row per fully named measurement through GetCell, so MakeRows must
                // already have filled m_rows for at least that many rows.
                tf.Format(m_settings.FullyNamedMeasurements.Count, GetCell, null, culture, wholeTable, flowBuilder);

                AlternateColumnEnds columnEnds;
				// With a flow builder, the table is measured with the print graphics and font, and
				// its ends are capped by the maximum width in graphics units. Otherwise the
				// formatter's character ends are capped by the maximum characters per row.
				if (flowBuilder != null)
				{
                    flowBuilder.MeasureCurrentTable(target.PrintGraphics, target.PrintFont);
					float[] ends = flowBuilder.GetCurrentTableColumnEnds();
                    columnEnds = new AlternateColumnEnds(formatSpecs.MaxWidth_gunits, ends);
				}
				else
				{
                    int[] ends = tf.GetColumnEnds();
					columnEnds = new AlternateColumnEnds(formatSpecs.MaxCharsPerRow, ends);
				}

				return columnEnds;
			}
		}
	}
}
