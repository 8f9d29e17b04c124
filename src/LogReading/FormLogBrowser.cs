/*
 * Lets the user pick a log file from a folder and returns it through _SelectedFile when the dialog
 * closes with OK. OnLoad sets up the folder selector and fills the list; later folder changes from
 * the selector rebuild the list and the status label. The list only shows base names whose first
 * lane file in the folder opens and starts with the expected three header lines. The OK button is
 * enabled only while the folder is available and an item is selected, and clicking it turns that
 * item into a full path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using GUIElementsLib;
using Logging;
using Misc;
using Misc.File;
using Misc.GUI;
using PopupDialogLib;
using Selmerix.Localization;

namespace LogReading
{
    public partial class FormLogBrowser : PShadowForm
    {
        /// <summary>
        /// Maps "@"-prefixed keys to their default text; GetText looks entries up here.
        /// </summary>
        readonly StrDict m_text = new StrDict();

        /// <summary>
        /// Stays null unless OK is clicked with a list item selected and a current folder set.
        /// </summary>
        public Log.LogFileName _SelectedFile;

        public FormLogBrowser()
        {
            InitializeComponent();

            //Low-priority: Move handler.
            new MoveHandle(lblTitle, Color.Red);

            SetText();
        }

        void SetText()
        {
            // Cleared first so that running this again does not add the same keys twice.
            m_text.Clear();
            m_text.Add("@Log Browser", Str.Log_Browser.Dflt);
            m_text.Add("@The folder does not exist.", Str.The_folder_does_not_exist_.Dflt);

            ReSetText();
        }

        void ReSetText()
        {
            lblTitle.Text = this.Text = GetText("@Log Browser");
            // Starts blank; it is only filled in when the selector reports the folder as not
            // present.
            lblStatus.Text = "";
        }

        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        string _SelectedFolder { get { return ucFolderSelector._CurrentDirectory; } }

        void RePopulateListBox()
        {
            // Clearing the items also clears the selection, so the UpdateButtonsEnabled call below
            // disables OK until the user picks again.
            lbFiles.Items.Clear();

            List<string> filebase = FindLogFileBaseNames();
            lbFiles.Items.AddRange(filebase.ToArray());

            UpdateButtonsEnabled();
        }

        List<string> FindLogFileBaseNames()
        {
            if (_SelectedFolder == null)
            {
                // Empty lists here let the caller show nothing without having to check the folder
                // state itself.
                return new List<string>(0);
            }

            if (ucFolderSelector._SelectedFolderAvailability != FolderAvailability.Available)
            {
                return new List<string>(0);
            }

            string[] files = DirectoryHelper.GetDirectoryFiles(_SelectedFolder, "*.log");

            //STEP 1: Get list of filenames.
            for (int i = 0; i < files.Length; i++)
            {
                files[i] = System.IO.Path.GetFileName(files[i]);
            }

            //STEP 1: Remove lane suffix to revert to "BaseName". (Must have lane in name to be considered correct.)
            //First+.lane#+TimeStamp
            List<string> BaseNames = new List<string>(files.Length);

            // Worked example: "run.lane2+123.log" gives lastperiod 13 and nextperiod 3. It finds
            // '+' at 9 and lane "lane2", and the base name is "run.log".
            foreach (string file in files)
            {
                int lastperiod = file.LastIndexOf('.');
                // Skips names with no period, or whose only period is the first character.
                if (lastperiod < 1)
                {
                    continue;
                }

                int nextperiod = file.LastIndexOf('.', lastperiod - 1);
                if (nextperiod < 1)
                {
                    continue;
                }

                // Searches only between the two periods; -1 (no '+') also fails the check below.
                int plus = file.IndexOf('+', nextperiod, lastperiod - nextperiod - 1);
                if (plus < "lane".Length + 1)
                {//"lane" prefix, and at least one character after the lane prefix for the number.
                    continue;
                }

                string lane = file.Substring(nextperiod + 1, plus - nextperiod - 1);
                if (!lane.StartsWith("lane"))
                {//Must include "lane"...could have charge "charge#" "charge#qc" or nothing after the first
                    continue;
                }

                string result = file.Substring(0, nextperiod) + ".log";
                // Only the first file of a base that passes is opened. If that file fails
                // validation, the base is not added, so the next lane file with the same base is
                // still checked.
                if (BaseNames.Contains(result))
                {//Already in the list.
                    continue;
                }

                //Open the file to make sure this is a valid log file. Check for "Version", "Time" and "TemporaryID" strings at beginning of file.
                List<string> lines = new List<string>();
                //NOTE: Cannot use "File.ReadLines" because UnSyncedLog still has it locked open.
                using (System.IO.FileStream fs = new System.IO.FileStream(System.IO.Path.Combine(_SelectedFolder, file), FileMode.Open, FileAccess.Read,
                    FileShare.ReadWrite))
                using (StreamReader file_sr = new StreamReader(fs))
                {//use use the shared mode otherwise the log file that still be using will throw the Exception.

                    // Reads at most three lines, so large logs are not read in full.
                    while (!file_sr.EndOfStream)
                    {
                        lines.Add(file_sr.ReadLine());
                        if (lines.Count == 3)
                        {
                            break;
                        }
                    }
                }

                bool result2 = true;
                // Files with fewer than three lines can never be valid; this also keeps the
                // indexing below in range.
                if (lines.Count < 3)
                {
                    result2 = false;
                }//Fall through

                if (result2)
                {
                    if (!lines[0].StartsWith("Version="))
                    {
                        result2 = false;
                    }
                    if (!lines[1].StartsWith("Time="))
                    {
                        result2 = false;
                    }
                    if (!lines[2].StartsWith("TemporaryIDs="))
                    {
                        result2 = false;
                    }
                }

                if (result2)
                {//Valid log file.
                    BaseNames.Add(result);
                }
            }

            return BaseNames;
        }

        protected override void OnLoad(EventArgs e)
        {
            //NOTE: Setting text after call to Create does not work.
            ucFolderSelector.Create("Intellispec", "Log Reader", ProjectFileLocations.SystemLogDirectory, false, 
                FolderType.LogFiles, true);

            RePopulateListBox();

            UpdateButtonsEnabled();

            // Called after the list is filled, so Load handlers see the populated dialog.
            base.OnLoad(e);

            DoLayout();
        }

        void DoLayout()
        {
            //Low priority.
            LayoutHelper.PlaceOnScreen(this, this.Width, this.Height);
        }

        void UpdateSelected()
        {
            // Items are added as strings, so the cast holds; null means no selection.
            string file = (string)lbFiles.SelectedItem;

            if (file == null)
            {
                return;
            }

            if (ucFolderSelector._CurrentDirectory == null)
            {
                return;
            }

            // Combines the folder with the base name shown in the list, not the lane file it was
            // found from.
            this._SelectedFile = new Log.LogFileName(System.IO.Path.Combine(ucFolderSelector._CurrentDirectory, file), 0);
        }

        void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            switch (e.ButtonClicked)
			{
				case ControlButton.Cancel:
                    this.DialogResult = DialogResult.Cancel;
					break;
                case ControlButton.OK:
                    UpdateSelected();
                    this.DialogResult = DialogResult.OK;
					break;
				default:
					// Only Cancel and OK are set as shown buttons, so any other button reaching
					// here throws.
					throw new Misc.Exceptions.IllegalDefaultCase(e.ButtonClicked);
			}
        }

        void UpdateButtonsEnabled()
        {
            bool enableOK = true;

            if (ucFolderSelector._SelectedFolderAvailability != FolderAvailability.Available)
            {
                enableOK = false;
            }

            if (string.IsNullOrEmpty((string)lbFiles.SelectedItem))
            {
                enableOK = false;
            }

            ucControlButtons.EnableButton(ControlButton.OK, enableOK);
        }

        #region ucFolderSelector event handlers

        void Event_ucFolderSelector_SelectedFolderChanged(ucFolderSelector arg1, string arg2)
        {
            // The new folder is scanned again, which also clears the current selection.
            RePopulateListBox();
        }

        void Event_ucFolderSelector_SelectedFolderAvailableChanged(ucFolderSelector obj)
        {
            // Only NotPresent shows the message; any other non-available state just hides the
            // label, and OK is still disabled.
            if (ucFolderSelector._SelectedFolderAvailability == FolderAvailability.NotPresent)
            {
                lblStatus.Text = GetText("@The folder does not exist.");
                lblStatus.Visible = true;
            }
            else
            {
                lblStatus.Visible = false;
            }

            UpdateButtonsEnabled();

            RePopulateListBox();
        }

        #endregion

        private void Event_lbFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtonsEnabled();
        }
    }
}
