using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucTransTabControl : UserControl
	{
		public object BehaviorService { get; set; }
		public object Component { get; set; }
		public void UpdateVerbStatus() { } // TODO )
	}
}
