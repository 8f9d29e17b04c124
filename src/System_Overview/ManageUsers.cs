using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GUIElementsLib;
using Misc.Intellispec;

using PermissionsLib;
using StrCollection = System.Collections.Generic.List<System.String>;

using PopupDialogLib;
using UserManagementLib;

namespace System_Overview
{
    /// <summary>
    /// Wizard for managing user accounts - adding, deleting or updating user permissions or authentication methods
    /// </summary>
    public partial class FormManageUsersWizard : ResizableWizardBase
    {
        #region Members

        /// <summary>
        /// Delegate for matching a specified user
        /// </summary>
        /// <param name="user">User to check for</param>
        /// <returns>True if there's a matching user, false otherwise</returns>
        private bool MatchingUser(User user)
        {
            // Matches by ID alone, so a user whose name or permissions changed is still found;
            // m_userData must be set before this is used as a predicate.
            return (user.ID == m_userData.UserID);
        }

        #endregion

        /// <summary>
        /// Which step the form is on currently
        /// </summary>
        private enum WizardStep
        {
            /// <summary>
            /// The values are consecutive from zero, so inserting or reordering members shifts
            /// every later step's number.
            /// </summary>
            UsersStep = 0,

            UserNameStep,

            PasswordStep,

            /// <summary>
            /// Fingerprint login gets its own step before the finger selection and scan steps.
            /// </summary>
            BiometricLoginStep,

            SelectFingerStep,

            ReadFingerStep,

            PermissionsStep,

            FinishStep
        }
    }

    /// <summary>
    /// Enum for the type of archive to deal with currently
    /// </summary>
    public enum ImportOrExport
    {
        //Request for the file to be imported
        Import,

        //Request for the file to be exported
        Export
    }
}
