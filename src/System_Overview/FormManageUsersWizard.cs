/*
 * Runs a multi-step dialog for adding, editing and removing user accounts, with each account's
 * name, password, finger choice and permissions. All edits go into working copies: m_currentUsers,
 * the record being edited in m_userData, m_currentPermissions, and m_newSelmerixTechPassword for
 * the technician account. Change checks compare these copies with the snapshots m_oldUserByID,
 * m_oldPermissions and m_oldDatabaseState. OnNext and OnBack move between steps by calling the
 * current step's Close method, which writes widget values into the working data, then setting
 * CurrentStep and calling the next step's Open method, which loads those values back into the
 * widgets. SaveAll pushes the working data into the global Users and Permissions instances and
 * writes them to disk; cancelling without saving reloads the user database instead.
 */
using System_Overview;
namespace System_Overview
{
    using System.Windows.Forms;
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using PopupDialogLib;
    using UserManagementLib;
    using Misc;
    using Misc.Exceptions;
    using Logging;
    using PermissionsLib;
    using GUIElementsLib;
    using System.Diagnostics;
    using Misc.Intellispec;
    using ImageLib;
    using Misc.Text;
    using static Misc.Text.Message;
    using Selmerix.Localization;

    public partial class FormManageUsersWizard : PopupDialogLib.ResizableWizardBase
    {
        /// <summary>
        /// Builds the wizard title from the translated "Manage Users" text plus the selected user's
        /// name in parentheses, or the "no user selected" text when _SelectedUser is null.
        /// </summary>
        void SetDynamicText()
        {
            string userName = (null != this._SelectedUser) ? _SelectedUser.Name : this.GetText("@No user selected");
            this.SetWizardName(this.GetText("@Manage Users") + TextHelper.Space + TextHelper.SurroundWith_Parens(userName));
        }

        /// <summary>
        /// Passes the key format and its arguments to m_text, so every caption in this form goes
        /// through one text source.
        /// </summary>
        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return this.m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// The combo's selection becomes the user the buttons act on. Removal is disabled only
        /// while the technician entry is selected.
        /// </summary>
        private void Event_cmbUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._SelectedUser = (User)cmbUsers.SelectedItem;
            btnRemoveUser.Enabled = !(this._SelectedUser == User.SelmerixTech);
        }

        /// <summary>
        /// Before m_userData is replaced, pending edits to the previous record are written to the
        /// database through UpdateChangesFromCurrentUser. Nothing is written when the same record
        /// is passed again or when no record was being edited. Passing null, as the technician edit
        /// path does, still writes the old record and then leaves no record in edit.
        /// </summary>
        void SwitchEditedUser(UserDatabaseV2.UserDatabaseRecord newEditedUser)
        {
            if (!object.ReferenceEquals(newEditedUser, m_userData)
                && m_userData != null)
            {
                UpdateChangesFromCurrentUser();
            }
            m_userData = newEditedUser;
        } // SwitchEditedUser

        /// <summary>
        /// For the technician only the pending password is dropped, because that account has no
        /// database record here. For any other user, that user's permissions are restored from
        /// m_oldPermissions and the login record from m_oldDatabaseState. An exception is rethrown
        /// only when DefaultExceptionHandler.Handle returns true.
        /// </summary>
        void DiscardChangesForCurrentUser()
        {
            try
            {
                if (_SelectedUser == User.SelmerixTech)
                {
                    m_newSelmerixTechPassword = null;
                }
                else
                {
                    m_currentPermissions.UpdatePermissions(_SelectedUser, m_oldPermissions, _SelectedUser);
                    m_oldDatabaseState.RestoreUser(m_userDatabase, _SelectedUser);
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Writes m_userData into the database: it is added once when new, otherwise it replaces
        /// the record of the matching user. The technician is skipped because its password goes
        /// through m_newSelmerixTechPassword.
        /// </summary>
        void UpdateChangesFromCurrentUser()
        {
            // The handler decides whether an exception propagates. When it returns false, the edit
            // is simply not written.
            try
            {
                // check m_userData for null, nothing to be changed here...
                if (m_userData != null)
                {
                    // check if we are adding a new user or editing an old user
                    if (m_userData.UserID != User.SelmerixTech.ID) // SelmerixTech already updated
                    {
                        if (m_isNewUser)
                        {
                            // add new user
                            m_userDatabase.AddNewUser(m_userData);
                            // Clearing the flag makes later calls update this record rather than
                            // add it a second time.
                            m_isNewUser = false;
                        }
                        else
                        {
                            // update existing user
                            User oldUser = m_currentUsers.Find
                           (
                           (user_) => { return (int)user_.ID == m_userData.UserID.ID; }
                           );
                            // When no user in m_currentUsers has the record's ID, no update is
                            // written.
                            if (oldUser != null)
                            {
                                m_userDatabase.UpdateUser(oldUser, m_userData);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Detects whether the user list differs from the snapshot: by count, then by IDs added,
        /// then by IDs missing or holding a different User under the same ID. Example: snapshot IDs
        /// {1,2} and current IDs {1,3} have equal counts, but ID 3 is not in the snapshot, so the
        /// method returns true on the first loop. Duplicate IDs in m_currentUsers make
        /// SortedDictionary.Add throw. That exception is not caught here but in Changed.
        /// </summary>
        bool UsersChanged()
        {
            if (m_oldUserByID.Count != m_currentUsers.Count)
            {
                return true;
            }
            SortedDictionary<int, User> currUserByID = new SortedDictionary<int, User>();
            foreach (User user_ in m_currentUsers)
            {
                currUserByID.Add((int)user_.ID, user_);
                if (!m_oldUserByID.ContainsKey((int)user_.ID))
                {
                    return true;
                }
            }
            foreach (KeyValuePair<int, User> entry_ in m_oldUserByID)
            {
                if (!currUserByID.ContainsKey(entry_.Key))
                {
                    return true;
                }
                // The value check catches an entry whose User was replaced under the same ID, as
                // CloseUserNameStep does on a rename, using the != operator of User.
                if (currUserByID[entry_.Key] != entry_.Value)
                {
                    return true;
                }
            }
            return false;
        } // UsersChanged

        /// <summary>
        /// Compares the login database with the snapshot taken in m_oldDatabaseState.
        /// </summary>
        bool UserLoginDatabaseChanged()
        {
            return m_userDatabase.ChangedFrom(m_oldDatabaseState);
        } // UserLoginDatabaseChanged

        /// <summary>
        /// Whether this compares content or identity depends on the != operator of the permissions
        /// type.
        /// </summary>
        bool PermissionsChanged()
        {
            return m_oldPermissions != m_currentPermissions;
        } // PermissionsChanged

        /// <summary>
        /// Checks only the widget that belongs to the current step against the stored value. It
        /// then compares the stored record with the database's record for m_selectedUser, and
        /// finally checks that user's permissions against the snapshot. On the users step none of
        /// the widget branches applies.
        /// </summary>
        bool EditedUserDataChanged()
        {
            try
            {
            if (CurrentStep == (int)WizardStep.UserNameStep)
            {
                if (m_selectedUser.Name != txtUserName.Text)
                {
                    return true;
                }
            }
            else if (CurrentStep == (int)WizardStep.PasswordStep)
            {
                // Where there is no record and the technician is not selected, the baseline stays
                // empty, so any non-empty field text counts as a change.
                string curPassword = "";
                if (m_userData != null)
                {
                    curPassword = m_userData.Password;
                }
                else if (_SelectedUser == User.SelmerixTech)
                {
                    curPassword = UserDatabaseV2.GetSelmerixTechPassword();
                }
                if (curPassword != txtPassword.Text)
                {
                    return true;
                }
            }
            else if (CurrentStep == (int)WizardStep.SelectFingerStep)
            {
                // The finger choice counts as a change only when a record is being edited.
                int newFingerIndex = this.ReadFingerIndex();
                if (m_userData != null && m_userData.FingerIndex != newFingerIndex)
                {
                    return true;
                }
            }

            // Even when the widgets match, a record that differs from the database's copy by the
            // != comparison reports a change.
            UserDatabaseV2.UserDatabaseRecord uddr = m_userDatabase.GetUserData(m_selectedUser);
            if (uddr != null)
            {
                if (m_userData != uddr)
                {
                    return true;
                }
            }

            if (Permissions.PermssionsChangedForUser(m_oldPermissions, m_currentPermissions, m_selectedUser))
            {
                return true;
            }

            return false;
            }
            catch (Exception exc)
            {
                bool rethrow = DefaultExceptionHandler.Handle(exc);
                if (rethrow)
                {
                    throw;
                }
            }
            // Reached only when the handler swallowed an exception. Reporting true makes callers
            // ask the user rather than drop edits silently.
            return true;
        } // EditedUserDataChanged

        /// <summary>
        /// Checks run from the cheapest per-user edit to the whole-list comparisons and stop at the
        /// first change found. On the users step no single user is being edited, so that check is
        /// skipped. If the handler swallows an exception, the method falls through and reports no
        /// change.
        /// </summary>
        bool Changed()
        {
            try
            {
            if (CurrentStep != (int)WizardStep.UsersStep)
            {
                if (EditedUserDataChanged())
                {
                    return true;
                }
            }
            if (UsersChanged())
            {
                return true;
            }
            if (UserLoginDatabaseChanged())
            {
                return true;
            }
            if (PermissionsChanged())
            {
                return true;
            }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
            return false;
        }

        /// <summary>
        /// With unsaved changes, the user chooses whether to save. Yes or OK goes through OnOK,
        /// which saves and closes, and the method returns so base.OnCancel is not also run. Both
        /// paths that do not save call m_userDatabase.Load before the dialog closes. The working
        /// permissions and user list are dropped because SaveAll never runs on these paths.
        /// </summary>
        protected override void OnCancel(object sender, EventArgs e)
        {
            if (Changed())
            {
                System.Windows.Forms.DialogResult result = PopupDialogLib.PMessageBox.SaveChangesOnCancel();
                if (result == DialogResult.Yes || result == DialogResult.OK)
                {
                    this.OnOK(sender, e);
                    return;
                }
                else
                {
                    Log.writeDiagnostic(Msg.L("@Manage user wizard exits discarding changes."));
                    m_userDatabase.Load();
                }
            }
            else
            {
                Log.writeDiagnostic(Msg.L("@Manage user wizard exits - no changes."));
                m_userDatabase.Load();
            }
            base.OnCancel(sender, e);
        }

        /// <summary>
        /// Closes the current step first so its widget values reach the working data before SaveAll
        /// reads them. Example: OK pressed on the password step runs ClosePasswordStep, which
        /// stores the typed password only if no confirmation is needed, or if the confirmation
        /// matches and the password passes validation.
        /// </summary>
        protected override void OnOK(object sender, EventArgs e)
        {
            switch ((WizardStep)CurrentStep)
            {
                case WizardStep.UsersStep: CloseUsersStep(); break;
                case WizardStep.UserNameStep: CloseUserNameStep(); break;
                case WizardStep.PasswordStep: ClosePasswordStep(); break;
                case WizardStep.BiometricLoginStep: CloseBiometricLoginStep(); break;
                case WizardStep.SelectFingerStep: CloseSelectFingerStep(); break;
                case WizardStep.ReadFingerStep: CloseReadFingerStep(); break;
                case WizardStep.PermissionsStep: ClosePermissionsStep(); break;
                case WizardStep.FinishStep: CloseFinishStep(); break;
                default: break;
            }
            SaveAll();
            Log.writeDiagnostic(Msg.L("@Manage user wizard exits accepting changes."));
            base.OnOK(sender, e);
        } // OnOK

        /// <summary>
        /// Brings the working permissions in line with m_currentUsers: users no longer in the list
        /// are removed, then users not yet registered are added. It runs after every add, remove or
        /// cancelled add.
        /// </summary>
        void UpdatePermissionsByUsers()
        { // this code may throw

            m_currentPermissions.RemoveAllUsersNotIn(m_currentUsers);
            m_currentPermissions.AddAllNonRegisteredUsers(m_currentUsers);
        }

        /// <summary>
        /// Order matters here. The working permissions are synced first, and any differences found
        /// are recorded as messages. Next the global Users registry is updated between
        /// BeginRegisterUsers and EndRegisterUsers. The names that registry reports as removed,
        /// updated and added are then applied to the current global Permissions instance, which
        /// SetInstance afterwards replaces with m_currentPermissions. Only then are the files
        /// saved.
        /// </summary>
        void SaveAll()
        {
            Recorder messages = new Recorder();
            // Adding runs before removing. Any non-empty result means the working permissions were
            // out of step with the user list, and that is recorded as a message rather than
            // treated as a failure.
            var unregisteredUsers = m_currentPermissions.AddAllNonRegisteredUsers(m_currentUsers);
            var removedUsers = m_currentPermissions.RemoveAllUsersNotIn(m_currentUsers);

            if (unregisteredUsers.Count > 0)
            {
                messages.add(Msg.L("@Some users were not found in the current permissions)"));
            }
            if (removedUsers.Count > 0)
            {
                messages.add(Msg.L("@Some removed users were found in the current permissions."));
            }

            Users.Instance().BeginRegisterUsers();
            var updatedNames = Users.Instance().UpdateAllNames(m_currentUsers);
            var removedNames = Users.Instance().RemoveAllUsersNotIn(m_currentUsers);
            var addedNames = Users.Instance().AddAllNonRegisteredUsers(m_currentUsers);
            // EndRegisterUsers receives the same recorder, so its messages are collected with the
            // others.
            Users.Instance().EndRegisterUsers(messages);

            foreach (var removed_ in removedNames)
            {
                Permissions.Instance().RemoveUser(removed_);
            }
            foreach (var updated_ in updatedNames)
            {
                Permissions.Instance().UpdateUser(updated_);
            }
            foreach (var added_ in addedNames)
            {
                Permissions.Instance().RegisterUser(added_);
            }
            Permissions.SetInstance(m_currentPermissions);

            // The permissions and the login database are saved to the same user-accounts path
            // built by BuildUserAccountsPath.
            Permissions.Instance().Save(ProjectFileLocations.BuildUserAccountsPath(), messages);
            m_userDatabase.Save(ProjectFileLocations.BuildUserAccountsPath(), messages); //  only saves if changed
            // A null value means no technician password was entered in this session, so the stored
            // one is kept.
            if (null != m_newSelmerixTechPassword)
            {
                UserDatabaseV2.SetSelmerixTechPassword(m_newSelmerixTechPassword);
            }

            // Collected messages are logged and shown only when at least one of them is an error.
            if (messages.getErrorMessageAdded())
            {
                messages.writeToLog();
                messages.showMessageBox(this, true);
            }
        } // SaveAll

        /// <summary>
        /// Moves forward from the current step. The users step jumps straight to the finish step,
        /// because editing starts from the add and edit buttons instead. On the password step a
        /// mismatched confirmation shows a message and keeps the step. The technician's path stores
        /// the pending password and skips the per-user steps.
        /// </summary>
        protected override void OnNext()
        {
            switch ((WizardStep)CurrentStep)
            {
                case WizardStep.UsersStep:
                    {
                        CloseUsersStep();
                        OpenFinishStep();
                        CurrentStep = (int)WizardStep.FinishStep;
                    } break;
                case WizardStep.UserNameStep:
                    {
                        CloseUserNameStep();
                        CurrentStep = (int)WizardStep.PasswordStep;
                        OpenPasswordStep();
                    } break;
                case WizardStep.PasswordStep:
                    {
                        if (this.txtPassword.Text == this.txtConfirmPassword.Text)
                        {
                            if (m_selectedUser == User.SelmerixTech)
                            {
                                this.m_newSelmerixTechPassword = txtPassword.Text;
                                // The technician path sets the finish step without calling
                                // ClosePasswordStep or OpenFinishStep.
                                CurrentStep = (int)WizardStep.FinishStep;
                            }
                            else
                            {
                                ClosePasswordStep();
                                // Clearing the flag means that reopening the password step
                                // pre-fills the confirmation field, so an unchanged password still
                                // passes the match check.
                                this.m_passwordConfirmationNeeded = false;
                                // Without biometric login available, the finger steps are skipped
                                // and the wizard goes straight to permissions.
                                if (this.m_biometricLoginIsAvailable)
                                {
                                    CurrentStep = (int)WizardStep.BiometricLoginStep;
                                    OpenBiometricLoginStep();
                                }
                                else
                                {
                                    CurrentStep = (int)WizardStep.PermissionsStep;
                                    OpenPermissionsStep();
                                }
                            }
                        }
                        else
                        {
                            PopupDialogLib.PMessageBox.Show(Msg.S(Str.Password_and_confirmation_do_not_match_.Dflt));
                        }
                    } break;
                case WizardStep.BiometricLoginStep:
                    {
                        CloseBiometricLoginStep();
                        CurrentStep = (int)WizardStep.SelectFingerStep;
                        OpenSelectFingerStep();
                    } break;
                case WizardStep.SelectFingerStep:
                    {
                        CloseSelectFingerStep();
                        CurrentStep = (int)WizardStep.ReadFingerStep;
                        OpenReadFingerStep();
                    } break;
                case WizardStep.ReadFingerStep:
                    {
                        CloseReadFingerStep();
                        CurrentStep = (int)WizardStep.PermissionsStep;
                        OpenPermissionsStep();
                    } break;
                case WizardStep.PermissionsStep:
                    {
                        ClosePermissionsStep();
                        CurrentStep = (int)WizardStep.FinishStep;
                        OpenFinishStep();
                    } break;
                case WizardStep.FinishStep:
                    {
                        CloseFinishStep();
                        // Finish closes through the base class directly, which skips this OnOK, so
                        // SaveAll is called here first.
                        SaveAll();
                        Log.writeDiagnostic(Msg.L("@Manage user wizard exits accepting changes."));
                        base.OnOK(this, new EventArgs());
                    } break;
            }
        } // OnNext

        /// <summary>
        /// Moves backward from the current step. Going back from the name step either cancels a
        /// user that is still being added or, after asking, discards that user's changes. Going
        /// back from the permissions step returns to the finger reading step or to the password
        /// step, depending on whether biometric login is available.
        /// </summary>
        protected override void OnBack()
        {
            switch ((WizardStep)CurrentStep)
            {
                case WizardStep.UsersStep: break;
                case WizardStep.UserNameStep:
                    {
                        // While the name of a new user has not yet been accepted, going back
                        // removes that user instead of asking about discarding changes.
                        if (m_canCancelAddUser)
                        {
                            PopupDialogLib.PMessageBox.Show(Msg.S(Str.Adding_user_was_cancelled_.Dflt));
                            m_canCancelAddUser = false;
                            CancelAddUser();
                            FillUsersCombo();
                        }
                        else
                        {
                            // Answering No keeps the wizard on this step. Answering Yes restores
                            // the saved state and puts the original name back into the text box
                            // before the step closes, so CloseUserNameStep stores the old name.
                            if (EditedUserDataChanged())
                            {
                                DialogResult result = PopupDialogLib.PMessageBox.Show(
                                    Msg.S(Str.Are_you_sure_you_want_to_discard_all_changes_for_this_account_.Dflt),
                                    Msg.F(Str.Discard_Changes_.Dflt),
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning);

                                if (result == DialogResult.No || result == DialogResult.Cancel)
                                {
                                    return; // stay at the same step
                                }

                                DiscardChangesForCurrentUser();
                                txtUserName.Text = _SelectedUser.Name;
                            }
                            CloseUserNameStep();
                        }

                        CurrentStep = (int)WizardStep.UsersStep;
                        OpenUsersStep();
                    } break;
                case WizardStep.PasswordStep:
                    {
                        // With a mismatched confirmation, the fields are reset to the stored
                        // password. For the technician m_userData is null, so the reset uses the
                        // stored technician password.
                        bool confirmationMatches = (txtConfirmPassword.Text == txtPassword.Text);
                        if (!confirmationMatches)
                        {
                            // discard changes entered
                            txtPassword.Text = (m_userData != null) ? m_userData.Password : UserDatabaseV2.GetSelmerixTechPassword();
                            txtConfirmPassword.Text = "";
                        }
                        if (_SelectedUser == User.SelmerixTech)
                        {
                            // Going back from the technician's password keeps the field text as
                            // the pending password. After a mismatch that text was just reset to
                            // the stored password, so the stored value is kept in effect.
                            m_newSelmerixTechPassword = txtPassword.Text;
                            CurrentStep = (int)WizardStep.UsersStep;
                            OpenUsersStep();
                        }
                        else
                        {
                            ClosePasswordStep();
                            CurrentStep = (int)WizardStep.UserNameStep;
                            OpenUserNameStep();
                        }
                    } break;
                case WizardStep.BiometricLoginStep:
                    {
                        CloseBiometricLoginStep();
                        CurrentStep = (int)WizardStep.PasswordStep;
                        OpenPasswordStep();
                    } break;
                case WizardStep.SelectFingerStep:
                    {
                        CloseSelectFingerStep();
                        CurrentStep = (int)WizardStep.BiometricLoginStep;
                        OpenBiometricLoginStep();
                    } break;
                case WizardStep.ReadFingerStep:
                    {
                        CloseReadFingerStep();
                        CurrentStep = (int)WizardStep.SelectFingerStep;
                        OpenSelectFingerStep();
                    } break;
                case WizardStep.PermissionsStep:
                    {
                          ClosePermissionsStep();
                        if (m_biometricLoginIsAvailable)
                        {
                            CurrentStep = (int)WizardStep.ReadFingerStep;
                            OpenReadFingerStep();
                        }
                        else
                        {
                            CurrentStep = (int)WizardStep.PasswordStep;
                            OpenPasswordStep();
                        }
                    } break;
                case WizardStep.FinishStep:
                    {
                        CloseFinishStep();
                        CurrentStep = (int)WizardStep.UsersStep;
                        OpenUsersStep();
                    } break;
            }
        } // OnBack

        /// <summary>
        /// Selecting a step directly fails the debug assertion in debug builds and does nothing
        /// otherwise. Steps change only through Next, Back and the step buttons.
        /// </summary>
        protected override void OnStepSelected(int iStep)
        {
            System.Diagnostics.Debug.Assert(false);
            return;
        } // OnStepSelected

        #region WizardStep.UsersStep

        void InitUsersStep()
        {
        } // End InitUsersStep

        void OpenUsersStep()
        {
            // Because showButton is true, the first branch runs whatever UserCount is: the combo
            // is refilled and both buttons are shown.
            bool showButton = true;

            if (m_userDatabase.UserCount > 0 || showButton)
            {
                FillUsersCombo();
                btnEditUser.Visible = true;
                btnRemoveUser.Visible = true;
            }
            else
            {
                btnEditUser.Visible = false;
                btnRemoveUser.Visible = false;
            }

            // No record is in edit on the users step. The confirmation flag is reset so the next
            // password step starts pre-filled.
            m_userData = null;
            m_passwordConfirmationNeeded = false;
            this.AllowClose(true, true);
        } // OpenUsersStep

        void CloseUsersStep()
        {
        } // CloseUsersStep

        #endregion // WizardStep.UsersStep

        #region WizardStep.TypeOfUserStep

        /// <summary>
        /// The user is removed from the database first and then from the working list. A user not
        /// found in the list leaves the list unchanged. The permissions are synced afterwards
        /// either way.
        /// </summary>
        void RemoveUser(User user)
        {
            m_userDatabase.DeleteUser(user);
            var index = m_currentUsers.IndexOf(user);
            if (index >= 0)
            {
                m_currentUsers.RemoveAt(index);
            }
            UpdatePermissionsByUsers();
        }

        /// <summary>
        /// Creates a new user only in memory, so the addition can still be cancelled. Example: with
        /// m_nextUserID at 7, the new user gets ID 7 and the counter moves to 8. The new record
        /// starts with an empty password and the right index finger, and m_isNewUser makes
        /// UpdateChangesFromCurrentUser add the record rather than update it.
        /// </summary>
        void AddUser()
        {
            List<string> currentNames = new List<string>(m_currentUsers.Count);
            foreach (User u_ in m_currentUsers)
            {
                currentNames.Add(u_.Name);
            }
            {
                string nameBase = GetText("@New User");
                string newName = NamingHelpers.MakeUniqueNameUsingTrailingNumbers(currentNames, nameBase, true); // checks uniqueness and adds number if needed, also returns same as base if base is unique
                {
                    // do not save to database yet, will still be able to cancel out of this.
                    User newUser = new User(newName, m_nextUserID);
                    m_currentUsers.Add(newUser);
                    m_nextUserID = (UserID)((int)m_nextUserID + 1);
                    m_isNewUser = true;
                    _SelectedUser = newUser;
                    m_userData = new UserDatabaseV2.UserDatabaseRecord();
                    m_userData.UserID = newUser.ID;
                    m_userData.Password = "";
                    m_userData.FingerIndex = (int)IFingerIndex.RightHandIndex;
                    UpdatePermissionsByUsers();
                } // anonymous scope for newUser
            }
        } // AddUser

        /// <summary>
        /// Relies on AddUser appending the new user at the end of the list. It removes the last
        /// entry and moves the ID counter back, for example from 8 to 7. With an empty list only
        /// the permissions sync runs.
        /// </summary>
        void CancelAddUser()
        {
            if (m_currentUsers.Count > 0)
            {
                m_currentUsers.RemoveAt(m_currentUsers.Count - 1);
                m_nextUserID = (UserID)((int)m_nextUserID - 1);
                m_isNewUser = false;
                _SelectedUser = null;
                m_userData = null;
            }
            UpdatePermissionsByUsers();
        }

        /// <summary>
        /// The flags are set before AddUser and OpenUserNameStep read them: Back becomes enabled so
        /// the add can be cancelled, and the password step starts with an empty confirmation field.
        /// </summary>
        private void Event_btnAddUser_Click(object sender, EventArgs e)
        {
            this.m_canCancelAddUser = true;
            m_passwordConfirmationNeeded = true;
            AddUser();
            OpenUserNameStep();
            CurrentStep = (int)WizardStep.UserNameStep;
        }

        private void Event_btnEditUser_Click(object sender, EventArgs e)
        {
            m_isNewUser = false; // no need to add this user when going forward, just edit it.

            User user = cmbUsers.SelectedItem as User;

            // The technician has no database record, so SwitchEditedUser(null) first writes any
            // previous edits and then leaves m_userData null, which makes the password step read
            // the stored technician password.
            if (user == User.SelmerixTech)
            {
                this.SwitchEditedUser(null);
                OpenPasswordStep();
                CurrentStep = (int)WizardStep.PasswordStep;
            }
            else
            {
                UserDatabaseV2.UserDatabaseRecord userData = m_userDatabase.GetUserData(user);
                // A user without a database record cannot be edited, and the click does nothing.
                if (userData != null)
                {
                    SwitchEditedUser(userData);
                    OpenUserNameStep();
                    CurrentStep = (int)WizardStep.UserNameStep;
                }
            }
        }

        private void Event_btnRemoveUser_Click(object sender, EventArgs e)
        {
            User user = cmbUsers.SelectedItem as User;
            if (null == user)
            {
                return; // should not happen
            }
            // Built-in accounts and the logged-in user are refused with an error box, so neither
            // can be removed here.
            if (user.IsBuiltIn())
            {
                PopupDialogLib.PMessageBox.Show(Msg.S(Str.The_built_minus_in_account_R0_cannot_be_deleted_.Dflt, (Selmerix.Localization.Name)user.Name), Msg.F(Str.Not_Allowed.Dflt), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (user == m_loggedInUser)
            {
                PopupDialogLib.PMessageBox.Show(Msg.S(Str.You_are_not_allowed_to_delete_yourself_.Dflt), Msg.F(Str.Not_Allowed.Dflt), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                RemoveUser(user);
                FillUsersCombo();
                // After the combo is rebuilt, the selection moves to the logged-in user.
                _SelectedUser = m_loggedInUser;
                cmbUsers.SelectedItem = m_loggedInUser;
                // FillUsersCombo always appends the technician entry, so the item count is at
                // least one after the rebuild.
                btnRemoveUser.Enabled = (_SelectedUser != User.SelmerixTech) && (cmbUsers.Items.Count > 0);
            }
        }

        /// <summary>
        /// Rebuilds the combo from m_currentUsers with the non-built-in users in list order and the
        /// technician entry always last. The selection is restored by position, not by user.
        /// Example: with four items and index 3 selected, removing one user leaves three items; 3
        /// is not below 3, so the selection stays cleared after Items.Clear.
        /// </summary>
        void FillUsersCombo()
        {
            int oldSelectedIndex = cmbUsers.SelectedIndex;
            if (oldSelectedIndex < 0)
            {
                // A missing selection is treated as index 0, so the first user is selected after
                // the rebuild.
                oldSelectedIndex = 0;
            }
            cmbUsers.Items.Clear();
            foreach (User u_ in m_currentUsers)
            {
                if (!u_.IsBuiltIn()) // not SelmerixTech
                {
                    cmbUsers.Items.Add(u_);
                }
            }
            cmbUsers.Items.Add(User.SelmerixTech);
            if (oldSelectedIndex < cmbUsers.Items.Count)
            {
                cmbUsers.SelectedIndex = oldSelectedIndex;
            }
        } // FillUsersCombo

        #endregion // WizardStep.TypeOfUserStep

        #region WizardStep.UserNameStep
        void InitUserNameStep()
        {
        } // InitUserNameStep

        void OpenUserNameStep()
        {
            this.AllowClose(true, false);
            // Back is allowed when an existing user is being edited, or when a new user can still
            // be cancelled.
            EnableBack(!m_isNewUser || m_canCancelAddUser); // if we are adding a new user we can go back so cancel the user.

            // find user name
            var index = m_currentUsers.FindIndex((user) => { return user.ID == m_userData.UserID; });
            _SelectedUser = m_currentUsers[index];

            txtUserName.Text = _SelectedUser.Name;
            txtUserName.SelectAll();
            txtUserName.Focus();
            kbdUserName.TargetControl = txtUserName;

            // The name box is validated on every entry, so the step's validity reflects the name
            // shown.
            ValidateTextBoxUserName();

        } // OpenUserNameStep

        void CloseUserNameStep()
        {
            // The typed name passes through Strings.NormalizeWS before it is stored.
            string newName = Misc.Text.Strings.NormalizeWS(txtUserName.Text);
            var index = m_currentUsers.FindIndex((user) => { return user.ID == m_userData.UserID; });

            // An invalid name leaves the list entry unchanged and keeps a new user cancellable. A
            // valid name replaces the entry with a new User under the same ID, which UsersChanged
            // then detects.
            if (this.validName)
            {
                _SelectedUser = m_currentUsers[index] = new User(newName, m_userData.UserID);
                m_canCancelAddUser = false;
            }
        } // CloseUserNameStep
        #endregion // WizardStep.UserNameStep

        #region WizardStep.PasswordStep
        void InitPasswordStep()
        {
        } // InitPasswordStep

        /// <summary>
        /// The technician's password comes from storage, while any other user's comes from
        /// m_userData, which must be set. When no confirmation is needed the confirmation field is
        /// pre-filled, so an unchanged password passes the match check in OnNext; otherwise it
        /// starts empty and must be typed.
        /// </summary>
        void OpenPasswordStep()
        {
            this.EnableBack(true);
            string curPassword;
            if (_SelectedUser == User.SelmerixTech)
            {
                curPassword = UserDatabaseV2.GetSelmerixTechPassword();
            }
            else
            {
                curPassword = m_userData.Password;
            }
            txtPassword.Text = curPassword;
            if (!m_passwordConfirmationNeeded)
            {
                this.txtConfirmPassword.Text = curPassword;
            }
            else
            {
                this.txtConfirmPassword.Text = "";
            }
            kbdPassword.TargetControl = txtPassword;

            ValidateTextBoxPassword();
        } // OpenPasswordStep

        void ClosePasswordStep()
        {
            // Without a pending confirmation, the field text goes into the record unchecked. For
            // the technician m_userData is null, so nothing is stored on this path.
            if (!m_passwordConfirmationNeeded)
            {
                // no changes in password
                if (m_userData != null)
                {
                    m_userData.Password = txtPassword.Text;
                }
            }
            else if ((txtPassword.Text == txtConfirmPassword.Text) && ValidateTextBoxPassword())
            {
                if (_SelectedUser == User.SelmerixTech)
                {
                    m_newSelmerixTechPassword = txtPassword.Text;
                }
                else
                {
                    m_userData.Password = txtPassword.Text;
                }
                m_passwordConfirmationNeeded = false;
            }
        } // ClosePasswordStep

        /// <summary>
        /// Clicking the password field clears the confirmation and requires it again, so any new
        /// password must be typed twice.
        /// </summary>
        private void Event_txtPassword_Click(object sender, EventArgs e)
        {
            this.kbdPassword.TargetControl = this.txtPassword;
            this.txtConfirmPassword.Text = "";
            this.m_passwordConfirmationNeeded = true;
        }

        /// <summary>
        /// Clicking the confirmation field requires a confirmation but keeps the text already typed
        /// there.
        /// </summary>
        private void Event_txtConfirmPassword_Click(object sender, EventArgs e)
        {
            this.kbdPassword.TargetControl = this.txtConfirmPassword;
            this.m_passwordConfirmationNeeded = true;
        }

        /// <summary>
        /// Enter on the password keyboard first moves from the password field to the confirmation
        /// field. Enter on the confirmation field advances the wizard if Next is enabled, or
        /// otherwise returns to the password field for another attempt.
        /// </summary>
        private void Event_kbdPassword_EnterPressed(object sender, CancelEventArgs e)
        {
            try
            {
                if (kbdPassword.GetTargetControl() == txtPassword)
                {
                    kbdPassword.TargetControl = this.txtConfirmPassword;
                }
                else
                {
                    if (base._pTransNavigationBar._EnableNext)
                    {
                        // assume password and confirmation are the same
                        this.OnNext();
                    }
                    else
                    {
                        kbdPassword.TargetControl = this.txtPassword;
                    }
                }
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
            }
        }

        #endregion // WizardStep.PasswordStep

        #region WizardStep.BiometricLoginStep
        void InitBiometricLoginStep()
        {
        } // InitBiometricLoginStep

        void OpenBiometricLoginStep()
        {
        } // OpenBiometricLoginStep

        void CloseBiometricLoginStep()
        {
        } // CloseBiometricLoginStep

        /// <summary>
        /// CloseBiometricLoginStep has no body, so jumping straight to the finger selection skips
        /// nothing.
        /// </summary>
        private void Event_btnCreateEditBiometric_Click(object sender, EventArgs e)
        {
            OpenSelectFingerStep();
            CurrentStep = (int)WizardStep.SelectFingerStep;
        }

        /// <summary>
        /// Skipping biometric login leaves the stored finger choice in the record unchanged.
        /// </summary>
        private void Event_btnSkipBiometric_Click(object sender, EventArgs e)
        {
            OpenPermissionsStep();
            CurrentStep = (int)WizardStep.PermissionsStep;
        }

        #endregion // WizardStep.BiometricLoginStep

        #region WizardStep.SelectFingerStep

        void InitSelectFingerStep()
        {
            // Sets the hands picture once at initialisation; it is not reloaded on each entry.
            picFingers.Image = ImageLib.Bitmaps.Hands;
        }

        /// <summary>
        /// Maps the stored finger index onto the ten radio buttons, from rbFinger1 for the left
        /// little finger to rbFinger10 for the right little finger. Requires a non-null m_userData.
        /// A value that matches no case leaves the radio buttons as they were.
        /// </summary>
        void OpenSelectFingerStep()
        {        
            switch (m_userData.FingerIndex)
            {
                case (int)IFingerIndex.LeftHandLittle: rbFinger1.Checked = true; break;
                case (int)IFingerIndex.LeftHandRing: rbFinger2.Checked = true; break;
                case (int)IFingerIndex.LeftHandMiddle: rbFinger3.Checked = true; break;
                case (int)IFingerIndex.LeftHandIndex: rbFinger4.Checked = true; break;
                case (int)IFingerIndex.LeftHandThumb: rbFinger5.Checked = true; break;
                case (int)IFingerIndex.RightHandThumb: rbFinger6.Checked = true; break;
                case (int)IFingerIndex.RightHandIndex: rbFinger7.Checked = true; break;
                case (int)IFingerIndex.RightHandMiddle: rbFinger8.Checked = true; break;
                case (int)IFingerIndex.RightHandRing: rbFinger9.Checked = true; break;
                case (int)IFingerIndex.RightHandLittle: rbFinger10.Checked = true; break;
            }
            this.EnableNext(true);

        } // OpenSelectFingerStep

        /// <summary>
        /// Reverses the mapping in OpenSelectFingerStep, and the first checked button wins.
        /// Example: a new user's default right index finger opens with rbFinger7 checked and reads
        /// back as RightHandIndex. With no button checked, the left little finger is returned.
        /// </summary>
        int ReadFingerIndex()
        {
            if (rbFinger1.Checked)
            {
                return (int)IFingerIndex.LeftHandLittle;
            }
            else if (rbFinger2.Checked)
            {
                return (int)IFingerIndex.LeftHandRing;
            }
            else if (rbFinger3.Checked)
            {
                return (int)IFingerIndex.LeftHandMiddle;
            }
            else if (rbFinger4.Checked)
            {
                return (int)IFingerIndex.LeftHandIndex;
            }
            else if (rbFinger5.Checked)
            {
                return (int)IFingerIndex.LeftHandThumb;
            }
            else if (rbFinger6.Checked)
            {
                return (int)IFingerIndex.RightHandThumb;
            }
            else if (rbFinger7.Checked)
            {
                return (int)IFingerIndex.RightHandIndex;
            }
            else if (rbFinger8.Checked)
            {
                return (int)IFingerIndex.RightHandMiddle;
            }
            else if (rbFinger9.Checked)
            {
                return (int)IFingerIndex.RightHandRing;
            }
            else if (rbFinger10.Checked)
            {
                return (int)IFingerIndex.RightHandLittle;
            }
            return (int)IFingerIndex.LeftHandLittle; // we should never be here
        }

        void CloseSelectFingerStep()
        {
            // Stores the chosen finger in the record being edited, which
            // UpdateChangesFromCurrentUser later writes to the database.
            m_userData.FingerIndex = ReadFingerIndex();
        } // CloseSelectFingerStep

        #endregion // WizardStep.SelectFingerStep

        #region WizardStep.ReadFingerStep

        void InitReadFingerStep()
        {
            // Assigns the lift and place prompt pictures once at initialisation.
            picLiftFinger.Image = ImageLib.Bitmaps.SmallPageUpKey_pressed;
            picPlaceFinger.Image = ImageLib.Bitmaps.SmallDownKey_pressed;
        } // InitReadFingerStep

        void OpenReadFingerStep()
        {           
            // Every entry starts with the lift and place prompts and the done label hidden.
            lblLiftFinger.Visible = false;
            lblPlaceFinger.Visible = false;
            picLiftFinger.Visible = false;
            picPlaceFinger.Visible = false;
            lblEnrollmentDone.Visible = false;

        } // OpenReadFingerStep

        void CloseReadFingerStep()
        {
            // Leaving the step during enrollment cancels the reader operation through the first
            // reader field that is non-null, checking the one tested first before the other. The
            // enrolling state is then cleared even when both reader fields are null.
            if (m_enrolling)
            {
                if (_AuthentecP5200 != null)
                {
                    _AuthentecP5200.CancelOperation(2u);
                }
                else if (_AuthentecP4000 != null)
                {
                    _AuthentecP4000.AbortTransaction();
                }
                SetEnrolling(false);
            }
        }

        #endregion // WizardStep.ReadFingerStep


    } // class ManageUsersWizard
} // namespace System_Overview
