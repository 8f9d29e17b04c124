using System;
using System.Linq;
using System.Collections.Generic;
using Misc.Diagnostics;
using Selmerix.Localization;
using Misc.Collections.Generic;
using Misc.Exceptions;
using VisualHint.SmartPropertyGrid;
using Misc;

namespace SmartPropertyGridExtendedLib
{
    /// <summary>
    /// This is a filter to view part of a PropertyGrid that checks
    /// a private dictionary in its Tag for Boolean true to decide whether
    /// to view it in this view.
    /// </summary>
    public abstract class XPG_View : Misc.Diagnostics.IHasInstanceID
    {
        //-----------------------------------------------------
        #region Init
        //-----------------------------------------------------

        internal const int _MasterLessRootOffset = 100000;

        /// <summary>
        /// Initialization.
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="rootPropertyID"></param>
        protected XPG_View(XPG_GridViews manager, int rootPropertyID, PropertyDescriptionCompanion.ViewRootInfo vrInfo)
        {
            // Only the manager is checked; vrInfo must be non-null or the lines below throw.
            ArgumentCheck.FailOnNullR(0, manager);
            m_manager = manager;
            m_rootPropertyID = rootPropertyID;
            m_key = vrInfo._Key;
            _DisplayName = vrInfo._DisplayName;
            // The provider may be null, in which case the dynamic title always falls back to
            // _DisplayName.
            m_dynamicDisplayNameProvider = vrInfo._TitleProvider;
        }

        internal XPG_GridViews _Manager
        {
            get { return m_manager; }
        }
        /// <summary>
        /// There is one, common shared manager for each view in a grid.
        /// </summary>
        private readonly XPG_GridViews m_manager;

        /// <summary>
        /// View's root in the big grid from which this instance of XPG_View
        /// bases its population operations.
        /// Negative if a top level view.
        /// </summary>
        public int _RootPropertyID
        {
            get { return m_rootPropertyID; }
        }
        private readonly int m_rootPropertyID;

        #endregion Init

        //-----------------------------------------------------
        #region Init slave
        //-----------------------------------------------------

        /// <summary>
        /// Grid-root-objects associated with this view.
        /// </summary>
        public List<IGridRootObject> _GridRootObjects
        {
            get { return m_gridRootObjects; }
        }
        /// <summary>
        /// GRO's associated with current view. This is used to 
        /// update a view's associated roots.
        /// </summary>
        private readonly List<IGridRootObject> m_gridRootObjects = new List<IGridRootObject>();

        /// <summary>
        /// View priority.
        /// </summary>
        public int _ViewPriority
        {
            get { return m_viewPriority; }
            // Starts at -1 and is raised by AssociateWithProperties or by Populate when
            // master-less roots are created.
            internal set { m_viewPriority = value; }
        }
        private int m_viewPriority = -1;

        /// <summary>
        /// Key distinguish this view from others, primarily used in dictionaries for lookup.
        /// </summary>
        public string _Key
        {
            get { return m_key; }
        }
        /// <summary>
        /// Key distinguish this view from others, primarily used in dictionaries for lookup.
        /// </summary>
        private readonly string m_key;

        /// <summary>
        /// Display name for tab page and report titles.
        /// </summary>
        public string _DisplayName
        {
            get { return m_displayName; }
            set { m_displayName = value; }
        }
        /// <summary>
        /// Display name for tab page and report titles.
        /// DO NOT CHANGE. UTILIZED BY SERIALIZATION.
        /// </summary>
        private string m_displayName;

        /// <summary>
        /// External information about the view, e.g. its sorting ID.
        /// </summary>
        public ExternalViewInfo _ExternalInfo { get; set; }

        /// <summary>
        /// If it can be specified whether this is a dynamic view for an optional view root,
        /// this property will yield that dynamic title. Else, the regular title will appear.
        /// </summary>
        public string _DynamicDisplayName
        {
            get
            {
                string title = null;
                // The dynamic title is looked up each time so a changed title shows up without
                // rebuilding the view.
                if (m_dynamicDisplayNameProvider != null)
                {
                    MsgF d = m_dynamicDisplayNameProvider.GetViewRootTitle(_Key);
                    if (d != null)
                    {
                        title = d.ToTranslatedString();
                    }
                }
                if (title == null)
                {
                    title = _DisplayName;
                }
                return title;
            }
        }
        /// <summary>
        /// Dynamic display name provider.
        /// </summary>
        private PropertyDescriptionCompanion.ICanGetViewRootTitle m_dynamicDisplayNameProvider;

        /// <summary>
        /// Find GRO's to which the given view is assigned. In the event
        /// its a row that doesn't have property connecting to specific gro's,
        /// we'll use the given view's root GRO.
        /// </summary>
        /// <param name="slave"></param>
        private List<IGridRootObject> FindAssociatedGridRootObjects(XPG_SlaveGrid slave)
        {
            // The fallback root object is always the first entry, even when null, as happens for
            // identity views with a negative root ID.
            IGridRootObject igrFallback = FindParentOrFirstGridRootObject(slave);

            List<IGridRootObject> igrs = new List<IGridRootObject>();
            igrs.Add(igrFallback);

            PropertyEnumerator prop1 = slave.FirstProperty;
            while (prop1 != prop1.RightBound)
            {
                XPG_SlaveTag tag = prop1.Property.Tag as XPG_SlaveTag;
                Property masterProp = tag != null ? tag._MasterProperty : null;
                object masterTag = masterProp != null ? masterProp.Tag : null;

                // Record corresponding root.
                PropertyGrid.RootObjectCategoryTag rootObjectCategoryTag = masterTag as PropertyGrid.RootObjectCategoryTag;
                if (rootObjectCategoryTag != null)
                {
                    IGridRootObject igr = rootObjectCategoryTag.RootObject;
                    // Duplicates are skipped so each root object appears once, in order of first
                    // occurrence.
                    if (!igrs.Contains(igr))
                    {
                        igrs.Add(igr);
                    }
                }

                prop1.MoveNext();
            }
            return igrs;
        }

        /// <summary>
        /// Return in the property enumerator any property or category belonging to a 
        /// non-null ancestor of the current view root property. If no such property is available,
        /// return the first file IGR following the current view root.
        /// </summary>
        /// <param name="slave"></param>
        private IGridRootObject FindParentOrFirstGridRootObject(XPG_SlaveGrid slave)
        {
            // A negative root ID means the view covers the whole grid and has no single parent
            // root object.
            if (_RootPropertyID < 0)
            {
                return null;
            }

            int rootPropertyID = _RootPropertyID;

            // Find first in this view.
            PropertyEnumerator propE_viewRoot = null;
            PropertyEnumerator viewRootE = slave.FindProperty(rootPropertyID);
            // Walks slave rows from the view root until one whose ID also exists in the master;
            // with optional roots the synthetic root ID has no master property.
            while (viewRootE != viewRootE.RightBound)
            {
                propE_viewRoot = _Manager._Master.FindProperty(rootPropertyID);
                if (propE_viewRoot.Property != null)
                {
                    break;
                }
                // The next ID is taken from the current row before advancing, so the loop looks up
                // the master one row behind the enumerator.
                rootPropertyID = viewRootE.Property.Id;

                viewRootE.MoveNext();
            }
            if (null == propE_viewRoot || null == propE_viewRoot.Property)
            {
                return null;
            }

            // Find parent.
            PropertyEnumerator propE = propE_viewRoot;
            while (true)
            {
                object tag = propE.Property.Tag;

                // Return root if this is one.
                PropertyGrid.RootCategoryTag rootTag = tag as PropertyGrid.RootCategoryTag;
                if (rootTag != null)
                {
                    // Only the first of several root objects is returned.
                    return rootTag._RootObjects[0];
                }

                // Record corresponding root and break if this is one.
                PropertyGrid.RootObjectCategoryTag rootObjectCategoryTag = tag as PropertyGrid.RootObjectCategoryTag;
                if (rootObjectCategoryTag != null)
                {
                    return rootObjectCategoryTag.RootObject;
                }

                // Break if we can't go parents.
                if (!propE.HasParent)
                {
                    break;
                }

                // Go to parent
                propE.MoveParent();
            }

            return null;
        }

        #endregion Init slave

        //-----------------------------------------------------
        #region ToString
        //-----------------------------------------------------

        int IHasInstanceID.InstanceID { get { return m_instanceID; } }
        private readonly int m_instanceID = nextID();
        /// <summary>
        /// Starts at -1 so the first instance gets ID 0; Interlocked keeps IDs unique across
        /// threads.
        /// </summary>
        private static int nextID() { return System.Threading.Interlocked.Increment(ref prevID); } private static int prevID = -1;

        public override string ToString()
        {
            return string.Format("{0} #{1} @{2} '{3}'", GetType().Name, m_instanceID, _Key, _DisplayName);
        }
        #endregion ToString

        //-----------------------------------------------------
        #region Multi-purpose
        //-----------------------------------------------------

        /// <summary>
        /// The populate.
        /// </summary>
        /// <param name="pg"></param>
        public void Populate(XPG_SlaveGrid pg)
        {
            // Root objects are found after population because they are read from the slave rows
            // just made.
            Populate_(pg);

            // Cache off this view's associated root objects    
            _GridRootObjects.Clear();
            List<IGridRootObject> igrs = FindAssociatedGridRootObjects(pg);
            _GridRootObjects.AddRange(igrs);

            // Must come after _GridRootObjects is set, since it inspects the populated slave grid.
            SetDontHideWhenMovingTopLeft(pg);
        }

        /// <summary>
        /// In the case where there are in-line and row roots,
        /// we'll want to mark the most-rooty level so it
        /// doesn't hide when user is scrolling down a view.
        /// </summary>
        /// <param name="pg"></param>
        private void SetDontHideWhenMovingTopLeft(XPG_SlaveGrid pg)
        {
            List<IGridRootObject> igrs = Utilities.Helpers.FindGridRootObjects(pg);
            // Pinning is only needed when the view mixes several root objects; the first
            // root-object category row is pinned.
            if (igrs.Count > 1)
            {
                PropertyEnumerator propE1 = pg.FirstProperty;
                while (propE1 != propE1.RightBound)
                {
                    XPG_SlaveTag iTag = propE1.Property.Tag as XPG_SlaveTag;
                    // Rows without an XPG_SlaveTag or a master property, such as a synthetic root, are skipped.
                    PropertyGrid.RootObjectCategoryTag rootObjectCategoryTag = (iTag != null && iTag._MasterProperty != null) ? iTag._MasterProperty.Tag as PropertyGrid.RootObjectCategoryTag : null;
                    if (rootObjectCategoryTag != null)
                    {
                        iTag._DontHideWhenMovingTopLeft = true;
                        break;
                    }
                    propE1.MoveNext();
                }
            }
        }

        /// <summary>
        /// Clear contents before populating.
        /// </summary>
        /// <param name="pgSlave">The grid object from which to remove the contents of this view</param>
        public virtual void Clear(XPG_SlaveGrid pgSlave)
        {
            PropertyGrid pgMaster = pgSlave._MasterGrid;

            // The whole master is walked so that slave rows are detached from every master tag,
            // not just those in this view.
            PropertyEnumerator propE = pgMaster.FirstProperty.GetDeepEnumerator();
            while (propE != propE.RightBound)
            {
                PropertyGrid.GridTag tag = propE.Property.Tag as PropertyGrid.GridTag;
                if (tag != null)
                {
                    tag.RemoveSlavesForGrid(pgSlave);
                }
                propE.MoveNext();
            }
        }

        /// <summary>
        /// Populate me from the master based on the criteria established
        /// by the derived type.
        /// </summary>
        /// <param name="pgSlave"></param>
        protected abstract void Populate_(XPG_SlaveGrid pgSlave);

        public virtual void DumpInfo()
        {
            PropertyEnumerator propE = _Manager._Master.FirstProperty;
            while (propE != propE.RightBound)
            {
                PropertyGrid.GridTag tag = propE.Property.Tag as PropertyGrid.GridTag;
                if (tag != null)
                {
                    ViewItemInfo itemInfo = tag._ViewTagInfo.InfoForView(this);
                    string sItemInfo = itemInfo != null ? string.Format("Available={0}", itemInfo._Available) : "(item info is null)";
                    if (itemInfo != null)
                    {
                        bool available = itemInfo._Available;
                    }
                }

                propE.MoveNext();
            }
        }
        #endregion Multi-purpose

        //-----------------------------------------------------
        #region Helpers
        //-----------------------------------------------------

        /// <summary>
        /// Make a new ViewTagInfo object for the given view. Any derived type wishing to
        /// extend ViewTagInfo will override this function to return a correspondingly derived
        /// instance.
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        internal virtual ViewItemInfo NewItemInfo(ViewTagInfo owner)
        {
            return new ViewItemInfo(owner);
        }

        /// <summary>
        /// Find the first property-or-category along the same depth (in the original
        /// in the depth-first order of the original property tree) that has two sub-categories.
        ///
        /// In other words, find the item which will the top level in this new grid.
        /// </summary>
        /// <param name="propE"></param>
        private PropertyEnumerator FindFirstPropertyOrCategoryWithMoreThanOneChildCategory(PropertyEnumerator propE)
        {
            // If the property has a value, return it as-is.
            if (propE.Property.Value != null)
            {
                // A property with a value is a leaf row and becomes the top on its own.
                return propE;
            }

            PropertyEnumerator childE = propE.Children;

            // End of line?
            if (childE.Count == 0)
            {
                return propE;
            }

            // Count number of properties-without-a-category.
            int countCategories = 0;
            int countProperties = 0;
            while (childE != childE.RightBound)
            {
                if (childE.Property.Value == null)
                {
                    ++countCategories;
                }
                else
                {
                    ++countProperties;
                }
                childE.MoveNext();
            }

            // Only child categories decide the split; properties at this level are not considered.
            if (countCategories > 1)
            {
                return propE;
            }

            // Else recurse
            childE.MoveFirst();
            return FindFirstPropertyOrCategoryWithMoreThanOneChildCategory(childE);
        }

        /// <summary>
        /// Find the display name of the parent holding the view.
        /// The parent is determined as the item enumerated by FindFirstPropertyOrCategoryWithMoreThanOneChildCategory.
        /// </summary>
        /// <param name="pgSlave"></param>
        /// <returns></returns>
        private string FindDisplayName(XPG_SlaveGrid pgSlave)
        {
            PropertyEnumerator propE1 = FindFirstPropertyOrCategoryWithMoreThanOneChildCategory(pgSlave.FirstProperty);
            return propE1.Property.DisplayName;
        }

        /// <summary>
        /// Find the parent location in the PropertyTree for a group of related properties. Then add the
        /// associated properties to the slave grid if their ViewTagInfo indicates this view owns them.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="pgSlave"></param>
        /// <returns></returns>
        private PropertyEnumerator GetSlaveParent(PropertyGrid.GridTag tag, XPG_SlaveGrid pgSlave)
        {
            PropertyEnumerator retE = tag.GetSlaveParent(pgSlave);
            // When the tag knows no slave parent, an explicit parent ID stored for this view (set
            // for optional view roots) is used instead.
            if (null == retE || null == retE.Property)
            {
                ViewItemInfo itemInfo = tag._ViewTagInfo.InfoForView(this);
                if (itemInfo._SlaveParentPropertyID != null)
                {
                    // We have a specific match to use in this view.
                    return pgSlave.FindProperty(itemInfo._SlaveParentPropertyID.Value);
                }
            }
            return retE;
        }

        /// <summary>
        /// Populate a given pgSlave with the property not hidden by meta-level category,
        /// and for which 'hs.C(x).ViewAllowed(this)' question returns true.
        /// </summary>
        /// <param name="pgSlave">The grid that the child user controls will host as the displayed view</param>
        /// <param name="propertyAvailableForView">separate delagate for optionally split views</param>
        protected virtual void Populate(XPG_SlaveGrid pgSlave, Func<PropertyEnumerator, bool> propertyAvailableForView)
        {
            PropertyGrid pgMaster = pgSlave._MasterGrid;
            // Earlier slave rows are detached first so master tags do not keep links to rows of a
            // previous fill.
            Clear(pgSlave);

            // Add a root.
            if (_RootPropertyID >= XPG_GridViews._OffsetOptionalViewRoots)
            {
                // Optional views have no master root, so a synthetic root row is added with the
                // view's own ID and title.
                PropertyEnumerator firstRoot = pgSlave.AppendRootCategory(_RootPropertyID, _DisplayName);
                // No master property backs this row; the flag marks it as a root.
                firstRoot.Property.Tag = new XPG_SlaveTag(null, true);
            }

            // Traverse the master and add any property which view tags to us.
            PropertyAdvancer advancer = new PropertyAdvancer(pgMaster._ProcessingOrderProvider);
            PropertyEnumerator propE;
            // Optional views draw rows from across the whole master; marker views start at their
            // root; identity views start at the top.
            if (_RootPropertyID >= XPG_GridViews._OffsetOptionalViewRoots)
            {
                propE = advancer.First(pgMaster);
            }
            else if (_RootPropertyID >= 0)
            {
                propE = advancer.AdvanceTo(pgMaster, _RootPropertyID);
            }
            else
            {
                propE = advancer.First(pgMaster);
            }
            // Depth of the start row; a deeper category is added as a sub-category, otherwise as a
            // new root category.
            int prevItemDepth = propE.Depth;
            while (!advancer.AtEnd())
            {
                Property prop = propE.Property;
                // An ID in the order list with no property in the grid leaves propE on the right
                // bound, with no property; it is skipped.
                PropertyGrid.GridTag tag = prop != null ? prop.Tag as PropertyGrid.GridTag : null;

                // Is this a property we're keeping (as opposed to categories)?     
                if (tag == null || !propertyAvailableForView(propE))
                {
                    advancer.Advance(propE);
                    continue;
                }

                // Add - 
                PropertyEnumerator propNew = null;
                PropertyEnumerator newRootE = null;

                // 1) As a root (Normal view appearance).
                PropertyGrid.RootCategoryTag rootCategoryTag = tag as PropertyGrid.RootCategoryTag;
                if (rootCategoryTag != null)
                {
                    propNew = pgSlave.AppendRootCategory(prop.Id, prop.DisplayName);
                }

                // 2) As a property-or-category.
                PropertyGrid.TagInfo mapTag = tag as PropertyGrid.TagInfo;
                CompanionEditor.TagInfo managedTag = tag as CompanionEditor.TagInfo;
                // A map tag is preferred; otherwise the managed editor tag is used as the general
                // tag.
                PropertyGrid.GridTag generalTag = mapTag ?? (PropertyGrid.GridTag)managedTag;
                if (null == propNew && generalTag != null)
                {
                    // Add to correct grid
                    PropertyEnumerator masterParentE = GetSlaveParent(generalTag, pgSlave);
                    if (masterParentE.Property == null)
                    {
                        // A row with no slave parent gets its own root; the offset keeps the
                        // root's ID apart from the master property IDs.
                        newRootE = pgSlave.AppendRootCategory(_MasterLessRootOffset + prop.Id, prop.DisplayName);
                        masterParentE = newRootE;
                    }
                    // The parent must be in this slave grid; a parent from the master or another
                    // slave would corrupt the tree.
                    if (!object.ReferenceEquals(masterParentE.Property.ParentGrid, pgSlave))
                    {
                        throw new AssertionFailedException();
                    }

                    // Is this a int, string, etc...?
                    if (mapTag != null)
                    {
                        // Attempt to merge into belonging object.
                        PropertyTree.LiveNode liveNode = mapTag.Node as PropertyTree.LiveNode;
                        PropertyTree.Node useNode = liveNode.ReplacedNode_ != null ? liveNode.ReplacedNode_ : liveNode;
                        PropertyTree.Node.CompanionInfo companion = useNode._Companion;
                        if (companion != null)
                        {
                            // Companion-requested merging hoists the row one level up so it sits
                            // beside its parent.
                            if (companion.MergeIntoGrandParent())
                            {
                                if (masterParentE.HasParent)
                                {
                                    masterParentE.MoveParent();
                                }
                            }
                        }

                        object masterOwner = liveNode.Property.Owner;
                        System.Attribute[] creationAttributes = mapTag.CreationAttributes.ToArray();
                        // The slave row binds to the same owner object as the master, so edits
                        // reach the same data.
                        propNew = pgSlave.AppendProperty(masterParentE, prop.Id, prop.DisplayName, masterOwner, prop.Name, prop.Comment, creationAttributes);

                        // Add optional multi-value-copies for multi-value interface.
                        IEnumerable<PropertyTree.Node.MultiValueElement> multiValueElements = liveNode._PreNode.AssociatedMultiValues;
                        if (multiValueElements != null)
                        {
                            VisualHint.SmartPropertyGrid.Property propSlave = propNew.Property;
                            foreach (PropertyTree.Node.MultiValueElement element in multiValueElements)
                            {
                                // Extra values let one slave row edit several objects at once, as
                                // the master row does.
                                propSlave.AddValue(element.Key, element.Property.Owner, element.Property.Descriptor.Name, element.Attrs != null ? element.Attrs.ToArray() : null);
                            }
                        }

                    }
                    // Or is this a C# editor?
                    else
                    {
                        object value = prop.Value.GetValue();
                        propNew = pgSlave.AppendManagedProperty(masterParentE, prop.Id, prop.DisplayName, managedTag._ManagedPropertyValueType, value, prop.Comment, managedTag.GetAttributes());

                        // Access the feel so it is initialized; otherwise it appears grey the next time the user clicks.
                        PropertyFeel test = propNew.Property.Value.Feel;
                    }
                }

                // 3) As a category-only.
                PropertyGrid.CategoryTag categoryTag = tag as PropertyGrid.CategoryTag;
                if (null == propNew && categoryTag != null)
                {
                    // Find a location to add it into prior to adding row.
                    PropertyEnumerator masterParentE;
                    // Only categories deeper than the start row become sub-categories; same depth
                    // or shallower starts a new root category.
                    if (propE.Depth > prevItemDepth)
                    {
                        masterParentE = categoryTag.GetSlaveParent(pgSlave);

                        // Add sub-category
                        propNew = pgSlave.AppendSubCategory(masterParentE, prop.Id, prop.DisplayName);
                    }
                    else
                    {
                        // Add root category.
                        propNew = pgSlave.AppendRootCategory(prop.Id, prop.DisplayName);
                    }
                }

                // Handle new row.
                if (null != propNew)
                {
                    propNew.Property.Tag = new XPG_SlaveTag(prop, false);
                    // Link both ways: the slave tag points at the master property, and the master
                    // tag records the slave row for later Clear.
                    tag.AddSlaveProperty(propNew.Property);

                    pgSlave.SetManuallyDisabled(propNew, prop.CanBeDisabledManually);
                    // Disabled and manual-disable state are copied so the view keeps the master's
                    // enabled state.
                    pgSlave.EnableProperty(propNew, prop.Enabled);

                    CopyLookAndFeel(prop, propNew.Property);
                }

                // Additionally, slave root where necessary for grid-root-objects.
                if (newRootE != null)
                {
                    newRootE.Property.Tag = new XPG_SlaveTag(prop, true);
                    // Master-less roots push view priority down to the deepest such row.
                    if (propNew.Depth > m_viewPriority)
                    {
                        m_viewPriority = propNew.Depth;
                    }
                }

                advancer.Advance(propE);
            }

            // A view with no title takes the name of the first row where the tree splits into two
            // or more categories.
            if (_DisplayName == null)
            {
                // See if there's an item with two or more categories.
                _DisplayName = FindDisplayName(pgSlave);
            }
        }

        /// <summary>
        /// Copy over any 'look-n-feel' settings of the version in the master. This is required
        /// because the master grid has variations in look and feel in different areas, while the
        /// views are all presumed to be variations only of the corresponding main grid.
        /// </summary>
        /// <param name="propFrom"></param>
        /// <param name="propTo"></param>
        private static void CopyLookAndFeel(Property propFrom, Property propTo)
        {
            PropertyGrid.GridTag tag1 = propFrom.Tag as PropertyGrid.GridTag;
            PropertyFeel feel1 = propFrom.Feel;

            // Take different actions for each case that is relevant.

            // For numeric inputs we want to use a feel with no slider or up/down
            if (feel1 is SmartPropertyGridExtendedLib.CustomLookAndFeels.PropertyNumericSimpleFeel)
            {
                // The simple numeric feel is made new for the slave grid rather than shared, since
                // feels are bound to a parent grid.
                propTo.Feel = new SmartPropertyGridExtendedLib.CustomLookAndFeels.PropertyNumericSimpleFeel(propTo.ParentGrid, false);
                propTo.Feel.Name = propFrom.Name;
            }

            // ... all views have the same look.
            propTo.Look = propFrom.Look;

            // If there's an image, transfer it.
            propTo.ImageIndex = propFrom.ImageIndex;
        }

        #endregion Helpers
    }

    /// <summary>
    /// A simple view.
    /// </summary>
    public class XPG_BasicView : XPG_View
    {
        public XPG_BasicView(XPG_GridViews manager, int rootPropertyID, PropertyDescriptionCompanion.ViewRootInfo vrInfo)
            : base(manager, rootPropertyID, vrInfo)
        { }

        protected override void Populate_(XPG_SlaveGrid pgSlave)
        {
            base.Populate(pgSlave,
                delegate(PropertyEnumerator propE)
                {
                    // Has this item been marked for our view?
                    PropertyGrid.GridTag tag = propE.Property.Tag as PropertyGrid.GridTag;
                    if (tag == null) return false;
                    // Priority decides which view shows a row that several views have marked
                    // available.
                    return tag._ViewTagInfo.IsViewAvailableByPriority(this);
                }
            );
        }
    }

    /// <summary>
    /// View for optional view roots.
    /// </summary>
    public class XPG_OptionalViewRootSpawnedView : XPG_BasicView
    {
        public XPG_OptionalViewRootSpawnedView(XPG_GridViews manager, int rootPropertyID, PropertyDescriptionCompanion.ViewRootInfo vrInfo)
            : base(manager, rootPropertyID, vrInfo)
        { }

        internal override ViewItemInfo NewItemInfo(ViewTagInfo owner)
        {
            // Properties tagged with this view's attribute key record the synthetic root as their
            // slave parent, so they nest under it.
            if (owner._Property.Tag is PropertyGrid.TagInfo)
            {
                PropertyGrid.TagInfo myTag = (PropertyGrid.TagInfo)owner._Property.Tag;
                PropertyTree.Node node = myTag.Node;
                PropertyTree.Node useNode = node.ReplacedNode_ != null ? node.ReplacedNode_ : node;
                SmartPropertyGridExtendedLib.Attributes.OptionalViewRootAttribute at = useNode.UsedDescription.Property.Descriptor.Attributes.FindSingleOfBase<SmartPropertyGridExtendedLib.Attributes.OptionalViewRootAttribute>();
                if (useNode.ContainmentInheritance != null)
                {
                    SmartPropertyGridExtendedLib.Attributes.OptionalViewRootAttribute newA = useNode.ContainmentInheritance.AttributeOverrides.FindSingleOfBase<SmartPropertyGridExtendedLib.Attributes.OptionalViewRootAttribute>();
                    if (newA != null)
                    {
                        at = newA;
                    }
                }
                if (at != null && this._Key == at._Key)
                {
                    return new ViewItemInfo(owner, _RootPropertyID);
                }
            }
            return base.NewItemInfo(owner);
        }
    }

    /// <summary>
    /// A view that has every item - always.
    /// </summary>
    public class XPG_IdentityView : XPG_View
    {
        /// <summary>
        /// The identity view has a negative root ID and fixed key "ROOT", so it starts at the top
        /// of the master and has no parent root object.
        /// </summary>
        public XPG_IdentityView(XPG_GridViews manager)
            : base(manager, -1, new PropertyDescriptionCompanion.ViewRootInfo("ROOT", Msg.F_Empty(), null))
        { }

        protected override void Populate_(XPG_SlaveGrid pgSlave)
        {
            base.Populate(pgSlave,
                delegate(PropertyEnumerator propE)
                {
                    return true;
                }
            );
        }
    }
}
