using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using SmartPropertyGridExtendedLib.Utilities;
using System.Linq;
using SmartPropertyGridExtendedLib.CustomLookAndFeels;
using Environment;

namespace SmartPropertyGridExtendedLib
	{
	/// <summary>
	/// Handles a state where there is a tab on the Smart Property Grid to set the "views", and slave grids updated according to the selected tab.
	/// </summary>
	public class XPG_MultiViewBinder
		{
		readonly PropertyGrid m_pgMaster;

		readonly BasicTabManager m_tabManager;

		readonly XPG_MultiViewTabSet m_tabSet;

		/// <summary>
		/// Fired when one of the PropertySelected event of the slaves is invoked. [sender, eventArgs]
		/// </summary>
		public event Action<object, PropertySelectedEventArgs>
			_PropertySelected;

		/// <summary>
		/// Fired when one of the PropertyDescriptionClicked events of the slaves is invoked. [propertyEnumerator]
		/// </summary>
		public event Action<PropertyEnumerator>
			_PropertyDescriptionClicked;

		/// <summary>
		/// Fired when one of the PropertyClicked events of the slaves is invoked. [propertyEnumerator, hitTest, eArgs]
		/// </summary>
		public event Action<PropertyEnumerator, PropertyGrid.HitTests, MouseEventArgs>
			_PropertyClicked;

		/// <summary>
		/// Fired when the 'PropertyChanged' event from any PropertyGrid is invoked. [sender, e]
		/// </summary>
		public event PropertyGrid.PropertyChangedEventHandler
			_PropertyChanged;

		/// <summary>
		/// Fires when another tab is selected.
		/// </summary>
		public event Action
			_SelectedViewChanged;

		/// <summary>
		/// Fires when the number of visible views changes. [newNumberOfVisibleViews]
		/// </summary>
		public event Action<int> _NumberOfVisibleViewsChanged;

		/// <summary>
		/// Tag object attached to the tab page of a view.
		/// </summary>
		public class ViewTagInfo
			{
			}

		/// <summary>
		/// Receives whether a view contains a property and the view's current tag, and returns the new tag.
		/// </summary>
		public delegate ViewTagInfo ProcessViewTagInfo(bool containsID, ViewTagInfo info);

		/// <summary>
		/// Gets the number of visible views.
		/// </summary>
		public int _NumberOfVisibleViews
			{
			get
				{
				return _TabSet._NumberOfVisibleTabs;
				}
			}

		/// <summary>
		/// Gets underlying the master grid.
		/// </summary>
		public PropertyGrid _Master
			{
			get
				{
				return m_pgMaster;
				}
			}

		XPG_MultiViewTabSet _TabSet
			{
			get
				{
				return m_tabSet;
				}
			}

		/// <summary>
		/// Temporarily prevents updates as properties are added. Must call ResumePopulate() afterwards.
		/// </summary>
		public void SuspendPopulate()
			{
			_TabSet.SuspendPopulate();
			}

		/// <summary>
		/// Call after SuspendPopulate
		/// </summary>
		public void ResumePopulate()
			{
			_TabSet.ResumePopulate();
			}

		/// <summary>
		/// Gets the enumerator of the master grid property corresponding to the selected property, whether in a slave grid or the master grid. Falls back to the first property of the master grid.
		/// </summary>
		/// <value>The selected property enumerator.</value>
		public PropertyEnumerator _SelectedPropertyEnumerator
			{
			get
				{
				// A null selected grid means no slave page is active, so the master is read
				// instead.
				VisualHint.SmartPropertyGrid.PropertyGrid pgSource = _TabSet.GetSelectedGrid();
				if (pgSource == null)
					pgSource = _Master;
				PropertyEnumerator propE = pgSource.SelectedPropertyEnumerator;
				if (propE.Property != null)
					{
					int propID = propE.Property.Id;
					// Slave grids may carry property IDs offset by 100000 from their master
					// counterparts; stripping the offset maps them back, e.g. 100042 becomes 42.
					// IDs below 100000 are used as they stand.
					if (100000 <= propID)
						propID -= 100000;
					PropertyEnumerator propX = _Master.FindProperty(propID);
					// When the mapped ID is not in the master, this falls back to the first master
					// property instead of returning an empty enumerator.
					if (propX.Property == null)
						propX = _Master.FirstProperty;
					return propX;
					}
				return _Master.FirstProperty;
				}
			}

		/// <summary>
		/// Initializes a new instance of the <see cref="SmartPropertyGridExtendedLib.XPG_MultiViewBinder"/> class.
		/// </summary>
		/// <param name="pgMaster">Master grid.</param>
		/// <param name="tabs">Tab selector specifying the views.</param>
		/// <param name="showMaster">If set to <c>true</c>, then shows the tab for viewing the master grid as well; otherwise only the slave grid pages are displayed.</param>
		public XPG_MultiViewBinder(PropertyGrid pgMaster, TabControl tabs, bool showMaster)
			{
			m_pgMaster = pgMaster;
			m_tabManager = new BasicTabManager(tabs);
			m_tabSet = new XPG_MultiViewTabSet(pgMaster, m_tabManager);
			// This is set before any events are hooked, so the tab set knows from the start
			// whether the master page is shown.
			m_tabSet._ShowMaster = showMaster;

			m_tabManager._SelectedTabChanged
				+= Event_SelectedTabChanged;

			m_tabSet._NumberOfVisibleTabsChanged
				+= Event_NumberOfVisibleTabsChanged;

			// Master events are relayed through the same public events as the slave events, so
			// subscribers see both grids alike.
			m_pgMaster.PropertySelected
				+= Event_Master_PropertySelected;
			m_pgMaster.PropertyClicked
				+= Event_Master_PropertyClicked;
			m_pgMaster.PropertyDescriptionClicked
				+= Event_Master_PropertyDescriptionClicked;
			m_pgMaster.PropertyChanged
				+= Event_Master_PropertyChanged;
			}

		void Event_NumberOfVisibleTabsChanged(int n)
			{
			if (_NumberOfVisibleViewsChanged != null)
				_NumberOfVisibleViewsChanged(n);
			}

		/// <summary>
		/// This walks every master property and refreshes only those whose value is drawn as a
		/// button. Grids are repainted once at the end, and only if some button actually changed.
		/// </summary>
		void UpdateToggleButtons()
			{
			bool trackRefresh = false;
			var propE = _Master.FirstProperty;
			while (propE != propE.RightBound)
				{
				var prop = propE.Property;
				PropertyValue value = prop == null ? null : prop.Value;
				if (value != null)
					{
					var toggle = value.GetValue() as SmartPropertyGridExtendedLib.Interfaces.IDisplayedAsButton;
					if (toggle != null)
						{
						bool refreshed = PropertyGrid.UpdateToggleButton(propE);
						if (refreshed)
							trackRefresh = true;
						}
					}
				propE.MoveNext();
				}

			if (trackRefresh)
				{
				_Master.Refresh();
				// This relies on _Slaves being indexed in step with _GridViews; both are reordered
				// together in Populate.
				int n = _Master._GridViews.Count;
				for (int v = 0; v < n; v++)
					{
					_Master._Slaves[v].Refresh();
					}
				}
			}

		void Event_SelectedTabChanged()
			{
			// Toggle buttons are refreshed before subscribers hear of the tab change, so handlers
			// see the current button state.
			UpdateToggleButtons();

			if (_SelectedViewChanged != null)
				_SelectedViewChanged();
			}

		/// <summary>
		/// Re-placing every grid is needed because a change in visibility can change the hidden top
		/// rows and the left indent that PlaceGrid computes.
		/// </summary>
		void Event_Slaves_VisibilitiesRefreshed()
			{
			int n = _Master._GridViews.Count;
			for (int index = 0; index < n; index++)
				{
				XPG_View view = _Master._GridViews[index];
				XPG_SlaveGrid slave = _Master._Slaves[index];
				PlaceGrid(view, slave);
				}
			}

		void Event_Master_PropertyChanged(object sender, PropertyChangedEventArgs e)
			{
			if (_PropertyChanged != null)
				_PropertyChanged(sender, e);
			}

		void Event_Slave_PropertyChanged(object sender, PropertyChangedEventArgs e)
			{
			if (_PropertyChanged != null)
				_PropertyChanged(sender, e);
			}


		void Event_Master_PropertyDescriptionClicked(PropertyEnumerator propE)
			{
			if (_PropertyDescriptionClicked != null)
				_PropertyDescriptionClicked(propE);
			}

		void Event_Slave_PropertyDescriptionClicked(PropertyEnumerator propE)
			{
			if (_PropertyDescriptionClicked != null)
				_PropertyDescriptionClicked(propE);
			}


		void Event_Master_PropertyClicked(PropertyEnumerator propE, PropertyGrid.HitTests hitTest, MouseEventArgs eArgs)
			{
			if (_PropertyClicked != null)
				_PropertyClicked(propE, hitTest, eArgs);
			}

		void Event_Slave_PropertyClicked(PropertyEnumerator propE, PropertyGrid.HitTests hitTest, MouseEventArgs eArgs)
			{
			if (_PropertyClicked != null)
				_PropertyClicked(propE, hitTest, eArgs);
			}

		void Event_Master_PropertySelected(object sender, PropertySelectedEventArgs e)
			{
			if (_PropertySelected != null)
				_PropertySelected(sender, e);
			}

		void Event_Slave_PropertySelected(object sender, PropertySelectedEventArgs e)
			{
			if (_PropertySelected != null)
				_PropertySelected(sender, e);
			}

		void Event_Slave_PropertyExpanded(object sender, PropertyExpandedEventArgs e)
			{
			// The cast assumes this handler is only attached to slave grids, as Populate does.
			XPG_SlaveGrid slave = (XPG_SlaveGrid)sender;
			EnsurePaddingForScrollbar(slave);
			}

		/// <summary>
		/// Gets the grid that's active on the current tab.
		/// </summary>
		/// <value>The selected grid.</value>
		public VisualHint.SmartPropertyGrid.PropertyGrid _SelectedGrid
			{
			get
				{
				VisualHint.SmartPropertyGrid.PropertyGrid gridSlave = _TabSet.GetSelectedGrid();
				if (gridSlave == null)
					return _Master;
				return gridSlave;
				}
			}

		/// <summary>
		/// Gets the enumerator of the property in the master grid corresponding to that selected in the slave grid. Returns invalid if the slave is an empty view.
		/// </summary>
		/// <value>The enumerator of the selected master property.</value>
		public PropertyEnumerator _SelectedMasterProperty
			{
			// This returns an invalid enumerator when _SelectedPropertyID is -1, for example for
			// an empty view.
			get
				{
				int id = _SelectedPropertyID;
				return _Master.FindProperty(id);
				}
			}

		/// <summary>
		/// Gets the ID of the selected property in the visible grid.
		/// </summary>
		/// <value>The ID of the selected property.</value>
		public int _SelectedPropertyID
			{
			get
				{
				VisualHint.SmartPropertyGrid.PropertyGrid gridSource = _SelectedGrid;
				if (gridSource != null)
					{
					PropertyEnumerator propE = gridSource.SelectedPropertyEnumerator;
					if (propE != null)
						{
						if (propE.Property != null)
							{
							return propE.Property.Id;
							}
						}
					}
				// -1 means no grid or no selected property.
				return -1;
				}
			}

		/// <summary>
		/// Gets the <see cref="TrackbarInfo"/> of the master grid.
		/// </summary>
		/// <value>The trackbar info.</value>
		public TrackbarInfo _TrackbarInfo
			{
			get
				{
				return _Master._TrackbarInfo;
				}
			}

		/// <summary>
		/// Ensures there are enough rows so that there is no need to scroll down to reach the bottom.
		/// </summary>
		/// <param name="slave">Slave.</param>
		void EnsurePaddingForScrollbar(XPG_SlaveGrid slave)
			{
			// The rows hidden above the top edge are subtracted from both the capacity and the
			// count, so only rows actually on screen are compared.
			int topHider = slave._HiddenTopLevels;
			int gridHeight = _Master.Height;
			// Integer division rounds down, so a partial bottom row is not counted as visible.
			int visibleRows = gridHeight / slave.BasicPropertyHeight;
			int adjVisibleRows = visibleRows - topHider;
			PropertyEnumerator propE = slave.FirstDisplayedProperty;
			// count number of visible rows
			int cRows = 0;
			while (propE != propE.RightBound)
				{
				if (slave.IsPropertyDisplayed(propE))
					{
					// This reads the property's own Tag, so only padding rows are skipped.
					XPG_SlaveTag tag = propE.Property.Tag as XPG_SlaveTag;
					bool isPadding = tag != null && tag._IsPadding;
					if (!isPadding)
						++cRows;
					}
				propE.MoveNext();
				}
			cRows -= topHider;
			// Padding rows are shown only when content would overflow the visible area. Otherwise
			// they are removed so no needless scrollbar appears.
			if (cRows > adjVisibleRows)
				slave.DisplayPaddingProperties(topHider);
			else
				slave.DisplayPaddingProperties(0);
			}

		private void PlaceGrid(XPG_View view, XPG_SlaveGrid slave)
			{
			// A global switch turns off the shifting entirely, leaving slaves at their default
			// bounds.
			if (SeriesV.PropertyGrid.DontShiftSlaveGridOrigin.On)
				return;

			slave.SuspendLayout();

			Rectangle rect = _Master.Bounds;
			int xRows, yRows;
			// The slave is moved up and left by the rows and indent levels it should hide, and
			// grown by the same amount, so its bottom-right corner stays aligned with the master.
			// For example, with a row height of 20 and yRows 2, the slave moves up 40 pixels and
			// is 40 pixels taller.
			Helpers.FindTopLeftCorner(slave, out xRows, out yRows);
			int yPixels = slave.BasicPropertyHeight * yRows;
			const int margin = 8;
			int xPixels =
				slave.LeftColumnWidth + (int)((xRows - 0.8) * (margin + slave.GlobalTextMargin));

			Point dest = rect.Location;
			rect.Location = new Point(dest.X - xPixels, rect.Location.Y - yPixels);
			rect.Size = new Size(rect.Width + xPixels, rect.Height + yPixels);

			slave.Bounds = rect;

			// This must be set before EnsurePaddingForScrollbar, which reads it.
			slave._HiddenTopLevels = yRows;

			EnsurePaddingForScrollbar(slave);

			slave.ResumeLayout();
			}

		void AssignExternalInfoToViews()
			{
			int n, index;
			XPG_View view;
			n = _Master._GridViews.Count;
			for (index = 0; index < n; index++)
				{
				view = _Master._GridViews[index];
				if (view._ExternalInfo == null)
					{
					view._ExternalInfo = new ExternalViewInfo();
					}
				// Every view is reset to -1 first, so the loop below can tell views that have not
				// yet been assigned an order.
				view._ExternalInfo._SortingID = -1;
				}

			int iBase = 0;

			foreach (var pair in _Master._GridViews._ViewsByIGR)
				{
				List<string> keys = new List<string>();
				foreach (var equalView in pair.Value)
					{
					// Only views with a single root object are given to SortViewRoots; the others
					// are numbered one by one in the order they come.
					if (equalView._GridRootObjects.Count == 1)
						keys.Add(equalView._Key);
					}
				var ordering = pair.Key.SortViewRoots(keys);
				int u = 0;
				foreach (var equalView in pair.Value)
					{
					ExternalViewInfo info = equalView._ExternalInfo;
					if (info._SortingID < 0)
						{
						int index1 = ordering.IndexOf(equalView._Key);
						if (index1 >= 0)
							{
							// Views placed by the sort sit at iBase plus their sorted position.
							// Since iBase moves past them only after the group, views numbered one
							// by one in the same group can collide with sorted positions.
							equalView._ExternalInfo._SortingID = index1 + iBase;
							++u;
							}
						else
							{
							equalView._ExternalInfo._SortingID = iBase++;
							}
						}
					}
				iBase += u;
				}
			}


		/// <summary>
		/// Synchronizes the tab names in the tab control with the grid's current state.
		/// </summary>
		public void RefreshViewTitles()
			{
			int n = _Master._GridViews.Count;
			for (int i = 0; i < n; i++)
				{
				// Only the title is updated here; slaves are created in Populate.
				_TabSet.GetPage(i).Text = _Master._GridViews[i]._DynamicDisplayName;
				}
			}

		/// <summary>
		/// Populate indicated views.
		/// </summary>
		public void Populate()
			{
			_TabSet.SuspendPopulate();

			int n = _Master._GridViews.Count;
			for (int i = 0; i < n; i++)
				{
				// Each slave gets the relaying handlers before Populate fills it, so events raised
				// while it is filled are also relayed.
				XPG_SlaveGrid gridSlave = _Master._Slaves.NewSlave();
				gridSlave.PropertySelected += Event_Slave_PropertySelected;
				gridSlave._PropertyClicked += Event_Slave_PropertyClicked;
				gridSlave._PropertyDescriptionClicked += Event_Slave_PropertyDescriptionClicked;
				gridSlave.PropertyChanged += Event_Slave_PropertyChanged;
				gridSlave.PropertyExpanded += Event_Slave_PropertyExpanded;

				_Master._GridViews[i].Populate(gridSlave);
				// Sixteen padding rows are appended. EnsurePaddingForScrollbar later decides how
				// many of them are shown.
				gridSlave.AppendPaddingProperties(16);

				_TabSet.GetPage(i).Text = _Master._GridViews[i]._DynamicDisplayName;
				_TabSet.GetPage(i).BackColor = _TabSet._TabControl.BackColor;
				}

			_Master._GridViews.EndViewsSpawned();

			AssignExternalInfoToViews();
			// The same ordering is applied to slaves, views and tabs, keeping index v consistent
			// across all three. Other methods rely on that.
			List<int> ordering = _Master._GridViews.FindSortingIndexes();
			_Master._Slaves.OrderSlaves(ordering);
			_Master._GridViews.OrderViews(ordering);
			_TabSet.OrderTabs(ordering);

			if (n > 0)
				_TabSet.SelectPage(0);

			_TabSet.ResumePopulate();

			// Visibility is applied after ResumePopulate, and the refresh handler is attached
			// after it, so grids are placed once in the loop below rather than by the event.
			_Master._Slaves.ApplySlavePropertiesVisibility();

			// Each call to Populate adds this handler again, so repeated calls without
			// unsubscribing cause duplicate placement.
			m_pgMaster._Slaves._SlaveVisibilitiesRefreshed +=
				Event_Slaves_VisibilitiesRefreshed;

			for (int v = 0; v < n; v++)
				{
				PlaceGrid(_Master._GridViews[v], _Master._Slaves[v]);
				}
			}

		/// <summary>
		/// Removes all tabs from the tab control. No slaves are displayed.
		/// </summary>
		public void Unpopulate()
			{
			_Master._Slaves.Clear();
			_Master._GridViews.Clear();
			_TabSet.ClearTabs();
			}

		private void SelectView(int ndx)
			{
			_TabSet.SelectPage(ndx);
			}

		/// <summary>
		/// Tags views that do contain and those that don't contain the given property. Preserves tags already present as the delegate receives the present value.
		/// </summary>
		/// <param name="id">Object identifier of the property being sent.</param>
		/// <param name="processTag">Function delegate to receive the detection and the current tag, and return the new tag.</param>
		public void TagViewsContainingProperty(int id, ProcessViewTagInfo processTag)
			{
			int n = _Master._Slaves.Count;
			for (int v = 0; v < n; v++)
				{
				PropertyEnumerator propE = _Master._Slaves[v].FindProperty(id);
				bool present = null != propE.Property;
				Control page = _TabSet.GetPage(v);
				ViewTagInfo current = page.Tag as ViewTagInfo;
				ViewTagInfo updated = processTag(present, current);
				// An existing tag may only be kept, returned as the same instance, or the view may
				// be untagged. Returning a different object throws, which protects tags set by
				// other callers.
				if (!Object.ReferenceEquals(current, null))
					{
					if (!Object.ReferenceEquals(current, updated))
						throw new InvalidOperationException(String.Format("The view already is tagged with a different object of type {0}", current.GetType().Name));
					}
				page.Tag = updated;
				}
			}

		/// <summary>
		/// Selects a view starting with the indicated property ID.
		/// </summary>
		/// <param name="id">Object identifier of the property to be found.</param>
		/// <param name="candidates">Preferred sequence of displayed properties when multiple views contain the sought ID.</param>
		/// <returns>
		/// <c>true</c> if a view is selected.
		/// </returns>
		public bool SelectViewByPropertyID(int id, List<int> candidates)
			{
			List<int> containerSizes = new List<int>();
			List<bool> isFirsts = new List<bool>();
			List<int> unique = new List<int>();
			int uniqueFirst = -1;
			int bestCandidate = -1;

			int nSlaves = _Master._Slaves.Count;
			for (int v = 0; v < nSlaves; v++)
				{
				XPG_SlaveGrid slave = _Master._Slaves[v];
				// Only visible and enabled properties count, listed in the order of candidates.
				List<int> present =
					Helpers.FindPropertyIDsInOrder(slave, candidates, p => p.Visible && p.Enabled);

				if (present.Contains(id))
					{
					unique.Add(v);
					containerSizes.Add(present.Count);
					bool isFirst;
					// A view is preferred when the sought ID comes first among its candidates, or
					// is its only candidate. A view holding the ID alone wins over all others, and
					// among equal matches the last view found wins.
					if (present.Count > 1)
						isFirst = present[0] == id;
					else
						{
						isFirst = true;
						uniqueFirst = v;
						}
					if (isFirst)
						bestCandidate = v;
					isFirsts.Add(isFirst);
					}
				}

			if (uniqueFirst >= 0)
				{
				SelectView(uniqueFirst);
				return true;
				}

			if (bestCandidate >= 0)
				{
				SelectView(bestCandidate);
				return true;
				}

			if (unique.Count > 0)
				{
				SelectView(unique[0]);
				return true;
				}

			return false;
			}

		/// <summary>
		/// Selects a view starting with the indicated property ID. Hidden properties are counted among those present.
		/// </summary>
		/// <param name="id">Object identifier of the property to be found.</param>
		/// <param name="candidates">Preferred sequence of displayed hidden properties when multiple views contain the sought ID.</param>
		/// <returns>
		/// <c>true</c> if a view is selected.
		/// </returns>
		public bool SelectViewByHiddenPropertyID(int id, List<int> candidates)
			{
			int nSlaves = _Master._Slaves.Count;
			for (int v = 0; v < nSlaves; v++)
				{
				PropertyEnumerator propE = _Master._Slaves[v].FindProperty(id);
				bool found = !(null == propE.Property);
				if (found)
					{
					SelectView(v);
					return found;
					}
				}

			return false;
			}


		/// <summary>
		/// The property itself is skipped. Only its ancestors are tested.
		/// </summary>
		static bool IsHiddenInPath(PropertyEnumerator propE)
			{
			propE.MoveParent();
			if (propE.Property == null)
				return false;
			if (!propE.Property.Visible)
				return true;
			while (propE.HasParent)
				{
				propE.MoveParent();
				// A visible parent is assumed to exist at each level, because HasParent was true.
				if (!propE.Property.Visible)
					return true;
				}
			return false;
			}

		/// <summary>
		/// Selects and scrolls to the property with the given ID within the selected view.
		/// </summary>
		/// <param name="id">Object identifier of the property to select.</param>
		public void NavigateToPropertyWithinSelectedView(int id)
			{
			VisualHint.SmartPropertyGrid.PropertyGrid grid = _TabSet.GetSelectedGrid();
			if (grid == null)
				return;

			PropertyEnumerator propE = grid.FindProperty(id);
			if (propE.Property == null)
				return;

			// cannot navigate to hidden property if an ancestor is hidden
			if (IsHiddenInPath(propE.GetDeepEnumerator()))
				return;

			{
				// Going up from the target, every sibling at each level is collapsed except the
				// one on the path, unless its tag sets _PreventCollapse. Only an XPG_SlaveTag can
				// set it; the master's rows (master tab selected) have other tags.
				var iter = propE.GetDeepEnumerator();
				int istatic = id;
				while (true)
					{
					PropertySiblingEnumerator siblings = iter.GetSiblingEnumerator();
					siblings.MoveFirst();
					while (siblings != siblings.RightBound)
						{
						if (siblings.Property.Id != istatic)
							{
							XPG_SlaveTag tag = siblings.Property.Tag as XPG_SlaveTag;
							if (tag == null || !tag._PreventCollapse)
								grid.ExpandProperty(siblings, false);
							}
						siblings.MoveNext();
						}
					if (!iter.HasParent)
						break;
					iter.MoveParent();
					istatic = iter.Property.Id;
					}
			}

			// Expand along the chain of ancestors until base level
			var mover = propE.GetDeepEnumerator();
			// Ancestors are expanded after the collapse pass, so the path to the target stays
			// open.
			while (mover.HasParent)
				{
				mover.MoveParent();
				grid.ExpandProperty(mover, true);
				}

			grid.EnsureVisible(propE);
			grid.SelectProperty(propE);
			}

		/// <summary>
		/// The search is depth-first. Once a property passes, its own subtree is skipped and the
		/// search stops, so the first match found ends up selected.
		/// </summary>
		void SelectPropOrChild(PropertyEnumerator propE, Func<PropertyEnumerator, bool> propSelect)
			{
			if (propE.Property == null)
				return;
			VisualHint.SmartPropertyGrid.PropertyGrid gridProp = propE.Property.ParentGrid;
			bool selected = propSelect(propE);
			if (selected)
				{
				gridProp.EnsureVisible(propE);
				gridProp.SelectProperty(propE);
				return;
				}

			PropertySiblingEnumerator childE = propE.Children.GetSiblingEnumerator();
			while (childE != childE.RightBound)
				{
				SelectPropOrChild(childE, propSelect);
				PropertyEnumerator selE = gridProp.SelectedPropertyEnumerator;
				if (selE.Property != null && propSelect(selE))
					return;
				childE.MoveNext();
				}
			}

		/// <summary>
		/// Selects the current property if it passes the proposed test, otherwise selects the first matching descendant.
		/// </summary>
		/// <param name="propSelect">Function delegate specifying whether to select the given property.</param>
		public void SelectCurrentOrChild(Func<PropertyEnumerator, bool> propSelect)
			{
			VisualHint.SmartPropertyGrid.PropertyGrid grid = _SelectedGrid;
			PropertyEnumerator propE = grid.SelectedPropertyEnumerator;
			if (propE.Property == null)
				return;

			var current = propE.GetDeepEnumerator();

			SelectPropOrChild(current, propSelect);
			}

		/// <summary>
		/// Finds an enumerator for the earliest property, starting with the selected one and proceeding to its parent, grand, etc., that passes the test proposed.
		/// </summary>
		/// <param name="propPresent">Function delegate that represents the test to be applied.</param>
		/// <returns>Enumerator at a property that passes for the test proposed, or null if none of the selected property or its ancestors passes the test.</returns>
		public PropertyEnumerator FindInCurrentOrAncestors(Func<PropertyEnumerator, bool> propPresent)
			{
			VisualHint.SmartPropertyGrid.PropertyGrid grid = _SelectedGrid;
			PropertyEnumerator propE = grid.SelectedPropertyEnumerator;
			var current = propE.GetDeepEnumerator();
			if (current.Property == null)
				return null;

			if (propPresent(current))
				return current;

			while (current.HasParent)
				{
				current.MoveParent();
				if (propPresent(current))
					return current;
				}
			return null;
			}
		}
	}
