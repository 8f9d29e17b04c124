using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucHSlider : UserControl
	{
		public event System.EventHandler IsTrackingOrSpinningChanged;
		public decimal MaxValue { get; set; }
		public decimal MinValue { get; set; }
		public object ScaleMapping { get; set; }
		public object ScaledValue { get; set; }
		public decimal Value { get; set; }
		public event System.EventHandler ValueChanged;
		public PopupDialogLib.BackgroundMode _BackgroundMode { get; set; }
		public decimal _FastStep { get; set; }
		public object _IsTrackingOrSpinning { get; set; }
		public PopupDialogLib.LayoutVisibility _LayoutVisibility { get; set; }
		public uint _NumberOfDecimals { get; set; }
		public Misc.GUI.BasicNumberStyle _NumberStyle { get; set; }
		public bool _PinSliderWidth { get; set; }
		public PopupDialogLib.ShowMode _ShowBounds { get; set; }
		public object _ShowControl { get; set; }
		public int _SliderToUpDownGap { get; set; }
		public decimal _SlowStep { get; set; }
		public System.Drawing.Text.TextRenderingHint _TextRenderingHint { get; set; }
		public bool _UserPaint { get; set; }
	}
}
