using System;
using System.Diagnostics;

namespace Misc.Exceptions
{
    /// <summary>
    /// Logs exceptions and decides whether they are fatal.
    /// </summary>
    public static class DefaultExceptionHandler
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
        /// Where Handle logs an exception: the program's log (a program with a log of its own,
        /// such as HangDump, sets its writer here).
        /// </summary>
        public static Action<Exception> LogException = (e) => { Logging.Log.writeException(e); };

        /// <summary>
        /// Log exception.
        /// Determine if process should exit.
        /// </summary>
        /// <param name="e"></param>
        /// <returns>True if the exception is fatal: the caller rethrows it</returns>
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
                    LogException(e);
                }
                catch (System.Exception logException)
                {
                    // A failure while logging is kept here and never reaches the caller.
                    sLogException = " (Exception attempting to log: '" + logException.Message + "')";
                }

                bool bFatal = (null != fatalException);

                ExceptionHelper.DumpFullInfo(e, DumpFullInfo);
                if (null != sLogException) DumpFullInfo(sLogException);
                return bFatal;
            }
        }
    
        /// <summary>
        /// Logs an exception thrown while painting. It is rethrown (true) when it is fatal or
        /// when paint debugging is on; otherwise painting goes on.
        /// </summary>
        public static bool HandlePaintException(Exception e, bool bPaintDebugging)
        {
            return Handle(e) || bPaintDebugging;
        }

        /// <summary>
        /// Logs a line without an exception.
        /// </summary>
        public static void LogOnly(string format, params object[] args)
        {
            string sLine = (null == args || 0 == args.Length) ? format : string.Format(format, args);
            DumpFullInfo(sLine);
        }
    }
}
