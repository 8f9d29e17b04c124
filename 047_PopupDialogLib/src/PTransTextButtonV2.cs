using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransTextButtonV2 : PTransLabelV2
	{
		public System.Windows.Forms.AutoSizeMode AutoSizeMode { get; set; }
		public event System.EventHandler<PopupDialogLib.ButtonPressedChangedEventArgs> ButtonPressedChanged;
		public void ClearLayoutTexts() { } // TODO )
		public void GetLength() { } // TODO 0)
		public void JoinLayoutText() { } // TODO GetText("@Cancel"), GetText("@Cancelling...")) | GetText("@Redetect Aperture Range"))
		public void RegisterExtender() { } // TODO ))
		public MiscLib.Properties.Resources _BackgroundImage { get; set; }
		public ButtonBehavior _Behavior { get; set; }
		public PopupDialogLib.AreaColors _DefaultColors { get; set; }
		public object _FontSpecs { get; set; }
		public bool _IsPressed { get; set; }
		public string _PressedText { get; set; }
		public ShowMode _ShowButton { get; set; }
		public string _Text { get; set; }
		public string _UnpressedText { get; set; }
		public bool _UserPaint { get; set; }
	}
}
