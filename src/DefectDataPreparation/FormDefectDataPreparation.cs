/*
 * Asks how to prepare the defect data file and, on OK, calls TryEnsurePrepared with the chosen
 * mode and the small-file flag. On failure every recorded message goes into one error box. The
 * handler then returns before setting DialogResult or calling Close, so the form stays open for
 * another choice. On success it stores the file's full path and closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DefectDB;
using Misc.Exceptions;
using Misc.Text;
using PopupDialogLib;
using Selmerix.Localization;

namespace DefectDataPreparation
{
    /// <summary>
    /// Prepares the defect data file on the defect drive: formats the whole drive or takes its
    /// available space. _DefectDataFile is the prepared file once the dialog ends with OK.
    /// </summary>
    public class FormDefectDataPreparation : PShadowForm
    {
        /// <summary>
        /// The two radio buttons share the form as their container, so checking one clears the
        /// other; available space is the default.
        /// </summary>
        private readonly RadioButton rbAvailableSpace = new RadioButton { Checked = true, AutoSize = true, Location = new Point(30, 30) };
        private readonly RadioButton rbFullFormat = new RadioButton { AutoSize = true, Location = new Point(30, 80) };
        private readonly CheckBox chkAllowSmallFile = new CheckBox { AutoSize = true, Location = new Point(30, 140) };
        private readonly ucTransControlButtonStrip ucControlButtons = new ucTransControlButtonStrip { _ShowButtons = ControlButtons.OKCancel, Location = new Point(300, 220) };

        public string _DefectDataFile { get; private set; }

        public FormDefectDataPreparation()
        {
            Text = Msg.L("@Prepare Defect Data File").ToTranslatedString();
            rbAvailableSpace.Text = Msg.L("@Use the available space of the defect drive").ToTranslatedString();
            rbFullFormat.Text = Msg.L("@Format the whole defect drive").ToTranslatedString();
            chkAllowSmallFile.Text = Msg.L("@Allow a file for fewer than 500,000 images").ToTranslatedString();
            ClientSize = new Size(640, 300);
            Controls.AddRange(new Control[] { rbAvailableSpace, rbFullFormat, chkAllowSmallFile, ucControlButtons });
            ucControlButtons.ButtonClicked += Event_ucControlButtons_ButtonClicked;
        }

        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                if (e.ButtonClicked == ControlButton.OK)
                {
                    Misc.Text.Message.Recorder msgs = new Misc.Text.Message.Recorder();
                    DefectDataFile.PrepareMode mode = rbFullFormat.Checked ? DefectDataFile.PrepareMode.FullFormat : DefectDataFile.PrepareMode.AvailableSpace;
                    if (!new DefectDataFile().TryEnsurePrepared(mode, chkAllowSmallFile.Checked, true, msgs))
                    {
                        RecursiveMsgList text = new RecursiveMsgList();
                        // Messages are read from msgs only after preparation has returned false.
                        // Each one is followed by a line break, so the box lists one message per
                        // line.
                        foreach (Msg.ListEntry entry in msgs.Entries.Entries)
                        {
                            text.Add(entry.getMsg());
                            text.Add(SpacingMsg.NewLine);
                        }
                        PMessageBox.Show(text, MessageBoxIcon.Error);
                        return;
                    }
                    // The path is read only after preparation has succeeded.
                    _DefectDataFile = DefectDataFile.GetFullPath();
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // Cancel prepares nothing and leaves _DefectDataFile null.
                    DialogResult = DialogResult.Cancel;
                }
                Close();
            }
            catch (Exception ex)
            {
                // The exception handler's result decides whether the exception is rethrown.
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }
    }
}
