/*
 * Runs the assigned validator whenever the text or the validator changes and stores the result. It
 * recolors the text and raises ValidationResultChanged only when the new result differs from the
 * last one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// A text box whose text _Validator checks on every change: an error shows the text red and,
	/// with _ShowInfoToolTip, the message as the tool tip.
	/// </summary>
	public class ValidatedTextBox : TextBox
	{
		private ValidationResult m_lastValidationResult = ValidationResult.OK;
		private TextValidator m_validator;
		private readonly ToolTip m_toolTip = new ToolTip();

		public event EventHandler ValidationResultChanged;

		public TextValidator _Validator
		{
			get { return m_validator; }
			set { m_validator = value; Revalidate(); }
		}

		public ValidationResult _LastValidationResult
		{
			get { return m_lastValidationResult; }
		}

		public bool _ShowInfoToolTip { get; set; }

		private void Revalidate()
		{
			// A missing validator or a null result counts as OK, so _LastValidationResult is never
			// null.
			ValidationResult result = m_validator != null ? m_validator(Text) : ValidationResult.OK;
			if (result == null)
				result = ValidationResult.OK;
			// Compared with Equals on the result object. A result equal to the last one still
			// refreshes the color and tool tip but raises no event.
			bool changed = !result.Equals(m_lastValidationResult);
			m_lastValidationResult = result;
			ForeColor = result.IsError() ? Color.Red : SystemColors.WindowText;
			if (_ShowInfoToolTip)
				m_toolTip.SetToolTip(this, result._Text);
			if (changed && ValidationResultChanged != null)
				ValidationResultChanged(this, EventArgs.Empty);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Revalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
