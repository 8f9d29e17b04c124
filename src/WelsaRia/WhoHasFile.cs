/*
 * Asks the Windows Restart Manager which processes hold a given file open, returning their ids or,
 * through GetProcessNamesHoldingFile, their names. GetProcessIDsHoldingFile runs a fixed sequence
 * of native calls: start a session, register the one file, fetch the affected-process list in at
 * most two passes, free the unmanaged buffer and end the session. A failed step records an
 * ErrorInfo with its code and a stage number, and the steps after it are skipped except cleanup.
 * The recorded error becomes the string returned through the out parameter, and RstrtMgrDll holds
 * the P/Invoke signatures and native struct layouts these calls use.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace WelsaRia
{
    internal partial class WhoHasFile
    {
        /// <summary>
        /// Find out what process(es) have a lock on the specified file.
        /// </summary>
        /// <param name="sFileFullPath">Path to the file. Example: "C:\janky.jpg"</param>
        /// <param name="sErrorInfo">Any error information that may be returned by calling this method. null if no error.</param>
        /// <returns>Array of process names (or empty). These process(es) have a lock on the specified file.</returns>
        public static string[] GetProcessNamesHoldingFile(string sFileFullPath, out string sErrorInfo)
        {
            // Any error string, even one from ending the session after ids were found, makes this
            // return an empty array rather than partial names.
            int[] aiRet = GetProcessIDsHoldingFile(sFileFullPath, out sErrorInfo);
            if (null == sErrorInfo)
            {
                return GetProcessNames(aiRet);
            }
            return new string[0];
        }

        /// <summary>
        /// The names of the processes with these ids; a process that has ended meanwhile is left out.
        /// </summary>
        private static string[] GetProcessNames(int[] pids)
        {
            var names = new System.Collections.Generic.List<string>();
            foreach (int pid in pids)
            {
                try
                {
                    // GetProcessById throws ArgumentException when no running process has that id,
                    // which is how an exited process is dropped.
                    names.Add(System.Diagnostics.Process.GetProcessById(pid).ProcessName);
                }
                catch (ArgumentException)
                {
                }
            }
            return names.ToArray();
        }

        public static int[] GetProcessIDsHoldingFile(string sFileFullPath, out string sErrorInfo)
        {
            // bSuccessState gates each later step, so after the first failure only the buffer
            // release and the session end still run.
            bool bSuccessState = true;
            IntPtr pnlInfo = IntPtr.Zero;
            ErrorInfo errInfo = null;
            // Receives the session key written by RmStartSession, with its capacity set to the key
            // length constant.
            StringBuilder sessionKey = new StringBuilder(RstrtMgrDll.CCH_RM_SESSION_KEY1);  //WIN32
            int[] iRet_ProcIDs = new int[0];
            uint dwError;

            uint dwHandle;
            // Session flags are 0, and a nonzero return is a system error code recorded as stage
            // 1.
            dwError = RstrtMgrDll.RmStartSession(out dwHandle, 0, sessionKey);
            if (0 != dwError)
            {
                errInfo = ErrorInfo.ForCode(dwError, 1);
                bSuccessState = false;
            }
            //------------------ RmRegisterResources
            if (bSuccessState)
            {
                // Registers exactly one file and no applications or services, so the list fetched
                // later concerns only this file.
                dwError = RstrtMgrDll.RmRegisterResources(dwHandle, 1, new string[] { sFileFullPath }, 0, null, 0, null);
                if (0 != dwError)
                {
                    errInfo = ErrorInfo.ForCode(dwError, 2);
                    bSuccessState = false;
                }
                //------------------ RmGetList
                if (bSuccessState)
                {
                    uint pnProcInfoNeeded;
                    // The first pass offers room for 10 entries, and lpdwRebootReasons is filled
                    // by the call but not read afterwards.
                    uint pnProcInfo = 10, lpdwRebootReasons = 0;
                    uint pnProcInfo_fin = 0;
                    RstrtMgrDll.RM_PROCESS_INFO[] processInfo = null;
                    //RmGetList reports ERROR_MORE_DATA when the supplied array is too small;
                    //the second pass then retries with the number of entries it reported as needed.
                    for (int run = 0; run < 2 && false != bSuccessState; run++) // we expect maximum of 2 passes
                    {
                        // A fresh managed array and unmanaged buffer are built each pass at the
                        // current capacity. pnProcInfo is reset to that capacity because RmGetList
                        // reads it as the buffer size and overwrites it with the count it wrote.
                        processInfo = new RstrtMgrDll.RM_PROCESS_INFO[pnProcInfo];
                        int iBufferSize = Marshal.SizeOf(processInfo[0]);
                        pnProcInfo = (uint)processInfo.Length;
                        if (IntPtr.Zero != pnlInfo)
                        {
                            // A buffer left from the first pass is freed before reallocating, so
                            // only one allocation is outstanding.
                            Marshal.FreeHGlobal(pnlInfo);
                            pnlInfo = IntPtr.Zero;
                        }
                        // Entries are placed at p + i, stepping by the struct's size, the same
                        // layout RmGetList writes into.
                        pnlInfo = Marshal.AllocHGlobal(iBufferSize * processInfo.Length);
                        for (int iInit = 0; iInit < processInfo.Length; ++iInit)
                        {
                            unsafe
                            {
                                RstrtMgrDll.RM_PROCESS_INFO* p = (RstrtMgrDll.RM_PROCESS_INFO*)pnlInfo.ToPointer();
                                Marshal.StructureToPtr(processInfo[iInit], new IntPtr(p + iInit), false);
                            }
                        }
                        dwError = RstrtMgrDll.RmGetList(dwHandle, out pnProcInfoNeeded, ref pnProcInfo, pnlInfo, ref lpdwRebootReasons);
                        switch (dwError)
                        {
                            case 0: //no problem
                                break;
                            // ERROR_MORE_DATA is not treated as a failure here, and the capacity
                            // check below decides whether to retry.
                            case 234: //ERROR_MORE_DATA
                                break;
                            default:
                                errInfo = ErrorInfo.ForCode(dwError, 3);
                                bSuccessState = false;
                                break;
                        }
                        bool wasMoreDataError = false;
                        if (bSuccessState)
                        {
                            // pnProcInfo_fin becomes the smaller of the needed count and the count
                            // written. Example: 14 needed with room for 10 gives 10 on the first
                            // pass, and the retry with room for 14 then gives 14.
                            pnProcInfo_fin = pnProcInfoNeeded;
                            if (pnProcInfo < pnProcInfoNeeded)
                            {
                                pnProcInfo_fin = pnProcInfo;
                            }
                            // Only the first pass can start a retry. If the second call reports
                            // ERROR_MORE_DATA again because more processes appeared, the loop ends
                            // and the ids that fit are returned.
                            if (0 == run && 234 == dwError && pnProcInfoNeeded > pnProcInfo)
                            {
                                // RmGetList returns pnProcInfoNeeded (r/o) and pnProcInfo (r/w) 
                                // pnProcInfoNeeded is the total number of affected applications if the supplied array size is large enough.
                                // Therefore, set pnProcInfo equal to pnProcInfoNeeded so that this process will be repeated using a large
                                // enough values relating to the process's prior determination. If atomicity doesnt hold during the next call
                                //then this process will repeat accordingly.
                                pnProcInfo = pnProcInfoNeeded;
                                wasMoreDataError = true;
                            }
                        }
                        //enough data
                        if (!wasMoreDataError)
                        {
                            break;
                        }
                    }
                    if (bSuccessState)
                    {
                        // Clamped to the array length so the copy loop never reads past the
                        // allocated buffer.
                        int iPI = (int)pnProcInfo_fin;
                        if (iPI > processInfo.Length)
                        {
                            iPI = processInfo.Length;
                        }
                        iRet_ProcIDs = new int[iPI];
                        for (int i = 0; i < iPI; ++i)
                        {
                            unsafe
                            {
                                RstrtMgrDll.RM_PROCESS_INFO* p = (RstrtMgrDll.RM_PROCESS_INFO*)pnlInfo.ToPointer();
                                // Each entry is marshaled back from the unmanaged buffer, and only
                                // its process id is kept.
                                processInfo[i] = (RstrtMgrDll.RM_PROCESS_INFO)Marshal.PtrToStructure(new IntPtr(p + i), typeof(RstrtMgrDll.RM_PROCESS_INFO));
                            }
                            iRet_ProcIDs[i] = (int)processInfo[i].Process.dwProcessID;
                        }
                    }
                }
            }
            // Freed on every path, including after a failed RmGetList, before the session is
            // ended.
            if (IntPtr.Zero != pnlInfo)
            {
                Marshal.FreeHGlobal(pnlInfo);
                pnlInfo = IntPtr.Zero;
            }
            //------------------ //RmEndSession
            if (0 != sessionKey.Length)
            {
                dwError = RstrtMgrDll.RmEndSession(dwHandle);
                if (0 != dwError)
                {
                    errInfo = ErrorInfo.ForCode(dwError, 4);
                }
            }
            sErrorInfo = null;
            if (null != errInfo)
            {
                sErrorInfo = errInfo.ToString();
            }
            return iRet_ProcIDs;
        }

        private class RstrtMgrDll
        {
            public const int CCH_RM_SESSION_KEY1 = 33; //(CCH_RM_SESSION_KEY=(sizeof(GUID)*2)); // sizeof GUID = 128 bits = 16 bytes
            public const int CCH_RM_MAX_APP_NAME = 255;
            public const int CCH_RM_MAX_SVC_NAME = 63;

            [DllImport("Rstrtmgr.dll")]
            public static extern uint RmStartSession(out uint dwSession, uint dwSessionFlags, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder strSessionKey);

            [DllImport("Rstrtmgr.dll")]
            public static extern uint RmEndSession(uint dwSession);

            [DllImport("Rstrtmgr.dll")]
            public static extern uint RmRegisterResources(uint dwSessionHandle, uint nFiles,
                            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeConst = 1)] string[] registeredFileName,
                            uint nApplications,
                            RM_UNIQUE_PROCESS[] rgApplications,
                            uint nServices,
                            string[] rgsServiceNames);

            [DllImport("Rstrtmgr.dll")]
            public static unsafe extern uint RmGetList(uint dwSessionHandle, out uint nProcInfoNeeded, ref uint nProcInfo, IntPtr rgAffectedApps, ref uint dwRebootReasons);

            [StructLayout(LayoutKind.Sequential)]
            public struct RM_UNIQUE_PROCESS
            {
                public uint dwProcessID;
                public FILETIME ProcessStartTime;
            }

            public enum RM_APP_TYPE
            {
                RmUnknownApp = 0,
                RmMainWindow = 1,
                RmOtherWindow = 2,
                RmService = 3,
                RmExplorer = 4,
                RmConsole = 5,
                RmCritical = 1000
            }

            /// <summary>
            /// Sequential layout with fixed char buffers one longer than the name limits, leaving
            /// room for the terminating null, so each entry matches the native record RmGetList
            /// fills.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public unsafe struct RM_PROCESS_INFO
            {
                public RM_UNIQUE_PROCESS Process;
                public fixed char strAppName[CCH_RM_MAX_APP_NAME + 1];
                public fixed char strServiceShortName[CCH_RM_MAX_SVC_NAME + 1];
                public RM_APP_TYPE ApplicationType;
                public uint AppStatus;
                public uint TSSessionId;
                public int bRestartable;
            }

            // FILETIME is a 64-bit value representing the number of 100-nanosecond intervals since January 1, 1601.
            [StructLayout(LayoutKind.Sequential)]
            public struct FILETIME
            {
                uint dwLowDateTime;
                uint dwHighDateTime;
            }
        }

        /// <summary>
        /// Records where a native call failed: its return code, a stage number 1 to 4 from
        /// GetProcessIDsHoldingFile, and a stack frame for the source position.
        /// </summary>
        private class ErrorInfo
        {
            public System.Diagnostics.StackFrame SF;
            public uint Code;
            public int Location;

            public static ErrorInfo ForCode(uint code, int location)
            {
                // StackFrame(1, true) skips ForCode's own frame, so it points at the caller, and
                // file and line are present only when debug symbols are available.
                return new ErrorInfo()
                {
                    SF = new System.Diagnostics.StackFrame(1, true),
                    Code = code,
                    Location = location
                };
            }

            public override string ToString()
            {
                // Falls back to the stage number when no line is known, so code 5 at stage 3
                // yields "Error at location-code 3; system error code = 5".
                int iLine = 0;
                string fileName = "";
                try
                {
                    iLine = (null != SF) ? SF.GetFileLineNumber() : 0;
                    fileName = (null != SF) ? SF.GetFileName() : "";
                }
                catch (Exception) { }
                string sRet = "";
                if (0 != iLine)
                {
                    sRet = "Error at line " + iLine.ToString() + ", file = " + fileName;
                }
                else
                {
                    sRet = "Error at location-code " + Location.ToString();
                }
                sRet += "; system error code = " + Code.ToString();
                return sRet;
            }
        }
    }
}
