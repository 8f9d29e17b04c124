using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class ChromaPulseVSlider : UserControl
	{
		public event EventHandler IsGroupedChanged;
		public event EventHandler IsTrackingChanged;
		public event EventHandler ValueChanged;
		public bool _IsTracking { get; set; }
		public bool _ShowSelected { get; set; }
		public int _Value { get; set; }
	}
}
