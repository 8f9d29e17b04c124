using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class ucDateInput : UserControl
	{
		public DateTime _EditedDate { get; set; }
		public bool _LongFormat { get; set; }
	}
}
