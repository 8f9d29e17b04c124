using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucDateInput : UserControl
	{
		public object _EditedDate { get; set; }
		public bool _LongFormat { get; set; }
	}
}
