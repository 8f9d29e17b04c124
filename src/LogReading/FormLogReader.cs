using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Selmerix.Localization;
using Selmerix.Tables;
using PopupDialogLib;

namespace LogReading
{
    /// <summary>
    /// The log reader's window: the entries of a log in a grid (DataGridLogView), a search that
    /// highlights the text it finds, the tools (to open another log) and the configuration of the
    /// view.
    /// </summary>
    public class FormLogReader : Form
    {
        readonly DataGridView m_dgv = new DataGridView();
        readonly DataGridLogView m_view = new DataGridLogView();
        readonly ToolStrip m_toolStrip = new ToolStrip();
        readonly ToolStripButton btnTools = new ToolStripButton();
        readonly ToolStripButton btnConfiguration = new ToolStripButton();
        readonly ToolStripTextBox txtSearch = new ToolStripTextBox();
        LogTable m_table;
        string m_logFile;
        int m_laneIndex;

        /// <summary>
        /// The log named logFile, of the lane of laneIndex (0 for lane 1) or, with -1, as
        /// LogFileReader.LogFiles finds it.
        /// </summary>
        public FormLogReader(string logFile, int laneIndex)
        {
            Size = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;
            m_dgv.Dock = DockStyle.Fill;
            m_dgv.ReadOnly = true;
            m_dgv.AllowUserToAddRows = false;
            m_dgv.AllowUserToDeleteRows = false;
            m_dgv.RowHeadersVisible = false;
            m_dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            btnTools.Text = Msg.L("@Tools").ToTranslatedString();
            btnConfiguration.Text = Msg.L("@Configuration").ToTranslatedString();
            txtSearch.ToolTipText = Msg.L("@Search").ToTranslatedString();
            btnTools.Click += Event_btnTools_Click;
            btnConfiguration.Click += Event_btnConfiguration_Click;
            txtSearch.TextChanged += Event_txtSearch_TextChanged;
            m_toolStrip.Items.AddRange(new ToolStripItem[] { btnTools, btnConfiguration, new ToolStripSeparator(), txtSearch });
            Controls.Add(m_dgv);
            Controls.Add(m_toolStrip);
            LoadLog(logFile, laneIndex);
        }

        public System.Data.DataTable _Table { get { return m_table; } }

        /// <summary>
        /// Reads the log; the grid shows it once it exists (the columns it binds are made with its
        /// handle), from OnLoad on.
        /// </summary>
        public void LoadLog(string logFile, int laneIndex)
        {
            m_logFile = logFile;
            m_laneIndex = laneIndex;
            m_table = LogFileReader.Read(logFile, laneIndex);
            Text = Msg.L("@Log Reader").ToTranslatedString() + " - " + logFile;
            m_view.Attach(m_dgv, m_table);
            if (IsHandleCreated)
                m_view.Populate();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_view.Populate();
        }

        void Event_txtSearch_TextChanged(object sender, EventArgs e)
        {
            m_view.ClearHighlights();
            if (txtSearch.Text != "")
                for (int r = 0; r < m_dgv.Rows.Count; r++)
                    for (int c = 0; c < m_dgv.Columns.Count; c++)
                        m_view.HighlightText(r, c, txtSearch.Text, StringComparison.CurrentCultureIgnoreCase);
            m_dgv.Invalidate();
        }

        void Event_btnTools_Click(object sender, EventArgs e)
        {
            using (var tools = new FormTools())
            {
                if (tools.ShowDialog(this) != DialogResult.OK)
                    return;
                if (tools._ToolUsed == FormTools.ToolUsed.LoadFrom && tools._LogFileSelected != null)
                {
                    // The browser lists a log by its name without the lane: every lane of it.
                    LoadLog(tools._LogFileSelected.Base, -1);
                }
                else if (tools._ToolUsed == FormTools.ToolUsed.Load)
                {
                    ReaderConfiguration.Instance()._ReadAmount = tools._ReadAmountSelected;
                    LoadLog(m_logFile, m_laneIndex);
                }
            }
        }

        void Event_btnConfiguration_Click(object sender, EventArgs e)
        {
            using (var configuration = new FormConfiguration(new ColumnSet(m_table, new SystemDescriptor(), ViewConfiguration.Instance())))
            {
                if (configuration.ShowDialog(this) == DialogResult.OK)
                {
                    ViewConfiguration.Instance()._ColumnsShown = configuration._ViewConfiguration._ColumnsShown;
                    ViewConfiguration.Instance()._DetailsLevel = configuration._ViewConfiguration._DetailsLevel;
                    ReaderConfiguration.Instance()._ReadAmount = configuration._ReaderConfiguration._ReadAmount;
                    ReaderConfiguration.Instance()._MaxTimeBeforeLatestEntry = configuration._ReaderConfiguration._MaxTimeBeforeLatestEntry;
                    // The read amount is applied by reading the log again.
                    LoadLog(m_logFile, m_laneIndex);
                }
            }
        }
    }
}
