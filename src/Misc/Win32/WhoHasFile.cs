/*
 * Finds which processes hold a file open by asking the Windows Restart Manager.
 * GetProcessIDsHoldingFile starts a session, registers the one path, calls RmGetList into an
 * unmanaged buffer, copies out the process IDs, then frees the buffer and ends the session.
 * GetProcessNamesHoldingFile wraps it and maps the IDs to names. Failures are not thrown; they
 * come back as text in the out string, built by ErrorInfo from the Win32 code and the step that
 * failed (1 start, 2 register, 3 list, 4 end).
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace Misc.Win32
{
    partial class WhoHasFile
    {
        /// <summary>
        /// Names are looked up only when the ID query reported no error; otherwise an empty array
        /// is returned and sErrorInfo explains why.
        /// </summary>
        public static string[] GetProcessNamesHoldingFile(string sFileFullPath,
            out string sErrorInfo)
        {
            int[] pids = GetProcessIDsHoldingFile(sFileFullPath, out sErrorInfo);

            if (sErrorInfo == null)
                return GetProcessNames(pids);

            return new string[] { };
        }

        /// <summary>
        /// Records one failed Restart Manager call: its Win32 code, the step number, and the
        /// caller's stack frame for a source location.
        /// </summary>
        class ErrorInfo
        {
            /// <summary>
            /// The stackframe from where it failed.
            /// </summary>
            public StackFrame SF;
            public System.UInt32 Code;
            public int Location;

            /// <summary>
            /// StackFrame(1, true) skips ForCode itself, so SF points at the calling line in
            /// GetProcessIDsHoldingFile; file and line are only filled in when debug symbols are
            /// available.
            /// </summary>
            public static ErrorInfo ForCode(uint code, int location)
            {
                return new ErrorInfo { SF = new StackFrame(1, true), Code = code, Location = location };
            }
            public override string ToString()
            {
                int lineNo = 0;
                string SFileName = "";
                try
                {
                    lineNo = SF == null ? 0 : SF.GetFileLineNumber();
                    SFileName = SF == null ? "" : SF.GetFileName();
                }
                catch (Exception) { } // Not too bad..

                string str = "";
                // Without a line number (no symbols, or the lookup threw) the step number is
                // reported instead, e.g. "Error at location-code 3; system error code = 5".
                if (lineNo != 0)
                {
                    str = "Error at line " + lineNo + ", file = " + SFileName;
                }
                else
                    str = "Error at location-code " + Location;

                str = str + "; system error code = " + this.Code;
                return str;
            }
        }
        /// <summary>
        /// Each step runs only while ok is still true, so the first failure skips the remaining
        /// queries but still reaches the cleanup at the end; the result stays empty on any failure
        /// before the IDs are copied.
        /// </summary>
        public unsafe static int[] GetProcessIDsHoldingFile(string sFileFullPath,
            out string sErrorInfo)
        {
            // Somewhere in the code we need signal stop.
            bool ok = true;

            System.IntPtr pProvider = System.IntPtr.Zero;

            ErrorInfo eI = null;
            System.UInt32 dwSessionHandle;
            System.UInt32 dwError;

            // Room for the session key plus a terminating null; RmStartSession fills it, and a
            // non-empty key later tells the cleanup that a session must be ended.
            StringBuilder sessionname = new StringBuilder(RstrtMgrDll.CCH_RM_SESSION_KEY + 1);
            int[] retPids = new int[0];

            dwError = RstrtMgrDll.RmStartSession(out dwSessionHandle, 0, sessionname);
            if (dwError != 0)
            {
                eI = ErrorInfo.ForCode(dwError, 1);
                ok = false;
            }
            
            if (ok)
            {
                // Registers exactly one file and no processes or services.
                dwError = RstrtMgrDll.RmRegisterResources(dwSessionHandle, 1,
                    new string[] { sFileFullPath }, 0, null,
                    0, null);

                if (dwError != 0)
                {
                    eI = ErrorInfo.ForCode(dwError, 2);
                    ok = false;
                }
                if (ok)
                {
                    System.UInt32 pnProcInfoNeeded;
                    // Initial guess of 10 entries; if RmGetList answers ERROR_MORE_DATA, the
                    // second attempt uses the count it reported.
                    UInt32 pnProcInfo = 10; // Good to make some arrangements..
                    System.UInt32 lpdwRebootReasons = 0;
                    int pnProcInfoIntSize, i;
                    System.UInt32 pn_ret = 0;

                    RstrtMgrDll.RM_PROCESS_INFO[] ProcInfo = null;

  
                    // At most two calls: one with the guessed size, and a second only if the first
                    // reported more data and a larger needed count.
                    for (int attempt = 0; attempt < 2 && ok != false; attempt++)
                    {
                        ProcInfo = new RstrtMgrDll.RM_PROCESS_INFO[pnProcInfo];
                        pnProcInfoIntSize = System.Runtime.InteropServices.Marshal.SizeOf(ProcInfo[0]);
                        pnProcInfo = (uint)ProcInfo.Length;

                        if (pProvider != System.IntPtr.Zero)
                        {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(pProvider);
                            pProvider = System.IntPtr.Zero;
                        }
                        
                        // Any buffer from the first attempt is freed above; the new one holds the
                        // whole array, and each default entry is marshalled into it before
                        // RmGetList writes there.
                        pProvider = System.Runtime.InteropServices.Marshal.AllocHGlobal(pnProcInfoIntSize * ProcInfo.Length);

                        for (i = 0; i < ProcInfo.Length; i++)
                        {
                            RstrtMgrDll.RM_PROCESS_INFO* ptr = (RstrtMgrDll.RM_PROCESS_INFO*)pProvider.ToPointer();
                            System.Runtime.InteropServices.Marshal.StructureToPtr(
                                ProcInfo[i], new System.IntPtr(ptr + i), false);
                        }

                        // pnProcInfo goes in as the buffer capacity and comes back as the number
                        // of entries filled; pnProcInfoNeeded receives the total count.
                        dwError = RstrtMgrDll.RmGetList(dwSessionHandle, out pnProcInfoNeeded, ref pnProcInfo,
                            pProvider, ref lpdwRebootReasons);
                        
                        switch (dwError)
                        {
                            case RstrtMgrDll.ERROR_SUCCESS: break;
                            case RstrtMgrDll.ERROR_MORE_DATA: break; // Nothing much, unless it comes for a second time..
                            default:
                                eI = ErrorInfo.ForCode(dwError, 3);
                                ok = false;
                                break;
                        }

                    	bool hasMoreDataChangedPInfo = false;
                        if (ok)
                        {
                            // pn_ret is how many entries to read: the needed count capped at the
                            // filled count. E.g. needed 12 with capacity 10 reads 10, and capacity
                            // is raised to 12 for the second try.
                            pn_ret = pnProcInfoNeeded;

                            if (pnProcInfo < pnProcInfoNeeded)
                                pn_ret = pnProcInfo;

                            // Give it one more change..
                            if (attempt == 0 && dwError == RstrtMgrDll.ERROR_MORE_DATA)
                            {
                                if (pnProcInfoNeeded > pnProcInfo) // We don't if this should be true, but playing safe.
                                {
                                    pnProcInfo = pnProcInfoNeeded;
                                    hasMoreDataChangedPInfo = true;
                                }
                            }
                        }
                    	
                        // Stops unless the capacity was just raised; after a second
                        // ERROR_MORE_DATA the loop ends anyway and the partial list is kept.
                        if (!hasMoreDataChangedPInfo)
                            break; // We've finished in 2 attempts whether we are ok or not..
                        
                    }

                    if (ok)
                    {
                        // Capped again by the managed array length so reading never passes the end
                        // of the allocated buffer.
                        int n = (int)pn_ret; // Need to assign the return..
                        if (n > ProcInfo.Length) n = ProcInfo.Length;

                        retPids = new int[n];

                        for (i = 0; i < n; i++)
                       	{
                            // Each entry is read back from the unmanaged buffer by pointer offset,
                            // and only its process ID is kept.
                            RstrtMgrDll.RM_PROCESS_INFO* ptr = (RstrtMgrDll.RM_PROCESS_INFO*)pProvider.ToPointer();
                            ProcInfo[i] = (RstrtMgrDll.RM_PROCESS_INFO)System.Runtime.InteropServices.Marshal.PtrToStructure(new System.IntPtr(ptr + i), typeof(RstrtMgrDll.RM_PROCESS_INFO));

                            retPids[i] = (int)ProcInfo[i].Process.dwProcessID;
                       	}
                    }
                }
            }

            // The buffer is freed on every path that allocated it, including failures after
            // allocation.
            if (pProvider != System.IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pProvider);
                pProvider = System.IntPtr.Zero;
            }

            // Ends the session only if one was started; a failure here replaces any earlier error
            // info with step 4.
            if (sessionname.Length > 0)
            {
                dwError = RstrtMgrDll.RmEndSession(dwSessionHandle);
                if (dwError != 0)
                {
                    eI = ErrorInfo.ForCode(dwError, 4);
                }
            }


            // Null on success; callers must test this rather than the array, because an empty
            // array also means no process holds the file.
            sErrorInfo = null;
            if (eI != null)
            {
                sErrorInfo = eI.ToString();
            }

            return retPids;

        }
    }
}
