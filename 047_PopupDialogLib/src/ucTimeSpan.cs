using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucTimeSpan : UserControl
	{
		public object _EditedDateAndTimeFrom { get; set; }
		public object _EditedDateAndTimeTo { get; set; }
		public enum LayoutType
		{
			DateAndTimeStackedVeritically
		}
	}
}
