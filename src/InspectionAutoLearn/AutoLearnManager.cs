using System;
using System.Collections.Generic;
using Misc.EventHandling;
using RemoteClassLib;

namespace InspectionAutoLearn
{
    public enum AutoLearnState { Started, Complete }

    public enum AutoLearnReason { ParameterChange }

    /// <summary>
    /// An inspection's auto-learn started or completed; IDInspection -1 (undefined) marks the end of
    /// the whole run.
    /// </summary>
    public class AutoLearnStateChangedEventArgs : EventArgs
    {
        public readonly AutoLearnState State;
        public readonly int IDInspection;
        public AutoLearnStateChangedEventArgs(AutoLearnState state, int idInspection) { State = state; IDInspection = idInspection; }
    }

    /// <summary>
    /// Runs the auto-learn of inspections: each is learned by the real-time process in turn, and
    /// the listeners are told as each starts and completes, then once more at the end of the run.
    /// </summary>
    public class AutoLearnManager
    {
        static AutoLearnManager s_instance;

        readonly List<int> m_inProgress = new List<int>();
        readonly WeakReferenceListeners m_stateChangedListeners = new WeakReferenceListeners();
        readonly WeakReferenceListeners m_askStopCancelListeners = new WeakReferenceListeners();

        private AutoLearnManager() { }

        public static AutoLearnManager Instance()
        {
            if (s_instance == null)
            {
                s_instance = new AutoLearnManager();
            }
            return s_instance;
        }

        public bool IsInspectionInProgress(int inspectionID)
        {
            lock (m_inProgress) { return m_inProgress.Contains(inspectionID); }
        }

        public void StartAutoLearn(List<int> inspectionIDs, AutoLearnModeInternal mode, AutoLearnReason reason)
        {
            lock (m_inProgress) { m_inProgress.AddRange(inspectionIDs); }
            foreach (int id in inspectionIDs)
            {
                m_stateChangedListeners.NotifyAll(this, new AutoLearnStateChangedEventArgs(AutoLearnState.Started, id));
            }
            foreach (int id in inspectionIDs)
            {
                InspectionUpdateCommands.InspectionUpdateLearn learned;
                InspectionEditCommands.Instance().InvokeLearn(id, out learned);
                lock (m_inProgress) { m_inProgress.Remove(id); }
                m_stateChangedListeners.NotifyAll(this, new AutoLearnStateChangedEventArgs(AutoLearnState.Complete, id));
            }
            m_stateChangedListeners.NotifyAll(this, new AutoLearnStateChangedEventArgs(AutoLearnState.Complete, -1));
        }

        /// <summary>Forgets the inspections in progress (a new part program or a new lane state).</summary>
        public void Reset()
        {
            lock (m_inProgress) { m_inProgress.Clear(); }
        }

        public void Cleanup()
        {
            Reset();
            m_stateChangedListeners.RemoveDeadReferences();
            m_askStopCancelListeners.RemoveDeadReferences();
        }

        /// <summary>Asked before a manual auto-learn is stopped: a listener sets Cancel or Stop and Handled.</summary>
        public class AskStopCancelEventArgs : EventArgs
        {
            public bool Cancel;
            public bool Stop;
            public bool NoGUI;
            public bool Handled;
        }

        public class StateChangedListener : WeakReferenceListener
        {
            public event EventHandler StateChanged;
            public StateChangedListener() { Instance().m_stateChangedListeners.Add(this); }
            protected override Delegate[] GetHandlers() { return new Delegate[] { StateChanged }; }
        }

        public class AskStopCancelListener : WeakReferenceListener
        {
            public event EventHandler AskStopCancel;
            public AskStopCancelListener() { Instance().m_askStopCancelListeners.Add(this); }
            protected override Delegate[] GetHandlers() { return new Delegate[] { AskStopCancel }; }
        }
    }
}
