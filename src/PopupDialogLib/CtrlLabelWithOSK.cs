using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// A title and a text (_UserString) that is edited on the on-screen keyboard: a click on the
	/// text opens the keyboard. Before the text changes, UserStringChanging lets the owner adjust
	/// it; _CustomTextValidator then validates it and the result is shown under the text.
	/// </summary>
	public class CtrlLabelWithOSK : UserControl
	{
		public class UserStringChangingEventArgs : EventArgs
		{
			public UserStringChangingEventArgs(string inputString)
			{
				_InputString = inputString;
				_ModifiedInputString = inputString;
			}

			public readonly string _InputString;
			public string _ModifiedInputString;
		}

		private readonly PTransLabel m_lblTitle = new PTransLabel();
		private readonly TextBox m_txtUser = new TextBox();
		private readonly PTransLabel m_lblInfo = new PTransLabel();
		private string m_allowedCharacters = string.Empty;

		public event EventHandler<UserStringChangingEventArgs> UserStringChanging;
		public event Action<CtrlLabelWithOSK, string> UserStringChanged;

		public CtrlLabelWithOSK()
		{
			m_lblTitle.Dock = DockStyle.Top;
			m_lblTitle.AutoSize = true;
			m_txtUser.Dock = DockStyle.Top;
			m_txtUser.ReadOnly = true;
			m_txtUser.Cursor = Cursors.Hand;
			m_txtUser.Click += Event_txtUser_Click;
			m_lblInfo.Dock = DockStyle.Top;
			m_lblInfo.ForeColor = Color.Red;
			Controls.Add(m_lblInfo);
			Controls.Add(m_txtUser);
			Controls.Add(m_lblTitle);
			_DisabledCharacters = KeyboardPopup.DefaultDisabledCharacters;
		}

		public string _LabelTitle
		{
			get { return m_lblTitle.Text; }
			set { m_lblTitle.Text = value; }
		}

		/// <summary>Title of the keyboard popup.</summary>
		public string _OSKTitle { get; set; }

		public string _DisabledCharacters { get; set; }

		public TextValidator _CustomTextValidator { get; set; }

		public string _UserString
		{
			get { return m_txtUser.Text; }
			set { SetUserString(value); }
		}

		public void AddAllowedCharacters(string allowed)
		{
			m_allowedCharacters += allowed;
		}

		/// <summary>Validates the current text again and shows the result.</summary>
		public void TriggerValidation()
		{
			ValidationResult result = _CustomTextValidator != null ? _CustomTextValidator(m_txtUser.Text) : ValidationResult.OK;
			m_lblInfo.Text = result == null ? string.Empty : result._Text;
		}

		private void SetUserString(string text)
		{
			UserStringChangingEventArgs args = new UserStringChangingEventArgs(text ?? string.Empty);
			if (UserStringChanging != null)
				UserStringChanging(this, args);
			bool changed = m_txtUser.Text != args._ModifiedInputString;
			m_txtUser.Text = args._ModifiedInputString ?? string.Empty;
			TriggerValidation();
			if (changed && UserStringChanged != null)
				UserStringChanged(this, m_txtUser.Text);
		}

		/// <summary>The keyboard (touched, or the computer's keys typed) types into the text the user sees; its OK (its Enter key, or Return) sets the text typed, else (Escape) the text stays.</summary>
		private void Event_txtUser_Click(object sender, EventArgs e)
		{
			string before = m_txtUser.Text;
			using (KeyboardPopup keyboard = new KeyboardPopup())
			{
				keyboard.Text = _OSKTitle ?? _LabelTitle;
				keyboard._DisabledCharacters = _DisabledCharacters;
				keyboard.AddAllowedCharacters(m_allowedCharacters);
				keyboard.TargetControl = m_txtUser;
				// (as KeyboardPopup.Manager closes it: Return takes the name typed, Escape leaves the old one)
				keyboard.KeyDown += (s, k) => { if (k.KeyCode == Keys.Return || k.KeyCode == Keys.Escape) keyboard.DialogResult = k.KeyCode == Keys.Return ? DialogResult.OK : DialogResult.Cancel; };
				keyboard.KeyPress += (s, k) => Type(k.KeyChar, keyboard._DisabledCharacters + keyboard._HiddenCharacters);
				bool ok = keyboard.ShowDialog(FindForm()) == DialogResult.OK;
				string typed = m_txtUser.Text;
				m_txtUser.Text = before;
				if (ok)
					SetUserString(typed);
			}
		}

		/// <summary>A key typed on the computer's keyboard while the keyboard is shown (the box can't take the focus from it): its character replaces the selection, as a key touched does; Backspace takes one back.</summary>
		private void Type(char key, string disabledCharacters)
		{
			if (key != '\b' && (char.IsControl(key) || disabledCharacters.IndexOf(key) >= 0))
				return;
			int start = m_txtUser.SelectionStart, length = m_txtUser.SelectionLength;
			if (key == '\b' && length == 0 && start > 0)
			{
				start--;
				length = 1;
			}
			string typed = key == '\b' ? string.Empty : key.ToString();
			m_txtUser.Text = m_txtUser.Text.Remove(start, length).Insert(start, typed);
			m_txtUser.Select(start + typed.Length, 0);
		}
	}
}
