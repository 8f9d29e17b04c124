using System;
using System.Runtime.InteropServices;
using Misc.Intellispec;
using MsgConnect;

namespace RemoteClassLib
{
	/// <summary>
	/// The editing of the inspections in the real-time process, under the edit session lock.
	/// One object a Lane_GUI process; the real-time process of its lane creates the remote
	/// counterpart and answers each command.
	/// </summary>
	public partial class InspectionEditCommands : RemoteClassBase
	{
		private static readonly object s_lockInstance = new object();
		private static InspectionEditCommands s_instance;

		public static InspectionEditCommands Instance()
		{
			lock (s_lockInstance)
			{
				if (s_instance == null) s_instance = new InspectionEditCommands(GlobalSettings.LaneID);
				return s_instance;
			}
		}

		private InspectionEditCommands(int laneNum) : base(laneNum)
		{
			CreateRemoteObject(REMOTE_FACTORY_MSGS.INSPECTIONEDITCOMMANDS_CLASS_NEW);
		}

		/// <summary>
		/// The message codes of the commands; the real-time process tells them apart by these.
		/// </summary>
		public enum Commands
		{
			UpdateRetroSpecID = 1,
			ClearMassData,
			ClearGenericSensorData,
			UpdateWarningsEnabled,
			SetDisplayStyle,
			UpdateInspection,
			InvokeLearn,
			GetMassProfileForPartID,
			GetMassResults,
			GetNylonDetectionResults,
			GetMassResultsAndReset,
			ReRunInspections
		}

		public override void CallbackMessageHandler(object Sender, MCHandleMessageEventArgs Args)
		{
			// A learn reports its progress as the learn block itself.
			if (Args.Message.MsgCode == (int) Commands.InvokeLearn)
			{
				InspectionUpdateCommands.InspectionUpdateLearn learn;
				RawDataToObject(ref Args.Message.Data, out learn);
				NotifyViews(learn);
			}
			else
				NotifyViews(Args.Message);
			Args.Handled = true;
		}

		public enum InspectionResult
		{
			IR_InspectionGood,
			IR_InspectionWarning,
			IR_InspectionBad,
			IR_InspectionNotComplete,
			IR_InspectionSetupProblem
		}

		public enum ExecutionCode
		{
			EC_Completed,
			EC_Failed
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CommonResults
		{
			public InspectionResult Result;
		}

		/// <summary>
		/// The results of an if/else logical operation.
		/// </summary>
		public struct IfElseResults
		{
			[Flags]
			public enum ResultCodes
			{
				Success = 0,
				InputNotFound = 1 << 0,
				InputIsAfter = 1 << 1
			}
		}

		public enum FailureMode
		{
			CI,
			CO,
			Excluded,
			ExcludeFromStatistics
		}

		/// <summary>
		/// Heads every inspection edit message: what in which inspection it targets, and the size
		/// of the whole message it heads.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct InspectionTargetBaseData
		{
			public enum Types
			{
				Inspection,
				Par,
				Registration,
				GraphicalRepresentation,
				RemoteInspectionID,
				PaintStyle,
				DISPLAY_STYLE,
				/// <summary>The paint style of a Hough registration's center.</summary>
				Par3_HoughRegistration
			}

			public Types Type;
			public int InspectionID;
			public int SubID;
			public int Size;

			public void Initialize(Types type, int inspectionID, int subID, int size)
			{
				Type = type;
				InspectionID = inspectionID;
				SubID = subID;
				Size = size;
			}
		}

		/// <summary>
		/// Sends the whole message that routingData heads (routingData->Size bytes).
		/// </summary>
		public unsafe int SetDisplayStyle(InspectionTargetBaseData* routingData)
		{
			return SendSizedMessage(_objectID, (int) Commands.SetDisplayStyle, (IntPtr) routingData, routingData->Size, routingData->InspectionID);
		}

		/// <summary>
		/// Sends an inspection's setup message (an InspectionUpdateCommands struct) for a sensor.
		/// </summary>
		public int UpdateInspection(int sensorID, IntPtr message, Type messageType)
		{
			return SendMessageInOut(_objectID, (int) Commands.UpdateInspection, message, messageType, sensorID, 0);
		}

		/// <summary>
		/// Has the real-time process learn the inspection (what it can learn); the answer is the
		/// learned data.
		/// </summary>
		public int InvokeLearn(int inspectionID, out InspectionUpdateCommands.InspectionUpdateLearn result)
		{
			return SendMessage(_objectID, (int) Commands.InvokeLearn, inspectionID, 0, out result);
		}

		/// <summary>
		/// Starts learning what learnMask names; the real-time process reports the progress to
		/// the attached views (as InspectionUpdateLearn).
		/// </summary>
		public int InvokeLearn(int inspectionID, ref InspectionUpdateCommands.InspectionUpdateLearn data, InspectionUpdateCommands.InspectionUpdateLearn.FlagsT learnMask)
		{
			data.InspectionID = inspectionID;
			data.Flags = learnMask;
			return SendMessage(_objectID, (int) Commands.InvokeLearn, inspectionID, (int) learnMask, out data);
		}

		/// <summary>
		/// How an inspection's re-run ended: its execution code, its verdict and its result code (the
		/// inspection's own result codes, e.g. HoughResultCodes).
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct ReRunResult
		{
			public int InspectionID;
			public ExecutionCode ExecutionCode;
			public InspectionResult Result;
			public int InspectionStatus;
		}

		/// <summary>
		/// Has the real-time process run the sensor's inspections again (on its last image); it
		/// answers a ReRunResult for each inspection ID asked.
		/// </summary>
		public ReRunResult[] ReRunInspections(int sensorID, int[] inspectionIDs)
		{
			byte[] data = new byte[4 * inspectionIDs.Length];
			Buffer.BlockCopy(inspectionIDs, 0, data, 0, data.Length);
			SendMessageInOut(_objectID, (int) Commands.ReRunInspections, ref data, sensorID, 0);
			int size = Marshal.SizeOf(typeof (ReRunResult));
			ReRunResult[] results = new ReRunResult[data.Length / size];
			GCHandle pinned = GCHandle.Alloc(results, GCHandleType.Pinned);
			Marshal.Copy(data, 0, pinned.AddrOfPinnedObject(), results.Length * size);
			pinned.Free();
			return results;
		}

		public void ClearGenericSensorData()
		{
			SendMessage(_objectID, (int) Commands.ClearGenericSensorData, 0);
		}

		/// <summary>
		/// Hands the real-time process the warnings option as it stands now.
		/// </summary>
		public void UpdateWarningsEnabled()
		{
			SendMessage(_objectID, (int) Commands.UpdateWarningsEnabled, WarningsOption._Enabled);
		}

		public int UpdateRetroSpecID(int retroSpecID)
		{
			return SendMessage(_objectID, (int) Commands.UpdateRetroSpecID, retroSpecID);
		}

		public void ClearMassData()
		{
			SendMessage(_objectID, (int) Commands.ClearMassData, 0);
		}

	}
}
