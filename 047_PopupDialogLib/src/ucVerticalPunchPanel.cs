using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucVerticalPunchPanel : UserControl
	{
		public enum NotifyModeT
		{
			NotifyOnSelectionChange,
			Release
		}
	}
}
