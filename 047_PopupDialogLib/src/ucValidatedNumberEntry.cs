using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucValidatedNumberEntry : UserControl
	{
		public bool AllowOnlyIntegerValues { get; set; }
		public object DefaultValues { get; set; }
		public void ForceValidate() { } // TODO )
		public Misc.GUI.BasicNumberStyle.FormatZeroOrUnsignedIntegerString FormatString { get; set; }
		public void GetTextInputBox() { } // TODO ) | )) )
		public void GetValidInputAsInt() { } // TODO 1) | 0)
		public void GetValidatedInt32() { } // TODO )
		public void SetInfoTextControl() { } // TODO lblInfo)
		public HorizontalAlignment TextAlign { get; set; }
		public string _InputText { get; set; }
		public object _InputValue { get; set; }
		public bool _IsNumeric { get; set; }
		public object _LastValidationResult { get; set; }
		public decimal _Max { get; set; }
		public decimal _Min { get; set; }
		public BasicNumberStyle _NumberStyle { get; set; }
		public SelectableNumberType _NumberType { get; set; }
		public bool _SelectAllOnNextClick { get; set; }
		public bool _ShowInfoToolTip { get; set; }
		public enum NumberStyle
		{
			WholeNumber
		}
	}
}
