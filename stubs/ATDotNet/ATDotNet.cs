// Stand-in for ATDotNet, the wrapper of the AuthenTec P4000 fingerprint reader's driver (a device
// these machines lack). It finds no sensor: Init fails, so UserManagementLib's BiometricListener
// goes on to probe the P5200 reader (bsapi.dll, stubs/bsapi). Called members only.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace MiscLib
{
    public class ATDotNet
    {
        /// <summary>The driver's result code for "no sensor attached".</summary>
        public const short AT_ERR_NO_SENSOR = -1;

        public delegate void ATCallbackProc(IntPtr callerDWord, IntPtr apiMessagePtr);

        [StructLayout(LayoutKind.Sequential)]
        public struct tsAT_API_MSG
        {
            public const uint API_RESULT_CODE = 0;
            public const uint EVENT_FINGER_TOUCH = 1;
            public const uint EVENT_FINGER_LIFT = 2;
            public const uint EVENT_IMAGE_ACQUIRED = 3;
            public const uint EVENT_IMAGE_ACQUIRED_PREVIEW = 4;
            public const uint EVENT_IMAGE_QUALITY_WARNING = 5;
            public const uint EVENT_NEED_VERIFY_INFO = 6;
            public const uint EVENT_NEED_VERIFY_INFO2 = 7;
            public const uint EVENT_VERIFY_SUCCEED = 8;
            public const uint EVENT_VERIFY_FAILED = 9;
            public const uint EVENT_RETAIN_GRADED_RESULT = 10;
            public const uint EVENT_ENROLL_COMPLETED_SUCCESS = 11;
            public const uint EVENT_ENROLL_COMPLETED_FAILURE = 12;
            public const uint EVENT_ENROLL_ADD_TEMPLATE = 13;
            public const uint EVENT_ENROLL_ADD_TEMPLATE2 = 14;
            public const uint EVENT_PASS_DUPLICATE_INFO = 15;
            public const uint EVENT_ENROLL_IMAGES_ACQUIRED = 16;
            public const uint EVENT_ENROLL_IMAGE_ACQUIRED = 17;
            public const uint EVENT_SWIPE_FINGER = 18;
            public const uint EVENT_KEEP_FINGER = 19;
            public const uint EVENT_ENROLL_NEXT_STEP = 20;

            public uint uiMessageType;
            public IntPtr pMessageData;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct tsAT_VERIFY_RESULTS_W
        {
            public uint uiStructureSize;
            public uint uiMatchedTemplateIndex;
            public IntPtr pImageItem;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct tsAT_RETURN_TEMPLATE
        {
            public uint uiStructureSize;
            public IntPtr pTemplateBfr;
            public uint uiTemplateBfrSize;
            public uint uiTemplateSize;
            public ushort uwTemplateQuality;
        }

        public short Init() { return AT_ERR_NO_SENSOR; }
        public short OpenSensor(string sensorName, int mode) { return AT_ERR_NO_SENSOR; }
        public short CloseSensor() { return 0; }
        public short Close() { return 0; }
        public short AbortTransaction() { return 0; }
        public short SetAsyncEventNotification(ATCallbackProc callback, IntPtr callerDWord) { return 0; }
        public short ReleaseMessage(IntPtr apiMessage) { return 0; }
        public short BeginVerify(ATCallbackProc callback, IntPtr callerDWord, IntPtr templates, uint templateCount) { return AT_ERR_NO_SENSOR; }
        public short EndVerify(ref tsAT_VERIFY_RESULTS_W results, ref tsAT_RETURN_TEMPLATE returnTemplate) { return AT_ERR_NO_SENSOR; }
        public short BeginAcquireImage(ATCallbackProc callback, IntPtr callerDWord, int fPIV, IntPtr reserved) { return AT_ERR_NO_SENSOR; }
        public short EndAcquireImage(IntPtr imageItem) { return AT_ERR_NO_SENSOR; }
        public int GetImageBufferSize() { return 0; }
        public int GetReferenceTemplateSize(IntPtr reserved) { return 0; }
        public short GetImageXYSizes(IntPtr imageItem, ref short height, ref short width) { return AT_ERR_NO_SENSOR; }
        public short CopyImagePixels(ref Bitmap bitmap, IntPtr imageItem) { return AT_ERR_NO_SENSOR; }
        public short GetMaxFullImageSize(IntPtr imageItem, ref int maxImageSize) { return AT_ERR_NO_SENSOR; }
        public short CreateFullImage(IntPtr imageItem, ref short width, ref short height, IntPtr fullImage) { return AT_ERR_NO_SENSOR; }

        /// <summary>The names ConvertATResultCode gives to the common results.</summary>
        public static class AT
        {
            public const string ATCommonResult_Success = "ATCommonResult_Success";
            public const string ATCommonResult_Cancel = "ATCommonResult_Cancel";
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct tsAT_ENROLL_RESULTS
        {
            public uint uiStructureSize;
            public IntPtr pReferenceTemplate;
            public uint uiReferenceTemplateSize;
            public IntPtr pImageItem;
        }

        public short BeginEnroll(ATCallbackProc callback, IntPtr callerDWord, string userName, int fingerIndex, int flags, ref int maxTemplateSize) { return AT_ERR_NO_SENSOR; }
        public short EndEnroll(ref tsAT_ENROLL_RESULTS results) { return AT_ERR_NO_SENSOR; }

        public static string ConvertATResultCode(short code)
        {
            return code == AT_ERR_NO_SENSOR ? "AT_ERR_NO_SENSOR" : code == 0 ? AT.ATCommonResult_Success : code.ToString();
        }
        public static string ConvertAT_APICode(uint code)
        {
            return code.ToString();
        }
    }
}
