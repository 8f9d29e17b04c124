using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucTransControlButtonStrip : UserControl
	{
		public event EventHandler<ControlButtonClickedEventArgs> ButtonClicked;
		public void ButtonEnabled() { } // TODO ControlButton.OK)) | ControlButton.OK)) {
		public void EnableButton() { } // TODO ControlButton.Ok, anyChanges) | ControlButton.OK, enableOK)
		public void EnableButtons() { } // TODO ControlButtons.OK | ControlButtons.Undo, false) | ControlButtons.OK | ControlButtons.Undo, (txtTheText.Text !=
		public BackgroundMode _BackgroundMode { get; set; }
		public int _ButtonGap { get; set; }
		public int _ButtonSize { get; set; }
		public PopupDialogLib.ControlButtons _EnableButtons { get; set; }
		public PopupDialogLib.ControlButtons _ShowButtons { get; set; }
		public TextRenderingHint _TextRenderingHint { get; set; }
		public bool _UserPaint { get; set; }
	}
}
