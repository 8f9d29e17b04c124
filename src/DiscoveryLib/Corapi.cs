using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DiscoveryLib
{
    /// <summary>
    /// Thin P/Invoke layer over corapi.dll. Most imports return an int status that equals
    /// CORSTATUS_OK on success; CorManGetLocalServer returns a handle and CorManIsServerAccessible
    /// returns a bool instead. Handles come back as IntPtr, and the caller owns them. Each
    /// CorXxxNew or CorXxxGetHandle result has a matching Free or Release import in this class. A
    /// delegate passed to CorManRegisterCallbackEx or CorXferRegisterCallback must be kept in a
    /// managed field for as long as it stays registered. Native code does not keep the delegate
    /// alive, so the garbage collector could otherwise reclaim it while the SDK still calls it. A
    /// StringBuilder argument must be created with enough capacity before the call, because the
    /// marshaler hands the native side a buffer of that capacity.
    /// </summary>
    public static class Corapi
    {
        #region Constants

        /// <summary>
        /// Success status for the int-returning imports. Any other value can be turned into
        /// readable text with CorManGetStatusTextEx.
        /// </summary>
        public const int CORSTATUS_OK = 0;
        /// <summary>
        /// Declared as UInt32 so it can be passed to the uint format parameter of CorBufferNewEx
        /// without a cast.
        /// </summary>
        public const UInt32 CORBUFFER_VAL_FORMAT_MONO8 = 0x01010800;
        /// <summary>
        /// Declared as UInt32 for the same reason, to match the uint format parameter of
        /// CorBufferNewEx.
        /// </summary>
        public const UInt32 CORBUFFER_VAL_FORMAT_RGB8888 = 0x61092000;
        public const int CORBUFFER_VAL_BAYER_ALIGN_RG_GB = 0x00000004;
        /// <summary>
        /// Passed as the uint type parameter of CorBufferNewEx.
        /// </summary>
        public const int CORBUFFER_VAL_TYPE_SCATTER_GATHER = 0x00000020;
        /// <summary>
        /// Passed as the mode argument of CorViewNew.
        /// </summary>
        public const int CORVIEW_VAL_MODE_AUTO_DETECT = 0;
        /// <summary>
        /// Parameter identifier for CorViewSetPrm; it selects the window the view draws into.
        /// CorViewSetPrm takes the value as an int.
        /// </summary>
        public const int CORVIEW_PRM_HWND = 0xc0004;
        /// <summary>
        /// Event type for CorXferRegisterCallback. The registered EndOfFrameCallbackType delegate
        /// receives this value in eventType each time a frame completes.
        /// </summary>
        public const int CORXFER_VAL_EVENT_TYPE_END_OF_FRAME = 0x00800000;
        /// <summary>
        /// Declared as uint because the value is outside the int range and CorXferStart takes a
        /// uint count. Passing it instead of a frame count keeps the transfer running until
        /// CorXferStop is called.
        /// </summary>
        public const uint CORXFER_CONTINUOUS = 0xffffffff;
        /// <summary>
        /// The three server event types are distinct bits, so they can be OR'ed into one
        /// CorManRegisterCallbackEx call. For example, 0x1 | 0x4 = 0x5 registers for both new and
        /// connected servers.
        /// </summary>
        public const int CORMAN_VAL_EVENT_TYPE_SERVER_NEW = 0x00000001;
        /// <summary>
        /// A single bit, so it combines by OR with the other CORMAN_VAL_EVENT_TYPE values without
        /// overlapping them.
        /// </summary>
        public const int CORMAN_VAL_EVENT_TYPE_SERVER_DISCONNECTED = 0x00000002;
        /// <summary>
        /// A single bit, so it combines by OR with the other CORMAN_VAL_EVENT_TYPE values without
        /// overlapping them.
        /// </summary>
        public const int CORMAN_VAL_EVENT_TYPE_SERVER_CONNECTED = 0x00000004;
        /// <summary>
        /// Parameter identifier for CorEventInfoGetPrm on the handle passed to
        /// SapServerNotifyCallbackType. It reads back which event type fired when several were
        /// registered together. CorEventInfoGetPrm takes prm as uint, so calls must cast this int
        /// constant.
        /// </summary>
        public const int COREVENTINFO_PRM_EVENT_TYPE = 0x20004;
        /// <summary>
        /// Parameter identifier for CorEventInfoGetPrm that yields the index of the server the
        /// event concerns. That index is what CorManGetServerByIndex and CorManIsServerAccessible
        /// expect. It is an int constant for a uint parameter, so calls must cast it.
        /// </summary>
        public const int COREVENTINFO_PRM_SERVER_INDEX = 0x50004;
        #endregion

        #region Structures



        /// <summary>
        /// Structure holding the Sapera version info (used by the CorManGetVersionInfo function)
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        public struct CORMAN_SAPERA_VERSION_INFO
        {
            /// <summary>
            /// CorManGetSaperaVersionInfo fills these fields in declaration order through its out
            /// parameter, so their order, count and 32-bit width must stay as they are. Because
            /// every field is a uint, Pack = 1 gives the same 24-byte layout as default packing.
            /// </summary>
            public uint major;
            public uint minor;
            public uint revision;
            public uint build;
            /// <summary>
            /// licenseType and evalDaysRemaining take no part in ==, !=, &lt;, &lt;=, &gt;, &gt;=
            /// or Equals. Two versions that differ only in these fields compare equal.
            /// </summary>
            public uint licenseType;
            public uint evalDaysRemaining;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="major">Major revision.</param>
            /// <param name="minor">Minor revision.</param>
            /// <param name="revision">Revision.</param>
            /// <param name="build">Build count.</param>
            public CORMAN_SAPERA_VERSION_INFO(uint major, uint minor, uint revision, uint build)
            {
                // A struct constructor must assign every field before it returns, which is why the
                // two license fields are zeroed below. Because comparisons ignore them, a value
                // built here, such as (1, 2, 3, 4), equals a value returned by the SDK with the
                // same four numbers, whatever license data that value carries.
                this.major = major;
                this.minor = minor;
                this.revision = revision;
                this.build = build;

                // Unused
                this.licenseType = 0;
                this.evalDaysRemaining = 0;
            }

            public static bool operator ==(Corapi.CORMAN_SAPERA_VERSION_INFO lhs, Corapi.CORMAN_SAPERA_VERSION_INFO rhs)
            {
                if (lhs.major != rhs.major)
                {
                    return false;
                }

                if (lhs.minor != rhs.minor)
                {
                    return false;
                }

                if (lhs.revision != rhs.revision)
                {
                    return false;
                }

                if (lhs.build != rhs.build)
                {
                    return false;
                }

                // All four version fields match; the license fields are not checked.
                return true;
            }

            /// <summary>
            /// Defined as the negation of == so the two operators can never disagree.
            /// </summary>
            public static bool operator !=(Corapi.CORMAN_SAPERA_VERSION_INFO lhs, Corapi.CORMAN_SAPERA_VERSION_INFO rhs) { return !(lhs == rhs); }

            public static bool operator <=(Corapi.CORMAN_SAPERA_VERSION_INFO lhs, Corapi.CORMAN_SAPERA_VERSION_INFO rhs)
            {
                // A larger major on the left settles the comparison as not less-or-equal, whatever
                // minor, revision and build hold.
                if (lhs.major > rhs.major)
                {
                    return false;
                }
                else if (lhs.major < rhs.major)
                {
                    return true;
                }

                // Minor is reached only when both majors are equal.
                if (lhs.minor > rhs.minor)
                {
                    return false;
                }
                else if (lhs.minor < rhs.minor)
                {
                    return true;
                }

                // Revision is reached only when major and minor are both equal.
                if (lhs.revision > rhs.revision)
                {
                    return false;
                }
                else if (lhs.revision < rhs.revision)
                {
                    return true;
                }

                // Build is compared last, only when the first three fields are equal.
                if (lhs.build > rhs.build)
                {
                    return false;
                }
                else if (lhs.build < rhs.build)
                {
                    return true;
                }

                // All four fields are equal, so <= holds. The < and > operators rely on this
                // returning true for equal versions.
                return true;
            }

            public override string ToString()
            {
                // Major prints without padding, minor and revision print with at least two digits,
                // and build prints with at least four. For example, (8, 5, 3, 12) gives
                // "8.05.03.0012". Longer values print in full, so a minor of 123 gives "123". The
                // padded text does not sort the same way as the numbers, so compare versions with
                // the operators, not with the string.
                return string.Format("{0}.{1:00}.{2:00}.{3:0000}", major, minor, revision, build);
            }

            public static bool operator <(Corapi.CORMAN_SAPERA_VERSION_INFO lhs, Corapi.CORMAN_SAPERA_VERSION_INFO rhs) { return lhs <= rhs && lhs != rhs; }
            /// <summary>
            /// Swapping the operands routes &gt;= through &lt;=, so every ordering operator shares
            /// the one field-by-field rule.
            /// </summary>
            public static bool operator >=(Corapi.CORMAN_SAPERA_VERSION_INFO lhs, Corapi.CORMAN_SAPERA_VERSION_INFO rhs) { return rhs <= lhs; }
            /// <summary>
            /// Swapping the operands routes &gt; through &lt;, which in turn uses &lt;= and ==.
            /// </summary>
            public static bool operator >(Corapi.CORMAN_SAPERA_VERSION_INFO lhs, Corapi.CORMAN_SAPERA_VERSION_INFO rhs) { return rhs < lhs; }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Consistent with == so that collections and equality checks agree with the operators.
            /// </summary>
            public override bool Equals(object obj)
            {
                // The as cast to a nullable unboxes a boxed version, and it gives null for a null
                // argument or any other type. Equals(null) and Equals of a non-version object
                // therefore return false instead of throwing.
                Corapi.CORMAN_SAPERA_VERSION_INFO? value = obj as Corapi.CORMAN_SAPERA_VERSION_INFO?;
                if (value == null)
                {
                    return false;
                }

                // Goes through ==, so Equals also ignores licenseType and evalDaysRemaining.
                return this == value.Value;
            }
        }
        #endregion

        #region Delegates

        /// <summary>
        /// Unmanaged delegate declaration of the Sapera callback function, used to dispatch end of frame
        /// and other events.
        /// </summary>
        /// <param name="context">Client context returned in callback (NULL if not defined)</param>
        /// <param name="eventType">Event type of the current callback</param>
        /// <param name="eventCount">Event count prior to inintiating the callback</param>
        public unsafe delegate int EndOfFrameCallbackType(
          void* context,
          int eventType,
          int eventCount);


        /// <summary>
        /// Unmanaged delegate declaration of the Sapera manager callback function, used to dispatch
        /// server event notifications.
        /// </summary>
        /// <param name="context">Client context returned in callback (NULL if not defined)</param>
        /// <param name="eventInfo">Event information object associated with the callback info structure</param>
        public unsafe delegate int SapServerNotifyCallbackType(
          void* context,
          IntPtr eventInfo);

        #endregion

        #region Manager functions

        /// <summary>
        /// Register the given callback function with the corman object. This function registers for callbacks
        /// for all the given event types.
        /// </summary>
        /// <param name="eventType">Event type of the callback (multiple events are OR'ed)</param>
        /// <param name="callbackFct">Pointer to the callback function</param>
        /// <param name="context">Client context to be passed to the function(NULL if not defined)</param>
        [DllImport("corapi.dll", EntryPoint="CorManRegisterCallbackEx")]
        public static extern unsafe int CorManRegisterCallbackEx(
          int eventType,
          Corapi.SapServerNotifyCallbackType callbackFct,
          void* context);


        /// <summary>
        /// Retrieve a parameter from the event information handle. Depending on the event type, a certain number of
        /// event information may be available.
        /// </summary>
        /// <param name="hEventInfo">Handle to the event information object</param>
        /// <param name="prm">Indicator (parameter) of the value to be retrieved</param>
        /// <param name="pValue">Pointer to the value retrieved from the event information object</param>
        [DllImport("corapi.dll", EntryPoint="CorEventInfoGetPrm")]
        public static extern unsafe int CorEventInfoGetPrm(
          IntPtr hEventInfo,
          uint prm,
          void* pValue);


        /// <summary>
        /// Retrieve the number of servers that are discovered. This function retrieves the number of
        /// servers that are detected by the corman object. The parameter related to a server is then discovered
        /// using the CorGetServerParamValue function.
        /// </summary>
        /// <param name="count">Number of servers</param>
        [DllImport("corapi.dll", EntryPoint="CorManGetServerCount")]
        public static extern unsafe int CorManGetServerCount(int* count);


        /// <summary>
        /// Retrieves the name of the server at the given index. The name returned is then
        /// used in other parameter functions to retrieve other characteristic. The count
        /// is retrieved using the CorGetServerCount function.
        /// </summary>
        /// <param name="index">Index of the server</param>
        /// <param name="name">Name of the server at the given index</param>
        /// <param name="hServer">Handle to the server</param>
        [DllImport("corapi.dll", EntryPoint="CorManGetServerByIndex")]
        public static extern unsafe int CorManGetServerByIndex(
          int index,
          StringBuilder name,
          IntPtr* hServer);

        /// <summary>
        /// Retrieves the handle of the server with the given name.
        /// </summary>
        /// <param name="name">Name of the server</param>
        /// <param name="hServer">Handle to the server</param>
        [DllImport("corapi.dll", EntryPoint="CorManGetServerByName")]
        public static extern unsafe int CorManGetServerByName(
          StringBuilder name,
          IntPtr* hServer);


        /// <summary>
        /// Initializes the sapera manager object. There should be at least one or more
        /// manager object initialized to retrieve the camera server information.
        /// This function should be called prior to using any server functions. close_obj
        /// should be used to closed the server object. Also use close_obj to
        /// free the memory allocated by server object. Once opened, the server list is updated
        /// and the handle returned can then be used to discover the installed servers along with
        /// their capabilities.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint="CorManOpen")]
        public static extern int CorManOpen();


        /// <summary>
        /// Closes and frees the sapera manager object. The manager should be opened whenever the
        /// application utilizes a Sapera server. When closed any memory allocated by the manager
        /// is also released, along with the handle returned by open.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint="CorManClose")]
        public static extern int CorManClose();


        /// <summary>
        /// Logs an error message to a log device. The callback function used to write the message to
        /// a log defice is set using the CorManRegisterCallbackEx function with a callback event type
        /// of CORMAN_VAL_EVENT_TYPE_LOGGING.
        /// </summary>
        /// <param name="logType">Log message to type to be logged (information, error ...)</param>
        /// <param name="msg">Message to be logged</param>
        /// <param name="file">File from which the message is originated</param>
        /// <param name="line">Line at which the message is logged</param>
        [DllImport(
          "corapi.dll",
          EntryPoint="_CorManLogEx",
          CallingConvention=CallingConvention.StdCall,
          CharSet=CharSet.Ansi)]
        public static extern int CorManLogMessage(
          CORLOGTYPE logType,
          string msg,
          string file,
          uint line);


        /// <summary>
        /// Retrieves information about the Sapera version like the Major, Minor, Build Number, etc..
        /// </summary>
        /// <param name="versionInfo">Structure containing the Sapera version.</param>
        [DllImport("corapi.dll", EntryPoint="CorManGetSaperaVersionInfo")]
        public static extern int CorManGetSaperaVersionInfo(out Corapi.CORMAN_SAPERA_VERSION_INFO versionInfo);


        #endregion

        #region Server functions

        /// <summary>
        /// This function retrieves a handle to the local server for the specified server name. The local server
        /// is available in the CorPCXxx products (PCSLP, PCCLP, PCCLB and PCSTD). The name of the local server
        /// is Local. This feature also applies to the new frame grabbers supporting Camera Link 2.0 using the
        /// LocalConOff.ccf camera file.
        /// </summary>
        [DllImport("corapi.dll", EntryPoint="CorManGetLocalServer")]
        public static extern IntPtr CorManGetLocalServer();


        /// <summary>
        /// This function tells whether the given server at the given index is accessible (usable) or not.
        /// </summary>
        /// <param name="index">Index of the server</param>
        [DllImport("corapi.dll", EntryPoint="CorManIsServerAccessible")]
        public static extern bool CorManIsServerAccessible(int index);


        #endregion

        #region AcqDevice functions

        /// <summary>
        /// Writes a file to the device's non-volatile memory file system. If a file with the given name
        /// exists, it is replaced. In the file system, the file's data starts on a 4-byte boundary, and
        /// continues without offsets or padding.
        /// </summary>
        /// <param name="acqDevice">Acquisition device object; returned by the acquisition device's CreateAcqDevice or
        /// GetAcqDevice</param>
        /// <param name="localFileName">Name of file on the host to upload</param>
        /// <param name="deviceFileName">Name of file in the device's non-volatile memory</param>
        [DllImport("corapi.dll", EntryPoint="CorAcqDeviceWriteFileByName")]
        public static extern int CorAcqDeviceWriteFileByName(
          IntPtr acqDevice,
          string localFileName,
          string deviceFileName);


        /// <summary>
        /// Tells the availability of the acquisition device feature as a Boolean. Some features may not
        /// be available for a given acquisition device but be availble for another one.
        /// </summary>
        /// <param name="acqDevice">Acquisition device object; returned by the acquisition device's CreateAcqDevice
        /// or GetAcqDevice</param>
        /// <param name="name">Name of the acquisition device feature</param>
        /// <param name="isAvailable">Tells whether the feature is available or not</param>
        [DllImport("corapi.dll", EntryPoint="CorAcqDeviceIsFeatureAvailable")]
        public static extern unsafe int CorAcqDeviceIsFeatureAvailable(
          IntPtr acqDevice,
          string name,
          uint* isAvailable);


        /// <summary>
        /// Gets the value of an acquisition device feature as a string.
        /// </summary>
        /// <param name="acqDevice">Acquisition device object; returned by the acquisition device's CreateAcqDevice
        /// or GetAcqDevice</param>
        /// <param name="name">Name of the acquisition device feature</param>
        /// <param name="value">Returned value (string)</param>
        /// <param name="valueSize">Size of the value string</param>
        [DllImport("corapi.dll", EntryPoint="CorAcqDeviceGetFeatureValueByName")]
        public static extern int CorAcqDeviceGetFeatureValueByName(
          IntPtr acqDevice,
          string name,
          StringBuilder value,
          int valueSize);


        /// <summary>
        /// Gets the value of an acquisition device feature as a variable.
        /// </summary>
        /// <param name="acqDevice">Acquisition device object; returned by the acquisition device's CreateAcqDevice
        /// or GetAcqDevice</param>
        /// <param name="name">Name of the acquisition device feature</param>
        /// <param name="value">Returned value (if type is enumeration, value is index to enum value)</param>
        /// <param name="valueSize">Size of the value variable</param>
        [DllImport("corapi.dll", EntryPoint="CorAcqDeviceGetFeatureValueByName")]
        public static extern unsafe int CorAcqDeviceGetFeatureValueByName(
          IntPtr acqDevice,
          string name,
          void* value,
          int valueSize);


        /// <summary>
        /// Gets the feature object from the acquisition device's feature set based on the feature name.
        /// The object may then be used to get feature information like enumerated type strings, minimum, maximum, etc..
        /// </summary>
        /// <param name="acqDevice">Acquisition device object; returned by the acquisition device's CreateAcqDevice
        /// or GetAcqDevice</param>
        /// <param name="name">Name of the acquisition device feature</param>
        /// <param name="feature">Feature object</param>
        [DllImport("corapi.dll", EntryPoint="CorAcqDeviceGetFeatureInfoByName")]
        public static extern int CorAcqDeviceGetFeatureInfoByName(
          IntPtr acqDevice,
          string name,
          IntPtr feature);


        /// <summary>
        /// Returns the number of files stored in the acquisition device's file system.
        /// </summary>
        /// <param name="acqDevice">Acquisition device object; returned by the acquisition device's CreateAcqDevice or GetAcqDevice</param>
        /// <param name="count">Number of files</param>
        [DllImport("corapi.dll", EntryPoint="CorAcqDeviceGetFileCount")]
        public static extern unsafe int CorAcqDeviceGetFileCount(
          IntPtr acqDevice,
          uint* count);


        /// <summary>
        /// Returns the file name of the files stored in the acquisition device's file system based on
        /// the given index.
        /// </summary>
        /// <param name="acqDevice">Acquisition device object; returned by the acquisition device's CreateAcqDevice
        /// or GetAcqDevice</param>
        /// <param name="index">Index of the file</param>
        /// <param name="fileName">Name of the file (in non-volatile memory)</param>
        /// <param name="nameSize">Size of the file name string</param>
        [DllImport("corapi.dll", EntryPoint="CorAcqDeviceGetFileNameByIndex")]
        public static extern int CorAcqDeviceGetFileNameByIndex(
          IntPtr acqDevice,
          uint index,
          StringBuilder fileName,
          uint nameSize);


        #endregion

        #region Feature functions

        /// <summary>
        /// Returns the number of enumarations for the feature of enumerated type
        /// This function will return an error if the feature is not of enumeration type
        /// </summary>
        /// <param name="feature">Feature handle of the feature</param>
        /// <param name="count">Number of string enumerations returned by this function for the feature</param>
        [DllImport("corapi.dll", EntryPoint="CorFeatureGetEnumCount")]
        public static extern unsafe int CorFeatureGetEnumCount(
          IntPtr feature,
          uint* count);


        /// <summary>
        /// This function returns each enumeration one at a time each call for the given feature
        /// This function will return an error if the feature is not of enumeration type or if
        /// the count of enumeration is 0.
        /// </summary>
        /// <param name="feature">Feature handle of the feature</param>
        /// <param name="index">Index of the enumeration returned</param>
        /// <param name="enumString">Enumeration string returned (in order of index)</param>
        /// <param name="stringSize">Number of characters in the enumeration string</param>
        [DllImport("corapi.dll", EntryPoint="CorFeatureGetEnumString")]
        public static extern int CorFeatureGetEnumString(
          IntPtr feature,
          uint index,
          StringBuilder enumString,
          uint stringSize);


        /// <summary>
        /// Returns any individual enumerated parameter of the feature.
        /// This function is overloaded to return variable parameter types
        /// </summary>
        /// <param name="feature">Feature handle of the feature</param>
        /// <param name="param">Parameter to retrieve from the feature (identifier)</param>
        /// <param name="value">Pointer to the value variable</param>
        [DllImport("corapi.dll", EntryPoint="CorFeatureGetPrm")]
        public static extern unsafe int CorFeatureGetPrm(
          IntPtr feature,
          int param,
          void* value);


        /// <summary>
        /// Allocates memory and returns a handle to the feature.
        /// </summary>
        /// <param name="hCamera">Handle to the camera.</param>
        /// <param name="feature">Pointer to a feature.</param>
        [DllImport("corapi.dll", EntryPoint="CorFeatureNew")]
        public static extern unsafe int CorFeatureNew(
          IntPtr hCamera,
          IntPtr* feature);


        /// <summary>
        /// Frees the memory allocated by CorFeatureNew
        /// </summary>
        /// <param name="feature">Handle to the feature</param>
        [DllImport("corapi.dll", EntryPoint="CorFeatureFree")]
        public static extern int CorFeatureFree(IntPtr feature);


        /// <summary>
        /// Returns the minimum value for the feature. Function is overloaded for return variable type.
        /// If the feature is not a number (enumeration), then this function will return -1.
        /// </summary>
        /// <param name="feature">Feature handle of the feature</param>
        /// <param name="min">Minimum value</param>
        /// <param name="valueSize">Size of the variable passed</param>
        [DllImport("corapi.dll", EntryPoint="CorFeatureGetMin")]
        public static extern unsafe int CorFeatureGetMin(
          IntPtr feature,
          int* min,
          int valueSize);


        /// <summary>
        /// Returns the maximum value for the feature. Function is overloaded for return variable type.
        /// If the feature is not a number (enumeration), then this function will return -1.
        /// </summary>
        /// <param name="feature">Feature handle of the feature</param>
        /// <param name="max">Maximum value</param>
        /// <param name="valueSize">Size of the variable passed</param>
        [DllImport("corapi.dll", EntryPoint="CorFeatureGetMax")]
        public static extern unsafe int CorFeatureGetMax(
          IntPtr feature,
          int* max,
          int valueSize);


        /// <summary>
        /// Returns the increment for the feature. Feature value can be self incremented by the inc value.
        /// This function is overloaded for return variable type.
        /// </summary>
        /// <param name="feature">Feature handle of the feature</param>
        /// <param name="inc">Increment value</param>
        /// <param name="valueSize">Size of the variable passed</param>
        [DllImport("corapi.dll", EntryPoint="CorFeatureGetInc")]
        public static extern unsafe int CorFeatureGetInc(
          IntPtr feature,
          int* inc,
          int valueSize);


        /// <summary>
        /// Loads the given device file (.ccf) and sets up the device registers accordingly.
        /// </summary>
        /// <param name="acqDevice">Acquisition device object; returned by the acquisition device's CreateAcqDevice
        /// or GetAcqDevice</param>
        /// <param name="fileName">Name of the device file</param>
        [DllImport("corapi.dll", EntryPoint="CorAcqDeviceLoadFeatures")]
        public static extern int CorAcqDeviceLoadFeatures(
          IntPtr acqDevice,
          string fileName);


        /// <summary>
        /// This function is used to retrieve a handle to access the acquisition device object.
        /// The acquisition device object is available in the new XCM2 (and newer generation) frame grabbers
        /// that use 2-3 chipset to handle some image processing members. A client may not want to create a
        /// new acquisition device if already configured. It is also safe to open multiple objects linking to the
        /// same acquisition device object since multiple interfaces may use the same acquisition device.
        /// This function sets a handle to the selected acquisition device based on the specified index.
        /// </summary>
        /// <param name="server">Handle of the server</param>
        /// <param name="index">Index of the acquisition device installed on the server</param>
        /// <param name="acqDevice">Handle for the acquisition device to be set</param>
        [DllImport("corapi.dll", EntryPoint="CorAcqDeviceGetHandle")]
        public static extern unsafe int CorAcqDeviceGetHandle(
          IntPtr server,
          int index,
          IntPtr* acqDevice);


        /// <summary>
        /// Releases the acquisition device handle that was retrieved using the CorAcqDeviceGetHandle function.
        /// </summary>
        /// <param name="hAcq">Acquisition device object; returned by the acquisition device's CreateAcqDevice
        /// or GetAcqDevice</param>
        [DllImport("corapi.dll", EntryPoint="CorAcqDeviceRelease")]
        public static extern int CorAcqDeviceRelease(IntPtr hAcq);


        /// <summary>
        /// Releaes a handle to access the specified server. This function is defined as viewable internal for
        /// backward compatibility.
        /// </summary>
        /// <param name="hServer">Handle to the specified server</param>
        [DllImport("corapi.dll", EntryPoint="CorManReleaseServer")]
        public static extern int CorManReleaseServer(IntPtr hServer);


        /// <summary>
        /// This function is used to allocate an image buffer. The buffer may be allocated on one of the
        /// camera server located in the system. If an error occurs while allocating the buffer (like
        /// memory allocation), the function will automatically handle the error and will post an error
        /// dialog. The function returns a zero value in this case.
        /// </summary>
        /// <param name="hServer">Handle of the server on which the buffer is allocated</param>
        /// <param name="width">Width of the buffer</param>
        /// <param name="height">Height of the buffer</param>
        /// <param name="format">Format of the buffer</param>
        /// <param name="type">Type of the buffer</param>
        /// <param name="physAddress">Physical address of the buffer</param>
        /// <param name="virtualAddress">Virtual address of the buffer</param>
        /// <param name="hBuffer">Pointer to the handle of the buffer</param>
        [DllImport("corapi.dll", EntryPoint="CorBufferNewEx")]
        public static extern unsafe int CorBufferNewEx(
          IntPtr hServer,
          uint width,
          uint height,
          uint format,
          uint type,
          uint physAddress,
          uint virtualAddress,
          IntPtr* hBuffer);


        /// <summary>
        /// This function is used to read one pixel at the given x and y location. The buffer may be
        /// read in the same thread when the buffer is allocated, or a different thread.
        /// </summary>
        /// <param name="hBuffer">Handle of the buffer</param>
        /// <param name="xPos">X position of the pixel to read</param>
        /// <param name="yPos">Y position of the pixel to read</param>
        /// <param name="element">Value of the pixel (8-bit) at the given (x,y)</param>
        /// <param name="size">Size of the destination memory</param>
        [DllImport("corapi.dll", EntryPoint="CorBufferReadElement")]
        public static extern unsafe int CorBufferReadElement(
          IntPtr hBuffer,
          int xPos,
          int yPos,
          void* element,
          int size);


        /// <summary>
        /// Frees all the memory allocated by the CorBufferNew function. If the buffer is still
        /// locked by the grabber or a viewer, the operation will fails. The calling thread must
        /// close these handles and try this operation.
        /// </summary>
        /// <param name="hBuffer">Handle of the buffer to be closed</param>
        [DllImport("corapi.dll", EntryPoint="CorBufferFree")]
        public static extern int CorBufferFree(IntPtr hBuffer);


        /// <summary>
        /// Create a new handle to the transfer object in the memory. The handle is then used to operate on
        /// all the member functions.
        /// </summary>
        /// <param name="hServer">Handle of the server on which to allocate the resource</param>
        /// <param name="hSrc">Source object to register the transfer function. This parameter can come from a grabber
        /// object or an acquisition device (external device object)</param>
        /// <param name="hDst">Destination buffer to transfer the images. This object can be a simple buffer on
        /// which the images are acquired or a scatter gather buffer that contains multiple buffer into a chain link
        /// list</param>
        /// <param name="pDesc">Pointer to the descriptor memory that allocated by the transfer object</param>
        /// <param name="hXfer">Pointer to the handle of transfer</param>
        [DllImport("corapi.dll", EntryPoint="CorXferNew")]
        public static extern unsafe int CorXferNew(
          IntPtr hServer,
          IntPtr hSrc,
          IntPtr hDst,
          IntPtr* pDesc,
          IntPtr* hXfer);


        /// <summary>
        /// This function frees all the memory allocated to transfer blocks. It will also close the transfer
        /// object based on the given transfer synchronization method.
        /// </summary>
        /// <param name="hXfer">Handle of the transfer object</param>
        [DllImport("corapi.dll", EntryPoint="CorXferFree")]
        public static extern int CorXferFree(IntPtr hXfer);


        /// <summary>
        /// This function appends the new transfer item to the transfer object. It has to be called after
        /// initializing the transfer object. This function connects the source and destination objects by
        /// appending a new descriptor to the current transfer object.
        /// </summary>
        /// <param name="hXfer">Handle of the transfer object</param>
        /// <param name="hSrc">Source object to register the transfer function. This parameter can come from a grabber
        /// object or an acquisition device (external device object)</param>
        /// <param name="hDst">Destination buffer to transfer the images. This object can be a simple buffer on
        /// which the images are acquired or a scatter gather buffer that contains multiple buffer into a chain link list</param>
        /// <param name="pDesc">Pointer to the descriptor memory that allocated by the transfer object</param>
        [DllImport("corapi.dll", EntryPoint="CorXferAppend")]
        public static extern unsafe int CorXferAppend(
          IntPtr hXfer,
          IntPtr hSrc,
          IntPtr hDst,
          IntPtr* pDesc);


        /// <summary>
        /// This function is called to configure all the transfer items appended to a transfer object and to
        /// connect all the source and destination objects.
        /// </summary>
        /// <param name="hXfer">Handle of the transfer object</param>
        [DllImport("corapi.dll", EntryPoint="CorXferConnect")]
        public static extern int CorXferConnect(IntPtr hXfer);


        /// <summary>
        /// Gets the handle to the display device with the given index value.
        /// </summary>
        /// <param name="hPC">Handle to the PC</param>
        /// <param name="index">Display index</param>
        /// <param name="hDisplay">Handle to the display device with the given index</param>
        [DllImport("corapi.dll", EntryPoint="CorDisplayGetHandle")]
        public static extern unsafe int CorDisplayGetHandle(
          IntPtr hPC,
          int index,
          IntPtr* hDisplay);


        /// <summary>
        /// This function is used to realize a view to show the grabbed image buffer. The view may be a simple view
        /// or may contain a display on which the images are created. In the later case the display of the first card is
        /// used to allocate a new view. The function allocates all necessary resources for the view. If an error occurs
        /// while creating the buffer (like memory allocation), the function will automatically handle the error and
        /// will post an error dialog. The function returns a zero value in this case.
        /// </summary>
        /// <param name="hPC">Handle of the PC</param>
        /// <param name="hDisplay">Handle of the display</param>
        /// <param name="hBuffer">The buffer handle that is attached to the view object</param>
        /// <param name="mode">Mode of operation when displaying the grabbed image to the view (CORVIEW_VAL_MODE_XXX)</param>
        /// <param name="hView">Allocated handle of the view</param>
        [DllImport("corapi.dll", EntryPoint="CorViewNew")]
        public static extern unsafe int CorViewNew(
          IntPtr hPC,
          IntPtr hDisplay,
          IntPtr hBuffer,
          int mode,
          IntPtr* hView);


        /// <summary>
        /// Frees the view and other resources that are allocated when it was created. If the view contains a display
        /// then the display is also freed.
        /// </summary>
        /// <param name="hView">Handle to the view</param>
        [DllImport("corapi.dll", EntryPoint="CorViewFree")]
        public static extern int CorViewFree(IntPtr hView);


        /// <summary>
        /// This function is called to set a view paramenters (attributes)
        /// </summary>
        /// <param name="hView">View Handle of the view</param>
        /// <param name="prm">Parameter to set for the view (identifier)</param>
        /// <param name="value">Value to set for the given parameter</param>
        [DllImport("corapi.dll", EntryPoint="CorViewSetPrm")]
        public static extern int CorViewSetPrm(
          IntPtr hView,
          int prm,
          int value);


        /// <summary>
        /// This function is used to select objects in a transfer object. A source or destination object may consist of
        /// multiple subobjects. For example some systems may have multiple cameras connected to a grabber or
        /// multiple buffers allocated within a transfer object (scatter gather buffers). This function is used to select
        /// the source and destination objects in a transfer object. After the objects are selected, graberations are
        /// started based on the transfer method set in the transfer object.
        /// </summary>
        /// <param name="hXfer">Handle of the transfer object</param>
        /// <param name="hSrc">Handle of the source object</param>
        /// <param name="hDst">Handle of the destination object</param>
        /// <param name="index">Index of the item in the transfer</param>
        [DllImport("corapi.dll", EntryPoint="CorXferSelect")]
        public static extern int CorXferSelect(
          IntPtr hXfer,
          IntPtr hSrc,
          IntPtr hDst,
          int index);


        /// <summary>
        /// Sets a value for a device parameter.
        /// Use CorAcqDeviceGetFeatureValueByName to get the parameter value before the prm is set.
        /// </summary>
        /// <param name="acqDevice">Acquisition device object; returned by the acquisition device's CreateAcqDevice
        /// or GetAcqDevice</param>
        /// <param name="prm">Name of the device's parameter</param>
        /// <param name="value">Value to set for the given parameter</param>
        [DllImport("corapi.dll", EntryPoint="CorAcqDeviceSetPrm")]
        public static extern int CorAcqDeviceSetPrm(
          IntPtr acqDevice,
          int prm,
          int value);


        /// <summary>
        /// Sets the value of an acquisition device feature using a variable.
        /// </summary>
        /// <param name="acqDevice">Acquisition device object; returned by the acquisition device's CreateAcqDevice
        /// or GetAcqDevice</param>
        /// <param name="name">Name of the acquisition device feature</param>
        /// <param name="value">Value to set on the acquisition device</param>
        /// <param name="valueSize">Size of the value to set</param>
        [DllImport("corapi.dll", EntryPoint="CorAcqDeviceSetFeatureValueByName")]
        public static extern unsafe int CorAcqDeviceSetFeatureValueByName(
          IntPtr acqDevice,
          string name,
          void* value,
          int valueSize);


        /// <summary>
        /// This function registers the callback with the resource object. This function may be called to
        /// register a callback function for transfer events (Grab, Frame Ready ...) or events for other resources
        /// like Buffer, AcqDevice ...
        /// </summary>
        /// <param name="hXfer">Transfer handle (hXfer). CreateEx has to be called for the resource</param>
        /// <param name="eventType">Event type of the current callback</param>
        /// <param name="callbackFct">Function to be called when a transfer event is generated by the resource</param>
        /// <param name="context">Context to be passed on to the callback function when an event is generated</param>
        [DllImport("corapi.dll", EntryPoint="CorXferRegisterCallback")]
        public static extern unsafe int CorXferRegisterCallback(
          IntPtr hXfer,
          int eventType,
          Corapi.EndOfFrameCallbackType callbackFct,
          void* context);


        /// <summary>
        /// Starts the transfer of images based on the setting of the parameters (grab synchronization method) in the
        /// transfer object. The transfer may be performed blocking, non-blocking, queued and ping pong depending on
        /// the setting of the parameters. In addition, the function can be used to grab a snapEx for the acqDeviceured
        /// number of or continuous snaps.
        /// </summary>
        /// <param name="hXfer">Handle to the transfer object</param>
        /// <param name="count">Number of images transferred or CORXFER_CONTINUOUS</param>
        [DllImport("corapi.dll", EntryPoint="CorXferStart")]
        public static extern int CorXferStart(
          IntPtr hXfer,
          uint count);


        /// <summary>
        /// Stops the transfer or grab snap if in progress. The calling thread immediately stops the transfer for
        /// blocking, non blocking or CORXFER_CONTINUOUS. For queued and ping pong, it stops at the next
        /// end of frame transfer by waiting for all buffers in the queue to finish.
        /// </summary>
        /// <param name="hXfer">Handle to the transfer object</param>
        [DllImport("corapi.dll", EntryPoint="CorXferStop")]
        public static extern int CorXferStop(IntPtr hXfer);


        /// <summary>
        /// Shows the view for which the handle is passed. This function is called only once. From on, the view
        /// paints the images when signaled by the CorViewOnPaint function. In some special cases, it may get
        /// called again in the life time the view.
        /// </summary>
        /// <param name="hView">Handle to the view</param>
        [DllImport("corapi.dll", EntryPoint="CorViewShow")]
        public static extern int CorViewShow(IntPtr hView);


        /// <summary>
        /// This function is called when a WM_PAINT event occurs. This only forces to repaint the image.
        /// Reposition the view, etc can be done using other view functions.
        /// </summary>
        /// <param name="hView">Handle to the view</param>
        [DllImport("corapi.dll", EntryPoint="CorViewOnPaint")]
        public static extern int CorViewOnPaint(IntPtr hView);


        /// <summary>
        /// This function is called when a WM_MOVE event occurs. The function will redraw all views to avoid
        /// smear in transparent mode if the overlays are present. The function then calls the WM_PAINT
        /// function.
        /// </summary>
        /// <param name="hView">Handle to the view</param>
        [DllImport("corapi.dll", EntryPoint="CorViewOnMove")]
        public static extern int CorViewOnMove(IntPtr hView);


        /// <summary>
        /// This function is used to save a buffer to a file. Before using this function a CReateCorFileEx call
        /// must be made. This function must be used with the function CorFileFree, which will close the
        /// file handle and free the objet handle.<br />
        /// </summary>
        /// <param name="hFile">File object handle</param>
        /// <param name="hbuf">Buffer object handle of the object to write to the file</param>
        /// <param name="options">Option string: <br />
        /// Liste of options:<br />
        /// "finalize" -> Forces writing data to file and closing the file<br />
        /// "rewind" -> Moves the file pointer to the beginning of the file</param>
        [DllImport("corapi.dll", EntryPoint="CorFileSave")]
        public static extern int CorFileSave(
          IntPtr hFile,
          IntPtr hbuf,
          string options);


        /// <summary>
        /// This function is used to create a new file dynamically. This function may be used with the
        /// CorFileSave function to save a buffer to a BMP, JPEG, RAW or AVI file. The CorFileFree
        /// function must be used with this function. Please refer to the function CorFileSave for more
        /// information on the AVI compression options.
        /// </summary>
        /// <param name="hPC">Sapera Handle of the PC</param>
        /// <param name="filename">Name of the file that is created</param>
        /// <param name="mode">Mode of access writing to the file: <br />
        /// write mode: "w", "wb" or blank<br />
        /// write ascii mode: "wt" <br />
        /// read mode: "r", "rb" <br />
        /// read ascii mode: "rt" <br />
        /// update mode: "a", "ab"<br />
        /// update ascii mode: "at"<br />
        /// Note:<br />
        /// 1- "wb", "rb" and "ab" are more generalized and refers to Binary file. <br />
        /// 2- "wt", "rt"  and "at" refers to Ascii mode (normal fomat). <br />
        /// 3- "w", "r" and "a" are old Pcxl style. <br />
        /// 4- In Ascii mode (wt, rt or at), a line character (0xa) that is not preceded by a return character (0xd)
        /// will be written as C/C++ return character (0xa0xd).</param>
        /// <param name="hFile">File object handle</param>
        [DllImport("corapi.dll", EntryPoint="CorFileNew")]
        public static extern unsafe int CorFileNew(
          IntPtr hPC,
          string filename,
          string mode,
          IntPtr* hFile);


        /// <summary>
        /// This function is used to free a file object by closing the file and freeing the file's memory. It should be
        /// used in conjunction with the CorFileNew function.
        /// </summary>
        /// <param name="hFile">File object handle</param>
        [DllImport("corapi.dll", EntryPoint="CorFileFree")]
        public static extern int CorFileFree(IntPtr hFile);


        /// <summary>
        /// Defines the extended version of CorManGetStatusText that returns the text for a status code.
        /// </summary>
        /// <param name="status">Status code of an error</param>
        /// <param name="idBuffer">Pointer to a buffer that stores the source module associated with the error status code</param>
        /// <param name="idBufferSize">Size of the resource buffer that stores the source module associated with thestatus code</param>
        /// <param name="infoBuffer">Pointer to the text information associated with the status code</param>
        /// <param name="infoBufferSize">Size of the buffer to store the retrieved information text</param>
        /// <param name="levelBuffer">Pointer to the error level text</param>
        /// <param name="levelBufferSize">Size of the error level text</param>
        /// <param name="moduleBuffer">Pointer to the module text</param>
        /// <param name="moduleBufferSize">Size of the module text</param>
        [DllImport("corapi.dll", EntryPoint="CorManGetStatusTextEx")]
        public static extern unsafe int CorManGetStatusTextEx(
          int status,
          void* idBuffer,
          int idBufferSize,
          void* infoBuffer,
          int infoBufferSize,
          void* levelBuffer,
          int levelBufferSize,
          void* moduleBuffer,
          int moduleBufferSize);
        #endregion
    }
}
