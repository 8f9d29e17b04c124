using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Misc.Exceptions;

namespace HangDump
{
    /// <summary>
    /// The hang dump tool's window. It dumps the line's programs that run (HangDump: Lane_GUI,
    /// System_Overview, DefectDB*, Lane*_RT) into the logs' HangDumps folder and shows each logged
    /// line. Interactive: the user starts the dumps with "Create Dumps"; automatic: the dumps are
    /// made at once without asking and the window closes.
    /// </summary>
    public class FormHangDump : Form
    {
        private readonly bool m_automatic;
        private readonly ListBox lstOutput = new ListBox();
        private readonly Button btnDump = new Button();
        private readonly Button btnClose = new Button();

        public FormHangDump(bool automatic)
        {
            m_automatic = automatic;

            Text = automatic ? "Hang Dump (automatic)" : "Hang Dump";
            ClientSize = new Size(640, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            TopMost = true;

            lstOutput.SetBounds(12, 12, 616, 300);
            lstOutput.HorizontalScrollbar = true;
            btnDump.SetBounds(12, 322, 140, 28);
            btnDump.Text = "Create Dumps";
            btnDump.Click += Event_btnDump_Click;
            btnClose.SetBounds(488, 322, 140, 28);
            btnClose.Text = "Close";
            btnClose.Click += (s, e) => Close();
            btnDump.Visible = !automatic;
            Controls.AddRange(new Control[] { lstOutput, btnDump, btnClose });
            AcceptButton = btnDump;
            CancelButton = btnClose;

            Log.Echo += Event_Log_Echo;
            AddLine("Programs to dump: Lane_GUI.exe, System_Overview.exe, DefectDB*, Lane*_RT.exe");
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (m_automatic)
            {
                CreateDumps();
                Close();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Log.Echo -= Event_Log_Echo;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Dumps every matching program; each line goes to CreateHangDump.log and to the window.
        /// </summary>
        private void CreateDumps()
        {
            Cursor = Cursors.WaitCursor;
            btnDump.Enabled = false;
            try
            {
                string sDumpDir = ProjectFileLocations.SystemLogDirectory + @"\HangDumps";
                Directory.CreateDirectory(sDumpDir);
                Log.WriteLine("Dump folder: " + sDumpDir);

                HangDump hangDump = new HangDump(sDumpDir);
                hangDump.Echo += (sender, args) => Log.WriteLine((args._IsError ? "WARNING: " : "") + args._Line);
                int ctrWritten;
                bool bSuccess = hangDump.CreateHangDump(out ctrWritten);
                Log.WriteLine(ctrWritten + " dump(s) written" + (bSuccess ? "." : ", not all succeeded."));
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
            finally
            {
                btnDump.Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        private void AddLine(string sLine)
        {
            lstOutput.Items.Add(sLine);
            lstOutput.TopIndex = lstOutput.Items.Count - 1;
            lstOutput.Update();
        }

        private void Event_Log_Echo(object sender, Log.EchoArgs e)
        {
            AddLine(e.Line);
        }

        private void Event_btnDump_Click(object sender, EventArgs e)
        {
            CreateDumps();
        }
    }
}
