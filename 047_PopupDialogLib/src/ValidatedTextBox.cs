using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ValidatedTextBox : TextBox
	{
		public event System.EventHandler ValidationResultChanged;
		public object _LastValidationResult { get; set; }
		public bool _ShowInfoToolTip { get; set; }
		public object _Validator { get; set; }
	}
}
