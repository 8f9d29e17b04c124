/*
 * Shows the logged-in user's name, or a localized "Log In" caption, on a TransMenu button. With no
 * user name, and outside lane-only mode, a left press and its release raise LoginPressed instead
 * of opening the drop-down. With a user name, the drop-down lists the Menu entries that the
 * current user's permissions allow. Text is localized when the control is constructed and again on
 * each language change, and that step also rebuilds the menu. If the auto-login setting is on, a
 * left press only shows a message that logins are disabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Environment;
using ImageLib;
using Misc.Attributes;
using Misc.Collections;
using Misc.Diagnostics;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.Intellispec;
using PermissionsLib;
using PopupDialogLib;
using Selmerix.Localization;
using GUIElementsLib;

namespace OverviewControlsLib
{
    public class LoginControl : TransMenu
    {
        #region Menu Enumeration
        /// <summary>
        /// RebuildMenu walks these values in order and adds each display name as a string item. A
        /// member with a permission attribute is listed only if the current user holds at least one
        /// of its permissions, or in lane-only mode.
        /// </summary>
        public enum Menu
        {
            [EnumItemDisplayName(1019, 0, "@Logout")]
            Logout,
            [EnumItemDisplayName(1020, 0, "@Switch User")]
            SwitchUser,
            [EnumItemDisplayName(1021, 0, "@Change Password")]
            ChangePassword,
            [EnumItemDisplayName(1022, 0, "@Manage Users")]
            [PermitWithAnyOfPermissions(Permission.PART_PROGRAM_maintain)]
            ManageUsers,
            [EnumItemDisplayName(1023, 0, "@Export Users")]
            [PermitWithAnyOfPermissions(Permission.PART_PROGRAM_maintain)]
            ExportUsers,
            [EnumItemDisplayName(1024, 0, "@Import Users")]
            [PermitWithAnyOfPermissions(Permission.PART_PROGRAM_maintain)]
            ImportUsers,
            [PermitWithAnyOfPermissions(Permission.PART_PROGRAM_maintain)]
            [EnumItemDisplayName(1025, 0, "@Manage Permissions")]
            ManagePermissions,
            [PermitWithAnyOfPermissions(Permission.LOGIN_whenLocked)]
            [EnumItemDisplayName(1026, 0, "@Setup Auto Logout")]
            AutoLogoutSetup
        }
        #endregion

        #region Events
        public event EventHandler LoginPressed;
        #endregion

        #region Member Variables
        private string _UserName;
        private readonly Dictionary<String, String> m_text = new Dictionary<string, string>();
        /// <summary>
        /// Set by a left press while nobody is logged in, so the matching release raises
        /// LoginPressed rather than going to the drop-down logic.
        /// </summary>
        private bool _LoginMouseIsDown;
        #endregion

        #region Properties
        public string UserName
        {
            get { return _UserName; }
            // Repaints because painting chooses between the user name and the log-in caption.
            set { _UserName = value; Invalidate(); }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Rebuilds the drop-down items for the current user. An entry without a permission
        /// attribute is always added, and lane-only mode adds every entry. The selection is reset
        /// to -1 so no entry starts out selected.
        /// </summary>
        public void RebuildMenu()
        {
            User user = Users.Instance().FindUser(CurrentUser._UserName);

            Items.Clear();

            // Now, add the rest...
            foreach (Menu menu in Enum.GetValues(typeof(Menu)))
            {
                PermitWithAnyOfPermissionsAttribute permissions = menu.EnumGetItemAttribute<PermitWithAnyOfPermissionsAttribute>();

                bool allowed = true;
                if (permissions != null)
                {
                    allowed = false;

                    // The first permission the user holds is enough. An attribute with an empty
                    // permission list leaves the entry hidden unless lane-only mode is on.
                    foreach (Permission permission in permissions._Permissions)
                    {
                        if (Permissions.Instance().HasPermission(user, permission))
                        {
                            allowed = true;
                            break;
                        }
                    }
                }

                if (allowed || GlobalSettings.IsLaneOnly)
                {
                    string name = menu.EnumGetItemDisplayName();
                    Items.Add(name);
                }
            }

            Items._SelectedIndex = -1;
        }
        #endregion
        #region Private CLR Types

        #region Private Member Functions
        /// <summary>
        /// Raises LanguageSettingsChanged when the language changes. The constructor subscribes to
        /// it, which triggers the retranslation and menu rebuild.
        /// </summary>
        private LanguageListener m_languageListener = new LanguageListener();
        private void Event_LanguageSettingsChanged(object sender, EventArgs e)
        {
            ReSetText();
        }

        private void SetText()
        {
            // In the designer no localization runs, so the text dictionary stays empty.
            if (RuntimeUtils.IsDesignTime())
            {
                return;
            }

            m_text.Clear();

            // The key first maps to itself, and ReSetText then replaces it with the translated
            // text.
            m_text.Add("@Log In", "@Log In");
      

            ReSetText();
        }

        private void ReSetText()
        {
            // Language events may come from another thread. Because this method touches Items and
            // repaints, it reposts itself to the UI thread with BeginInvoke.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ReSetText));
                return;
            }

            // After the caption is translated, the menu is rebuilt so its entries are read again
            // from EnumGetItemDisplayName.
            m_text["@Log In"] = ((Selmerix.Localization.Msg)Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Log_In.Dflt)).ToTranslatedString();

            RebuildMenu();

            Invalidate();
        }

        /// <summary>
        /// Formats the stored text for sKey with args through TextHelper.
        /// </summary>
        private string GetText(string sKey, params object[] args)
        {
            return TextHelper.Format(m_text, sKey, args);
        }

        /// <summary>
        /// Moves to the UI thread if needed, then shows a popup saying logins are disabled,
        /// followed by two blank lines.
        /// </summary>
        private void DisplayVisionEngineeringMessage()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(DisplayVisionEngineeringMessage));
                return;
            }

            var msg = new RecursiveMsgList();
            msg.Add(Selmerix.Localization.Msg.S("You are in forced engineering mode.  Logins are disabled"));
            msg.Add(SpacingMsg.NewLine);
            msg.Add(SpacingMsg.NewLine);
            PMessageBox.Show(msg);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Fixes the size at 221x41 and gives the base class the login images it needs for
        /// painting. Localization runs before the language event is subscribed.
        /// </summary>
        public LoginControl()
        {
            _UserName = "";
            Size = new Size(221, 41);
            m_UnpressedImage = ImageLib.OverviewBitmaps.Login;
            m_PressedImage = ImageLib.OverviewBitmaps.Login_pressed;
            Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont16;


            SetText();
            m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
        }
        #endregion

        #region Overriden Functions
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    Environment.Environment.readFromRegistry();
                    if (SeriesV.Startup.AutoLogIn.On)
                    {
                        DisplayVisionEngineeringMessage();  
                    }
                    else if (_UserName.Length == 0 && !GlobalSettings.IsLaneOnly)
                    {
                        _LoginMouseIsDown = true;
                        Invalidate();
                    }
                    else
                    {
                        // Clearing the selection before the base class opens the drop-down makes
                        // the list start with nothing selected. Because the stored index is then
                        // -1, choosing any entry, even the same one as before, counts as a change
                        // and raises MenuSelected when the list closes.
                        Items._SelectedIndex = -1;
                        base.OnMouseDown(e);
                    }
                }
            }
            catch (Exception eee)
            {
                // The handler decides whether the exception is rethrown; a rethrow keeps the
                // original stack.
                if (DefaultExceptionHandler.Handle(eee)) throw;
            }
        }


        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Only a release that follows this control's own login press raises
                    // LoginPressed; every other left release goes to the base class.
                    if (_LoginMouseIsDown)
                    {
                        _LoginMouseIsDown = false;
                        this.Invalidate();

                        if (LoginPressed != null)
                        {
                            LoginPressed(this, new EventArgs());
                        }
                    }
                    else
                    {
                        base.OnMouseUp(e);
                    }
                }
            }
            catch (Exception eee)
            {
                if (DefaultExceptionHandler.Handle(eee)) throw;
            }
        }


        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Mouse moves are ignored while nobody is logged in.
            if (_UserName.Length != 0)
            {
                base.OnMouseMove(e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // The control paints itself unless a user is logged in and the drop-down is open;
                // in that case the base class draws the pressed image with the selected text. The
                // pressed branch below runs only when m_MouseIsDown is set with no user name,
                // which lane-only mode allows.
                if (_UserName.Length == 0 || !m_MouseIsDown)
                {
                    Graphics graphics = e.Graphics;

                    const int TEXT_X = 4;
                    const int TEXT_Y = 10;

                    if (m_MouseIsDown)
                    {
                        graphics.DrawImage(ImageLib.OverviewBitmaps.Login_pressed, new System.Drawing.Rectangle(0, 0, this.Width, this.Height));
                    }
                    else
                    {
                        graphics.DrawImage(ImageLib.OverviewBitmaps.Login, new System.Drawing.Rectangle(0, 0, this.Width, this.Height));
                    }

                    SolidBrush shadowBrush = new SolidBrush(Color.Black);
                    if (_UserName.Length == 0)
                    {
                        // TEXT_Y is passed as x and TEXT_X as y, so the text starts at (10, 4).
                        graphics.DrawString(GetText("@Log In"), Font, shadowBrush, TEXT_Y, TEXT_X);
                    }
                    else
                    {
                        graphics.DrawString(_UserName, Font, shadowBrush, TEXT_Y, TEXT_X);
                    }

                    shadowBrush.Dispose();
                }
                else
                {
                    base.OnPaint(e);
                }
            }
            catch (Exception eee)
            {
                if (DefaultExceptionHandler.Handle(eee)) throw;
            }
        }
        #endregion
        #endregion
    }
}
