using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class KeyboardControlV2 : KeyboardControl
	{
		public void AddAllowedCharacters() { } // TODO sAllowed)
		public void AddDisabledCharacters() { } // TODO sDisabled)
		public PopupDialogLib.PTransGroupBox.BackColors BackGroundColor { get; set; }
		public System.Windows.Forms.Padding BasePadding { get; set; }
		public event System.ComponentModel.CancelEventHandler EnterPressed;
		public void GetTargetControl() { } // TODO ) | ) == this.txtOldPassword)
		public PopupDialogLib.KeyboardControl.KeyboardLayouts KeyLayout { get; set; }
		public object TargetControl { get; set; }
		public PopupDialogLib.PTransGroupBox.BackColors _BackColor { get; set; }
		public string _DisabledCharacters { get; set; }
		public bool _EnterCrlfTextOnReturnKey { get; set; }
		public string _HiddenCharacters { get; set; }
		public object _NeedsSize { get; set; }
		public object _SpecialLayout { get; set; }
		public enum SpecialLayout
		{
			None
		}
	}
}
