// The declarations of the users wizard that no file of the first commit holds: its constructor,
// the fields of the controls its designer file creates, and the user, permission and enrolment
// state that the other FormManageUsersWizard files use.
namespace System_Overview
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Misc.Intellispec;
    using MiscLib;
    using PermissionsLib;
    using Selmerix.Localization;
    using UserManagementLib;
    using static Misc.Text.Message;

    /// <summary>The finger a template was read from (the select finger step's ten buttons).</summary>
    public enum IFingerIndex
    {
        /// <summary>
        /// The members take the values 0 to 9 in this order, from the left little finger across
        /// both thumbs to the right little finger.
        /// </summary>
        LeftHandLittle, LeftHandRing, LeftHandMiddle, LeftHandIndex, LeftHandThumb,
        RightHandThumb, RightHandIndex, RightHandMiddle, RightHandRing, RightHandLittle
    }

    public partial class FormManageUsersWizard
    {
        private System.ComponentModel.IContainer components = null;
        private PopupDialogLib.PTransTextButtonV2 btnAddUser;
        private PopupDialogLib.PTransTextButtonV2 btnAdministrator;
        private PopupDialogLib.PTransTextButtonV2 btnCreateEditBiometric;
        private PopupDialogLib.PTransTextButtonV2 btnEditUser;
        private PopupDialogLib.PTransLeftButton btnLeftRemovePermission;
        private PopupDialogLib.PTransTextButtonV2 btnMechanic;
        private PopupDialogLib.PTransTextButtonV2 btnNone;
        private PopupDialogLib.PTransTextButtonV2 btnOperator;
        private PopupDialogLib.PTransTextButtonV2 btnRemoveUser;
        private PopupDialogLib.PTransRightButton btnRightAddPermission;
        private PopupDialogLib.PTransTextButtonV2 btnSelmerixTech;
        private PopupDialogLib.PTransTextButtonV2 btnSkipBiometric;
        private PopupDialogLib.PTransTextButtonV2 btnStartEnroll;
        private PopupDialogLib.PTransComboBox cmbUsers;
        private PopupDialogLib.PTransHelpBoxV2 hlpBiometricLogin;
        private PopupDialogLib.PTransHelpBoxV2 hlpFinish;
        private PopupDialogLib.PTransHelpBoxV2 hlpPassword;
        private PopupDialogLib.PTransHelpBoxV2 hlpPermissions;
        private PopupDialogLib.PTransHelpBoxV2 hlpReadFinger;
        private PopupDialogLib.PTransHelpBoxV2 hlpSelectFinger;
        private PopupDialogLib.PTransHelpBoxV2 hlpUserName;
        private PopupDialogLib.PTransHelpBoxV2 hlpUsers;
        private PopupDialogLib.KeyboardControlV2 kbdPassword;
        private PopupDialogLib.KeyboardControlV2 kbdUserName;
        private System.Windows.Forms.ListBox lbAvailablePermissions;
        private System.Windows.Forms.ListBox lbSelectedPermissions;
        private PopupDialogLib.PTransLabelV2 lblAvailablePermissions;
        private PopupDialogLib.PTransLabelV2 lblConfirmPassword;
        private PopupDialogLib.PTransLabelV2 lblEnrollmentDone;
        private PopupDialogLib.PTransLabelV2 lblError_Password;
        private PopupDialogLib.PTransLabelV2 lblError_UserName;
        private PopupDialogLib.PTransLabelV2 lblFinished;
        private PopupDialogLib.PTransLabelV2 lblLeft;
        private PopupDialogLib.PTransLabelV2 lblLiftFinger;
        private PopupDialogLib.PTransLabelV2 lblPanelBiometricLogin;
        private PopupDialogLib.PTransLabelV2 lblPanelFinished;
        private PopupDialogLib.PTransLabelV2 lblPanelPassword;
        private PopupDialogLib.PTransLabelV2 lblPanelPermissions;
        private PopupDialogLib.PTransLabelV2 lblPanelReadFingers;
        private PopupDialogLib.PTransLabelV2 lblPanelSelectFinger;
        private PopupDialogLib.PTransLabelV2 lblPanelUserName;
        private PopupDialogLib.PTransLabelV2 lblPanelUsers;
        private PopupDialogLib.PTransLabelV2 lblPassword;
        private PopupDialogLib.PTransLabelV2 lblPlaceFinger;
        private PopupDialogLib.PTransLabelV2 lblRight;
        private PopupDialogLib.PTransLabelV2 lblSelectPermissions;
        private PopupDialogLib.PTransLabelV2 lblStandardSetups;
        private PopupDialogLib.PTransPanel panelBiometricLogin;
        private PopupDialogLib.PTransPanel panelFinished;
        private PopupDialogLib.PTransPanel panelPassword;
        private PopupDialogLib.PTransPanel panelPermissions;
        private PopupDialogLib.PTransPanel panelReadFinger;
        private PopupDialogLib.PTransPanel panelSelectFinger;
        private PopupDialogLib.PTransPanel panelUserName;
        private PopupDialogLib.PTransPanel panelUsers;
        private System.Windows.Forms.PictureBox picFingerImage;
        private PopupDialogLib.PTransPictureBox picFingers;
        private PopupDialogLib.PTransPictureBox picLiftFinger;
        private PopupDialogLib.PTransPictureBox picPlaceFinger;
        private PopupDialogLib.PTransRadioButtonV2 rbFinger1;
        private PopupDialogLib.PTransRadioButtonV2 rbFinger10;
        private PopupDialogLib.PTransRadioButtonV2 rbFinger2;
        private PopupDialogLib.PTransRadioButtonV2 rbFinger3;
        private PopupDialogLib.PTransRadioButtonV2 rbFinger4;
        private PopupDialogLib.PTransRadioButtonV2 rbFinger5;
        private PopupDialogLib.PTransRadioButtonV2 rbFinger6;
        private PopupDialogLib.PTransRadioButtonV2 rbFinger7;
        private PopupDialogLib.PTransRadioButtonV2 rbFinger8;
        private PopupDialogLib.PTransRadioButtonV2 rbFinger9;
        private PopupDialogLib.PTransTableLayoutPanel tlPassword;
        private System.Windows.Forms.TextBox txtConfirmPassword;
        private System.Windows.Forms.TextBox txtDesignerNotes;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private PopupDialogLib.ucTransMultiPanel ucTransMultiPanel;
        private PermissionsLib.ucUserPermissions ucUserPermissions;
        private bool disposed;
        /// <summary>
        /// Localized texts keyed by their '@'-prefixed English wording; the constructor fills them
        /// before any step is initialised.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        private readonly UserLogin m_userLogin;
        private readonly User m_loggedInUser;
        private readonly UserDatabaseV2 m_userDatabase;
        /// <summary>
        /// Snapshot of the user database, taken in the constructor before any step can change it.
        /// </summary>
        private readonly UserDatabaseV2.SavedState m_oldDatabaseState;
        /// <summary>
        /// Filled by its own Permissions.Load call in the constructor, just before
        /// m_currentPermissions gets a second call; both calls use the same message recorder.
        /// </summary>
        private readonly Permissions m_oldPermissions;
        private readonly Permissions m_currentPermissions;
        private readonly SortedDictionary<int, User> m_oldUserByID = new SortedDictionary<int, User>();
        /// <summary>
        /// Working list of users, copied from GetAllUsers in the constructor.
        /// </summary>
        private readonly List<User> m_currentUsers;
        /// <summary>
        /// Starts at the next available ID reported by Users when the wizard opens.
        /// </summary>
        private UserID m_nextUserID;
        private User m_selectedUser;
        private UserDatabaseV2.UserDatabaseRecord m_userData;
        private string m_newSelmerixTechPassword;
        private bool m_isNewUser;
        private bool m_canCancelAddUser;
        private bool m_passwordConfirmationNeeded;
        /// <summary>
        /// Fixed at construction from whether userLogin has a biometric reader.
        /// </summary>
        private readonly bool m_biometricLoginIsAvailable;
        private bool validName;

        private Thread m_threadEnrollFingerPrint;
        /// <summary>
        /// Created unsignalled with manual reset, so once it is set it stays signalled until it is
        /// reset explicitly.
        /// </summary>
        private readonly ManualResetEvent m_whExitEnrollFingerPrint = new ManualResetEvent(false);
        /// <summary>
        /// Zero until an enrolment operation handle is held.
        /// </summary>
        private IntPtr m_pEnrollOperation = IntPtr.Zero;
        private int m_maxTemplateSize;
        /// <summary>
        /// Keeping the callback delegate in a field keeps it reachable for as long as the form is.
        /// </summary>
        private ATDotNet.ATCallbackProc m_enrollCallbackP4000;
        private bool m_enrolling;

        /// <summary>The user the wizard edits; its name is shown in the wizard's title.</summary>
        private User _SelectedUser
        {
            get { return m_selectedUser; }
            // Every assignment runs SetDynamicText, even when the same user is assigned again.
            set { m_selectedUser = value; SetDynamicText(); }
        }

        /// <summary>
        /// Both reader properties ask m_userLogin.Biometric for the device on every access; nothing
        /// is cached here.
        /// </summary>
        private ATDotNet _AuthentecP4000 { get { return m_userLogin.Biometric.GetP4000Authentec(); } }
        private AuthentecP5200 _AuthentecP5200 { get { return m_userLogin.Biometric.GetP5200Authentec(); } }
        /// <summary>
        /// The &amp;&amp; tests HasBiometricReader first, so Biometric is asked about the reader
        /// model only when a reader is present.
        /// </summary>
        private bool IsP4000FingerReader() { return m_userLogin.HasBiometricReader && m_userLogin.Biometric.IsP4000FingerReader(); }
        private bool IsP5200FingerReader() { return m_userLogin.HasBiometricReader && m_userLogin.Biometric.IsP5200FingerReader(); }

        /// <summary>
        /// The wizard over the users of userLogin's database, opened by loggedInUser (who may not
        /// remove himself).
        /// </summary>
        public FormManageUsersWizard(UserLogin userLogin, User loggedInUser)
        {
            // This must run first, because every following line reads designer-created controls
            // such as ucTransMultiPanel and the step panels.
            InitializeComponent();
            // The steps go where the designer placed ucTransMultiPanel (the base's step area is laid out for
            // its own smaller form), and Back/Next, OK and Cancel to the corner of the designer's size.
            _pTransGroupBox1.Bounds = ucTransMultiPanel.Bounds;
            // The designer panel is hidden once its bounds have been copied, and the step area
            // takes its place.
            ucTransMultiPanel.Visible = false;
            // Runs after the step area has its new bounds and before any step is added.
            ReSetDisplayParameters();
            m_userLogin = userLogin;
            m_loggedInUser = loggedInUser;
            // Users must be initialised before UserDatabase is read on the next line.
            userLogin.EnsureInitializeUsers();
            m_userDatabase = userLogin.UserDatabase;
            m_oldDatabaseState = m_userDatabase.SaveState();
            // One recorder collects the messages from both permission loads.
            Recorder msgs = new Recorder();
            m_oldPermissions = Permissions.Load(msgs);
            m_currentPermissions = Permissions.Load(msgs);
            // A separate list, so users added or removed in the wizard change this list and not
            // the collection GetAllUsers returned.
            m_currentUsers = new List<User>(Users.Instance().GetAllUsers());
            foreach (User user in m_currentUsers)
            {
                // The same users keyed by ID; SortedDictionary.Add throws on a repeated key, so
                // two users with one ID stop the wizard from being built.
                m_oldUserByID.Add((int)user.ID, user);
            }
            // The ID that a newly added user would get.
            m_nextUserID = Users.Instance().GetNextAvailableID();
            m_biometricLoginIsAvailable = userLogin.HasBiometricReader;

            // Each of the five keys maps to its localized string.
            m_text.Add("@Failed", Str.Failed.Operation);
            m_text.Add("@Finished", Str.Finished.Dflt);
            m_text.Add("@Manage Users", Str.Manage_Users.Dflt);
            m_text.Add("@The name must not be empty.", Str.The_name_must_not_be_empty_.Dflt);
            m_text.Add("@This name is reserved.", Str.This_name_is_reserved_.Dflt);

            // Steps are added in wizard order: users, name, password, biometric login, select
            // finger, read finger, permissions, finished; each title comes from the designer's
            // label for that panel.
            AddStep(panelUsers, lblPanelUsers.Text);
            AddStep(panelUserName, lblPanelUserName.Text);
            AddStep(panelPassword, lblPanelPassword.Text);
            AddStep(panelBiometricLogin, lblPanelBiometricLogin.Text);
            AddStep(panelSelectFinger, lblPanelSelectFinger.Text);
            AddStep(panelReadFinger, lblPanelReadFingers.Text);
            AddStep(panelPermissions, lblPanelPermissions.Text);
            AddStep(panelFinished, lblPanelFinished.Text);
            // Each step is initialised only after all eight have been added, in the same order.
            InitUsersStep();
            InitUserNameStep();
            InitPasswordStep();
            InitBiometricLoginStep();
            InitSelectFingerStep();
            InitReadFingerStep();
            InitPermissionsStep();
            InitFinishStep();

            // Assigned through the property so SetDynamicText runs before the users step opens;
            // the logged-in user is the first one selected.
            _SelectedUser = loggedInUser;
            OpenUsersStep();
        }
    }
}
