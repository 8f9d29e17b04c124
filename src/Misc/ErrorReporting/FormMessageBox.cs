using System.Drawing;
using System.Windows.Forms;

namespace Misc.ErrorReporting
{
    /// <summary>
    /// A message box that can stay open while the program goes on (CommonErrorReports shows
    /// internal errors in it): the text, read-only, and an OK button.
    /// </summary>
    public class FormMessageBox : Form
    {
        private readonly TextBox m_text = new TextBox();
        private readonly Button m_ok = new Button();

        private FormMessageBox(string caption, string text)
        {
            Text = caption;
            ClientSize = new Size(480, 240);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            m_ok.Text = "OK";
            m_ok.DialogResult = DialogResult.OK;
            m_ok.Dock = DockStyle.Bottom;
            m_ok.Click += (s, e) => Close();

            m_text.Multiline = true;
            m_text.ReadOnly = true;
            m_text.ScrollBars = ScrollBars.Vertical;
            m_text.Dock = DockStyle.Fill;
            m_text.Text = text;

            Controls.Add(m_text);
            Controls.Add(m_ok);
            AcceptButton = m_ok;
        }

        /// <summary>
        /// Shows the box: modal returns after it is closed; otherwise it stays open while the
        /// program goes on. Either way the form is returned.
        /// </summary>
        public static FormMessageBox Show(IWin32Window owner, string caption, string text, bool modal)
        {
            var form = new FormMessageBox(caption, text);
            if (modal)
            {
                if (owner != null) form.ShowDialog(owner); else form.ShowDialog();
            }
            else
            {
                if (owner != null) form.Show(owner); else form.Show();
            }
            return form;
        }
    }
}
