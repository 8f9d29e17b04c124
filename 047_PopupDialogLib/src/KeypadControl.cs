using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class KeypadControl : UserControl
	{
		public PTransGroupBox.BackColors BackGroundColor { get; set; }
		public bool ClearSelected { get; set; }
		public KeypadControl.KeypadLayout KeyLayout { get; set; }
		public event EventHandler<KeypadKeyEventArgs> KeyPressed;
		public void SetClearOnNextKey() { } // TODO true)
		public object TargetControl { get; set; }
		public PTransGroupBox.BackColors _BackColor { get; set; }
		public bool _ClearKeyIsCancel { get; set; }
		public BasicNumberStyle _NumberStyle { get; set; }
		public int _OffsetX { get; set; }
		public int _OffsetY { get; set; }
		public enum KeypadLayout
		{
			decimal1digit2,
			integerDecimalDigits5
		}
	}
}
