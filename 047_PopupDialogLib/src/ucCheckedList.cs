using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class ucCheckedList : UserControl
	{
		public void AddItem() { } // TODO threads[iThread])
		public void EnableItem() { } // TODO thread, m_ageMask[iThread])
		public void GetItemChecked() { } // TODO thread)
		public event System.EventHandler<PopupDialogLib.ucCheckedList.ItemCheckedEventArgs> ItemCheckedChanged;
		public void SetItemChecked() { } // TODO threads[iThread], true) | thread, doCheck)
		public int _CheckboxSize { get; set; }
		public int _HorizontalGap { get; set; }
		public IntellispecResources.PoolIcon _Img_Checked { get; set; }
		public IntellispecResources.PoolIcon _Img_CheckedDisabled { get; set; }
		public IntellispecResources.PoolIcon _Img_Unchecked { get; set; }
		public IntellispecResources.PoolIcon _Img_UncheckedDisabled { get; set; }
		public int _VerticalGap { get; set; }
	}
}
