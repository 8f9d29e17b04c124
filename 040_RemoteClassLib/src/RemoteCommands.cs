using System;
using System.Runtime.InteropServices;
using Misc.Intellispec;
using MsgConnect;

namespace RemoteClassLib
{
	/// <summary>
	/// The lane-wide commands: cameras, offline imaging, rejectors, part completion.
	/// One object a Lane_GUI process; the real-time process of its lane creates the remote
	/// counterpart and answers each command.
	/// </summary>
	public class RemoteCommands : RemoteClassBase
	{
		private static readonly object s_lockInstance = new object();
		private static RemoteCommands s_instance;

		public static RemoteCommands Instance()
		{
			lock (s_lockInstance)
			{
				if (s_instance == null) s_instance = new RemoteCommands(GlobalSettings.LaneID);
				return s_instance;
			}
		}

		private RemoteCommands(int laneNum) : base(laneNum)
		{
			CreateRemoteObject(REMOTE_FACTORY_MSGS.REMOTECOMMANDS_CLASS_NEW);
		}

		/// <summary>
		/// The message codes of the commands; the real-time process tells them apart by these.
		/// </summary>
		public enum Commands
		{
			GoOffline=1,
			CompleteAllParts,
			SetCameraGain,
			StopOfflineImaging
		}

		public override void CallbackMessageHandler(object Sender, MCHandleMessageEventArgs Args)
		{
			NotifyViews(Args.Message);
			Args.Handled = true;
		}

		public void GoOffline()
		{
			SendMessage(_objectID, (int) Commands.GoOffline, 0);
		}

		public void CompleteAllParts()
		{
			SendMessage(_objectID, (int) Commands.CompleteAllParts, 0);
		}

		public int SetCameraGain(int sensorIndex, int gain)
		{
			return SendMessage(_objectID, (int) Commands.SetCameraGain, sensorIndex, gain);
		}

		public void StopOfflineImaging()
		{
			SendMessage(_objectID, (int) Commands.StopOfflineImaging, 0);
		}

	}
}
