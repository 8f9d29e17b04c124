using System;
using System.Runtime.InteropServices;
using Misc.Intellispec;
using MsgConnect;

namespace RemoteClassLib
{
	/// <summary>
	/// The alarms the real-time process raises for the lane.
	/// One object a Lane_GUI process; the real-time process of its lane creates the remote
	/// counterpart and answers each command.
	/// </summary>
	public class AlarmCommands : RemoteClassBase
	{
		private static readonly object s_lockInstance = new object();
		private static AlarmCommands s_instance;

		public static AlarmCommands Instance()
		{
			lock (s_lockInstance)
			{
				if (s_instance == null) s_instance = new AlarmCommands(GlobalSettings.LaneID);
				return s_instance;
			}
		}

		private AlarmCommands(int laneNum) : base(laneNum)
		{
			CreateRemoteObject(REMOTE_FACTORY_MSGS.ALARMCOMMANDS_CLASS_NEW);
		}

		/// <summary>
		/// The message codes of the commands; the real-time process tells them apart by these.
		/// </summary>
		public enum Commands
		{
			GetAlarms=1,
			GetAlarmTriggerInfo
		}

		public override void CallbackMessageHandler(object Sender, MCHandleMessageEventArgs Args)
		{
			NotifyViews(Args.Message);
			Args.Handled = true;
		}

		/// <summary>
		/// Who raised or cleared an alarm, besides the signed-in users.
		/// </summary>
		public const int AlarmUserNoUser = 0;
		public const int AlarmUserSystemStartup = -1;
		public const int AlarmUserNormalOperationRestored = -2;
		public const int AlarmUserPartProgramChange = -3;
		public const int AlarmUserPpdCalibration = -4;
		public const int AlarmUserStatisticsCleared = -5;
		public const int AlarmUserExtendedIO = -6;

		/// <summary>
		/// An alarm's trigger record as the real-time process keeps it: the times as Windows file
		/// times, the count, and who cleared it (a user ID or one of the AlarmUser* values).
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct AlarmTriggerInfo
		{
			public long _TimeCleared;
			public long _TimeFirstTriggered;
			public long _TimeLastTriggered;
			public int _TimesTriggered;
			public int _ClearedBy_userID;
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct LaneAlarmInfo
		{
			public int AlarmCount;

			/// <summary>The trigger record of the lane's alarm.</summary>
			public AlarmTriggerInfo GetAlarmTriggerInfo(LaneAlarmType alarm)
			{
				return Instance().GetAlarmTriggerInfo(AlarmSourceType.Lane, (int) alarm, 0);
			}

			public AlarmTriggerInfo GetAlarmTriggerInfo(SensorAlarmType alarm, int ndxSensor)
			{
				return Instance().GetAlarmTriggerInfo(AlarmSourceType.Sensor, (int) alarm, ndxSensor);
			}

			public AlarmTriggerInfo GetAlarmTriggerInfo(RejectorAlarmType alarm, int ndxRejector)
			{
				return Instance().GetAlarmTriggerInfo(AlarmSourceType.Rejector, (int) alarm, ndxRejector);
			}
		}

		/// <summary>An alarm's trigger record as the real-time process keeps it (param1: source kind and alarm, param2: the source's index).</summary>
		public AlarmTriggerInfo GetAlarmTriggerInfo(AlarmSourceType source, int alarm, int index)
		{
			AlarmTriggerInfo info;
			SendMessage(_objectID, (int) Commands.GetAlarmTriggerInfo, ((int) source << 16) | alarm, index, out info);
			return info;
		}

		public LaneAlarmInfo GetAlarms()
		{
			LaneAlarmInfo info;
			SendMessage(_objectID, (int) Commands.GetAlarms, 0, out info);
			return info;
		}

	}
}
