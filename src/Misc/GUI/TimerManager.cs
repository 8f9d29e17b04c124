using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Misc.GUI
{
    /// <summary>
    /// Runs a window's timer methods (AddTimer) on its UI thread from one timing thread: each pass
    /// calls every enabled timer's method, waits for it, writes the heart beat time into the timing
    /// folder and then yields the UI for the given milliseconds. Stops when the shut-down handle is
    /// set or ShutDown is called.
    /// </summary>
    public class TimerManager
    {
        const string HeartBeatFileName = "LastHeartBeat.txt";
        static HangDumpSettings s_hangDumpSettings;

        /// <summary>One timer method and its state. The method starts with "if (IsTimerInUse) return;"
        /// and ends with TimerMethodDoneEvent.Set().</summary>
        public class TimerState : IDisposable
        {
            internal readonly string Name;
            internal readonly Action Method;
            int m_inUse;
            int m_errorCount;
            const int MaxErrors = 3;

            public bool IsEnabled;
            /// <summary>Set by the method when it fails; the timer is then not called again.</summary>
            public bool IsDisabledByError;
            public readonly DoneEvent TimerMethodDoneEvent;

            internal TimerState(string name, Action method)
            {
                Name = name;
                Method = method;
                TimerMethodDoneEvent = new DoneEvent(this);
            }

            /// <summary>True while a call of the method runs; otherwise marks it running.</summary>
            public bool IsTimerInUse { get { return Interlocked.Exchange(ref m_inUse, 1) == 1; } }

            /// <summary>Counts a failure; true when the timer is disabled by it.</summary>
            public bool IncrementErrorCount()
            {
                if (++m_errorCount < MaxErrors) return false;
                IsDisabledByError = true;
                return true;
            }

            public int LastMethodTime_ms { get; private set; }

            public void AddMethodTime(int ms, bool isOnline)
            {
                LastMethodTime_ms = ms;
            }

            public void Dispose()
            {
                IsEnabled = false;
            }

            /// <summary>Ends a call of the method.</summary>
            public class DoneEvent
            {
                readonly TimerState m_state;
                internal readonly AutoResetEvent Done = new AutoResetEvent(false);
                internal DoneEvent(TimerState state) { m_state = state; }
                public void Set()
                {
                    m_state.m_inUse = 0;
                    Done.Set();
                }
            }
        }

        readonly Control m_owner;
        readonly WaitHandle m_shutDown;
        readonly string m_timingFolder;
        readonly int m_yield_ms;
        readonly List<TimerState> m_timers = new List<TimerState>();
        readonly ManualResetEvent m_stop = new ManualResetEvent(false);
        Thread m_thread;
        int m_partProgramChanges;

        public TimerManager(Control owner, WaitHandle shutDown, string timingFolder, int yield_ms)
        {
            m_owner = owner;
            m_shutDown = shutDown;
            m_timingFolder = timingFolder;
            m_yield_ms = System.Math.Max(1, yield_ms);
        }

        public TimerState AddTimer(string name, Action method)
        {
            var state = new TimerState(name, method);
            lock (m_timers) m_timers.Add(state);
            return state;
        }

        public void Start()
        {
            m_thread = new Thread(Run) { IsBackground = true, Name = "TimerManager" };
            m_thread.Start();
        }

        void Run()
        {
            while (WaitHandle.WaitAny(new[] { m_stop, m_shutDown }, m_yield_ms) == WaitHandle.WaitTimeout)
            {
                TimerState[] timers;
                lock (m_timers) timers = (m_partProgramChanges > 0) ? new TimerState[0] : m_timers.ToArray();
                foreach (TimerState t in timers)
                {
                    if (!t.IsEnabled || t.IsDisabledByError) continue;
                    try
                    {
                        m_owner.BeginInvoke(t.Method);
                    }
                    catch (InvalidOperationException)
                    {
                        return;  // the window is gone
                    }
                    WaitHandle.WaitAny(new[] { t.TimerMethodDoneEvent.Done, m_stop, m_shutDown });
                }
                WriteHeartBeat();
            }
        }

        void WriteHeartBeat()
        {
            try
            {
                Directory.CreateDirectory(m_timingFolder);
                System.IO.File.WriteAllText(Path.Combine(m_timingFolder, HeartBeatFileName), DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        /// <summary>The last heart beat time written into the timing folder (MinValue when none).</summary>
        public static DateTime ReadLastHeartBeatTime(string timingFolder)
        {
            try
            {
                return DateTime.Parse(System.IO.File.ReadAllText(Path.Combine(timingFolder, HeartBeatFileName)), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>The hang dump settings of this program.</summary>
        public static void ConfigureHangDump(HangDumpSettings settings)
        {
            s_hangDumpSettings = settings;
        }

        public static HangDumpSettings HangDumpSettingsInForce { get { return s_hangDumpSettings; } }

        /// <summary>A part program change begins: no timer method is called until it ends (the calls may nest).</summary>
        public void BeginPartProgramChange()
        {
            lock (m_timers) m_partProgramChanges++;
        }

        public void EndPartProgramChange()
        {
            lock (m_timers) if (m_partProgramChanges > 0) m_partProgramChanges--;
        }

        /// <summary>Stops the timing thread.</summary>
        public void ShutDown()
        {
            m_stop.Set();
            if (m_thread != null && m_thread != Thread.CurrentThread)
                m_thread.Join(2000);
        }

        public void Close()
        {
            ShutDown();
            lock (m_timers)
            {
                foreach (TimerState t in m_timers) t.Dispose();
                m_timers.Clear();
            }
        }
    }
}
