using System;
using System.Threading;
using Selmerix.Localization;
using Misc.Diagnostics;

namespace Misc.Synchronization
{
    /// <summary>
    /// Raii lock on a mutex. Wrap all code using the 
    /// “using” block construct with a timeout for best results.
    /// AcquireMutex returns null when the mutex could not be acquired.
    /// </summary>
    public class AutoMutex : IDisposable
    {
        /// <summary>
        /// Only AcquireMutex creates instances, and only once the calling thread owns the mutex.
        /// </summary>
        private AutoMutex(string sName, Mutex mutex, bool abandoned)
        {
            m_mutex = mutex;
            Name = sName;
            AcquiredFromAbandonded = abandoned;
            RepairedAbandoned = false;
        }

        /// <summary>
        /// Releases ownership, then closes the handle. The flag makes a second Dispose a no-op.
        /// Dispose must run on the thread that acquired the mutex, because ReleaseMutex throws on
        /// any other thread.
        /// </summary>
        public void Dispose()
        {
            if (!m_isDisposed)
            {
                m_isDisposed = true;
                m_mutex.ReleaseMutex();
                m_mutex.Close();
                // Suppress finalization:
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Acquire a mutex with a given timeout period. The individual caller
        /// IS responsible for accessing the abandoned mutex state to decide
        /// what to do with respect to repair.
        /// </summary>
        /// <param name="sName">The name of the mutex to acquire.</param>
        /// <param name="timeout_ms">The time in milliseconds to wait for
        /// acquisitions of this type of mutex.</param>
        /// <returns>The AutoMutex containing state on the mutex acquired.</returns>
        public static AutoMutex AcquireMutex(string sName, int timeout_ms)
        {
            // Waits longer than 500 ms are logged.
            return AcquireMutex(sName, timeout_ms, 500);
        }

        /// <summary>
        /// Acquire a mutex with a given timeout period. The individual caller
        /// IS responsible for accessing the abandoned mutex state to decide
        /// what to do with respect to repair.
        /// </summary>
        /// <param name="sName">The name of the mutex to acquire.</param>
        /// <param name="timeout_ms">The time in milliseconds to wait for
        /// acquisitions of this type of mutex.</param>
        /// <param name="logIfLongerThanTime_ms">Acquisitions taking longer than
        /// this many milliseconds are logged.</param>
        /// <returns>The AutoMutex containing state on the mutex acquired.</returns>
        public static AutoMutex AcquireMutex(string sName, int timeout_ms, int logIfLongerThanTime_ms)
        {
            if (sName == null)
            {
                throw new ArgumentNullException("Name must not be null");
            }

            AutoMutex retVal = null;
            Mutex mutex = null;

            int traceID;
            bool acquired = false;
            try
            {
                // initiallyOwned is false, so ownership comes only from the timed WaitOne below.
                // Every process using the same name gets the same system mutex.
                mutex = new Mutex(false, sName);

                var start = DateTime.Now;
                acquired = mutex.WaitOne(timeout_ms);
                if (acquired)
                {
                    // A successful wait cannot run much past timeout_ms. The timing check is
                    // therefore skipped when the threshold is at or above the timeout.
                    if (logIfLongerThanTime_ms < timeout_ms)
                    {
                        var end = DateTime.Now;
                        var duration = (int)((end-start).TotalMilliseconds);
                        if (duration > logIfLongerThanTime_ms)
                        {
                            Logging.Log.writeDiagnostic((NonLocalizableMsg)
                                Msg.L("Acquiring mutex {0} of timeout {1} ms actually took {2} ms."
                                , sName, timeout_ms, duration));
                        }
                    }

                    // Acquired Mutex
                    retVal = new AutoMutex(sName, mutex, false);
                }
                else
                {
                    // TimeOut
                    traceID = StackTraceMapper.DefaultInstance().RecordStackTrace(0);
                    // A timeout returns null. The trace ID lets this warning be matched to the
                    // recorded stack.
                    Logging.Log.writeIntWrn((NonLocalizableMsg)
                        Msg.L("Unable to acquire mutex {0} within timeout of {1} ms. TraceID = {2}"
                        , sName, timeout_ms, traceID));
                }
            }
            catch (Exception ex)
            {
                //Check if it was abandoned
                AbandonedMutexException amEx = ex as AbandonedMutexException;
                // An abandoned mutex has still been granted to this thread. Return a wrapper
                // flagged AcquiredFromAbandonded so the caller can decide whether shared state
                // needs repair. Disposing the wrapper still releases the mutex.
                if (amEx != null)
                {
                    Logging.Log.writeIntWrn((NonLocalizableMsg)
                        Msg.L("@Attempting to acquire a mutex that was abandoned; name = " + sName)
                    );
                    retVal = new AutoMutex(sName, mutex, true);

                }
                else
                {
                    // On any other failure, release the mutex if it is owned and close the handle.
                    // Errors during that cleanup are swallowed so that the original exception
                    // reaches the handler. It is rethrown only when the handler returns true;
                    // otherwise the caller gets null.
                    try
                    {
                        if (mutex != null)
                        {
                            if (acquired)
                            {
                                mutex.ReleaseMutex();
                            }
                            mutex.Close();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    mutex = null;
                    retVal = null;
                    if (Exceptions.DefaultExceptionHandler.Handle(ex))
                        throw;
                }
            }

            return retVal;
        }

        public readonly bool AcquiredFromAbandonded;
        /// <summary>
        /// This class only sets this to false. Callers set it after repairing state guarded by an
        /// abandoned mutex.
        /// </summary>
        public bool RepairedAbandoned;
        public readonly string Name;
        private readonly Mutex m_mutex;

        private bool m_isDisposed;
    }
}
