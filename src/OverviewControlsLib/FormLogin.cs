using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Threading;
using System.Windows.Forms;
using Misc;
using Misc.Collections;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Selmerix.Localization;
using Str = Selmerix.Localization.Str;
using StrID = Selmerix.Localization.StrID;
using Timer = System.Timers.Timer;
using PopupDialogLib;

namespace OverviewControlsLib
{
    /// <summary>
    /// Login form.
    /// </summary>
    public partial class FormLogin : PopupDialogLib.PShadowForm
    {
        #region Data

        /// <summary>
        /// Is set to a new valid value when a biometric login happens. The user logged in using the biometric reader
        /// will be the user name returned from GetUserName(). If both this property and GetUserName return a value, 
        /// then you should use the buiometric user name,as that is supposedly the logged in guy who interacted with the
        /// scanner last. The return value is name of the user from the user id, while GetUserName returns name from
        /// cmbUserNames drop down
        /// </summary>
        private string m_sOverridingBiometricUser;
        /// <summary>
        /// when the user levitates a finger on the biometric reader only one time is this form supposed to close itself
        /// </summary>
        private bool m_isNotifiedOnceOfBiometricLogin;
        /// <summary>
        /// Maps text ids to text.
        /// </summary>
        private readonly StrDict m_text = new StrDict();
        #endregion

        #region Methods

        /// <summary>
        /// Name of the selected user
        /// </summary>
        /// <returns></returns>
        public string GetUserName()
        {
            return cmbUserName.SelectedItem as string;
        }

        /// <summary>
        /// Get password
        /// </summary>
        /// <returns>password entered</returns>
        public string GetPassword()
        {
            return textBoxPassword.Text;
        }

        /// <summary>
        /// retrieve the overriding biometric user name, who likely logged in using the fingerprint scanner. The biometric
        /// user name is contained in the database UserID table, and thus may not match the name in the drop down cmbUserNames
        /// the overiding biometric name is likely found in m_sOverridingBiometricUser
        /// </summary>
        /// <returns></returns>
        public string GetOverridingBiometricUser()
        {
            return m_sOverridingBiometricUser;
        }

        /// <summary>
        /// Close this form (actually you return leaving the dialog box closing, if the <paramref name="whichUser"/>
        /// can be properly processed)
        /// </summary>
        /// <param name="whichUser">if more than once clicks have been detected by the finger print scanner then ignore it</param>
        public void NotifyUserLoggedInUsingBiometricReader(Misc.Intellispec.User whichUser)
        {
            try
            {
                // Reader notifications may arrive on a thread other than the UI thread.
                // BeginInvoke queues the call and returns at once, so the caller never waits for
                // the dialog to react.
                if (this.InvokeRequired)
                {
                    // re-invoke on the thread that created the form so that the UI can be manipulated
                    Action<User> d = NotifyUserLoggedInUsingBiometricReader;
                    BeginInvoke(d, whichUser);
                    return;
                }

                // can happen if the user is standing on the finger print reader
                // for longer than the TIMEBASETOIGNOREFINGERPRINTSECONDS seconds
                if (m_isNotifiedOnceOfBiometricLogin)
                {
                    return;
                }
                // The flag is set before the form state is checked. A notification that arrives
                // before the form is created, or after it has closed, still uses up the single
                // allowed notification.
                m_isNotifiedOnceOfBiometricLogin = true;

                // The dialog only reacts while it is on screen and no result has been chosen yet.
                // Setting DialogResult on a modal form closes it.
                if (this.Created && !IsDisposed && DialogResult == DialogResult.None)
                {
                    // The comparison is ordinal and case-sensitive, and a missing selection counts
                    // as "". When the names match, the override stays null and the caller uses
                    // GetUserName instead.
                    if (!String.Equals(whichUser.Name, GetUserName() ?? "", StringComparison.Ordinal))
                    {
                        // if the m_sOverridingBiometricUser ends up being non-null and not the
                        // name of the user found in the user name drop down, then by default the 
                        // biometric user will have precedence over the currently entered user name
                        m_sOverridingBiometricUser = (whichUser.Name ?? "");
                    }

                    // The dialog closes with Cancel, not OK. The caller tells a reader login apart
                    // by calling GetOverridingBiometricUser.
                    DialogResult = DialogResult.Cancel;
                }
            }
            catch (Exception ex)
            {
                // The handler decides whether the exception is rethrown or swallowed.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        #endregion

        #region ctors

        /// <summary>
        /// Create a login form.
        /// </summary>
        /// <param name="users">Users that may log in. User name and password as entered must
        /// exist in this sequence of users.</param>
        /// <param name="selectUserName">The user to select in the drop down. Can be null/empty.</param>
        public FormLogin(IEnumerable<User> users , string selectUserName)
        {
            InitializeComponent();
            // The disabled-character list is cleared again after InitializeComponent, so every key
            // stays usable for the password.
            keyboardControl1._DisabledCharacters = "";
            SetText();  
            // On-screen key presses are typed into the password box.
            keyboardControl1.TargetControl = textBoxPassword;

            int indexOfSelectedUser = -1;

            foreach (var user in users)
            {
                cmbUserName.Items.Add(user.Name);
                // string.Equals compares ordinally, so the match is case-sensitive. With duplicate
                // names the last match wins; for users A, B, A and selectUserName "A", the index
                // is 2.
                if (string.Equals(user.Name, selectUserName))
                {
                    indexOfSelectedUser = cmbUserName.Items.Count - 1;
                }
            }

            // If nothing matches, the first user is selected. With no users the index stays -1 and
            // GetUserName returns null.
            if (indexOfSelectedUser >= 0)
            {
                cmbUserName.SelectedIndex = indexOfSelectedUser;
            }
            else if (cmbUserName.Items.Count > 0)
            {
                cmbUserName.SelectedIndex = 0;
            }

            // MoveHandle lets the operator drag the form by its title. The instance is not kept in
            // a field.
            new MoveHandle( lblTitle , Color.Red );
        } // ctor

        #endregion

        #region Multilingual

        /// <summary>
        /// Set page text.
        /// </summary>
        private void SetText()
        {
            // Clearing first lets SetText run more than once without adding duplicate keys.
            m_text.Clear();
            m_text.Add( "@Log In"   , Str.Log_In .Dflt );
            m_text.Add( "@Password" , Str.Password.Dflt );
            m_text.Add( "@User Name", Str.User_Name.Dflt );
            ReSetText();
        }

        /// <summary>
        /// Re-set page text.
        /// </summary>
        private void ReSetText()
        {
            // The chained assignment gives the title label and the window caption the same text.
            lblTitle                          .Text = 
            Text                                    = GetText( "@Log In" );
            lblCaptlPassword                  .Text = GetText( "@Password" );
            lblCaptUserName                   .Text = GetText( "@User Name" );
        } 

        /// <summary>
        /// Get translated text.
        /// </summary>
        /// <param name="sKeyFormat">Key for the 'm_text' dictionary.</param>
        /// <param name="args">Any args to pass to GetText. Otherwise, just passes 'sKeyFormat' to the dictionary.</param>
        /// <returns>Translated text.</returns>
        private string GetText( string sKeyFormat , params Selmerix.Localization.ArgBase[] args )
        {
            return m_text.GetText( sKeyFormat , args );
        } 

        #endregion

        #region Event Handlers

        /// <summary>
        /// Enter was pressed.
        /// </summary>
        private void Event_keyboardControl1_EnterPressed( object sender , CancelEventArgs e )
        {
            OnOK();    
        }

        /// <summary>
        /// Key pressed in the password text box.
        /// </summary>
        private void textBoxPassword_KeyDown( object sender , KeyEventArgs e )
        {
            // Keys.Return and Keys.Enter have the same value, so this test matches the same key
            // twice.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
            {
                OnOK() ;
                return;
            }
            
            if (e.KeyCode == Keys.Escape)
            {
                OnCancel() ;
            }
        }

        /// <summary>
        /// Just after the dialog is shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // select the password - if a biometric login occurs this page wont even 
            // be seen in half a second, maybe less
            textBoxPassword.Select();


        } // OnShown 

        /// <summary>
        /// After the form has closed, signal that the keyboard login has exited.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // This is a named system event, so another process can wait on it. AutoReset wakes a
            // single waiter. If no other handle is open, the event disappears together with its
            // signal when it is disposed here.
            using (EventWaitHandle exitedEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "KeyboardLoginExitedEvent"))
            {
                exitedEvent.Set();
            }
        } // OnClosed

        /// <summary>
        /// OK button.
        /// </summary>
        private void OnOK()
        {
            // Setting DialogResult on a modal form closes it, and the caller reads the value.
            DialogResult = DialogResult.OK; // causes form to close
        }

        /// <summary>
        /// Cancel button
        /// </summary>
        private void OnCancel()
        {
            DialogResult = DialogResult.Cancel; // causes form to close
        }

        /// <summary>
        /// Click next/back/previous.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked( object sender , ControlButtonClickedEventArgs e )
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        OnCancel();
                        break;

                    case ControlButton.Ok:
                        OnOK();
                        break;


                    case ControlButton.Clear:
                    case ControlButton.Help:
                    case ControlButton.Apply:
                    case ControlButton.Next:
                    default:
                        // Only Ok and Cancel are shown. Any other button reaches the exception
                        // handler instead of being ignored.
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        #endregion

        #region Page layout

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e"></param>
        override protected void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            DoLayout();
        } 

        /// <summary>
        /// Layout page.
        /// </summary>
        private void DoLayout()
        {
            // set the pref size of the title
            int prefClientWidth = 
                (
                   Padding.Left
                 +         lblTitle.Margin.Left
                 + lblTitle.GetPreferredSize().Width
                 +         lblTitle.Margin.Right
                 + Padding.Right
                );

            // adjust if needed for narrowest width
            int clientWidth = Width;
            // The width becomes the largest of the title, keyboard and panel needs. With zero
            // padding, the keyboard needs 42 + 954 + 45 = 1041, which matches the designer's
            // client width.
            if (clientWidth < prefClientWidth)
                clientWidth = prefClientWidth;

            // adjust if needed for narrowest width
            int needClientWidth = 
                (
                   Padding.Left
                 +   keyboardControl1.Margin.Left
                 +   keyboardControl1._NeedsSize.Width
                 +   keyboardControl1.Margin.Right
                 + Padding.Right
                );

            if (clientWidth < needClientWidth)
                clientWidth = needClientWidth;

            // adjust if needed for narrowest width
            int tlPanelClientWidth =
                (
                     Padding.Left
                   +   tlNameAndPassword.Margin.Left
                   +   tlNameAndPassword.Width
                   +   tlNameAndPassword.Margin.Right
                   + Padding.Right
                );

            if (clientWidth < tlPanelClientWidth)
                clientWidth = tlPanelClientWidth;

            // lay out vertically
            int y;

            // The steps must stay in this order: each Top is computed from the Bottom of the
            // control placed just before it.
            y   = lblTitle.Bottom
                + lblTitle.Margin.Bottom 
                + tlNameAndPassword.Margin.Top;

            tlNameAndPassword.Top = y;

            y   = tlNameAndPassword.Bottom
                + tlNameAndPassword.Margin.Bottom 
                +    keyboardControl1.Margin.Top;

            keyboardControl1.Top = y;

            // The height is summed from margins and the keyboard's _NeedsSize, not from the
            // keyboard's current Bottom. This way it still holds if the keyboard's actual height
            // differs.
            int  clientHeight =
                (
                    lblTitle.Bottom
                    + lblTitle.Margin.Bottom 
                    + tlNameAndPassword.Margin.Top
                    + tlNameAndPassword.Height
                    + tlNameAndPassword.Margin.Bottom
                    + keyboardControl1.Margin.Top
                    +    keyboardControl1._NeedsSize.Height
                    +    keyboardControl1.Margin.Bottom
                    + ucControlButtons.Margin.Top
                    + ucControlButtons.Height
                    + ucControlButtons.Margin.Bottom
                    + Padding.Bottom
                );

            LayoutHelper.PlaceOnScreen(this, clientWidth, clientHeight);
            // This runs after PlaceOnScreen, so the title is laid out at the final form width.
            lblTitle.PerformLayoutAsTitleLabel();
        } // DoLayout

        #endregion

        #region Dispose

        /// <summary>
        /// Dispose of components.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The flag makes a second Dispose call do nothing here. base.Dispose still runs every
            // time.
            if( !disposed )
            {
                if( disposing )
                {
                    if( components != null )
                        components.Dispose();
                    // The child controls are disposed explicitly, in addition to the components
                    // container.
                    if( keyboardControl1 != null ) keyboardControl1.Dispose();
                    if( lblCaptUserName  != null ) lblCaptUserName .Dispose();
                    if( lblCaptlPassword != null ) lblCaptlPassword.Dispose();
                    if( textBoxPassword != null ) textBoxPassword.Dispose();
                    if( cmbUserName  != null ) cmbUserName .Dispose();
                    if( tlNameAndPassword != null ) tlNameAndPassword.Dispose();
                }
                disposed = true;
            }

            base.Dispose( disposing );
        } 

        #endregion
    }
}
