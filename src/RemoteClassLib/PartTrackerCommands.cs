using System;
using System.Runtime.InteropServices;
using Misc.Intellispec;
using MsgConnect;

namespace RemoteClassLib
{
	/// <summary>
	/// The part tracker: correlation, encoder delays, part width calibration.
	/// One object a Lane_GUI process; the real-time process of its lane creates the remote
	/// counterpart and answers each command.
	/// </summary>
	public class PartTrackerCommands : RemoteClassBase
	{
		private static readonly object s_lockInstance = new object();
		private static PartTrackerCommands s_instance;

		public static PartTrackerCommands Instance()
		{
			lock (s_lockInstance)
			{
				if (s_instance == null) s_instance = new PartTrackerCommands(GlobalSettings.LaneID);
				return s_instance;
			}
		}

		private PartTrackerCommands(int laneNum) : base(laneNum)
		{
			CreateRemoteObject(REMOTE_FACTORY_MSGS.PARTTRACKERCOMMANDS_CLASS_NEW);
		}

		/// <summary>
		/// The message codes of the commands; the real-time process tells them apart by these.
		/// </summary>
		public enum Commands
		{
			StartPartWidthCalibration = 1,
			CorrelationPacket,
			ResetBurstRate,
			StartMassCavityDump,
			StopMassCavityDump,
			GetMassCavityDumpStatus,
			AsyncCorrelationSetup,
			GetAsyncCorrelationConfig,
			SetPartPresentDelays,
			SetRejecterDelays,
			SetSensorsTypes,
			GetSyncTimesAsBeforePTStartup,
			InitiateBrinorelPartPresentCalibration,
			SetPartPresentDisableWidth,
			SetFireStrobeDelays,
			SetXIOConfigWord,
			SetGlobalRejectControlWord,
			SetMissedPacketsThreshold,
			SetExtendedIOGenericInputBitSets,
			GetAlternateProcessingResults,
			SetMultiZoneConfig,
			ConfigureCorrelationTesting,
			GetConfiguration,
			GetInputs,
			SetRejectConfirmSetup,
			SetOutputs,
			InitializeMassCavityDump,
			GetMassCavityDumpResults,
			GetMultiZoneStatus,
			GetMultiZoneDiagnostics,
			GetCorrelationSimpleStatistics
		}

		/// <summary>The tracker board's configuration (0xABCD: not read yet) and its reject confirm offsets.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct DPTConfiguration
		{
			public UInt16 MotherboardType;
			public UInt16 RejectConfirm0Offset, RejectConfirm1Offset, RejectConfirm2Offset, RejectConfirm3Offset;
		}

		/// <summary>The tracker's outputs (bits 0-19 sensors, strobes, rejecters; 20-25 light tree) and board state.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct InputOutputStates
		{
			public UInt32 Outputs0;
			public UInt16 BoardTemperature;
			public UInt32 TimeStamp;
			public UInt32 Inputs0;        // bit n: input n of the diagnostics screen
			public UInt32 EncoderCount;
			public UInt16 EncoderRate_Hz, PartRate_ppm;
		}

		/// <summary>Sets the tracker's outputs (bits as InputOutputStates.Outputs0).</summary>
		public int SetOutputs(uint outputs0)
		{
			return SendMessage(_objectID, (int) Commands.SetOutputs, unchecked((int) outputs0));
		}

		/// <summary>The reject confirm setup of the four rejecters (bit i of the flags: rejecter i).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct RejectConfirmParameters
		{
			public UInt16 SelectFlag, ModeFlags, InvertFlag;
			public UInt16 Reject0_Confirm, Reject1_Confirm, Reject2_Confirm, Reject3_Confirm;
			public UInt16 VerifyGate_0, VerifyGate_1, VerifyGate_2, VerifyGate_3;
			public UInt16 SensorFilter_0, SensorFilter_1, SensorFilter_2, SensorFilter_3;
			public UInt16 RCS_Max_Pulse;
		}

		public int GetConfiguration(out DPTConfiguration configuration)
		{
			return SendMessage(_objectID, (int) Commands.GetConfiguration, 0, out configuration);
		}

		public int GetInputs(out InputOutputStates states)
		{
			return SendMessage(_objectID, (int) Commands.GetInputs, 0, out states);
		}

		public unsafe int SetRejectConfirmSetup(RejectConfirmParameters parameters)
		{
			return SendMessage(_objectID, (int) Commands.SetRejectConfirmSetup, (IntPtr) (&parameters), typeof (RejectConfirmParameters), 0);
		}

		public unsafe int ConfigureCorrelationTesting(CorrelationTestingConfig config)
		{
			return SendMessage(_objectID, (int) Commands.ConfigureCorrelationTesting, (IntPtr) (&config), typeof (CorrelationTestingConfig), 0);
		}

		/// <summary>The zones of the multi-zone part tracking (ZonesConfig).</summary>
		public unsafe int SetMultiZoneConfig(ref ZonesConfig config)
		{
			fixed (ZonesConfig* p = &config)
				return SendMessage(_objectID, (int) Commands.SetMultiZoneConfig, (IntPtr) p, typeof (ZonesConfig), 0);
		}

		/// <summary>What calibration measured in each zone (a short reply leaves the rest 0).</summary>
		public unsafe int GetMultiZoneStatus(out ZonesStatus status)
		{
			status = new ZonesStatus();
			fixed (ZonesStatus* p = &status)
				return SendGetVariableSizeMessage(_objectID, (int) Commands.GetMultiZoneStatus, (IntPtr) p, typeof (ZonesStatus), 0, 0);
		}

		/// <summary>The zones' counters; flags bit 0: clear them after reading, bit 8: dump raw data to the trace.</summary>
		public unsafe int GetMultiZoneDiagnostics(ref ZonesDiagnostics diagnostics, int flags)
		{
			fixed (ZonesDiagnostics* p = &diagnostics)
				return SendGetVariableSizeMessage(_objectID, (int) Commands.GetMultiZoneDiagnostics, (IntPtr) p, typeof (ZonesDiagnostics), flags, 0);
		}

		/// <summary>The lowest and highest raw correlation seen of each machine part (W, X, Y, Z).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CorrelationSimpleStatisticsData
		{
			[StructLayout(LayoutKind.Sequential, Pack = 1)]
			public struct SimpleStatisticsT { public UInt16 MinRaw, MaxRaw; }

			public SimpleStatisticsT W, X, Y, Z;

			public SimpleStatisticsT Get(MPJoseIndex mp)
			{
				switch (mp.Index)
				{
					case 0: return W;
					case 1: return X;
					case 2: return Y;
					case 3: return Z;
					default: throw new Misc.Exceptions.IllegalDefaultCase("Machine part {0}", mp.Index);
				}
			}
		}

		public unsafe int GetCorrelationSimpleStatistics(ref CorrelationSimpleStatisticsData data)
		{
			fixed (CorrelationSimpleStatisticsData* p = &data)
				return SendGetVariableSizeMessage(_objectID, (int) Commands.GetCorrelationSimpleStatistics, (IntPtr) p, typeof (CorrelationSimpleStatisticsData), 0, 0);
		}

		/// <summary>Whether each of the last partCount parts processed after a trigger passed (one byte a part), and how many did.</summary>
		public int GetAlternateProcessingResults(out bool[] results, int partCount, out int passCount)
		{
			byte[] data;
			int rc = SendMessage(_objectID, (int) Commands.GetAlternateProcessingResults, partCount, 0, out data);
			data = data ?? new byte[0];
			results = System.Array.ConvertAll(data, b => b != 0);
			passCount = System.Array.FindAll(results, r => r).Length;
			return rc;
		}

		/// <summary>The extended I/O input bits each user takes (a user and its mask a word).</summary>
		public unsafe int SetExtendedIOGenericInputBitSets(GenericXIOBitSets bitSets)
		{
			int* words = stackalloc int[8];
			for (int i = 0; i < 8; i++)
				words[i] = i < bitSets.Count ? ((int)bitSets.GetBitSet(i).User << 8) | bitSets.GetBitSet(i).BitMask : 0;
			return SendMessage(_objectID, (int) Commands.SetExtendedIOGenericInputBitSets, (IntPtr) words, typeof (GenericXIOWords), bitSets.Count);
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct GenericXIOWords
		{
			public fixed int Words[8];
		}

		/// <summary>The missed packets after which the tracker raises the missed packets exception.</summary>
		public int SetMissedPacketsThreshold(ushort threshold)
		{
			return SendMessage(_objectID, (int) Commands.SetMissedPacketsThreshold, threshold);
		}

		/// <summary>The extended I/O configuration word (static bits from the configuration, dynamic ones from the lane's state).</summary>
		public int SetXIOConfigWord(ushort word)
		{
			return SendMessage(_objectID, (int) Commands.SetXIOConfigWord, word);
		}

		/// <summary>The lane's reject control word (reject confirm a rejecter, clear part queue, reject missed results).</summary>
		public int SetGlobalRejectControlWord(ushort word)
		{
			return SendMessage(_objectID, (int) Commands.SetGlobalRejectControlWord, word);
		}

		/// <summary>The part tracker's own simulation of parts and encoder (None: it runs on the machine's).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct PartTrackerHWSimulation
		{
			public PartTrackerHWSimulationTypes SimulationType;
		}

		/// <summary>The simulation of the tracker that the real-time process runs in software.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct PartTrackerSoftwareSimulation
		{
		}

		/// <summary>The strobe and trigger delay (10 us units) of each of the eight sensors.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct StrobeTriggerDelays
		{
			public ushort Strobe0Delay, Strobe1Delay, Strobe2Delay, Strobe3Delay, Strobe4Delay, Strobe5Delay, Strobe6Delay, Strobe7Delay;
			public ushort Trigger0Delay, Trigger1Delay, Trigger2Delay, Trigger3Delay, Trigger4Delay, Trigger5Delay, Trigger6Delay, Trigger7Delay;
		}

		public unsafe int SetFireStrobeDelays(StrobeTriggerDelays delays)
		{
			return SendMessage(_objectID, (int) Commands.SetFireStrobeDelays, (IntPtr) (&delays), typeof (StrobeTriggerDelays), 0);
		}

		/// <summary>The part present calibration of a mass sensor: its sampling and the part present offsets.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct MassPartPresentSetup
		{
			public int WhichSensor;
			public int BacklightOffset;
			public int TicksBetweenSamples;
			public int NumberOfSamples;
			public int GuardBand;
			public int ControlFlag;
			public int GearClockStart;
			public int PPOffset_0, PPOffset_1, PPOffset_2, PPOffset_3, PPOffset_4, PPOffset_5, PPOffset_6, PPOffset_7;
		}

		public unsafe int InitiateBrinorelPartPresentCalibration(MassPartPresentSetup setup)
		{
			return SendMessage(_objectID, (int) Commands.InitiateBrinorelPartPresentCalibration, (IntPtr) (&setup), typeof (MassPartPresentSetup), 0);
		}

		/// <summary>The width (encoder ticks) over which part present stays disabled after a part.</summary>
		public int SetPartPresentDisableWidth(int width)
		{
			return SendMessage(_objectID, (int) Commands.SetPartPresentDisableWidth, width);
		}

		/// <summary>The callers name one setting by several names: each name of "no simulation" and
		/// of "simulated parts and encoder" is the same value.</summary>
		public enum PartTrackerHWSimulationTypes
		{
			NO_SIMULATION,
			PartTrackerPartAndEncoderSimulation,
			PartTrackerNoSimulation = NO_SIMULATION,
			OldPartTrackerEncoderSimulation = 3,
			NoSimulation = NO_SIMULATION,
			UseSimulatedPartsAndEncoder = PartTrackerPartAndEncoderSimulation,
			None = NO_SIMULATION,
			PARTTRACKER_SIMTYPE_NONE = NO_SIMULATION,
			NONE = NO_SIMULATION
		}

		/// <summary>The adaptive reject delay type of each rejecter, packed one bit a rejecter (bit
		/// ndx set: Adaptive) into the word sent to the part tracker.</summary>
		public static class AdaptiveRejectMSG
		{
			public static AdaptiveRejectDelayTypes GetAdaptiveRejectDelayType(ushort word, int ndx)
			{
				return ((word & (1 << ndx)) != 0) ? AdaptiveRejectDelayTypes.Adaptive : AdaptiveRejectDelayTypes.NonAdaptive;
			}

			public static ushort SetAdaptiveRejectDelayType(ushort word, int ndx, AdaptiveRejectDelayTypes type)
			{
				int bit = 1 << ndx;
				return (ushort)((type == AdaptiveRejectDelayTypes.Adaptive) ? (word | bit) : (word & ~bit));
			}
		}

		/// <summary>The PDX2 pocket wheel as the part tracker reports it: its encoder resolution, its
		/// pockets and the delay of each (up to 72).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct PDX2Parameters
		{
			public ushort EncoderResolution_ticksPerRev;
			public ushort PocketCount;
			public PDX_PocketDelaySource PocketDelaySource;
			public fixed ushort PocketDelay[72];
		}

		/// <summary>
		/// The exceptions the part tracker reports: the high word names the kind, the low word the
		/// exception within it (frmLane's CheckException needs a bit of each in common). The
		/// tracker's firmware codes are not in the tree; these keep 0x80000001, the informational
		/// exception that the alarm simulation sends.
		/// </summary>
		public enum PartTrackerExceptions : uint
		{
			CommunicationTemporarilyLost = 0x00010001,
			CommunicationPortClosed = 0x00010002,
			CommunicationBufferOverflow = 0x00010004,
			UdpZeroLengthPacket = 0x00010008,
			PartProcessingAfterTriggerException = 0x00020001,
			TimingErrors = 0x00020002,
			TrackerReset = 0x00020004,
			ExtendedIO_ClearAlarms = 0x00040001,
			ExtendedIO_ResetStatistics = 0x00040002,
			ExtendedIO_Input3 = 0x00040004,
			ExtendedIO_Input4 = 0x00040008,
			PartTracker_Exception_Remote_Part_Program_Switch_User_0 = 0x00080001,
			PartTracker_Exception_Remote_Part_Program_Switch_User_1 = 0x00080002,
			Informational_1 = 0x80000001,
			Informational_2 = 0x80000002,
			Informational_3 = 0x80000004,
			Informational_4 = 0x80000008,
			Informational_5 = 0x80000010,
			Informational_6 = 0x80000020,
			Informational_7 = 0x80000040,
			Informational_8 = 0x80000080
		}

		public enum GenericXIOUser
		{
			AI_SYSTEM_PC,
			None,
			AutoLearning,
			AlternatePartProcessing,
			RemoteProgramSelect,
			AsynchronousCorrelationInput,
			EmergencyStop,
			HighSpeedDiverterFault,
			RejectorAirPressureFault,
			AutoLearn = AutoLearning,
			Unused = RejectorAirPressureFault + 2
		}

		/// <summary>A set of extended I/O users: user u is bit u-1.</summary>
		[Flags]
		public enum GenericXIOUsers
		{
			None = 0,
			AutoLearning = 1 << (GenericXIOUser.AutoLearning - 1),
			AlternatePartProcessing = 1 << (GenericXIOUser.AlternatePartProcessing - 1),
			RemoteProgramSelect = 1 << (GenericXIOUser.RemoteProgramSelect - 1),
			AsynchronousCorrelationInput = 1 << (GenericXIOUser.AsynchronousCorrelationInput - 1),
			EmergencyStop = 1 << (GenericXIOUser.EmergencyStop - 1),
			HighSpeedDiverterFault = 1 << (GenericXIOUser.HighSpeedDiverterFault - 1),
			RejectorAirPressureFault = 1 << (GenericXIOUser.RejectorAirPressureFault - 1),
			AutoLearn = AutoLearning
		}

		/// <summary>The extended I/O bits one user takes.</summary>
		public struct GenericXIOBitSet
		{
			public GenericXIOUser User;
			public byte BitMask;
		}

		/// <summary>The extended I/O bits each configured user takes, in order.</summary>
		public class GenericXIOBitSets
		{
			private readonly System.Collections.Generic.List<GenericXIOBitSet> m_bitSets = new System.Collections.Generic.List<GenericXIOBitSet>();

			public int Count { get { return m_bitSets.Count; } }

			public GenericXIOBitSet GetBitSet(int index) { return m_bitSets[index]; }

			public void SetBitSet(int index, GenericXIOUser user, byte bitMask)
			{
				while (m_bitSets.Count <= index) m_bitSets.Add(new GenericXIOBitSet { User = GenericXIOUser.None });
				m_bitSets[index] = new GenericXIOBitSet { User = user, BitMask = bitMask };
			}
		}

		/// <summary>
		/// The asynchronous correlation of the tracker: its mode bits, the delay of part detect
		/// entrance 1 in pockets and the count after which it resets by itself.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct AsyncCorrelationParameters
		{
			public UInt16 Mode;
			public UInt16 PDE1Delay_pockets;
			public UInt32 calibratedAutoResetCount;
		}

		/// <summary>
		/// Eight delays in encoder counts, one a sensor (part present) or one a rejecter and its
		/// confirmation (Delay1..4, Delay5..8).
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct EncoderDelays
		{
			public int Delay1;
			public int Delay2;
			public int Delay3;
			public int Delay4;
			public int Delay5;
			public int Delay6;
			public int Delay7;
			public int Delay8;

			public void SetDelay(int index, int delay)
			{
				switch (index)
				{
					case 0: Delay1 = delay; break;
					case 1: Delay2 = delay; break;
					case 2: Delay3 = delay; break;
					case 3: Delay4 = delay; break;
					case 4: Delay5 = delay; break;
					case 5: Delay6 = delay; break;
					case 6: Delay7 = delay; break;
					case 7: Delay8 = delay; break;
					default: throw new Misc.Exceptions.IllegalDefaultCase("Delay index {0}", index);
				}
			}
		}

		/// <summary>
		/// The high resolution counter time that the part tracker synchronized to; 0 after the
		/// tracker was reset.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct SyncTimeReference
		{
			public Int64 RefTime_highResTicks;
		}

		public override void CallbackMessageHandler(object Sender, MCHandleMessageEventArgs Args)
		{
			// The tracker's correlation packets go to the attached views.
			if (Args.Message.MsgCode == (int) Commands.CorrelationPacket)
			{
				CorrelationPacketData cpd;
				RawDataToObject(ref Args.Message.Data, out cpd);
				NotifyViews(cpd);
			}
			Args.Handled = true;
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CorrelationPacketData
		{
			public UInt16 PID;
			/// <summary>The correlation of each machine part (W, X, Y, Z) and its counter as read.</summary>
			public UInt16 CorrelationW, CorrelationX, CorrelationY, CorrelationZ;
			public UInt16 CorrelationRawW, CorrelationRawX, CorrelationRawY, CorrelationRawZ;
			public SpecialCorrelation SpecialCorrelation;
		}

		public int StartPartWidthCalibration(bool start)
		{
			return SendMessage(_objectID, (int) Commands.StartPartWidthCalibration, start);
		}


		public int ResetBurstRate()
		{
			return SendMessage(_objectID, (int) Commands.ResetBurstRate, 0);
		}

		public int StartMassCavityDump()
		{
			return SendMessage(_objectID, (int) Commands.StartMassCavityDump, 0);
		}

		public int StopMassCavityDump()
		{
			return SendMessage(_objectID, (int) Commands.StopMassCavityDump, 0);
		}

		public bool GetMassCavityDumpStatus()
		{
			return SendMessage(_objectID, (int) Commands.GetMassCavityDumpStatus, 0) != 0;
		}

		/// <summary>The cavities a cavity dump collects (bit n of A: cavity n, of B: cavity 30+n) and which machine part number is the cavity.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct MassCavityDumpSetup
		{
			public int CavitySelectA, CavitySelectB, WhichMachinePartIsCavity;
		}

		public unsafe int InitializeMassCavityDump(MassCavityDumpSetup setup)
		{
			return SendMessage(_objectID, (int) Commands.InitializeMassCavityDump, (IntPtr) (&setup), typeof (MassCavityDumpSetup), 0);
		}

		/// <summary>The average mass of each cavity (a double each, cavityCount of them) that the dump collected on a sensor; the selected cavities only are filled.</summary>
		public int GetMassCavityDumpResults(out double[] results, int cavityCount, int whichSensor, System.Collections.Generic.List<int> colCavitiesSelected)
		{
			byte[] data;
			int rc = SendMessage(_objectID, (int) Commands.GetMassCavityDumpResults, cavityCount, whichSensor, out data);
			results = new double[cavityCount];
			for (int i = 0; i < cavityCount && 8 * i + 8 <= (data ?? new byte[0]).Length; i++)
				if (colCavitiesSelected.Contains(i)) results[i] = BitConverter.ToDouble(data, 8 * i);
			return rc;
		}

		public unsafe int AsyncCorrelationSetup(AsyncCorrelationParameters parameters)
		{
			return SendMessage(_objectID, (int) Commands.AsyncCorrelationSetup, (IntPtr) (&parameters), typeof (AsyncCorrelationParameters), 0);
		}

		public int GetAsyncCorrelationConfig(out AsyncCorrelationParameters parameters)
		{
			return SendMessage(_objectID, (int) Commands.GetAsyncCorrelationConfig, 0, out parameters);
		}

		public unsafe int SetPartPresentDelays(EncoderDelays delays)
		{
			return SendMessage(_objectID, (int) Commands.SetPartPresentDelays, (IntPtr) (&delays), typeof (EncoderDelays), 0);
		}

		public unsafe int SetRejecterDelays(EncoderDelays delays)
		{
			return SendMessage(_objectID, (int) Commands.SetRejecterDelays, (IntPtr) (&delays), typeof (EncoderDelays), 0);
		}

		/// <summary>
		/// A bit for each sensor of the other type.
		/// </summary>
		public int SetSensorsTypes(int sensorTypeBits)
		{
			return SendMessage(_objectID, (int) Commands.SetSensorsTypes, sensorTypeBits);
		}

		public SyncTimeReference GetSyncTimesAsBeforePTStartup()
		{
			SyncTimeReference syncTimes;
			SendMessage(_objectID, (int) Commands.GetSyncTimesAsBeforePTStartup, 0, out syncTimes);
			return syncTimes;
		}
	}
}
