using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IntellispecResources;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// A list of check boxes, one per item (its text is the item's ToString), laid out in rows.
	/// ItemCheckedChanged names the item whose box changed.
	/// </summary>
	public class ucCheckedList : UserControl, System.ComponentModel.ISupportInitialize
	{
		// The designer brackets its settings with BeginInit/EndInit; nothing waits for them.
		public void BeginInit() { }
		public void EndInit() { }

		public class ItemCheckedEventArgs : EventArgs
		{
			public ItemCheckedEventArgs(object item, bool isChecked) { Item = item; Checked = isChecked; }
			public object Item { get; private set; }
			public bool Checked { get; private set; }
		}

		private readonly List<object> m_items = new List<object>();
		private readonly Dictionary<object, PTransCheckBoxV2> m_boxes = new Dictionary<object, PTransCheckBoxV2>();

		public event EventHandler<ItemCheckedEventArgs> ItemCheckedChanged;

		public ucCheckedList()
		{
			AutoScroll = true;
			_CheckboxSize = 41;
			_HorizontalGap = 10;
			_VerticalGap = 4;
			_Img_Checked = PoolIcon.Checkbox_Checked;
			_Img_CheckedDisabled = PoolIcon.Checkbox_Checked_Disabled;
			_Img_Unchecked = PoolIcon.Checkbox_Unchecked;
			_Img_UncheckedDisabled = PoolIcon.Checkbox_Unchecked_Disabled;
		}

		public int _CheckboxSize { get; set; }
		public int _HorizontalGap { get; set; }
		public int _VerticalGap { get; set; }
		public PoolIcon _Img_Checked { get; set; }
		public PoolIcon _Img_CheckedDisabled { get; set; }
		public PoolIcon _Img_Unchecked { get; set; }
		public PoolIcon _Img_UncheckedDisabled { get; set; }

		public void AddItem(object item)
		{
			PTransCheckBoxV2 box = new PTransCheckBoxV2();
			box.Text = item.ToString();
			box._CheckboxSize = _CheckboxSize;
			box._ImageCheckedEnabled = _Img_Checked;
			box._ImageCheckedDisabled = _Img_CheckedDisabled;
			box._ImageUncheckedEnabled = _Img_Unchecked;
			box._ImageUncheckedDisabled = _Img_UncheckedDisabled;
			box.Padding = new Padding(_CheckboxSize + _HorizontalGap, 0, 0, 0);
			box.Height = _CheckboxSize;
			box.AutoSize = true;   // the box and the whole name (the list, AutoSize itself, has no width yet)
			box.Top = m_items.Count * (_CheckboxSize + _VerticalGap);
			box.Tag = item;
			box.CheckedChanged += Event_Box_CheckedChanged;
			m_items.Add(item);
			m_boxes[item] = box;
			Controls.Add(box);
		}

		public bool GetItemChecked(object item)
		{
			// An item not (yet) in the list is not checked (the list is asked while it is filled).
			return m_boxes.ContainsKey(item) && m_boxes[item].Checked;
		}

		public void SetItemChecked(object item, bool isChecked)
		{
			m_boxes[item].Checked = isChecked;
		}

		public void EnableItem(object item, bool enable)
		{
			m_boxes[item].Enabled = enable;
		}

		private void Event_Box_CheckedChanged(object sender, EventArgs e)
		{
			PTransCheckBoxV2 box = (PTransCheckBoxV2)sender;
			if (ItemCheckedChanged != null)
				ItemCheckedChanged(this, new ItemCheckedEventArgs(box.Tag, box.Checked));
		}
	}
}
