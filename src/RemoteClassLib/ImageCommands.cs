using System;
using System.Runtime.InteropServices;
using System.Threading;
using Misc.Intellispec;
using MsgConnect;

namespace RemoteClassLib
{
	/// <summary>
	/// The images of the lane: last images, defect images, offline snapping.
	/// One object a Lane_GUI process; the real-time process of its lane creates the remote
	/// counterpart and answers each command.
	/// </summary>
	public partial class ImageCommands : RemoteClassBase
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
			SetOfflineImageWindow,
			SingleSnapOfflineImage,
			ImmediateSnapOfflineImage,
			OfflineImageArrived,
			WhiteBalanceComplete,
			SuspendSystemThumbnails,
			SetEnableWarnings,
			SetSystemThumbnailWindow,
			ChangeSystemThumbnailSensor,
			RefreshSystemThumbnail,
			RefreshLaneThumbnail,
			RestartLaneThumbnails,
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
			SetShowCorrelationValuesInImages,
			SaveImages,
			// freeze on defect of the lane GUI's main window
			StartLaneFreezeOnDefect,
			StartSensorFreezeOnDefect,
			UpdateFreezeOnDefect,
			FreezeOnDefectImageWindowsRelocated,
			SetFODBackgroundImage,
			GetOfflineImage
		}

		/// <summary>The sensor's last offline image (PNG from the real-time process); blank when it has none.</summary>
		public System.Drawing.Bitmap GetOfflineImage(int sensorIndex, int width, int height)
		{
			byte[] png;
			SendMessage(_objectID, (int) Commands.GetOfflineImage, sensorIndex, 0, out png);
			if (png == null || png.Length == 0) return new System.Drawing.Bitmap(System.Math.Max(width, 1), System.Math.Max(height, 1));
			using (var stream = new System.IO.MemoryStream(png)) return new System.Drawing.Bitmap(stream);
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
			// other names of the two, as the lane GUI's files write them
			kLane = FOD_Lane,
			kSensor = Sensor,
			Lane = FOD_Lane
		}

		public enum FOD_PartOrSensorMode
		{
			PartMode,
			kSensor,
			Part = PartMode
		}

		public enum SaveSet
		{
			Last100,
			LatestDefects
		}

		public enum FOD_GraphicsMode
		{
		}

		/// <summary>
		/// A form's use of the offline images of a sensor, from Open to Close. The images and the
		/// end of a white balance that the real-time process reports set its events.
		/// </summary>
		public class OfflineImagingSession
		{
			public enum Caller
			{
				FormAdjustServoSetpoints,
				FormCameraGainAndOffset,
				frmFocusAperture,
				frmPPD,
				frmOfflineImaging,
				FormEditLightSettings,
				frmImageAnalyis
			}

			internal static OfflineImagingSession s_current;

			public readonly Caller _Caller;
			public readonly int _SensorCount;
			public int _ActiveSensorIndex { get; private set; }

			private readonly EventWaitHandle m_imageArrived = new EventWaitHandle(false, EventResetMode.ManualReset);
			private readonly EventWaitHandle m_whiteBalanceComplete = new EventWaitHandle(false, EventResetMode.AutoReset);

			private OfflineImagingSession(int sensorCount, int sensorIndex, Caller caller)
			{
				_SensorCount = sensorCount;
				_ActiveSensorIndex = sensorIndex;
				_Caller = caller;
			}

			public static OfflineImagingSession Open(int sensorCount, int sensorIndex, Caller caller)
			{
				return s_current = new OfflineImagingSession(sensorCount, sensorIndex, caller);
			}

			public EventWaitHandle GetImageArrivedEvent()
			{
				return m_imageArrived;
			}

			public EventWaitHandle GetWhiteBalanceCompleteEvent()
			{
				return m_whiteBalanceComplete;
			}

			internal void Signal(Commands code)
			{
				if (code == Commands.OfflineImageArrived) m_imageArrived.Set();
				else if (code == Commands.WhiteBalanceComplete) m_whiteBalanceComplete.Set();
			}

			public void Close()
			{
				Interlocked.CompareExchange(ref s_current, null, this);
			}
		}

		public int SetOfflineImageWindow(OfflineImagingSession session, int sensorIndex, IntPtr hWnd)
		{
			return SendMessage(_objectID, (int) Commands.SetOfflineImageWindow, sensorIndex, hWnd.ToInt32());
		}

		public int SingleSnapOfflineImage(OfflineImagingSession session)
		{
			session.GetImageArrivedEvent().Reset();
			return SendMessage(_objectID, (int) Commands.SingleSnapOfflineImage, session._ActiveSensorIndex);
		}

		public int ImmediateSnapOfflineImage(OfflineImagingSession session)
		{
			session.GetImageArrivedEvent().Reset();
			return SendMessage(_objectID, (int) Commands.ImmediateSnapOfflineImage, session._ActiveSensorIndex);
		}

		/// <summary>
		/// A request to write a sensor's images (SetToSave; DataSize: how many single images the arrays
		/// name, 0 for the whole set) to Path as Filename###, as a background task (BackgroundProgressInfo).
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct ImageSaveRequest
		{
			public int DataSize;
			public fixed int SensorIndex[100];
			public fixed int PartID[100];
			public fixed long TimeStamp[100];
			public SaveSet SetToSave;
			public fixed char Path[2048];
			public fixed char Filename[100];
			public RemoteCommands.BackgroundThreadStartupInfo BackgroundProgressInfo;
		}

		public unsafe int SaveImages(ref ImageSaveRequest request)
		{
			fixed (ImageSaveRequest* pRequest = &request)
				return SendMessage<ImageSaveRequest>(_objectID, (int) Commands.SaveImages, (IntPtr) pRequest);
		}

		/// <summary>
		/// How a thumbnail is cleared before an image is drawn in it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct EraseInfo
		{
			[Flags]
			public enum Flag
			{
				None = 0,
				DrawBackground = 1
			}

			public int EraseColorARGB;
			public int EraseFlags;
		}

		/// <summary>
		/// The erase info of each of the (at most 8) sensors of a lane.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct EraseInfoSensorSet
		{
			public EraseInfo Sensor0, Sensor1, Sensor2, Sensor3, Sensor4, Sensor5, Sensor6, Sensor7;

			public void Set(int sensorIndex, EraseInfo info)
			{
				switch (sensorIndex)
				{
					case 0: Sensor0 = info; break;
					case 1: Sensor1 = info; break;
					case 2: Sensor2 = info; break;
					case 3: Sensor3 = info; break;
					case 4: Sensor4 = info; break;
					case 5: Sensor5 = info; break;
					case 6: Sensor6 = info; break;
					case 7: Sensor7 = info; break;
					default: throw new Misc.Exceptions.IllegalDefaultCase("Sensor index {0}", sensorIndex);
				}
			}
		}

		/// <summary>
		/// What freeze on defect holds (the lane or one sensor's images) and when it lets go, as the
		/// lane's view sets it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct FreezeOnDefectSetup
		{
			public FOD_FreezeMode FreezeMode;
			/// <summary>Seconds until a lock is released; -1 when no timed release mode is set.</summary>
			public int TimedRelease;
			public FOD_GraphicsMode GraphicsMode;
			public FOD_LaneOrSensor LaneOrSensor;
			/// <summary>The sensor (-1 for the lane).</summary>
			public int SensorIndex;
			/// <summary>The inspection that holds (-1 for any).</summary>
			public int InspectionID;
			public FOD_PartOrSensorMode PartOrSensorView;
			public int SelectedMPIndex;
			public int SelectedMPValue;
			public EraseInfoSensorSet EraseInfos;
			[MarshalAs(UnmanagedType.U1)] public bool HideEmptyPockets;
			[MarshalAs(UnmanagedType.U1)] public bool LockOnEmptyPockets;
		}

		/// <summary>
		/// The lock state of freeze on defect that the real-time process reports for the lane or a
		/// sensor.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct FreezeOnDefectLockMessage
		{
			public FOD_LaneOrSensor LaneOrSensor;
			/// <summary>The sensor (-1 for the lane).</summary>
			public int SensorIndex;
			[MarshalAs(UnmanagedType.U1)] public bool ImageLocked;
			[MarshalAs(UnmanagedType.U1)] public bool ImageManuallyLocked;
			[MarshalAs(UnmanagedType.U1)] public bool ProcessingManualLockUnlock;
			/// <summary>Seconds until the lock is released; -1 when it is not timed.</summary>
			public int AutoReleaseTime;
		}

		public override void CallbackMessageHandler(object Sender, MCHandleMessageEventArgs Args)
		{
			OfflineImagingSession session = OfflineImagingSession.s_current;
			if (session != null) session.Signal((Commands) Args.Message.MsgCode);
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

		/// <summary>
		/// A bit for each sensor whose system thumbnail stops updating.
		/// </summary>
		public int SuspendSystemThumbnails(int flagsSensorsToSuspend)
		{
			return SendMessage(_objectID, (int) Commands.SuspendSystemThumbnails, flagsSensorsToSuspend);
		}

		public int SetEnableWarnings(bool enabled)
		{
			return SendMessage(_objectID, (int) Commands.SetEnableWarnings, enabled);
		}

		/// <summary>
		/// The windows that the real-time process draws a sensor's system thumbnail in.
		/// </summary>
		public int SetSystemThumbnailWindow(int sensorIndex, IntPtr hBorder, IntPtr hImage)
		{
			return SendMessage(_objectID, (int) Commands.SetSystemThumbnailWindow, BitConverter.GetBytes(hImage.ToInt32()), sensorIndex, hBorder.ToInt32());
		}

		public unsafe void ChangeSystemThumbnailSensorAsync(int sensorIndex, EraseInfo eraseInfo)
		{
			PostMessage(_objectID, (int) Commands.ChangeSystemThumbnailSensor, (IntPtr) (&eraseInfo), typeof (EraseInfo), sensorIndex, 0);
		}

		public unsafe void RefreshSystemThumbnailAsync(int sensorIndex, EraseInfo eraseInfo)
		{
			PostMessage(_objectID, (int) Commands.RefreshSystemThumbnail, (IntPtr) (&eraseInfo), typeof (EraseInfo), sensorIndex, 0);
		}

		public unsafe void RefreshLaneThumbnailAsync(int sensorIndex, EraseInfo eraseInfo)
		{
			PostMessage(_objectID, (int) Commands.RefreshLaneThumbnail, (IntPtr) (&eraseInfo), typeof (EraseInfo), sensorIndex, 0);
		}

		public unsafe void RestartLaneThumbnailsAsync(EraseInfoSensorSet eraseInfos)
		{
			PostMessage(_objectID, (int) Commands.RestartLaneThumbnails, (IntPtr) (&eraseInfos), typeof (EraseInfoSensorSet), 0, 0);
		}
	}
}
