/*
 * A dialog that loads the user permissions, lets a user-permissions control edit them, and saves
 * them when OK is pressed. Create must run before the form is used, because it loads the
 * Permissions object that the control edits and that Save later writes. When saving reports an
 * error, the OK handler keeps the form open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Misc.Exceptions;
using Misc.Intellispec;
using PopupDialogLib;
using Selmerix.Localization;
using static Misc.Text.Message;

namespace PermissionsLib
{
    /// <summary>
    /// Edits the roles and permissions of the users (ucUserPermissions on the permissions read
    /// from BuildUserAccountsPath()). OK saves them there and closes with DialogResult.OK; the
    /// caller then reloads them (Permissions.Load).
    /// </summary>
    public class FormPermissionsEditor : PShadowForm
    {
        private readonly PTransLabelV2 lblTitle;
        private readonly ucUserPermissions ucUserPermissions;
        private readonly ucTransControlButtonStrip ucControlButtons;

        /// <summary>
        /// Only Create sets this field, and Save dereferences it, so calling Save before Create
        /// throws.
        /// </summary>
        private Permissions m_permissions;

        public FormPermissionsEditor()
        {
            lblTitle = new PTransLabelV2();
            ucUserPermissions = new ucUserPermissions();
            ucControlButtons = new ucTransControlButtonStrip();

            // Layout is suspended while the three controls are placed and added.
            // ResumeLayout(false) then resumes it without forcing an immediate layout pass.
            SuspendLayout();
            lblTitle._AutoAdjustFontSize = false;
            lblTitle.Font = new Font("Arial Unicode MS", 24F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.Location = new Point(12, 12);
            lblTitle.Size = new Size(1040, 52);
            lblTitle.Name = "lblTitle";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            ucUserPermissions.Location = new Point(12, 76);
            ucUserPermissions.Size = new Size(1040, 500);
            ucUserPermissions.Name = "ucUserPermissions";

            ucControlButtons._ButtonGap = 10;
            ucControlButtons._ButtonSize = 85;
            ucControlButtons._EnableButtons = ControlButtons.Ok | ControlButtons.Cancel;
            ucControlButtons._ShowButtons = ControlButtons.Ok | ControlButtons.Cancel;
            ucControlButtons.AutoSize = true;
            ucControlButtons.Location = new Point(850, 590);
            ucControlButtons.Name = "ucControlButtons";
            ucControlButtons.ButtonClicked += Event_ucControlButtons_ButtonClicked;

            ClientSize = new Size(1064, 700);
            Controls.Add(lblTitle);
            Controls.Add(ucUserPermissions);
            Controls.Add(ucControlButtons);
            Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Name = "FormPermissionsEditor";
            ResumeLayout(false);

            // The chained assignment sets the form's Text first, then gives the same translated
            // string to the title label.
            lblTitle.Text = Text = Msg.F(Str.Manage_Permissions.Dflt).ToTranslatedString();
        }

        /// <summary>
        /// Reads the permissions (messages go to msgs) and starts on currentUser, choosing among
        /// users.
        /// </summary>
        public void Create(Recorder msgs, User currentUser, List<User> users)
        {
            m_permissions = Permissions.Load(msgs);
            ucUserPermissions._ShowSelectUser = true;
            // This picks the list's own entry whose ID matches currentUser, else the first user,
            // else null. With users of IDs 3 and 7, a currentUser of 7 gives the entry with ID 7,
            // and a currentUser of 9 or null gives ID 3. An empty list gives null. users must not
            // be null, because both branches read it.
            User first = (currentUser != null && users.Exists(user_ => (int)user_.ID == (int)currentUser.ID))
                ? users.Find(user_ => (int)user_.ID == (int)currentUser.ID)
                : (users.Count > 0 ? users[0] : null);
            ucUserPermissions.Create(m_permissions, currentUser, first, users);
        }

        /// <summary>Saves the edited permissions; false (and the messages shown) when that failed.</summary>
        public bool Save()
        {
            var msgs = new Recorder();
            m_permissions.Save(GUIElementsLib.ProjectFileLocations.BuildUserAccountsPath(), msgs);
            // Every message, warning or error, is written to the log; only errors are shown and
            // make Save return false.
            if (msgs.Count > 0)
            {
                msgs.writeToLog();
            }
            if (msgs.getErrorMessageAdded())
            {
                msgs.showMessageBox(this);
                return false;
            }
            return true;
        }

        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        DialogResult = DialogResult.Cancel;
                        break;
                    case ControlButton.OK:
                        // A failed save leaves DialogResult at None, so the form stays open for
                        // another try.
                        if (Save())
                        {
                            DialogResult = DialogResult.OK;
                        }
                        break;
                }
                // Shown by Application.Run (the program) rather than ShowDialog, the form closes
                // itself.
                if (DialogResult != DialogResult.None && !Modal)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to DefaultExceptionHandler. They are rethrown only when Handle
                // returns true; otherwise the click ends quietly.
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }
    }
}
