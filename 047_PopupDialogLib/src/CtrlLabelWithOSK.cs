using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class CtrlLabelWithOSK : UserControl
	{
		public void AddAllowedCharacters() { } // TODO ",")
		public void TriggerValidation() { } // TODO )
		public event System.EventHandler UserStringChanged;
		public event System.EventHandler<PopupDialogLib.CtrlLabelWithOSK.UserStringChangingEventArgs> UserStringChanging;
		public object _CustomTextValidator { get; set; }
		public string _DisabledCharacters { get; set; }
		public string _LabelTitle { get; set; }
		public string _OSKTitle { get; set; }
		public ColorData _UserString { get; set; }
	}
}
