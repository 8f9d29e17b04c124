/*
 * Signals a login request through a named system event and runs a background thread that waits for
 * a named exit event. OpenKeyboardLogin, under a lock, tears down any earlier wait thread, creates
 * a fresh shutdown event and thread, then sets the lane-specific request event. The thread blocks
 * until either the exit event or its shutdown event is signalled, and then ends. Cleanup is shared
 * by OpenKeyboardLogin and Dispose; it stops the thread and closes the shutdown event. A single
 * shared instance is offered through Instance().
 */
using System;
using System.Threading;
using Misc.Intellispec;
using Misc.Threads;


namespace PopupDialogLib
{
    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    public class KeyboardLoginWaiter : IDisposable
    ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    {
    #region WaitKeyboardLoginExited thread

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private void WaitKeyboardLoginExitedThread()
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            try
            {
                Thread.CurrentThread.Name = "WaitKeyboardLoginExitedThread";
                TraceLine("WaitKeyboardLoginExitedThread started.");

                string sWaitHandleName = "KeyboardLoginExitedEvent";

                // Opening by name joins an existing event if one exists, and the false initial
                // state applies only when it is created here; AutoReset means one Set releases one
                // waiter and then resets.
                using(var wh = new EventWaitHandle(false, EventResetMode.AutoReset, sWaitHandleName))
                {
                    // Returns when either handle is signalled; which one fired is not checked, and
                    // the thread simply ends.
                    WaitHandle.WaitAny(new WaitHandle[]{m_whShutDownKeyboardLoginExitedThread, wh});
                }

                TraceLine("WaitKeyboardLoginExitedThread returns.");
            }
            catch( ThreadAbortException )
            {
                // The runtime raises ThreadAbortException again at the end of this block, so it is
                // only traced here.
                TraceLine_Forced("WaitKeyboardLogingExitedThread ABORTED!");
            }
            catch(Exception x)
            {
                TraceLine_Forced("WaitKeyboardLogingExitedThread ERROR: " + x.Message);

                if( Misc.Exceptions.DefaultExceptionHandler.Handle(x) )
                    throw;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private void CleanupWaitKeyboardLoginExitedThread()
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            // Monitor locks are re-entrant, so the call from inside OpenKeyboardLogin's lock
            // doesn't block.
            lock( m_lockObject )
            {
                // Runs before the shutdown event is closed, since the thread's wait may still be
                // using it.
                ThreadHelper.ShutDownThread
                    ( m_threadWaitKeyboardLoginExited
                    , m_whShutDownKeyboardLoginExitedThread
                    , 1000
                    , 1000
                    , false
                    );
                // Nulling the fields lets a later cleanup, such as Dispose after Open, skip work
                // already done.
                m_threadWaitKeyboardLoginExited = null;

                if( m_whShutDownKeyboardLoginExitedThread != null )
                {
                    m_whShutDownKeyboardLoginExitedThread.Close();
                    m_whShutDownKeyboardLoginExitedThread = null;
                }
            }
        }

    #endregion

        private readonly object m_lockObject = new object();
        private Thread m_threadWaitKeyboardLoginExited;
        private EventWaitHandle m_whShutDownKeyboardLoginExitedThread;

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public bool OpenKeyboardLogin()
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            lock( m_lockObject )
            {
                CleanupWaitKeyboardLoginExitedThread();

                // ManualReset keeps the event set until closed, so the thread sees the shutdown
                // request even if it starts waiting later.
                m_whShutDownKeyboardLoginExitedThread = new EventWaitHandle(false, EventResetMode.ManualReset);
                m_threadWaitKeyboardLoginExited = new Thread(this.WaitKeyboardLoginExitedThread);
                m_threadWaitKeyboardLoginExited.Start();

                // The lane ID in the name gives each lane its own request event.
                string whStopLoginName = "LaneLoginRequestEvent" + GlobalSettings.LaneID;

                using(var whStopLogin = new EventWaitHandle(false, EventResetMode.AutoReset, whStopLoginName))
                {
                    // The handle is closed right after Set, so the signal reaches only a process
                    // that already holds this named event open.
                    whStopLogin.Set();
                }
            }
            // The result is always true.
            return true;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        #region Dispose()

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!disposed)
            {
                if (disposing)
                {
                    // The thread cleanup runs only on an explicit Dispose, not from the finalizer,
                    // where other managed objects may already be finalized.
                    CleanupWaitKeyboardLoginExitedThread();
                }

                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~KeyboardLoginWaiter()
        {
            Dispose(false);
        }

        #endregion

        private bool disposed;

    #region Singleton pattern

        private static KeyboardLoginWaiter s_instance;

        /// <summary>
        /// Created on first call and reused on every later call.
        /// </summary>
        public static KeyboardLoginWaiter Instance()
        {
            if( s_instance == null )
                s_instance = new KeyboardLoginWaiter();

            return s_instance;
        }

    #endregion

    #region TraceLine

        private static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.keyboardlogin, fmt, args);
        }
        private static void TraceLine_Forced(string fmt, params object[] args)
        {
            // long.MaxValue as the flags value bypasses the Tracing check in the overload below,
            // so these lines are always written.
            TraceLine((TracingFlags)long.MaxValue, fmt, args);
        }
        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if( Tracing.FlagsSet(flags) || (long)flags == long.MaxValue )
                DebugOut.TraceLine("LoginWaiter", fmt, args);
        }

    #endregion
    }
}
