using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;


namespace UserManagementLib
{
    public class AuthentecP5200
    {
        // Argument - ABS_OPERATION:  ABS_OPERATION_ID (1), or ABS_OPERATION_ENROLL (2)
        public const int DETECT_FINGER_OP_ID = 1;
        public const int ENROLL_FINGER_OP_ID = 2;

        // ABS_DETECT_PURPOSE
        public const int ABS_DETECT_PURPOSE_TOUCH = 0;
        public const int ABS_DETECT_PURPOSE_LIFT = 2;

        // ABS_PURPOSE
        public const int ABS_PURPOSE_UNDEFINED = 0;
        public const int ABS_PURPOSE_VERIFY = 1;
        public const int ABS_PURPOSE_ENROLL = 3;

        // Flags ABS_FLAG
        public const int ABS_FLAG_NOTIFICATION = 1 << 0;
        public const int ABS_FLAG_AUTOREPEAT = 1 << 1;
        public const int ABS_FLAG_STRICT_PROFILE = 1 << 2;
        public const int ABS_FLAG_HIGH_RESOLUTION = 1 << 3;

        // Image format:
        public const int SensorImageWidth = 256;
        public const int SensorImageHeight = 360;
        public const int SensorImageSize = SensorImageWidth * SensorImageHeight;


        /* Message struct value: */
        // Completion Messages
        public const int ABS_MSG_PROCESS_BEGIN = 0x11000000; // Messages: A process has begun.
        public const int ABS_MSG_PROCESS_END = 0x12000000; // Messages: A process has finished
        public const int ABS_MSG_PROCESS_SUSPEND = 0x13000000; // Messages: A process has been suspended.
        public const int ABS_MSG_PROCESS_RESUME = 0x14000000; // Messages: A process has resumed.
        public const int ABS_MSG_PROCESS_PROGRESS = 0x15000000; // Messages: Notification of the current percentage progress of a given process.
        public const int ABS_MSG_PROCESS_SUCCESS = 0x16000000; // Messages: A process has succedded.
        public const int ABS_MSG_PROCESS_FAILURE = 0x17000000; // Messages: A process has failed.

        // Prompt messages
        public const int ABS_MSG_PROMPT_SCAN = 0x21000000; // Messages: Prompt the user to generally scan the fingerprint. No further information available.
        public const int ABS_MSG_PROMPT_TOUCH = 0x22000000; // Messages: Prompt the user to press the finger information the sensor.
        public const int ABS_MSG_PROMPT_KEEP = 0x23000000; // Messages: Prompt the user to hold the finger constant while capturing it.
        public const int ABS_MSG_PROMPT_LIFT = 0x24000000; // Messages: Prompt the user to remove the finger from the sensor.
        public const int ABS_MSG_PROMPT_CLEAN = 0x25000000; // Messages: Prompt the user to clean the sensor.

        // Quality messages
        public const int ABS_MSG_QUALITY = 0x30000000; // Messages: Mask for quality messages
        public const int ABS_MSG_QUALITY_CENTER_HARDER = 0x31000000; // Messages: Quality issue with the captured image. Center the fingerprint image over the sensor and press harder.
        public const int ABS_MSG_QUALITY_CENTER = 0x31100000; // Messages: Quality issue with the captured image. Center the fingerprint image over the sensor.
        public const int ABS_MSG_QUALITY_TOO_LEFT = 0x31110000; // Messages: Quality issue with the captured image. Center the fingerprint image over the sensor, left.
        public const int ABS_MSG_QUALITY_TOO_RIGHT = 0x31120000; // Messages: Quality issue with the captured image. Center the fingerprint image over the sensor, right.
        public const int ABS_MSG_QUALITY_TOO_HIGH = 0x31130000; // Messages: Quality issue with the captured image. Center the fingerprint image over the sensor, high.
        public const int ABS_MSG_QUALITY_TOO_LOW = 0x31140000; // Messages: Quality issue with the captured image. Center the fingerprint image over the sensor, low.

        public const int ABS_MSG_QUALITY_HARDER = 0x31200000; // Messages: Quality issue with the captured image. Press harder.
        public const int ABS_MSG_QUALITY_TOO_LIGHT = 0x31210000; // Messages: Quality issue with the captured image. Press harder or clean the sensor.
        public const int ABS_MSG_QUALITY_TOO_DRY = 0x31220000; // Messages: Quality issue with the captured image. Clean the sensor overlay.
        public const int ABS_MSG_QUALITY_TOO_SMALL = 0x31230000; // Messages: Quality issue with the captured image. Use more contact area (use larger finger).

        public const int ABS_MSG_QUALITY_TOO_SHORT = 0x32000000; // Messages: Quality issue with the captured image. Swipe the entire finger.
        public const int ABS_MSG_QUALITY_TOO_FAST = 0x33000000; // Messages: Quality issue with the captured image. Swiped too fast, slow down.
        public const int ABS_MSG_QUALITY_TOO_SKEWED = 0x34000000; // Messages: Quality issue with the captured image. Swipe straighter.
        public const int ABS_MSG_QUALITY_TOO_DARK = 0x35000000; // Messages: Quality issue with the captured image. Abort swipe and retry, have finger flat on sensor.
        public const int ABS_MSG_QUALITY_BACKWARD = 0x36000000; // Messages: Quality issue with the captured image. Finger being swiped backwards.
        public const int ABS_MSG_QUALITY_JOINT = 0x37000000; // Messages: Quality issue with the captured image. Swipe the lowest joint of the finger.

        // Navigation messages
        public const int ABS_MSG_NAVIGATE_CHANGE = 0x41000000; // Messages: A new UI has been displayed.
        public const int ABS_MSG_NAVIGATE_CLICK = 0x42000000; // Messages: The Navigator is simulating a click on the specified element.

        // Dialog Messages
        public const int ABS_MSG_DLG_SHOW = 0x51000000; // Messages: A dialog window has been displayed.
        public const int ABS_MSG_DLG_HIDE = 0x52000000; // Messages: A dialog window has been closed.

        public const int ABS_MSG_IDLE = 0x0; // Messages: Idle — nothing else

        // ABS_PROCESS
        public const int ABS_PROCESS_NAVIGATE = 1;
        public const int ABS_PROCESS_ENROLL = 2;
        public const int ABS_PROCESS_VERIFY = 3;
        public const int ABS_PROCESS_IDENTIFY = 4;

        public const int ABS_PROCESS_CONSOLIDATED_CAPTURE = 5;
        public const int ABS_PROCESS_CONSOLIDATE = 6;

        public const int ABS_PROCESS_CAPTURE = 7;
        public const int ABS_PROCESS_MATCH = 8;

        public const int ABS_PROCESS_GRAB = 9;

        public const int ABS_PROCESS_NOTIFY = 10;

        public const int ABS_PROCESS_DETECT_FINGER = 11;

        public const int ABS_STATUS_OK = 0x00; // Function succeeded or no error

        public const int ABS_STATUS_GENERAL_ERROR = -5001; // There was a general internal error.
        public const int ABS_STATUS_INTERNAL_ERROR = -5002; // There was an internal error.
        public const int ABS_STATUS_ALREADY_INITIALIZED = -5003; // ABSInitialize has already been called
        public const int ABS_STATUS_NOT_INITIALIZED = -5004; // Need to call AbsInitialize
        public const int ABS_STATUS_ALREADY_OPENED = -5005; // ABSOpen has already been called
        public const int ABS_STATUS_INVALID_PARAMETER = -5006; // Invalid parameter was passed in
        public const int ABS_STATUS_INVALID_HANDLE = -5007; // Invalid handle was passed in
        public const int ABS_STATUS_NO_SUCH_DEVICE = -5008; // The device was not found
        public const int ABS_STATUS_TIMEOUT = -5009; // A process timmed out
        public const int ABS_STATUS_NOT_IMPLEMENTED = -5010; // The functionality requested is not implemented in this revision.
        public const int ABS_STATUS_NOT_SUPPORTED = -5011; // The functionality requested is not supported by the device.
        public const int ABS_STATUS_CANCELED = -5012; // A process has been cancelled by the user or the system
        public const int ABS_STATUS_NO_SUCH_OPERATION = -5013; // The operation requested to cancel does not exist.

        // The names BiometricListener uses for the values above.
        public const int ABS_OK = ABS_STATUS_OK;
        public const int ABS_TIMEOUT = ABS_STATUS_TIMEOUT;
        public const int ABS_CANCELED = ABS_STATUS_CANCELED;
        public const int WAIT_TIMEOUT = System.Threading.WaitHandle.WaitTimeout;
        public const uint ABS_FLAG_DETECT_TOUCH = ABS_DETECT_PURPOSE_TOUCH;
        public const uint ABS_FLAG_DETECT_LIFT = ABS_DETECT_PURPOSE_LIFT;
        public const uint ABS_FLAG_PARTIAL_NONE = 0;
        public const uint ABS_IMAGE_WIDTH = SensorImageWidth;
        public const uint ABS_IMAGE_HEIGHT = SensorImageHeight;
        // Callback messages: the message kind with the process it is about.
        public const uint ABS_GRABIMAGE_SUCCESSFUL = ABS_MSG_PROCESS_SUCCESS | ABS_PROCESS_GRAB;
        public const uint ABS_GRABIMAGE_FAILED = ABS_MSG_PROCESS_FAILURE | ABS_PROCESS_GRAB;
        public const uint ABS_GRAB_PREVIEW = ABS_MSG_PROCESS_PROGRESS | ABS_PROCESS_GRAB;
        public const uint ABS_DETECTFINGER_SUCCESS = ABS_MSG_PROCESS_SUCCESS | ABS_PROCESS_DETECT_FINGER;
        public const uint ABS_VERIFY_SUCCESSFUL = ABS_MSG_PROCESS_SUCCESS | ABS_PROCESS_VERIFY;
        public const uint ABS_VERIFY_RESULT = ABS_MSG_PROCESS_END | ABS_PROCESS_VERIFY;
        public const uint ABS_SWIPEFINGER = ABS_MSG_PROMPT_SCAN;
        public const uint ABS_KEEPFINGER = ABS_MSG_PROMPT_KEEP;
        public const uint ABS_CLEANSENSOR = ABS_MSG_PROMPT_CLEAN;

        public uint m_conn;     // Handle to the device connection 
        public uint m_code;	    // Error code of the last error condition

        [DllImport("bsapi.dll")]
        static extern int ABSInitialize();
        [DllImport("bsapi.dll")]
        static extern int ABSTerminate();
        [DllImport("bsapi.dll")]
        static extern int ABSOpen(string pszDsn, ref uint phConnection);
        [DllImport("bsapi.dll")]
        static extern int ABSClose(uint hConnection);

        [DllImport("bsapi.dll")]
        static extern void ABSFree(IntPtr Free);
        [DllImport("bsapi.dll")]
        static extern int ABSEnroll(
            uint hConnection, IntPtr pOperation,
            out IntPtr ppEnrolledTemplate, uint dwFlags);

        [DllImport("bsapi.dll")]
        static extern int ABSVerify(uint hConnection,
            IntPtr pOperation,
            uint dwTemplateCount, IntPtr[] pTemplateArray,
            ref int pResult, uint dwFlags);

        [DllImport("bsapi.dll")]
        static extern int ABSVerifyMatch(uint hConnection,
            IntPtr pTemplate1, IntPtr pTemplate2, ref int pResult, uint dwFlags);

        [DllImport("bsapi.dll")]
        static extern int ABSGrab(uint hConnection, IntPtr pOperation, uint dwPurpose, out IntPtr ppImage, uint dwFlags);

        [DllImport("bsapi.dll")]
        static extern int ABSDetectFinger(uint hConnection, IntPtr pOperation, uint dwPurpose, uint dwFlags);

        [DllImport("bsapi.dll")]
        static extern int ABSCancelOperation(uint hConnection, uint dwOperationID);

        [DllImport("bsapi.dll")]
        static extern void ABSGetLastErrorInfo(ref uint pErrorCode, ref string ppErrorMessage);
        [DllImport("bsapi.dll")]
        static extern void ABSGetLastErrorInfo(ref uint pErrorCode, ref IntPtr ppErrorMessage);

        [DllImport("bsgui.dll")]
        static extern void ABSDefaultCallback(IntPtr pOperation, uint dwMsgID, IntPtr pMsgData);

        public uint GetConnection()
        {
            return m_conn;
        }

        public static void Tr(string s)
        {
        }

        public int Initialize()
        {
            AuthentecP5200.Tr("ABSInitialize");
            try
            {
                return ABSInitialize();
            }
            catch (Exception caught)
            {
                AuthentecP5200.Tr("ERR AuthenTec2_ABSInitialize: " + caught.Message);
                return AuthentecP5200.ABS_STATUS_GENERAL_ERROR;
            }
        }

        public int Close()
        {
            AuthentecP5200.Tr("ABSClose");
            try
            {
                return ABSClose(m_conn);
            }
            catch (Exception caught)
            {
                AuthentecP5200.Tr("ERR AuthenTec2_ABSClose: " + caught.Message);
                return AuthentecP5200.ABS_STATUS_GENERAL_ERROR;
            }
        }

        public int Terminate()
        {
            AuthentecP5200.Tr("ABSTerminate");
            try
            {
                return ABSTerminate();
            }
            catch (Exception caught)
            {
                AuthentecP5200.Tr("ERR AuthenTec2_ABSTerminate: " + caught.Message);
                return AuthentecP5200.ABS_STATUS_GENERAL_ERROR;
            }
        }

        public int Open()
        {
            AuthentecP5200.Tr("ABSOpen");
            try
            {
                return ABSOpen("usb", ref m_conn);
            }
            catch (Exception caught)
            {
                AuthentecP5200.Tr("ERR AuthenTec2_ABSOpen: " + caught.Message);
                return AuthentecP5200.ABS_STATUS_GENERAL_ERROR;
            }
        }

        public int DetectFinger(IntPtr pOperation, uint dwPurpose, uint dwFlags)
        {
            AuthentecP5200.Tr("ABSDetectFinger");
            try
            {
                return ABSDetectFinger(m_conn, pOperation, dwPurpose, dwFlags);
            }
            catch (Exception caught)
            {
                AuthentecP5200.Tr("ERR AuthenTec2_ABSDetectFinger: " + caught.Message);
                return AuthentecP5200.ABS_STATUS_GENERAL_ERROR;
            }
        }

        public int Grab(IntPtr pOperation, uint dwPurpose, out IntPtr ppImage, uint dwFlags)
        {
            AuthentecP5200.Tr("ABSGrab");
            int rc;
            try
            {
                rc = ABSGrab(m_conn, pOperation, dwPurpose, out ppImage, dwFlags);
            }
            catch (Exception caught)
            {
                AuthentecP5200.Tr("ERR AuthenTec2_ABSDetectFinger: " + caught.Message);
                ppImage = new IntPtr(0);
                rc = AuthentecP5200.ABS_STATUS_GENERAL_ERROR;
            }
            return rc;
        }

        public int Enroll(IntPtr pOperation, out IntPtr ppEnrolledTemplate, uint dwFlags)
        {
            AuthentecP5200.Tr("ABSEnroll");
            int rc;
            try
            {
                rc = ABSEnroll(m_conn, pOperation, out ppEnrolledTemplate, dwFlags);
            }

            catch (Exception caught)
            {
                AuthentecP5200.Tr("ERR AuthenTec2_ABSEnroll: " + caught.Message);
                ppEnrolledTemplate = new IntPtr(0);
                rc = AuthentecP5200.ABS_STATUS_GENERAL_ERROR; ;
            }
            return rc;
        }

        public int Verify(IntPtr pOperation, uint dwTemplateCount, IntPtr[] pTemplateArray, ref int pResult, uint dwFlags)
        {
            AuthentecP5200.Tr("ABSVerify");
            try
            {
                return ABSVerify(m_conn, pOperation, dwTemplateCount, pTemplateArray, ref pResult, dwFlags);
            }
            catch (Exception caught)
            {
                AuthentecP5200.Tr("ERR AuthenTec2_ABSVerifyMatch: " + caught.Message);
                return AuthentecP5200.ABS_STATUS_GENERAL_ERROR;
            }
        }

        public int CancelOperation(uint dwOperationID)
        {
            AuthentecP5200.Tr("ABSCancelOperation");
            try
            {
                return ABSCancelOperation(m_conn, dwOperationID);
            }
            catch (Exception caught)
            {
                AuthentecP5200.Tr("ERR AuthenTec2_ABSCancelOperation: " + caught.Message);
                return AuthentecP5200.ABS_STATUS_GENERAL_ERROR;
            }
        }
        public void Free(IntPtr Memblck)
        {
            AuthentecP5200.Tr("ABSFree");
            try
            {
                ABSFree(Memblck);
            }
            catch (Exception caught)
            {
                AuthentecP5200.Tr("ERR AuthenTec2_ABSFree: " + caught.Message);
            }
        }

        public void GetLastErrorInfo()
        {
            AuthentecP5200.Tr("ABSGetLastErrorInfo");
            try
            {
                IntPtr msg = IntPtr.Zero;
                ABSGetLastErrorInfo(ref m_code, ref msg);
                m_message = Marshal.PtrToStringAnsi(msg);
            }
            catch (Exception caught)
            {
                AuthentecP5200.Tr("ERR AuthenTec2_ABSGetLastErrorInfo: " + caught.Message);
            }
        }

        public string ShowLastError()
        {
            UInt32 err_code = 0;
            IntPtr msg = IntPtr.Zero;
            ABSGetLastErrorInfo(ref err_code, ref msg);
            return Marshal.PtrToStringAnsi(msg);
        }

        public unsafe struct ABS_IMAGE
        {
            public uint Width;
            public uint Height;
            public uint ColorCount;
            public uint HorizontalDPI;
            public uint VerticalDPI;

            public fixed byte ImageData[SensorImageSize];

            public string Dump()
            {
                string x = 
                    "\n Width: " + Width
                +   "\n Height: " + Height
                +   "\n ColorCount: " + ColorCount;
                return x;
            }

        }

        public struct ABS_BIR
        {
            private ABS_BIR_HEADER Header;
            private Byte[] Data;
        }

        public struct ABS_BIR_HEADER
        {
            private uint Length;
            private byte HeaderVersion;
            private byte Type;
            private ushort FormatOwner, FormatID;
            private byte Quality, Purpose;
            private uint FactorsMask;
        }

        public struct ABS_IMAGE_HEADER
        {
            public uint Width;
            public uint Height;
        }

        public struct ABS_OPERATION
        {
            public uint OperationID;
            public IntPtr Context;
            public IntPtr Callback;
            public int Timeout;
            public uint Flags;
        }

        public struct ABS_PROCESS_DATA
        {
            public uint ProcessID;
        }

        public struct ABS_PROCESS_PROGRESS_DATA
        {
            public uint ProcessID;
            public uint Percentage;
        }

        public struct ABS_PROCESS_SUCCESS_DATA
        {
            public uint ProcessID;
            public IntPtr SampleImage;
            public IntPtr Template;
        }

        public delegate void CallbackProc(ABS_OPERATION op, uint msg, IntPtr data);

        public static string DecodeMsg(uint msg)
        {
            string x;
            switch (msg)
            {
                case ABS_MSG_PROCESS_BEGIN:
                    x = "Msg Process Begin";
                    break;
                case ABS_MSG_PROCESS_END:
                    x = "Msg Process End";
                    break;
                case ABS_MSG_PROCESS_SUSPEND:
                    x = "Msg Process Suspend";
                    break;
                case ABS_MSG_PROCESS_RESUME:
                    x = "Msg Process Resume";
                    break;
                case ABS_MSG_PROCESS_PROGRESS:
                    x = "Msg Process Progress";
                    break;
                case ABS_MSG_PROCESS_SUCCESS:
                    x = "Msg Process Success";
                    break;
                case ABS_MSG_PROCESS_FAILURE:
                    x = "Msg Process Failure";
                    break;
                case ABS_MSG_PROMPT_SCAN:
                    x = "Msg Prompt Scan";
                    break;
                case ABS_MSG_PROMPT_TOUCH:
                    x = "Msg Prompt Touch";
                    break;
                case ABS_MSG_PROMPT_KEEP:
                    x = "Msg Prompt Keep";
                    break;
                case ABS_MSG_PROMPT_LIFT:
                    x = "Msg Prompt Lift";
                    break;
                case ABS_MSG_PROMPT_CLEAN:
                    x = "Msg Prompt Clean";
                    break;
                case ABS_MSG_QUALITY:
                    x = "Msg Quality";
                    break;
                case ABS_MSG_QUALITY_CENTER_HARDER:
                    x = "Msg Quality Center Harder";
                    break;
                case ABS_MSG_QUALITY_CENTER:
                    x = "Msg Quality Center";
                    break;
                case ABS_MSG_QUALITY_TOO_LEFT:
                    x = "Msg Quality Too Left";
                    break;
                case ABS_MSG_QUALITY_TOO_RIGHT:
                    x = "Msg Quality Too Right";
                    break;
                case ABS_MSG_QUALITY_TOO_HIGH:
                    x = "Msg Quality Too High";
                    break;
                case ABS_MSG_QUALITY_TOO_LOW:
                    x = "Msg Quality Too Low";
                    break;
                case ABS_MSG_QUALITY_HARDER:
                    x = "Msg Quality Harder";
                    break;
                case ABS_MSG_QUALITY_TOO_LIGHT:
                    x = "Msg Quality Too Light";
                    break;
                case ABS_MSG_QUALITY_TOO_DRY:
                    x = "Msg Quality Too Dry";
                    break;
                case ABS_MSG_QUALITY_TOO_SMALL:
                    x = "Msg Quality Too Small";
                    break;
                case ABS_MSG_QUALITY_TOO_SHORT:
                    x = "Msg Quality Too Short";
                    break;
                case ABS_MSG_QUALITY_TOO_FAST:
                    x = "Msg Quality Too Fast";
                    break;
                case ABS_MSG_QUALITY_TOO_SKEWED:
                    x = "Msg Quality Too Skewed";
                    break;
                case ABS_MSG_QUALITY_TOO_DARK:
                    x = "Msg Quality Too Dark";
                    break;
                case ABS_MSG_QUALITY_BACKWARD:
                    x = "Msg Quality Backward";
                    break;
                case ABS_MSG_QUALITY_JOINT:
                    x = "Msg Quality Joint";
                    break;
                case ABS_MSG_NAVIGATE_CHANGE:
                    x = "Msg Navigate Change";
                    break;
                case ABS_MSG_NAVIGATE_CLICK:
                    x = "Msg Navigate Click";
                    break;
                case ABS_MSG_DLG_SHOW:
                    x = "Msg Dialog Show";
                    break;
                case ABS_MSG_DLG_HIDE:
                    x = "Msg Dialog Hide";
                    break;
                case ABS_MSG_IDLE:
                    x = "Msg Idle";
                    break;
                default:
                    x = "Msg default";
                    break;
            }
            return x;
        }

        public string m_message = "";
    }
}
