/*
 * Controls frame-grabber cameras through the native Corapi layer and finds them on the system. The
 * static InitCameras must run first, because its local server handle _hPC is used to create
 * buffers, views, display handles and files. A Camera instance picks the server whose MAC address
 * matches, gets its acquisition device, and has SetPixelFormat build the frame buffers, the
 * transfer and the view. A capture goes ArmForNextTrigger, then Snap, Grab or a trigger, then the
 * end-of-frame callback sets an event that WaitForData blocks on. Static discovery methods fill a
 * DiscoveredCameras table that CheckCameraConfigurationFiles then checks against configuration
 * files.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Misc.Intellispec;
using Misc.Text.Message;
using Selmerix.Localization;
using SystemConfigurationLib;


namespace DiscoveryLib
{
    /// <summary>
    /// Owns one camera's server, acquisition, buffer, transfer and view handles. Status codes go
    /// through ERRORCHECK, which shows a message box and carries on rather than throwing, so a
    /// failed native call does not stop the method that made it.
    /// </summary>
    public unsafe class Camera
    {

        /// <summary>
        /// Equals 640*480*4 bytes, one 32-bit 640x480 frame. SetPixelFormat uses it as the distance
        /// between consecutive buffers inside _imageBuffs.
        /// </summary>
        public const int IMAGE_BUFFER_SIZE = 1228800;
        /// <summary>
        /// Kept in a field so the delegate handed to native code stays reachable for as long as the
        /// Camera does.
        /// </summary>
        private Corapi.EndOfFrameCallbackType _endOfFrameCallback;
        /// <summary>
        /// Manual-reset, so it stays signalled after a frame until ArmForNextTrigger clears it.
        /// </summary>
        private ManualResetEvent _endOfFrameEvent;
        private IntPtr _hCamera = IntPtr.Zero;
        private IntPtr _hAcq = IntPtr.Zero;
        private IntPtr[] _hBuf = null;
        private IntPtr _hXfer = IntPtr.Zero;
        private IntPtr _hDisplay = IntPtr.Zero;
        private IntPtr _hView = IntPtr.Zero;
        private int _numOfBuffers;
        /// <summary>
        /// Caller-owned memory that must hold _numOfBuffers frames of IMAGE_BUFFER_SIZE bytes each,
        /// because the buffers are created over it rather than allocated here.
        /// </summary>
        private byte* _imageBuffs;
        private IntPtr _hDisplayWnd;
        /// <summary>
        /// Shared by every instance. It is zero until InitCameras runs and is zeroed again by
        /// ReleaseCameras.
        /// </summary>
        private static IntPtr _hPC = IntPtr.Zero;
        private FeatureValue _pixelFormat;


        /// <summary>
        /// numOfBuffers must be at least 1, because SetPixelFormat takes the address of _hBuf[0]. A
        /// display window of IntPtr.Zero leaves the view unattached to any window.
        /// </summary>
        public Camera(byte[] macAddress, byte* imageBuffs, int numOfBuffers, IntPtr hDisplayWnd)
        {
            _imageBuffs = imageBuffs;
            _numOfBuffers = numOfBuffers;
            _hDisplayWnd = hDisplayWnd;

            // CameraIndex looks for the MAC as an uppercase dash-separated string and returns -1
            // when no server matches.
            int serverIndex = CameraIndex(macAddress);
            if (serverIndex == -1)
            {
                throw new Exception("Camera with MAC address " + MacAddressToString(macAddress) + " could not be created!");
            }


            _endOfFrameCallback = new Corapi.EndOfFrameCallbackType(EndOfFrameCallback);
            _endOfFrameEvent = new ManualResetEvent(false);
            _hBuf = new IntPtr[numOfBuffers];

            // acquire all handles
            fixed (IntPtr* pCamera = &_hCamera)
            {
                ERRORCHECK(Corapi.CorManGetServerByIndex(serverIndex, null, pCamera));
            }
            fixed (IntPtr* pAcq = &_hAcq)
            {
                ERRORCHECK(Corapi.CorAcqDeviceGetHandle(_hCamera, 0, pAcq));
            }
            // Builds all buffers, the transfer and the view, so the camera can capture as soon as
            // the constructor returns.
            SetPixelFormat(FeatureValue.RGB_32BIT);
        }


        public void Grab()
        {
            // Asks for uint.MaxValue frames, so capture keeps going until Stop is called.
            ERRORCHECK(Corapi.CorXferStart(_hXfer, uint.MaxValue));
        }

        public void Stop()
        {
            ERRORCHECK(Corapi.CorXferStop(_hXfer));
        }

        public bool WaitForData(int msTimeout)
        {
            // Returns false on timeout. Because the event is manual-reset, it returns true
            // immediately if a frame has already arrived since the last arm.
            return _endOfFrameEvent.WaitOne(msTimeout, false);
        }

        public void Snap()
        {
            ERRORCHECK(Corapi.CorXferStart(_hXfer, 1));
        }

        /// <summary>
        /// Frees the transfer before the buffers it references, then the view. It zeroes each
        /// handle, so calling it again, as every SetPixelFormat does, skips anything already freed.
        /// _hDisplay is not released here.
        /// </summary>
        private void Cleanup()
        {
            if (_hXfer != IntPtr.Zero)
            {
                ERRORCHECK(Corapi.CorXferFree(_hXfer));
                _hXfer = IntPtr.Zero;
            }

            for (int i = 0; i < _hBuf.Length; i++)
            {
                if (_hBuf[i] != IntPtr.Zero)
                {
                    ERRORCHECK(Corapi.CorBufferFree(_hBuf[i]));
                    _hBuf[i] = IntPtr.Zero;
                }
            }

            if (_hView != IntPtr.Zero)
            {
                ERRORCHECK(Corapi.CorViewFree(_hView));
                _hView = IntPtr.Zero;
            }

        }


        /// <summary>
        /// Runs on the native acquisition side for each end-of-frame event. It signals waiters
        /// first and then refreshes the view, logging rather than showing a message box if the
        /// refresh fails.
        /// </summary>
        private int EndOfFrameCallback(void* context, int eventType, int eventCount)
        {
            _endOfFrameEvent.Set();
            ERRORCHECK_LOGGED(Corapi.CorViewShow(_hView));
            return 0;
        }

        public void EnableTrigger(bool state)
        {
            int value = state ? 1 : 0;
            ERRORCHECK(Corapi.CorAcqDeviceSetFeatureValueByName(_hAcq, "TriggerEnable", &value, Marshal.SizeOf(value)));
        }

        /// <summary>
        /// Turns triggering on before choosing the source, so a separate EnableTrigger call is not
        /// needed.
        /// </summary>
        public void SetTriggerSource(TriggerSource source)
        {
            int value;

            value = 1;
            ERRORCHECK(Corapi.CorAcqDeviceSetFeatureValueByName(_hAcq, "TriggerEnable", &value, Marshal.SizeOf(value)));

            value = (int)source;
            ERRORCHECK(Corapi.CorAcqDeviceSetFeatureValueByName(_hAcq, "TriggerSource", &value, Marshal.SizeOf(value)));
        }

        public void Trigger()
        {
            int value = 1;
            ERRORCHECK(Corapi.CorAcqDeviceSetFeatureValueByName(_hAcq, "TriggerSoftware", &value, Marshal.SizeOf(value)));
        }


        /// <summary>
        /// Resets the event before pointing the transfer at the buffer, so a signal left by an
        /// earlier frame cannot satisfy the next WaitForData. bufferIndex must be below
        /// numOfBuffers.
        /// </summary>
        public void ArmForNextTrigger(int bufferIndex)
        {
            _endOfFrameEvent.Reset();
            ERRORCHECK(Corapi.CorXferSelect(_hXfer, _hAcq, _hBuf[bufferIndex], 0));
        }

        /// <summary>
        /// Iterates up to 100 single-frame snaps in raw Bayer format. Each time it reads the
        /// per-channel correction for buffer 0 and folds it into the current gains.
        /// </summary>
        public void WhiteBalance()
        {
            FeatureValue saveFormat = _pixelFormat;

            if (_pixelFormat != FeatureValue.BAYER_RAW8)
            {
                SetPixelFormat(FeatureValue.BAYER_RAW8);
            }

            // Starts from zero gain in device units, which is a linear factor of 1.
            SetRGBGains(0, 0, 0);

            for (int i = 0; i < 100; i++)
            {
                ArmForNextTrigger(0);
                Snap();
                WaitForData(100);

                floatrgb correction;
                ERRORCHECK(Corapi.CorBufferBayerWhiteBalance(_hBuf[0], 4u, &correction));

                intrgb gains;
                GetRGBGains(out gains);
                // Device gain units are 200*log10 of the linear factor. For example, 60 becomes
                // 10^0.3, about 2.0.
                double gainRed = Math.Pow(10, gains.red / 200.0);
                double gainGreen = Math.Pow(10, gains.green / 200.0);
                double gainBlue = Math.Pow(10, gains.blue / 200.0);

                // New gain = 200*log10(correction*current linear gain). For example, current 0
                // with red correction 1.122 gives 200*0.05, so 10.
                double newGainRed = 200 * Math.Log10(correction.red * gainRed);
                double newGainGreen = 200 * Math.Log10(correction.green * gainGreen);
                double newGainBlue = 200 * Math.Log10(correction.blue * gainBlue);

                SetRGBGains(newGainRed, newGainGreen, newGainBlue);

                // Stops once every channel's correction is within 0.05 of 1. The gains from this
                // pass have already been written above.
                if ((Math.Abs(correction.red - 1) < 0.05) &&
                    (Math.Abs(correction.green - 1) < 0.05) &&
                    (Math.Abs(correction.blue - 1) < 0.05))
                {
                    break;
                }
            }

            // Any starting format other than raw Bayer goes back to RGB_32BIT, not to saveFormat
            // itself. One frame is then taken so buffer 0 and the view hold a converted image.
            if (saveFormat != FeatureValue.BAYER_RAW8)
            {
                SetPixelFormat(FeatureValue.RGB_32BIT);
                ArmForNextTrigger(0);
                Snap();
                WaitForData(100);
            }
        }

        public void GetRGBGains(out intrgb rgb)
        {
            // Each field of the struct is pinned separately because the native call writes through
            // a raw pointer.
            fixed(int* p = &rgb.red)
            {
                ERRORCHECK(Corapi.CorAcqDeviceGetFeatureValueByName(_hAcq, "GainRed", p, Marshal.SizeOf(rgb.red)));
            }
            fixed (int* p = &rgb.green)
            {
                ERRORCHECK(Corapi.CorAcqDeviceGetFeatureValueByName(_hAcq, "GainGreen", p, Marshal.SizeOf(rgb.green)));
            }
            fixed (int* p = &rgb.blue)
            {
                ERRORCHECK(Corapi.CorAcqDeviceGetFeatureValueByName(_hAcq, "GainBlue", p, Marshal.SizeOf(rgb.blue)));
            }
        }

        /// <summary>
        /// Casting truncates toward zero, and values above 120 are capped while no lower bound is
        /// applied. For example, 130.7 becomes 130 and then 120, and -3.9 becomes -3.
        /// </summary>
        public void SetRGBGains(double redGain, double greenGain, double blueGain)
        {
            int r = (int)redGain;
            r = (r > 120) ? 120 : r;
            ERRORCHECK(Corapi.CorAcqDeviceSetFeatureValueByName(_hAcq, "GainRed", &r, Marshal.SizeOf(r)));

            int g = (int)greenGain;
            g = (g > 120) ? 120 : g;
            ERRORCHECK(Corapi.CorAcqDeviceSetFeatureValueByName(_hAcq, "GainGreen", &g, Marshal.SizeOf(g)));

            int b = (int)blueGain;
            b = (b > 120) ? 120 : b;
            ERRORCHECK(Corapi.CorAcqDeviceSetFeatureValueByName(_hAcq, "GainBlue", &b, Marshal.SizeOf(b)));
        }

        /// <summary>
        /// Writes the chosen buffer as a BMP through a file object on _hPC, which InitCameras must
        /// have set.
        /// </summary>
        public void Save(string filename, int bufferIndex)
        {
            IntPtr hFile;
            ERRORCHECK(Corapi.CorFileNew(_hPC, filename, "w", &hFile));
            ERRORCHECK(Corapi.CorFileSave(hFile, _hBuf[bufferIndex], "-f bmp"));
            ERRORCHECK(Corapi.CorFileFree(hFile));
        }


        /// <summary>
        /// Rebuilds everything that depends on the format: it frees the old handles, writes
        /// PixelFormat, and then creates buffers in the matching buffer format.
        /// </summary>
        public void SetPixelFormat(FeatureValue format)
        {
            _pixelFormat = format;
            Cleanup();
            // Set pixel format
            int value = (int)format;
            ERRORCHECK(Corapi.CorAcqDeviceSetFeatureValueByName(_hAcq, "PixelFormat", &value, Marshal.SizeOf(value)));

            // The buffer format code is chosen only by whether the format is BAYER_RAW8. Every
            // other format uses the second value.
            UInt32 bufferFormat = (uint)((format == FeatureValue.BAYER_RAW8) ? 16844800 : 1627987968);

            // Acquire frame buffers
            fixed (IntPtr* pBuf = &_hBuf[0])
            {
                // Buffer 0 sits at the start of _imageBuffs. The transfer is created on it before
                // the other buffers are appended.
                ERRORCHECK(Corapi.CorBufferNewEx(_hPC, 640u, 480u,
                    bufferFormat, 32u, 0, (uint)_imageBuffs, pBuf));
            }

            fixed (IntPtr* pXfer = &_hXfer)
            {
                ERRORCHECK(Corapi.CorXferNew(_hCamera, _hAcq, _hBuf[0], null, pXfer));
            }

            ERRORCHECK_LOGGED(Corapi.CorXferRegisterCallback(_hXfer, 8388608, _endOfFrameCallback, null));


            for (int i = 1; i < _numOfBuffers; i++)
            {
                fixed (IntPtr* pBuf = &_hBuf[i])
                {
                    ERRORCHECK(Corapi.CorBufferNewEx(_hPC, 640u, 480u,
                        bufferFormat, 32u, 0, (uint)_imageBuffs + (uint)i * (uint)IMAGE_BUFFER_SIZE, pBuf));
                }
                ERRORCHECK(Corapi.CorXferAppend(_hXfer, _hAcq, _hBuf[i], null));
                ERRORCHECK_LOGGED(Corapi.CorXferRegisterCallback(_hXfer, 8388608, _endOfFrameCallback, null));
            }
            // Connects only after all buffers have been appended, so the transfer covers the whole
            // set.
            ERRORCHECK(Corapi.CorXferConnect(_hXfer));

            fixed (IntPtr* pDisplay = &_hDisplay)
            {
                ERRORCHECK(Corapi.CorDisplayGetHandle(_hPC, 0, pDisplay));
            }
            fixed (IntPtr* pView = &_hView)
            {
                // The view always shows buffer 0, whichever buffer a later ArmForNextTrigger
                // selects.
                ERRORCHECK(Corapi.CorViewNew(_hPC, _hDisplay, _hBuf[0], 0, pView));
            }
            if (_hDisplayWnd != IntPtr.Zero)
            {
                ERRORCHECK(Corapi.CorViewSetPrm(_hView, 786436, (int)_hDisplayWnd));
            }
        }

        /// <summary>
        /// Scans from server index 0 and counts names containing "Genie_", read into a 30-character
        /// buffer. Failures are logged, not shown.
        /// </summary>
        public static int NumberOfCameras()
        {
            int numServers;
            int numCameras = 0;
            ERRORCHECK_LOGGED(Corapi.CorManGetServerCount(&numServers));

            StringBuilder nameBuff = new StringBuilder(30);
            for (int i = 0; i < numServers; i++)
            {
                ERRORCHECK_LOGGED(Corapi.CorManGetServerByIndex(i, nameBuff, null));
                string name = nameBuff.ToString();
                if (name.IndexOf("Genie_") != -1)
                {
                    numCameras++;
                }
            }

            return numCameras;
        }


        /// <summary>
        /// Same name filter as NumberOfCameras, but a server only counts if it can be opened by
        /// name and yields an acquisition device. Both handles are released after the check.
        /// </summary>
        public static int NumberOfCamerasResponding()
        {
            int numServers;
            int numCameras = 0;
            ERRORCHECK_LOGGED(Corapi.CorManGetServerCount(&numServers));

            StringBuilder nameBuff = new StringBuilder(30);
            for (int i = 0; i < numServers; i++)
            {
                ERRORCHECK_LOGGED(Corapi.CorManGetServerByIndex(i, nameBuff, null));
                string name = nameBuff.ToString();
                if (name.IndexOf("Genie_") != -1)
                {
                    IntPtr hServer = IntPtr.Zero;
                    if ((Corapi.CorManGetServerByName(nameBuff, &hServer) == 0) && (hServer != IntPtr.Zero))
                    {
                        IntPtr hAcq = IntPtr.Zero;
                        Corapi.CorAcqDeviceGetHandle(hServer, 0, &hAcq);
                        if (hAcq != IntPtr.Zero)
                        {
                            numCameras++;
                            ERRORCHECK(Corapi.CorAcqDeviceRelease(hAcq));
                        }
                        ERRORCHECK(Corapi.CorManReleaseServer(hServer));
                    }
                }
            }

            return numCameras;
        }

        /// <summary>
        /// Tries server indexes 1 to NumberOfCameras inclusive, skipping index 0 as DiscoverCameras
        /// does. It returns the first index whose MACAddress feature equals the formatted search
        /// string, or -1.
        /// </summary>
        public static int CameraIndex(byte[] macAddress)
        {
            int numCameras = NumberOfCameras();

            for (int serverIndex = 1; serverIndex <= numCameras; serverIndex++)
            {
                IntPtr hName;
                ERRORCHECK(Corapi.CorManGetServerByIndex(serverIndex, null, &hName));
                if (hName != IntPtr.Zero)
                {
                    IntPtr hAcq;
                    ERRORCHECK(Corapi.CorAcqDeviceGetHandle(hName, 0, &hAcq));
                    StringBuilder nameBuff = new StringBuilder(64);
                    ERRORCHECK(Corapi.CorAcqDeviceGetFeatureValueByName(hAcq, "MACAddress", nameBuff, nameBuff.Capacity));

                    string searchName = MacAddressToString(macAddress);
                    ERRORCHECK_LOGGED(Corapi.CorAcqDeviceRelease(hAcq));
                    // The comparison is an exact, case-sensitive string match against the
                    // "XX-XX-XX-XX-XX-XX" form.
                    if (nameBuff.ToString() == searchName)
                    {
                        return serverIndex;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// StackTrace(1, true) skips this method's own frame, so the file and line reported are the
        /// caller's. They can come back empty or zero when no debug symbols are present.
        /// </summary>
        private static void ERRORCHECK(int status)
        {
            if (status != 0)
            {
                var frame = new System.Diagnostics.StackTrace(1, true).GetFrame(0);
                MessageBox.Show("Camera Error: " + frame.GetFileName() + ", " + frame.GetFileLineNumber());
            }
        }
        /// <summary>
        /// Logs the caller's location and decoded status instead of interrupting the user. It
        /// returns true only for status 0, which lets callers branch on it.
        /// </summary>
        private static bool ERRORCHECK_LOGGED(int status)
        {
            if (status != 0)
            {
                var frame = new System.Diagnostics.StackTrace(1, true).GetFrame(0);
                string str = "@Camera Error: " + frame.GetFileName() +
                    ", " + frame.GetFileLineNumber() + ", corstatus = " + CorApiHelpers.ShowStatus(status);

                Logging.Log.writeIntErr(Msg.L(str));
                DebugOut.TraceLine(str);
            }
            return (status == 0);
        }


		/// <summary>
		/// Filled in by DiscoverCameras. ServerIndex is the index to pass back to
		/// CorManGetServerByIndex.
		/// </summary>
		public struct CameraData
		{
			public bool IsColor;
			public string DeviceModelName;
			public byte[] MACAddress;
			public UInt32 IPAddress;
			public int SensorWidth;
			public int SensorHeight;
            public int ServerIndex;

			public override string ToString() 
			{
				// For example: 'Model' [640x480 Color].
				return "'" + DeviceModelName + "' [" + SensorWidth + "x" + SensorHeight + " " + (IsColor ? "Color" : "Grayscale") + "]";
			}


            public string ShowAddressing()
            {
                return "Camera " + ServerIndex.ToString() +
                    ": IP Address " + IPAddressToString(IPAddress) + ", MAC Address " + MacAddressToString(MACAddress);
            }
		}

		/// <summary>
		/// A fixed table of 64 slots. Only the first NumberOfCameras entries are meaningful, and
		/// stale data from earlier runs can remain beyond that.
		/// </summary>
		public class DiscoveredCameras
		{
			public int NumberOfCameras;
			public CameraData[] Data;

			public DiscoveredCameras()
			{
				this.Data = new CameraData[64];
				for (int i = 0; i < 64; i++)
				{
					// Preallocated because DiscoverCameras writes MAC bytes into this array by
					// index instead of replacing it.
					this.Data[i].MACAddress = new byte[6];
					this.Data[i].IPAddress = 0;
				}
			}

			/// <summary>
			/// Clears the recorder's error flag first, so getErrorMessageAdded reflects only the
			/// model-file load. Missing data is reported as messages and nothing is thrown.
			/// </summary>
			public void CheckCameraConfigurationFiles( Recorder msgs )
			{
				msgs.clearMessageAdded();

				var Models = new CameraModelsConfigurationFile();
				Models.Load(msgs);
				if(msgs.getErrorMessageAdded())
				{
					return;
				}

				// Nothing earlier reported an error that causes us
				// to abort, so look for inconsistent NEW configuration data.
				for(int iCamera = 0; iCamera < this.NumberOfCameras; ++iCamera)
				{
					bool allOk = true;

					// Firstly, verify existence of entry in camera mode table
					var cam = Models.FindModel(Data[iCamera].DeviceModelName);
					// A missing model sets allOk to false, which skips the file check below
					// because there is no entry to take a file name from.
					if(cam == null)
					{
						msgs.add(MsgType.Error, Msg.S("`The configuration data for camera model '{0}' is missing.", (Name)Data[iCamera].DeviceModelName));
						allOk = false;
					}

					string corecoConfigFilePath = null;
					if(allOk)
					{
						// The per-model configuration file is resolved relative to the directory
						// of the models file.
						corecoConfigFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Models.GetFilePath()), cam.CorecoConfigFile);
						if(!System.IO.File.Exists(corecoConfigFilePath))
						{
							msgs.add(MsgType.Error, Msg.S("`The configuration file '{0}' for camera model '{1}' is missing.", (Name)corecoConfigFilePath, (Name)Data[iCamera].DeviceModelName));
							allOk = false;
						}
					}
				}
			}

            /// <summary>
            /// Reads the named feature as a 4-byte integer for each discovered camera and traces
            /// it. Cameras whose server or device cannot be opened are skipped without a message.
            /// </summary>
            public void DumpParameterValue(string parameterName)
            {
                for (int i = 0; i < this.NumberOfCameras; i++)
                {
                    IntPtr hName = IntPtr.Zero;
                    IntPtr hAcq = IntPtr.Zero;

                    int status = Corapi.CorManGetServerByIndex(Data[i].ServerIndex, null, &hName);
                    if (status == 0)
                    {
                        status = Corapi.CorAcqDeviceGetHandle(hName, 0, &hAcq);
                        if (status == 0)
                        {
                            int featureVal = 0;
                            Corapi.CorAcqDeviceGetFeatureValueByName(hAcq, parameterName, &featureVal, 4);

                            DebugOut.TraceLine("Camera: " + Data[i] + " Packet Size: " + featureVal);
                        }
                    }
                }
            }
		}



        /// <summary>
        /// Walks server indexes from 1, skipping index 0, which the trace reflects by printing
        /// serverCount-1. It fills Cameras.Data from slot 0 up and sets NumberOfCameras only after
        /// the loop. A server that fails to open uses no slot.
        /// </summary>
        public static void DiscoverCameras(DiscoveredCameras Cameras)
        {
            try
            {
                int numCameras = 0;

                int serverCount = 0;
                int nGiAcquireSignal;
                // Reused for every string feature, so each read replaces the previous contents.
                StringBuilder strbuff = new StringBuilder(256);

                ERRORCHECK_LOGGED(Corapi.CorManGetServerCount(&serverCount));
                DebugOut.TraceLine("DiscoverCameras:::ServerCount: " + (serverCount - 1) + "\n");

                for (int i = 1; i < serverCount; i++)
                {
                    IntPtr hName;

                    bool failed = !ERRORCHECK_LOGGED(Corapi.CorManGetServerByIndex(i, null, &hName));

                    if (!failed)
                    {
                        IntPtr hAcq;

                        ERRORCHECK_LOGGED(Corapi.CorAcqDeviceGetHandle(hName, 0, &hAcq));

                        ERRORCHECK_LOGGED(Corapi.CorAcqDeviceGetFeatureValueByName(hAcq, "DeviceModelName", strbuff, 80));
                        Cameras.Data[numCameras].DeviceModelName = strbuff.ToString();


                        ERRORCHECK_LOGGED(Corapi.CorAcqDeviceGetFeatureValueByName(hAcq, "MACAddress", strbuff, strbuff.Capacity));

                        string dbgMacAddress = strbuff.ToString();
                        for (int j = 0; j < 6; j++)
                        {
                            // Expects pairs of hex digits at offsets 0, 3, 6, and so on.
                            // "00-1A-2B-3C-4D-5E" is 17 characters, just enough for j=5. Pairs
                            // beyond a shorter string's end keep their earlier bytes.
                            if (dbgMacAddress.Length >= (j * 3 + 2))
                            {
                                string str1 = dbgMacAddress.Substring(j * 3, 2);

                                Cameras.Data[numCameras].MACAddress[j] = Byte.Parse(str1, System.Globalization.NumberStyles.HexNumber);
                            }
                        }

                        ERRORCHECK_LOGGED(Corapi.CorAcqDeviceGetFeatureValueByName(hAcq, "IPAddress", strbuff, strbuff.Capacity));
                        try
                        {
                            var ipAddress = System.Net.IPAddress.Parse(strbuff.ToString());
                            // An unparsable address is stored as 0. IPAddressToString turns the
                            // stored value back into text.
                            Cameras.Data[numCameras].IPAddress = (UInt32)ipAddress.Address;
                        }
                        catch
                        {
                            Cameras.Data[numCameras].IPAddress = 0;
                        }

                        ERRORCHECK_LOGGED(Corapi.CorAcqDeviceGetFeatureValueByName(hAcq, "SensorWidth", &nGiAcquireSignal, 4));
                        Cameras.Data[numCameras].SensorWidth = nGiAcquireSignal;

                        ERRORCHECK_LOGGED(Corapi.CorAcqDeviceGetFeatureValueByName(hAcq, "SensorHeight", &nGiAcquireSignal, 4));
                        Cameras.Data[numCameras].SensorHeight = nGiAcquireSignal;

                        Cameras.Data[numCameras].IsColor = false;
                        if (Cameras.Data[numCameras].DeviceModelName.Length > 6)
                        {
                            // A model name counts as colour only if its seventh character is 'C'.
                            // Names of six characters or fewer are grayscale.
                            Cameras.Data[numCameras].IsColor = (Cameras.Data[numCameras].DeviceModelName[6] == 'C');
                        }


                        Cameras.Data[numCameras].ServerIndex = i;
                        ERRORCHECK_LOGGED(Corapi.CorAcqDeviceRelease(hAcq));
                        ERRORCHECK_LOGGED(Corapi.CorManReleaseServer(hName));

                        numCameras++;
                    }
                }
                Cameras.NumberOfCameras = numCameras;
            }
            catch (Exception e)
            {
                // A 65th camera, or any other failure, ends up here. The exception is rethrown
                // only when the default handler asks for it, and in that case NumberOfCameras is
                // left unchanged.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        public static void InitCameras()
        {
            // Must run before any Camera is constructed, because buffer, view and file creation
            // all use _hPC.
            _hPC = Corapi.CorManGetLocalServer();
        }
        public static void ReleaseCameras()
        {
            // Zeroing the handle makes a second call do nothing.
            if (_hPC != IntPtr.Zero)
            {
                ERRORCHECK_LOGGED(Corapi.CorManReleaseServer(_hPC));
                _hPC = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Needs at least six bytes and formats them as uppercase hex, for example
        /// "00-1A-2B-3C-4D-5E".
        /// </summary>
        public static string MacAddressToString(byte[] macAddress)
        {
            return String.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                macAddress[0], macAddress[1], macAddress[2], macAddress[3], macAddress[4], macAddress[5]);
        }

        public static string IPAddressToString(UInt32 ipAddress)
        {
            // The UInt32 is widened to the long expected by this constructor.
            var lala = new System.Net.IPAddress(ipAddress);
            return lala.ToString();
        }

    }
}
