/*
 * Saves a sensor's recent images to disk as a tracked background task. Each public save method
 * first refuses to run while a task with the same sensor-specific name is still running. It then
 * shows a save dialog and fills a fixed-size save request from the chosen folder and file name.
 * Next it registers a background task labelled with a compacted path and hands the request to
 * ImageCommands. The two save methods differ only in task name, trace text and the image set they
 * request.
 */
using System.IO;
using ImageLib;

using Misc.Intellispec;
using RemoteClassLib;
using Misc.File;
using PopupDialogLib;
using Misc;
using Selmerix.Localization;
using BackgroundProgressHandling;

namespace Lane_GUI
{
    class Lane_GUI_SaveImages
    {
        /// <summary>
        /// Joins folder and file root, then lets PathHelper shorten the result to at most 65
        /// characters so it fits as the task's details text.
        /// </summary>
        public static string CreateBackgroundTaskDetailsString(string sPath, string sFilenameRoot)
        {
            int max_length = 65;
            string fullname = System.IO.Path.Combine(sPath, sFilenameRoot);
            return PathHelper.CreateCompactedPathString(fullname, max_length);
        }



        public static unsafe void SaveLatestDefects(int ndxSensor, string sSensorName, string sDialogTitle)
        {
            // The task name is formatted with the sensor name and serves as the key for both the
            // running-instance check and the later task start.
            var ta_name = Msg.F(Str.Save_Latest_Defects_for_R0_.TaskName, (Name)sSensorName);
            IMsg claim_msg;
            MsgF claim_task_details;
            // When a task with this name is already running, the returned message is shown and the
            // method returns before the dialog opens.
            if (BackgroundProgressManager.Instance().CheckIfInstanceRunning(ta_name, true,
                out claim_msg, out claim_task_details))
            {
                PMessageBox.Show(claim_msg, claim_task_details, System.Windows.Forms.MessageBoxIcon.Error);
                return ;
            }

            // The using block disposes the dialog on every exit path, including the early returns
            // inside it.
            using (FormImageSave form = new FormImageSave(sDialogTitle, ndxSensor, sSensorName, true))
            {
                form._SaveImage = true;
                form._SaveGraphics = false; // graphics are always saved
                // The request starts fully zeroed, and only slot 0 of its fixed arrays is filled
                // below. Those fixed buffers are why the method is unsafe.
                ImageCommands.ImageSaveRequest SaveRequest = default(ImageCommands.ImageSaveRequest);

                if (form.ShowDialog(GlobalSettings.MainControl) == System.Windows.Forms.DialogResult.OK)
                {
                    SaveRequest.DataSize = 0;

                    TraceLine("Save Latest Defects:");
                    TraceLine("  Sensor = {0}", ndxSensor);
                    SaveRequest.SensorIndex[0] = ndxSensor;
                    SaveRequest.PartID[0] = 0;
                    SaveRequest.TimeStamp[0] = 0;
                    SaveRequest.SetToSave = ImageCommands.SaveSet.LatestDefects;
                    // The last arguments are the capacities of the fixed buffers: 2048 for the
                    // path and 100 for the file name.
                    RemoteClassBase.CopyStringToFixedArray(form._SavePath, SaveRequest.Path, 2048);
                    RemoteClassBase.CopyStringToFixedArray(form._Filename, SaveRequest.Filename, 100);

                    string task_details_text = CreateBackgroundTaskDetailsString(form._SavePath, form._Filename);

                    // Preparing can refuse the start. In that case an error box is shown and no
                    // save request is sent.
                    BackgroundProgressManager.StartInfo start_info = BackgroundProgressManager.Instance().PrepareStartBackgroundTask(ta_name,
                        Msg.L(task_details_text));
                    if (!start_info.ProceedOK)
                    {
                        PMessageBox.Show(start_info.DialogText, start_info.DialogTitle, System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }
					
                    // allocate a BackgroundProgressInfo structure, fill it and pass the pointer to the ImageSaveRequest 
                    SaveRequest.BackgroundProgressInfo = BackgroundProgressManager.Instance().StartBackgroundTask(start_info, 100);

                    // The progress-info pointer is attached before the call, so the task is
                    // registered before the save is requested.
                    ImageCommands.Instance().SaveImages(ref SaveRequest);
                }
            }
        }

        /// <summary>
        /// Mirrors SaveLatestDefects, but with its own task name, so each kind of save is checked
        /// for a running instance separately.
        /// </summary>
        public static unsafe void SaveLast100Images(int ndxSensor, string sSensorName, string sDialogTitle)
        {
            var ta_name = Msg.F(Str.Save_Last_100_Images_for_R0_.TaskName, (Name)sSensorName);
            IMsg claim_msg;
            MsgF claim_task_details;
            if (BackgroundProgressManager.Instance().CheckIfInstanceRunning(ta_name, true,
                out claim_msg, out claim_task_details))
            {
                PMessageBox.Show(claim_msg, claim_task_details, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            using (FormImageSave form = new FormImageSave(sDialogTitle, ndxSensor, sSensorName, true))
            {
                form._SaveImage = true;
                form._SaveGraphics = false; // graphics are always saved
                ImageCommands.ImageSaveRequest SaveRequest = default(ImageCommands.ImageSaveRequest);

                if (form.ShowDialog(GlobalSettings.MainControl) == System.Windows.Forms.DialogResult.OK)
                {
                    SaveRequest.DataSize = 0;

                    TraceLine("Save Last 100 Images:");
                    TraceLine("  Sensor = {0}", ndxSensor);
                    SaveRequest.SensorIndex[0] = ndxSensor;
                    SaveRequest.PartID[0] = 0;
                    SaveRequest.TimeStamp[0] = 0;
                    // This set selection is the only field that differs from the latest-defects
                    // request.
                    SaveRequest.SetToSave = ImageCommands.SaveSet.Last100;
                    RemoteClassBase.CopyStringToFixedArray(form._SavePath, SaveRequest.Path, 2048);
                    RemoteClassBase.CopyStringToFixedArray(form._Filename, SaveRequest.Filename, 100);

                    string task_details_text = CreateBackgroundTaskDetailsString(form._SavePath, form._Filename);

                    BackgroundProgressManager.StartInfo start_info = BackgroundProgressManager.Instance().PrepareStartBackgroundTask(ta_name,
                        Msg.L(task_details_text));
                    if (!start_info.ProceedOK)
                    {
                        PMessageBox.Show(start_info.DialogText, start_info.DialogTitle, System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }

                    // allocate a BackgroundProgressInfo structure, fill it and pass the pointer to the ImageSaveRequest 
                    SaveRequest.BackgroundProgressInfo = BackgroundProgressManager.Instance().StartBackgroundTask(start_info, 100);

                    ImageCommands.Instance().SaveImages(ref SaveRequest);
                }
            }
        }





        /// <summary>
        /// Writes only when the Lane_file_GUI tracing flag is enabled.
        /// </summary>
        private static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.Lane_file_GUI, fmt, args);
        }


        /// <summary>
        /// Passing ALL makes the shared overload write regardless of which tracing flags are set.
        /// </summary>
        private static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.ALL, fmt, args);
        }



        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // The explicit ALL test lets forced lines through even when Tracing.FlagsSet returns
            // false.
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.ALL)
            {
                DebugOut.TraceLine("SaveImages", fmt, args);
            }
        }

    }
}
