/*
 * Prints the rows of a report's data tables as plain monospaced text lines. RenderAllPages must
 * run first, because it fills m_pages and PrintPages only queues indices into that list. Each
 * PrintPage call dequeues one page and asks for another while the queue is not empty. EndPrint is
 * raised when nothing is queued, when starting the job throws, and from the document's own end
 * event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using Microsoft.Reporting.WinForms;
using Selmerix.Localization;
using static Misc.Text.Message;

namespace DefectDBReports
{
    /// <summary>
    /// Prints a report's pages on the default printer: RenderAllPages lays the report's rows out
    /// in pages, PrintPages/PrintAllPages send them; EndPrint is raised when the job is done.
    /// </summary>
    public class ReportPrintRenderer : IDisposable
    {
        /// <summary>
        /// Example: a table of 95 rows gives pages of 40, 40 and 15 lines.
        /// </summary>
        private const int RowsPerPage = 40;

        private readonly List<List<string>> m_pages = new List<List<string>>();
        private PrintDocument m_printDocument;
        private Queue<int> m_pagesToPrint;

        public event EventHandler EndPrint;

        public void RenderAllPages(LocalReport report, Recorder msgs)
        {
            m_pages.Clear();
            foreach (ReportDataSource ds in report.DataSources)
            {
                DataTable table = ds.Value as DataTable;
                if (table == null)
                    continue;
                // Resetting page for each table starts every table on a new page instead of
                // filling the last page of the table before it.
                List<string> page = null;
                foreach (DataRow row in table.Rows)
                {
                    if (page == null || page.Count >= RowsPerPage)
                    {
                        page = new List<string>();
                        m_pages.Add(page);
                    }
                    // Cells are joined with four spaces, and null and DBNull cells become empty
                    // text.
                    page.Add(string.Join("    ", Array.ConvertAll(row.ItemArray, o => Convert.ToString(o))));
                }
            }
        }

        public void PrintAllPages(Recorder msgs)
        {
            var all = new List<int>();
            for (int i = 0; i < m_pages.Count; i++)
                all.Add(i);
            PrintPages(msgs, all.ToArray());
        }

        public void PrintPages(Recorder msgs, int[] pages)
        {
            // Indices outside the rendered pages are dropped, order is kept, and a repeated index
            // prints that page again. Example: {2, 9, 2} with five pages drops 9 and prints index
            // 2 twice.
            m_pagesToPrint = new Queue<int>();
            foreach (int p in pages)
                if (p >= 0 && p < m_pages.Count)
                    m_pagesToPrint.Enqueue(p);
            if (m_pagesToPrint.Count == 0)
            {
                msgs.add(Msg.L("@Nothing to print."));
                OnEndPrint();
                return;
            }
            try
            {
                m_printDocument = new PrintDocument();
                m_printDocument.PrintPage += Event_PrintPage;
                m_printDocument.EndPrint += (s, e) => OnEndPrint();
                m_printDocument.Print();
            }
            catch (Exception x)
            {
                msgs.add(Msg.L("@Printing failed: {0}", x.Message));
                OnEndPrint();
            }
        }

        private void Event_PrintPage(object sender, PrintPageEventArgs e)
        {
            List<string> page = m_pages[m_pagesToPrint.Dequeue()];
            using (Font font = new Font(FontFamily.GenericMonospace, 9f))
            {
                // Lines start at the top margin and move down by the font's line height on this
                // page's graphics.
                float y = e.MarginBounds.Top;
                foreach (string line in page)
                {
                    e.Graphics.DrawString(line, font, Brushes.Black, e.MarginBounds.Left, y);
                    y += font.GetHeight(e.Graphics);
                }
            }
            e.HasMorePages = m_pagesToPrint.Count > 0;
        }

        private void OnEndPrint()
        {
            if (EndPrint != null)
                EndPrint(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            if (m_printDocument != null)
                m_printDocument.Dispose();
            m_printDocument = null;
        }
    }
}
