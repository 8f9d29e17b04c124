/*
 * Control carrying a selection lock, a part type and a selected group, with no behavior of its
 * own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class PartGraphic : Control
	{
		public bool _LockSelection { get; set; }
		public short _PartType { get; set; }
		public int _SelectedGroup { get; set; }
	}
}
