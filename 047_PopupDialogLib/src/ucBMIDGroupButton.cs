using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucBMIDGroupButton : Control
	{
		public AutoSizeMode AutoSizeMode { get; set; }
		public void GetLength() { } // TODO 0) | 1)
		public ButtonBehavior _Behavior { get; set; }
		public SuspendedCreationMode _CreateSuspended { get; set; }
		public bool _InteractiveDisabled { get; set; }
		public bool _IsPressed { get; set; }
	}
}
