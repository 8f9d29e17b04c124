/*
 * Keeps a tab set in step with a master property grid and its slave grids: one page hosts the
 * master grid, and one page is created per slave, in slave order. Populate rebuilds the tabs
 * through the TabManager. The master page is shown only while _ShowMaster is set, and a slave page
 * only while its grid displays at least one property. The previous selection is kept if its grid
 * is still shown. Slave additions and visibility refreshes trigger Populate, SuspendPopulate and
 * ResumePopulate defer it, and a change in the visible page count raises
 * _NumberOfVisibleTabsChanged.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using VisualHint.SmartPropertyGrid;
using System.Collections.Generic;
using System.Linq;

namespace SmartPropertyGridExtendedLib
{
  public class XPG_MultiViewTabSet
  {
    /// <summary>
    /// Sentinel for the master page in GetSelectedIndex and AddPage_, distinct from slave positions
    /// (0 and up) and from -1, which means nothing is selected.
    /// </summary>
    private const int MasterIndex = -99;
    public bool _ShowMaster
    {
      get { return m_showMaster; }
      set
      {
        bool different = m_showMaster != value;
        m_showMaster = value;
        if(different) Populate();
      }
    }
    private bool m_showMaster;
    private bool m_showMaster_last;
    public Control _TabControl { get { return _TabManager._TabControl; } }
    private TabManager _TabManager { get { return m_tabManager; } }
    private readonly TabManager m_tabManager;
    private PropertyGrid _Master { get { return m_pgMaster; } }
    private readonly PropertyGrid m_pgMaster;
    public Control _MasterPage { get { return m_tabMasterPage; } }
    private readonly Control m_tabMasterPage;
    public int _NumberOfVisibleTabs { get { return _TabManager.GetPageCount(); } }
    public event Action<int> _NumberOfVisibleTabsChanged;
    /// <summary>
    /// Slave pages are checked before the master page.
    /// </summary>
    private int GetSelectedIndex()
    {
      for(int i = 0; i < m_tabSlavePages.Count(); i++)
      {
        Control ctrl = m_tabSlavePages[i];
        if(_TabManager.GetIsSelected_(ctrl))
          return i;
      }
      if(_TabManager.GetIsSelected_(_MasterPage)) return MasterIndex;
      return -1;
    }
    public Control GetSelectedPage()
    {
      int selected = GetSelectedIndex();
      if(selected >= 0)
        return m_tabSlavePages[selected]; 
      else if(selected == MasterIndex)
        return _MasterPage;
      return null;
    }
    public VisualHint.SmartPropertyGrid.PropertyGrid GetSelectedGrid()
    {
      int selected = GetSelectedIndex();
      // Uses the page position as the slave index, so page i is taken to host slave i.
      if(selected >= 0)
        return _Master._Slaves[selected];
      else if(selected == MasterIndex)
        return m_pgMaster;
      return null;
    }
    public Control GetPage(int ndxSlave) { return m_tabSlavePages[ndxSlave]; }
    public void SelectPage(int ndxSlave)
    {
      _TabManager.SelectPage_(m_tabSlavePages[ndxSlave]);
    }
    private readonly List<Control> m_tabSlavePages = new List<Control>();
    private List<Control> _TabSlavePages
    {
      get { return m_tabSlavePages; }
    }
    /// <summary>
    /// newIndex lists old positions in their new order; for example, [2,0,1] moves old page 2 to
    /// the front.
    /// </summary>
    public void OrderTabs(List<int> newIndex)
    {
      // Built in a separate list because rewriting _TabSlavePages in place would read pages that
      // were already overwritten.
      List<Control> newOrder = new List<Control>();
      for(int i = 0; i < newIndex.Count; i++)
        newOrder.Add(_TabSlavePages[newIndex[i]]);
      _TabSlavePages.Clear();
      _TabSlavePages.AddRange(newOrder);
    }

    public XPG_MultiViewTabSet(PropertyGrid master, TabManager tabManager)
    {
      m_tabManager = tabManager;
      m_pgMaster = master;
      m_tabMasterPage = tabManager.NewTabPage_();
      _MasterPage.Size = tabManager.GetPageSize();
      m_pgMaster.Location = new Point(0, 0);
      m_pgMaster.Size = _MasterPage.Size;
      _MasterPage.Controls.Add(m_pgMaster);
      // Existing slaves get pages before the handlers are registered, so later additions arrive
      // only through Event_SlaveAdded.
      foreach(XPG_SlaveGrid slv in master._Slaves)
        AddSlave(slv);
      RegisterHandlers();
    }
    private void RegisterHandlers()
    {
      _Master._Slaves._SlaveAdded += Event_SlaveAdded;
      _Master._VisibilitiesRefreshed += Event_VisibilitiesRefreshed;
    }
    private void UnregisterHandlers()
    {
      _Master._Slaves._SlaveAdded -= Event_SlaveAdded;
      _Master._VisibilitiesRefreshed -= Event_VisibilitiesRefreshed;
    }

    private void AddSlave(XPG_SlaveGrid slave)
    {
      Control page = _TabManager.NewTabPage_();
      page.Controls.Add(slave);
      page.Size = m_tabManager.GetPageSize();
      m_tabSlavePages.Add(page);
    }
    private void Event_SlaveAdded(XPG_SlaveGrid slave)
    {
      AddSlave(slave);
      Populate();
    }
    private bool PageVisible(int ndx)
    {
      // A page counts as shown while it has a parent control.
      return m_tabSlavePages[ndx].Parent != null;
    }
    /// <summary>
    /// A rebuild is needed if the master flag changed or any slave's page visibility disagrees with
    /// its property count; for example, a slave with 0 properties whose page still has a parent
    /// returns true.
    /// </summary>
    private bool TabGridMappingDiffers()
    {
      if(m_showMaster != m_showMaster_last) return true;
      for(int i = _Master._Slaves.Count, j = 0; j < i; j++)
      {
        int propct = _Master._Slaves[j].CountDisplayedProperties();
        bool has = 0 < propct;
        bool isvisible = PageVisible(j);
        if(has != isvisible)
           return true;
      }
      return false;
    }
    /// <summary>
    /// Nesting depth of SuspendPopulate calls; m_hitPopulate records a Populate request made while
    /// suspended, so the last ResumePopulate runs it once.
    /// </summary>
    int m_ctrSuspendPopulate;
    bool m_hitPopulate;
    public void SuspendPopulate()
    {
      m_ctrSuspendPopulate++;
    }
    public void ResumePopulate()
    {
      m_ctrSuspendPopulate--;
      if(m_ctrSuspendPopulate < 0)
        throw new InvalidOperationException("More calls to Resume than to Suspend");
      else if(m_ctrSuspendPopulate == 0)
      {
        if(m_hitPopulate) Populate();
        m_hitPopulate = false;
      }
    }
    private void Populate()
    {
      // Set before the suspend check so that a deferred request is remembered.
      m_hitPopulate = true;   // either it, or we're not initialized
      if(m_ctrSuspendPopulate > 0) return;
      if(!TabGridMappingDiffers()) return;
      // The selection is captured as a grid before ClearTabs_, so it can be matched against the
      // rebuilt pages; otherwise the first page is selected.
      VisualHint.SmartPropertyGrid.PropertyGrid selectedGrid = GetSelectedGrid();
      Control selectedPage = null;
      int oldCount = _TabManager.GetPageCount();
      _TabManager.BeginRepopulate_();
      _TabManager.ClearTabs_();

      if(_ShowMaster)
      {
        _TabManager.AddPage_(MasterIndex, _MasterPage);
        if(object.ReferenceEquals(m_pgMaster, selectedGrid))
          selectedPage = _MasterPage;
      }
      // Recorded so TabGridMappingDiffers can detect a later toggle.
      m_showMaster_last = _ShowMaster;

      for(int i = _Master._Slaves.Count, j = 0; j < i; j++)
      {
        int propct = _Master._Slaves[j].CountDisplayedProperties();
        if(0 < propct)
        {
          _TabManager.AddPage_(j, m_tabSlavePages[j]);
          if(object.ReferenceEquals(_Master._Slaves[j], selectedGrid))
            selectedPage = m_tabSlavePages[j];
        }
      }
      if(selectedPage == null) selectedPage = _TabManager.GetFirstPage();
      _TabManager.SelectPage_(selectedPage);

      _TabManager.EndRepopulate_();

      int newCount = _TabManager.GetPageCount();
      // Only count changes are reported: swapping one visible slave for another raises nothing.
      if(newCount != oldCount)
      {
        if(this._NumberOfVisibleTabsChanged != null)
          this._NumberOfVisibleTabsChanged(newCount);
      }
    }// eof Populate
    private void Event_VisibilitiesRefreshed()
    {
      Populate();
    }
    public void ClearTabs()
    {
      _TabManager.ClearTabs_();
    }
  }
}
