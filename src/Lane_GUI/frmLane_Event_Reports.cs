// Added: the handlers of frmLane's backup and help menu items and of the print screen request, which its
// designer code wires up and no file of the first commit declares; each does what the discovery overview's
// and the system overview's handlers of the same items do.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using GUIElementsLib;
using Misc.Exceptions;
using Misc.RemoteSupportHelper;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    public partial class frmLane
    {
        /// <summary>Answers the print screen request (the print screen key) with a capture of this window.</summary>
        private void Event_PrintScreenRequest(Object sender, EventArgs e)
        {
            try
            {
                ScreenCapture.CaptureScreen(this);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        private void Event_tsmiCreateSupportPackage_Click(object sender, EventArgs e)
        {
            StartLaneGUIProgram("SupportPackaging.exe");
        }

        private void Event_tsmiRestoreSupportPackage_Click(object sender, EventArgs e)
        {
            StartLaneGUIProgram("RestoreSupportPackage.exe");
        }

        /// <summary>Starts a program of the lane GUI's folder (&lt;base&gt;\Bin\LaneGUI) there, if it is installed.</summary>
        private void StartLaneGUIProgram(string fileName)
        {
            try
            {
                var folderPath = ProjectFileLocations.BaseDrive + "\\" + ProjectFileLocations.BaseDirectory + @"\Bin\LaneGUI";
                var filePath = folderPath + "\\" + fileName;
                if (File.Exists(filePath))
                    Process.Start(new ProcessStartInfo(filePath) { WorkingDirectory = folderPath, UseShellExecute = false });
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>Starts the first disk imaging program installed; none installed: nothing happens.</summary>
        private void Event_tsmiDiskImagingSoftware_Click(object sender, EventArgs e)
        {
            try
            {
                string[] knownFilespecs =
                {
                    "C:\\Program Files\\Acronis\\TrueImageEchoWorkstation\\TrueImage.exe",
                    "C:\\Program Files\\Acronis\\TrueImageHome\\TrueImage.exe",
                    "C:\\Program Files\\Acronis\\TrueImageEchoWorkstation\\BartPE\\Files\\TrueImage.exe",
                    "C:\\Program Files\\Acronis\\TrueImageConsole\\TrueImageRemoteConsole.exe",
                    "C:\\Program Files\\Acronis\\TrueImageHome\\TrueImageLauncher.exe",
                    "C:\\Program Files (x86)\\Acronis\\TrueImageHome\\TrueImageLauncher.exe",
                    "C:\\Program Files (x86)\\Acronis\\BackupAndRecoveryConsole\\ManagementConsole.exe",
                    "C:\\Program Files (x86)\\Acronis\\TrueImageEchoWorkstation\\TrueImage.exe",
                    "C:\\Program Files (x86)\\Acronis\\TrueImageHome\\TrueImage.exe",
                    "C:\\Program Files (x86)\\Acronis\\TrueImageEchoWorkstation\\BartPE\\Files\\TrueImage.exe",
                    "C:\\Program Files (x86)\\Acronis\\TrueImageConsole\\TrueImageRemoteConsole.exe"
                };
                string filespec = Array.Find(knownFilespecs, File.Exists);
                if (filespec != null)
                    Process.Start(filespec, "");
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>Starts the remote support program the user picks; says why when it does not start.</summary>
        private void Event_tsmiRemoteSupport_Click(object sender, EventArgs e)
        {
            try
            {
                RemoteSupportApplication? application = null;
                using (var dlg = new FormSelectionDialog(Str.Remote_Support.Dflt.Msg().ToTranslatedString(),
                           Str.Please_select_the_remote_minus_support_application_that_you_want_to_use_.Dflt.Msg().ToTranslatedString(),
                           new object[] { RemoteSupportApplication.GoToMeeting, RemoteSupportApplication.Itivity }))
                {
                    dlg._AllowCancel = true;
                    DialogResult result = ShowModalForm(dlg);
                    if (result == DialogResult.OK || result == DialogResult.Yes)
                        application = (RemoteSupportApplication)dlg._SelectedItem;
                }
                if (application == null) return;

                RecursiveMsgList failureReason = application == RemoteSupportApplication.GoToMeeting ? RemoteSupport.StartGotoMeeting() : RemoteSupport.StartItivity();
                if (failureReason != null)
                {
                    var errorMsg = new RecursiveMsgList();
                    errorMsg.Add(Str.Failed_to_start_the_remote_support_session_.Msg());
                    errorMsg.Add(SpacingMsg.NewLine);
                    errorMsg.Add(SpacingMsg.NewLine);
                    errorMsg.Add(failureReason);
                    PMessageBox.Show(errorMsg, Str.Error.Dflt.MsgF(), MessageBoxIcon.Error);
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }

        /// <summary>Shows the program's name and version, and leaves them in About.txt for support.</summary>
        private void Event_tsmiHelpAbout_Click(object sender, EventArgs e)
        {
            try
            {
                Lane_GUI_System_SharedActions.Instance().CreateAboutFile();
                PMessageBox.Show(Msg.L("@{0} {1}", Application.ProductName, Application.ProductVersion), Msg.F(Str.About.Dflt), MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc)) throw;
            }
        }
    }
}
