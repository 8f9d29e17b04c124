/*
 * A list box that paints double buffered and keeps an attached PTransScrollbarBase in step with
 * it. The bar's range runs over the items past one page, and its value is the top item; both are
 * set again on attach, resize and selection change. Moving the bar scrolls the list.
 */
using System;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>A list box drawn double buffered, scrolled by an attached touch scroll bar.</summary>
	public class DoubleBufferedListBox : ListBox
	{
		private PTransScrollbarBase m_scrollBar;

		public DoubleBufferedListBox()
		{
			DoubleBuffered = true;
		}

		/// <summary>The bar's value is the first item shown.</summary>
		public void AttachScrollBar(PTransScrollbarBase scrollBar)
		{
			// Unhooks any earlier bar so that only one bar drives the list.
			if (m_scrollBar != null)
				m_scrollBar.ValueChanged -= Event_ScrollBar_ValueChanged;
			m_scrollBar = scrollBar;
			m_scrollBar.ValueChanged += Event_ScrollBar_ValueChanged;
			UpdateScrollBar();
		}

		private void UpdateScrollBar()
		{
			if (m_scrollBar == null)
				return;
			// Counts the whole items that fit. For example, 400 pixels with 20-pixel items gives
			// 20, so 50 items give a Maximum of 30. With an item height of 0 the whole list counts
			// as visible and Maximum is 0.
			int visible = ItemHeight > 0 ? ClientSize.Height / ItemHeight : Items.Count;
			m_scrollBar.Minimum = 0;
			m_scrollBar.Maximum = Math.Max(0, Items.Count - visible);
			m_scrollBar.Value = TopIndex;
		}

		private void Event_ScrollBar_ValueChanged(object sender, EventArgs e)
		{
			if (m_scrollBar.Value >= 0 && m_scrollBar.Value < Items.Count)
				TopIndex = m_scrollBar.Value;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateScrollBar();
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			UpdateScrollBar();
		}
	}
}
