/*
 * A login button that doubles as a user menu. With no user name and not lane-only, a left click is
 * tracked from OnMouseDown to OnMouseUp and raises LoginPressed, and the control paints its Login
 * bitmap with the translated Log In text. Otherwise clicks go to the TransMenu base, whose Items
 * RebuildMenu fills from the Menu enum filtered by the current user's permissions. A language
 * change reloads the text and rebuilds the menu on the UI thread. When the AutoLogIn setting read
 * from the registry is on, a click only shows a message that logins are disabled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Misc.Attributes;
using Misc.GUI;
using Misc.Intellispec;
using PermissionsLib;
using Misc.Enumerations;
using Misc.Exceptions;
using Selmerix.Localization;
using Misc.Diagnostics;

namespace OverviewControlsLib
{
    public class LoginControl : TransMenu
    {
        #region Properties
        /// <summary>
        /// Declaration order sets menu order. Values without a permission attribute are offered to
        /// every user; the others need at least one listed permission.
        /// </summary>
        public enum Menu
        {
            [EnumItemDisplayName(1019, 0, "@Logout")]
            Logout,

            [EnumItemDisplayName(1020, 0, "@Switch User")]
            SwitchUser,

            [EnumItemDisplayName(1021, 0, "@Change Password")]
            ChangePassword,

            [PermitWithAnyOfPermissions(Permission.ManageUsers)]
            [EnumItemDisplayName(1022, 0, "@Manage Users")]
            ManageUsers,

            [PermitWithAnyOfPermissions(Permission.ManageUsers)]
            [EnumItemDisplayName(1023, 0, "@Export Users")]
            ExportUsers,

            [PermitWithAnyOfPermissions(Permission.ManageUsers)]
            [EnumItemDisplayName(1024, 0, "@Import Users")]
            ImportUsers,

            [PermitWithAnyOfPermissions(Permission.ManageUsers)]
            [EnumItemDisplayName(1025, 0, "@Manage Permissions")]
            ManagePermissions,

            [PermitWithAnyOfPermissions(Permission.AutoLogoutSetup)]
            [EnumItemDisplayName(1026, 0, "@Setup Auto Logout")]
            AutoLogoutSetup,
        }
        #endregion
        #region Local Variables
        private string _UserName;
        readonly private Dictionary<string, string> m_text = new Dictionary<string, string>();
        private LanguageListener m_languageListener = new LanguageListener();
        #endregion

        #region Events
        public event EventHandler LoginPressed;

        #endregion
        #region Properties

        #region PassComment
        public string UserName
        {
            get { return _UserName; }
            set
            {
                _UserName = value;
                Invalidate();
            }
        }
        #endregion

        #endregion
        #region Methods
        public void RebuildMenu()
        {
            RebuildMenu(false);
        }

        /// <summary>
        /// Walks every Menu value and adds its display name to Items when allowed. fromDiscovery
        /// restricts the menu to Logout and Switch User. For example, with fromDiscovery true, a
        /// user holding ManageUsers still sees only those two entries.
        /// </summary>
        public void RebuildMenu(bool fromDiscovery)
        {
            // The permission checks below are made against this user.
            User user = Users.Instance().FindUser(CurrentUser._UserName);

            Items.Clear();

            foreach (Menu menu in Enum.GetValues(typeof(Menu)))
            {
                PermitWithAnyOfPermissionsAttribute permitWithAnyOfPermissionsAttribute = EnumGUITools.EnumGetItemAttribute<PermitWithAnyOfPermissionsAttribute>(menu);

                bool hasPermission = true;
                // Stops at the first permission the user holds, since any single one is enough.
                if (permitWithAnyOfPermissionsAttribute != null)
                {
                    hasPermission = false;
                    foreach (Permission permission in permitWithAnyOfPermissionsAttribute._Permissions)
                    {
                        if (Permissions.Instance().HasPermission(user, permission))
                        {
                            hasPermission = true;
                            break;
                        }
                    }
                }

                bool mustHide = true;
                // Lane-only mode skips the permission result, so every value remains a candidate
                // and only the fromDiscovery rule can hide it.
                if (hasPermission || GlobalSettings.IsLaneOnly)
                {
                    mustHide = fromDiscovery && menu != Menu.Logout && menu != Menu.SwitchUser;
                }

                if (mustHide == false)
                {
                    string displayName = EnumGUITools.EnumGetItemDisplayName(menu);
                    Items.Add(displayName);
                }
            }

            // Leaves no entry selected after the list is replaced.
            Items._SelectedIndex = -1;
        }

        #region Construction

        public LoginControl()
        {

            _UserName = "";
            Size = new Size(221, 41);

            // Images are requested by theme name, with the built-in bitmap as the second argument.
            m_UnpressedImage = ThemesHelper.GetSixiImage("Login", OverviewBitmaps.Login);
            m_PressedImage = ThemesHelper.GetSixiImage("Login_pressed", OverviewBitmaps.Login_pressed);
            Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont16;
            // Runs the first text load and menu build before the language listener is hooked up.
            SetText();
            m_languageListener.LanguageSettingsChanged += new EventHandler(Event_LanguageSettingsChanged);
        }

        void Event_LanguageSettingsChanged(object sender, EventArgs e)
        {
            ReSetText();
        }

        private void SetText()
        {
            // At design time no text is loaded and no menu is built.
            if (RuntimeUtils.IsDesignTime())
            {
                return;
            }
            m_text.Clear();
            m_text.Add("@Log In", "@Log In");
            ReSetText();
        }
        private void ReSetText()
        {
            // Language events may arrive off the UI thread, so the work is posted back to the
            // control's thread before touching text, Items or painting.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ReSetText));
                return;
            }

            // The stored "@Log In" key keeps its name; only its value is replaced with the current
            // translation.
            m_text["@Log In"] = Msg.F(Str.Log_In.Dflt).ToTranslatedString();

            // Menu entries are translated display names, so they are rebuilt with the new
            // language.
            RebuildMenu();

            Invalidate();
        }

        private string GetText(string sKey, params object[] args)
        {
            // Looks the key up in m_text and formats it with args.
            return TextHelper.Format(m_text, sKey, args);
        }

        private void DisplayVisionEngineeringMessage()
        {
            // Posted to the UI thread because the message box must be shown from the control's
            // thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(DisplayVisionEngineeringMessage));
                return;
            }
            RecursiveMsgList msgs = new RecursiveMsgList();
            msgs.Add(Msg.S(Str.You_are_in_forced_engineering_mode_Logins_are_disabled_.Dflt));
            msgs.Add(SpacingMsg.NewLine);
            msgs.Add(SpacingMsg.NewLine);
            

            PopupDialogLib.PMessageBox.Show(msgs);
        }
        #endregion

        #region Paint
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Settings are read again on every click, so a change to AutoLogIn takes
                    // effect without a restart.
                    Environment.Environment.readFromRegistry();
                    
                    if (Environment.SeriesV.Startup.AutoLogIn.On)
                    {
                        DisplayVisionEngineeringMessage();
                        return;
                    }

                    // Logged out and not lane-only: the press is only recorded and repainted here,
                    // and the login itself fires on mouse up. In every other case the base menu
                    // handles the click with its selection cleared.
                    if (_UserName.Length == 0 && GlobalSettings.IsLaneOnly == false)
                    {
                        _LoginMouseIsDown = true;
                        Invalidate();
                        return;
                    }
                    else
                    {
                        Items._SelectedIndex = -1;
                        base.OnMouseDown(e);
                    }
                }
            }
            catch (Exception ex)
            {
                // Handle decides whether the exception is rethrown; when it returns false the
                // click is dropped.
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Set only by a left press while logged out, so OnMouseUp can tell a login click from a
        /// menu click.
        /// </summary>
        private bool _LoginMouseIsDown = false;
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // A login click raises LoginPressed and returns without passing the release to
                    // the base menu.
                    if (_LoginMouseIsDown)
                    {
                        _LoginMouseIsDown = false;
                        Invalidate();
                        if (LoginPressed != null)
                        {
                            LoginPressed(this, new EventArgs());
                        }
                        return;
                    }
                    base.OnMouseUp(e);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Hover handling for the menu runs only when a user name is shown.
            if (_UserName.Length != 0)
                base.OnMouseMove(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Logged in with the mouse held down, the base class paints the pressed menu
                // state. Every other case is painted below.
                if (_UserName.Length != 0 && m_MouseIsDown)
                {
                    base.OnPaint(e);
                    return;
                }

                Graphics g = e.Graphics;
                int textY = 4;
                int textX = 10;

                // The pressed or unpressed login bitmap is stretched over the whole control.
                if (m_MouseIsDown)
                    g.DrawImage(ThemesHelper.GetSixiImage("Login_pressed", OverviewBitmaps.Login_pressed), 
                        new Rectangle(0, 0, Width, Height));
                else
                    g.DrawImage(ThemesHelper.GetSixiImage("Login", OverviewBitmaps.Login),
                        new Rectangle(0, 0, Width, Height));
                using (SolidBrush br = new SolidBrush(ThemesHelper.PelbezoBlueText))
                {
                    // Text is drawn at (10, 4): the translated Log In prompt when no user is set,
                    // otherwise the user name. It uses the themed colour in Is6i and black
                    // otherwise.
                    if (_UserName.Length == 0)
                        g.DrawString(GetText("@Log In"), Font,
                            ThemesHelper.Is6i ? br : Brushes.Black, textX, textY);
                    else
                        g.DrawString(_UserName, Font,
                            ThemesHelper.Is6i ? br : Brushes.Black, textX, textY);
                }

            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }
        #endregion
        #endregion
    }
}
