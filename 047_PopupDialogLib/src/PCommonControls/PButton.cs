using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib.PCommonControls
{
	public class PButton : Control
	{
		public void BeginUpdate() { } // TODO )
		public void EndUpdate() { } // TODO )
		public bool _AutoCenterText { get; set; }
		public IntellispecResources.PoolIcon _BackgroundImage_Disabled { get; set; }
		public IntellispecResources.PoolIcon _BackgroundImage_Pressed { get; set; }
		public IntellispecResources.PoolIcon _BackgroundImage_Unpressed { get; set; }
		public PopupDialogLib.BackgroundMode _BackgroundMode { get; set; }
		public PopupDialogLib.PCommonControls.PButton.ButtonState _ButtonState { get; set; }
		public PopupDialogLib.PCommonControls.PButton.ButtonState _DesignDisplay { get; set; }
		public PopupDialogLib.PCommonControls.PButton.OperationMode _OperationMode { get; set; }
		public System.Windows.Forms.Padding _TextPadding { get; set; }
		public enum ButtonState
		{
			Alternate1,
			Disabled,
			Down,
			Inactiva,
			Normal,
			NotPressed,
			Off,
			Pressed,
			Regular,
			Unpressed,
			Up
		}
		public enum OperationMode
		{
			Immediate,
			Latch,
			Normal,
			Toggle
		}
	}
}
