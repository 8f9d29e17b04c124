/*
 * Wraps the native camera API calls (Corapi) used during discovery so that each failure becomes a
 * localized message in the caller's Recorder, not a bare status code. Per-camera queries follow
 * one order: look up the server by index, open a device handle on it, query a feature, then
 * release the server and the handle whether or not the query worked. Every status in a message
 * goes through ShowStatus, which joins the API's own text for the code with the code split into
 * its bit fields. Feature reads go through an IHasGetFeatureValueByName callback, so the caller
 * picks the buffer type, as ConnectionSpeedGetter does for a 4-byte integer.
 */
using Misc.CommandLine;
using System;
using Misc.Exceptions;
using System.Runtime.InteropServices;

namespace DiscoveryLib
{
    public static class CorApiHelpers
    {
        /// <summary>
        /// Bit layout that ShowStatusCodes decodes: the masks are 6, 2, 12 and 8 bits wide, so
        /// module sits in bits 22-27, level in 20-21, info in 8-19 and the status id in 0-7.
        /// </summary>
        const int CORSTATUS_MODULE_BIT_OFFSET = (22);
        const int CORSTATUS_LEVEL_BIT_OFFSET = (20);
        const int CORSTATUS_INFO_BIT_OFFSET = (8);
        const int CORSTATUS_STATUS_BIT_OFFSET = (0);
        const int CORSTATUS_MODULE_BIT_MASK = (63);
        const int CORSTATUS_LEVEL_BIT_MASK = (3);
        const int CORSTATUS_INFO_BIT_MASK = (4095);
        const int CORSTATUS_STATUS_BIT_MASK = (255);

        /// <summary>
        /// Returns true only when the call reports CORSTATUS_OK; otherwise the decoded status goes
        /// to msgs and false is returned, with no retry.
        /// </summary>
        public static bool CorManOpen(Misc.Text.Message.Recorder msgs)
        {
            int corstatus = Corapi.CorManOpen();
            if (corstatus != Corapi.CORSTATUS_OK)
            {
                msgs.add(Selmerix.Localization.Msg.L("@CorManOpen failed, corstatus = " + ShowStatus(corstatus)));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same pattern as CorManOpen: a status other than OK is logged to msgs and reported as
        /// false.
        /// </summary>
        public static bool CorManClose(Misc.Text.Message.Recorder msgs)
        {
            int corstatus = Corapi.CorManClose();
            if (corstatus != Corapi.CORSTATUS_OK)
            {
                msgs.add(Selmerix.Localization.Msg.L("@CorManClose failed, corstatus = " + ShowStatus(corstatus)));
                return false;
            }

            return true;
        }

        public static bool CorManLogInfo(string sMsg, Misc.Text.Message.Recorder msgs)
        {
            // The entry is logged as an information message under the fixed source text "System
            // Overview"; a failed write shows up only in msgs and the false result.
            int corstatus = Corapi.CorManLogMessage(CORLOGTYPE.CORLOG_TYPEID_INF, sMsg, "System Overview",0);
            if (corstatus != Corapi.CORSTATUS_OK)
            {
                msgs.add(Selmerix.Localization.Msg.L("@CorManLogInfo failed, corstatus = " + ShowStatus(corstatus)));
                return false;
            }

            return true;
        }
        /// <summary>
        /// Reads the DeviceModelName feature from a device on camera server ndxServer and returns
        /// it, or an empty string when any step fails. Each step runs only while ok is still true,
        /// so the first failure stops the chain, but the release code below still runs for any
        /// handle that was obtained.
        /// </summary>
        public static unsafe string GetDeviceNameByServerIndex(int ndxServer, Misc.Text.Message.Recorder msgs)
        {
            bool ok = true;

            // get camera server
            IntPtr pvCameraServer = IntPtr.Zero;

            // get handle for camera
            IntPtr pvHandle = IntPtr.Zero;

            // value
            string xValue = "";

            try
            {
                int corstatus = Corapi.CorManGetServerByIndex(ndxServer, null, &pvCameraServer);
                if (corstatus != Corapi.CORSTATUS_OK)
                {
                    msgs.add(Selmerix.Localization.Msg.L("@Failed get camera server #" + ndxServer + ", corstatus = " + ShowStatus(corstatus)));
                    ok = false;
                }

                if (ok)
                {
                    // get handle for camera
                    corstatus = Corapi.CorAcqDeviceGetHandle(pvCameraServer, 0, &pvHandle);
                    if (corstatus != Corapi.CORSTATUS_OK)
                    {
                        msgs.add(Selmerix.Localization.Msg.L("@Failed to get handle for camera on camera server #" + ndxServer + ", corstatus = " + ShowStatus(corstatus)));
                        ok = false;
                    }
                }
                if (ok)
                {
                    // check value
                    int len = 128 / 2 - 2; // 62 characters (maximum allowed)
                    // The buffer is 2 * 62 + 4 = 128 bytes, while the size passed to the query is
                    // 62, well inside the allocation.
                    IntPtr ptrBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(2 * len + 4);
                    corstatus = Corapi.CorAcqDeviceGetFeatureValueByName(pvHandle, "DeviceModelName", ptrBuffer.ToPointer(), len);
                    if (corstatus != Corapi.CORSTATUS_OK)
                    {
                        msgs.add(Selmerix.Localization.Msg.L("@Failed to get device model name for camera on camera server #" + ndxServer + ", corstatus = " + ShowStatus(corstatus)));
                        ok = false;
                    }
                    if (ok)
                    {
                        // The value is read back as a null-terminated ANSI string; on failure
                        // xValue keeps its empty default.
                        xValue = Marshal.PtrToStringAnsi(ptrBuffer);
                    }

                    Marshal.FreeHGlobal(ptrBuffer);
                }
            }
            catch(Exception exc)
            {
                // DefaultExceptionHandler decides whether to rethrow; when it returns false the
                // exception is swallowed and execution falls through to the release steps.
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }

            // release camera server
            if (pvCameraServer != IntPtr.Zero)
            {
                // A handle that was never obtained is still IntPtr.Zero and is skipped; a failed
                // release also sets ok to false, so the summary below is added even when the model
                // name was read.
                int corstatus = Corapi.CorManReleaseServer(pvCameraServer);
                if (corstatus != Corapi.CORSTATUS_OK)
                {
                    msgs.add(Selmerix.Localization.Msg.L("@Failed to release camera server #" + ndxServer));
                    ok = false;
                }
            }

            // release handle for camera
            if (pvHandle != IntPtr.Zero)
            {
                int corstatus = Corapi.CorAcqDeviceRelease(pvHandle);
                if (corstatus != Corapi.CORSTATUS_OK)
                {
                    msgs.add(Selmerix.Localization.Msg.L("@Failed to release device handle for camera on server #" + ndxServer));
                    ok = false;
                }
            }

            // The summary and trace line come once, after cleanup, on top of any step-specific
            // message already in msgs; the returned string may still hold a model name when only a
            // release failed.
            if (!ok)
            {
                msgs.add(Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Failed_to_get_model_name_for_camera_on_server_R0_.Dflt, ndxServer));
                System.Diagnostics.Trace.WriteLine(" Failed to get model name for camera on server #" + ndxServer);
            }

            return xValue;
        }

        /// <summary>
        /// Joins the text from ShowStatusText with the hex breakdown from ShowStatusCodes in square
        /// brackets; both get the same code, so they describe one status.
        /// </summary>
        public static string ShowStatus(int status)
        {
            string strStatus = ShowStatusText(status);
            string strStatusCodes = ShowStatusCodes(status);

            return
                strStatus + 
                " [" + 
                strStatusCodes + 
                "]";
        }

        private static string ShowStatusCodes(int status)
        {
            // Example for status 0x500203: id = 0x03, info = 0x5002 & 0xFFF = 0x2, level = 0x5 & 3
            // = 1, module = 0x1 & 63 = 1, giving "0x500203 (id:0x3, info:0x2, level:0x1,
            // module:0x1)". Bits 28-31 fall in no field but still appear in the full hex value.
            int codId = (status >> CORSTATUS_STATUS_BIT_OFFSET) & CORSTATUS_STATUS_BIT_MASK;
            int codInfo = (status >> CORSTATUS_INFO_BIT_OFFSET) & CORSTATUS_INFO_BIT_MASK;
            int codLevel = (status >> CORSTATUS_LEVEL_BIT_OFFSET) & CORSTATUS_LEVEL_BIT_MASK;
            int codModule = (status >> CORSTATUS_MODULE_BIT_OFFSET) & CORSTATUS_MODULE_BIT_MASK;

            return
                string.Format
                (
                    "0x{0:x} (id:0x{1:x}, info:0x{2:x}, level:0x{3:x}, module:0x{4:x})",
                    status,
                    codId,
                    codInfo,
                    codLevel,
                    codModule
                );
        }

        /// <summary>
        /// Asks the API for four texts (id, info, level, module), each in its own 128-byte
        /// unmanaged buffer (2 * 62 + 4), and joins them as "ID=..., Info=..., Level=...,
        /// Module=...".
        /// </summary>
        private unsafe static string ShowStatusText(int status)
        {
            int maxLen = 128 / 2 - 2; // 62 characters (maximum allowed)
            int maxBufferLen = 2 * maxLen + 4;
            IntPtr bufferId = Marshal.AllocHGlobal(maxBufferLen);
            IntPtr bufferInfo = Marshal.AllocHGlobal(maxBufferLen);
            IntPtr bufferLevel = Marshal.AllocHGlobal(maxBufferLen);
            IntPtr bufferModule = Marshal.AllocHGlobal(maxBufferLen);
            int corStatus = Corapi.CorManGetStatusTextEx(status, bufferId.ToPointer(), maxBufferLen, bufferInfo.ToPointer(), maxBufferLen, bufferLevel.ToPointer(), maxBufferLen, bufferModule.ToPointer(), maxBufferLen);
            string str;
            if (corStatus == 0)
            {
                string textId = Marshal.PtrToStringAnsi(bufferId);
                string textInfo = Marshal.PtrToStringAnsi(bufferInfo);
                string textLevel = Marshal.PtrToStringAnsi(bufferLevel);
                string textModule = Marshal.PtrToStringAnsi(bufferModule);

                str =
                    "ID=" + textId +
                    ", Info=" + textInfo +
                    ", Level=" + textLevel +
                    ", Module=" + textModule;
            }
            else
            {
                // Uses ShowStatusCodes for the failed lookup's own code, not ShowStatus, which
                // would call back into this method.
                str = "(GetStatusText failed, corstatus = " + ShowStatusCodes(corStatus) + ")";
            }

            Marshal.FreeHGlobal(bufferId);
            Marshal.FreeHGlobal(bufferInfo);
            Marshal.FreeHGlobal(bufferLevel);
            Marshal.FreeHGlobal(bufferModule);

            return str;
        }

        ///<summary>Get a GigE camera's connection speed.</summary>
        ///<returns>The status of the feature query.</returns>
        public static GetFeatureValueStatus GetCameraConnectionSpeed_MBitPerSecond(int ndxServer, out int connectionSpeed, Misc.Text.Message.Recorder msgs)
        {
            // The getter object carries the value out of the shared GetFeatureValueByName
            // sequence; its field starts at 0, so connectionSpeed is 0 when the server, handle or
            // availability step fails before the getter runs.
            ConnectionSpeedGetter connectionSpeedGetter = new ConnectionSpeedGetter();
            GetFeatureValueStatus status = GetFeatureValueByName(ndxServer, "GevLinkSpeed", (IHasGetFeatureValueByName)connectionSpeedGetter, msgs);
            connectionSpeed = connectionSpeedGetter._ConnectionSpeed;
            return status;
        }

        /// <summary>
        /// Reads the feature as a 4-byte integer into a local and copies it to _ConnectionSpeed
        /// even when the status is not OK, so the returned status decides whether the field is
        /// usable.
        /// </summary>
        private class ConnectionSpeedGetter : IHasGetFeatureValueByName
        {
            public int _ConnectionSpeed = 0;
            unsafe public int GetFeatureValueByName(IntPtr hAcq, string featureName)
            {
                int connectionSpeed;
                int corstatus = Corapi.CorAcqDeviceGetFeatureValueByName(hAcq, featureName, (void*)&connectionSpeed, 4);
                _ConnectionSpeed = connectionSpeed;
                return corstatus;
            }
        }

        /// <summary>
        /// Runs the server, handle, availability and read steps for any feature and leaves the
        /// typed read to featureValueByNameGetter. The result stays Error on any API failure,
        /// becomes FeatureNotSupported when the device reports the feature unavailable (no message
        /// is logged then), and becomes Success only when the getter returns OK.
        /// </summary>
        public static unsafe GetFeatureValueStatus GetFeatureValueByName(int ndxServer, string featureName, IHasGetFeatureValueByName featureValueByNameGetter, Misc.Text.Message.Recorder msgs)
        {
            bool ok = true;

            // get camera server
            IntPtr pvCameraServer = IntPtr.Zero;

            // get handle for camera
            IntPtr pvHandle = IntPtr.Zero;

            // return value
            GetFeatureValueStatus status = GetFeatureValueStatus.Error;

            // get camera server

            int corstatus = Corapi.CorManGetServerByIndex(ndxServer, null, &pvCameraServer);
            if (corstatus != Corapi.CORSTATUS_OK)
            {
                msgs.add(Selmerix.Localization.Msg.L("@Failed get camera server #" + ndxServer + ", corstatus = " + ShowStatus(corstatus)));
                ok = false;
            }

            if (ok)
            {
                // get handle for camera
                corstatus = Corapi.CorAcqDeviceGetHandle(pvCameraServer, 0, &pvHandle);
                if (corstatus != Corapi.CORSTATUS_OK)
                {
                    msgs.add(Selmerix.Localization.Msg.L("@Failed to get handle for camera on camera server #" + ndxServer + ", corstatus = " + ShowStatus(corstatus)));
                    ok = false;
                }
            }

            if (ok)
            {
                // check if feature is available
                uint available;
                corstatus = Corapi.CorAcqDeviceIsFeatureAvailable(pvHandle, featureName, &available);
                if (corstatus != Corapi.CORSTATUS_OK)
                {
                    msgs.add(Selmerix.Localization.Msg.L("@Failed to check if feature '" + featureName + "' is available for camera on camera server #" + ndxServer + ", corstatus = " + ShowStatus(corstatus)));
                    ok = false;
                }
                else if (available == 0)
                {
                    // these cameras do not understand this feature
                    ok = false;
                    status = GetFeatureValueStatus.FeatureNotSupported;
                }
            }
            if (ok)
            {
                // The getter gets the open device handle and must finish with it during this call,
                // since the handle is released just below.
                corstatus = featureValueByNameGetter.GetFeatureValueByName(pvHandle, featureName);
                if (corstatus != Corapi.CORSTATUS_OK)
                {
                    msgs.add(Selmerix.Localization.Msg.L("@Failed to get value for feature '" + featureName + "' for camera on camera server #" + ndxServer + ", corstatus = " + ShowStatus(corstatus)));
                    ok = false;
                }
                else
                {
                    status = GetFeatureValueStatus.Success;
                }
            }

            // release camera server
            if (pvCameraServer != IntPtr.Zero)
            {
                // Unlike GetDeviceNameByServerIndex, release failures here are logged but leave
                // the returned status as it is, so a successful read still reports Success.
                corstatus = Corapi.CorManReleaseServer(pvCameraServer);
                if (corstatus != Corapi.CORSTATUS_OK)
                {
                    msgs.add(Selmerix.Localization.Msg.L("@Failed to release camera server #" + ndxServer));
                }
            }

            // release handle for camera
            if (pvHandle != IntPtr.Zero)
            {
                corstatus = Corapi.CorAcqDeviceRelease(pvHandle);
                if (corstatus != Corapi.CORSTATUS_OK)
                {
                    msgs.add(Selmerix.Localization.Msg.L("@Failed to release device handle for camera on server #" + ndxServer));
                }
            }

            return status;
        }
    }
}
