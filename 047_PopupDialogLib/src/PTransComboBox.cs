using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransComboBox : ComboBox
	{
		public System.Windows.Forms.AutoSizeMode AutoSizeMode { get; set; }
		public void HideDropDown() { } // TODO )
		public void SetFromEnum() { } // TODO typeof(DetailsLevel)) | typeof(ReadAmount))
		public void SizeToContent() { } // TODO this.cmbRejectMode._AutoSizeMode)
		public ComboBoxSizeMode _AutoSizeMode { get; set; }
		public BackgroundMode _BackgroundMode { get; set; }
		public object _LayoutVisibility { get; set; }
		public object _ShowControl { get; set; }
		public ShowMode _ShowText { get; set; }
	}
}
