using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class HorizontalNumericSlider : UserControl
	{
		public decimal ExternalIncrement { get; set; }
		public decimal ExternalMax { get; set; }
		public decimal ExternalMin { get; set; }
		public decimal ExternalPrecision { get; set; }
		public decimal ExternalValue { get; set; }
		public int FixedPoint { get; set; }
		public int Increment { get; set; }
		public int Maximum { get; set; }
		public int Minimum { get; set; }
		public int Precision { get; set; }
		public int Value { get; set; }
		public event System.EventHandler ValueChanged;
		public BackgroundMode _BackgroundMode { get; set; }
		public bool _Selected { get; set; }
		public ShowMode _ShowBounds { get; set; }
		public TextRenderingHint _TextRenderingHint { get; set; }
	}
}
