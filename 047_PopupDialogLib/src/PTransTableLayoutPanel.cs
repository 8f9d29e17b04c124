using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransTableLayoutPanel : TableLayoutPanel
	{
		public BackgroundMode _BackgroundMode { get; set; }
		public System.Drawing.Color _BorderColor { get; set; }
		public float _BorderThickness { get; set; }
		public ShowMode _ShowBorder { get; set; }
	}
}
