using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class DoubleBufferedPanel : Panel
	{

	}
}
