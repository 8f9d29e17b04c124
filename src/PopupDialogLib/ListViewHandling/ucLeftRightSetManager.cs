/*
 * Keeps two multi-select lists side by side, each under its own title, with two arrow buttons
 * between them that move the selected items to the opposite list. Index 0 of every paired array is
 * the left side and index 1 the right, and a LeftOrRight value cast to int picks the index.
 * Sorting happens after each change, but is held back while BeginUpdate calls are open and then
 * done once for both lists in the final EndUpdate. OnLayout places the titles, lists and buttons
 * from the client size, the padding, the title height and the list-to-button gap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace PopupDialogLib.ListViewHandling
{
	/// <summary>
	/// Two lists side by side, each under its title, with buttons between them that move the
	/// selected items to the other list. The items are ListViewItemBase; each list is sorted by its
	/// sorter.
	/// </summary>
	public class ucLeftRightSetManager : UserControl
	{
		private readonly PListView[] m_lists = { new PListView(), new PListView() };
		private readonly PTransLabel[] m_titles = { new PTransLabel(), new PTransLabel() };
		private readonly PTransTextButtonV2 m_btnToRight = new PTransTextButtonV2();
		private readonly PTransTextButtonV2 m_btnToLeft = new PTransTextButtonV2();
		/// <summary>
		/// A sorter is kept here as well as in the list so that Sort can tell whether one was set;
		/// a null entry leaves that list in insertion order.
		/// </summary>
		private readonly IComparer[] m_sorters = new IComparer[2];
		/// <summary>
		/// Nesting depth of BeginUpdate calls; while it is above zero, AddItem leaves sorting to
		/// EndUpdate.
		/// </summary>
		private int m_updateLevel;
		/// <summary>
		/// Height of the title row, used when at least one title is visible.
		/// </summary>
		private int m_maxTitleHeight = 50;
		private int m_gapListToButton;

		public event EventHandler<LeftOrRightCollectionChangedArgs> CollectionChanged;

		public ucLeftRightSetManager()
		{
			for (int i = 0; i < 2; i++)
			{
				m_titles[i].AutoSize = false;
				m_titles[i].TextAlign = ContentAlignment.BottomCenter;
				m_lists[i].Columns.Add(new LidorSystems.IntegralUI.Lists.ListViewColumn());
				m_lists[i].HeaderStyle = ColumnHeaderStyle.None;
				m_lists[i].MultiSelect = true;
				Controls.Add(m_titles[i]);
				Controls.Add(m_lists[i]);
			}
			m_btnToRight.AutoSize = false;
			m_btnToRight.Text = "\u25BA";
			// The right-pointing button moves items out of the left list, because MoveSelected
			// takes the side the items come from.
			m_btnToRight.Click += (s, e) => MoveSelected(LeftOrRight.Left);
			m_btnToLeft.AutoSize = false;
			m_btnToLeft.Text = "\u25C4";
			m_btnToLeft.Click += (s, e) => MoveSelected(LeftOrRight.Right);
			Controls.Add(m_btnToRight);
			Controls.Add(m_btnToLeft);
		}

		public string _LeftTitle { get { return m_titles[0].Text; } set { m_titles[0].Text = value; } }
		public string _RightTitle { get { return m_titles[1].Text; } set { m_titles[1].Text = value; } }
		public bool _ShowLeftTitle { get { return m_titles[0].Visible; } set { m_titles[0].Visible = value; } }
		public bool _ShowRightTitle { get { return m_titles[1].Visible; } set { m_titles[1].Visible = value; } }
		public bool _ShowMoveToRight { get { return m_btnToRight.Visible; } set { m_btnToRight.Visible = value; } }
		public bool _ShowMoveToLeft { get { return m_btnToLeft.Visible; } set { m_btnToLeft.Visible = value; } }
		public bool _ShowDeleteFromLeft { get; set; }
		public bool _ShowDeleteFromRight { get; set; }
		public bool _AutoAdjustTitleFontSize { get; set; }
		public bool _IsItemTextUnique_Left { get; set; }
		public bool _IsItemTextUnique_Right { get; set; }
		public LeftRightSetManageMode _ManageMode { get; set; }
		public BackgroundMode _BackgroundMode { get; set; }
		public TextRenderingHint _TextRenderingHint { get; set; }
		public bool _UserPaint { get; set; }
		public Cursor _ClickCursor { get { return m_btnToRight.Cursor; } set { m_btnToRight.Cursor = m_btnToLeft.Cursor = value; } }

		/// <summary>Asked whether the move buttons may be pressed (null: always).</summary>
		public AskEnableUpDownButton _AskEnableMoveButton { get; set; }
		/// <summary>Asked whether the delete buttons may be pressed (null: always).</summary>
		public AskEnableUpDownButton _AskEnableDeleteButton { get; set; }

		public SelectionMode _SelectionMode_Left { get { return m_lists[0].SelectionMode; } set { m_lists[0].SelectionMode = value; } }
		public SelectionMode _SelectionMode_Right { get { return m_lists[1].SelectionMode; } set { m_lists[1].SelectionMode = value; } }

		public IComparer _Sorter_Left { get { return m_sorters[0]; } set { m_sorters[0] = value; m_lists[0].ListItemSorter = value; } }
		public IComparer _Sorter_Right { get { return m_sorters[1]; } set { m_sorters[1] = value; m_lists[1].ListItemSorter = value; } }

		public int _MaxTitleHeight { get { return m_maxTitleHeight; } set { m_maxTitleHeight = value; PerformLayout(); } }
		public int _Gap_ListToButton { get { return m_gapListToButton; } set { m_gapListToButton = value; PerformLayout(); } }

		public void BeginUpdate()
		{
			// Only the outermost call suspends the lists; nested calls just count.
			if (m_updateLevel++ == 0)
			{
				m_lists[0].SuspendUpdate();
				m_lists[1].SuspendUpdate();
			}
		}

		public void EndUpdate()
		{
			// An EndUpdate with no open BeginUpdate is ignored; the last one sorts both lists
			// before resuming them, so the lists redraw once, already sorted.
			if (m_updateLevel > 0 && --m_updateLevel == 0)
			{
				SortAll();
				m_lists[0].ResumeUpdate();
				m_lists[1].ResumeUpdate();
			}
		}

		public void AddItem(LeftOrRight side, ListViewItemBase item)
		{
			m_lists[(int)side].Items.Add(item);
			item.NotifyAddedToListView();
			// Outside an update only the side that gained the item is sorted.
			if (m_updateLevel == 0)
				Sort(side);
		}

		public IEnumerable<T> GetItems<T>(LeftOrRight side) where T : ListViewItemBase
		{
			List<T> items = new List<T>();
			// Items that are not of type T are skipped, and the result is a new list, so changing
			// the lists afterwards does not affect it.
			foreach (LidorSystems.IntegralUI.Lists.ListViewItem item in m_lists[(int)side].Items)
			{
				if (item is T)
					items.Add((T)item);
			}
			return items;
		}

		/// <summary>Moves the selected items of one side to the other.</summary>
		public void MoveSelected(LeftOrRight from)
		{
			LeftOrRight to = from == LeftOrRight.Left ? LeftOrRight.Right : LeftOrRight.Left;
			// The selected items are gathered first because removing them while enumerating Items
			// would change the collection inside the loop.
			List<LidorSystems.IntegralUI.Lists.ListViewItem> moving = new List<LidorSystems.IntegralUI.Lists.ListViewItem>();
			foreach (LidorSystems.IntegralUI.Lists.ListViewItem item in m_lists[(int)from].Items)
			{
				if (item.Selected)
					moving.Add(item);
			}
			// With nothing selected, neither list changes and no event is raised.
			if (moving.Count == 0)
				return;
			foreach (LidorSystems.IntegralUI.Lists.ListViewItem item in moving)
			{
				m_lists[(int)from].Items.Remove(item);
				m_lists[(int)to].Items.Add(item);
			}
			// Only the receiving list is re-sorted; removing items leaves the source list in
			// order.
			Sort(to);
			if (CollectionChanged != null)
			{
				// The event fires twice, first for the side that lost items, then for the side
				// that gained them.
				CollectionChanged(this, new LeftOrRightCollectionChangedArgs(from));
				CollectionChanged(this, new LeftOrRightCollectionChangedArgs(to));
			}
		}

		private void Sort(LeftOrRight side)
		{
			if (m_sorters[(int)side] != null)
				m_lists[(int)side].Sort();
		}

		private void SortAll()
		{
			Sort(LeftOrRight.Left);
			Sort(LeftOrRight.Right);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			const int buttonSize = 60;
			// The width left after padding, the 60-pixel button column and a gap on each side is
			// split between the two lists; width 400, no padding and gap 10 give (400 - 60 - 20) /
			// 2 = 160 each, never below zero.
			int listWidth = Math.Max(0, (ClientSize.Width - Padding.Horizontal - buttonSize - 2 * m_gapListToButton) / 2);
			// Both lists start at the same height whichever titles are visible, because one
			// visible title reserves the full row for both.
			int titleHeight = (_ShowLeftTitle || _ShowRightTitle) ? m_maxTitleHeight : 0;
			int listHeight = Math.Max(0, ClientSize.Height - Padding.Vertical - titleHeight);
			int x = Padding.Left;
			for (int i = 0; i < 2; i++)
			{
				// The right list starts after the left list, both gaps and the button column: 0 +
				// 160 + 20 + 60 = 240 in the example above.
				int left = i == 0 ? x : x + listWidth + buttonSize + 2 * m_gapListToButton;
				m_titles[i].Bounds = new Rectangle(left, Padding.Top, listWidth, titleHeight);
				m_lists[i].Bounds = new Rectangle(left, Padding.Top + titleHeight, listWidth, listHeight);
				// The single header-less column is four pixels narrower than its list.
				m_lists[i].Columns[0].Width = Math.Max(0, listWidth - 4);
			}
			int bx = x + listWidth + m_gapListToButton;
			// The buttons are stacked about the vertical middle of the list area with 10 pixels
			// between them, the to-right button above and the to-left button below.
			int by = Padding.Top + titleHeight + listHeight / 2;
			m_btnToRight.Bounds = new Rectangle(bx, by - buttonSize - 5, buttonSize, buttonSize);
			m_btnToLeft.Bounds = new Rectangle(bx, by + 5, buttonSize, buttonSize);
		}
	}
}
