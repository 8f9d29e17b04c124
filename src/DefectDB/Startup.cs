using System;

namespace DefectDB
{
    /// <summary>
    /// The viewer's start-up: reading the database reports its steps to Progress and stops when a
    /// cancel was requested (the host closing the viewer while it starts).
    /// </summary>
    public class Startup
    {
        public class StartupProgress
        {
            private volatile bool m_isCancelled;
            private int m_steps;

            public event EventHandler Notified;

            public bool _IsCancelled
            {
                get { return m_isCancelled; }
            }

            public int _Steps
            {
                get { return m_steps; }
            }

            public void Notify()
            {
                ++m_steps;
                if (Notified != null)
                    Notified(this, EventArgs.Empty);
            }

            /// <summary>
            /// Reports a step; true when the start-up is to stop.
            /// </summary>
            public bool CheckCancelAndNotify()
            {
                Notify();
                return m_isCancelled;
            }

            internal void Cancel()
            {
                m_isCancelled = true;
            }
        }

        private static readonly Startup s_instance = new Startup();
        private StartupProgress m_progress = new StartupProgress();
        private bool m_isAborted;

        public static Startup Instance()
        {
            return s_instance;
        }

        public StartupProgress Progress
        {
            get { return m_progress; }
        }

        public bool _IsAborted
        {
            get { return m_isAborted; }
        }

        public void Reset()
        {
            m_progress = new StartupProgress();
            m_isAborted = false;
        }

        public void RequestCancel()
        {
            m_progress.Cancel();
        }

        public void Aborted()
        {
            m_isAborted = true;
        }
    }
}
