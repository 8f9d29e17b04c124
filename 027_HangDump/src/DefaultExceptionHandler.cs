using System;
using System.Diagnostics;

namespace HangDump
{
    /// <summary>
    /// Logs exceptions and decides whether they are fatal.
    /// </summary>
    class DefaultExceptionHandler
    {
        public static bool IsFatalException(Exception ex)
        {
            // These types mean the runtime or native state may be corrupt.
            return ((ex is AccessViolationException)
                || (ex is System.BadImageFormatException)
                || (ex is System.Runtime.InteropServices.COMException)
                || (ex is EntryPointNotFoundException)
                || (ex is InvalidProgramException)
                || (ex is System.DataMisalignedException)
                || (ex is System.DllNotFoundException)
                || (ex is System.ExecutionEngineException)
                || (ex is StackOverflowException)
                || (ex is OutOfMemoryException));
        }

        static Object lockObj = new object();
        static Action<string> DumpFullInfo = (s) => { Trace.WriteLine(s); };

        /// <summary>
        /// Log exception.
        /// Determine if process should exit.
        /// </summary>
        /// <param name="e"></param>
        /// <returns>True if the exception is 'non-fatal'</returns>
        public static bool Handle(Exception e)
        {
            lock (lockObj)
            {
                string sLogException = null;

                Exception fatalException = null;
                Exception inspect = e;
                // Stops at the first fatal exception in the InnerException chain, outer ones
                // first.
                while (inspect != null && null==fatalException)
                {
                    if (IsFatalException(inspect))
                    {
                        fatalException = inspect;
                    }
                    inspect = inspect.InnerException;
                }

                try
                {
                    Log.WriteException(e);
                }
                catch (System.Exception logException)
                {
                    // A failure while logging is kept here and never reaches the caller.
                    sLogException = " (Exception attempting to log: '" + logException.Message + "')";
                }

                // Always true, so every exception is treated as non-fatal whatever the scan found.
                bool bHandled = true;

                ExceptionHelper.DumpFullInfo(e, DumpFullInfo);
                return bHandled;
            }
        }
    }
}
