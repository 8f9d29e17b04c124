// Added: FormReportSave, where the user picks the folder and the file name of a report's file;
// Lane_GUI_Reports.SelectFile opens it and no file of the first commit declares it. It is laid out in code like
// the image save dialog (PopupDialogLib.FormImageSave): a title, a folder selector, the file name, OK and Cancel.
using System.IO;
using System.Windows.Forms;
using PopupDialogLib;

namespace Lane_GUI
{
    internal class FormReportSave : PShadowForm
    {
        readonly ucFolderSelector m_folderSelector = new ucFolderSelector { Dock = DockStyle.Fill };
        readonly CtrlLabelWithOSK m_filename = new CtrlLabelWithOSK { Dock = DockStyle.Fill };

        /// <summary>The folder picked (at first the one given).</summary>
        public string _SavePath { get; set; }

        public string _Filename
        {
            get { return m_filename._UserString; }
            set { m_filename._UserString = value; }
        }

        public FormReportSave(string title, string fullPath, string fileName, int laneIndex0)
        {
            Size = new System.Drawing.Size(800, 600);
            ucFolderSelector.Settings settings = new ucFolderSelector.Settings("Lane " + (laneIndex0 + 1) + " Reports");
            settings._DefaultDirectory = _SavePath = Path.GetDirectoryName(fullPath);
            settings._UseMRUDirectory = false;
            settings._AllowCreateFolders = true;
            m_folderSelector.Create(settings);
            m_folderSelector.SelectedFolderChanged += (selector, folder) => _SavePath = selector._CurrentDirectory;
            _Filename = fileName;

            ucTransControlButtonStrip buttons = new ucTransControlButtonStrip { Dock = DockStyle.Right, _ShowButtons = ControlButtons.OK | ControlButtons.Cancel };
            buttons.ButtonClicked += (sender, e) => DialogResult = e.ButtonClicked == ControlButton.OK ? DialogResult.OK : DialogResult.Cancel;

            TableLayoutPanel layout = new PTransTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };   // (hands the form's background on to the buttons)
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 80));
            layout.Controls.Add(new PTransLabelV2 { Text = title, AutoSize = true }, 0, 0);
            layout.Controls.Add(m_folderSelector, 0, 1);
            layout.Controls.Add(m_filename, 0, 2);
            layout.Controls.Add(buttons, 0, 3);
            Controls.Add(layout);
        }
    }
}
