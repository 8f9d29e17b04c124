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
			ClearLast100Images = 1,
			ClearAllDefectImages,
			StopLaneFreezeOnDefect,
			StopSensorFreezeOnDefect,
			SuspendLaneThumbnails,
			RefreshLaneFreezeOnDefect,
			FreezeOnDefectManualLock,
			FreezeOnDefectManualUnlock,
			RefreshSensorFreezeOnDefect,
			PauseLaneFreezeOnDefect,
			PauseSensorFreezeOnDefect,
			SetDefectThumbnailOrientationEnable,
			SetFreezeOnDefectOrientationEnable,
			SetHeartbeatThumbnailOrientationEnable,
			SetImageOrientationInspectionID,
			SetRotationAngle,
			SetHeartbeatInterval,
			SetShowCorrelationValuesInImages
		}

		public enum FOD_FreezeMode
		{
			Timed,
			Combo,
			kHoldAnyMachinePart_ClickOnInspection,
			kHoldUntilMachinePartIsFaulty,
			kHoldInspection,
			kOff,
			kHoldAnyMachinePart,
			Reset_OnInspection,
			Reset_OnDefectLoad,
			FS_DefectOnSensor_Pause,
			FS_DefectOnSensor_Unlock
		}

		public enum FOD_LaneOrSensor
		{
			FOD_Lane,
			Sensor,
			kLane,
			kSensor,
			Lane
		}

		public enum FOD_PartOrSensorMode
		{
			PartMode,
			kSensor,
			Part
		}

		public enum SaveSet
		{
			Last100,
			LatestDefects
		}

		public enum FOD_GraphicsMode
		{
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


		public int StopLaneFreezeOnDefect()
		{
			return SendMessage(_objectID, (int) Commands.StopLaneFreezeOnDefect, 0);
		}

		public int StopSensorFreezeOnDefect()
		{
			return SendMessage(_objectID, (int) Commands.StopSensorFreezeOnDefect, 0);
		}

		public int SuspendLaneThumbnails()
		{
			return SendMessage(_objectID, (int) Commands.SuspendLaneThumbnails, 0);
		}

		public int RefreshLaneFreezeOnDefect()
		{
			return SendMessage(_objectID, (int) Commands.RefreshLaneFreezeOnDefect, 0);
		}

		public int FreezeOnDefectManualLock(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.FreezeOnDefectManualLock, sensorIndex);
		}

		public int FreezeOnDefectManualUnlock(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.FreezeOnDefectManualUnlock, sensorIndex);
		}

		public int RefreshSensorFreezeOnDefect(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.RefreshSensorFreezeOnDefect, sensorIndex);
		}

		public int PauseLaneFreezeOnDefect(bool pause)
		{
			return SendMessage(_objectID, (int) Commands.PauseLaneFreezeOnDefect, pause);
		}

		public int PauseSensorFreezeOnDefect(int sensorIndex, bool pause)
		{
			return SendMessage(_objectID, (int) Commands.PauseSensorFreezeOnDefect, sensorIndex, pause ? 1 : 0);
		}

		public int SetDefectThumbnailOrientationEnable(int sensorIndex, bool useOrientation)
		{
			return SendMessage(_objectID, (int) Commands.SetDefectThumbnailOrientationEnable, sensorIndex, useOrientation ? 1 : 0);
		}

		public int SetFreezeOnDefectOrientationEnable(int sensorIndex, bool useOrientation)
		{
			return SendMessage(_objectID, (int) Commands.SetFreezeOnDefectOrientationEnable, sensorIndex, useOrientation ? 1 : 0);
		}

		public int SetHeartbeatThumbnailOrientationEnable(int sensorIndex, bool useOrientation)
		{
			return SendMessage(_objectID, (int) Commands.SetHeartbeatThumbnailOrientationEnable, sensorIndex, useOrientation ? 1 : 0);
		}

		public int SetImageOrientationInspectionID(int sensorIndex, int inspectionID)
		{
			return SendMessage(_objectID, (int) Commands.SetImageOrientationInspectionID, sensorIndex, inspectionID);
		}

		public int SetRotationAngle(int sensorIndex, double angle_deg)
		{
			return SendMessage(_objectID, (int) Commands.SetRotationAngle, BitConverter.GetBytes(angle_deg), sensorIndex, 0);
		}

		public int SetHeartbeatInterval(int interval)
		{
			return SendMessage(_objectID, (int) Commands.SetHeartbeatInterval, interval);
		}

		public int SetShowCorrelationValuesInImages(bool show)
		{
			return SendMessage(_objectID, (int) Commands.SetShowCorrelationValuesInImages, show);
		}
	}
}
