// The users' export and import of the overview's login menu: the user accounts folder (users,
// permissions and the user database, ProjectFileLocations.BuildUserAccountsPath) is copied into a
// "Users" folder in the folder the user selects, or back from one. The overview reloads the users
// after an import (DoImportExportUsers).
using System.IO;
using System.Windows.Forms;
using GUIElementsLib;
using PopupDialogLib;
using Selmerix.Localization;

namespace System_Overview
{
    public class FormImportExportUsersV2 : FormSelectReportFolder
    {
        readonly ImportOrExport m_importOrExport;

        public FormImportExportUsersV2(ImportOrExport importOrExport)
            : base(new Settings
            {
                _Title = Msg.F(importOrExport == ImportOrExport.Export ? "`Export Users" : "`Import Users").ToTranslatedString(),
                _FileSelectionMode = FileSelectionMode.FSM_OnlyAllowDirectories,
            })
        {
            m_importOrExport = importOrExport;
            FormClosed += Event_FormClosed;
        }

        void Event_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK || string.IsNullOrEmpty(SelectedPath))
                return;
            string archive = Path.Combine(SelectedPath, ProjectFileLocations.UserAccountsDirectory);
            if (m_importOrExport == ImportOrExport.Export)
                CopyFiles(ProjectFileLocations.BuildUserAccountsPath(), archive);
            else if (Directory.Exists(archive))
                CopyFiles(archive, ProjectFileLocations.BuildUserAccountsPath());
            else
                DialogResult = DialogResult.Cancel;
        }

        static void CopyFiles(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                System.IO.File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
        }
    }
}
