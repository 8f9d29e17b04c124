using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class FormShowLocation : PShadowForm
	{
		public event System.EventHandler FormClosed;
		public void ShowAndFade() { } // TODO )
	}
}
