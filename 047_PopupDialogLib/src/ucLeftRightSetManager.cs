using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib.ListViewHandling
{
	public class ucLeftRightSetManager : UserControl
	{

	}
}
