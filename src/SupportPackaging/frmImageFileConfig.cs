/*
 * Builds a fixed dialog with one row per OptionalFiles.FileSet value. Each row has a checkbox that
 * chooses the set, labelled with its file count and size over the given infos, and a checkbox that
 * asks for a separate zip. A row's position and its slot in both arrays come from the set's
 * integer value, so the values must run from 0 to n-1. After the dialog closes, UpdateTo turns
 * both columns into FileSets flags and passes them, with the same infos, to
 * OptionalFiles.UpdateSelection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SupportPackaging
{
    /// <summary>
    /// Chooses the optional file sets of a package (images, BMID, ANC, templates), each with its
    /// file count and size, and whether a set goes into a zip of its own.
    /// </summary>
    class frmImageFileConfig : Form
    {
        readonly OptionalFiles.Info[] m_infos;
        readonly CheckBox[] m_chkSelected;
        readonly CheckBox[] m_chkSeparate;

        public frmImageFileConfig(OptionalFiles.Info[] infos)
        {
            m_infos = infos;
            Array values = Enum.GetValues(typeof(OptionalFiles.FileSet));
            m_chkSelected = new CheckBox[values.Length];
            m_chkSeparate = new CheckBox[values.Length];
            Text = "Optional files";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(560, 60 + 40 * values.Length);
            foreach (OptionalFiles.FileSet fs in values)
            {
                int i = (int)fs;
                bool hasFile = OptionalFiles.HasFile(fs, m_infos);
                // Sizes are rounded up to whole KB: 1025 bytes gives (1025 + 1023) / 1024 = 2, and
                // 1024 bytes gives 1.
                string info = hasFile
                    ? OptionalFiles.CountFiles(fs, m_infos) + " files, " + (OptionalFiles.MeasureSize(fs, m_infos) + 1023) / 1024 + " KB"
                    : "no files";
                // A set without files has both boxes disabled, so they stay unchecked and UpdateTo
                // leaves that set out of both flag values.
                m_chkSelected[i] = new CheckBox { Text = fs + " (" + info + ")", Enabled = hasFile, Bounds = new Rectangle(12, 12 + 40 * i, 330, 30) };
                m_chkSeparate[i] = new CheckBox { Text = "Separate zip", Enabled = hasFile, Bounds = new Rectangle(350, 12 + 40 * i, 200, 30) };
                Controls.Add(m_chkSelected[i]);
                Controls.Add(m_chkSeparate[i]);
            }
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(360, ClientSize.Height - 42, 90, 30) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(460, ClientSize.Height - 42, 90, 30) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>Hands the chosen sets and the counted sizes on to the optional files.</summary>
        public void UpdateTo(OptionalFiles optionalFiles)
        {
            OptionalFiles.FileSets selected = OptionalFiles.FileSets.None;
            OptionalFiles.FileSets separate = OptionalFiles.FileSets.None;
            foreach (OptionalFiles.FileSet fs in Enum.GetValues(typeof(OptionalFiles.FileSet)))
            {
                // Both flag values start at None and gain each set whose box in that column is
                // checked.
                OptionalFiles.SetSelected(fs, ref selected, m_chkSelected[(int)fs].Checked);
                OptionalFiles.SetSelected(fs, ref separate, m_chkSeparate[(int)fs].Checked);
            }
            optionalFiles.UpdateSelection(selected, separate, m_infos);
        }
    }
}
