using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class ucTransTabControl : UserControl
	{
		public object BehaviorService { get; set; }
		public object Component { get; set; }
		public void UpdateVerbStatus() { } // TODO )
	}
}
