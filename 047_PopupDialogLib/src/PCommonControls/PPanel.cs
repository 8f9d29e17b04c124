using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib.PCommonControls
{
	public class PPanel : Panel
	{
		public IntellispecResources.PoolIcon _BackgroundImage { get; set; }
	}
}
