using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class ValidatedTextBox : TextBox
	{
		public event System.EventHandler ValidationResultChanged;
		public ValidationResult _LastValidationResult { get; set; }
		public bool _ShowInfoToolTip { get; set; }
		public TextValidator _Validator { get; set; }
	}
}
