using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucBitSetSelector : UserControl
	{
		public void BeginUpdate() { } // TODO )
		public void EndUpdate() { } // TODO )
		public event System.EventHandler<PopupDialogLib.ucBitSetSelector.ValueChangedEventArgs> ValueChanged;
		public object ValueChangedEventArgs { get; set; }
		public object _BitSetValue { get; set; }
		public object _DisableBits { get; set; }
		public object _DisabledBitsReferenceCharacter { get; set; }
		public bool _KeepValueSetOnSingleBitMask { get; set; }
		public string _MaskTitle { get; set; }
		public object _MaskValue { get; set; }
		public object _ShowValue { get; set; }
		public string _ValueTitle { get; set; }
		public enum Margin
		{
			Bottom,
			Top
		}
	}
}
