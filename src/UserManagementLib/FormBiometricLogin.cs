using System;
using Selmerix.Localization;
using PopupDialogLib;
using Misc.GUI;

namespace UserManagementLib
{
	/// <summary>
	/// Summary description for FormBiometricLogin.
	/// </summary>
	public partial class FormBiometricLogin : PShadowForm
	{
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        public FormBiometricLogin()
		{
			// InitializeComponent must run before SetText, because SetText writes to lblTitle,
			// which is created there.
			InitializeComponent();
            SetText();
		}

        #endregion

        #region Multilingual

        /// <summary>
        /// set page text
        /// </summary>
        private void SetText()
        {
            // The title label and the window caption always show the same translated text.
            lblTitle.Text = this.Text = Msg.F(Str.Biometric_Login.Dflt).ToTranslatedString();
        }

        #endregion

        #region Page layout

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        /// <summary>
        /// Layout page
        /// </summary>
        private void DoLayout()
        {
            // The form is placed using its current size, since nothing here measures the contents.
            LayoutHelper.PlaceOnScreen(this, Width, Height);
        }

        #endregion
    }

}
