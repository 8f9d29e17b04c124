// Stand-in for Microsoft's ReportViewer WinForms control (Microsoft.Reporting.WinForms), which
// no registry serves here. It shows the report's data itself: the report parameters as a header
// and the rows of the data sources in a grid, a page at a time; it has no report definition
// (.rdlc) engine, charts or print layout of its own.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum DisplayMode
    {
        Normal,
        PrintLayout,
    }

    public class RenderingCompleteEventArgs : EventArgs
    {
    }

    public class ReportParameter
    {
        public string Name { get; set; }
        public StringCollection Values { get; private set; }

        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new StringCollection();
            Values.Add(value);
        }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }

        public ReportDataSource(string name, DataTable dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }
    }

    public class LocalReport
    {
        private readonly List<ReportDataSource> m_dataSources = new List<ReportDataSource>();
        private readonly Dictionary<string, ReportParameter> m_parameters = new Dictionary<string, ReportParameter>();

        public string ReportEmbeddedResource { get; set; }
        public string ReportPath { get; set; }

        public IList<ReportDataSource> DataSources
        {
            get { return m_dataSources; }
        }

        /// <summary>
        /// The parameters last set, by name.
        /// </summary>
        public IDictionary<string, ReportParameter> Parameters
        {
            get { return m_parameters; }
        }

        /// <summary>
        /// Does nothing in this stub; in ReportViewer it makes the local report's expressions run
        /// in a separate sandboxed application domain.
        /// </summary>
        public void ExecuteReportInSandboxAppDomain()
        {
        }

        /// <summary>
        /// Any name is stored here without a check; ReportViewer checks each name against the
        /// report definition and throws for a parameter the report does not define.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
                m_parameters[p.Name] = p;
        }
    }

    public class ReportViewer : UserControl
    {
        private const int RowsPerPage = 40;

        private readonly LocalReport m_localReport = new LocalReport();
        private readonly Label m_header = new Label();
        private readonly DataGridView m_grid = new DataGridView();
        private int m_currentPage = 1;
        private DisplayMode m_displayMode = DisplayMode.Normal;

        public event CancelEventHandler RenderingBegin;
        public event EventHandler<RenderingCompleteEventArgs> RenderingComplete;

        /// <summary>
        /// These flags are only stored; this stub has no toolbar, prompt area or context menu for
        /// them to show or hide, unlike ReportViewer.
        /// </summary>
        public bool ShowBackButton { get; set; }
        public bool ShowContextMenu { get; set; }
        public bool ShowCredentialPrompts { get; set; }
        public bool ShowDocumentMapButton { get; set; }
        public bool ShowExportButton { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowPageNavigationControls { get; set; }
        public bool ShowParameterPrompts { get; set; }
        public bool ShowPromptAreaButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowStopButton { get; set; }
        public bool ShowToolBar { get; set; }
        public bool ShowZoomControl { get; set; }

        public ReportViewer()
        {
            m_header.Dock = DockStyle.Top;
            m_header.AutoSize = true;
            m_grid.Dock = DockStyle.Fill;
            m_grid.ReadOnly = true;
            m_grid.AllowUserToAddRows = false;
            m_grid.RowHeadersVisible = false;
            Controls.Add(m_grid);
            Controls.Add(m_header);
        }

        public LocalReport LocalReport
        {
            get { return m_localReport; }
        }

        /// <summary>
        /// The rows of all data sources, in order.
        /// </summary>
        private List<DataRow> ReportRows
        {
            get
            {
                var rows = new List<DataRow>();
                foreach (ReportDataSource ds in m_localReport.DataSources)
                {
                    DataTable table = ds.Value as DataTable;
                    if (table != null && table.TableName == ReportTableName)
                        foreach (DataRow row in table.Rows)
                            rows.Add(row);
                }
                return rows;
            }
        }

        /// <summary>
        /// The grid shows the data source with the most columns (the details).
        /// </summary>
        private string ReportTableName
        {
            get
            {
                DataTable best = null;
                foreach (ReportDataSource ds in m_localReport.DataSources)
                {
                    DataTable table = ds.Value as DataTable;
                    if (table != null && (best == null || table.Columns.Count > best.Columns.Count))
                        best = table;
                }
                return best != null ? best.TableName : null;
            }
        }

        // Read by the host through reflection.
        private int TotalPages
        {
            get { return Math.Max(1, (ReportRows.Count + RowsPerPage - 1) / RowsPerPage); }
        }

        public int CurrentPage
        {
            get { return m_currentPage; }
            set
            {
                m_currentPage = Math.Max(1, Math.Min(value, TotalPages));
                ShowPage();
            }
        }

        public DisplayMode DisplayMode
        {
            get { return m_displayMode; }
        }

        /// <summary>
        /// PrintLayout is only recorded here, and the same grid is shown; ReportViewer renders
        /// print-preview pages in that mode.
        /// </summary>
        public void SetDisplayMode(DisplayMode mode)
        {
            m_displayMode = mode;
            RefreshReport();
        }

        /// <summary>
        /// Renders synchronously and raises RenderingComplete before returning; ReportViewer
        /// processes the report in the background and raises it later.
        /// </summary>
        public void RefreshReport()
        {
            CancelEventArgs begin = new CancelEventArgs();
            if (RenderingBegin != null)
                RenderingBegin(this, begin);
            if (begin.Cancel)
                return;

            var header = new List<string>();
            foreach (ReportParameter p in m_localReport.Parameters.Values)
            {
                if (p.Name == "ReportTitle" || p.Name == "Filter1Display" || p.Name == "DateRangeText")
                    header.Add(p.Values.Count > 0 ? p.Values[0] : "");
            }
            m_header.Text = string.Join(Environment.NewLine, header.ToArray());
            m_currentPage = Math.Min(m_currentPage, TotalPages);
            ShowPage();

            if (RenderingComplete != null)
                RenderingComplete(this, new RenderingCompleteEventArgs());
        }

        /// <summary>
        /// The rows of the current page, as text by column.
        /// </summary>
        public DataTable CurrentPageData
        {
            get { return (DataTable)m_grid.DataSource; }
        }

        private void ShowPage()
        {
            List<DataRow> rows = ReportRows;
            DataTable page = null;
            if (rows.Count > 0)
            {
                page = rows[0].Table.Clone();
                int first = (m_currentPage - 1) * RowsPerPage;
                for (int i = first; i < rows.Count && i < first + RowsPerPage; i++)
                    page.ImportRow(rows[i]);
            }
            m_grid.DataSource = page;
        }
    }
}
