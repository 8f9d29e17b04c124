using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Misc.Intellispec;
using MsgConnect;

namespace RemoteClassLib
{
	/// <summary>
	/// The reject statistics of the lane, its sensors and inspections.
	/// One object a Lane_GUI process; the real-time process of its lane creates the remote
	/// counterpart and answers each command.
	/// </summary>
	public partial class StatisticsCommands : RemoteClassBase
	{
		private static readonly object s_lockInstance = new object();
		private static StatisticsCommands s_instance;

		public static StatisticsCommands Instance()
		{
			lock (s_lockInstance)
			{
				if (s_instance == null) s_instance = new StatisticsCommands(GlobalSettings.LaneID);
				return s_instance;
			}
		}

		private StatisticsCommands(int laneNum) : base(laneNum)
		{
			CreateRemoteObject(REMOTE_FACTORY_MSGS.STATISTICSCOMMANDS_CLASS_NEW);
		}

		/// <summary>
		/// The message codes of the commands; the real-time process tells them apart by these.
		/// </summary>
		public enum Commands
		{
			GetLaneRejectRate = 1,
			GetSensorRejectRate,
			ClearLastNStatistics,
			ResetMachinePartStatistics,
			ResetMissedPartsMissedResults,
			ResetPrivateStatistics,
			ResetSPCReportContinuousStatistics,
			ResetSPCReportLastNStatistics,
			ResetSPCStatistics,
			ResetStatistics,
			SelectGraphSensorAndInspection,
			SetPartsPerUpdate,
			SetTimePerUpdate,
			SetSampleEveryNthPart,
			SetSamplesPerPoint,
			SetCostPerPart,
			GetGroupRejectRate,
			Normalize,
			SelectSPCSensorAndSource,
			SetInspectionMeanSamplesPerPoint,
			GetTimeLastReset,
			GetSensorSPCData,
			GetSensorSPCTrendData,
			GetSensorDistributionData,
			GetSPCSensorCorrelationData,
			GetSPCCoherentData,
			ChangeSetOfRegisteredMeasurements,
			GetCurrentLaneAlarmCheckSampleInfo,
			GetCurrentSensorAlarmCheckSampleInfo,
			GetPartTrackerRejectStatistics,
			ConfigureSPCReportStatistics,
			GetMissedPartsMissedResults,
			GetLaneCorrelationData,
			GetInspectionRejectRates = 40,
			GetLaneSummaryTrendData = 41,
			SetSensorRejectLimits,
			// the walk-by groups
			SetGroupCountAndPartTypeID,
			SetGroupPriorityLevelEnable,
			SetGroupName,
			SetGroupOutputs,
			SetGroupPriorityLevel,
			ClearGroupInspections,
			AddInspectionToGroup,
			SetGroupToSensorsMapping,
			ConfigExtIO
		}

		/// <summary>The extended I/O set-up: the configuration word and the part present and good/bad masks.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct ConfigExtendedIOMSG
		{
			public UInt16 XIOConfigWord, PartPresentMask, PartGoodBadAtRejectSetMaskA, PartGoodBadAtRejectSetMaskB;
		}

		public unsafe int ConfigExtIO(ConfigExtendedIOMSG msg)
		{
			return SendMessage(_objectID, (int) Commands.ConfigExtIO, (IntPtr) (&msg), typeof (ConfigExtendedIOMSG), 0);
		}

		public enum CorrelationSortMethod
		{
			ByCorrelationIndex,
			ParetoDescending,
			ParetoAscending,
			ParetoMaximumError,
			Sequential
		}

		public enum TrendGraphType
		{
			TimeBasedCount,
			PartCountBasedCost,
			TimeBasedPercent,
			TimeBasedCost,
			PartCountBasedCount,
			PartCountBasedPercent
		}

		/// <summary>Bit 1+n: machine part n (MPJoseIndex) is reported.</summary>
		[Flags]
		public enum SPCRequestFlags
		{
			None = 0,
			FilterByTimeCleared = 1 << 0
		}

		/// <summary>A measurement of the SPC statistics: an inspection's value (RetroSpecID).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct SPCMeasurementID
		{
			public int InspectionID;
			public int RetroSpecID;

			public SPCMeasurementID(int inspectionID, int retroSpecID) { InspectionID = inspectionID; RetroSpecID = retroSpecID; }

			/// <summary>Both IDs in one number (the retro spec ID in the upper 16 bits).</summary>
			public int CombinedID() { return (RetroSpecID << 16) ^ InspectionID; }

			public static bool operator ==(SPCMeasurementID a, SPCMeasurementID b) { return a.InspectionID == b.InspectionID && a.RetroSpecID == b.RetroSpecID; }
			public static bool operator !=(SPCMeasurementID a, SPCMeasurementID b) { return !(a == b); }
			public override bool Equals(object o) { return o is SPCMeasurementID && (SPCMeasurementID)o == this; }
			public override int GetHashCode() { return CombinedID(); }
		}

		/// <summary>The statistics of one measurement's values.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct StatisticsValueElement
		{
			public int Count;
			public int FailedCount;
			public float Average;
			public float Variance;
			public float Min;
			public float Max;
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct SPCMeasurementOverall
		{
			public SPCMeasurementID ID;
			public StatisticsValueElementEx Statistics;
		}

		/// <summary>A measurement's overall statistics: its values', the last value and when the first and last came (Unix seconds).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct StatisticsValueElementEx
		{
			public StatisticsValueElement Base;
			public float Last;
			public long Time_first;
			public long Time_last;
		}

		/// <summary>
		/// The head of the SPC data: MeasurementCount SPCMeasurementOverall records follow it, then
		/// from ByteOffsetValueElementsPtr the StatisticsValueElement of each measurement, machine
		/// part and correlation value; TimeCleared in Unix seconds.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct SPCCoherentData
		{
			public SPCRequestFlags RequestFlags;
			public int MeasurementCount;
			public long TimeCleared;
			public long TotalParts;
			public fixed int ConfiguredMachinePartValueCount[4];
			public int ConfiguredMachinePartCount;
			public int ConfiguredMPOffset0;
			public int ByteOffsetValueElementsPtr;
		}

		/// <summary>Which measurements and machine parts an SPC request asks for.</summary>
		public class SPCRequestFilter
		{
			public SPCRequestFlags Flags;
			public readonly List<SPCMeasurementID> MeasurementIDs = new List<SPCMeasurementID>();

			public void Add(SPCMeasurementID id) { MeasurementIDs.Add(id); }

			public void Clear() { Flags = 0; MeasurementIDs.Clear(); }

			public void Add(MPJoseIndex ndxMP) { Flags |= (SPCRequestFlags)(2 << (int)ndxMP); }

			public bool ContainsMP(MPJoseIndex ndxMP) { return ContainsMP(Flags, ndxMP); }

			public static bool ContainsMP(SPCRequestFlags flags, MPJoseIndex ndxMP)
			{
				return ((int)flags & (2 << (int)ndxMP)) != 0;
			}

			/// <summary>The flags, the count of IDs, then each ID.</summary>
			public byte[] ToBytes()
			{
				var bytes = new List<byte>(BitConverter.GetBytes((int)Flags));
				bytes.AddRange(BitConverter.GetBytes(MeasurementIDs.Count));
				foreach (SPCMeasurementID id in MeasurementIDs)
				{
					bytes.AddRange(BitConverter.GetBytes(id.InspectionID));
					bytes.AddRange(BitConverter.GetBytes(id.RetroSpecID));
				}
				return bytes.ToArray();
			}
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct SPCReportSettings
		{
			public int LastN;
		}

		/// <summary>Where a statistics based alarm's check stands: the sample so far and its threshold.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct StatisticsAlarmCheckSampleInfo
		{
			public int _CurrentCount;
			public int _CurrentTriggers;
			public int _SampleSize;
			public double _ThresholdDouble;
			public int _ThresholdInt;
		}

		/// <summary>The part tracker's reject counts since TimeLastCleared (high resolution ticks).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct RejectStatistics
		{
			public long TimeLastCleared_highResTicks;
			public fixed int Rejected[4];
			public int Passed;

			public int GetTotal()
			{
				int total = Passed;
				for (int i = 0; i < 4; i++) total += Rejected[i];
				return total;
			}

			public override string ToString()
			{
				return "Total " + GetTotal() + ", passed " + Passed;
			}
		}

		/// <summary>The parts the part tracker missed of each sensor, and the results missed of each rejector.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct PartTrackerStatistics
		{
			public fixed int MissedParts[16];
			public fixed int MissedResults[4];

			public int[] GetMissedPartCounts()
			{
				int[] counts = new int[16];
				for (int i = 0; i < counts.Length; i++) counts[i] = MissedParts[i];
				return counts;
			}

			public int[] GetMissedResultCounts()
			{
				int[] counts = new int[4];
				for (int i = 0; i < counts.Length; i++) counts[i] = MissedResults[i];
				return counts;
			}
		}

		public override void CallbackMessageHandler(object Sender, MCHandleMessageEventArgs Args)
		{
			NotifyViews(Args.Message);
			Args.Handled = true;
		}

		/// <summary>
		/// Part counts as the real-time process keeps them; Warnings -333 marks no data.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct RejectData
		{
			public int Total;
			public int Rejected;
			public int LastNRejected;
			public int Warnings;
		}

		public enum SPCGraphType
		{
			XBar,
			RBar,
			SBar
		}

		/// <summary>What a machine part correlation graph plots of each correlation position.</summary>
		public enum CorrelationType
		{
			Value,
			Sigma,
			Defects
		}

		/// <summary>Which SPC graph of a sensor's measurement (inspection or RetroSpec ID) is asked for.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct SPCGraphSettings
		{
			public int SensorIndex;
			public int InspectionIDToPlot;
			public int RetroSpecIDToPlot;
			public SPCGraphType SPCGraph;
			public CorrelationType CorrelationGraph;
			public int MachinePartIndex;
			/// <summary>-1: every correlation position of the machine part.</summary>
			public int CorrelationIndex;
			public CorrelationSortMethod SortMethod;
		}

		/// <summary>A machine part's lane statistics by correlation value: each value and its defect percentage.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct ParetoSeriesData
		{
			public const int MaxValues = 1024;
			public int DataSize;
			public fixed int CorrelationValue[MaxValues];
			public fixed float DataValue[MaxValues];
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct MultiSeriesParetoData
		{
			public ParetoSeriesData Series1Data;
		}

		/// <summary>The points of a graph (at most MaxPoints).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct SPCGraphSeriesData
		{
			public const int MaxPoints = 500;
			public int DataSize;
			public fixed float DataValue[MaxPoints];
			public fixed float AxisValue[MaxPoints];
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct SPCGraphData
		{
			public SPCGraphSeriesData Data;
			public float LowerControlLimit, UpperControlLimit, XDoubleBar, Sigma, Minimum, Maximum, CP, CPK;
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct SPCTrendGraphData
		{
			public SPCGraphSeriesData Data;
			public float Slope, Intercept;
		}

		/// <summary>The distribution of a measurement in its 22 bins.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct DistributionGraphData
		{
			public const int Bins = 22;
			public float XDoubleBar, Sigma, Minimum, Maximum, CP, CPK;
			public fixed float BinValue[Bins];
			public fixed float BinCount[Bins];
		}

		/// <summary>The reject and warning limits a sensor's SPC chart draws for a measurement.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct SensorRejectLimits
		{
			public int InspectionID;
			public int RetroSpecID;
			public float LowerRejectLimit, UpperRejectLimit, LowerWarningLimit, UpperWarningLimit;
		}

		/// <summary>Has the sensor's SPC data evaluated against these limits.</summary>
		public unsafe int SetSensorRejectLimits(int sensorIndex, SensorRejectLimits limits)
		{
			return SendMessage(_objectID, (int) Commands.SetSensorRejectLimits, (IntPtr) (&limits), typeof(SensorRejectLimits), sensorIndex);
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CorrelationGraphData
		{
			public SPCGraphSeriesData Data;
		}

		public unsafe int GetSensorSPCData(out SPCGraphData graphData, SPCGraphSettings settings)
		{
			return SendMessage<SPCGraphSettings, SPCGraphData>(_objectID, (int) Commands.GetSensorSPCData, (IntPtr) (&settings), 0, 0, out graphData);
		}

		public unsafe int GetSensorSPCTrendData(out SPCTrendGraphData graphData, SPCGraphSettings settings)
		{
			return SendMessage<SPCGraphSettings, SPCTrendGraphData>(_objectID, (int) Commands.GetSensorSPCTrendData, (IntPtr) (&settings), 0, 0, out graphData);
		}

		public unsafe int GetSensorDistributionData(out DistributionGraphData graphData, SPCGraphSettings settings)
		{
			return SendMessage<SPCGraphSettings, DistributionGraphData>(_objectID, (int) Commands.GetSensorDistributionData, (IntPtr) (&settings), 0, 0, out graphData);
		}

		public unsafe int GetSPCSensorCorrelationData(out CorrelationGraphData graphData, SPCGraphSettings settings)
		{
			return SendMessage<SPCGraphSettings, CorrelationGraphData>(_objectID, (int) Commands.GetSPCSensorCorrelationData, (IntPtr) (&settings), 0, 0, out graphData);
		}

		public int GetLaneRejectRate(out RejectData rejectData)
		{
			return SendMessage(_objectID, (int) Commands.GetLaneRejectRate, 0, out rejectData);
		}

		/// <summary>
		/// inspectionID -1: the whole sensor.
		/// </summary>
		public int GetSensorRejectRate(int sensorIndex, int inspectionID, out RejectData rejectData)
		{
			return SendMessage(_objectID, (int) Commands.GetSensorRejectRate, sensorIndex, inspectionID, out rejectData);
		}


		public int ClearLastNStatistics()
		{
			return SendMessage(_objectID, (int) Commands.ClearLastNStatistics, 0);
		}

		public int ResetMachinePartStatistics()
		{
			return SendMessage(_objectID, (int) Commands.ResetMachinePartStatistics, 0);
		}

		public int ResetMissedPartsMissedResults()
		{
			return SendMessage(_objectID, (int) Commands.ResetMissedPartsMissedResults, 0);
		}

		public int ResetPrivateStatistics()
		{
			return SendMessage(_objectID, (int) Commands.ResetPrivateStatistics, 0);
		}

		public int ResetSPCReportContinuousStatistics()
		{
			return SendMessage(_objectID, (int) Commands.ResetSPCReportContinuousStatistics, 0);
		}

		public int ResetSPCReportLastNStatistics()
		{
			return SendMessage(_objectID, (int) Commands.ResetSPCReportLastNStatistics, 0);
		}

		public int ResetSPCStatistics()
		{
			return SendMessage(_objectID, (int) Commands.ResetSPCStatistics, 0);
		}

		public int ResetStatistics()
		{
			return SendMessage(_objectID, (int) Commands.ResetStatistics, 0);
		}

		public int SelectGraphSensorAndInspection(int sensorIndex, int inspectionID)
		{
			return SendMessage(_objectID, (int) Commands.SelectGraphSensorAndInspection, sensorIndex, inspectionID);
		}

		public int SetPartsPerUpdate(int partsPerUpdate)
		{
			return SendMessage(_objectID, (int) Commands.SetPartsPerUpdate, partsPerUpdate);
		}

		public int SetTimePerUpdate(int timePerUpdate_s)
		{
			return SendMessage(_objectID, (int) Commands.SetTimePerUpdate, timePerUpdate_s);
		}

		public int SetSampleEveryNthPart(int n)
		{
			return SendMessage(_objectID, (int) Commands.SetSampleEveryNthPart, n);
		}

		public int SetSamplesPerPoint(int samples)
		{
			return SendMessage(_objectID, (int) Commands.SetSamplesPerPoint, samples);
		}

		public int SetCostPerPart(float costPerPart)
		{
			return SendMessage(_objectID, (int) Commands.SetCostPerPart, BitConverter.GetBytes(costPerPart), 0, 0);
		}

		public int SetCostPerPart(double costPerPart) { return SetCostPerPart((float)costPerPart); }

		public int GetGroupRejectRate(int groupIndex, int inspectionID, out RejectData rejectData)
		{
			return SendMessage(_objectID, (int) Commands.GetGroupRejectRate, groupIndex, inspectionID, out rejectData);
		}

		public int SetGroupCountAndPartTypeID(int groupCount, GroupPartTypeID partType) { return SendMessage(_objectID, (int) Commands.SetGroupCountAndPartTypeID, groupCount, partType.Index); }
		public int SetGroupPriorityLevelEnable(bool enable) { return SendMessage(_objectID, (int) Commands.SetGroupPriorityLevelEnable, enable ? 1 : 0); }
		public int SetGroupName(int groupIndex, string name) { return SendMessage(_objectID, (int) Commands.SetGroupName, name ?? "", System.Text.Encoding.Unicode, groupIndex, 0); }
		public int SetGroupOutputs(int groupIndex, int outputs) { return SendMessage(_objectID, (int) Commands.SetGroupOutputs, groupIndex, outputs); }
		public int SetGroupPriorityLevel(int groupIndex, int level) { return SendMessage(_objectID, (int) Commands.SetGroupPriorityLevel, groupIndex, level); }
		public int ClearGroupInspections(int groupIndex) { return SendMessage(_objectID, (int) Commands.ClearGroupInspections, groupIndex); }
		public int AddInspectionToGroup(int groupIndex, int inspectionID) { return SendMessage(_objectID, (int) Commands.AddInspectionToGroup, groupIndex, inspectionID); }
		public unsafe int SetGroupToSensorsMapping(WalkByGroupContainsSensors mapping)
		{
			return SendMessage(_objectID, (int) Commands.SetGroupToSensorsMapping, (IntPtr) (&mapping), typeof (WalkByGroupContainsSensors), 0);
		}

		public int Normalize()
		{
			return SendMessage(_objectID, (int) Commands.Normalize, 0);
		}

		public int SelectSPCSensorAndSource(int sensorIndex, int sourceIndex)
		{
			return SendMessage(_objectID, (int) Commands.SelectSPCSensorAndSource, sensorIndex, sourceIndex);
		}

		public int SetInspectionMeanSamplesPerPoint(bool useSamplesPerPoint, int samplesPerPoint)
		{
			return SendMessage(_objectID, (int) Commands.SetInspectionMeanSamplesPerPoint, useSamplesPerPoint ? 1 : 0, samplesPerPoint);
		}

		/// <summary>
		/// When the statistics were last reset; the real-time process answers with a file time.
		/// </summary>
		public DateTime GetTimeLastReset()
		{
			long fileTime;
			SendMessage(_objectID, (int) Commands.GetTimeLastReset, 0, out fileTime);
			return DateTime.FromFileTime(fileTime);
		}
	
		/// <summary>The SPC data the filter asks for; the caller frees dynamicData (Marshal.FreeHGlobal).</summary>
		public unsafe int GetSPCCoherentData(SPCRequestFilter filter, out SPCCoherentData data, out IntPtr dynamicData, out int nDynamicSize)
		{
			SPCCoherentData head;
			int result = SendGetWithAllocatedDynamicSize(_objectID, (int) Commands.GetSPCCoherentData, filter.ToBytes(), (IntPtr) (&head),
				typeof(SPCCoherentData), out dynamicData, out nDynamicSize, 0, 0);
			data = head;
			return result;
		}

		/// <summary>The measurements whose values the real-time process keeps for SPC.</summary>
		public int ChangeSetOfRegisteredMeasurements(SPCRequestFilter filter)
		{
			return SendMessage(_objectID, (int) Commands.ChangeSetOfRegisteredMeasurements, filter.ToBytes(), 0, 0);
		}

		public int ConfigureSPCReportStatistics(SPCReportSettings settings)
		{
			return SendMessage(_objectID, (int) Commands.ConfigureSPCReportStatistics, settings.LastN);
		}

		public int GetCurrentAlarmCheckSampleInfo(LaneAlarmType alarm, out StatisticsAlarmCheckSampleInfo info)
		{
			return SendMessage(_objectID, (int) Commands.GetCurrentLaneAlarmCheckSampleInfo, (int) alarm, out info);
		}

		public int GetCurrentAlarmCheckSampleInfo(SensorAlarmType alarm, int sensorIndex, out StatisticsAlarmCheckSampleInfo info)
		{
			return SendMessage(_objectID, (int) Commands.GetCurrentSensorAlarmCheckSampleInfo, (int) alarm, sensorIndex, out info);
		}

		public int GetPartTrackerRejectStatistics(out RejectStatistics statistics, bool clear)
		{
			return SendMessage(_objectID, (int) Commands.GetPartTrackerRejectStatistics, clear ? 1 : 0, out statistics);
		}

		public int GetMissedPartsMissedResults(out PartTrackerStatistics statistics)
		{
			return SendMessage(_objectID, (int) Commands.GetMissedPartsMissedResults, 0, out statistics);
		}

		/// <summary>The machine part's (MPJoseIndex) defect percentages by correlation value, in the sort order asked for.</summary>
		public int GetLaneCorrelationData(int machinePart, CorrelationSortMethod sortMethod, out MultiSeriesParetoData data)
		{
			return SendMessage(_objectID, (int) Commands.GetLaneCorrelationData, machinePart, (int) sortMethod, out data);
		}
	}
}
