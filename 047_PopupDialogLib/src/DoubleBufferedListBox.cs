using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class DoubleBufferedListBox : ListBox
	{
		public void AttachScrollBar() { } // TODO vscroll)
	}
}
