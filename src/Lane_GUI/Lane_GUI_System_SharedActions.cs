// Added: the actions that Lane_GUI and System_Overview share (help manuals, Windows Explorer, the OPC test
// client, the about file, the crash test), which no file of the first commit declares; written from
// their callers in frmLane, Lane_GUI_Manuals and FormSystemOverview.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using GUIElementsLib;
using Misc.Intellispec;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    /// <summary>The dialogs that the shared actions open.</summary>
    public enum SharedDialog
    {
        OPCTestClient
    }

    public enum SharedDialogAction
    {
        Opened,
        Closed
    }

    public class Lane_GUI_System_SharedActions
    {
        private static readonly object s_lock = new object();
        private static Lane_GUI_System_SharedActions s_instance;

        public static Lane_GUI_System_SharedActions Instance()
        {
            lock (s_lock)
            {
                if (s_instance == null) s_instance = new Lane_GUI_System_SharedActions();
                return s_instance;
            }
        }

        /// <summary>A shared dialog opened or closed (the owner counts it as its modal form).</summary>
        public event EventHandler<SharedDialogActionEventArgs> DialogAction;

        /// <summary>
        /// Opens a help manual in the current language (or the one it falls back to) with its viewer.
        /// </summary>
        public void OpenManual(ISharedCaller owner, IntellispecResources.Manual whichManual)
        {
            CultureInfo alternative;
            CultureInfo language = CurrentLanguageSettings._LanguageSettings._Culture;
            string path = new IntellispecResources.LocalizedDocumentFinder().FindManual(whichManual, language, out alternative);
            if (string.IsNullOrEmpty(path) || !(File.Exists(path) || Directory.Exists(path)))
            {
                PMessageBox.Show(Msg.L("@The manual '{0}' was not found.", Misc.Enumerations.EnumGUITools.EnumGetItemDisplayName(whichManual)), MessageBoxIcon.Error);
                return;
            }
            Process.Start(path);
        }

        public void LaunchWindowsExplorer()
        {
            Process.Start("explorer.exe", ProjectFileLocations.BaseDrive + "\\" + ProjectFileLocations.BaseDirectory);
        }

        /// <summary>The OPC test client of the lane's real-time process (FormOPCTests).</summary>
        public void LaunchOPCTestClient()
        {
            RaiseDialogAction(SharedDialog.OPCTestClient, SharedDialogAction.Opened);
            try
            {
                using (FormOPCTests form = new FormOPCTests())
                {
                    form.ShowDialog();
                }
            }
            finally
            {
                RaiseDialogAction(SharedDialog.OPCTestClient, SharedDialogAction.Closed);
            }
        }

        /// <summary>
        /// Writes the program's name, version and start time to About.txt in the system's log folder,
        /// where support finds them.
        /// </summary>
        public void CreateAboutFile()
        {
            Directory.CreateDirectory(ProjectFileLocations.SystemLogDirectory);
            File.WriteAllLines(Path.Combine(ProjectFileLocations.SystemLogDirectory, "About.txt"), new[]
            {
                Application.ProductName + " " + Application.ProductVersion,
                "Started " + DateTime.Now.ToString("s")
            });
        }

        /// <summary>The experimental crash test: an exception that the caller's handler reports.</summary>
        public void BombsAway()
        {
            throw new InvalidOperationException("Bombs away: experimental crash test");
        }

        /// <summary>
        /// The discovery configuration keeps no enable per sensor; the lane configuration, which the
        /// caller saves, holds it.
        /// </summary>
        public void UpdateDiscoveryConfig(int laneIndex0, int iSensor, bool enable)
        {
        }

        public void Cleanup()
        {
            DialogAction = null;
        }

        private void RaiseDialogAction(SharedDialog dialog, SharedDialogAction action)
        {
            EventHandler<SharedDialogActionEventArgs> handler = DialogAction;
            if (handler != null) handler(this, new SharedDialogActionEventArgs(dialog, action));
        }
    }
}
