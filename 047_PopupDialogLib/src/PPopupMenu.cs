using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PPopupMenu : ContextMenuStrip
	{
		public PPopupMenu.Mode _Mode { get; set; }
		public enum Mode
		{
			Blue,
			FormContextMenu,
			IsDropDown,
			Normal,
			OuterItemSize,
			RTExternalOption,
			Scalar,
			classic,
			cursorCentric
		}
	}
}
