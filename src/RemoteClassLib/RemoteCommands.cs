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
	public partial class RemoteCommands : RemoteClassBase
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

		/// <summary>An error the real-time process reports to the GUI, which logs it (Lane_GUI_RTErrorReports).</summary>
		public class RTErrorReport
		{
			public enum ErrorType { eET_error, eET_file_content_error }
			public enum Source { eS_default, eS_real_time_error }
			[Flags] public enum Flags { eF_none = 0, eF_max_count_reached = 1 }
			public ErrorType _ErrorType;
			public Source _Source;
			/// <summary>With eS_real_time_error: the log modes (Lane_GUI_RTErrorReports.MessageDumpMode bits).</summary>
			public int _Code;
			public Flags _Flags;
			public string _Message;
			public string _File;
			public int _Line;
		}

		/// <summary>What a background task started for the real-time process carries: its progress ID.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct BackgroundThreadStartupInfo
		{
			public int BackgroundProgressID;
		}

		/// <summary>
		/// The message codes of the commands; the real-time process tells them apart by these.
		/// </summary>
		/// <summary>
		/// The setup problems an inspection reports, as its own flag bits.
		/// </summary>
		public struct ProblemTypesT
		{
			public int ProblemTypes;
			public ProblemTypesT(int problemTypes) { ProblemTypes = problemTypes; }
		}

		public enum Commands
		{
			CompleteAllParts = 1,
			GoOffline,
			GoOnline,
			NotifyPartProgramChanged,
			NotifyPreparingSupportPackage,
			PrepareForShutdown,
			StartOPCServices,
			StopForcedReject,
			StopRejectConfirmCalibration,
			UnloadPart,
			ClearLightMeter,
			ClearSensorDataFiles,
			ClearStockChangeFlag,
			StartMassCalibrationMode,
			StartOfflineImaging,
			StopOfflineImaging,
			StartOfflineTriggerCalibration,
			StopOfflineTriggerCalibration,
			StartRejectConfirmCalibration,
			WhiteBalance,
			SetCameraGain,
			SetCameraOffset,
			SetMuxCamera,
			SetCameraExposure,
			EnableCameraGainForDualSnap,
			SetSensorFileMode,
			SimulateMissedAcquisitions,
			SetRejectorDisable,
			SetRejectMissedAcquisitions,
			SetDefectDBEnabled,
			SetExtIOGenericOutputs,
			SetLogonData,
			SetPartProgramID,
			SetCavityDumpEnabled,
			SetPPCalibrationEnabled,
			SetDefectDBEnabled_async,
			SetRandomDefectsEnabled,
			SetSaveDefectImagesEnabled,
			SetDefectDBPath,
			SetDefectDataFile,
			SetPartProgramName,
			SetMachinePartName,
			SetPartProgramInfo,
			GetSimulationMode,
			GetCameraConnectionSpeed_MBitPerSecond,
			GetCameraExposure,
			SetCameraRGBGain,
			GetCameraRGBGain,
			ThreadTimingV2Command,
			SetSaveDefectRateInfo,
			SimulateRTCrash,
			SetupLogFunction,
			AddSensorFilePath,
			DeleteMassEditBuffer,
			SetMassEmitterParameters,
			OPCRunTests,
			// the commands of the lane GUI's main window
			AddSensorFilePaths,
			SetRejectFirstParts,
			ConfigureSaveEveryImage,
			SetStandardMachinePartIndices,
			SetCorrelation,
			ConfigureImageAutoSave,
			// the set-up screens' commands
			SetSensorRejecter,
			GetLightMeterAdjustment,
			SetSimulatedDataValue,
			SetupNSI,
			SetAutoLearnGlobalSettings,
			SetupSkipNextParts,
			DumpQueuedLogs,
			// the mass sensors' controller
			SetMassControllerTriggerLock,
			SetupLogging,
			SetMassAcquisitionRate,
			MassNVRam,
			// the forced reject screen
			SetupForcedRejectInspectionList,
			StartForcedReject,
			ConfigureSimulatedInspectionFailureForcing,
			SetMassSensorGains
		}

		/// <summary>The emitters of a mass sensor: which are on (1 inner, 2 middle, 4 outer) and their DAC values.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct MassEMitterData
		{
			public int SensorIndex;
			public int Enables;
			public int DAC1, DAC2, DAC3, DAC4;
		}

		public unsafe int SetMassEmitterParameters(int sensorIndex, MassEMitterData data)
		{
			return SendMessage(_objectID, (int) Commands.SetMassEmitterParameters, (IntPtr) (&data), typeof (MassEMitterData), sensorIndex);
		}

		/// <summary>Deletes an entry of mass tracking's part buffer.</summary>
		public int DeleteMassEditBuffer(int setIndex, int bufferIndex, int partID, int sensorIndex)
		{
			int[] entry = { setIndex, bufferIndex, partID, sensorIndex };
			byte[] data = new byte[entry.Length * sizeof(int)];
			Buffer.BlockCopy(entry, 0, data, 0, data.Length);
			return SendMessage(_objectID, (int) Commands.DeleteMassEditBuffer, data, setIndex, bufferIndex);
		}

		public enum AutoSaveFilenameMode
		{
			FilenameIncludesDateTime,
			DefaultName
		}

		public enum AutoSaveRegisterMode
		{
			Disabled,
			SensorRegister
		}

		public enum QueuedLogs
		{
			DISPLAY_AND_WRITE_TO_FILE
		}

		public enum SimulatedDataValue
		{
			MASS_SENSOR_DATA
		}

		/// <summary>The simulated data of a part that the real-time process reports to the views as the part passes.</summary>
		public class SimDataArray
		{
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct GainRGB
		{
			public int GainRed;
			public int GainGreen;
			public int GainBlue;
		}

		/// <summary>
		/// An integer feature of a camera (the exposure): its value, its range and how reading it
		/// went.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct CameraIntFeatureInfo
		{
			public enum ResultCode
			{
				OK,
				NotSupported,
				OutOfRange,
				Failed
			}

			public ResultCode Result;
			public int Value;
			public int Min;
			public int Max;
		}

		public override void CallbackMessageHandler(object Sender, MCHandleMessageEventArgs Args)
		{
			NotifyViews(Args.Message);
			Args.Handled = true;
		}

		public int CompleteAllParts()
		{
			return SendMessage(_objectID, (int) Commands.CompleteAllParts, 0);
		}

		public int GoOffline()
		{
			return SendMessage(_objectID, (int) Commands.GoOffline, 0);
		}

		public int GoOnline()
		{
			return SendMessage(_objectID, (int) Commands.GoOnline, 0);
		}

		public int NotifyPartProgramChanged()
		{
			return SendMessage(_objectID, (int) Commands.NotifyPartProgramChanged, 0);
		}

		public int NotifyPreparingSupportPackage()
		{
			return SendMessage(_objectID, (int) Commands.NotifyPreparingSupportPackage, 0);
		}

		public int PrepareForShutdown()
		{
			return SendMessage(_objectID, (int) Commands.PrepareForShutdown, 0);
		}

		public int StartOPCServices()
		{
			return SendMessage(_objectID, (int) Commands.StartOPCServices, 0);
		}

		/// <summary>Starts (or stops) the real-time process's OPC test runs; pArgs: the test settings (nSize bytes).</summary>
		public int OPCRunTests(IntPtr pArgs, int nSize)
		{
			return SendSizedMessage(_objectID, (int) Commands.OPCRunTests, pArgs, nSize, 0);
		}

		public int StopForcedReject()
		{
			return SendMessage(_objectID, (int) Commands.StopForcedReject, 0);
		}

		public int StopRejectConfirmCalibration()
		{
			return SendMessage(_objectID, (int) Commands.StopRejectConfirmCalibration, 0);
		}

		public int UnloadPart()
		{
			return SendMessage(_objectID, (int) Commands.UnloadPart, 0);
		}

		public int ClearLightMeter(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.ClearLightMeter, sensorIndex);
		}

		public int ClearSensorDataFiles(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.ClearSensorDataFiles, sensorIndex);
		}

		public int ClearStockChangeFlag(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.ClearStockChangeFlag, sensorIndex);
		}

		public int StartMassCalibrationMode(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.StartMassCalibrationMode, sensorIndex);
		}

		public int StartOfflineImaging(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.StartOfflineImaging, sensorIndex);
		}

		public int StopOfflineImaging(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.StopOfflineImaging, sensorIndex);
		}

		public int StartOfflineTriggerCalibration(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.StartOfflineTriggerCalibration, sensorIndex);
		}

		public int StopOfflineTriggerCalibration(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.StopOfflineTriggerCalibration, sensorIndex);
		}

		public int StartRejectConfirmCalibration(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.StartRejectConfirmCalibration, sensorIndex);
		}

		public int WhiteBalance(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.WhiteBalance, sensorIndex);
		}

		public int SetCameraGain(int sensorIndex, int gain)
		{
			return SendMessage(_objectID, (int) Commands.SetCameraGain, sensorIndex, gain);
		}

		public int SetCameraOffset(int sensorIndex, int offset)
		{
			return SendMessage(_objectID, (int) Commands.SetCameraOffset, sensorIndex, offset);
		}

		public int SetMuxCamera(int sensorIndex, int mux)
		{
			return SendMessage(_objectID, (int) Commands.SetMuxCamera, sensorIndex, mux);
		}

		public CameraIntFeatureInfo.ResultCode SetCameraExposure(int sensorIndex, int exposure)
		{
			return (CameraIntFeatureInfo.ResultCode) SendMessage(_objectID, (int) Commands.SetCameraExposure, sensorIndex, exposure);
		}

		public int EnableCameraGainForDualSnap(int sensorIndex, int gain)
		{
			return SendMessage(_objectID, (int) Commands.EnableCameraGainForDualSnap, sensorIndex, gain);
		}

		public int SetSensorFileMode(int sensorIndex, int mode)
		{
			return SendMessage(_objectID, (int) Commands.SetSensorFileMode, sensorIndex, mode);
		}

		public int SimulateMissedAcquisitions(int sensorIndex, int count)
		{
			return SendMessage(_objectID, (int) Commands.SimulateMissedAcquisitions, sensorIndex, count);
		}

		public int SetRejectorDisable(int sensorIndex, bool disable)
		{
			return SendMessage(_objectID, (int) Commands.SetRejectorDisable, sensorIndex, disable ? 1 : 0);
		}

		/// <summary>The rejecter (0-based) that fires for the sensor's bad parts.</summary>
		public int SetSensorRejecter(int sensorIndex, int rejecter0)
		{
			return SendMessage(_objectID, (int) Commands.SetSensorRejecter, sensorIndex, rejecter0);
		}

		/// <summary>The light meter's correction (a factor, 0: none) of each sensor's lighting.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct LightMeterAdjustment
		{
			public double Adjustment1, Adjustment2, Adjustment3, Adjustment4, Adjustment5, Adjustment6, Adjustment7, Adjustment8;
		}

		public int GetLightMeterAdjustment(out LightMeterAdjustment adjustment)
		{
			return SendMessage(_objectID, (int) Commands.GetLightMeterAdjustment, 0, out adjustment);
		}

		/// <summary>A simulated sensor's value (backlight: its backlight value, else its part value); enable: simulate it.</summary>
		public unsafe int SetSimulatedDataValue(bool backlight, int sensorIndex, int value, bool enable)
		{
			int* data = stackalloc int[] { backlight ? 1 : 0, sensorIndex, value, enable ? 1 : 0 };
			return SendMessage(_objectID, (int) Commands.SetSimulatedDataValue, (IntPtr) data, typeof (SetupWords4));
		}

		/// <summary>A set-up command (a letter and its data) for an NSI sensor's interface.</summary>
		public unsafe int SetupNSI(int sensorIndex, char command, int setupData)
		{
			int* data = stackalloc int[] { sensorIndex, command, setupData, 0 };
			return SendMessage(_objectID, (int) Commands.SetupNSI, (IntPtr) data, typeof (SetupWords4));
		}

		/// <summary>Four words of a set-up message.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct SetupWords4
		{
			public int Word0, Word1, Word2, Word3;
		}

		/// <summary>The processing of the next parts after an extended I/O trigger (alternate part processing).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct SkipNextPartsData
		{
			public bool ProcessPartsActive;
			public int NumberOfPartsToSkip;
			public bool SkipStatisticsProcessing;
			public bool SkipConsecutiveDefectProcessing;
			public bool ForceRejectParts;
			public bool GenerateReport;
			public int RejecterForForced;
			/// <summary>The background progress task the real-time process reports on (-1: none).</summary>
			public int ProgressID;
			public bool CancelRequested;
		}

		public unsafe int SetupSkipNextParts(SkipNextPartsData data)
		{
			return SendMessage(_objectID, (int) Commands.SetupSkipNextParts, (IntPtr) (&data), typeof (SkipNextPartsData), 0);
		}

		public unsafe int SetAutoLearnGlobalSettings(AutoLearnGlobalSettings settings)
		{
			return SendMessage(_objectID, (int) Commands.SetAutoLearnGlobalSettings, (IntPtr) (&settings), typeof (AutoLearnGlobalSettings), 0);
		}

		public int SetRejectMissedAcquisitions(int sensorIndex, bool reject)
		{
			return SendMessage(_objectID, (int) Commands.SetRejectMissedAcquisitions, sensorIndex, reject ? 1 : 0);
		}

		public int SetDefectDBEnabled(int enabled)
		{
			return SendMessage(_objectID, (int) Commands.SetDefectDBEnabled, enabled);
		}

		public int SetExtIOGenericOutputs(int outputs)
		{
			return SendMessage(_objectID, (int) Commands.SetExtIOGenericOutputs, outputs);
		}

		public int SetLogonData(int userID)
		{
			return SendMessage(_objectID, (int) Commands.SetLogonData, userID);
		}

		public int SetLogonData(UserID userID) { return SetLogonData(userID.ID); }

		public int SetPartProgramID(int programID)
		{
			return SendMessage(_objectID, (int) Commands.SetPartProgramID, programID);
		}

		public int SetCavityDumpEnabled(bool enabled)
		{
			return SendMessage(_objectID, (int) Commands.SetCavityDumpEnabled, enabled);
		}

		public int DumpQueuedLogs(QueuedLogs mode, string reason)
		{
			return SendMessage(_objectID, (int) Commands.DumpQueuedLogs, System.Text.Encoding.UTF8.GetBytes(reason), (int) mode, 0);
		}

		public int SetPPCalibrationEnabled(bool enabled)
		{
			return SendMessage(_objectID, (int) Commands.SetPPCalibrationEnabled, enabled);
		}

		public int SetDefectDBEnabled_async(bool enabled)
		{
			return SendMessage(_objectID, (int) Commands.SetDefectDBEnabled_async, enabled);
		}

		public int SetRandomDefectsEnabled(bool enabled)
		{
			return SendMessage(_objectID, (int) Commands.SetRandomDefectsEnabled, enabled);
		}

		public int SetSaveDefectImagesEnabled(bool enabled)
		{
			return SendMessage(_objectID, (int) Commands.SetSaveDefectImagesEnabled, enabled);
		}

		public int SetDefectDBPath(string path)
		{
			return SendMessage(_objectID, (int) Commands.SetDefectDBPath, path);
		}

		public int SetDefectDataFile(string path)
		{
			return SendMessage(_objectID, (int) Commands.SetDefectDataFile, path);
		}

		public int SetPartProgramName(string name)
		{
			return SendMessage(_objectID, (int) Commands.SetPartProgramName, name);
		}

		public int SetMachinePartName(int ndxMachinePart, string name)
		{
			return SendMessage(_objectID, (int) Commands.SetMachinePartName, name, ndxMachinePart, 0);
		}

		public int SetMachinePartName(MPJoseIndex ndxMachinePart, string name) { return SetMachinePartName(ndxMachinePart.Index, name); }

		/// <summary>
		/// The revision travels as major in the high and minor in the low 16 bits of Param2.
		/// </summary>
		public int SetPartProgramInfo(int programID, int revisionMajor, int revisionMinor)
		{
			return SendMessage(_objectID, (int) Commands.SetPartProgramInfo, programID, (revisionMajor << 16) | (revisionMinor & 0xFFFF));
		}

		/// <summary>
		/// A bit for each simulated sensor; 0: none is simulated.
		/// </summary>
		public int GetSimulationMode()
		{
			return SendMessage(_objectID, (int) Commands.GetSimulationMode, 0);
		}

		public int GetCameraConnectionSpeed_MBitPerSecond(int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.GetCameraConnectionSpeed_MBitPerSecond, sensorIndex);
		}

		public int GetCameraExposure(int sensorIndex, out CameraIntFeatureInfo info)
		{
			return SendMessage(_objectID, (int) Commands.GetCameraExposure, sensorIndex, out info);
		}

		public unsafe int SetCameraRGBGain(int sensorIndex, GainRGB gain)
		{
			return SendMessage(_objectID, (int) Commands.SetCameraRGBGain, (IntPtr) (&gain), typeof (GainRGB), sensorIndex);
		}

		public int GetCameraRGBGain(int sensorIndex, out GainRGB gain)
		{
			return SendMessage(_objectID, (int) Commands.GetCameraRGBGain, sensorIndex, out gain);
		}

		/// <summary>
		/// A thread timing request to the real-time kernel; its answer comes back into the request.
		/// </summary>
		public int SendThreadTimingV2Command(IntPtr pRequest, Type requestType)
		{
			return SendMessageInOut(_objectID, (int) Commands.ThreadTimingV2Command, pRequest, requestType, 0, 0);
		}

		public void PostThreadTimingV2Command(IntPtr pRequest, Type requestType)
		{
			PostMessage(_objectID, (int) Commands.ThreadTimingV2Command, pRequest, requestType, 0, 0);
		}

		public int SetSaveDefectRateInfo(Int32 minWriteTimePerPart_ms, Int32 minDelayAfterWrite_ms)
		{
			return SendMessage(_objectID, (int) Commands.SetSaveDefectRateInfo, minWriteTimePerPart_ms, minDelayAfterWrite_ms);
		}

		public int SimulateRTCrash(int mode)
		{
			return SendMessage(_objectID, (int) Commands.SimulateRTCrash, mode);
		}

		/// <summary>
		/// Logs count readings of the sensor to log file number lognum.
		/// </summary>
		public int SetupLogFunction(int count, int lognum, int sensorIndex)
		{
			return SendMessage(_objectID, (int) Commands.SetupLogFunction, BitConverter.GetBytes(sensorIndex), count, lognum);
		}

		/// <summary>
		/// The files (path and filter, "*.bmp") that a sensor reads its images from offline.
		/// </summary>
		public int AddSensorFilePath(int sensorIndex, string path, string filter)
		{
			return SendMessage(_objectID, (int) Commands.AddSensorFilePath, new[] { path, filter }, System.Text.Encoding.Unicode, sensorIndex);
		}
	}
}
