using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransPunchPanel : Panel
	{
		public bool LayoutVertical { get; set; }
		public int NumberOfSelections { get; set; }
		public int SelectedIndex { get; set; }
		public event EventHandler SelectionChanged;
		public void SetButtonEnabled() { } // TODO 2, false) | 3, false)
		public void SetButtonText() { } // TODO 0, GetText("@Customized Profile")) | 1, GetText("@FHCP Lift"))
	}
}
