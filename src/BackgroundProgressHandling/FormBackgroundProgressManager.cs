// Added: the window that lists the lane's background tasks (BackgroundProgressManager) with their progress and
// lets the user cancel one; Lane_GUI opens it from its menu and for System_Overview (LaneRemote), which no file
// of the first commit declares.
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.Enumerations;
using Selmerix.Localization;

namespace BackgroundProgressHandling
{
    public class FormBackgroundProgressManager : Form
    {
        public class Settings
        {
            /// <summary>The lane's name, shown in the title.</summary>
            public string LaneTitle;
        }

        private readonly ListView m_tasks = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false };
        private readonly Button m_cancel = new Button { Text = "Cancel Task", Dock = DockStyle.Left, Width = 160 };
        private readonly Button m_close = new Button { Text = "Close", Dock = DockStyle.Right, Width = 160, DialogResult = DialogResult.OK };
        private readonly Timer m_refresh = new Timer { Interval = 1000 };

        public FormBackgroundProgressManager(Settings settings)
        {
            Text = "Background Progress" + (string.IsNullOrEmpty(settings.LaneTitle) ? "" : " - " + settings.LaneTitle);
            Size = new Size(800, 400);
            StartPosition = FormStartPosition.CenterParent;
            m_tasks.Columns.Add("Task", 300);
            m_tasks.Columns.Add("Progress", 120);
            m_tasks.Columns.Add("State", 160);
            m_tasks.Columns.Add("Started", 180);
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 48 };
            buttons.Controls.Add(m_cancel);
            buttons.Controls.Add(m_close);
            Controls.Add(m_tasks);
            Controls.Add(buttons);
            AcceptButton = m_close;
            m_cancel.Click += Event_Cancel_Click;
            m_refresh.Tick += (sender, e) => FillTasks();
            FillTasks();
            m_refresh.Start();
        }

        /// <summary>The tasks as the manager has them now; the selected one stays selected.</summary>
        private void FillTasks()
        {
            int selected = (m_tasks.SelectedItems.Count > 0) ? (int)m_tasks.SelectedItems[0].Tag : -1;
            m_tasks.BeginUpdate();
            m_tasks.Items.Clear();
            foreach (BackgroundTaskInfo task in BackgroundProgressManager.Instance().GetTasks())
            {
                string name = (task.Name != null) ? task.Name.MakeHumanReadableString(Msg.Mode.Visual) : "";
                string progress = (task.Max_Count > 0) ? string.Format("{0} / {1}", task.Last_Count, task.Max_Count) : task.Last_Count.ToString();
                ListViewItem item = new ListViewItem(new[] { name, progress, task.State.GetDisplayName().ToTranslatedString(), task.Started.ToString("g") }) { Tag = task.ID };
                m_tasks.Items.Add(item);
                item.Selected = (task.ID == selected);
            }
            m_tasks.EndUpdate();
            m_cancel.Enabled = m_tasks.Items.Count > 0;
        }

        /// <summary>Cancels the selected task, if the user may (its starter, or anyone for a task no user started).</summary>
        private void Event_Cancel_Click(object sender, EventArgs e)
        {
            if (m_tasks.SelectedItems.Count == 0) return;
            int id = (int)m_tasks.SelectedItems[0].Tag;
            BackgroundTaskInfo task = BackgroundProgressManager.Instance().GetTasks().Find(t => t.ID == id);
            if (task == null) return;
            IMsg reason;
            if (!BackgroundProgressManager.CheckCancelPermission(task, out reason))
            {
                BackgroundProgressManager.ShowPermissionDenied(reason);
                return;
            }
            BackgroundProgressManager.Instance().CancelBackgroundTask(id);
            FillTasks();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_refresh.Dispose();
            base.Dispose(disposing);
        }
    }
}
