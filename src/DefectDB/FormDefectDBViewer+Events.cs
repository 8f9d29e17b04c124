namespace DefectDB
{
    using System;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows.Forms;
    using PopupDialogLib;
    using Misc.Exceptions;
    using Misc.Intellispec;

    /// <summary>
    /// Implements dialog settings, form operations and helper functions for the form.
    /// </summary>
    public partial class FormDefectDBViewer : PShadowForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void ApplyDialogSettings_SearchTab(DefectDBViewerDialogSettings settings)
        {
            // Search Tab Parameters
            this.chkMPFilterSearch.Checked = settings.SearchTab.UseMachineParts;
            // The number of filters comes from the saved settings, so each stored index is passed
            // to ApplyMachinePartFilterSelection.
            for (int k = 0; k < settings.SearchTab.MachinePartFilters.Length; k++)
            {
                this.ApplyMachinePartFilterSelection(k, settings.SearchTab.MachinePartFilters[k]);
            }

            // Part Programs
            PartProgramItem selPPItem = (PartProgramItem)FormDefectDBViewer.NamedSelectionItem<PartProgramInfo>.Find(cmbPPSearch.Items.Cast<object>(), (NameID)settings.SearchTab.PartProgramNameID);

            // Sensor Names
            SensorItem selSensorItem = (SensorItem)FormDefectDBViewer.NamedSelectionItem<SensorInfo>.Find(cmbSensorSearch.Items.Cast<object>(), (NameID)settings.SearchTab.SensorNameID);

            // Inspection Names
            InspectionItem selInspItem = (InspectionItem)FormDefectDBViewer.NamedSelectionItem<InspectionInfo>.Find(cmbInspectionSearch.Items.Cast<object>(), (NameID)settings.SearchTab.InspectionNameID);

            // Inspection Types
            InspectionTypeItem selInspTypeItem = null;
            // Inspection types are matched on IntValue rather than by name; entries that are not
            // InspectionTypeItem or have no Info are skipped, and the first match wins.
            foreach (object item in cmbInspectionTypeSearch.Items)
            {
                InspectionTypeItem i = item as InspectionTypeItem;
                if (i != null && i.Info != null && i.Info.IntValue == settings.SearchTab.InspectionTypeID)
                {
                    selInspTypeItem = i;
                    break;
                }
            }

            // Now, assign the selected items
            if (selPPItem != null)
            {
                this.cmbPPSearch.SelectedItem = selPPItem;
            }
            if (selSensorItem != null)
            {
                this.cmbSensorSearch.SelectedItem = selSensorItem;
            }
            if (selInspItem != null)
            {
                this.cmbInspectionSearch.SelectedItem = selInspItem;
            }
            if (selInspTypeItem != null)
            {
                this.cmbInspectionTypeSearch.SelectedItem = selInspTypeItem;
            }

            this.chkWholeDaySearch.Checked = settings.SearchTab.TimeSpan.WholeDay;
            this.ApplyTimeSpanSelection(this.ucTimeSpanSearch, settings.SearchTab.TimeSpan, this.cmbTimeSpanQuickSelectSearch);
        }

        /// <summary>
        /// 1. Load the dialog settings
        /// </summary>
        private void LoadDialogSettings()
        {
            try
            {
                string filePath = m_sLastDialogSettingsFilePath;
                // A missing file is not an error; the controls keep their current values.
                if (!System.IO.File.Exists(filePath)) return;

                DefectDBViewerDialogSettings loadedSettings;
                Misc.Text.Message.Recorder recorder = new Misc.Text.Message.Recorder();
                using (System.IO.StreamReader reader = new System.IO.StreamReader(filePath))
                {
                    loadedSettings = DefectDBViewerDialogSettings.Load(reader, recorder);
                }
                // Messages collected while parsing are logged even when Load returns null.
                recorder.writeToLog();

                // A null result leaves every control untouched rather than applying part of the
                // settings.
                if (loadedSettings == null)
                    return;

                ApplyDialogSettings_ReportsTab(loadedSettings);
                ApplyDialogSettings_SearchTab(loadedSettings);
            }
            catch (Exception e)
            {
                // Load failures are reported through DefaultExceptionHandler and rethrown only
                // when it returns true.
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        /// <summary>
        /// 2. Save current dialog settings.
        /// </summary>
        private void SaveDialogSettings()
        {
            try
            {
                string filePath = m_sLastDialogSettingsFilePath;

                string dirPath = System.IO.Path.GetDirectoryName(filePath);
                // The settings folder is created on first save, including any missing parent
                // folders.
                if (!System.IO.Directory.Exists(dirPath))
                    System.IO.Directory.CreateDirectory(dirPath);

                DefectDBViewerDialogSettings settings = GetSettings();
                Misc.Text.Message.Recorder recorder = new Misc.Text.Message.Recorder();
                settings.Save(filePath, recorder);
                recorder.writeToLog();
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        /// <summary>
        /// The "Cancel" button was clicked.
        /// </summary>
        protected virtual void OnCancel()
        {
            // Cancel also keeps the current settings, so the next session restores them either
            // way.
            SaveDialogSettings();
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The OK button was clicked.
        /// </summary>
        protected virtual void OnOK()
        {
            // Settings are saved before ShutDown and Close, while the controls still hold the
            // user's choices.
            SaveDialogSettings();
            this.ShutDown();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// This form is closing. Shut down the database reader and the data ready watcher thread.
        /// </summary>
        /// <param name="e">
        /// The <c>CancelEventArgs</c> for this event.
        /// </param>
        protected override void OnFormClosing2(FormClosingEventArgs e)
        {
            try
            {
                // Once the open has finished, the reader owns the background threads; before that,
                // the opener is still running them, so it is the one shut down and joined.
                if (_DBContent._DefectDataFileOpener.IsOpenComplete)
                {
                    _DBContent._DefectDataFileOpener.GetReader().ShutDown();
                    // Joining after ShutDown lets the threads see the stop request first, so the
                    // join can return.
                    _DBContent._DefectDataFileOpener.GetReader().JoinAllThreads();
                }
                else
                {
                    _DBContent._DefectDataFileOpener.ShutDown();
                    _DBContent._DefectDataFileOpener.JoinAllThreads();
                }


                // The opener is disposed only after its threads, or the reader's, have been
                // joined.
                _DBContent._DefectDataFileOpener.Dispose();
                if (!Misc.Threads.ThreadHelper.ShutDownThread(m_threadDataReadyWatcher, m_whExit, 500, 2000, false))
                {
                    if (m_formDataReadyDialog != null)
                    {
                        m_formDataReadyDialog.Close();
                        m_formDataReadyDialog.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // The handler's result is ignored here, so base.OnClosing always runs and the form
                // still closes when the shutdown above throws.
                DefaultExceptionHandler.Handle(ex);
            }

            base.OnFormClosing2(e);
        }

        /// <summary>
        /// Select Language for this user interface.
        /// </summary>
        private void SelectLanguage()
        {
            using (PopupDialogLib.FormLanguageSettings form = new FormLanguageSettings(CurrentLanguageSettings._LanguageSettings))
            {
                DialogResult res = form.ShowDialog(this);
                // Both OK and Yes accept the new language; any other result keeps the previous
                // settings.
                if (res == DialogResult.OK || res == DialogResult.Yes)
                {
                    CurrentLanguageSettings._LanguageSettings = form._Settings;
                }
            }
        }

        /// <summary>
        /// Event handler for ButtonClicked that was raised when the user clicked one of the control buttons.
        /// </summary>
        /// <param name="sender">
        /// The object that raises this event.
        /// </param>
        /// <param name="e">
        /// The ControlButtonClickedEventArgs.
        /// </param>
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        this.OnCancel();
                        break;

                    case ControlButton.OK:
                        this.OnOK();
                        break;

                    case ControlButton.Language:
                        this.SelectLanguage();
                        break;

                    // Help and Unknown have no action and throw like any unlisted button; the
                    // catch below hands the exception to DefaultExceptionHandler, which decides
                    // whether it is rethrown.
                    case ControlButton.Unknown:
                    case ControlButton.Help:
                    default:
                        throw new Misc.Exceptions.IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// Debug log for the message
        /// </summary>
        /// <param name="fmt">format</param>
        /// <param name="args">arguments</param>
        private static void TraceLine(string fmt, params object[] args)
        {
            Misc.Intellispec.DebugOut.TraceLine("DDBViewer", fmt, args);
        }

        /// <summary>
        /// Debug log for the message
        /// </summary>
        /// <param name="fmt">format</param>
        private static void TraceLine(string fmt)
        {
            // An empty argument array is passed so both overloads call DebugOut.TraceLine the same
            // way.
            Misc.Intellispec.DebugOut.TraceLine("DDBViewer", fmt, new object[0]);
        }

        /// <summary>
        /// Handler for DataError that was raised by a DataGridView of the form.
        /// </summary>
        /// <param name="sender">
        /// DataGridView object, that raised the event.
        /// </param>
        /// <param name="e">
        /// The <c>DataGridViewDataErrorEventArgs</c> object.
        /// </param>
        /// <remarks>
        /// This handler discards every data error, not displaying the exception.
        /// </remarks>
        private void Event_dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                // Every grid data error is dropped here, so none is shown to the user.
                e.Cancel = true; // Discard the event.
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
    }
}
