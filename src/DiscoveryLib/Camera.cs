/*
 * Wraps the Corapi acquisition library to find attached cameras, record what each one reports, and
 * run image acquisition on one of them. Static methods open and close the library and keep the
 * local server handle in _hPC. FindCameras sets that handle, fills a DiscoveredCameras table by
 * walking server indices, and then releases it again. A Camera instance finds its server by MAC
 * address, and SetPixelFormat then builds buffers over caller-supplied memory, a transfer that
 * chains those buffers, and a view; Grab, Snap and the trigger methods drive the transfer, and the
 * end-of-frame callback wakes WaitForData. Library errors are reported through a message box
 * (ERRORCHECK) or a log entry (ERRORCHECK_LOGGED), and execution carries on after either.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using static DiscoveryLib.Corapi;
using Logging;
using Misc.Intellispec;
using Misc.Network;
using Misc.Text;
using System.Diagnostics;
using System.Windows.Forms;
using Misc.UtilityClasses;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using PopupDialogLib;
using Environment;
using Selmerix.Localization;

namespace DiscoveryLib
{
	public class Camera : IDisposable
	{
		/// <summary>
		/// Service name used by both copies of ValidateSaperaServiceEnabled, first to set its start
		/// mode and then to start it.
		/// </summary>
		private const string COR_GIGE_SERVER_NAME = "CorGigEServer";
		
		public const int GENIE_NANO_EFFECTIVE_MAX_GAIN		= 18;
		public const int GENIE_NANO_EFFECTIVE_MAX_BLACK_LEVEL = 125;

		/// <summary>
		/// Byte stride between consecutive image buffers in the caller's memory block: 1228800 =
		/// 640 * 480 * 4, so each 640 x 480 buffer created in SetPixelFormat gets four bytes per
		/// pixel of space.
		/// </summary>
		public const int IMAGE_BUFFER_SIZE = 1228800;

		/// <summary>
		/// Static so that the delegate passed to native code in RegisterServerEvents stays
		/// referenced and is not garbage-collected while the library can still call it.
		/// </summary>
		static SapServerNotifyCallbackType _saperaServerNotifyCallback;
		/// <summary>
		/// Kept in a field for the same reason: the delegate registered on the transfer in
		/// SetPixelFormat has to outlive that registration.
		/// </summary>
		EndOfFrameCallbackType _endOfFrameCallback;
		/// <summary>
		/// Set by EndOfFrameCallback, reset by ArmForNextTrigger, and waited on by WaitForData;
		/// being manual-reset, it stays signalled until it is re-armed.
		/// </summary>
		ManualResetEvent _endOfFrameEvent;
		/// <summary>
		/// Server handle for this camera, looked up by index in the constructor and released in
		/// Dispose.
		/// </summary>
		IntPtr _hCamera;
		/// <summary>
		/// Acquisition device handle on which every feature read and write of this instance is
		/// made.
		/// </summary>
		IntPtr _hAcq;
		/// <summary>
		/// One buffer handle per image slot; slot 0 is the transfer's first destination and the
		/// others are appended after it.
		/// </summary>
		IntPtr[] _hBuf;
		/// <summary>
		/// Zero until SetPixelFormat creates the transfer; Cleanup frees it and sets it back to
		/// zero.
		/// </summary>
		IntPtr _hXfer;
		IntPtr _hDisplay;
		/// <summary>
		/// View over _hBuf[0], refreshed on every end-of-frame callback.
		/// </summary>
		IntPtr _hView;
		int _numOfBuffers;
		/// <summary>
		/// Caller-owned memory: buffer i starts at _imageBuffs + i * IMAGE_BUFFER_SIZE, so the
		/// block must hold at least _numOfBuffers * IMAGE_BUFFER_SIZE bytes.
		/// </summary>
		unsafe byte* _imageBuffs;
		IntPtr _hDisplayWnd;

		/// <summary>
		/// Local server handle shared by every instance. InitCameras sets it and ReleaseCameras
		/// clears it, and it is used to create buffers, the display, the view and file objects, so
		/// InitCameras must run before a Camera is built or Save is called.
		/// </summary>
		static IntPtr _hPC;

		FeatureValue _pixelFormat;
		
		public enum ResultCode
		{
			_undefined,
			eOK,
			eFeatureNotAvailable,
			eNotImplemented,
			eCorecoError,
			eError
		};

		/// <summary>
		/// Integer limits and current value of one device feature, filled by CorGetRange.
		/// </summary>
		public struct CorRangeStructInt
		{
			public int min;
			public int max;
			public int inc;
			public int value;
		}

		/// <summary>
		/// Fixed 64-slot table filled by DiscoverCameras; only the first NumberOfCameras entries
		/// hold current data.
		/// </summary>
		public class DiscoveredCameras
		{
			public int NumberOfCameras;
			public CameraData[] Data;

			public DiscoveredCameras()
			{
				// Each slot gets its own 6-byte MAC array here because CameraData is a struct and
				// DiscoverCameras writes bytes straight into that array.
				Data = new CameraData[64];
				for (int count = 0; count < 64; ++count)
				{
					Data[count].MACAddress	= new byte[6];
					Data[count].IPAddress	= 0;
				}
			}

			/// <summary>
			/// Runs an external device manager over all cameras and takes the appearance of its
			/// report file to mean that firmware was changed. In that case it waits for the cameras
			/// to answer again, aiming for the NumberOfCameras count from the last discovery.
			/// </summary>
			public void CheckCameraFirmware()
			{
				bool continue_execution = true;

				string genieDir = System.Environment.GetEnvironmentVariable("GENIEDIR");
				// When GENIEDIR is unset, it is set for this process only and read back so the
				// paths below use it.
				if (genieDir == null) 
				{
					//set the variable
					System.Environment.SetEnvironmentVariable("GENIEDIR", "C:\\DALSA\\GENIE");
					genieDir = System.Environment.GetEnvironmentVariable("GENIEDIR");
				}

				string genieReportFile = genieDir + "\\bin\\report.txt";
				FileInfo fileInfo = new FileInfo(genieReportFile);
				// Removes an old report so that finding one afterwards can only come from this
				// run.
				if (fileInfo.Exists) fileInfo.Delete();

				//inform the user, we'll be checking the firmware now
				PMessageBoxNonModal infoMessageBox = new PMessageBoxNonModal();
				infoMessageBox.SetPreferredTopOffset(50);
				infoMessageBox.Show(
					Msg.S(Str.The_system_is_checking_camera_firmware_for_proper_revision_.Dflt),
					Msg.F(Str.Please_Wait_.Dflt), 
					MessageBoxIcon.Asterisk);

				//run the firmware checker
				string exeName = genieDir + "\\bin\\CorDeviceManager.exe";
				string exeArgs = "/bcor_ara_x /f";  //select all cameras, refresh camera lists

				// If the process fails to start, the error is shown and the reset wait below is
				// skipped.
				if (!ProcessUtility.RunProcessWait(exeName, exeArgs))
				{
					RecursiveMsgList msgs = new RecursiveMsgList();
					msgs.Add(SpacingMsg.NewLine);
					msgs.Add(SpacingMsg.NewLine);
					msgs.Add(Msg.S(Str.Camera_firmware_check_failed_to_start_.Dflt));
					PMessageBox.Show(msgs, MessageBoxIcon.Error);
					continue_execution = false;
				}

				//close the message box
				infoMessageBox.Close();
				infoMessageBox = null;

				//give a little time for the UI to catch up. Not sure why this is necessary, 
				//	but otherwise the messagebox continues to be displayed briefly
				Thread.Sleep(1000);

				//refresh the file info
				fileInfo.Refresh();
				// Exists reflects the Refresh call just above, because FileInfo caches the state
				// it had when created.
				if (continue_execution)
				{
					//did it actually do something?
					if (fileInfo.Exists)
					{
						//yes
						RecursiveMsgList msgs = new RecursiveMsgList();
						msgs.Add(Msg.S(Str.Camera_firmware_was_updated_Please_wait_while_the_cameras_are_reset_.Dflt));

						//tell the user what we're doing
						PMessageBoxNonModal resetMsgBox = new PMessageBoxNonModal();
						resetMsgBox.Show( msgs, Msg.F(Str.Please_Wait_.Dflt), MessageBoxIcon.Information );

						//wait up to 180 seconds for the cameras to come back
						int numberOfRespondingCameras = 0;
						bool camerasResponding = false;
						int elapsedTimeSeconds = 0;

						// Polls once a second for up to 180 tries. For example, with 4 cameras
						// discovered, 3 answering for 10 s and then 4, it exits after about 10 s;
						// with NumberOfCameras at 0 the test can never pass, so it waits the full
						// 180 s and reports a timeout.
						while (!camerasResponding && elapsedTimeSeconds < 180)
						{
							//give 'em a chance
							numberOfRespondingCameras = Camera.NumberOfCamerasResponding();
							if (numberOfRespondingCameras >= NumberOfCameras && NumberOfCameras != 0) camerasResponding = true;
							else
							{
								Thread.Sleep(1000);
								++elapsedTimeSeconds;
							}
						}

						//done waiting
						resetMsgBox.Close();
						resetMsgBox = null;

						if (!camerasResponding)
						{
							RecursiveMsgList newMsg = new RecursiveMsgList();
							newMsg.Add(SpacingMsg.NewLine);
							newMsg.Add(SpacingMsg.NewLine);
							newMsg.Add(Msg.S(Str.Resetting_the_cameras_timed_out_before_succeeding_.Dflt));
							newMsg.Add(Msg.S(Str.Please_reset_the_camera_hardware_manually_.Dflt));
							PMessageBox.Show(newMsg);
						}
					}
				}
			}
			
			/// <summary>
			/// For each discovered camera, checks that its model is listed in the models
			/// configuration file and that the file the model names exists; problems are added to
			/// msgs as errors.
			/// </summary>
			public void CheckCameraConfigurationFiles(Misc.Text.Message.Recorder msgs)
			{
                // Clears the flag first so that the check below sees only what Load records; an
                // error while loading stops the method before any camera is examined.
                msgs.clearMessageAdded();

				CameraModelsConfigurationFile file = new CameraModelsConfigurationFile();
                file.Load(msgs);
				if (msgs.getErrorMessageAdded())
					return;

				for (int i = 0; i < NumberOfCameras; i++)
				{
					bool exists = true;

					CameraModelsConfigurationFile.CameraModelConfig model = file.FindModel(Data[i].DeviceModelName);
					if (model == null)
					{
						msgs.add(MsgType.Error, Msg.S(Str.The_configuration_data_for_camera_model_R0_is_missing_.Dflt, (Name)Data[i].DeviceModelName));
						exists = false;
					}
					
					//are the camera configuration files present?
					string filename = null;
					if (exists)
					{
						// The per-model file is looked up in the same directory as the models
						// configuration file.
						filename = Path.Combine(Path.GetDirectoryName(file.GetFilePath()),model.CorecoConfigFile);

						if (!File.Exists(filename))
						{
							msgs.add(MsgType.Error, Msg.S(Str.The_configuration_file_R0_for_camera_model_R1_is_missing_.Dflt, (Name)filename, (Name)Data[i].DeviceModelName));
							exists = false;
						}
					}
				}
			}

			/// <summary>
			/// Reads an integer feature by name from each camera and traces the value. A camera
			/// whose server or device handle cannot be obtained is skipped, and the status of the
			/// read itself is ignored.
			/// </summary>
			public unsafe void DumpParameterValue(string parameterName)
			{
				for (int i = 0; i < NumberOfCameras; i++)
				{
					IntPtr hServer = IntPtr.Zero, hAcq = IntPtr.Zero;
					if (Corapi.CorManGetServerByIndex(Data[i].ServerIndex, null, &hServer) == 0)
					{
						if (Corapi.CorAcqDeviceGetHandle(hServer, 0, &hAcq) == 0)
						{
							int value = 0;

							Corapi.CorAcqDeviceGetFeatureValueByName(hAcq, parameterName, &value, sizeof(int));
							DebugOut.TraceLine("Camera: " + Data[i].ToString() + " Packet Size: " + value);
						}
					}
				}
			}

			/// <summary>
			/// Queries each camera's link speed and traces every result. If any camera reports
			/// under 1000 Mbit/s, it logs errors and shows a dialog. Map keys are table positions;
			/// values are the speed, -99 when the feature is unsupported, or -1 for other failures,
			/// and the negative markers are never counted as slow.
			/// </summary>
			public static void CheckConnectionSpeed(DiscoveredCameras cameras)
			{
				DebugOut.TraceLine("Checking Camera Connection Speeds...");

				Dictionary<int, int> connectionSpeedsList = new Dictionary<int, int>();
				int countbadCameras = 0;

				Misc.Text.Message.Recorder msgs = new Misc.Text.Message.Recorder();

				//get the connection speed of each camera
				for (int count = 0; count < cameras.NumberOfCameras; ++count)
				{
					int bitspersecond1000;

					GetFeatureValueStatus getConnectionSpeedStatus = CorApiHelpers.GetCameraConnectionSpeed_MBitPerSecond(cameras.Data[count].ServerIndex, out bitspersecond1000, msgs);

					if (getConnectionSpeedStatus == GetFeatureValueStatus.Success)
					{
						connectionSpeedsList.Add(count, bitspersecond1000);

						if (bitspersecond1000 < 1000)
						{
							countbadCameras++;
						}
					}
					else
					{
						// Example: speeds of 1000, 100 and "unsupported" give {0:1000, 1:100,
						// 2:-99} with one slow camera, listed in the dialog as camera 2 (position
						// + 1).
						int slow = getConnectionSpeedStatus == GetFeatureValueStatus.FeatureNotSupported ? -99 : -1;

						connectionSpeedsList.Add(count, slow);
					}
				}

				msgs.writeToLog();

				//record the connections of the slow speed cameras
				MsgFList_ItemList details = new MsgFList_ItemList();
				
				foreach (KeyValuePair<int, int> entry in connectionSpeedsList)
				{
					if (entry.Value >= 0)
					{
						DebugOut.TraceLine("Camera #" + entry.Key + ": connection speed: " + entry.Value + " MBit / second");
						if (entry.Value < 1000)
						{
							details.AddLine(Msg.F(Str.Camera_R0.Dflt, entry.Key + 1), Msg.F(Str.R0_MBit_second.TransferSpeed, entry.Value));
						}
					}
					else if(entry.Value == -99)
					{
						DebugOut.TraceLine("Camera #" + entry.Key + ": get connection speed not suppoted.");
					}
					else
					{
						DebugOut.TraceLine("Camera #" + entry.Key + ": error getting connection speed.");
					}
				}

				//display an error message if there are any slow cameras
				if (countbadCameras > 0)
				{
					Misc.Text.Message.Recorder slowmsgs = new Misc.Text.Message.Recorder();

					slowmsgs.add(MsgType.Error, Msg.S(Str.The_following_cameras_are_not_connected_at_the_correct_speed_R0_MBit_per_second_This_will_cause_improper_.operation_.Dflt, 1000));

					// The logged list walks every entry in the map, while the dialog's details
					// hold only the entries below 1000.
					foreach (KeyValuePair<int, int> entry in connectionSpeedsList)
					{
						Name ipMac = (Name)cameras.Data[entry.Key].ShowAddressing();

						slowmsgs.add(MsgType.Error, Msg.S(Str.Camera_R0_R1_is_connected_at_R2_MBit_per_second_.Dflt, entry.Key + 1, ipMac, entry.Value));
					}
					
					slowmsgs.writeToLog();

					RecursiveMsgList msgs1 = new RecursiveMsgList();
					msgs1.Add(Msg.S(Str.The_following_cameras_are_not_connected_at_the_correct_speed_R0_MBit_per_second_This_will_cause_improper_.operation_.Dflt, 1000));
					msgs1.Add(SpacingMsg.NewLine);
					msgs1.Add(SpacingMsg.NewLine);
					msgs1.Add(details);
					msgs1.Add(SpacingMsg.NewLine);
					msgs1.Add(SpacingMsg.NewLine);
					msgs1.Add(Msg.S(Str.Please_check_the_cabling_.Dflt));

					PMessageBox.Show(msgs1);	
				}

				DebugOut.TraceLine("DONE Checking Camera Connection Speeds.");
			}

			/// <summary>
			/// Sets the service start mode to Automatic and then starts it with a 30 s timeout.
			/// Each check that trips adds the same message pair and clears the result, and all
			/// collected messages are shown in one dialog.
			/// </summary>
			public static bool ValidateSaperaServiceEnabled()
			{
				bool coreServiceEnabled = true;

				RecursiveMsgList msgs = new RecursiveMsgList();

				string errMsg;
				if (!ServiceHelpers.ServiceStartModeUpdate(COR_GIGE_SERVER_NAME, "Automatic", out errMsg))
				{
					msgs.Add(Msg.S(Str.Unable_to_start_CorGigEServer_.Dflt));
					msgs.Add(SpacingMsg.Spaces(2));
					msgs.Add(Msg.S(Str.This_will_cause_improper_system_operation_.Dflt));
					msgs.Add(SpacingMsg.NewLine);
					msgs.Add(SpacingMsg.Spaces(2));
					coreServiceEnabled = false;
				}

				const int SVC_TIMEOUT_MS = 30000;   //30 seconds
				if (ServiceHelpers.StartService(COR_GIGE_SERVER_NAME, SVC_TIMEOUT_MS))
				{
					msgs.Add(Msg.S(Str.Unable_to_start_CorGigEServer_.Dflt));
					msgs.Add(SpacingMsg.Spaces(2));
					msgs.Add(Msg.S(Str.This_will_cause_improper_system_operation_.Dflt));
					msgs.Add(SpacingMsg.NewLine);
					msgs.Add(SpacingMsg.Spaces(2));
					coreServiceEnabled = false;
				}

				if (!coreServiceEnabled)
				{
					PMessageBox.Show(msgs, Msg.F_Caps(Str.Configuration.Dflt));
				}
			
				return coreServiceEnabled;
			}
		}

		/// <summary>
		/// Identity and geometry of one discovered camera as read by DiscoverCameras. Width and
		/// height keep min, increment and current value; the offsets also keep a max.
		/// </summary>
		public struct CameraData
		{
			public bool				IsColor;

		    public PixelEncodingTypes PixelEncodingType;
			
			public string			DeviceModelName;
			public byte[]			MACAddress;
			public UInt32			IPAddress;
			public int				SensorWidth;
			public int				SensorHeight;
			public int				FOVWidth;
			public int				FOVHeight;
			public int				FOVWidthMin;
			public int				FOVHeightMin;
			public int				FOVWidthInc;
			public int				FOVHeightInc;
			public int				ServerIndex;
			public int				XOffset;
			public int				XOffsetMin;
			public int				XOffsetMax;
			public int				XOffsetInc;
			public int				YOffset;
			public int				YOffsetMin;
			public int				YOffsetMax;
			public int				YOffsetInc;

			public override string ToString()
			{
				// Example: model "ModelX" with a 640 x 480 colour sensor gives 'ModelX' [640x480
				// Color].
				return "'" + DeviceModelName + "' [" + SensorWidth + "x" + SensorHeight + " " + ((IsColor) ? "Color" : "Grayscale") + "]";
			}

			public string ShowAddressing()
			{
				// ServerIndex here is the library server index, not the position in the
				// DiscoveredCameras table.
				return "Camera " + this.ServerIndex + ": IP Address " + IPAddressToString(this.IPAddress) + ", MAC Address " + Camera.MacAddressToString(this.MACAddress);
			}
		}

		/// <summary>
		/// Case-sensitive ordinal substring test on the model name.
		/// </summary>
		public static bool IsGenieTSCamera(string cameraModel)
		{
			return cameraModel.Contains("Genie TS");
		}

		public static bool IsGenieNanoCamera(string cameraModel)
		{
			return cameraModel.Contains("Nano");
		}

		/// <summary>
		/// Opens the server by index, reads DeviceModelName (at most 80 characters) and applies the
		/// string test. Returns false when the server lookup fails; the status of the device-handle
		/// call is ignored.
		/// </summary>
		public static unsafe bool IsGenieTSCamera(int serverIndex)
		{
			bool isTSModel = false;

			IntPtr hServer = IntPtr.Zero;
			if (Corapi.CorManGetServerByIndex(serverIndex, null, &hServer) == 0)
			{
				StringBuilder model = new StringBuilder(256);
				IntPtr hAcq = IntPtr.Zero;

				Corapi.CorAcqDeviceGetHandle(hServer, 0, &hAcq);
				Corapi.CorAcqDeviceGetFeatureValueByName(hAcq, "DeviceModelName", model, 80);
				
				isTSModel = IsGenieTSCamera(model.ToString());

				if (hAcq != IntPtr.Zero)
				{
					Corapi.CorAcqDeviceRelease(hAcq);
				}

				if (hServer != IntPtr.Zero)
				{
					Corapi.CorManReleaseServer(hServer);
				}
			}

			return isTSModel;
		}

		/// <summary>
		/// Finds the server index whose MAC matches and throws if there is none, then takes the
		/// server and device handles. SetPixelFormat(RGB_32BIT) then builds the whole acquisition
		/// chain, so _hPC and the image memory must already be valid.
		/// </summary>
		unsafe public Camera(byte[] macAddress, byte* imageBuffs, int numOfBuffers, IntPtr hDisplayWnd)
		{
			_imageBuffs = imageBuffs;
			_numOfBuffers = numOfBuffers;
			_hDisplayWnd = hDisplayWnd;

			int index = CameraIndex(macAddress);

			if (index == -1)
			{
				throw new Exception("Camera with MAC address " + MacAddressToString(macAddress) + " could not be created!");
			}

			// The delegate and the event must exist before SetPixelFormat, which registers the
			// callback.
			_endOfFrameCallback = new EndOfFrameCallbackType(EndOfFrameCallback);
			_endOfFrameEvent = new ManualResetEvent(false);
			// Allocated before SetPixelFormat because Cleanup, called there first, walks this
			// array.
			_hBuf = new IntPtr[numOfBuffers];

			// The handle fields belong to a movable object, so each one is pinned while native
			// code writes into it.
			fixed (IntPtr* ptr = &_hCamera)
			{
				ERRORCHECK(CorManGetServerByIndex(index, null, ptr));
			}

			fixed (IntPtr* ptr = &_hAcq)
			{
				ERRORCHECK(CorAcqDeviceGetHandle(_hCamera, 0, ptr));
			}

			SetPixelFormat(FeatureValue.RGB_32BIT);
		}

		public void Grab()
		{
			//acquire continuously
			ERRORCHECK(CorXferStart(_hXfer, uint.MaxValue));
		}

		public void Stop()
		{
			ERRORCHECK(CorXferStop(_hXfer));
		}

		/// <summary>
		/// True if a frame end was signalled within msTimeout ms. Because the event is
		/// manual-reset, a frame signalled earlier still counts until ArmForNextTrigger resets it.
		/// </summary>
		public bool WaitForData(int msTimeout)
		{
			return _endOfFrameEvent.WaitOne(msTimeout, false);
		}

		public void Snap()
		{
			//acquire a single frame
			ERRORCHECK(CorXferStart(_hXfer, 1));
		}

		/// <summary>
		/// Frees the transfer first, since it was built over the buffers, then each buffer, then
		/// the view. Each handle is zeroed so that later calls from SetPixelFormat or Dispose skip
		/// whatever is already freed.
		/// </summary>
		void Cleanup()
		{
			if (_hXfer != IntPtr.Zero)
			{
				ERRORCHECK(CorXferFree(_hXfer));
				_hXfer = IntPtr.Zero;
			}

			for (int i = 0; i < _hBuf.Length; i++)
			{
				if (_hBuf[i] != IntPtr.Zero)
				{
					ERRORCHECK(CorBufferFree(_hBuf[i]));
					_hBuf[i] = IntPtr.Zero;
				}
			}

			if (_hView != IntPtr.Zero)
			{
				ERRORCHECK(CorViewFree(_hView));
				_hView = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Called by the library on the end-of-frame event registered in SetPixelFormat: wakes
		/// waiters first, then shows the view, logging any failure.
		/// </summary>
		unsafe int EndOfFrameCallback(void* context, int eventType, int eventCount)
		{
			_endOfFrameEvent.Set();
			ERRORCHECK_LOGGED(CorViewShow(_hView));
			return 0;
		}

		/// <summary>
		/// Writes 1 or 0 to TriggerEnable.
		/// </summary>
		public unsafe void EnableTrigger(bool state)
		{
			int enable = state ? 1 : 0;
			ERRORCHECK(CorAcqDeviceSetFeatureValueByName(_hAcq, "TriggerEnable", &enable, Marshal.SizeOf(enable)));
		}

		/// <summary>
		/// Always turns triggering on before writing the source; the enum value is passed as its
		/// raw int.
		/// </summary>
		public unsafe void SetTriggerSource(TriggerSource source)
		{
			int enable = 1;
			ERRORCHECK(CorAcqDeviceSetFeatureValueByName(_hAcq, "TriggerEnable", &enable, Marshal.SizeOf(enable)));

			int triggerSource = (int)source;
			ERRORCHECK(CorAcqDeviceSetFeatureValueByName(_hAcq, "TriggerSource", &triggerSource, Marshal.SizeOf(triggerSource)));
		}

		/// <summary>
		/// Writing 1 to TriggerSoftware fires one software trigger.
		/// </summary>
		public unsafe void Trigger()
		{
			int trigger = 1;
			ERRORCHECK(CorAcqDeviceSetFeatureValueByName(_hAcq, "TriggerSoftware", &trigger, Marshal.SizeOf(trigger)));
		}

		/// <summary>
		/// Resets the event before selecting the buffer so that WaitForData waits for this frame
		/// and not one signalled earlier; bufferIndex must be in 0.._numOfBuffers-1.
		/// </summary>
		public void ArmForNextTrigger(int bufferIndex)
		{
			_endOfFrameEvent.Reset();
			ERRORCHECK(CorXferSelect(_hXfer, _hAcq, _hBuf[bufferIndex], 0));
		}

		/// <summary>
		/// Creates a feature object on hServer, loads the description of featureName into it, reads
		/// min, max and increment, then reads the current value from the device, and frees the
		/// feature object.
		/// </summary>
		public static unsafe void CorGetRange(IntPtr hServer, IntPtr hAcq, string featureName, out CorRangeStructInt range)
		{
			IntPtr hFeature = IntPtr.Zero;

			// All four fields are zeroed so the out parameter is definitely assigned before its
			// fields are pinned below.
			range.inc = 0;
			range.min = 0;
			range.max = 0;
			range.value = 0;

			ERRORCHECK(CorFeatureNew(hServer, &hFeature));
			ERRORCHECK(CorAcqDeviceGetFeatureInfoByName(hAcq, featureName, hFeature));

			// Taking the address of a field of an out parameter requires fixed, so each field is
			// pinned separately.
			fixed (int* ptr = &range.min)
			{
				ERRORCHECK(CorFeatureGetMin(hFeature, ptr, Marshal.SizeOf(range.min)));
			}

			fixed (int* ptr = &range.max)
			{
				ERRORCHECK(CorFeatureGetMax(hFeature, ptr, Marshal.SizeOf(range.max)));
			}

			fixed (int* ptr = &range.inc)
			{
				ERRORCHECK(CorFeatureGetInc(hFeature, ptr, Marshal.SizeOf(range.inc)));
			}

			fixed (int* ptr = &range.value)
			{
				ERRORCHECK(CorAcqDeviceGetFeatureValueByName(hAcq, featureName, (void*)ptr, Marshal.SizeOf(range.value)));
			}

			CorFeatureFree(hFeature);
		}

		public unsafe void GetRGBGains(out intrgb rgb)
		{
			fixed (int* ptr = &rgb.red)
			{
				ERRORCHECK(CorAcqDeviceGetFeatureValueByName(_hAcq, "GainRed", (void*)ptr, sizeof(int)));
			}

			fixed (int* ptr = &rgb.green)
			{
				ERRORCHECK(CorAcqDeviceGetFeatureValueByName(_hAcq, "GainGreen", (void*)ptr, sizeof(int)));
			}

			fixed (int* ptr = &rgb.blue)
			{
				ERRORCHECK(CorAcqDeviceGetFeatureValueByName(_hAcq, "GainBlue", (void*)ptr, sizeof(int)));
			}
		}

		/// <summary>
		/// Each gain is truncated toward zero and capped at 120, with no lower bound: 130.7 becomes
		/// 120, 45.9 becomes 45 and -3.2 becomes -3.
		/// </summary>
		public unsafe void SetRGBGains(double redGain, double greenGain, double blueGain)
		{
			int red = (int)redGain;
			red = red > 120 ? 120 : red;
			ERRORCHECK(CorAcqDeviceSetFeatureValueByName(_hAcq, "GainRed", &red, Marshal.SizeOf(red)));

			int green = (int)greenGain;
			green = green > 120 ? 120 : green;
			ERRORCHECK(CorAcqDeviceSetFeatureValueByName(_hAcq, "GainGreen", &green, Marshal.SizeOf(green)));

			int blue = (int)blueGain;
			blue = blue > 120 ? 120 : blue;
			ERRORCHECK(CorAcqDeviceSetFeatureValueByName(_hAcq, "GainBlue", &blue, Marshal.SizeOf(blue)));
		}

		/// <summary>
		/// Saves buffer bufferIndex to filename with the "-f bmp" option, through a file object
		/// created on _hPC.
		/// </summary>
		public unsafe void Save(string filename, int bufferIndex)
		{
			IntPtr hFile;
			ERRORCHECK(CorFileNew(_hPC, filename, "w", &hFile));
			ERRORCHECK(CorFileSave(hFile, _hBuf[bufferIndex], "-f bmp"));
			ERRORCHECK(CorFileFree(hFile));
		}

		/// <summary>
		/// Tears down any existing chain, writes PixelFormat to the device, then rebuilds the
		/// chain: buffer 0 over _imageBuffs, a transfer into buffer 0, each further buffer
		/// appended, connect, then the display and a view on buffer 0. The transfer must exist
		/// before anything is appended, and it is connected only after every append.
		/// </summary>
		public unsafe void SetPixelFormat(FeatureValue format)
		{
			_pixelFormat = format;

			Cleanup();

			int pixelFormat = (int)format;
			ERRORCHECK(CorAcqDeviceSetFeatureValueByName(_hAcq, "PixelFormat", &pixelFormat, Marshal.SizeOf(pixelFormat)));

			// Picks one buffer format code for BAYER_RAW8 and the other code for every other
			// format.
			uint bufferFormat = (uint)(format == FeatureValue.BAYER_RAW8 ? 0x01010800 : 0x61092000);

			fixed (IntPtr* ptr = &_hBuf[0])
			{
				ERRORCHECK(CorBufferNewEx(_hPC, 640, 480, bufferFormat, 32, 0, (uint)_imageBuffs, ptr));
			}

			fixed (IntPtr* ptr = &_hXfer)
			{
				ERRORCHECK(CorXferNew(_hCamera, _hAcq, _hBuf[0], null, ptr));
			}

			// Registration failures here and after each append are logged only and do not stop the
			// rebuild.
			ERRORCHECK_LOGGED(CorXferRegisterCallback(_hXfer, 0x800000, _endOfFrameCallback, null));

			for (int i = 1; i < _numOfBuffers; i++)
			{
				fixed (IntPtr* ptr = &_hBuf[i])
				{
					// Example with 3 buffers: buffer 1 starts 1228800 bytes into the block and
					// buffer 2 starts 2457600 bytes in.
					ERRORCHECK(CorBufferNewEx(_hPC, 640, 480, bufferFormat, 32, 0, (uint)(_imageBuffs + i * IMAGE_BUFFER_SIZE), ptr));
				}

				ERRORCHECK(CorXferAppend(_hXfer, _hAcq, _hBuf[i], null));
				ERRORCHECK_LOGGED(CorXferRegisterCallback(_hXfer, 0x800000, _endOfFrameCallback, null));
			}

			ERRORCHECK(CorXferConnect(_hXfer));

			fixed (IntPtr* ptr = &_hDisplay)
			{
				ERRORCHECK(CorDisplayGetHandle(_hPC, 0, ptr));
			}

			fixed (IntPtr* ptr = &_hView)
			{
				ERRORCHECK(CorViewNew(_hPC, _hDisplay, _hBuf[0], 0, ptr));
			}

			// The window handle is passed to the view as a view parameter only when the caller
			// supplied one.
			if (_hDisplayWnd != IntPtr.Zero)
			{
				ERRORCHECK(CorViewSetPrm(_hView, 786436, (int)_hDisplayWnd));
			}
		}

		static Camera()
		{
		}

		/// <summary>
		/// Counts servers whose name contains "Genie_", checking every index from 0 with a
		/// 30-character name buffer; errors are logged only.
		/// </summary>
		public static unsafe int NumberOfCameras()
		{
			int IiNumberOfCameras;
			int IiNumberOfGenieCameras = 0;
			ERRORCHECK_LOGGED(CorManGetServerCount(&IiNumberOfCameras));

			StringBuilder IpGenie1Name = new StringBuilder(30);

			for (int i = 0; i < IiNumberOfCameras; i++)
			{
				ERRORCHECK_LOGGED(CorManGetServerByIndex(i, IpGenie1Name, null));
				string strname = IpGenie1Name.ToString();
				if (strname.IndexOf("Genie_") != -1)
				{
					IiNumberOfGenieCameras++;
				}
			}

			return IiNumberOfGenieCameras;
		}

		/// <summary>
		/// For each server whose name contains "Genie_", opens it by name and counts it only if a
		/// device handle can be obtained. Both handles are then released. CheckCameraFirmware polls
		/// this while cameras reset.
		/// </summary>
		public static unsafe int NumberOfCamerasResponding()
		{
			int IiNumberOfCameras;
			int IiNumberOfCamerasResponding = 0;
			ERRORCHECK_LOGGED(CorManGetServerCount(&IiNumberOfCameras));

			StringBuilder IpGenie1Name = new StringBuilder(30);

			for (int i = 0; i < IiNumberOfCameras; i++)
			{
				ERRORCHECK_LOGGED(CorManGetServerByIndex(i, IpGenie1Name, null));
				string strname = IpGenie1Name.ToString();
				if (strname.IndexOf("Genie_") != -1)
				{
					IntPtr IhServer = IntPtr.Zero;
					int retval = CorManGetServerByName(IpGenie1Name, &IhServer);
					if (retval == 0 && IhServer != IntPtr.Zero)
					{
						IntPtr IhAcq = IntPtr.Zero;
						CorAcqDeviceGetHandle(IhServer, 0, &IhAcq);

						//if I got the Device handle I'll guess it is really there
						if (IhAcq != IntPtr.Zero)
						{
							IiNumberOfCamerasResponding++;
						
							//release the camera handle
							ERRORCHECK(CorAcqDeviceRelease(IhAcq));
						}

						if (IhServer != IntPtr.Zero)
						{
							//release the server
							ERRORCHECK(CorManReleaseServer(IhServer));
						}
					}
				}
			}

			return IiNumberOfCamerasResponding;
		}

		/// <summary>
		/// Same procedure as DiscoveredCameras.CheckConnectionSpeed: speeds are keyed by table
		/// position, with -99 for an unsupported feature and -1 for other failures.
		/// </summary>
		public static void CheckConnectionSpeed(DiscoveredCameras cameras)
		{
			DebugOut.TraceLine("Checking Camera Connection Speeds...");

			Dictionary<int, int> connectionSpeedsList = new Dictionary<int, int>();
			int countbadCameras = 0;

			Misc.Text.Message.Recorder msgs = new Misc.Text.Message.Recorder();

			//get the connection speed of each camera
			for (int count = 0; count < cameras.NumberOfCameras; ++count)
			{
				int bitspersecond1000;

				GetFeatureValueStatus getConnectionSpeedStatus = CorApiHelpers.GetCameraConnectionSpeed_MBitPerSecond(cameras.Data[count].ServerIndex, out bitspersecond1000, msgs);

				if (getConnectionSpeedStatus == GetFeatureValueStatus.Success)
				{
					connectionSpeedsList.Add(count, bitspersecond1000);

					if (bitspersecond1000 < 1000)
					{
						countbadCameras++;
					}
				}
				else
				{
					int slow = getConnectionSpeedStatus == GetFeatureValueStatus.FeatureNotSupported ? -99 : -1;

					connectionSpeedsList.Add(count, slow);
				}
			}

			msgs.writeToLog();

			//record the connections of the slow speed cameras
			MsgFList_ItemList details = new MsgFList_ItemList();

			foreach (KeyValuePair<int, int> entry in connectionSpeedsList)
			{
				if (entry.Value >= 0)
				{
					DebugOut.TraceLine("Camera #" + entry.Key + ": connection speed: " + entry.Value + " MBit / second");
					if (entry.Value < 1000)
					{
						details.AddLine(Msg.F(Str.Camera_R0.Dflt, entry.Key + 1), Msg.F(Str.R0_MBit_second.TransferSpeed, entry.Value));
					}
				}
				else if (entry.Value == -99)
				{
					DebugOut.TraceLine("Camera #" + entry.Key + ": get connection speed not supported.");
				}
				else
				{
					DebugOut.TraceLine("Camera #" + entry.Key + ": error getting connection speed.");
				}
			}

			//display an error message if there are any slow cameras
			if (countbadCameras > 0)
			{
				Misc.Text.Message.Recorder slowmsgs = new Misc.Text.Message.Recorder();

				slowmsgs.add(MsgType.Error, Msg.S(Str.The_following_cameras_are_not_connected_at_the_correct_speed_R0_MBit_per_second_This_will_cause_improper_.operation_.Dflt, 1000));

				foreach (KeyValuePair<int, int> entry in connectionSpeedsList)
				{
					Name ipMac = (Name)cameras.Data[entry.Key].ShowAddressing();

					slowmsgs.add(MsgType.Error, Msg.F(Str.Camera_R0_R1_is_connected_at_R2_MBit_per_second_.Dflt, entry.Key + 1, ipMac, entry.Value));
				}

				slowmsgs.writeToLog();

				RecursiveMsgList slowCamerasMsg = new RecursiveMsgList();
				slowCamerasMsg.Add(Msg.S(Str.The_following_cameras_are_not_connected_at_the_correct_speed_R0_MBit_per_second_This_will_cause_improper_.operation_.Dflt, 1000));
				slowCamerasMsg.Add(SpacingMsg.NewLine);
				slowCamerasMsg.Add(SpacingMsg.NewLine);
				slowCamerasMsg.Add(details);
				slowCamerasMsg.Add(SpacingMsg.NewLine);
				slowCamerasMsg.Add(SpacingMsg.NewLine);
				slowCamerasMsg.Add(Msg.S(Str.Please_check_the_cabling_.Dflt));

				PMessageBox.Show(slowCamerasMsg);
			}

			DebugOut.TraceLine("DONE Checking Camera Connection Speeds.");
		}

		/// <summary>
		/// Same two-step start-mode and start check as the copy inside DiscoveredCameras, with one
		/// combined dialog when either step trips.
		/// </summary>
		public static bool ValidateSaperaServiceEnabled()
		{
			bool coreServiceEnabled = true;

			RecursiveMsgList msgs = new RecursiveMsgList();

			string errMsg;
			if (!ServiceHelpers.ServiceStartModeUpdate(COR_GIGE_SERVER_NAME, "Automatic", out errMsg))
			{
				msgs.Add(Msg.S(Str.Unable_to_start_CorGigEServer_.Dflt));
				msgs.Add(SpacingMsg.Spaces(2));
				msgs.Add(Msg.S(Str.This_will_cause_improper_system_operation_.Dflt));
				msgs.Add(SpacingMsg.NewLine);
				msgs.Add(SpacingMsg.Spaces(2));
				coreServiceEnabled = false;
			}

			const int SVC_TIMEOUT_MS = 30000;   //30 seconds
			if (ServiceHelpers.StartService(COR_GIGE_SERVER_NAME, SVC_TIMEOUT_MS))
			{
				msgs.Add(Msg.S(Str.Unable_to_start_CorGigEServer_.Dflt));
				msgs.Add(SpacingMsg.Spaces(2));
				msgs.Add(Msg.S(Str.This_will_cause_improper_system_operation_.Dflt));
				msgs.Add(SpacingMsg.NewLine);
				msgs.Add(SpacingMsg.Spaces(2));
				coreServiceEnabled = false;
			}

			if (!coreServiceEnabled)
			{
				PMessageBox.Show(msgs, Msg.F_Caps(Str.Configuration.Dflt));
			}

			return coreServiceEnabled;
		}

		/// <summary>
		/// Returns the library server index, not the table position, whose MAC feature equals the
		/// formatted address, or -1. It scans indices 1 through NumberOfCameras inclusive, and the
		/// test is an exact string match such as "00-01-0D-A2-3B-4C".
		/// </summary>
		public static unsafe int CameraIndex(byte[] macAddress)
		{
			int numberOfCameras = NumberOfCameras();

			for (int count = 1; count <= numberOfCameras; count++)
			{
				IntPtr IhServer;
				ERRORCHECK(CorManGetServerByIndex(count, null, &IhServer));

				if (IhServer != IntPtr.Zero)
				{
					IntPtr hAcq;
					ERRORCHECK(CorAcqDeviceGetHandle(IhServer, 0, &hAcq));

					StringBuilder deviceMacAddressValue = new StringBuilder(64);
					// IsGenieTSCamera(count) opens the same server again by index to decide which
					// MAC feature name to read.
					ERRORCHECK(Corapi.CorAcqDeviceGetFeatureValueByName(hAcq, IsGenieTSCamera(count) ? "deviceMacAddress" : "MACAddress", deviceMacAddressValue, deviceMacAddressValue.Capacity));
					
					string MacAddressString = Camera.MacAddressToString(macAddress);

					ERRORCHECK_LOGGED(CorAcqDeviceRelease(hAcq));
					
					if (deviceMacAddressValue.ToString() == MacAddressString)
					{
						return count;
					}
				}
			}

			return (-1);
		}
		
		//workaround for a problem in Corapi.dll -- does not accept enum arguments
		private static void ERRORCHECK(int status)
		{
			// A non-OK status shows a blocking dialog with the caller's file and line taken from
			// the frame one level up; the file and line are only filled in when debug symbols are
			// present, and the caller carries on once the dialog closes.
			if (status != Corapi.CORSTATUS_OK)
			{
				System.Diagnostics.StackFrame frame = new System.Diagnostics.StackFrame(1, true);
				
				MessageBox.Show("Camera Error: " + frame.GetFileName()			+ ", " +
												   frame.GetFileLineNumber());
			}
		}

		//workaround for a problem in Corapi.dll -- does not accept enum arguments
		private static bool ERRORCHECK_LOGGED(int status)
		{
			// Logs and traces the status text instead of showing a dialog.
			if (status != Corapi.CORSTATUS_OK)
			{
				System.Diagnostics.StackFrame frame = new System.Diagnostics.StackFrame(1, true);
				
				string strmsg = "@Camera Error: " + frame.GetFileName()			+ ", " +
													frame.GetFileLineNumber()	+ ", " +
													"corstatus = " + CorApiHelpers.ShowStatus(status);

				Log.writeIntErr(Msg.L(strmsg));
				DebugOut.TraceLine(strmsg);
			}
			
			// Returns whether the status was OK so that callers such as DiscoverCameras can branch
			// on it.
			return (status == Corapi.CORSTATUS_OK);
		}

		/// <summary>
		/// Needs at least six bytes and throws otherwise; formats the first six as two-digit
		/// upper-case hex joined by hyphens, so {0,1,13,162,59,76} gives "00-01-0D-A2-3B-4C".
		/// </summary>
		public static string MacAddressToString(byte[] macAddress)
		{
			return string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}", macAddress[0], macAddress[1], macAddress[2], macAddress[3], macAddress[4], macAddress[5]);
		}

		/// <summary>
		/// IPAddress(long) reads the value in memory byte order, so on a little-endian machine
		/// 0x0100007F prints as 127.0.0.1.
		/// </summary>
		public static string IPAddressToString(uint ipAddress)
		{
			IPAddress address = new IPAddress((long)ipAddress);
			return address.ToString();
		}

		/// <summary>
		/// Loads the models configuration, finds modelName and, if it names a file, loads device
		/// features from that file in the discovery directory. The Load messages and the load
		/// result are not checked, and exceptions are rethrown only when the handler asks for it.
		/// </summary>
		static void LoadCameraConfig(IntPtr hAcq, string modelName)
		{
			try
			{
				Misc.Text.Message.Recorder msgs = new Misc.Text.Message.Recorder();

				CameraModelsConfigurationFile file = new CameraModelsConfigurationFile();
                file.Load(msgs);

				CameraModelsConfigurationFile.CameraModelConfig model = file != null ? file.FindModel(modelName) : null;
				string coreconfigfilename = model != null ? model.CorecoConfigFile : null;

				if (coreconfigfilename != null)
				{
					string dir = GUIElementsLib.ProjectFileLocations.BuildDiscoveryPath() + "\\";
					CorAcqDeviceLoadFeatures(hAcq, dir + coreconfigfilename);
				}
			}
			catch (Exception ex)
			{
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		/// <summary>
		/// Walks server indices from 1 to serverCount - 1, so index 0 is never examined. Each
		/// accessible server with a device handle fills the next table slot: model, config load,
		/// MAC, IP, sensor size, width, height and offset ranges, colour, and the server index in
		/// ServerIndex. An exception stops the walk before NumberOfCameras is updated.
		/// </summary>
		unsafe static void DiscoverCameras(DiscoveredCameras Cameras)
		{
			try
			{
				int currentCameraIndex = 0;
				int serverCount = 0;

				ERRORCHECK_LOGGED(CorManGetServerCount(&serverCount));

				// Slots beyond the new count keep whatever an earlier discovery put there.
				for (int loop = 1; loop < serverCount; loop++)
				{
					IntPtr hServer = IntPtr.Zero;

					if (ERRORCHECK_LOGGED(CorManGetServerByIndex(loop, null, &hServer)) && Corapi.CorManIsServerAccessible(loop))
					{
						IntPtr hAcq = IntPtr.Zero;

						if (ERRORCHECK_LOGGED(CorAcqDeviceGetHandle(hServer, 0, &hAcq)))
						{
							StringBuilder CoreString = new StringBuilder(256);

							//get the model number
							ERRORCHECK_LOGGED(CorAcqDeviceGetFeatureValueByName(hAcq, "DeviceModelName", CoreString, 80));
							Cameras.Data[currentCameraIndex].DeviceModelName = CoreString.ToString();
							bool isTSCamera = IsGenieTSCamera(CoreString.ToString());

							//load the config for this camera
							LoadCameraConfig(hAcq, Cameras.Data[currentCameraIndex].DeviceModelName);
				
							//get the mac address
							ERRORCHECK_LOGGED(CorAcqDeviceGetFeatureValueByName(hAcq, isTSCamera ? "deviceMacAddress" : "MACAddress", CoreString, CoreString.Capacity));

							// By default the MAC is read as "XX-XX-XX-XX-XX-XX", taking pairs at
							// offsets 0, 3, 6 and so on.
							int macbytesoffset = 3;
							string mac = CoreString.ToString();
							//handle the genie ts camera that returned a hex string that doesn't match the MAC address format
							if (mac.Contains("x"))
							{
								macbytesoffset = 2;
								// For the hex form, "0x10DA23B4C" loses its first two characters,
								// is padded to "00010DA23B4C", and is read in pairs at offsets 0,
								// 2, 4, giving 00 01 0D A2 3B 4C.
								string s = mac.Remove(0, 2);
								mac = s.PadLeft(12, '0');
							}
							for (int i = 0; i < 6; i++)
							{
								// A string too short for a byte leaves that byte at its earlier
								// value.
								if (mac.Length >= (i * macbytesoffset) + 2)
								{
									string tocheck = mac.Substring(i * macbytesoffset, 2);
									Cameras.Data[currentCameraIndex].MACAddress[i] = byte.Parse(tocheck, System.Globalization.NumberStyles.HexNumber);
								}
							}

							//get the ip address
							ERRORCHECK_LOGGED(CorAcqDeviceGetFeatureValueByName(hAcq, isTSCamera ? "GevCurrentIPAddress" : "IPAddress", CoreString, CoreString.Capacity));
							IPAddress ip;
							// An address that cannot be parsed is stored as 0.
							try
							{
								ip = IPAddress.Parse(CoreString.ToString());
								Cameras.Data[currentCameraIndex].IPAddress = IPHelperAPI.ConvertIPAddress(ip);
							}
							catch
							{
								Cameras.Data[currentCameraIndex].IPAddress = 0;
							}
				
							//get the sensor width
							int i32Feature;
							ERRORCHECK_LOGGED(CorAcqDeviceGetFeatureValueByName(hAcq, "SensorWidth", &i32Feature, 4));
							Cameras.Data[currentCameraIndex].SensorWidth = i32Feature;

							//get the sensor height
							ERRORCHECK_LOGGED(CorAcqDeviceGetFeatureValueByName(hAcq, "SensorHeight", &i32Feature, 4));
							Cameras.Data[currentCameraIndex].SensorHeight = i32Feature;
			            
							//get the min width
							CorRangeStructInt widthStruct;
							Camera.CorGetRange(hServer, hAcq, "Width", out widthStruct);
							Cameras.Data[currentCameraIndex].FOVWidthMin = widthStruct.min;
							Cameras.Data[currentCameraIndex].FOVWidthInc = widthStruct.inc;
							Cameras.Data[currentCameraIndex].FOVWidth = widthStruct.value;
			            
							//get the min height
							CorRangeStructInt heightStruct;
							Camera.CorGetRange(hServer, hAcq, "Height", out heightStruct);
							Cameras.Data[currentCameraIndex].FOVHeightMin = heightStruct.min;
							Cameras.Data[currentCameraIndex].FOVHeightInc = heightStruct.inc;
							Cameras.Data[currentCameraIndex].FOVHeight = heightStruct.value;

							//find out if camera is 32 bit RGB or 8 bit grayscale
							Cameras.Data[currentCameraIndex].IsColor = IsColorCamera(hServer, hAcq);
			                if (Cameras.Data[currentCameraIndex].IsColor)
			                {
			                    Cameras.Data[currentCameraIndex].PixelEncodingType = PixelEncodingTypes.Color;
			                }
			                else
			                {
			                    Cameras.Data[currentCameraIndex].PixelEncodingType = PixelEncodingTypes.Mono;
			                }
							
							//get x offset
							CorRangeStructInt xOffsetStruct;
							Camera.CorGetRange(hServer, hAcq, "OffsetX", out xOffsetStruct);
							Cameras.Data[currentCameraIndex].XOffsetMin = xOffsetStruct.min;
							Cameras.Data[currentCameraIndex].XOffsetMax = xOffsetStruct.max;
							Cameras.Data[currentCameraIndex].XOffsetInc = xOffsetStruct.inc;
							Cameras.Data[currentCameraIndex].XOffset = xOffsetStruct.value;

							//get y offset
							CorRangeStructInt yOffsetStruct;
							Camera.CorGetRange(hServer, hAcq, "OffsetY", out yOffsetStruct);
							Cameras.Data[currentCameraIndex].YOffsetMin = yOffsetStruct.min;
							Cameras.Data[currentCameraIndex].YOffsetMax = yOffsetStruct.max;
							Cameras.Data[currentCameraIndex].YOffsetInc = yOffsetStruct.inc;
							Cameras.Data[currentCameraIndex].YOffset = yOffsetStruct.value;

							//save the base coreco index
							Cameras.Data[currentCameraIndex].ServerIndex = loop;

							//release the camera handle
							ERRORCHECK_LOGGED(CorAcqDeviceRelease(hAcq));
							ERRORCHECK_LOGGED(CorManReleaseServer(hServer));
							// The slot index moves on only for servers that gave a device handle,
							// so the filled slots stay contiguous.
							++currentCameraIndex;
						}
					}
				}

				// The count is written once, after the loop, and becomes the number of valid
				// slots.
				Cameras.NumberOfCameras = currentCameraIndex;
			}
			catch (Exception ex)
			{
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}
		}

		/// <summary>
		/// If the library fails to open, logs the recorder, shows the message and returns without
		/// writing the startup info line.
		/// </summary>
		public static void OpenCameraLibrary()
		{
			Misc.Text.Message.Recorder msgs = new Misc.Text.Message.Recorder();

			if (!CorApiHelpers.CorManOpen(msgs))
			{
				msgs.writeToLog();
				PMessageBox.Show(Msg.S(Str.Failed_to_open_Coreco_Library_Can_t_continue_minus_exiting_system_.Dflt));
				return;
			}

			if (!CorApiHelpers.CorManLogInfo("Intellispec Startup Starts",msgs))
			{
				msgs.writeToLog();
			}
		}

		/*	Registers for server connect and disconnect events. */
		public static unsafe void RegisterServerEvents()
		{
			// The delegate is kept in the static field before it is registered, so it stays
			// reachable for as long as the library may call it.
			_saperaServerNotifyCallback = new SapServerNotifyCallbackType(SaperaServerNotifyCallback);
			CorManRegisterCallbackEx((int)(corServerEvents.COR_SERVER_EVENT_DISCONNECTED | corServerEvents.COR_SERVER_EVENT_CONNECTED), _saperaServerNotifyCallback, null);
		}

		/// <summary>
		/// Reads the event type and a second parameter from the event info and traces them. Only
		/// the Camera tracing flag lets the line print, and returning 0 ends the handler.
		/// </summary>
		static unsafe int SaperaServerNotifyCallback(void* context, IntPtr eventInfo)
		{
			int eventType = 0;
			int serverIndex = 0;

			Corapi.CorEventInfoGetPrm(eventInfo, (uint)corEventConstants.COR_EVENT_INFO_TYPE, (void*)&eventType);
			Corapi.CorEventInfoGetPrm(eventInfo, (uint)corServerInfoTypes.COR_EVENT_INFO_NAME, (void*)&serverIndex);

			const string connect	= "Sapera Server New Connection";
			const string disconnect = "Sapera Server Disconnected";
			const string connected	= "Sapera Server Connected";
			const string eventUnknown = "Sapera Event Unknown";

			// Each matching test below overwrites this label, and any type not listed keeps the
			// unknown text.
			string  eventString = eventUnknown;

			if (eventType == (int)corServerEvents.COR_SERVER_EVENT_CONNECTING) 
			{
				eventString = connect;
			}

			if (eventType == (int)corServerEvents.COR_SERVER_EVENT_DISCONNECTED )
			{
				eventString = disconnect;
			}

			if (eventType == (int)corServerEvents.COR_SERVER_EVENT_CONNECTED) 
			{
				eventString = connected;
			}
			TraceLine(TracingFlags.Camera, "Sapera Event Type: {0}  Sapera Server Index: {1}", eventString, serverIndex);
	
			return 0;
		}

		/// <summary>
		/// Logs the shutdown line first, then clears the recorder so that the messages from closing
		/// are logged on their own.
		/// </summary>
		public static void CloseCameraLibrary()
		{
			Misc.Text.Message.Recorder msgs = new Misc.Text.Message.Recorder();

			if (!CorApiHelpers.CorManLogInfo("Intellispec Shutdown Complete",msgs))
			{
				msgs.writeToLog();
			}
			
			msgs.clear();

			CorApiHelpers.CorManClose(msgs);
			msgs.writeToLog();
		}

		/// <summary>
		/// The local server is taken before discovery and released afterwards, so _hPC is zero when
		/// this returns.
		/// </summary>
		public static void FindCameras(DiscoveredCameras discoveredCameras)
		{
			InitCameras();

			DiscoverCameras(discoveredCameras);

			ReleaseCameras();
		}
		
		/// <summary>
		/// Looks through the PixelFormat enumeration entries, reading up to 80 characters each, and
		/// stops at the first entry containing "Bayer". The feature object is freed on every path.
		/// </summary>
		unsafe static bool IsColorCamera(IntPtr hCamera, IntPtr hAcq)
		{
			bool IbColor = false;
			IntPtr hPixelFormatFeature = IntPtr.Zero;
			StringBuilder featureValue = new StringBuilder(256);

			ERRORCHECK(CorFeatureNew(hCamera, &hPixelFormatFeature));

			// If the feature description cannot be loaded, the camera is reported as grayscale.
			if (ERRORCHECK_LOGGED(CorAcqDeviceGetFeatureInfoByName(hAcq, "PixelFormat", hPixelFormatFeature)))
			{
				uint enumCount;
				ERRORCHECK_LOGGED(CorFeatureGetEnumCount(hPixelFormatFeature, &enumCount));

				// Skips the enumeration when the feature reports no entries.
				if (enumCount != 0)
				{
					for (uint loop = 0; loop < enumCount; loop++)
					{
						ERRORCHECK_LOGGED(CorFeatureGetEnumString(hPixelFormatFeature, loop, featureValue, 80));
						
						string featurestr = featureValue.ToString();
						if (featurestr.Contains("Bayer") == true)
						{
							IbColor = true;
							break;
						}
					}
				}
			}

			CorFeatureFree(hPixelFormatFeature);

			return IbColor;
		}

		/// <summary>
		/// Must run before a Camera is built or Save is called, since both use _hPC.
		/// </summary>
		public static void InitCameras()
		{
			_hPC = CorManGetLocalServer();
		}

		/// <summary>
		/// Zeroes the handle after release so that later calls do nothing.
		/// </summary>
		public static void ReleaseCameras()
		{
			// Release the local server object.
			if (_hPC != IntPtr.Zero)
			{
				ERRORCHECK_LOGGED(CorManReleaseServer(_hPC)); 
				_hPC = IntPtr.Zero;
			}
		}

		private static void TraceLine(string fmt, params object[] args)
		{
			TraceLine(TracingFlags.Camera, fmt, args);
		}

		private static void TraceLine_Forced(string fmt, params object[] args)
		{
			TraceLine(TracingFlags.All, fmt, args);
		}


		private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
		{
			// Passing TracingFlags.All always prints, which is how TraceLine_Forced bypasses the
			// flag settings.
			if (Tracing.FlagsSet(flags) || (flags == TracingFlags.All))
			{
				DebugOut.TraceLine("Camera", fmt, args);
			}
		}

		//
		// Dispose code per https://msdn.microsoft.com/en-us/library/system.idisposable.aspx
		//
		#region IDisposable implementation

		private bool disposed;

		/// <summary>
		/// The disposed flag turns repeat calls into no-ops. The native chain and handles are
		/// released on both the Dispose and finalizer paths, and only the managed event is closed
		/// when disposing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				// _hBuf is null when the constructor threw before allocating it, and Cleanup would
				// then fail walking the array.
				if (_hBuf != null)
				{
					Cleanup();
				}

				if (_hAcq != IntPtr.Zero)
				{
					ERRORCHECK_LOGGED(CorAcqDeviceRelease(_hAcq));
					_hAcq = IntPtr.Zero;
				}

				if (_hCamera != IntPtr.Zero)
				{
					ERRORCHECK_LOGGED(CorManReleaseServer(_hCamera));
					_hCamera = IntPtr.Zero;
				}

				// The managed event is touched only on the Dispose path, because during
				// finalization it may already have been finalized.
				if (disposing)
				{
					this._endOfFrameEvent?.Close();
				}

				this.disposed = true;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// The finalizer is suppressed because everything it would release has already been
			// released.
			GC.SuppressFinalize(this);
		}

		// Use C# destructor syntax for finalization code.
		~Camera()
		{
			// Simply call Dispose(false).
			Dispose(false);
		}

		#endregion
	}
}
