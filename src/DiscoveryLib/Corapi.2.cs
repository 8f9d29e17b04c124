/*
 * Declares bindings to the native corapi.dll for its imaging API: server lookup, acquisition
 * devices and their named features, image buffers, transfers from a source to a buffer, on-screen
 * views, file saving, logging and status-text lookup. Every entry point returns an int status
 * except CorManGetLocalServer, which returns a handle directly. Handles are IntPtr values created
 * on the native side, and most have a matching Free or Release call that the caller must make.
 * Output handles and values come back through pointers, so most methods need an unsafe context.
 * The nested version struct mirrors a native record and adds comparison operators.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DiscoveryLib
{
    public static class Corapi
    {
        #region start state

        /// <summary>
        /// Zero; the int status returned by the entry points below can be compared with this
        /// constant.
        /// </summary>
        public const int CORSTATUS_OK = 0;
        /// <summary>
        /// Raw native codes passed as the format and type arguments of CorBufferNewEx; they are
        /// handed straight to native code, so they must match the native values exactly.
        /// </summary>
        public const uint CORBUFFER_VAL_FORMAT_MONO8 = 0x01010800;
        public const uint CORBUFFER_VAL_FORMAT_RGB8888 = 0x61092000;
        public const int CORBUFFER_VAL_BAYER_ALIGN_RG_GB = 4;
        public const int CORBUFFER_VAL_TYPE_SCATTER_GATHER = 32;
        /// <summary>
        /// Passed as the mode argument of CorViewNew.
        /// </summary>
        public const int CORVIEW_VAL_MODE_AUTO_DETECT = 0;
        /// <summary>
        /// Parameter id for CorViewSetPrm, which takes its value as an int.
        /// </summary>
        public const int CORVIEW_PRM_HWND = 786436;
        /// <summary>
        /// Event type argument for CorXferRegisterCallback.
        /// </summary>
        public const int CORXFER_VAL_EVENT_TYPE_END_OF_FRAME = 8388608;
        /// <summary>
        /// Typed uint so it fits the count parameter of CorXferStart with no cast.
        /// </summary>
        public const uint CORXFER_CONTINUOUS = 0xFFFFFFFF;

        #endregion

        #region coreapi entry points

        /// <summary>
        /// Writes the server count through the pointer, which must point at caller-owned storage
        /// such as a local int.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint = "CorManGetServerCount")]
        public unsafe static extern int CorManGetServerCount(int* count);

        /// <summary>
        /// The native side writes the server name into the StringBuilder, and the marshaller passes
        /// a buffer of the builder's capacity, so the capacity must be set large enough before the
        /// call.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint = "CorManGetServerByIndex")]
        public unsafe static extern int CorManGetServerByIndex(int index, StringBuilder name, IntPtr* hServer);

        [DllImport("corapi.dll", EntryPoint = "CorManGetServerByName")]
        public unsafe static extern int CorManGetServerByName(StringBuilder name, IntPtr* hServer);

        [DllImport("corapi.dll", EntryPoint = "CorManOpen")]
        public static extern int CorManOpen();

        [DllImport("corapi.dll", EntryPoint = "CorManClose")]
        public static extern int CorManClose();

        /// <summary>
        /// Binds the exported name _CorManLogEx under a different managed name; msg and file are
        /// converted to ANSI strings.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint = "_CorManLogEx", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int CorManLogMessage(
            CORLOGTYPE logType,
            string msg,
            string file,
            uint line
            );

        #region version info

        /// <summary>
        /// Mirrors the native version record field by field; sequential layout with Pack = 1 keeps
        /// the six uints in this order with no padding, so fields must not be reordered or added.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CORMAN_SAPERA_VERSION_INFO
        {
            public uint major, minor, revision, build;
            public uint licenseType, evalDaysRemaining;

            /// <summary>
            /// Leaves licenseType and evalDaysRemaining at zero; those two fields take no part in
            /// equality or ordering.
            /// </summary>
            public CORMAN_SAPERA_VERSION_INFO(uint major, uint minor, uint revision, uint build)

            {
                this.major = major;
                this.minor = minor;
                this.revision = revision;
                this.build = build;
                this.licenseType = 0;
                this.evalDaysRemaining = 0;
            }

            #region Equality/Inequality operators

            /// <summary>
            /// Only major, minor, revision and build are compared, so two values that differ only
            /// in the license fields are equal.
            /// </summary>
            public static bool operator==(CORMAN_SAPERA_VERSION_INFO lhs, CORMAN_SAPERA_VERSION_INFO rhs)
            {
                if(lhs.major != rhs.major) { return false; }
                if(lhs.minor != rhs.minor) { return false; }
                if(lhs.revision != rhs.revision) { return false; }
                
                if(lhs.build != rhs.build) { return false; }
                return true;
            }

            public static bool operator!=(CORMAN_SAPERA_VERSION_INFO lhs, CORMAN_SAPERA_VERSION_INFO rhs) {
                return !(lhs == rhs);
            }

            #endregion

            #region Comparison operators

            public static bool operator <=(CORMAN_SAPERA_VERSION_INFO lhs, CORMAN_SAPERA_VERSION_INFO rhs)
            {
                if (lhs.major > rhs.major) { return false; }
                if (lhs.major < rhs.major) { return true; }

                if (lhs.minor > rhs.minor) { return false; }
                if (lhs.minor < rhs.minor) { return true; }

                if(lhs.revision > rhs.revision) { return false; }
                if(lhs.revision < rhs.revision) { return true; }

                if (lhs.build > rhs.build) { return false; }

                return true;
            }

            /// <summary>
            /// Pads minor and revision to two digits and build to four, so 8, 5, 0, 12 gives
            /// 8.05.00.0012; wider values print in full.
            /// </summary>
            public override string ToString() {
                return string.Format("{0}.{1:00}.{2:00}.{3:0000}", major, minor, revision, build); 
            }

            /// <summary>
            /// Strict less-than is less-or-equal without equality, and both ignore the license
            /// fields, so the operators agree with each other.
            /// </summary>
            public static bool operator <(CORMAN_SAPERA_VERSION_INFO lhs, CORMAN_SAPERA_VERSION_INFO rhs)
            {
                if (lhs <= rhs) { return lhs != rhs; }
                return false;
            }

            /// <summary>
            /// Built by swapping the operands, so all ordering rests on &lt;=.
            /// </summary>
            public static bool operator >=(CORMAN_SAPERA_VERSION_INFO lhs, CORMAN_SAPERA_VERSION_INFO rhs)
            {
                return rhs <= lhs;
            }
            public static bool operator >(CORMAN_SAPERA_VERSION_INFO lhs, CORMAN_SAPERA_VERSION_INFO rhs)
            {
                return rhs < lhs;
            }

            #endregion

            public override int GetHashCode() {
                return base.GetHashCode();
            }
            /// <summary>
            /// The nullable cast gives no value for null or for any other type, so those cases
            /// return false instead of throwing.
            /// </summary>
            public override bool Equals(object obj)
            {
                var rhs = obj as CORMAN_SAPERA_VERSION_INFO?;
                if (!rhs.HasValue) { return false; }

                return (this == rhs.Value);
            }
        }

        /// <summary>
        /// The native call fills all six fields, including the license fields that the constructor
        /// leaves at zero.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint = "CorManGetSaperaVersionInfo")]
        public static extern int CorManGetSaperaVersionInfo(out CORMAN_SAPERA_VERSION_INFO versionInfo);

        #endregion

        [DllImport("corapi.dll", EntryPoint = "CorManGetLocalServer")]
        public unsafe static extern IntPtr CorManGetLocalServer();


        [DllImport("corapi.dll", EntryPoint = "CorAcqDeviceIsFeatureAvailable")]
        public unsafe static extern int CorAcqDeviceIsFeatureAvailable(IntPtr acqDevice, string name, UInt32* isAvailable);

        /// <summary>
        /// Two overloads bind the same native function. This one reads a feature as text into a
        /// StringBuilder whose capacity should cover valueSize. The next one copies raw bytes into
        /// caller memory of valueSize bytes.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint = "CorAcqDeviceGetFeatureValueByName")]
        public static extern int CorAcqDeviceGetFeatureValueByName(IntPtr acqDevice, string name, System.Text.StringBuilder value, int valueSize);

        [DllImport("corapi.dll", EntryPoint = "CorAcqDeviceGetFeatureValueByName")]
        public unsafe static extern int CorAcqDeviceGetFeatureValueByName(IntPtr acqDevice, string name, void* value, int valueSize);

        /// <summary>
        /// Takes a feature handle of the kind CorFeatureNew produces; the min, max and increment
        /// getters read from that same handle, and CorFeatureFree releases it.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint = "CorAcqDeviceGetFeatureInfoByName")]
        public static extern int CorAcqDeviceGetFeatureInfoByName(IntPtr acqDevice, string name, IntPtr feature);

        [DllImport("corapi.dll", EntryPoint = "CorFeatureNew")]
        public unsafe static extern int CorFeatureNew(IntPtr hCamera, IntPtr* feature);

        [DllImport("corapi.dll", EntryPoint = "CorFeatureFree")]
        public static extern int CorFeatureFree(IntPtr feature);

        [DllImport("corapi.dll", EntryPoint = "CorFeatureGetMin")]
        public unsafe static extern int CorFeatureGetMin(IntPtr feature, int* min, int valueSize);

        [DllImport("corapi.dll", EntryPoint = "CorFeatureGetMax")]
        public unsafe static extern int CorFeatureGetMax(IntPtr feature, int* max, int valueSize);

        [DllImport("corapi.dll", EntryPoint = "CorFeatureGetInc")]
        public unsafe static extern int CorFeatureGetInc(IntPtr feature, int* inc, int valueSize);

        /// <summary>
        /// The file name is passed as raw bytes, so the caller encodes it and keeps the buffer
        /// pinned for the duration of the call.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint = "CorAcqDeviceLoadFeatures")]
        public unsafe static extern int CorAcqDeviceLoadFeatures(IntPtr acqDevice, byte* fileName);

        /// <summary>
        /// Writes the device handle through the pointer; CorAcqDeviceRelease releases it.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint = "CorAcqDeviceGetHandle")]
        public unsafe static extern int CorAcqDeviceGetHandle(
            IntPtr server,
            int index,
            IntPtr* acqDevice
            );

        [DllImport("corapi.dll", EntryPoint = "CorAcqDeviceRelease")]
        public static extern int CorAcqDeviceRelease(IntPtr hAcq);

        [DllImport("corapi.dll", EntryPoint = "CorManReleaseServer")]
        public static extern int CorManReleaseServer(IntPtr hServer);

        /// <summary>
        /// Creates a buffer on the given server and writes its handle to hBuffer; CorBufferFree
        /// frees it.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint = "CorBufferNewEx", CallingConvention = CallingConvention.StdCall)]
        public unsafe static extern int CorBufferNewEx(
            IntPtr hServer,
            uint width,
            uint height,
            uint format,
            uint type,
            uint physAddress,
            uint virtualAddress,
            IntPtr *hBuffer);

        /// <summary>
        /// Copies the element at xPos, yPos into caller memory that holds size bytes.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint = "CorBufferReadElement", CallingConvention = CallingConvention.StdCall)]
        public unsafe static extern int CorBufferReadElement(
            IntPtr hBuffer,
            int xPos, int yPos,
            void* element,
            int size);

        [DllImport("corapi.dll", EntryPoint = "CorBufferFree", CallingConvention = CallingConvention.StdCall)]
        public static extern int CorBufferFree(IntPtr hBuffer);

        /// <summary>
        /// Writes the new transfer handle to hXfer; CorXferAppend adds further source and
        /// destination pairs to that same handle, and CorXferFree frees it.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint = "CorXferNew", CallingConvention = CallingConvention.StdCall)]
        public unsafe static extern int CorXferNew(
            IntPtr hServer,
            IntPtr hSrc,
            IntPtr hDst,
            IntPtr* pDesc,
            IntPtr *hXfer);

        [DllImport("corapi.dll", EntryPoint = "CorXferFree", CallingConvention = CallingConvention.StdCall)]
        public static extern int CorXferFree(IntPtr hXfer);

        [DllImport("corapi.dll", EntryPoint = "CorXferAppend", CallingConvention = CallingConvention.StdCall)]
        public unsafe static extern int CorXferAppend(
            IntPtr hXfer,
            IntPtr hSrc,
            IntPtr hDst,
            IntPtr* pDesc);

        [DllImport("corapi.dll", EntryPoint = "CorXferConnect", CallingConvention = CallingConvention.StdCall)]
        public static extern int CorXferConnect(IntPtr hXfer);

        [DllImport("corapi.dll", EntryPoint = "CorDisplayGetHandle", CallingConvention = CallingConvention.StdCall)]
        public unsafe static extern int CorDisplayGetHandle(IntPtr hPC, int index, IntPtr* hDisplay);

        [DllImport("corapi.dll", EntryPoint = "CorViewNew", CallingConvention = CallingConvention.StdCall)]
        public unsafe static extern int CorViewNew(IntPtr hPC, IntPtr hDisplay, IntPtr hBuffer, int mode, IntPtr *hView);


        [DllImport("corapi.dll", EntryPoint = "CorViewFree", CallingConvention = CallingConvention.StdCall)]
        public static extern int CorViewFree(IntPtr hView);

        [DllImport("corapi.dll", EntryPoint = "CorViewSetPrm", CallingConvention = CallingConvention.StdCall)]
        public static extern int CorViewSetPrm(
            IntPtr hView,
            int prm,
            int value
        );

        [DllImport("corapi.dll", EntryPoint = "CorXferSelect", CallingConvention = CallingConvention.StdCall)]
        public static extern int CorXferSelect(
            IntPtr hXfer,
            IntPtr hSrc,
            IntPtr hDst,
            int index);

        [DllImport("corapi.dll", EntryPoint = "CorAcqDeviceSetPrm")]
        public static extern int CorAcqDeviceSetPrm(
            IntPtr acqDevice,
            int prm,
            int value
        );

        [DllImport("corapi.dll", EntryPoint = "CorAcqDeviceSetFeatureValueByName")]
        public unsafe static extern int CorAcqDeviceSetFeatureValueByName(IntPtr acqDevice, string name, void* value, int valueSize);

        /// <summary>
        /// The delegate is marshalled to a native function pointer. The managed delegate must stay
        /// referenced for as long as it is registered, or the garbage collector can reclaim it
        /// while native code still calls it.
        /// </summary>
        public unsafe delegate int EndOfFrameCallbackType(void* context, int eventType, int eventCount);
        
        /// <summary>
        /// context is an opaque pointer with the same type as the first parameter of the callback.
        /// </summary>
        [DllImport("corapi.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CorXferRegisterCallback")]
        public unsafe static extern int CorXferRegisterCallback(
            IntPtr hXfer,
            int eventType,
            EndOfFrameCallbackType callbackFct,
            void* context);


        [DllImport("corapi.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CorBufferBayerWhiteBalance")]
        public unsafe static extern int CorBufferBayerWhiteBalance(IntPtr hBuffer, uint options, floatrgb *pfRGB);

  
        [DllImport("corapi.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CorXferStart")]
        public static extern int CorXferStart(IntPtr hXfer, uint count);

        [DllImport("corapi.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CorXferStop")]
        public static extern int CorXferStop(IntPtr hXfer);

        [DllImport("corapi.dll", EntryPoint = "CorViewShow", CallingConvention = CallingConvention.StdCall)]
        public static extern int CorViewShow(IntPtr hView);

        [DllImport("corapi.dll", EntryPoint = "CorViewOnPaint", CallingConvention = CallingConvention.StdCall)]
        public static extern int CorViewOnPaint(IntPtr hView);
        [DllImport("corapi.dll", EntryPoint = "CorViewOnMove", CallingConvention = CallingConvention.StdCall)]
        public static extern int CorViewOnMove(IntPtr hView);

        /// <summary>
        /// CharSet.Ansi converts options to a narrow string.
        /// </summary>
        [DllImport("corapi.dll", CharSet = CharSet.Ansi)]
        public static extern int CorFileSave(IntPtr hFile, IntPtr hbuf, string options);

        /// <summary>
        /// Writes the new file handle through the pointer; CorFileFree releases it.
        /// </summary>
        [DllImport("corapi.dll")]
        public unsafe static extern int CorFileNew(IntPtr hPC, string filename, string mode, IntPtr* hFile);

        [DllImport("corapi.dll")]
        public static extern int CorFileFree(IntPtr hFile);


        /// <summary>
        /// Writes text for a status code into four caller-owned buffers, each paired with its size.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint="CorManGetStatusTextEx")]
        public unsafe static extern int CorManGetStatusTextEx(
            int status,
            void* idBuffer, 
            int idBufferSize, 
            void* infoBuffer, 
            int infoBufferSize, 
            void* levelBuffer, 
            int levelBufferSize, 
            void* moduleBuffer, 
            int moduleBufferSize
            );

        #endregion
    }
}
