using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucTableText : UserControl
	{
		public void BeginUpdate() { } // TODO )
		public void EndUpdate() { } // TODO )
		public void GetLinkBounds() { } // TODO e.Link)
		public event System.EventHandler<PopupDialogLib.NavigationLinkEventArgs> NavigationLinkClicked;
		public void SetMsg() { } // TODO tableMsgMain) | msg )
		public int ThumbLength { get; set; }
		public PopupDialogLib.BackgroundStyle _BackgroundStyle { get; set; }
		public Misc.GUI.SuspendedCreationMode _CreateSuspended { get; set; }
		public object _CreateSuspended_EndUpdatePending { get; set; }
		public object _HScrollPosition { get; set; }
		public PopupDialogLib.ShowMode _ShowBorder { get; set; }
		public ShowMode _ShowTestText { get; set; }
		public object _VScrollPosition { get; set; }
	}
}
