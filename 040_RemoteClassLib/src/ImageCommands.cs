using System;
using System.Runtime.InteropServices;
using Misc.Intellispec;
using MsgConnect;

namespace RemoteClassLib
{
	/// <summary>
	/// The images of the lane: last images, defect images, offline snapping.
	/// One object a Lane_GUI process; the real-time process of its lane creates the remote
	/// counterpart and answers each command.
	/// </summary>
	public class ImageCommands : RemoteClassBase
	{
		private static readonly object s_lockInstance = new object();
		private static ImageCommands s_instance;

		public static ImageCommands Instance()
		{
			lock (s_lockInstance)
			{
				if (s_instance == null) s_instance = new ImageCommands(GlobalSettings.LaneID);
				return s_instance;
			}
		}

		private ImageCommands(int laneNum) : base(laneNum)
		{
			CreateRemoteObject(REMOTE_FACTORY_MSGS.IMAGECOMMANDS_CLASS_NEW);
		}

		/// <summary>
		/// The message codes of the commands; the real-time process tells them apart by these.
		/// </summary>
		public enum Commands
		{
			ClearLast100Images=1,
			ClearAllDefectImages
		}

		public override void CallbackMessageHandler(object Sender, MCHandleMessageEventArgs Args)
		{
			NotifyViews(Args.Message);
			Args.Handled = true;
		}

		public void ClearLast100Images()
		{
			SendMessage(_objectID, (int) Commands.ClearLast100Images, 0);
		}

		public void ClearAllDefectImages()
		{
			SendMessage(_objectID, (int) Commands.ClearAllDefectImages, 0);
		}

	}
}
