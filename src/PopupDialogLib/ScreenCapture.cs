/*
 * Captures either the window under the mouse or the whole screen containing the cursor, depending
 * on the requested print-screen type. It then asks the user for a file name in a dialog that shows
 * the capture as a preview. The image is saved as PNG in the screenshots folder. Paint is opened
 * on it if configured; otherwise, or if starting Paint fails, a message shows where the file was
 * saved.
 */
namespace PopupDialogLib
{
    using Misc.Computer;
    using Misc.Exceptions;
    using Misc.GUI;
    using Misc.Intellispec;
    using Selmerix.Localization;
    using System;
    using System.Diagnostics;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;
    using static Environment.SeriesV.UserInterface;

    public class ScreenCapture
    {
        /// <summary>
        /// The path is quoted so that spaces survive as one argument. It returns false on failure
        /// unless the handler asks for a rethrow.
        /// </summary>
        private static bool OpenMSPaint(string sFullFilePath)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo {
                    FileName = "mspaint.exe",
                    Arguments = "\"" + sFullFilePath + "\""
                };
                Process process = new Process {
                    StartInfo = info
                };
                process.Start();
                return true;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
                return false;
            }
        }

        public static bool CaptureScreen(Control caller)
        {
            if (DisableScreenShots.On)
            {
                return false;
            }

            Misc.GUI.ScreenCapture capture = new Misc.GUI.ScreenCapture();
            bool flag = false;
            // Any type other than WindowUnderCursor captures the whole screen under the cursor.
            switch (Misc.Computer.Computer.RequestedPrintScreenType())
            {
                case Misc.Computer.Computer.PrintScreenType.WindowUnderCursor:
                    flag = capture.CaptureWindowUnderMousePosition();
                    break;

                case Misc.Computer.Computer.PrintScreenType.FullScreen:
                default:
                    flag = capture.Capture(Screen.FromPoint(Cursor.Position));
                    break;
            }
            if (!flag)
            {
                PMessageBox.Show(Msg.F(Str.Screen_Capture_Failed.Dflt), Msg.F_Caps(Str.Error.Dflt), MessageBoxIcon.Hand);
                return false;
            }
            // The sortable "s" format yyyy-MM-ddTHH:mm:ss becomes yyyy-MM-dd_HH-mm-ss, which
            // avoids colons in the file name.
            string str = DateTime.Now.ToString("s");
            str = str.Replace(':', '-');
            str = str.Replace('T', '_');
            string path = GUIElementsLib.ProjectFileLocations.BuildScreenShotsPath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string extension = ".png";
            string translatedString = Msg.F(Str.Screen_Shot.Dflt).ToTranslatedString();
            string fileName = TextValidation.CreateValidFileName(translatedString);
            int underscoreCount = 0;
            // If the validated name is entirely underscores, it falls back to the English text. An
            // empty name also falls back, since 0 underscores equals length 0.
            for (int i = 0; i < fileName.Length; i++)
            {
                if (fileName[i] == '_')
                {
                    underscoreCount++;
                }
            }
            if (underscoreCount == fileName.Length)
            {
                fileName = Msg.F(Str.Screen_Shot.Dflt).ToEnglishString();
            }
            fileName = fileName + " " + str;
            // The dialog accepts only a name that is unique in the screenshots folder with the
            // .png extension.
            FileNameValidator validator = new FileNameValidator(path, extension);
            using (FormEditNameV2 name = new FormEditNameV2(translatedString, fileName, new TextValidator(validator.ValidateAsUniqueFileName)))
            {
                name.AddAllowedCharacters(",");
                name.TopMost = true;
                name._Preview = capture.GetCapturedBitmap();
                DialogResult result = name.ShowDialog();
                // Only OK or Yes saves; any other result leaves nothing written.
                if ((result != DialogResult.OK) && (result != DialogResult.Yes))
                {
                    return false;
                }
                // The extension is appended after editing, so the user never types it.
                fileName = name._Text + extension;
                string filename = Path.Combine(path, fileName);
                capture.Save(filename, ImageFormat.Png);
                bool paintOpened = false;
                if (OnScreenShotOpenMSPaint.On)
                {
                    paintOpened = OpenMSPaint(filename);
                }
                // Shown both when opening Paint is switched off and when starting Paint failed.
                if (!paintOpened)
                {
                    RecursiveMsgList content = new RecursiveMsgList();
                    content.Add(Msg.S(Str.Screen_capture_saved_to_.Dflt));
                    content.Add(SpacingMsg.NewLine);
                    content.Add(Msg.L(path));
                    content.Add(SpacingMsg.NewLine);
                    content.Add(Msg.L(fileName));
                    PMessageBox.Show(content, Msg.F_Caps(Str.Screen_Captured.Feedback));
                }
            }
            return true;
        }
    }
}
