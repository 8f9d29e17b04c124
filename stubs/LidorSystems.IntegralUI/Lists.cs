// Stand-in for LidorSystems IntegralUI (outside library, not served): its list view and tree view,
// written over the WinForms ListView and TreeView with the members the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists.Style;
using LidorSystems.IntegralUI.Style;

namespace LidorSystems.IntegralUI.Lists
{
	public enum ColumnFixedType { None, Fixed, Left, Right, NonResizable, NotAdjustable }

	/// <summary>A typed list over a WinForms collection: what is added also goes to the control.</summary>
	public class TypedCollection<T> : IEnumerable<T> where T : class
	{
		private readonly List<T> m_items = new List<T>();
		private readonly Action<T, int> m_onInsert;
		private readonly Action<T> m_onRemove;
		private readonly Action m_onClear;

		internal TypedCollection(Action<T, int> onInsert, Action<T> onRemove, Action onClear)
		{
			m_onInsert = onInsert;
			m_onRemove = onRemove;
			m_onClear = onClear;
		}

		public int Count { get { return m_items.Count; } }
		public T this[int index] { get { return m_items[index]; } }

		public int Add(T item)
		{
			Insert(m_items.Count, item);
			return m_items.Count - 1;
		}

		public void AddRange(IEnumerable<T> items)
		{
			foreach (T item in items)
				Add(item);
		}

		public void Insert(int index, T item)
		{
			m_items.Insert(index, item);
			m_onInsert(item, index);
		}

		public void Remove(T item)
		{
			if (m_items.Remove(item))
				m_onRemove(item);
		}

		public void RemoveAt(int index)
		{
			Remove(m_items[index]);
		}

		public void Clear()
		{
			m_items.Clear();
			m_onClear();
		}

		public bool Contains(T item) { return m_items.Contains(item); }
		public int IndexOf(T item) { return m_items.IndexOf(item); }
		public void Sort(IComparer comparer) { m_items.Sort((a, b) => comparer.Compare(a, b)); }
		public IEnumerator<T> GetEnumerator() { return m_items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return m_items.GetEnumerator(); }
	}

	public class ListViewSubItem
	{
		private string m_text = string.Empty;
		private ListItemColorStyle m_normalStyle = new ListItemColorStyle();

		public ListViewSubItem() { }
		public ListViewSubItem(string text) { m_text = text ?? string.Empty; }

		public ListViewItem Parent { get; internal set; }

		public string Text
		{
			get { return m_text; }
			set
			{
				m_text = value ?? string.Empty;
				if (Parent != null)
					Parent.SyncSubItem(this);
			}
		}

		public object Tag { get; set; }
		public bool StyleFromParent { get; set; } = true;
		public object SortTag { get; set; }
		public ListItemFormatStyle FormatStyle { get; set; } = new ListItemFormatStyle();
		public ListItemColorStyle NormalStyle
		{
			get { return m_normalStyle; }
			set { m_normalStyle = value ?? new ListItemColorStyle(); if (Parent != null) Parent.SyncSubItem(this); }
		}
		public ListItemColorStyle SelectedStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle HoverStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle FocusedStyle { get; set; } = new ListItemColorStyle();

		public override string ToString() { return m_text; }
	}

	/// <summary>
	/// A list item: one sub item per column, the first one's text being the item's text. It is
	/// shown through a WinForms item (Native) that the list view holds.
	/// </summary>
	public class ListViewItem
	{
		private readonly TypedCollection<ListViewSubItem> m_subItems;
		private ListItemColorStyle m_normalStyle = new ListItemColorStyle();
		internal readonly System.Windows.Forms.ListViewItem Native = new System.Windows.Forms.ListViewItem();

		public ListViewItem() : this(string.Empty) { }

		public ListViewItem(string text)
		{
			Native.Text = text ?? string.Empty;
			Native.Tag = this;
			m_subItems = new TypedCollection<ListViewSubItem>(
				(s, i) => { s.Parent = this; SyncAll(); },
				s => { s.Parent = null; SyncAll(); },
				SyncAll);
		}

		internal void SyncSubItem(ListViewSubItem sub)
		{
			SyncAll();
		}

		private void SyncAll()
		{
			Native.SubItems.Clear();
			if (m_subItems.Count > 0)
				Native.Text = m_subItems[0].Text;
			for (int i = 1; i < m_subItems.Count; i++)
				Native.SubItems.Add(m_subItems[i].Text);
			Native.UseItemStyleForSubItems = false;   // each sub item drawn in its own colours, the row's where it has none
			for (int i = 0; i < m_subItems.Count && i < Native.SubItems.Count; i++)
			{
				ListItemColorStyle style = m_subItems[i].StyleFromParent ? m_normalStyle : m_subItems[i].NormalStyle;
				Color text = style.TextColor.IsEmpty ? m_normalStyle.TextColor : style.TextColor, back = style.BackColor.IsEmpty ? m_normalStyle.BackColor : style.BackColor;
				if (!text.IsEmpty) Native.SubItems[i].ForeColor = text;
				if (!back.IsEmpty) Native.SubItems[i].BackColor = back;
			}
		}

		public TypedCollection<ListViewSubItem> SubItems { get { return m_subItems; } }

		public string Text { get { return Native.Text; } set { Native.Text = value ?? string.Empty; } }
		public object Tag { get; set; }
		public bool Checked { get { return Native.Checked; } set { Native.Checked = value; } }
		public virtual bool Selected { get { return Native.Selected; } set { Native.Selected = value; } }
		public int Index { get { return Native.Index; } }
		public ListView ListView { get { return Native.ListView as ListView; } }
		public Rectangle Bounds { get { return Native.ListView != null ? Native.Bounds : Rectangle.Empty; } }
		/// <summary>
		/// Kept only in this stub: a disabled item is drawn as usual and can still be selected. In
		/// IntegralUI, false stops the item taking user input.
		/// </summary>
		public virtual bool Enabled { get; set; } = true;
		/// <summary>
		/// Kept only: the item stays shown in the list, whereas in IntegralUI, false hides it.
		/// </summary>
		public bool Visible { get; set; } = true;
		public bool StyleFromParent { get; set; } = true;
		public object SortTag { get; set; }
		public string TagString { get; set; }
		public ListItemFormatStyle FormatStyle { get; set; } = new ListItemFormatStyle();
		/// <summary>
		/// Of an item's styles, only NormalStyle reaches the screen in this stub. The selected,
		/// hover, focused and disabled styles are stored but never drawn, while IntegralUI paints
		/// items in them.
		/// </summary>
		public ListItemColorStyle SelectedStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle HoverStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle FocusedStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle DisabledStyle { get; set; } = new ListItemColorStyle();

		public ListItemColorStyle NormalStyle
		{
			get { return m_normalStyle; }
			set
			{
				m_normalStyle = value ?? new ListItemColorStyle();
				if (!m_normalStyle.BackColor.IsEmpty) Native.BackColor = m_normalStyle.BackColor;
				if (!m_normalStyle.TextColor.IsEmpty) Native.ForeColor = m_normalStyle.TextColor;
				SyncAll();
			}
		}

		public override string ToString() { return Text; }
	}

	public class ListViewColumn : ColumnHeader
	{
		public ListViewColumn() { }
		public ListViewColumn(string headerText) { Text = headerText; }

		public string HeaderText { get { return Text; } set { Text = value ?? string.Empty; } }
		public ColumnFixedType Fixed { get; set; }
		public bool FixedWidth { get; set; }
		public bool StyleFromParent { get; set; } = true;
		public ListColumnFormatStyle FormatStyle { get; set; } = new ListColumnFormatStyle();
		public ListColumnColorStyle NormalStyle { get; set; } = new ListColumnColorStyle();
		public ListColumnColorStyle SelectedStyle { get; set; } = new ListColumnColorStyle();
	}

	/// <summary>The list view: details view, full rows, typed items and columns, style objects.</summary>
	public class ListView : System.Windows.Forms.ListView, ISupportInitialize
	{
		private readonly TypedCollection<ListViewItem> m_items;
		private readonly TypedCollection<ListViewColumn> m_columns;
		private int m_updateLevel;

		public event ObjectEventHandler ItemAdded;

		public ListView()
		{
			View = View.Details;
			FullRowSelect = true;
			MultiSelect = false;
			m_items = new TypedCollection<ListViewItem>(InsertItem, i => base.Items.Remove(i.Native), () => base.Items.Clear());
			m_columns = new TypedCollection<ListViewColumn>((c, i) => base.Columns.Insert(i, c), c => base.Columns.Remove(c), () => base.Columns.Clear());
			ContentPanel = this;
		}

		private void InsertItem(ListViewItem item, int index)
		{
			base.Items.Insert(index, item.Native);
			if (ItemAdded != null)
				ItemAdded(this, new ObjectEventArgs(item));
		}

		public new TypedCollection<ListViewItem> Items { get { return m_items; } }
		public new TypedCollection<ListViewColumn> Columns { get { return m_columns; } }

		/// <summary>A see-through colour shows the parent's colour (the native list draws no transparency).</summary>
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value.A < 255 ? Color.Empty : value; }
		}

		/// <summary>The control that shows the items (here the list itself).</summary>
		public Control ContentPanel { get; private set; }

		public ListViewItem SelectedItem
		{
			get { return base.SelectedItems.Count > 0 ? (ListViewItem)base.SelectedItems[0].Tag : null; }
			set
			{
				base.SelectedItems.Clear();
				if (value != null)
					value.Selected = true;
			}
		}

		public ListViewColumn SelectedColumn { get; set; }

		private IComparer m_sorter;
		private SortOrder m_sorting;

		/// <summary>The library's sort order: a new one sorts with ListItemSorter (the native list's own sorting, by text,
		/// stays off: it undid the sorter's order, so each Sort rebuilt the list and a scrolled list showed rows twice).</summary>
		public new SortOrder Sorting { get { return m_sorting; } set { bool sort = value != m_sorting && value != SortOrder.None; m_sorting = value; if (sort) Sort(); } }

		public IComparer ListItemSorter
		{
			get { return m_sorter; }
			set { m_sorter = value; }
		}

		/// <summary>Sorts the items with ListItemSorter (which compares the list's own items), at the same scroll position.</summary>
		public new void Sort()
		{
			if (m_sorter == null)
				return;
			m_items.Sort(m_sorter);
			bool unchanged = base.Items.Count == m_items.Count;
			for (int i = 0; unchanged && i < m_items.Count; i++)
				unchanged = base.Items[i] == m_items[i].Native;
			if (unchanged)
				return;
			int top = base.TopItem != null ? base.TopItem.Index : 0;
			BeginUpdate();
			base.Items.Clear();
			foreach (ListViewItem item in m_items)
				base.Items.Add(item.Native);
			EndUpdate();
			if (top > 0 && top < base.Items.Count)
				base.TopItem = base.Items[top];
		}

		public new ListViewItem GetItemAt(int x, int y)
		{
			System.Windows.Forms.ListViewItem native = base.GetItemAt(x, y);
			return native != null ? native.Tag as ListViewItem : null;
		}

		public void SuspendUpdate() { SuspendUpdate(false); }
		public void SuspendUpdate(bool suspendLayout) { if (m_updateLevel++ == 0) BeginUpdate(); }
		public void ResumeUpdate() { ResumeUpdate(false); }
		public void ResumeUpdate(bool performLayout) { if (m_updateLevel > 0 && --m_updateLevel == 0) EndUpdate(); }
		void ISupportInitialize.BeginInit() { SuspendUpdate(); }
		void ISupportInitialize.EndInit() { ResumeUpdate(); }

		public bool Header { get { return HeaderStyle != ColumnHeaderStyle.None; } set { HeaderStyle = value ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.None; } }
		public bool Footer { get; set; }
		public bool AllowSubItemSelection { get; set; }
		public int ItemSpacing { get; set; }
		public SelectionMode SelectionMode
		{
			get { return MultiSelect ? SelectionMode.MultiExtended : SelectionMode.One; }
			set { MultiSelect = value == SelectionMode.MultiExtended || value == SelectionMode.MultiSimple; }
		}
		/// <summary>
		/// VisualStyle, WatermarkImage and the control-level style objects are kept only; no
		/// watermark image or style is drawn. IntegralUI applies them when painting the list.
		/// </summary>
		public VisualStyle VisualStyle { get; set; }
		public WatermarkImage WatermarkImage { get; set; }
		public ScrollBarStyle ScrollBarStyle { get; } = new ScrollBarStyle();
		public TreeViewColorStyle ColorStyle { get; set; } = new TreeViewColorStyle();
		public ControlFormatStyle FormatStyle { get; set; } = new ControlFormatStyle();
		public ListItemFormatStyle ItemFormatStyle { get; set; } = new ListItemFormatStyle();
		public ListItemFormatStyle SubItemFormatStyle { get; set; } = new ListItemFormatStyle();
		public ListColumnFormatStyle ColumnFormatStyle { get; set; } = new ListColumnFormatStyle();
		public ListColumnColorStyle NormalColumnStyle { get; set; } = new ListColumnColorStyle();
		public ListColumnColorStyle SelectedColumnStyle { get; set; } = new ListColumnColorStyle();
		public ListItemColorStyle NormalItemStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle SelectedItemStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle FocusedItemStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle HoverItemStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle NormalSubItemStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle SelectedSubItemStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle HoverSubItemStyle { get; set; } = new ListItemColorStyle();
	}

	public class TreeNode : System.Windows.Forms.TreeNode
	{
		private readonly TypedCollection<TreeNode> m_nodes;
		private ListItemColorStyle m_normalStyle = new ListItemColorStyle();

		public TreeNode() : this(string.Empty) { }

		public TreeNode(string text) : base(text)
		{
			m_nodes = new TypedCollection<TreeNode>((n, i) => base.Nodes.Insert(i, n), n => base.Nodes.Remove(n), () => base.Nodes.Clear());
			m_normalStyle.Changed = ApplyNormalStyle;
		}

		public new TypedCollection<TreeNode> Nodes { get { return m_nodes; } }
		public new virtual string Text { get { return base.Text; } set { base.Text = value; } }
		public new TreeNode Parent { get { return base.Parent as TreeNode; } }
		public new TreeNode NextVisibleNode { get { return base.NextVisibleNode as TreeNode; } }
		public new TreeNode PrevVisibleNode { get { return base.PrevVisibleNode as TreeNode; } }

		/// <summary>
		/// Kept only: the node stays in the tree, whereas in IntegralUI, false hides it.
		/// </summary>
		public bool Visible { get; set; } = true;
		public bool StyleFromParent { get; set; } = true;
		public string TagString { get; set; }

		/// <summary>Collapses the node and every node under it.</summary>
		public void CollapseAll() { Collapse(false); }

		public ListItemFormatStyle FormatStyle { get; set; } = new ListItemFormatStyle();
		public ListItemColorStyle SelectedStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle HoverStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle FocusedStyle { get; set; } = new ListItemColorStyle();

		public ListItemColorStyle NormalStyle
		{
			get { return m_normalStyle; }
			set
			{
				m_normalStyle = value ?? new ListItemColorStyle();
				m_normalStyle.Changed = ApplyNormalStyle;
				ApplyNormalStyle();
			}
		}

		/// <summary>The node is drawn in its normal style's colours (empty: the tree's), also as they change later.</summary>
		private void ApplyNormalStyle()
		{
			BackColor = m_normalStyle.BackColor;
			ForeColor = m_normalStyle.TextColor;
		}
	}

	/// <summary>The tree view: typed nodes, expand events that name the node, style objects.</summary>
	public class TreeView : System.Windows.Forms.TreeView, ISupportInitialize
	{
		private readonly TypedCollection<TreeNode> m_nodes;
		private int m_updateLevel;

		public new event ObjectCancelEventHandler BeforeExpand;
		public new event ObjectEventHandler AfterExpand;
		/// <summary>Selection events that name the node (before: may be cancelled).</summary>
		public new event ObjectCancelEventHandler BeforeSelect;
		public new event ObjectEventHandler AfterSelect;

		public TreeView()
		{
			m_nodes = new TypedCollection<TreeNode>((n, i) => base.Nodes.Insert(i, n), n => base.Nodes.Remove(n), () => base.Nodes.Clear());
			ContentPanel = this;
		}

		/// <summary>
		/// The library's tree draws over a transparent background (the forms set it so, over their
		/// background images); Mono's TreeView draws none, so a transparent colour keeps the window's
		/// own, on which the nodes' text shows.
		/// </summary>
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { if (value.A == 255) base.BackColor = value; }
		}

		/// <summary>The licence key of the library; the stand-in keeps it and checks nothing.</summary>
		public static void License(string key) { s_licenseKey = key; }
		private static string s_licenseKey;

		public new TypedCollection<TreeNode> Nodes { get { return m_nodes; } }

		public new TreeNode SelectedNode
		{
			get { return base.SelectedNode as TreeNode; }
			set { base.SelectedNode = value; }
		}

		public new TreeNode GetNodeAt(int x, int y) { return base.GetNodeAt(x, y) as TreeNode; }
		public new TreeNode GetNodeAt(Point pt) { return base.GetNodeAt(pt) as TreeNode; }

		/// <summary>Every node, depth first.</summary>
		public List<TreeNode> FlatNodes
		{
			get
			{
				List<TreeNode> list = new List<TreeNode>();
				AddFlat(m_nodes, list);
				return list;
			}
		}

		private static void AddFlat(TypedCollection<TreeNode> nodes, List<TreeNode> list)
		{
			foreach (TreeNode n in nodes)
			{
				list.Add(n);
				AddFlat(n.Nodes, list);
			}
		}

		public Control ContentPanel { get; private set; }

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			base.OnBeforeExpand(e);
			if (BeforeExpand != null)
			{
				ObjectCancelEventArgs args = new ObjectCancelEventArgs(e.Node);
				BeforeExpand(this, args);
				e.Cancel = args.Cancel;
			}
		}

		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			base.OnAfterExpand(e);
			if (AfterExpand != null)
				AfterExpand(this, new ObjectEventArgs(e.Node));
		}

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			base.OnBeforeSelect(e);
			if (BeforeSelect != null)
			{
				ObjectCancelEventArgs args = new ObjectCancelEventArgs(e.Node);
				BeforeSelect(this, args);
				e.Cancel = args.Cancel;
			}
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if (AfterSelect != null)
				AfterSelect(this, new ObjectEventArgs(e.Node));
		}

		/// <summary>A clicked node is selected as the button goes down, as the library's tree does
		/// (Mono's selects it only after raising Click, whose handlers then read the old node).</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			TreeNode node = GetNodeAt(e.Location);
			if (e.Button == MouseButtons.Left && node != null && node.Bounds.Contains(e.Location))
				SelectedNode = node;
			base.OnMouseDown(e);
		}

		public void SuspendUpdate() { if (m_updateLevel++ == 0) BeginUpdate(); }
		/// <summary>Painting held back while the nodes' styles change (as SuspendUpdate).</summary>
		public void SuspendPaint() { SuspendUpdate(); }
		public void ResumePaint() { ResumeUpdate(); }
		void ISupportInitialize.BeginInit() { SuspendUpdate(); }
		void ISupportInitialize.EndInit() { ResumeUpdate(); }
		public void ResumeUpdate() { if (m_updateLevel > 0 && --m_updateLevel == 0) EndUpdate(); }

		/// <summary>The scroll position: the top node's place in the flat list (Y); X is 0.</summary>
		public Point GetScrollPos() { return new Point(0, TopNode != null ? FlatNodes.IndexOf(TopNode as TreeNode) : 0); }
		public void SetScrollPos(Point pos)
		{
			List<TreeNode> flat = FlatNodes;
			if (pos.Y >= 0 && pos.Y < flat.Count) TopNode = flat[pos.Y];
		}

		/// <summary>
		/// AllowDrag and DragDropMode are kept only, so no drag ever starts from this tree. In
		/// IntegralUI, AllowDrag lets the user drag nodes.
		/// </summary>
		public bool AllowDrag { get; set; }
		public DragDropMode DragDropMode { get; set; }
		public VisualStyle VisualStyle { get; set; }
		public WatermarkImage WatermarkImage { get; set; }
		public ScrollBarStyle ScrollBarStyle { get; } = new ScrollBarStyle();
		public TreeViewColorStyle ColorStyle { get; set; } = new TreeViewColorStyle();
		public ControlFormatStyle FormatStyle { get; set; } = new ControlFormatStyle();
		public ListItemFormatStyle NodeFormatStyle { get; set; } = new ListItemFormatStyle();
		public ListItemColorStyle NormalNodeStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle SelectedNodeStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle FocusedNodeStyle { get; set; } = new ListItemColorStyle();
		public ListItemColorStyle HoverNodeStyle { get; set; } = new ListItemColorStyle();
	}
}
