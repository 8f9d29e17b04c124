using System;
using System.Collections.Generic;
using System.Linq;
using Selmerix.Localization;
using Misc.Collections.Generic;
using VisualHint.SmartPropertyGrid;

namespace SmartPropertyGridExtendedLib
{
    /// <summary>
    /// A collection of views of one grid.
    /// </summary>
    public class XPG_GridViews
    {
        /// <summary>
        /// Property IDs at or above this value mark views spawned from OptionalViewRootAttribute;
        /// Populate tests against it to add a synthetic root and to walk the whole master rather
        /// than one sub-tree.
        /// </summary>
        internal const int _OffsetOptionalViewRoots = 20000;

        /// <summary>
        /// The master grid.
        /// </summary>
        public PropertyGrid _Master { get { return m_pgMaster; } }

        private readonly PropertyGrid m_pgMaster;

        /// <summary>
        /// Manager for grid views of one grid.
        /// </summary>
        /// <param name="pgMaster"></param>
        internal XPG_GridViews(PropertyGrid pgMaster)
        {
            // The master grid is fixed for the manager's lifetime; every view added here must name
            // this same manager.
            m_pgMaster = pgMaster;
        }

        /// <summary>
        /// Collection of views.
        /// </summary>
        private List<XPG_View> _Views
        {
            get { return m_views; }
        }
        private readonly List<XPG_View> m_views = new List<XPG_View>();

        /// <summary>
        /// Count of views.
        /// </summary>
        public int Count
        {
            get { return m_views.Count; }
        }

        /// <summary>
        /// Indexer for views.
        /// </summary>
        /// <param name="ndx">0-based index</param>
        /// <returns></returns>
        public XPG_View this[int ndx]
        {
             // Indexes follow the current tab order, which OrderViews can change, so an index is
             // not stable across reordering.
             get { return _Views[ndx]; }
        }

        /// <summary>
        /// Return view meant to appear in tab 'key' or NULL if no such view.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public XPG_View ByKey(string key)
        {
            // Linear scan; if two views share a key the first in current order wins.
            for (int i = 0; i < Count; ++i)
            {
                if (_Views[i]._Key == key)
                {
                    return _Views[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The clear.
        /// </summary>
        public void Clear()
        {
            _Views.Clear();
        }

        /// <summary>
        /// Add a view.
        /// </summary>
        /// <param name="view"></param>
        public void AddView(XPG_View view)
        {
            // Reference identity is required because each property's ViewTagInfo is keyed per view
            // and filled by this manager only.
            if (!object.ReferenceEquals(view._Manager, this))
            {
                throw new ArgumentException("The passed view must have the same manager as the instance it is added to.");
            }

            // The view must be in the list before association so that later
            // AssociateWithProperties passes see it.
            m_views.Add(view);

            // Set up a reference for fast look-ups during view population.
            AssociateWithProperties(view, true);
        }

        /// <summary>
        /// Removes a view
        /// </summary>
        /// <param name="view"></param>
        private void RemoveView(XPG_View view)
        {
            // Only drops the list entry; per-property view info set by AddView and
            // MarkViewAvailable stays on the tags.
            m_views.Remove(view);
        }

        /// <summary>
        /// Provide ordering. E.g. (0,1,2) will keep then order unchanged, (1,0,2) or swap the tabs 0 and 1.
        /// </summary>
        /// <param name="newIndex"></param>
        public void OrderViews(List<int> newIndex)
        {
            // newIndex may be shorter than the view list or repeat an index: views left out are
            // dropped and repeated ones appear twice. Each entry must lie in 0..Count-1.
            List<XPG_View> newViews = new List<XPG_View>();
            for (int i = 0; i < newIndex.Count; ++i)
            {
                // Built into a separate list first because the source list is cleared before the
                // new order is applied.
                newViews.Add(_Views[newIndex[i]]);
            }

            // Apply the new order to the master list.
            _Views.Clear();
            _Views.AddRange(newViews);
        }

        /// <summary>
        /// Return indices so the tabs appear in order of ExternalInfo.SortingID.
        /// </summary>
        /// <returns></returns>
        public List<int> FindSortingIndexes()
        {
            // Establish view's sorting order.
            List<XPG_View> sortedViews = new List<XPG_View>(_Views);
            // Sorting a copy leaves the live order untouched until OrderViews is called with the
            // result. Every view needs a non-null _ExternalInfo here.
            sortedViews.Sort((lhs, rhs) =>
                {
                    // Subtraction comparison: SortingIDs of opposite sign and large magnitude can
                    // overflow and give the wrong sign.
                    return lhs._ExternalInfo._SortingID - rhs._ExternalInfo._SortingID;
                }
            );

            // Track how to map from one order to the other.
            List<int> mapToSorted = new List<int>();
            // For each sorted slot, find the current index of the same view instance. With
            // sorting IDs (5, 1, 3) on views A, B, C the result is (1, 2, 0), ready to pass to
            // OrderViews.
            for (int i = 0; i < sortedViews.Count; ++i)
            {
                string viewKey = sortedViews[i]._Key;
                int ndx = -1;
                for (int j = 0; j < _Views.Count; ++j)
                {
                    if (object.ReferenceEquals(_Views[j], sortedViews[i]))
                    {
                        ndx = j;
                        break;
                    }
                }

                // -1 is kept when no key matches; passing it to OrderViews would throw.
                mapToSorted.Add(ndx);
            }

            return mapToSorted;
        }

        /// <summary>
        /// Return if the property referred to by the property enumeration is the 'root' property of a view.
        /// </summary>
        /// <param name="propE"></param>
        /// <returns></returns>
        private bool IsViewRoot(PropertyEnumerator propE)
        {
            PropertyDescriptionCompanion.ViewRootInfo dummy;
            // The view info is discarded; only the yes/no answer is needed by the caller.
            return IsViewRoot(propE, out dummy);
        }

        /// <summary>
        /// Return if the property referred to by the property enumeration is the 'root' property of a view.
        /// If true, return info about the view in 'vrInfo'.
        /// </summary>
        /// <param name="propE"></param>
        /// <returns></returns>
        private bool IsViewRoot(PropertyEnumerator propE, out PropertyDescriptionCompanion.ViewRootInfo vrInfo)
        {
            // Left null on every false return so callers never see stale info.
            vrInfo = null;

            PropertyGrid.GridTag tag = propE.Property.Tag as PropertyGrid.GridTag;
            {
                if (tag is PropertyGrid.RootCategoryTag)
                {
                    // Root of a view are auto-inserted during addition of the 'AddRootCategory' call.
                    PropertyGrid.RootCategoryTag rootCategoryTag = (PropertyGrid.RootCategoryTag)tag;
                    MsgF dynamicDescription = null;
                    IGridRootObject igr = null;
                    // A single root object gets a per-object dynamic title built from its display
                    // name; with zero or several objects the category title is used instead.
                    if (rootCategoryTag._RootObjects.Count == 1)
                    {
                        igr = rootCategoryTag._RootObjects[0];
                        string elementName = _Master._DisplayNameAnswer(igr, null);
                        dynamicDescription = Msg.F(Str.R0.Dflt, (Selmerix.Localization.Name)elementName);
                    }
                    if (dynamicDescription == null)
                    {
                        dynamicDescription = rootCategoryTag.Title;
                    }
                    // The key comes from the English form of the title so it stays the same
                    // whatever language the UI shows.
                    vrInfo = new PropertyDescriptionCompanion.ViewRootInfo(rootCategoryTag.Title.ToEnglishString(), dynamicDescription, igr);
                    return true;
                }
                else if (tag is PropertyGrid.RootObjectCategoryTag)
                {
                    // Return false - these are implicitly spawned type-roots that need 
                    // not themselves be displayed.
                    return false;
                }

                // Property can be scanned for view root tag.
                PropertyGrid.TagInfo mapTag = tag as PropertyGrid.TagInfo;
                if (mapTag != null)
                {
                    PropertyTree.Node node = mapTag.Node;
                    // A replaced node carries the companion actually in use, so it is read instead
                    // of the original.
                    if (node.ReplacedNode_ != null)
                    {
                        node = node.ReplacedNode_;
                    }
                    PropertyTree.Node.CompanionInfo companion = node._Companion;
                    if (companion != null && companion.IsPropertyAtViewRoot())
                    {
                        vrInfo = companion.GetViewRootInfo();
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Scan the grid for PropertyCategoryInfo flags which imply that the current sub-tree may be
        /// added to a view.
        /// Add this sub-tree and mark it as for-this-view
        /// </summary>
        private int MarkViewAvailable(int level, PropertyEnumerator propE, XPG_View view)
        {
            // The count includes this property itself, so a root with no children returns 1.
            int count = 0;
            PropertyGrid.GridTag tag = propE.Property.Tag as PropertyGrid.GridTag;

            // If we are here because this property has a view marker, and we are not its view,
            // and if this was not called on the original root, return before adding this to our view.
            // Note: 'level' avoids the case where this is merely the start of *our* sub-tree.
            if (IsViewRoot(propE) && level > 0)
            {
                // A nested view root starts its own view; its sub-tree is not claimed by the
                // enclosing view. At level 0 the call is on this view's own root, so that root is
                // still taken.
                return count;
            }

            // Else this item is available for the view; mark it available and recurse its children
            tag._ViewTagInfo.InfoForView(view)._Available = true;
            // Needs tag and its _ViewTagInfo to be non-null; AddView sets up ViewTagInfo before
            // this is called.
            ++count;

            // Recurse children and mark each available for this view.
            PropertyEnumerator childE = propE.Children;
            // Children are walked through a fresh enumerator bounded by RightBound; an empty child
            // set skips the loop.
            while (childE != childE.RightBound)
            {
                count += MarkViewAvailable(level + 1, childE, view);
                childE.MoveNext();
            }

            return count;
        }

        /// <summary>
        /// Using the tagging markers, find the sections which shoild appear in their own view. For each,
        /// spawn a new NewGridView and populate it with those sections.
        /// </summary>
        public void SpawnViewsAtRootMarkers()
        {
            // Only top-level properties of the master are tested as view roots; nested markers
            // count only inside MarkViewAvailable.
            PropertyEnumerator prop1 = _Master.FirstProperty;
            while (prop1 != prop1.RightBound)
            {
                // If this is the root of a view, spawn a view and mark all its properties available.
                PropertyDescriptionCompanion.ViewRootInfo vrInfo;
                if (IsViewRoot(prop1, out vrInfo))
                {
                    // The root property's own ID becomes the view's root ID, below the
                    // optional-root offset.
                    XPG_View viewNew = new XPG_BasicView(this, prop1.Property.Id, vrInfo);
                    // Added before marking because AddView creates the ViewTagInfo entries that
                    // MarkViewAvailable writes into.
                    AddView(viewNew);

                    // Drop the view if it holds no more than its root.
                    int itemsMarked = MarkViewAvailable(0, prop1, viewNew);
                    // A count of 1 means only the root itself was marked, so the view would show
                    // nothing beneath its root.
                    if (itemsMarked <= 1)
                    {
                        RemoveView(viewNew);
                    }
                }
                prop1.MoveNext();
            }
        }

        /// <summary>
        /// Next property ID for an optionally-spawned view root marker. This number
        /// is from a separate counter than the root ID's provided for the normal proeprties.
        /// </summary>
        /// <returns></returns>
        int NextPropertyID_OptionalViewRoot()
        {
            // IDs run 20000, 20001, 20002 and so on, one per optional view, and are never reused
            // within this manager.
            return _OffsetOptionalViewRoots + (ndxNextOptionalViewRoot++);
        }
        int ndxNextOptionalViewRoot = 0;

        /// <summary>
        /// Spawn views for optional view roots that appear under the passed root property.
        /// Keep only those whose titles are non-null.
        /// </summary>
        private void SpawnViewRootsByAttribute(PropertyEnumerator propGridRootObjectE, IGridRootObject igr)
        {
            // Spawn the different roots in the given root object.
            Dictionary<string, List<PropertyEnumerator>> mapViewKeyToPropE = new Dictionary<string, List<PropertyEnumerator>>();
            // A deep enumerator visits every descendant of the root object, not just its direct
            // children.
            PropertyEnumerator propE = propGridRootObjectE.GetDeepEnumerator();
            while (propE != propE.RightBound)
            {
                // Check for this property's view.
                Property prop = propE.Property;
                PropertyGrid.TagInfo info = prop != null ? prop.Tag as PropertyGrid.TagInfo : null;
                PropertyTree.Node node = info != null ? info.Node : null;
                if (node != null)
                {
                    // View root is an attribute on the property description.
                    PropertyTree.Node nodeUse = node.ReplacedNode_ != null ? node.ReplacedNode_ : node;
                    // An attribute override from containment inheritance replaces the attribute on
                    // the descriptor.
                    SmartPropertyGridExtendedLib.Attributes.OptionalViewRootAttribute at = nodeUse.UsedDescription.Property.Descriptor.Attributes.FindSingleOfBase<SmartPropertyGridExtendedLib.Attributes.OptionalViewRootAttribute>();
                    if (nodeUse.ContainmentInheritance != null)
                    {
                        SmartPropertyGridExtendedLib.Attributes.OptionalViewRootAttribute newA = nodeUse.ContainmentInheritance.AttributeOverrides.FindSingleOfBase<SmartPropertyGridExtendedLib.Attributes.OptionalViewRootAttribute>();
                        if (newA != null)
                        {
                            at = newA;
                        }
                    }
                    if (at != null)
                    {
                        // Several properties may share one key; they are grouped so that one view
                        // is made per key per root object.
                        if (!mapViewKeyToPropE.ContainsKey(at._Key))
                        {
                            mapViewKeyToPropE.Add(at._Key, new List<PropertyEnumerator>());
                        }
                        // A separate enumerator is stored because propE keeps moving as the loop
                        // goes on.
                        mapViewKeyToPropE[at._Key].Add(propE.GetDeepEnumerator());
                    }
                }
                propE.MoveNext();
            }

            // Only deal with views that are non-null
            List<string> viewKeys = new List<string>();
            List<MsgF> viewTitles = new List<MsgF>();
            foreach (string viewKey in mapViewKeyToPropE.Keys)
            {
                // A null title from the root object drops that key; only titled keys get a view.
                MsgF title = igr.GetViewRootTitle(viewKey);
                if (title != null)
                {
                    viewKeys.Add(viewKey);
                    viewTitles.Add(title);
                }
            }
            // Keys are collected first and removed afterwards, since a dictionary cannot be
            // changed while its keys are enumerated.
            List<string> viewKeysRemove = new List<string>();
            foreach (string viewKey in mapViewKeyToPropE.Keys)
            {
                if (!viewKeys.Contains(viewKey))
                {
                    viewKeysRemove.Add(viewKey);
                }
            }
            foreach (string viewKey in viewKeysRemove)
            {
                mapViewKeyToPropE.Remove(viewKey);
            }

            // Create views
            for (int ndx = 0, count = viewKeys.Count; ndx < count; ++ndx)
            {
                string viewKey = viewKeys[ndx];
                MsgF viewName = viewTitles[ndx];
                int propertyID = NextPropertyID_OptionalViewRoot();
                XPG_View view = new XPG_OptionalViewRootSpawnedView(this, propertyID, new PropertyDescriptionCompanion.ViewRootInfo(viewKey, viewName, igr));
                AddView(view);
                // The MarkViewAvailable count is ignored: unlike marker views, an optional view is
                // kept even when it holds only its root.
                foreach (PropertyEnumerator marker in mapViewKeyToPropE[viewKey])
                    MarkViewAvailable(0, marker, view);
            }
        }

        /// <summary>
        /// Spawn optional, property-dependent markers in each GridRootObject.
        /// </summary>
        private void SpawnViewRootsByAttribute()
        {
            // Examine each top-level root object in turn.
            PropertyEnumerator prop1 = _Master.FirstProperty;
            while (prop1 != prop1.RightBound)
            {
                // Only root-object categories are scanned; a property with no Tag or another tag
                // kind is skipped.
                PropertyGrid.RootObjectCategoryTag rootObjectCategoryTag = prop1.Property != null ? prop1.Property.Tag as PropertyGrid.RootObjectCategoryTag : null;
                if (rootObjectCategoryTag != null)
                {
                    SpawnViewRootsByAttribute(prop1, rootObjectCategoryTag.RootObject);
                }
                prop1.MoveNext();
            }
        }

        /// <summary>
        /// Set up a reference on each property pointing to this view.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="newView"></param>
        private void AssociateWithProperties(XPG_View view, bool newView)
        {
            // 99999 is a sentinel for "no available property found"; the view priority is then
            // left as it was.
            int topOfViewsProperty = 99999;
            PropertyEnumerator pe = _Master.FirstProperty;
            while (pe != pe.RightBound)
            {
                Property prop = pe.Property;
                // Assumes each top-level enumerated property is non-null.
                PropertyGrid.GridTag tag = prop.Tag as PropertyGrid.GridTag;
                
                // Is this a property we're keeping (as opposed to categories)?     
                if (tag != null)
                {
                    // Create the lookup object to which many properties may write and read
                    if (tag._ViewTagInfo == null) tag._ViewTagInfo = new ViewTagInfo(prop);
                    ViewTagInfo vt = tag._ViewTagInfo;

                    // Associate this view with the property.
                    bool addView = true;
                    // On a re-association pass the view is added only if it is not already
                    // registered on this property, so no duplicate entry appears.
                    if (!newView && vt.ViewIndex(view) >= 0)
                    {
                        addView = false;
                    }
                    if (addView)
                    {
                        vt.AddView(view);
                    }

                    // Update topOfViewsProperty
                    if (vt.InfoForView(view)._Available && topOfViewsProperty > pe.Depth)
                    {
                        topOfViewsProperty = pe.Depth;
                    }
                }
                pe.MoveNext();
            }
            
            // Store topOfViewsProperty
            if (topOfViewsProperty < 99999)
            {
                view._ViewPriority = topOfViewsProperty;
            }
        }
        /// <summary>
        /// Remove a reference on each property pointing to this view.
        /// </summary>
        /// <param name="view"></param>
        private void RemoveFromProperties(XPG_View view)
        {
            PropertyEnumerator pe = _Master.FirstProperty;
            while (pe != pe.RightBound)
            {
                Property prop = pe.Property;
                PropertyGrid.GridTag tag = prop.Tag as PropertyGrid.GridTag;
                
                // Is this a property we're keeping (as opposed to categories)?
                if (tag != null)
                {
                    // Assumes _ViewTagInfo was created earlier by AssociateWithProperties.
                    tag._ViewTagInfo.RemoveView(view);
                }
                pe.MoveNext();
            }
        }

        /// <summary>
        /// Set up a reference on each property pointing to any view.
        /// </summary>
        private void AssociateWithProperties()
        {
            // Runs after every view exists, so each property's ViewTagInfo has every view and
            // priorities reflect the final availability flags.
            foreach(XPG_View view in _Views)
            {
                AssociateWithProperties(view, false);
            }
        }

        /// <summary>
        /// Order matters: marker views, then attribute views, then a pass that registers all views
        /// on all properties and sets priorities.
        /// </summary>
        internal void NotifyMasterGridSetupDone()
        {
            SpawnViewsAtRootMarkers();
            SpawnViewRootsByAttribute();
            AssociateWithProperties();
        }

        #region Lookup by IGR

        void InitViewsByIGR()
        {
            // Rebuilt from scratch so removed or reordered views leave nothing stale.
            m_viewsByIGR.Clear();
            // The views come from the master grid's own collection. _GridRootObjects is filled
            // only by Populate, so this must run after the views are populated.
            for (int i = 0, count = _Master._GridViews.Count; i < count; ++i)
            {
                XPG_View view = _Master._GridViews[i];
                List<IGridRootObject> views = view._GridRootObjects;
                foreach(IGridRootObject igr in views)
                {
                    // One root object can map to several views when it holds more than one view
                    // root.
                    if (!m_viewsByIGR.ContainsKey(igr))
                    {
                        m_viewsByIGR.Add(igr, new List<XPG_View>());
                    }
                    m_viewsByIGR[igr].Add(view);
                }
            }
        }

        private readonly Dictionary<IGridRootObject, List<XPG_View>> m_viewsByIGR = new Dictionary<IGridRootObject,List<XPG_View>>();

        /// <summary>
        /// Maps a grid-root-object to a view. Whether a root object maps to a single
        /// or multiple views depends on whether certain fields of the view marker
        /// attribute is needed at the root object level.
        /// </summary>
        public Dictionary<IGridRootObject, List<XPG_View>> _ViewsByIGR
        {
            get { return m_viewsByIGR; }
        }

        public void EndViewsSpawned()
        {
            InitViewsByIGR();
        }

        #endregion Lookup by IGR
    }
}
