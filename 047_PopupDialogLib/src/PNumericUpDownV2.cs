using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PNumericUpDownV2 : UserControl
	{
		public event System.EventHandler DropDownClosed;
		public event System.EventHandler IsSpinningChanged;
		public decimal MaxValue { get; set; }
		public decimal MinValue { get; set; }
		public bool ReadOnly { get; set; }
		public object ScaleMapping { get; set; }
		public event System.EventHandler ValidationResultChanged;
		public decimal Value { get; set; }
		public event EventHandler ValueChanged;
		public bool _AllowKeypad { get; set; }
		public AutoIncrementBoundaryBehavior _BoundaryBehavior { get; set; }
		public bool _DesignShowValidatedNumberEntry { get; set; }
		public decimal _FastStep { get; set; }
		public object _IsSpinning { get; set; }
		public object _IsUpDownOpen { get; set; }
		public object _LastValidationResult { get; set; }
		public uint _NumberOfDecimals { get; set; }
		public Misc.GUI.BasicNumberStyle _NumberStyle { get; set; }
		public decimal _SlowStep { get; set; }
	}
}
