using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucTransMultiPanel : UserControl
	{
		public object Component { get; set; }
		public object Control { get; set; }
		public void GetSelectedPanel() { } // TODO )
		public void RaiseComponentChanged() { } // TODO (PropertyDescriptor)TypeDescriptor.GetProperties(ctl)["_Pane | (PropertyDescriptor)TypeDescriptor.GetProperties(ctl)["_Sele
		public void RaiseComponentChanging() { } // TODO (PropertyDescriptor)TypeDescriptor.GetProperties(ctl)["_Pane | (PropertyDescriptor)TypeDescriptor.GetProperties(ctl)["_Sele
		public void SelectNextPanel() { } // TODO )
		public void SelectPanel() { } // TODO panelColumns) | panelReader)
		public event EventHandler SelectedPanelChanged;
		public BackgroundMode _BackgroundMode { get; set; }
		public System.Drawing.Color _DefaultPanelColor { get; set; }
		public object _Panels { get; set; }
		public int _SelectedPanel { get; set; }
		public TextRenderingHint _TextRenderingHint { get; set; }
		public bool _UserPaint { get; set; }
	}
}
