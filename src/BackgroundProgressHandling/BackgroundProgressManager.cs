using System;
using System.Collections.Generic;
using System.Linq;
using Misc.Intellispec;
using Misc.MemorySharing;
using PopupDialogLib;
using RemoteClassLib;
using Selmerix.Localization;

namespace BackgroundProgressHandling
{
    [Flags]
    public enum TaskUpdateFlags
    {
        None = 0,
        UpdateProgress = 1 << 0,
        UpdateState = 1 << 1,
    }

    /// <summary>A background task as the manager lists it: its name, details, progress and state.</summary>
    public class BackgroundTaskInfo
    {
        public int ID;
        public MsgF Name;
        public IMsg Details;
        public int Last_Count;
        public int Max_Count;
        public UserID StartedBy;
        public DateTime Started;
        public BackgroundProgressState State;
    }

    /// <summary>
    /// The lane's background tasks (image saves, alternate part processing): each started under a
    /// name no other running task has, its progress updated (by the lane, or as the real-time process reports it),
    /// cancelled through its listeners or the real-time process.
    /// </summary>
    public class BackgroundProgressManager
    {
        public class StartInfo
        {
            public bool ProceedOK;
            public IMsg DialogText;
            public MsgF DialogTitle;
            public MsgF Name;
            public IMsg Details;
        }

        public class AskCancelEventArgs : EventArgs
        {
            public BackgroundTaskInfo Info;
            public bool AskOnly;
            public bool Handled;
            public bool Cancel;
        }

        /// <summary>Is asked (AskCancel) whether a task may be cancelled, and cancels it.</summary>
        public class AskCancelListener : IDisposable
        {
            public event EventHandler AskCancel;

            public AskCancelListener() { Instance().m_listeners.Add(this); }

            internal void Ask(AskCancelEventArgs args)
            {
                if (AskCancel != null) AskCancel(this, args);
            }

            public void Dispose() { Instance().m_listeners.Remove(this); }
        }

        private static readonly object s_lock = new object();
        private static BackgroundProgressManager s_instance;

        public static BackgroundProgressManager Instance()
        {
            lock (s_lock) return s_instance ?? (s_instance = new BackgroundProgressManager());
        }

        private readonly List<BackgroundTaskInfo> m_tasks = new List<BackgroundTaskInfo>();
        private readonly List<AskCancelListener> m_listeners = new List<AskCancelListener>();
        private int m_lastID;

        // The real-time process reports the tasks it runs for the lane (the image saves, handed the task's ID) in the
        // lane's block "Background Progress <lane>", a slot of four ints a task (slot ID % Slots): the ID, the count done,
        // the state (0 until the real-time process reports; an end: cancelled, error, completed) and the lane's cancel
        // request (1), which the real-time process ends the task on.
        private class ProgressBlock : MemoryObject
        {
            public const int Slots = 64;
            public ProgressBlock() : base("Background Progress " + GlobalSettings.LaneID, 16 * Slots, false, AccessMode.Read | AccessMode.Write) { Init(); }
            public unsafe int* Slot(int id) { return (int*)refMemory_rdwr() + 4 * (id % Slots); }
        }

        private ProgressBlock m_progress;

        /// <summary>The running tasks take what the real-time process reported of them.</summary>
        private unsafe void Refresh()
        {
            if (m_progress == null) return;
            foreach (BackgroundTaskInfo task in m_tasks)
            {
                int* slot = m_progress.Slot(task.ID);
                if (slot[0] != task.ID || slot[2] == 0 || !IsRunning(task)) continue;
                task.Last_Count = slot[1];
                if (slot[2] > (int)BackgroundProgressState.eBPSCancelRequested) task.State = (BackgroundProgressState)slot[2];
            }
        }

        private static bool IsRunning(BackgroundTaskInfo task)
        {
            return task.State == BackgroundProgressState.eBPSRunning || task.State == BackgroundProgressState.eBPSPaused
                || task.State == BackgroundProgressState.eBPSCancelRequested;
        }

        private BackgroundTaskInfo Running(MsgF name)
        {
            string text = name.ToTranslatedString();
            lock (m_tasks)
            {
                Refresh();
                return m_tasks.FirstOrDefault(t => IsRunning(t) && t.Name.ToTranslatedString() == text);
            }
        }

        public List<BackgroundTaskInfo> GetTasks()
        {
            lock (m_tasks)
            {
                Refresh();
                return new List<BackgroundTaskInfo>(m_tasks);
            }
        }

        /// <summary>Whether a task of the name runs; if so, the message (and its title) that tells the user.</summary>
        public bool CheckIfInstanceRunning(MsgF name, bool forDialog, out IMsg claimMsg, out MsgF claimTaskDetails)
        {
            BackgroundTaskInfo running = Running(name);
            claimMsg = running == null ? null : Msg.F("`{0} is already running.", (ArgBase)name);
            claimTaskDetails = running == null ? null : name;
            return running != null;
        }

        public StartInfo PrepareStartBackgroundTask(MsgF name, IMsg details)
        {
            IMsg claim;
            MsgF title;
            bool running = CheckIfInstanceRunning(name, true, out claim, out title);
            return new StartInfo { ProceedOK = !running, DialogText = claim, DialogTitle = title, Name = name, Details = details };
        }

        public RemoteCommands.BackgroundThreadStartupInfo StartBackgroundTask(StartInfo start, int maxCount)
        {
            return StartBackgroundTask(start, maxCount, CurrentUser._ID);
        }

        public unsafe RemoteCommands.BackgroundThreadStartupInfo StartBackgroundTask(StartInfo start, int maxCount, UserID startedBy)
        {
            var task = new BackgroundTaskInfo
            {
                Name = start.Name, Details = start.Details, Max_Count = maxCount, StartedBy = startedBy,
                Started = DateTime.Now, State = BackgroundProgressState.eBPSRunning
            };
            lock (m_tasks)
            {
                task.ID = ++m_lastID;
                m_tasks.Add(task);
                if (m_progress == null) m_progress = new ProgressBlock();
                int* slot = m_progress.Slot(task.ID);
                slot[1] = slot[2] = slot[3] = 0;
                slot[0] = task.ID;
            }
            return new RemoteCommands.BackgroundThreadStartupInfo { BackgroundProgressID = task.ID };
        }

        private BackgroundTaskInfo Find(int id)
        {
            lock (m_tasks) return m_tasks.FirstOrDefault(t => t.ID == id);
        }

        /// <summary>Takes the task's progress (UpdateProgress) and/or state (UpdateState) from info; a task of ID 0 is the only one running.</summary>
        public void UpdateBackgroundTaskInfo(BackgroundTaskInfo info, TaskUpdateFlags flags)
        {
            BackgroundTaskInfo task = info.ID != 0 ? Find(info.ID) : GetTasks().LastOrDefault(IsRunning);
            if (task == null) return;
            if ((flags & TaskUpdateFlags.UpdateProgress) != 0) task.Last_Count = info.Last_Count;
            if ((flags & TaskUpdateFlags.UpdateState) != 0) task.State = info.State;
        }

        public void RemoveBackgroundTask(int id)
        {
            lock (m_tasks) m_tasks.RemoveAll(t => t.ID == id);
        }

        /// <summary>Asks the listeners to cancel the task; true when one did, or when none took it up and the real-time process is asked to.</summary>
        public unsafe bool CancelBackgroundTask(int id)
        {
            BackgroundTaskInfo task = Find(id);
            if (task == null) return false;
            var args = new AskCancelEventArgs { Info = task };
            foreach (AskCancelListener listener in m_listeners.ToArray())
            {
                listener.Ask(args);
                if (args.Handled) break;
            }
            if (args.Cancel) task.State = BackgroundProgressState.eBPSStoppedCancelled;
            else if (!args.Handled && IsRunning(task))
                lock (m_tasks)
                {
                    m_progress.Slot(id)[3] = 1;
                    task.State = BackgroundProgressState.eBPSCancelRequested;
                    return true;
                }
            return args.Cancel;
        }

        /// <summary>The lane closes: the running tasks are cancelled.</summary>
        public void ShutDown()
        {
            foreach (BackgroundTaskInfo task in GetTasks().Where(IsRunning))
                CancelBackgroundTask(task.ID);
        }

        /// <summary>A task may be cancelled by whoever started it, or by anyone when no user started it.</summary>
        public static bool CheckCancelPermission(BackgroundTaskInfo info, out IMsg reason)
        {
            bool allowed = info.StartedBy.ID <= 0 || info.StartedBy == CurrentUser._ID;
            reason = allowed ? null : Msg.F("`Only the user who started the task may cancel it.");
            return allowed;
        }

        public static void ShowPermissionDenied(IMsg reason)
        {
            PMessageBox.Show(reason, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
}
