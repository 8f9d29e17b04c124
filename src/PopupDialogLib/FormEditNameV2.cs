using System;
using System.Windows.Forms;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// FormEditName with a validator: OK is taken only when the text validates, otherwise the
	/// validator's message is shown and the dialog stays open. Characters can be barred from the
	/// name (_DisabledCharacters) and the length limited.
	/// </summary>
	public class FormEditNameV2 : FormEditName
	{
		private readonly TextValidator m_validator;
		private string m_disabledCharacters = KeyboardPopup.DefaultDisabledCharacters;

		public FormEditNameV2(string title, string initialValue)
			: this(title, initialValue, null)
		{
		}

		public FormEditNameV2(string title, string initialValue, TextValidator validator)
			: base(title, initialValue)
		{
			m_validator = validator;
			m_preview.SizeMode = PictureBoxSizeMode.Zoom;
			m_preview.Dock = DockStyle.Bottom;
			m_preview.Height = 200;
			m_preview.Visible = false;
			Controls.Add(m_preview);
			textBoxName.TextChanged += Event_textBoxName_TextChanged;
		}

		/// <summary>The text as edited (the name once OK was pressed).</summary>
		public string _Text
		{
			get { return DialogResult == DialogResult.OK ? _Name : textBoxName.Text; }
		}

		public string _DisabledCharacters
		{
			get { return m_disabledCharacters; }
			set { m_disabledCharacters = value ?? string.Empty; RemoveDisabled(); }
		}

		public int _MaxLength
		{
			get { return textBoxName.MaxLength; }
			set { textBoxName.MaxLength = value; }
		}

		public bool _AllowLeadingSpace { get; set; } = true;

		/// <summary>A picture shown under the name (a screen shot being named).</summary>
		public System.Drawing.Image _Preview
		{
			get { return m_preview.Image; }
			set
			{
				m_preview.Image = value;
				m_preview.Visible = value != null;
			}
		}

		private readonly PictureBox m_preview = new PictureBox();

		/// <summary>Whether Cancel closes the dialog.</summary>
		public bool _AllowCancel { get; set; } = true;

		public void AddAllowedCharacters(string allowed)
		{
			foreach (char c in allowed ?? string.Empty)
				m_disabledCharacters = m_disabledCharacters.Replace(c.ToString(), string.Empty);
		}

		private void RemoveDisabled()
		{
			string text = textBoxName.Text;
			string kept = string.Empty;
			foreach (char c in text)
			{
				if (m_disabledCharacters.IndexOf(c) < 0)
					kept += c;
			}
			if (!_AllowLeadingSpace)
				kept = kept.TrimStart(' ');
			if (kept != text)
			{
				int pos = Math.Max(0, textBoxName.SelectionStart - (text.Length - kept.Length));
				textBoxName.Text = kept;
				textBoxName.Select(Math.Min(pos, kept.Length), 0);
			}
		}

		private void Event_textBoxName_TextChanged(object sender, EventArgs e)
		{
			RemoveDisabled();
		}

		protected override void OnCancel(object sender, EventArgs e)
		{
			if (_AllowCancel)
				base.OnCancel(sender, e);
		}

		protected override void OnOK(object sender, EventArgs e)
		{
			if (m_validator != null)
			{
				ValidationResult result = m_validator(textBoxName.Text);
				if (result != null && result.IsError())
				{
					PMessageBox.Show(result._Text, Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			base.OnOK(sender, e);
		}
	}
}
