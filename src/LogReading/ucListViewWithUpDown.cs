/*
 * Wraps a single-column list view with check boxes. Items come from _Factory and are appended in
 * order, and every ItemChecked of the inner list is raised again as CheckedSetChanged with this
 * control as sender. The column is kept as wide as the client area, so item text uses the full
 * width.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Windows.Forms;
using PopupDialogLib;
using PopupDialogLib.ListViewHandling;

namespace LogReading
{
    /// <summary>
    /// A list of items with check boxes (made by _Factory); CheckedSetChanged tells that the set of
    /// checked items has changed.
    /// </summary>
    public class ucListViewWithUpDown : UserControl
    {
        readonly LidorSystems.IntegralUI.Lists.ListView m_list = new LidorSystems.IntegralUI.Lists.ListView();

        public event EventHandler CheckedSetChanged;

        public ucListViewWithUpDown()
        {
            m_list.Dock = DockStyle.Fill;
            m_list.CheckBoxes = true;
            m_list.HeaderStyle = ColumnHeaderStyle.None;
            m_list.Columns.Add(new LidorSystems.IntegralUI.Lists.ListViewColumn());
            // With no subscriber, the check change is not passed on.
            m_list.ItemChecked += (sender, e) => { if (CheckedSetChanged != null) CheckedSetChanged(this, EventArgs.Empty); };
            m_list.Resize += (sender, e) => m_list.Columns[0].Width = m_list.ClientSize.Width;
            Controls.Add(m_list);
        }

        public ListViewItemFactory _Factory { get; set; }
        public AskEnableMoveButton _AskEnableMoveButton { get; set; }
        public BackgroundMode _BackgroundMode { get; set; }
        public bool _IsItemTextUnique { get; set; }
        public int _ItemSpacing { get; set; }
        public bool _MovingManually { get; set; }
        public SelectionMode _SelectionMode { get; set; }
        public bool _ShowUpDown { get; set; }
        public TextRenderingHint _TextRenderingHint { get; set; }
        public bool _UserPaint { get; set; }

        /// <summary>
        /// _Factory must be set first; the item is appended at the end and returned to the caller.
        /// </summary>
        public ListViewItemBase AddItem(string text)
        {
            ListViewItemBase item = _Factory.NewItem(text);
            m_list.Items.Add(item);
            return item;
        }

        public void Clear()
        {
            m_list.Items.Clear();
        }

        public IEnumerable<T> GetCheckedItems<T>() where T : ListViewItemBase
        {
            // Returns a new list in display order; checked items not of type T are left out.
            var items = new List<T>();
            foreach (var item in m_list.Items)
                if (item.Checked && item is T)
                    items.Add((T)item);
            return items;
        }
    }
}
