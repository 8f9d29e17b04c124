/*
 * Wraps a tab control behind an abstract base, so callers in this library can add, select and
 * clear pages without knowing the control type, while the base records which slave index each tab
 * holds. The internal methods ending in an underscore forward to protected abstract hooks, and
 * AddPage_ and ClearTabs_ also keep the index list in step with the pages. BasicTabManager
 * implements the hooks over a Windows Forms TabControl and relays its selection changes through
 * _SelectedTabChanged.
 */
using System.Windows.Forms;
using Name = Selmerix.Localization.Name;
using L = Environment.SeriesV.Localization;
using Env = Environment.SeriesV;
using System.Drawing;
using System.Collections.Generic;

namespace SmartPropertyGridExtendedLib {

    public abstract class TabManager {

        /// <summary>
        /// Entry i is the slave index of the i-th added tab; it stays aligned only while pages are
        /// added through AddPage_ and cleared through ClearTabs_, not through the control directly.
        /// </summary>
        readonly List<int> m_slaveIndexFromTabIndex = new List<int>();

        internal const int NDX_MASTER = -99;

        internal Control NewTabPage_() { return NewTabPage(); }
        internal void BeginRepopulate_() { BeginRepopulate(); }
        internal void EndRepopulate_() { EndRepopulate(); }
        internal void ClearTabs_() {
            m_slaveIndexFromTabIndex.Clear();
            ClearTabs();
        }

        public abstract Control _TabControl { get; }

        protected abstract Control NewTabPage();

        protected abstract void BeginRepopulate();

        protected abstract void EndRepopulate();

        protected abstract void ClearTabs();

        internal Size GetPageSize() { return _PageSize; }

        protected abstract Size _PageSize { get; }

        internal void AddPage_(int slaveIndex, Control page) {
            m_slaveIndexFromTabIndex.Add(slaveIndex);
            AddPage(page);
        }

        protected abstract void AddPage(Control page);

        internal int GetPageCount() { return _PageCount; }

        protected abstract int _PageCount { get; }

        internal bool GetIsSelected_(Control page) { return GetIsSelected(page); }

        protected abstract bool GetIsSelected(Control page);
        protected abstract void SelectPage(Control page);


        internal void SelectPage_(Control page) { SelectPage(page); }

        public abstract Control GetFirstPage();

        public event System.Action _SelectedTabChanged;

        protected void NotifySelectedTabChanged() {
            if (_SelectedTabChanged != null) {
                _SelectedTabChanged();
            }
        }

        /// <remarks>
        /// Used to navigate from the master tab control to the selected slave grid.
        /// -1 if not found.
        /// </remarks>
        public int GetTabIndexFromSlaveIndex(int slaveIndex) {
            // Linear scan that returns the first tab with that slave index; for the list [2, 5,
            // 5], slave 5 gives tab 1.
            for (int i = 0; i < m_slaveIndexFromTabIndex.Count; ++i) {
                if (m_slaveIndexFromTabIndex[i] == slaveIndex) return i;
            }
            return -1;
        }

        public int GetSlaveIndexFromTabIndex(int tabIndex) {
            // No range check: a tab index outside the list throws ArgumentOutOfRangeException.
            return m_slaveIndexFromTabIndex[tabIndex];
        }
    }

    public class BasicTabManager : TabManager {

        readonly TabControl m_tabs;

        public override Control _TabControl {
            get { return m_tabs; }
        }

        public BasicTabManager(TabControl tabControl) {
            m_tabs = tabControl;
            // Subscribing here means every selection change, including one made by SelectPage,
            // raises _SelectedTabChanged.
            m_tabs.Multiline = true;
            m_tabs.SelectedIndexChanged += new System.EventHandler(Event_Tabs_SelectedIndexChanged);
        }

        protected override bool GetIsSelected(Control page) {

            if (m_tabs.SelectedIndex < 0) {
                return false; // odd condition the first time through
            }

            try {
                if (m_tabs.TabPages.Count == 0)  {
                    return false;
                }
                return ReferenceEquals(m_tabs.SelectedTab, page); // triggers grid redraw
            } catch { // ObjectDisposedException
                return false;
            }
        }

        protected override Size _PageSize {
            get { return this.m_tabs.DisplayRectangle.Size; }
        }

        protected override int _PageCount {
            get { return m_tabs.TabCount; }
        }

        protected override Control NewTabPage() {
            var page = new TabPage();
            // A tab control that has no parent yet leaves the new page with the TabPage default
            // back color.
            if (m_tabs.Parent != null) {
                page.BackColor = m_tabs.Parent.BackColor;
            }
            return page;
        }

        protected override void ClearTabs() {
            m_tabs.TabPages.Clear();
        }

        protected override void AddPage(Control page) {
            m_tabs.TabPages.Add((TabPage)page);
        }

        protected override void BeginRepopulate() {
            // Both hooks need the tab control to have a parent, and the calls must come in pairs
            // so that the parent's layout is resumed.
            m_tabs.Parent.SuspendLayout();
        }

        protected override void EndRepopulate() {
            m_tabs.Parent.ResumeLayout();
        }

        protected override void SelectPage(Control page) {
            m_tabs.SelectedTab = (TabPage)page;
        }

        public override Control GetFirstPage() {
            // Returns null for an empty control instead of throwing on index 0.
            if (0 == m_tabs.TabPages.Count) {
                return null;
            }
            return m_tabs.TabPages[0];
        }

        void Event_Tabs_SelectedIndexChanged(object sender, System.EventArgs e) {
            NotifySelectedTabChanged();
        }
    }
}
