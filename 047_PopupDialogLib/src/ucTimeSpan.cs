using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class ucTimeSpan : UserControl
	{
		public DateTime _EditedDateAndTimeFrom { get; set; }
		public DateTime _EditedDateAndTimeTo { get; set; }
		public enum LayoutType
		{
			DateAndTimeStackedVeritically
		}
	}
}
