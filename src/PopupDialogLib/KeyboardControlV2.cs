using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>
	/// The on-screen keyboard of the text fields: KeyboardControl with characters that may not be
	/// typed (_DisabledCharacters, _HiddenCharacters) and an EnterPressed event that the popup
	/// closes on unless a handler cancels it.
	/// </summary>
	public class KeyboardControlV2 : KeyboardControl
	{
		public enum SpecialLayout
		{
			None
		}

		private string m_disabledCharacters = string.Empty;
		private string m_hiddenCharacters = string.Empty;

		public event CancelEventHandler EnterPressed;

		public KeyboardControlV2()
		{
			KeyPressed += Event_KeyPressed;
		}

		public string _DisabledCharacters
		{
			get { return m_disabledCharacters; }
			set { m_disabledCharacters = value ?? string.Empty; }
		}

		public string _HiddenCharacters
		{
			get { return m_hiddenCharacters; }
			set { m_hiddenCharacters = value ?? string.Empty; }
		}

		[DefaultValue(SpecialLayout.None)]
		public SpecialLayout _SpecialLayout { get; set; }

		public Padding BasePadding { get; set; }

		/// <summary>The size the keys need.</summary>
		public Size _NeedsSize
		{
			get { return new Size(958, 411); }
		}

		/// <summary>Lets the characters be typed again.</summary>
		public void AddAllowedCharacters(string allowed)
		{
			foreach (char c in allowed ?? string.Empty)
			{
				m_disabledCharacters = m_disabledCharacters.Replace(c.ToString(), string.Empty);
				m_hiddenCharacters = m_hiddenCharacters.Replace(c.ToString(), string.Empty);
			}
		}

		public void AddDisabledCharacters(string disabled)
		{
			foreach (char c in disabled ?? string.Empty)
			{
				if (m_disabledCharacters.IndexOf(c) < 0)
					m_disabledCharacters += c;
			}
		}

		protected override bool IsKeyEnabled(int keyValue)
		{
			if (keyValue <= 0)
				return true;
			char c = (char)keyValue;
			return m_disabledCharacters.IndexOf(c) < 0 && m_hiddenCharacters.IndexOf(c) < 0;
		}

		private void Event_KeyPressed(object sender, EventArgs e)
		{
			if (KeyCharacter == EnterKey && EnterPressed != null)
				EnterPressed(this, new CancelEventArgs());
		}
	}
}
