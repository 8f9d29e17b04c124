/*
 * A password-change dialog with three masked boxes for the old, new and confirmed password, an
 * on-screen keyboard, and Back and OK buttons. Clicking a box makes it the keyboard's target.
 * Enter on the keyboard moves the target from the old box to the new box to the confirm box, and
 * Enter on the confirm box tries to accept. Accepting only checks that the new and confirm entries
 * match before setting DialogResult to OK. The caller then reads the entries through
 * GetOldPassword and GetNewPassword.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using Selmerix.Localization;
using Misc.GUI;
using Misc.Exceptions;

using PopupDialogLib;

namespace System_Overview
{
    public partial class FormChangePassword : PShadowForm
    {
        /// <summary>
        /// Maps each key to its default text; SetText refills it and ReSetText reads from it.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        public FormChangePassword()
        {
            InitializeComponent();
            kbd._DisabledCharacters = "";
            SetText();

            // The keyboard starts out typing into the old-password box, which OnShown also
            // focuses.
            kbd.TargetControl = txtOldPassword;

            new MoveHandle(lblTitle, Color.Red);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        /// <summary>
        /// The width is the largest of the current width and the widths that the title, keyboard
        /// and table each need with their margins and the form padding; e.g. with zero padding and
        /// a keyboard needing 954 wide, 42 + 954 + 45 = 1041.
        /// </summary>
        private void DoLayout()
        {
            // *****************************************************
            // Determine the prefered size of the form,
            // taking into account our requirements,
            // and prefered sizes of our child controls.
            // *****************************************************
            int iPreferedWidth;
            {
                iPreferedWidth =
                    Padding.Left +
                        lblTitle.Margin.Left
                        + lblTitle.GetPreferredSize().Width
                        + lblTitle.Margin.Right +
                    Padding.Right;
            }

            // *****************************************************
            // Set our size to the maximum of the prefered width
            // and our current width.
            // *****************************************************
            int iWidth = Width;
            iWidth = Math.Max(iWidth, iPreferedWidth);

            iPreferedWidth =
                Padding.Left +
                    kbd.Margin.Left
                    + kbd._NeedsSize.Width
                    + kbd.Margin.Right +
                Padding.Right;

            iWidth = Math.Max(iWidth, iPreferedWidth);

            iPreferedWidth =
                Padding.Left +
                    tlPassword.Margin.Left
                    + tlPassword.Width
                    + tlPassword.Margin.Right +
                Padding.Right;

            iWidth = Math.Max(iWidth, iPreferedWidth);

            // Stacks the table under the title, then the keyboard under the table, with each gap
            // equal to the two adjoining margins.
            int y = lblTitle.Bottom + lblTitle.Margin.Bottom + tlPassword.Margin.Top;
            tlPassword.Top = y;

            y = tlPassword.Bottom + tlPassword.Margin.Bottom + kbd.Margin.Top;
            kbd.Top = y;

            // Repeats that stack and adds the button strip below; it uses the keyboard's
            // _NeedsSize height, not its current Height, so the form fits what the keyboard asks
            // for.
            int iHeight = 
                  lblTitle.Bottom 
                + lblTitle.Margin.Bottom 
                + tlPassword.Margin.Top 
                + tlPassword.Height 
                + tlPassword.Margin.Bottom 
                + kbd.Margin.Top 
                + kbd._NeedsSize.Height 
                + kbd.Margin.Bottom 
                + ucControlButtons.Margin.Top 
                + ucControlButtons.Height 
                + ucControlButtons.Margin.Bottom 
                + Padding.Bottom
                ;

            // *****************************************************
            // Place the form on the screen where we want it.
            // *****************************************************
            LayoutHelper.PlaceOnScreen(this, iWidth, iHeight);

            lblTitle.PerformLayoutAsTitleLabel();
        }

        private void SetText()
        {
            m_text.Clear();

            // ReSetText looks these entries up by the same keys, so each key string must match
            // exactly.
            m_text.Add("@Change Password", Str.Change_Password.Dflt);
            m_text.Add("@Confirm Password", Str.Confirm_Password.Dflt);
            m_text.Add("@New Password", Str.New_Password.Dflt);
            m_text.Add("@Old Password", Str.Old_Password.Dflt);

            ReSetText();
        }

        private void ReSetText()
        {
            // The title label and the window caption get the same text.
            this.lblTitle.Text = this.Text = GetText("@Change Password");
            this.lblConfirm.Text = GetText("@Confirm Password");
            this.lblNewPassword.Text = GetText("@New Password");
            this.lblOldPassword.Text = GetText("@Old Password");
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            // Any args are passed on for formatted entries; the calls in this file pass none.
            return m_text.GetText(sKeyFormat, args);
        }

        public string GetOldPassword()
        {
            // Returns the raw box text; it is meaningful once the dialog has closed with OK.
            return this.txtOldPassword.Text;
        }

        public string GetNewPassword()
        {
            return this.txtNewPassword.Text;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.txtOldPassword.Select();
        }

        private void OnOK()
        {
            // Only the new and confirm entries are compared; the old password is not checked here.
            // Setting DialogResult on a modal form closes it.
            if (this.txtNewPassword.Text == this.txtConfirm.Text)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // On a mismatch the dialog stays open and keeps the typed text.
                PMessageBox.Show(Msg.S(Str.Password_and_confirmation_do_not_match_.Dflt));
            }
        }

        private void
        OnCancel()
        {
            this.DialogResult = DialogResult.Cancel;
        }
        private void
        Event_txtOldPassword_Click(object sender, EventArgs e)
        {
            this.kbd.TargetControl = this.txtOldPassword;
        }

        private void
        Event_txtNewPassword_Click(object sender, EventArgs e)
        {
            this.kbd.TargetControl = this.txtNewPassword;
        }

        private void
        Event_txtConfirm_Click(object sender, EventArgs e)
        {
            this.kbd.TargetControl = this.txtConfirm;
        }

        private void
        Event_kbd_EnterPressed(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The keyboard's current target decides which step Enter performs.
            if (this.kbd.GetTargetControl() == this.txtOldPassword)
            {
                this.kbd.TargetControl = this.txtNewPassword;
                this.txtNewPassword.Select();
            }
            else if (this.kbd.GetTargetControl() == this.txtNewPassword)
            {
                this.kbd.TargetControl = this.txtConfirm;
                this.txtConfirm.Select();
            }
            else
            {
                this.OnOK();
                // After an accept attempt, typing goes back to the old box, so after a mismatch
                // the user starts again from the top.
                this.kbd.TargetControl = this.txtOldPassword;
                this.txtOldPassword.Select();
            }
        }

        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Back:
                        this.OnCancel();
                        break;
                    case ControlButton.OK:
                        this.OnOK();
                        break;
                    default:
                        // The strip shows only Back and OK, so any other button throws here and
                        // the catch below handles it.
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the handler returns true; otherwise it is
                // swallowed and the dialog stays open.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
    }
}
