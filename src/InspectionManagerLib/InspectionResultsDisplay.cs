using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Selmerix.Localization;

namespace InspectionManagerLib
{
    /// <summary>
    /// An inspection's results as its results window shows them: the lines written to the window
    /// are also kept as a table, which the enlarged results window shows.
    /// </summary>
    public class InspectionResultsDisplay
    {
        readonly List<Form> m_floatingDialogs = new List<Form>();

        public TableMsg ResultsTable { get; set; }

        /// <summary>Whether the results window currently shows this inspection's results.</summary>
        public bool ResultsShown { get; set; }

        public InspectionResultsDisplay()
        {
            ResultsTable = new TableMsg();
        }

        /// <summary>Opens a larger window with the results window's text.</summary>
        public void ShowEnlargedResultsWindow(RichTextBox resultWindow)
        {
            Form form = new Form();
            form.Text = resultWindow.FindForm() == null ? "" : resultWindow.FindForm().Text;
            form.Size = new Size(800, 600);
            RichTextBox box = new RichTextBox();
            box.Dock = DockStyle.Fill;
            box.ReadOnly = true;
            box.Rtf = resultWindow.Rtf;
            form.Controls.Add(box);
            form.FormClosed += (s, e) => m_floatingDialogs.Remove(form);
            m_floatingDialogs.Add(form);
            form.Show();
        }

        public void CloseFloatingDialogs()
        {
            foreach (Form form in m_floatingDialogs.ToArray()) form.Close();
            m_floatingDialogs.Clear();
        }

        /// <summary>Writes result lines to the results window, in colour, and to the results table.</summary>
        public class Formatter
        {
            public void AddLine(string line, RichTextBox rtb, TableMsg msg, Color color)
            {
                AddLine(line, rtb, msg, color, null);
            }

            /// <summary>prependColorBlock: a block of that colour before the line (the colour key of a drawn result).</summary>
            public void AddLine(string line, RichTextBox rtb, TableMsg msg, Color color, Color? prependColorBlock)
            {
                if (prependColorBlock != null) Append(rtb, "\u25A0 ", prependColorBlock.Value);
                Append(rtb, line + "\n", color);
                if (msg != null) msg.AddRow(Msg.F((Literal)line));
            }

            public void AddNameValueLine(string name, string value, string units, RichTextBox rtb, TableMsg msg, Color color)
            {
                string line = name + ": " + value + (string.IsNullOrEmpty(units) ? "" : " " + units);
                Append(rtb, line + "\n", color);
                if (msg != null)
                {
                    msg.Add(Msg.F((Literal)(name + ":")));
                    msg.AddRow(Msg.F((Literal)(value + (string.IsNullOrEmpty(units) ? "" : " " + units))));
                }
            }

            static void Append(RichTextBox rtb, string text, Color color)
            {
                if (rtb == null) return;
                rtb.SelectionStart = rtb.TextLength;
                rtb.SelectionLength = 0;
                rtb.SelectionColor = color;
                rtb.AppendText(text);
                rtb.SelectionColor = rtb.ForeColor;
            }
        }
    }
}
