// Added: Lane_GUI_DefectDB, the lane's way into its defect data, which no file of the first commit declares;
// written from its callers (frmLane's Defect Database and Defect Data Viewer menus, LaneRemote, the shut-down):
// the defect DB viewer is 005's FormDefectDBViewer in-process, the defect data viewer is DefectDataViewer.exe
// where 009 finds it.
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DefectDB;
using Logging;
using Misc.Intellispec;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    public class Lane_GUI_DefectDB : IDisposable
    {
        private static readonly object s_lock = new object();
        private static Lane_GUI_DefectDB s_instance;

        public static Lane_GUI_DefectDB Instance()
        {
            lock (s_lock)
            {
                if (s_instance == null) s_instance = new Lane_GUI_DefectDB();
                return s_instance;
            }
        }

        private Lane_GUI_DefectDB()
        {
        }

        /// <summary>This lane's defect database in the viewer; a database that cannot be read is not shown.</summary>
        public void OpenDefectDBViewer()
        {
            using (FormDefectDBViewer form = new FormDefectDBViewer(GlobalSettings.LaneID, false, CurrentUser._IsSelmerixTech))
            {
                if (form._StartupOK)
                {
                    Program.FormLane.ShowModalForm(form);
                }
            }
        }

        /// <summary>DefectDataViewer.exe for this lane, where it is installed.</summary>
        public void OpenDefectDataViewer(Func<Form, DialogResult> showModalForm)
        {
            string path = DefectDBAccess.GetDDFViewerPath();
            if (path == null)
            {
                PMessageBox.Show(Msg.L("@The defect data viewer (DefectDataViewer.exe) is not installed."), MessageBoxIcon.Error);
                return;
            }
            Process.Start(path, "/lane:" + GlobalSettings.LaneID);
        }

        /// <summary>Another lane prepared this lane's defect recording (its database or data files).</summary>
        public void NotifyDefectRecordingPrepared(DefectDataTypes whichDDTypes)
        {
            Log.writeDiagnostic(Msg.L("@Defect recording prepared by another lane: {0}", whichDDTypes.ToString()));
        }

        public void Dispose()
        {
            lock (s_lock)
            {
                s_instance = null;
            }
        }
    }
}
