using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ChromaPulseVSlider : UserControl
	{
		public event EventHandler IsGroupedChanged;
		public event EventHandler IsTrackingChanged;
		public event EventHandler ValueChanged;
		public object _IsTracking { get; set; }
		public object _ShowSelected { get; set; }
		public object _Value { get; set; }
	}
}
