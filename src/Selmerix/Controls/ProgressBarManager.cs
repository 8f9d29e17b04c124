using System;
using System.Windows.Forms;

namespace Selmerix.Controls
{
    /// <summary>How a progress session shows its steps.</summary>
    public enum ProgressBarDisplayMode
    {
        Continuous,
        MainTask,
    }

    /// <summary>Who opened a progress session.</summary>
    public enum ProgressBarCaller
    {
        GUI_Response_Generic,
        GUI_Response_CompleteMachUIShutdown,
        RestoreSupportPackag,
        HoughLearning,
        SaveCurrentPartWithProgressBar,
        frmEditPPForm_PartNotesBtn,
        LoadPartProgram,
        SavePartProgram,
        ImportPartProgram,
        TreeView,
        InspectionEditor,
        InspectionOptions,
        InspectionRename,
        UpdateAutoLearnStatus,
        SwitchPart_1,
    }

    /// <summary>Where in the code a step is reported from.</summary>
    public enum CodeLocation
    {
        VariableNode,
        LoadPartProgramWhileAnyTaskIsRunning,
        SavePartProg_OreachSensorBlocks_BlockInspPartProg,
    }

    /// <summary>
    /// One task's progress, shown as a bar filling the control it was opened on; Report moves it
    /// on by a step and Dispose removes it.
    /// </summary>
    public class ProgressBarSession : IDisposable
    {
        readonly Control m_owner;
        readonly ProgressBar m_bar = new ProgressBar();

        internal ProgressBarSession(Control owner, int steps)
        {
            m_owner = owner;
            m_bar.Maximum = Math.Max(steps, 1);
            m_bar.Dock = DockStyle.Fill;
            OnOwner(() => m_owner.Controls.Add(m_bar));
        }

        internal void Step()
        {
            OnOwner(() => { if (m_bar.Value < m_bar.Maximum) m_bar.Value++; });
        }

        void OnOwner(Action action)
        {
            if (m_owner.IsDisposed)
                return;
            if (m_owner.InvokeRequired)
                m_owner.BeginInvoke(action);
            else
                action();
        }

        public void Close() { Dispose(); }

        public void Dispose()
        {
            ProgressBarManager.Close(this);
            OnOwner(() => { m_owner.Controls.Remove(m_bar); m_bar.Dispose(); });
        }
    }

    /// <summary>
    /// The progress of the task that runs (one at a time): a worker reports its steps without
    /// knowing where they are shown.
    /// </summary>
    public static class ProgressBarManager
    {
        static readonly object s_lock = new object();
        static ProgressBarSession s_session;

        public static bool _IsAnyTaskAlive
        {
            get { lock (s_lock) return s_session != null; }
        }

        /// <summary>Opens a session whose steps may be reported from any thread.</summary>
        public static ProgressBarSession OpenThreadedSession(Control owner, ProgressBarDisplayMode mode, ProgressBarCaller caller, int steps)
        {
            ProgressBarSession session = new ProgressBarSession(owner, steps);
            lock (s_lock)
                s_session = session;
            return session;
        }

        /// <summary>Opens a session of the given steps (of its parts, added up).</summary>
        public static ProgressBarSession OpenSession(Control owner, ProgressBarCaller caller, params int[] steps)
        {
            int total = 0;
            foreach (int s in steps) total += s;
            return OpenThreadedSession(owner, ProgressBarDisplayMode.MainTask, caller, total);
        }

        /// <summary>Opens a session of the given steps with the first stepsDone of them already done.</summary>
        public static ProgressBarSession OpenSession(Control owner, ProgressBarCaller caller, int stepsDone, int[] steps)
        {
            ProgressBarSession session = OpenSession(owner, caller, steps);
            for (int i = 0; i < stepsDone; i++) session.Step();
            return session;
        }

        /// <summary>Moves the task's bar on by one step, reported with what is being done.</summary>
        public static void Report(string what)
        {
            Report();
        }

        /// <summary>Moves the task's bar on by one step.</summary>
        public static void Report()
        {
            ProgressBarSession session;
            lock (s_lock)
                session = s_session;
            if (session != null)
                session.Step();
        }

        /// <summary>Moves the task's bar on by one step, reported from the given place.</summary>
        public static void Report(CodeLocation location)
        {
            Report();
        }

        internal static void Close(ProgressBarSession session)
        {
            lock (s_lock)
            {
                if (s_session == session)
                    s_session = null;
            }
        }
    }
}
