using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class PGraphicButton : Control
	{
		public PopupDialogLib.PGraphicButton.ButtonGraphic _ButtonGraphic { get; set; }
		public System.Drawing.Color _ExteriorColor { get; set; }
		public Misc.Enumerations.CardinalDirection _GraphicDirection { get; set; }
		public enum ButtonGraphic
		{
			Circle,
			__GO__
		}
	}
}
