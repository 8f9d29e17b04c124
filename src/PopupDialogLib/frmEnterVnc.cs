/*
 * Shows a dialog that collects a remote computer reference, a password and a Small or Large window
 * size, with an on-screen keyboard that types into whichever text box was last entered or clicked.
 * Only the computer reference is validated. Each text change strips its leading whitespace (unless
 * allowed) and runs the validator through UpdateStatus, which enables OK and shows the status
 * message. OK can then be given by the button strip, by Enter from the keyboard control, or by
 * Enter in either text box; Cancel by its button or Escape. OnLoad sizes the form from the space
 * the keyboard control needs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Selmerix.Localization;

using Misc.Intellispec;

using PopupDialogLib;

namespace PopupDialogLib {
	public partial class frmEnterVnc: PopupDialogLib.PShadowForm {
		/// <summary>
		/// Chooses which text box gets the keyboard target in the constructor and the focus with
		/// all text selected in OnShown.
		/// </summary>
		public enum DefaultField { eComputerReference, ePassword }

		//	we use a Selmerix.Localization.StrDict to manage the text strings, which can be easily reloaded if the app language changes.
		readonly StrDict m_text = new StrDict();

		/// <summary>
		/// A null validator is replaced by one that always returns OK, so UpdateStatus can call
		/// m_validator without a null check.
		/// </summary>
		public frmEnterVnc(string computerReference, string password, DefaultField defField, Misc.GUI.TextValidator validator) {
			if (validator == null) {
				validator = delegate(string s) { return Misc.GUI.ValidationResult.OK; };
			}
			// Must be assigned before the text boxes are filled below, because setting
			// txtComputerReference.Text fires Event_txtText_TextChanged, which calls the
			// validator.
			m_validator = validator;

			InitializeComponent();

			SetText();
			// set input control text values - used to restore where input shown when called
			this.txtComputerReference.Text = computerReference ?? "";
			this.txtPassword.Text = password ?? "";

			LoadWindowSizeCombo();
			UpdateStatus();

			// Only has an effect when SeriesVersion.Version is above V5_0; it then gives the
			// keyboard the full disabled set "*?:\/|<>",".
			_AllowDirectoryPathChars = false;

			if (defField == DefaultField.eComputerReference) kbd.TargetControl = this.txtComputerReference;
			else kbd.TargetControl = this.txtPassword;

			m_defField = defField;

			// move by title bar
			new Misc.GUI.MoveHandle(lblTitle, System.Drawing.Color.Red);
		}

		protected override void OnShown(EventArgs e) {
			if (m_defField == DefaultField.eComputerReference) {
				txtComputerReference.Focus();
				txtComputerReference.SelectAll();
			}
			else {
				txtPassword.Focus();
				txtPassword.SelectAll();
			}
			base.OnShown(e);
		}

		// set the target control of the keyboard object when entry control clicked on
		private void txtComputerReference_MouseClick(object sender, MouseEventArgs e) {
			kbd.TargetControl = this.txtComputerReference;
		}
		private void txtPassword_MouseClick(object sender, MouseEventArgs e) {
			kbd.TargetControl = this.txtPassword;
		}

		private void SetText() {
			m_text.Clear();

			m_text.Add("@Large", Str.Large.Image);
			m_text.Add("@Large", Str.Large.WindowsWindow);
			m_text.Add("@Password", Str.Password.Dflt);
			m_text.Add("@Remote Computer", Str.Remote_Computer.Dflt);
			m_text.Add("@Small", Str.Small.Image);
			m_text.Add("@Small", Str.Small.WindowsWindow);
			m_text.Add("@Digital Process Assistant", "`Digital Process Assistant");
			m_text.Add("@Window Size", Str.Window_Size.WindowsWindow);

			this.ReSetText();
		}


		private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args) { return this.m_text.GetText(sKeyFormat, args); }

		/// <summary>
		/// Called off the UI thread, it queues itself with BeginInvoke and returns at once, so the
		/// labels change later, not before the call returns.
		/// </summary>
		private void ReSetText() {
			if (InvokeRequired) {
				BeginInvoke(new System.Action(this.ReSetText));
				return;
			}

			this.lblTitle.Text = this.GetText("@Digital Process Assistant");
			this.lblConnection.Text = TextHelper.AppendColon(this.GetText("@Remote Computer"));
			this.lblPassword.Text = TextHelper.AppendColon(this.GetText("@Password"));
			this.lblWindowSize.Text = TextHelper.AppendColon(this.GetText("@Window Size"));

			// Reloading the combo resets the selection to Small, so a language reload discards a
			// Large choice.
			LoadWindowSizeCombo();
		}

		private void LoadWindowSizeCombo() {
			cmbWindowSize.Items.Clear();
			cmbWindowSize.Items.Add(this.GetText("@Small"));		//	Window Size Index 0
			cmbWindowSize.Items.Add(this.GetText("@Large"));		//	Window Size Index 1
			cmbWindowSize.SelectedIndex = 0;						//	select small as default
		}

		/// <summary>
		/// 0 means Small and 1 means Large, in the order LoadWindowSizeCombo adds them; -1 if
		/// nothing is selected.
		/// </summary>
		public int SizeSelection {
			get { return cmbWindowSize.SelectedIndex; }
			set { cmbWindowSize.SelectedIndex = value; }
		}
		public string ComputerReference { get { return this.txtComputerReference.Text; } }
		public string Password { get { return this.txtPassword.Text; } }

		/// <summary>
		/// Status is refreshed before the base load runs; layout runs after it, once the keyboard
		/// can report its needed size.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			UpdateStatus();
			base.OnLoad(e);
			DoLayout();
		}

		private void DoLayout() {
			//
			//	Layout the bottom control first, without regard for the width of the horizonatal control column.
			//
			//	KeyboardControl2 accommodates its own layout width and height requirements dynamically.
            Size size = kbd._NeedsSize;
			
			// Example: kbd.Top 427, needed height 402 and bottom margin 0 give 829; with zero form
			// padding the button strip adds 14 + 83 + 10 to give 936, which is larger than 829, so
			// 936 is used.
			int nHeightControl = kbd.Top + size.Height + kbd.Margin.Bottom;
			int nHeightForm = nHeightControl + Padding.Bottom;
            int nHeightButton = nHeightControl + ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom + Padding.Bottom;
            int height = nHeightForm > nHeightButton ? nHeightForm : nHeightButton;
			// With zero form padding this is 38 + 954 + 29 = 1021, and the text box width below
			// becomes 1021 - 34 - 38 = 949.
			int width = kbd.Left + size.Width + kbd.Margin.Right + Padding.Right;

			// Width of Text Field
			int nTextBoxWidth = width - this.Padding.Right - txtComputerReference.Margin.Right - txtComputerReference.Left;
			txtComputerReference.Width = nTextBoxWidth;

			// set status text box to same width the text box
			lblStatus.MaximumSize = new Size( nTextBoxWidth, lblStatus.MaximumSize.Height);
 
			Misc.GUI.LayoutHelper.PlaceOnScreen(this, width, height);
		}

		/// <summary>
		/// Setting DialogResult closes a modally shown form; any button other than OK or Cancel
		/// throws.
		/// </summary>
		private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e) {
			switch (e.ButtonClicked) {
			case ControlButton.Cancel:
				this.DialogResult = DialogResult.Cancel;
				break;

			case ControlButton.OK:
				this.DialogResult = DialogResult.OK;
				break;

			case ControlButton.Apply:
			case ControlButton.Redo:
			case ControlButton.Help:
			default:
				throw new Misc.Exceptions.IllegalDefaultCase(e.ButtonClicked);
			}
		}

		private void UpdateStatus() {

			Misc.GUI.ValidationResult valResult = m_validator(this.txtComputerReference.Text);
			// OK is disabled both on an error and when the validator sets _NoUpdate, even if the
			// result is not an error.
			bool bEnableOK = !valResult.IsError() && !valResult._NoUpdate;
			ucControlButtons.EnableButton(ControlButton.OK, bEnableOK);

			if (valResult.IsError()) lblStatus.ForeColor = Color.Red;
			else if (valResult.IsWarning()) lblStatus.ForeColor = Color.Goldenrod;

			// The status label is shown for any result that is not OK, in red for errors and
			// goldenrod for warnings; otherwise it keeps its previous color.
			lblStatus.Visible = !valResult.IsOK();
			lblStatus.Text = valResult._Text;
		}

		//	Remove leading spaces. This simplifies the logic and removes a pointless complication of the GUI.
		private bool RemoveLeadingWhiteSpace(){
			// Example: "  ab" stops at index 2 and becomes "ab"; all-whitespace text keeps
			// iStartsWith0 at Length and becomes empty; empty text returns false. The Text
			// assignment re-fires TextChanged, which the suspend counter ignores.
			string result = txtComputerReference.Text;

			// Remove leading spaces.
			int iStartsWith0 = result.Length;	//	value indicates there is no leading space to remove.
			for (int ix=0; ix< result.Length; ix++) {
				if (!Char.IsWhiteSpace( result[ix]))
				{
					iStartsWith0				= ix; 
					break;
				}
			}
			if (iStartsWith0 > 0) {
				result				= result.Substring(iStartsWith0);
				this.txtComputerReference.Text	= result; 
				return true;
			}

			return false;
		}

		readonly Misc.GUI.TextValidator m_validator;
		bool m_allowLeadingSpace;
		public bool _AllowLeadingSpace {
			get { return m_allowLeadingSpace; }
			set { m_allowLeadingSpace = value; }
		}
		bool m_allowDirectoryPathChars;
		public bool _AllowDirectoryPathChars {
			get { 
				// Reports false on V5_0 or earlier, whatever value was last assigned.
				return (SeriesVersion.Version > SeriesVersion.V5_0) 
					&& m_allowDirectoryPathChars;
			}
			set {
				if (SeriesVersion.Version > SeriesVersion.V5_0) {

					m_allowDirectoryPathChars = value;
					string defaultDisabledChars = "*?:\\/|<>\",";
					// Allowing path characters re-enables only ':' and '\', so drive and folder
					// paths can be typed while '/' stays disabled.
					if (_AllowDirectoryPathChars) defaultDisabledChars = defaultDisabledChars.Replace(":", "").Replace("\\", "");
					kbd._DisabledCharacters = defaultDisabledChars;
				}
			}
		}

		/// <summary>
		/// The attribute only describes the designer default; the value is always read from and
		/// written to the keyboard control.
		/// </summary>
		[DefaultValue("*?:\\/|<>\",")]
		public string _DisabledCharacters {
			get { return kbd._DisabledCharacters; }
			set { kbd._DisabledCharacters = value; }
		}

		public void AddAllowedCharacters(string sAllowed) {
			kbd.AddAllowedCharacters(sAllowed);
		}

		public void AddDisabledCharacters(string sDisabled) {
			kbd.AddDisabledCharacters(sDisabled);
		}

		DefaultField m_defField;

		/// <summary>
		/// Nonzero while a text change is being handled, so the text change made by
		/// RemoveLeadingWhiteSpace does not re-enter the handler.
		/// </summary>
		int m_suspendCtr_TextChanged;

		private void Event_txtText_TextChanged(object sender, EventArgs e) {
			if (m_suspendCtr_TextChanged > 0) return;
			
			this.m_suspendCtr_TextChanged++;

			try {
				if(!_AllowLeadingSpace)
				{
					RemoveLeadingWhiteSpace();
				}
				UpdateStatus();
			}
			catch (Exception ex) {
				// The exception is rethrown only when DefaultExceptionHandler.Handle returns true;
				// otherwise it is swallowed.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
			}

			this.m_suspendCtr_TextChanged--;
		}
		/// <summary>
		/// Closes with OK only when OK is enabled, so Enter does nothing while the computer
		/// reference fails validation.
		/// </summary>
		private void Event_kbd_EnterPressed(object sender, CancelEventArgs e) {
			if(ucControlButtons.ButtonEnabled(ControlButton.OK))
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		private void Event_txtText_KeyPress(object sender, KeyPressEventArgs e) {
			ProcessSpecialKeys(e);
		}
		private void ProcessSpecialKeys(KeyPressEventArgs e)
		{
			// Both text boxes route here; Escape arrives as character 27, the value of Keys.Escape
			// cast to char.
			if (e.KeyChar == '\r' || e.KeyChar == '\n') {
				if (ucControlButtons.ButtonEnabled(ControlButton.OK)) {
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			} else if (e.KeyChar == (char)Keys.Escape) {
				// esc key is same is Cancel
				if (ucControlButtons.ButtonEnabled(ControlButton.Cancel)) {
					this.DialogResult = DialogResult.Cancel;
					this.Close();
				}
			}
		}

		private void txtPassword_KeyPress(object sender, KeyPressEventArgs e) {
			ProcessSpecialKeys(e);
		}

		private void txtPassword_Enter(object sender, EventArgs e) {
			kbd.TargetControl = this.txtPassword;
		}

		private void txtComputerReference_Enter(object sender, EventArgs e) {
			kbd.TargetControl = this.txtComputerReference;
		}

		private void cmbWindowSize_SelectedIndexChanged(object sender, EventArgs e) {
		}

	}
}
