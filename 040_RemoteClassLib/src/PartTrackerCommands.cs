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
			GetMassCavityDumpStatus
		}

		public enum PartTrackerHWSimulationTypes
		{
			NO_SIMULATION,
			PartTrackerPartAndEncoderSimulation,
			PartTrackerNoSimulation,
			OldPartTrackerEncoderSimulation,
			NoSimulation,
			UseSimulatedPartsAndEncoder,
			None,
			PARTTRACKER_SIMTYPE_NONE,
			NONE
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
			AutoLearn,
			Unused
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
	}
}
