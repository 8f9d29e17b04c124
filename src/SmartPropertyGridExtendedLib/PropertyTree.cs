/*
 * Turns a set of root objects into rows of a SmartPropertyGrid and keeps those rows in step with
 * the objects. recreate drives a fixed pipeline. LiveNode.createRoot reflects each root object
 * into a tree of PreNodes, reshapes that tree (value properties, intervals, containment
 * inheritance, immutable containers) and creates grid rows plus the PropertyNode/CategoryNode tree
 * bound to them. NodeSetWalker then makes ordered passes over the flat list of every PreNode:
 * association with grid rows, tags, constraints and refresh flags. Walker makes passes over the
 * grid rows themselves: read-only state, tags, appearance and post-condition checks. The tree, its
 * PropertyMap and the grid's row Tags are shared state that every pass reads and writes, so the
 * order of calls in recreate matters.
 */
using IntellispecResources;

using LimitsLib.Constraints;

using Misc.Attributes.AttributeHandling;
using Misc.Collections.Generic;
using Misc.Diagnostics;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Math;
using Misc.Reflection;
using Misc.StateManagement;
using Misc.TypeManipulation;

using Selmerix.Localization;

using SmartPropertyGridExtendedLib.Attributes;
using SmartPropertyGridExtendedLib.CustomLookAndFeels;
using static SmartPropertyGridExtendedLib.Diagnostics.DiagnosticComments;
using SmartPropertyGridExtendedLib.Tagging;
using SmartPropertyGridExtendedLib.Utilities;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;


namespace SmartPropertyGridExtendedLib {

	public class PropertyTree : Misc.Diagnostics.IHasInstanceID {
		private readonly PropertyGrid pg;
		/// <summary>
		/// Every Node constructor takes its ID from this map, and addPNode and createRoot ask it
		/// for grid row IDs, so all nodes of one build share one numbering. recreate installs a new
		/// map before any node is created.
		/// </summary>
		private PropertyMap map = new PropertyMap();
		private readonly SmartPropertyGridExtendedLib.DynamicConstraints.ConstraintHandler m_constraintHandler;
		/// <summary>
		/// Maps each root-object category node built in recreate to the category nodes that
		/// LiveNode.createRoot returned for that root object.
		/// </summary>
		private System.Collections.Generic.Dictionary<PropertyTree.CategoryNode, System.Collections.Generic.IEnumerable<PropertyTree.CategoryNode>> m_rootCateogoriesForGridObjectItem = new System.Collections.Generic.Dictionary<PropertyTree.CategoryNode, System.Collections.Generic.IEnumerable<PropertyTree.CategoryNode>>();
		private System.Collections.Generic.List<IGridRootObject> RootObjects {
			get {
				return this.m_rootObjects;
			}

		}

		public SmartPropertyGridExtendedLib.DynamicConstraints.ConstraintHandler _ConstraintHandler {
			get {
				return this.m_constraintHandler;
			}

		}

		private System.Collections.Generic.List<IGridRootObject> m_rootObjects = new System.Collections.Generic.List<IGridRootObject>();
		/// <summary>
		/// Nesting depth of BeginDiffContext calls. Only the outermost Begin/End pair actually
		/// opens and closes a context on the DiffManager.
		/// </summary>
		private int m_beginDiffContextCount;
		/// <summary>
		/// Returns true only for the outermost call. Example: Begin, Begin, End, End returns true,
		/// false, false, true. The first Begin opens the context and caches the current value
		/// strings; the final End closes it.
		/// </summary>
		internal bool BeginDiffContext() {
			bool first = this.m_beginDiffContextCount == 0;

			if (first) {
				this._Diff.BeginContext();
				this.refreshCacheCurrentDiffStore();
			}

			this.m_beginDiffContextCount++;
			return first;
		}

		/// <summary>
		/// Mirrors BeginDiffContext. The counter drops first, so only the call that brings it back
		/// to zero ends the DiffManager context and returns true.
		/// </summary>
		internal bool EndDiffContext() {
			this.m_beginDiffContextCount--;
			bool last = this.m_beginDiffContextCount == 0;

			if (last)
				this._Diff.EndContext();

			return last;
		}

		/// <summary>
		/// Re-reads every restorable value store between BeginInit and EndInit on the DiffManager,
		/// so the cached strings match the current values.
		/// </summary>
		internal void ResetDiff() {
			this._Diff.BeginInit();
			this.refreshCacheCurrentDiffStore();
			this._Diff.EndInit();
		}

		private readonly DiffManager m_diff = new DiffManager();
		internal DiffManager _Diff {
			get {
				return this.m_diff;
			}

		}

		private System.Collections.Generic.List<object> m_referenceRoots = new System.Collections.Generic.List<object>();
		/// <summary>
		/// Keeps the tag objects created by the walkers referenced for as long as this tree holds
		/// the list. A value type is rejected with ArgumentException.
		/// </summary>
		public void addReferenceRoot(object o) {
			if (o is System.ValueType)
				throw new System.ArgumentException();

			this.m_referenceRoots.Add(o);
		}

		/// <summary>
		/// Filled by LiveNode.createRoot through NodeWalker.getAllNodes before the tree
		/// transformations run. It therefore also holds nodes that are later replaced, merged or
		/// removed from the displayed tree, and NodeSetWalker passes over exactly this list.
		/// </summary>
		private readonly System.Collections.Generic.List<PropertyTree.PreNode> m_originalNodeSet = new System.Collections.Generic.List<PropertyTree.PreNode>(); // order is important
		private PropertyTree.NodeSetWalker m_nodeSetWalker;
		public PropertyTree.NodeSetWalker _Walker_OriginalNodeSet {
			get {
				return this.m_nodeSetWalker;
			}

		}

		internal int m_diag_stepCtr;
		/// <summary>
		/// Pre-increments and returns the counter. pullUpValueNode calls it once per node visit.
		/// </summary>
		internal int diag_inc_stepCtr() {
			return this.m_diag_stepCtr = this.m_diag_stepCtr + 1;
		}

		private readonly System.Collections.Generic.List<PropertyTree.PreNode> m_originalRoots = new System.Collections.Generic.List<PropertyTree.PreNode>();
		/// <summary>
		/// Appends the top-level PreNodes of one root object, as they were before any
		/// transformation. show walks these lists.
		/// </summary>
		internal void setOriginalRoots(System.Collections.Generic.IEnumerable<PropertyTree.PreNode> originalRoots) {
			m_originalRoots.AddRange(originalRoots);
		}

		/// <summary>
		/// The ConstraintHandler receives this tree. The icon pool's image list is attached only
		/// when the grid is not in design mode.
		/// </summary>
		public PropertyTree(PropertyGrid pg) {
			this.pg = pg;
			this.m_constraintHandler = new SmartPropertyGridExtendedLib.DynamicConstraints.ConstraintHandler(this);
			if (!pg.IsInDesignMode)
				pg.ImageList = IntellispecResources.IconPool.GetImageList(pg.ImageList);
		}

		/// <summary>
		/// Only the top-level rows are inspected. This is enough because FindModifiedState
		/// propagates AppearsModified from any modified row up through its parents and categories.
		/// </summary>
		public bool findAnyHasChanged() { // E.g. if any property in the grid is considered modified because of a constraint event 
			// note: a value does not have to be *actually* modified in order that the grid appears modified.
			// This function finds if the grid appears modified and not if the value is actually modified.
			bool res = false;
			for (VisualHint.SmartPropertyGrid.PropertyEnumerator e = this.pg.FirstProperty.GetSiblingEnumerator(); e != e.RightBound; e.MoveNext()) {
				PropertyGrid.GridTag gtag = e.Property.Tag as PropertyGrid.GridTag;
				if (gtag.AppearsModified) { // it is important that we look at the gui/view state here
					res = true;
					break;
				}
			}

			return res;
		}

		/// <summary>
		/// Resets IHasModifiedState.IsModified on the value of every node in the node set. The grid
		/// tags' appearance flags are left as they are.
		/// </summary>
		public void clearModifiedState() {
			m_nodeSetWalker.walk(NodeSetWalker.Task.ClearModifiedState);
		}

		/// <summary>
		/// Rebuilds everything from scratch. The grid is cleared, constraint registrations are
		/// dropped, and the map, root object list, reference roots and node set are emptied before
		/// the new grid rows are created.
		/// </summary>
		public void recreate(System.Collections.Generic.IEnumerable<GridRootObjectInfo> rootObjects) {
			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintEnter("[XPG]recreate tree");

			this.map = new PropertyMap(); // state is tied to IDs and category (and enum classes)

			// empty the grid
			this.pg.Clear();
			// release event handlers
			this.m_rootObjects = new System.Collections.Generic.List<IGridRootObject>();
			this.m_constraintHandler.unregisterAll();
			this.m_referenceRoots = new System.Collections.Generic.List<object>();
			this.m_originalNodeSet.Clear();

			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintEnter("[XPG]create root objects");

			// recreate
			foreach (GridRootObjectInfo gro in rootObjects) {
				IGridRootObject ro = gro.RootObject;
				this.m_rootObjects.Add(ro);
				// Asks the fresh map for the grid category of this root object. The false flag
				// differs from replaceRootCategory, which passes true to get a category that can
				// be renamed.
				VisualHint.SmartPropertyGrid.PropertyEnumerator ecat = map.getRootCategory(gro.RootObject, this.pg, false);
				PropertyGrid.CategoryTag catTag = (PropertyGrid.CategoryTag)ecat.Property.Tag;
				PropertyTree.CategoryNode catNode = new PropertyTree.CategoryNode(this, ecat, (string)catTag.Label);
				// Builds the PreNode tree for the root object, creates its grid rows and live
				// nodes, and appends every PreNode to m_originalNodeSet.
				System.Collections.Generic.IEnumerable<PropertyTree.CategoryNode> newRootCategories = PropertyTree.LiveNode.createRoot(catNode, new Misc.Reflection.PropertyItem(ro), this.m_originalNodeSet);
				this.m_rootCateogoriesForGridObjectItem.Add(catNode, newRootCategories);
			}

			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("[XPG]create root objects");

			this.pg.DisplayMode = PropertyGrid.DisplayModes.Categorized;

			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintEnter("[XPG]walk node sets");

			// The walker is created only after all root objects are built, so each pass covers the
			// nodes of every root object.
			m_nodeSetWalker = new NodeSetWalker(this, m_originalNodeSet);
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.VerifyNoObjectAliasing);
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.FindIntervalConjugates);
			// Must follow FindIntervalConjugates, because it copies the pre-node conjugate links
			// onto the live nodes.
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.FindLiveConjugates);
			// Runs before the later passes because InsertNodeTags, the refresh setters and the
			// visibility and enabled passes read node.AssociatedGridProperty. SetVisibilityRefresh
			// and SetDisplayNameRefresh dereference it directly.
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.AssociateWithGridProperty);
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.InsertNodeTags);
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.ApplyConstraints);
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.InsertMinMaxCallbacks);
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.InsertUpdateSiblingConstraintCallbacks);
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.SetVisibilityRefresh);
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.SetDisplayNameRefresh);
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.SetNumericTypeOverrides);
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.SetNumberFormatters);

			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("[XPG]walk node sets");
			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintEnter("[XPG]walk tree");

			// Unlike the node-set passes above, these passes visit grid rows, both category rows
			// and property rows, in grid order.
			PropertyTree.Walker propertyTreeWalker = new PropertyTree.Walker(this);
			propertyTreeWalker.walk(PropertyTree.Walker.Task.ProcessReadOnlyIfTrue);
			propertyTreeWalker.walk(PropertyTree.Walker.Task.ProcessReplacedContainerAttributes);
			propertyTreeWalker.walk(PropertyTree.Walker.Task.InsertGridPropertyTags);
			propertyTreeWalker.walk(PropertyTree.Walker.Task.InsertMinMaxTags);
			propertyTreeWalker.walk(PropertyTree.Walker.Task.ApplyNoEditAppearance);
			// ApplyEnableParentProperties sets the parent's EnabledProperty, which
			// ApplyManuallyDisableCheckboxes reads in the next pass, so the two must keep this
			// order.
			propertyTreeWalker.walk(PropertyTree.Walker.Task.ApplyEnableParentProperties);
			propertyTreeWalker.walk(PropertyTree.Walker.Task.ApplyManuallyDisableCheckboxes);
			propertyTreeWalker.walk(PropertyTree.Walker.Task.CheckPostConditions);
			// Records each row's displayed string as the baseline for modified detection. It runs
			// after the appearance passes so that their changes do not count as edits.
			propertyTreeWalker.walk(PropertyTree.Walker.Task.InsertOriginallyDisplayedStrings);
			if (this.pg._UseNumericSimpleLook)
				propertyTreeWalker.walk(PropertyTree.Walker.Task.ApplySimplifiedNumericAppearance);

			if (PropertyGrid.Settings.ShowDiagnostics)
				propertyTreeWalker.walk(PropertyTree.Walker.Task.ShowAll);
			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("[XPG]walk tree");

			// Visibility and enabled states are computed only after tags and enable-parent links
			// exist. hideEmptyEntries then runs last, because it needs the final visibility of
			// every child row.
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.RefreshVisibility);
			this.m_nodeSetWalker.walk(PropertyTree.NodeSetWalker.Task.RefreshEnabled);

			this.hideEmptyEntries();
			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("[XPG]recreate tree");
		}

		/// <summary>
		/// Only constraint registrations are released. The grid content is left untouched.
		/// </summary>
		public void destroy() {
			// release event handlers
			this.m_constraintHandler.unregisterAll();
		}

		/// <summary>
		/// Null, primitive types, string and DateTime count as leaves. Example: an int value is a
		/// leaf, while a nested settings object is not, so a PreNode is built for each of its
		/// properties.
		/// </summary>
		private static bool isLeaf(object o) {
			if (o == null)
				return true;

			if (o.GetType().IsPrimitive)
				return true;

			if (o is string)
				return true;

			if (o is System.DateTime)
				return true;

			return false;
		}

		private VisualHint.SmartPropertyGrid.PropertyEnumerator getSubCategory(CategoryAttribute catAttr, VisualHint.SmartPropertyGrid.PropertyEnumerator underCategory) {
			return this.map.getSubCategory(catAttr, underCategory);
		}

		/// <summary>
		/// Gets a root category from the map with the replace flag set, and renames it to the
		/// display name of the given category. createRoot uses this when a root object's properties
		/// fall into exactly one category.
		/// </summary>
		private VisualHint.SmartPropertyGrid.PropertyEnumerator replaceRootCategory(CategoryAttribute catAttr, VisualHint.SmartPropertyGrid.PropertyEnumerator replacedCategory) {
			PropertyGrid.RootObjectCategoryTag rotag = replacedCategory.Property.Tag as PropertyGrid.RootObjectCategoryTag;
			PropertyGrid pg = (PropertyGrid)replacedCategory.Property.ParentGrid;
			VisualHint.SmartPropertyGrid.PropertyEnumerator retval = this.map.getRootCategory(rotag.RootObject, pg, true);
			retval.Property.DisplayName = Helpers.GetCategoryDisplayName(catAttr);
			return retval;
		}

		#region AskVisibility
		private readonly static System.ComponentModel.CategoryAttribute defaultCategoryAttr = new System.ComponentModel.CategoryAttribute("Misc");
		/// <summary>
		/// A category row can be hidden only when it has no EnabledProperty checkbox. A property
		/// row can be hidden only when its immediate containment-inheritance container is the top
		/// container. Every other row returns false.
		/// </summary>
		private bool isHideable(VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
			object tag = p.Property.Tag;

			if (tag is PropertyGrid.CategoryTag) {
				PropertyGrid.CategoryTag ctag = (PropertyGrid.CategoryTag)tag;
				return null == (object)ctag.EnabledProperty; // hideable if NOT optional
			}

			if (tag is PropertyGrid.TagInfo) {
				PropertyGrid.TagInfo ptag = (PropertyGrid.TagInfo)tag;

				PropertyTree.Node.ContainmentInheritanceInfo containmentInheritance = ptag.Node.ContainmentInheritance;
				if (containmentInheritance != null) {
					PropertyTree.Node n_topContainer = containmentInheritance.ImmediateContainer;
					if (n_topContainer != null) {
						if (n_topContainer.ContainmentInheritance.IsTopContainer()) {
							// top containment inherited properties are always viewed/hideable, since otherwise the group container would not be showable
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true when the row has no children at all, so a childless hideable row is hidden
		/// as empty.
		/// </summary>
		private bool isNoChildVisible(VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
			for (VisualHint.SmartPropertyGrid.PropertyEnumerator e2 = p.Children.GetSiblingEnumerator(); e2 != e2.RightBound; e2.MoveNext()) {
				if (e2.Property.Visible)
					return false;
			}

			return true;
		}

		// Hide empty categories (from the bottom up)
		private void hideEmptyChildren(VisualHint.SmartPropertyGrid.PropertyEnumerator p, int level) {
			// Children are processed before the parent's own check, so a parent sees the final
			// visibility of its subtree. Example: a category whose only child category became
			// empty is hidden in the same pass.
			bool parentHideable = this.isHideable(p);

			for (VisualHint.SmartPropertyGrid.PropertyEnumerator child = p.Children.GetSiblingEnumerator(); child != child.RightBound; child.MoveNext())
				this.hideEmptyChildren(child, level + 1);

			// final check: if marked hideable, all children are invisible, then hide
			if (this.isNoChildVisible(p)) {
				if (parentHideable)
					pg.ShowProperty(p, false);
			}

			if (p.Property.Tag is PropertyGrid.CategoryTag) {
				PropertyGrid.CategoryTag ctag = (PropertyGrid.CategoryTag)p.Property.Tag;

				// show/hide optional category property so that it looks like the framing toggle property
				VisualHint.SmartPropertyGrid.Property optional = ctag.EnabledProperty;
				// An optional category follows the visibility of its enable-parent checkbox row,
				// so the category and its framing toggle appear or vanish together.
				if (optional != null) {
					PropertyGrid.TagInfo ee = optional.Tag as PropertyGrid.TagInfo;
					if (ee != null && ee.IsEnableParentProperty)
						pg.ShowProperty(p, optional.Visible);
				}
			}
		}

		/// <summary>
		/// The first pass hides empty containers bottom-up under each top-level row. The second
		/// pass then reconsiders the top-level rows themselves, which the first pass handles only
		/// as the start of each recursion.
		/// </summary>
		private void hideEmptyEntries() {
			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintEnter("[XPG.Tree]hide empty entries");

			// hide all empty containers
			VisualHint.SmartPropertyGrid.PropertyEnumerator en = this.pg.FirstProperty.GetSiblingEnumerator();
			while (en != en.RightBound) {
				this.hideEmptyChildren(en, 0);
				en.MoveNext();
			}

			// If root category is empty, hide as well
			en = this.pg.FirstProperty.GetSiblingEnumerator();
			while (en != en.RightBound) {
				if (this.isNoChildVisible(en)) {
					if (this.isHideable(en)) {
						pg.ShowProperty(en, false);
					}
				}
				en.MoveNext();
			}

			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("[XPG.Tree]hide empty entries");
		}

		/// <summary>
		/// The order of steps matters. After visibility is recomputed, CompanionEditor rows are
		/// hidden. Every value-less row, such as a category, is then shown again, so that
		/// hideEmptyEntries judges every container afresh instead of keeping an earlier hide.
		/// </summary>
		public void refreshVisibility() {
			// reassess the visibility
			this.m_nodeSetWalker.walk(NodeSetWalker.Task.RefreshVisibility);

			// apply the custom CompanionEditor
			for (VisualHint.SmartPropertyGrid.PropertyEnumerator e = this.pg.FirstProperty.GetDeepEnumerator(); e != e.RightBound; e.MoveNext()) {
				if (CompanionEditor.AppliesTo(e)) {
					this.pg.ShowProperty(e, false);
				}
			}

			// show properties that have no value
			for (VisualHint.SmartPropertyGrid.PropertyEnumerator e = this.pg.FirstProperty.GetDeepEnumerator(); e != e.RightBound; e.MoveNext()) {
				// A category row has a null Value, so this makes every container visible again
				// before the final empty check.
				if (e.Property.Value == null)
					this.pg.ShowProperty(e, true);
			}

			// re-evaluate any empty property containers
			this.hideEmptyEntries();
		}

		public void refreshEnabledStates() {
			// reassess the enabled states
			this.m_nodeSetWalker.walk(NodeSetWalker.Task.RefreshEnabled);
		}

		private void refreshCacheCurrentDiffStore() {
			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintEnter("[XPG]RefreshCacheCurrentDisplayed");
			if (ISpecProfiler.IsTiming) ISpecProfiler.enterRegion(ProfRegion.Op_ktg0);

			m_nodeSetWalker.walk(NodeSetWalker.Task.RefreshCacheCurrentDiffStore);

			if (ISpecProfiler.IsTiming) ISpecProfiler.exitRegion(ProfRegion.Op_ktg0);
			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("[XPG]RefreshCacheCurrentDisplayed");
		}

		/// <summary>
		/// Node-bound rows are renamed by the node-set pass. Root-object category rows are not in
		/// the node set, so the loop below renames them from the grid's _DisplayNameAnswer
		/// callback, passing a null descriptor, or else from the root object's ObjectDisplayName. A
		/// null answer keeps the current name.
		/// </summary>
		public void refreshDisplayNames() {

			m_nodeSetWalker.walk(NodeSetWalker.Task.RefreshDisplayName);

			// root attributes not captured by the node tree but in the grid
			for (VisualHint.SmartPropertyGrid.PropertyEnumerator e = this.pg.FirstDisplayedProperty.GetDeepEnumerator(); e != e.RightBound; e.MoveNext()) {
				bool doIt = true;

				// Root-object category rows carry a RootObjectCategoryTag and have no Value. Rows
				// failing either test are skipped.
				if (e.Property.Value != null)
					doIt = false; // only non-leaf attributes (i.e. has a category tag)

				PropertyGrid.RootObjectCategoryTag rotag = e.Property.Tag as PropertyGrid.RootObjectCategoryTag;
				if (null == rotag)
					doIt = false;

				if (doIt) {
					string displayName = null;
					if (this.pg._DisplayNameAnswer != null)
						displayName = this.pg._DisplayNameAnswer(rotag.RootObject, null);
					else
						displayName = rotag.RootObject.ObjectDisplayName;

					if (displayName != null)
						e.Property.DisplayName = displayName;
				}
			}
		}

		/// <summary>
		/// Same pattern as refreshDisplayNames, but it sets the row Comment from _DescriptionAnswer
		/// or the root object's ObjectDescription.
		/// </summary>
		public void refreshDescriptions() {

			this.m_nodeSetWalker.walk(NodeSetWalker.Task.RefreshDescription);

			// root attributes not captured by the node tree but in the grid
			for (VisualHint.SmartPropertyGrid.PropertyEnumerator e = this.pg.FirstDisplayedProperty.GetDeepEnumerator(); e != e.RightBound; e.MoveNext()) {
				bool doIt = true;

				if (e.Property.Value != null)
					doIt = false; // only non-leaf attributes (i.e. has a category tag)

				PropertyGrid.RootObjectCategoryTag rotag = e.Property.Tag as PropertyGrid.RootObjectCategoryTag;
				if (null == rotag)
					doIt = false;

				if (doIt) {
					System.String description = null;
					if (this.pg._DescriptionAnswer != null)
						description = this.pg._DescriptionAnswer(rotag.RootObject, null);
					else
						description = rotag.RootObject.ObjectDescription;

					if (description != null)
						e.Property.Comment = description;
				}
			}
		}
		#endregion AskVisibility

		public void show(string baseIndent, LineWriter wr) {
			NodeWalker<PropertyTree.PreNode> rootWalker = new NodeWalker<PreNode>(this, m_originalRoots);
			rootWalker.walk(PropertyTree.NodeWalker.Task.Show);
		}

		/// <summary>
		/// Routes show through a LineWriter that forwards each line to a StringWriter, and returns
		/// the text gathered there. The StringWriter is disposed in finally.
		/// </summary>
		public string dump() {
			StringWriter sw = null;
			LineWriter wr = null;
			try {
				sw = new StringWriter();
				string indent = "";

				if (wr == null)
					wr = new LineWriter(delegate(string s) { sw.WriteLine(s); });

				this.show(indent, wr);

				sw.Flush();

				return sw.ToString();

			}
			finally {
				if (sw != null)
					sw.Dispose();
			}
		}

		/// <summary>
		/// Attribute overrides come from the replaced node when this node replaced another, because
		/// the containment information lives on the node that was replaced. enumInfoOvr stays null
		/// unless an enum selection attribute is present.
		/// </summary>
		private void applyContainmentInheritedAttributeOverrides(PropertyTree.PreNode node, List<System.Attribute> attrs, out Misc.Enumerations.EnumInfo enumInfoOvr) {
			enumInfoOvr = null;
			PropertyTree.PreNode srcNode = (node.ReplacedNode_ != null) ? (PropertyTree.PreNode)node.ReplacedNode_ : node; // the node to retrieve attribute overrides from 
			if (srcNode.ContainmentInheritance == null)
				return; // nothing todo

			List<System.Attribute> overrides = srcNode.ContainmentInheritance.AttributeOverrides;

			#region Apply attribute override

			List<System.Attribute> removed = new List<System.Attribute>(overrides.Count);
			// An override displaces an existing attribute when either one is an instance of the
			// other's type. Example: attrs hold DisplayName("A") and the overrides hold
			// DisplayName("B"); "A" is removed below and "B" is appended.
			foreach (System.Attribute attrOvr in overrides) {
				System.Attribute found = attrs.Find(delegate(System.Attribute attr) {
					return attr.GetType().IsInstanceOfType(attrOvr) || attrOvr.GetType().IsInstanceOfType(attr);
				});

				if (found != null)
					removed.Add(found);
			}

			// Don't clear; other library objects may hold references to the collection.
			attrs.RemoveAll(attr => removed.Contains(attr));
			// Overrides are appended after the removals, so an inherited attribute takes the place
			// of the property's own one of the same kind.
			attrs.AddRange(overrides);

			#endregion

			// since attributes can just be added and removed (which is insufficient for TypeConverterAttribute), we want to search and take note of manually added converters.
			Misc.Attributes.EnumValuesSelectableFromAttribute evalAttr = (Misc.Attributes.EnumValuesSelectableFromAttribute)attrs.Find(attr => attr is Misc.Attributes.EnumValuesSelectableFromAttribute);
			// An enum selection attribute needs the grid's own maskable converter. An existing
			// TypeConverterAttribute is accepted only if its type derives from
			// MaskableEnumConverter, otherwise InvalidOperationException is thrown. It is then
			// replaced by XPGMaskableEnumConverter plus a NodeReferenceAttribute carrying this
			// node.
			if (evalAttr != null) {
				TypeConverterAttribute convertAttr = (TypeConverterAttribute)attrs.Find(attr => attr is TypeConverterAttribute);
				if (convertAttr != null) {
					string convTypeName = convertAttr.ConverterTypeName;
					Type convType = System.Type.GetType(convTypeName);
					if (!convType.IsSubclassOf(typeof(MaskableEnumConverter))) {
						throw new System.InvalidOperationException(string.Format("The property {0} already has an associated type converter of type {1}", node.Property.getTypedPath(), Misc.Reflection.Reflection.Name.get(convType)));
					}
				}

				attrs.Remove(convertAttr);
				attrs.Add(new TypeConverterAttribute(typeof(XPGMaskableEnumConverter)));
				attrs.Add(new NodeReferenceAttribute(node));

				// because we override maskable enum item creation now, we don't want these
				attrs.RemoveAll(attr => attr is VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute || attr is VisualHint.SmartPropertyGrid.PropertyLookAttribute || attr is VisualHint.SmartPropertyGrid.PropertyFeelAttribute);

				// The enum look and feel is rebuilt from the adjusted attributes. Its added
				// attributes and enum info become the creation inputs used by addPNode.
				LookAndFeel lnf = LookAndFeel.createEnumLookAndFeel(node.Property, defaultContextKey, node.PG, attrs, node._Companion); // Note: default look and feel context
				attrs.AddRange(lnf.AddedAttrs);
				enumInfoOvr = lnf._EnumInfo;
			}
		}

		/// <summary>
		/// Builds the attribute set for a PreNode, appends it to the grid as a row under
		/// parentGridNode with the given ID, and links row and node both ways. Look-and-feel
		/// changes, inherited overrides and companion-editor rows are applied on the way. The
		/// returned enumerator points at the new row.
		/// </summary>
		private VisualHint.SmartPropertyGrid.PropertyEnumerator addPNode(PropertyTree.PreNode node, VisualHint.SmartPropertyGrid.PropertyEnumerator parentGridNode, int id) {

			#region Adjust attributes specified on properties

			PropertyTree.Node.DescriptionInfo descInfoUsed = node.UsedDescription;
			// Descriptor attributes come from the node's own property. DisplayName, Description
			// and ReadOnly are then taken from the property that UsedDescription points to, which
			// is the replaced node's property after a value pull-up or interval merge.
			System.Collections.Generic.List<System.Attribute> origAttrsDesc = node.Property.Descriptor != null ? node.Property.Descriptor.Attributes.ToList<System.Attribute>() : new System.Collections.Generic.List<System.Attribute>();
			System.Collections.Generic.List<System.Attribute> origAttrsLookFeel = node.Property.Descriptor != null ? node.UsedDescription.Property.Descriptor.Attributes.ToList<System.Attribute>() : new System.Collections.Generic.List<System.Attribute>();

			foreach (System.Attribute attr in origAttrsLookFeel) {// import the attributes we want to use instead
				if (attr is System.ComponentModel.DisplayNameAttribute) {
					origAttrsDesc.RemoveAll(a => a is System.ComponentModel.DisplayNameAttribute);
					origAttrsDesc.Add(attr);
				}
				else if (attr is System.ComponentModel.DescriptionAttribute) {
					origAttrsDesc.RemoveAll(a => a is System.ComponentModel.DescriptionAttribute);
					origAttrsDesc.Add(attr);
				}
				else if (attr is System.ComponentModel.ReadOnlyAttribute) {
					origAttrsDesc.RemoveAll(a => a is System.ComponentModel.ReadOnlyAttribute);
					origAttrsDesc.Add(attr);
				}
			}

			#endregion

			#region Create and init property

			List<System.Attribute> attrs = new List<System.Attribute>(origAttrsDesc); // adjust attributes prior to creating the property
			List<System.Attribute> addedAttrs = node.UsedLookAndFeel.LookAndFeel.AddedAttrs;
			List<System.Attribute> removedAttrs = node.UsedLookAndFeel.LookAndFeel.RemovedAttrs;

			Misc.Reflection.PropertyItem propOfLookAndFeel = node.ReplacedNode != null ? node.ReplacedNode.Property : node.Property;

			// When the property opts out of look and feel in favour of its complex editor, the
			// EditorAttribute is added and the look, feel, validator and trackbar attributes from
			// the look and feel are dropped.
			if (propOfLookAndFeel != null && propOfLookAndFeel.Descriptor != null && propOfLookAndFeel.Descriptor.Attributes.FindSingleOfBase<EditorPreEmptsLookAndFeelAttribute>() != null) { // lookAndFeel comes from a complex editor dialog
				EditorAttribute edAttr = propOfLookAndFeel.Descriptor.Attributes.FindSingleOfBase<EditorAttribute>();
				if (edAttr != null) {
					addedAttrs.Add(edAttr);
					addedAttrs.RemoveAll(attr => attr is VisualHint.SmartPropertyGrid.PropertyFeelAttribute || attr is VisualHint.SmartPropertyGrid.PropertyLookAttribute || attr is VisualHint.SmartPropertyGrid.PropertyValidatorAttribute || attr is VisualHint.SmartPropertyGrid.TrackBarSettingsAttribute);
				}
			}

			// Removals run after additions, so a removed attribute is also stripped when the look
			// and feel itself added it.
			if (addedAttrs != null)
				attrs.AddRange(addedAttrs);
			if (removedAttrs != null) {
				for (int i_m = 0; i_m < removedAttrs.Count; i_m++)
					attrs.Remove(removedAttrs[i_m]);
			}

			VisualHint.SmartPropertyGrid.PropertyLook containerLook = null;
			// A container that supplies its own display value gets PropertyExplicitToStringLook.
			// Combining it with an explicit PropertyLookAttribute raises AttributeUsageException.
			if (descInfoUsed.Property.Descriptor != null && descInfoUsed.Property.Descriptor.Attributes.ContainsSingleOfBase<ContainerProvidesDisplayValueAttribute>()) {
				if (attrs.ContainsSingleOfBase<VisualHint.SmartPropertyGrid.PropertyLookAttribute>())
					throw new AttributeUsageException("The attribute {0} should only be used on classes with no explicit or implicit PropertyLook", typeof(ContainerProvidesDisplayValueAttribute));

				containerLook = new PropertyExplicitToStringLook(this.pg, node.UsedDescription.Property);
			}

			Misc.Enumerations.EnumInfo enumInfoOvr;
			// Overrides are applied after the look-and-feel changes, so inherited attributes win
			// over both the descriptor and the look and feel.
			applyContainmentInheritedAttributeOverrides(node, attrs, out enumInfoOvr);

			// The final DisplayName and Description attributes seed the DescriptionInfo caches, so
			// the row label matches the attributes it was created with.
			DescriptionAttribute descAttr = attrs.FindSingleOfBase<DescriptionAttribute>();
			if (descAttr != null)
				descInfoUsed.setOriginalDescription(descAttr.Description);

			DisplayNameAttribute dispAttr = attrs.FindSingleOfBase<DisplayNameAttribute>();
			if (dispAttr != null)
				descInfoUsed.setOriginalDisplayName(dispAttr.DisplayName);

			#region value display

			// We cannot alter this look, instead we just change the names
			if (node._Companion != null && node.UsedLookAndFeel.LookAndFeel.LookAndFeelType == LookAndFeel.LNF.Bool) {
				string[] cc = new string[2];
				cc[0] = node._Companion.GetBoolItemDisplayName(false);
				cc[1] = node._Companion.GetBoolItemDisplayName(true);

				if (cc[0] != null || cc[1] != null) {
					VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute displayAs = attrs.FindSingleOfBase<VisualHint.SmartPropertyGrid.PropertyValueDisplayedAsAttribute>();
					if (displayAs != null) {
						object[] terms = displayAs.DisplayedValues; // does not copy though...
						if (cc[0] != null && terms.Length > 0)
							terms[0] = cc[0];
						if (cc[1] != null && terms.Length > 1)
							terms[1] = cc[1];
					}
				}
			}

			#endregion

			// The enum info override from applyContainmentInheritedAttributeOverrides takes
			// precedence over the look and feel's own. Both the attributes and the enum info are
			// kept on the node for InsertEnumDescription and later inspection.
			node._PropertyCreationAttributes = attrs;

			Misc.Enumerations.EnumInfo enumInfo = node.UsedLookAndFeel.LookAndFeel._EnumInfo;
			if (enumInfoOvr != null)
				enumInfo = enumInfoOvr;
			node._PropertyCreationEnumInfo = enumInfo;

			// The row is bound to the property by owner object and descriptor name. The label and
			// comment come from UsedDescription, and the comment includes the enum item list when
			// there is one.
			VisualHint.SmartPropertyGrid.PropertyEnumerator prop_agg = this.pg.AppendProperty(parentGridNode, id, descInfoUsed.getDisplayName(), node.Property.Owner, node.Property.Descriptor.Name, descInfoUsed.GetAugmentedDescription(), attrs.ToArray());
			if (containerLook != null)
				prop_agg.Property.Value.Look = containerLook;

			// Merged interval elements become extra values on the same row. For an interval this
			// adds the max element under the key "maxrange".
			if (node.AssociatedMultiValues != null) {
				foreach (PropertyTree.Node.MultiValueElement mve_i in node.AssociatedMultiValues) {
					prop_agg.Property.AddValue(mve_i.Key, mve_i.Property.Owner, mve_i.Property.Descriptor.Name, mve_i.Attrs != null ? mve_i.Attrs.ToArray() : null);
				}
			}

			// The node is the row's owner, and the TagInfo keeps the descriptor, added and final
			// attribute lists for later passes such as applyNoEditAppearance.
			node.AssociatedGridProperty = prop_agg.Property;
			prop_agg.Property.Tag = new PropertyGrid.TagInfo(prop_agg.Property, new PropertyGrid.GridItemLabel(node.Property)) {
				OriginalAttributes = origAttrsDesc,
				AddedAttributes = addedAttrs,
				CreationAttributes = attrs
			};

			// Image index 99 marks a disabled row and 97 the demo-description mode. Otherwise the
			// icon pool index is used, or -1 for no icon. applyNoEditAppearance resets 99 later
			// and decides it again from ReadOnly.
			if (!prop_agg.Property.Enabled)
				prop_agg.Property.ImageIndex = 99;
			else if (PropertyGrid.Settings.ShowDemoIcons_Description)
				prop_agg.Property.ImageIndex = 97;
			else {
				PoolIcon icon = descInfoUsed.getIcon();
				prop_agg.Property.ImageIndex = icon != PoolIcon.Empty ? (int)icon : -1;
			}

			node.UsedLookAndFeel.LookAndFeel.applyApperance(prop_agg);

			#endregion

			#region CompanionEditor overrides

			// The companion editor appends its own rows with IDs taken from the map's counter. The
			// advanced counter is written back so later nodes cannot reuse them. Example: next ID
			// 40 and three attached rows leave 43 in the map.
			if (node._Companion != null) {
				PropertyGridDescriptionCompanion.IPropertyDescriptionCompanionEditor companionEditor = node._Companion._CompanionEditor;
				CompanionEditor actCompanionEditor = companionEditor as CompanionEditor;
				int nextCompanionEditorNodeID = map.GetNextAvailableID();

				actCompanionEditor.AttachManagedProperties(this.pg, prop_agg, node, ref nextCompanionEditorNodeID);
				map.SetNextAvailableID(nextCompanionEditorNodeID);

				// auto assign track look if it holds a value, for backward compatability
				object value = prop_agg.Property.Value.GetValue();
				// A value that supports a trackbar and still has the default feel gets the simple
				// numeric feel.
				if (value is IHasTrackbarSupport && prop_agg.Property.Feel == pg.DefaultFeel) {
					prop_agg.Property.Feel = new PropertyNumericSimpleFeel(pg, false);
				}
			}

			#endregion

			return prop_agg;
		}

		#region Ask Visibility and Ask Enabled

		/// <summary>
		/// Checks run in this order: Browsable(false), any unchecked enable-parent ancestor, the
		/// companion, the AskVisibility callback, and finally ICustomDisplay.IsVisible on the
		/// value. Any check that says hidden ends the call with false.
		/// </summary>
		protected bool isPropertyShown(Misc.Reflection.PropertyItem prop, PropertyTree.Node n) {
			ArgumentCheck.FailOnNullD(0, prop);
			if (prop.Owner == null)
				throw new System.ArgumentNullException();

			if (prop.Descriptor == null)
				throw new System.ArgumentNullException();

			BrowsableAttribute brw = AttributeFinder.findUnique<BrowsableAttribute>(prop.Descriptor);
			if (brw != null && !brw.Browsable)
				return false;

			VisualHint.SmartPropertyGrid.Property aggProp = n.AssociatedGridProperty;
			VisualHint.SmartPropertyGrid.PropertyEnumerator p = aggProp.ParentGrid.FindProperty(aggProp.Id);

			// Exceptional code: make invisible if any parent is disabled
			PropertyGrid.TagInfo tag_p = p.Property != null ? p.Property.Tag as PropertyGrid.TagInfo : null;
			bool tag_p_inheritsState = tag_p != null && tag_p.IsEnableParentProperty;

			// An enable-parent row is skipped here, because its own checkbox must stay visible
			// while it controls the parent. For other rows, each ancestor with an EnabledProperty
			// checkbox is inspected, and an unchecked one hides the row only in Normal display
			// mode.
			if (!tag_p_inheritsState) {
				while (p.HasParent) {
					p.MoveParent();
					VisualHint.SmartPropertyGrid.Property prop_parent_i = p.Property;
					PropertyGrid.GridTag gridProp_parent_i = prop_parent_i.Tag as PropertyGrid.GridTag;
					if (gridProp_parent_i != null) {
						if (gridProp_parent_i.EnabledProperty != null) {
							VisualHint.SmartPropertyGrid.Property propAggProp_parent_i = gridProp_parent_i.EnabledProperty;
							bool propIsChecked = (bool)propAggProp_parent_i.Value.GetValue();

							// The category flags may be stale since they are not synchronised during save of state (this is intended).
							// Hence the flag is only applied as condition for hiding properties in NORMAL mode.
							if (pg._DisplayMode == PropertyGridDisplayMode.Normal) {
								if (!propIsChecked)
									return false;
							}
						}
					}
				}
			}

			// A companion decides alone. The AskVisibility callback and ICustomDisplay are not
			// consulted.
			if (n._Companion != null)
				return n._Companion.IsPropertyVisible();

			// With AskVisibility and a registered VisibilityAnswer, the callback replaces the
			// ICustomDisplay check whatever it answers.
			bool skipDefaultHandling = false;
			PropertyGrid.AskVisibilityAttribute attrAskVisibility = AttributeFinder.findUnique<PropertyGrid.AskVisibilityAttribute>(prop.Descriptor);
			if (attrAskVisibility != null) {
				if (pg.VisibilityAnswer != null) {
					skipDefaultHandling = true;
					if (!pg.VisibilityAnswer(prop.Owner, prop.Descriptor))
						return false;
				}
			}

			if (!skipDefaultHandling && prop.Owner != null) {
				object val = prop.getValue();
				ICustomDisplay cd = val as ICustomDisplay;
				if (cd != null && !cd.IsVisible)
					return false;
			}

			return true; // default impl.
		}

		/// <summary>
		/// The value's ICustomDisplay.IsEnabled is checked before the companion, so a value that
		/// reports itself disabled stays disabled even when a companion would enable it.
		/// </summary>
		protected bool isPropertyEnabled(Misc.Reflection.PropertyItem prop, PropertyTree.Node n) {
			ArgumentCheck.FailOnNullD(0, prop);
			if (prop.Owner == null)
				throw new System.ArgumentNullException();

			if (prop.Owner != null) {
				object val = prop.getValue();
				ICustomDisplay cd = val as ICustomDisplay;
				if (cd != null && !cd.IsEnabled)
					return false;
			}

			if (n._Companion != null)
				return n._Companion.IsPropertyEnabled();

			return true; // default impl.
		}
		#endregion Ask Visibility and Ask Enabled

		/// <summary>
		/// The structural check used while building PreNodes. A property hidden with
		/// Browsable(false) is still built when it is state-aware, so it can appear later. Any
		/// ancestor marked ShowChildProperties(false) excludes it.
		/// </summary>
		protected bool mayPropertyBeShown(Misc.Reflection.PropertyItem prop) {
			ArgumentCheck.FailOnNullD(0, prop); if (prop.Owner == null) throw new System.ArgumentNullException(); if (prop.Descriptor == null) throw new System.ArgumentNullException();

			BrowsableAttribute brw = AttributeFinder.findUnique<BrowsableAttribute>(prop.Descriptor);
			if (brw != null && !brw.Browsable) { // if marked as not visible it may still be visible at runtime, i.e. if it is state aware.
				PropertyGridIsStateAwareAttribute attrStateAware = AttributeFinder.findUnique<PropertyGridIsStateAwareAttribute>(prop.Descriptor);
				if (null != attrStateAware)
					return true; // the property is state aware and hence may be visible depending on the dynamic state.
				return false;
			}
			while (prop.Parent != null) {
				prop = prop.Parent;
				if (prop.Descriptor != null) {
					VisualHint.SmartPropertyGrid.ShowChildPropertiesAttribute scpa = AttributeFinder.findUnique<VisualHint.SmartPropertyGrid.ShowChildPropertiesAttribute>(prop.Descriptor);
					if (scpa != null && !scpa.ShowChildProperties) {
						return false;
					}
				}
			}
			return true;
		}


		// return the category setting in the specialized type (i.e. in preference to the one specified in the property)
		private static System.ComponentModel.CategoryAttribute findCategoryName(Misc.Reflection.PropertyItem prop) {
			// check if object holds a string for category name
			string catName = null;
			// Priority order: a category name reported by the value's ICustomDisplay, then a
			// CategoryAttribute in the override tag placed by createRoot, then the descriptor's
			// attribute. Null means no category.
			object oVal = prop.getValue();
			ICustomDisplay oValDisp = oVal as ICustomDisplay;
			if (oValDisp != null)
				catName = oValDisp.CategoryName;

			if (catName != null)
				return new CategoryAttribute(catName);

			// check for a category override
			CategoryAttribute catAttr = null;
			PropertyItem.AttributeOverrideTag aot = prop.Tag as PropertyItem.AttributeOverrideTag; // relies on pre-processing where the override tags are already initialised
			if (aot != null)
				catAttr = (CategoryAttribute)aot.Overrides.Find(attr => (typeof(CategoryAttribute).IsInstanceOfType(attr)));

			if (catAttr != null)
				return catAttr;

			// look for the category attribute in the meta data
			catAttr = AttributeFinder.findUnique<CategoryAttribute>(prop.Descriptor, null);
			return catAttr;
		}

		/// <summary>
		/// Collects distinct category display names. Properties without a category add nothing, so
		/// a root object with no categorised properties yields an empty set.
		/// </summary>
		private static System.Collections.Generic.HashSet<string> findCategoryNames(System.Collections.Generic.IEnumerable<PropertyItem> props) {
			System.Collections.Generic.HashSet<string> res = new System.Collections.Generic.HashSet<string>();
			foreach (PropertyItem prop in props) {
				CategoryAttribute catAttr = findCategoryName(prop);
				if (catAttr != null) {
					string catName = Helpers.GetCategoryDisplayName(catAttr);
					if (!res.Contains(catName))
						res.Add(catName);
				}
			}
			return res;
		}

		/// <summary>
		/// Category attributes are rebuilt from display names, so each distinct display name yields
		/// exactly one CategoryAttribute.
		/// </summary>
		private static IEnumerable<CategoryAttribute> findCategories(IEnumerable<PropertyItem> props) {
			IEnumerable<string> catNames = findCategoryNames(props);
			List<CategoryAttribute> cats = new List<CategoryAttribute>();
			foreach (string catName in catNames) {
				cats.Add(new CategoryAttribute(catName));
			}
			return cats;
		}

		public static T findThisOrAncestorImplementing<T>(VisualHint.SmartPropertyGrid.PropertyEnumerator p, bool dontSearchAncestor)
			where T : class {
			PropertyGridDescriptionCompanion.IPropertyDescriptionCompanion dumb;
			return findThisOrAncestorImplementing<T>(p, dontSearchAncestor, out dumb);
		}

		/// <summary>
		/// Searches the row's node, then the node it replaced, then each ancestor PropertyNode and
		/// its replaced node, for a value of type T. The companion of the node whose value matched
		/// is returned as well. A row without a TagInfo or PropertyNode returns null, and the climb
		/// stops at the first parent that is not a PropertyNode, such as a CategoryNode.
		/// </summary>
		public static T findThisOrAncestorImplementing<T>(VisualHint.SmartPropertyGrid.PropertyEnumerator p, bool dontSearchAncestor, out PropertyGridDescriptionCompanion.IPropertyDescriptionCompanion companion)
				where T : class {

			companion = null;

			PropertyGrid.TagInfo ee = p.Property.Tag as PropertyGrid.TagInfo;
			if (ee == null)
				return default(T);

			PropertyTree.PropertyNode nd = ee.Node as PropertyTree.PropertyNode;
			if (nd == null)
				return default(T);

			object o = nd.getValue();
			if (o is T) {
				companion = nd._Companion != null ? nd._Companion._Companion : null;
				return (T)o;
			}

			// if this is a framing/enabled property, we want to look on the non-framing peer property
			PropertyTree.Node<PropertyTree.PreNode> n_peer = nd.ReplacedNode;
			if (n_peer != null) {
				object o_peer = n_peer.getValue();
				if (o_peer is T) {
					companion = n_peer._Companion != null ? n_peer._Companion._Companion : null;
					return (T)o_peer;
				}
			}

			if (dontSearchAncestor)
				return default(T);

			// look at parent nodes
			PropertyTree.PropertyNode n_parent = nd.Parent as PropertyTree.PropertyNode;
			while (n_parent != null) {
				nd = n_parent;
				o = nd.getValue();
				if (o is T) {
					companion = nd._Companion != null ? nd._Companion._Companion : null;
					return (T)o;

				}
				// if this is a framing/enabled property, we want to look on the non-framing peer property
				n_peer = nd.ReplacedNode;
				if (n_peer != null) {
					object o_peer = n_peer.getValue();
					if (o_peer is T) {
						companion = n_peer._Companion != null ? n_peer._Companion._Companion : null;
						return (T)o_peer;
					}
				}
				n_parent = nd.Parent as PropertyTree.PropertyNode;
			}

			return default(T);
		}

		/// <summary>
		/// The row itself may be a root-object category. Otherwise the grid parents are searched,
		/// then the parents in the categorized view. Null is returned when no RootObjectCategoryTag
		/// is found.
		/// </summary>
		public static IGridRootObject findGridRootObject(VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
			if (p.Property == null)
				return null;

			// may be a root category
			PropertyGrid.RootObjectCategoryTag catTag = p.Property.Tag as PropertyGrid.RootObjectCategoryTag;
			if (catTag == null) // else may be a property for fields
				while (p.HasParent) {
					p = p.Parent;
					catTag = p.Property.Tag as PropertyGrid.RootObjectCategoryTag;
					if (catTag != null) {
						return catTag.RootObject;
					}
				}
			else
				return catTag.RootObject;

			// otherwise find an ancestor in the category tree
			p = p.CategorizedPropertyEnumerator;
			if (p != null)
				while (p.HasParent) {
					p = p.Parent;
					catTag = p.Property.Tag as PropertyGrid.RootObjectCategoryTag;
					if (catTag != null) {
						return catTag.RootObject;
					}
				}
			return null;
		}

		/// <summary>
		/// A copy is returned, so callers cannot change the tree's own list.
		/// </summary>
		public System.Collections.Generic.List<IGridRootObject> getRootObjects() {
			return new System.Collections.Generic.List<IGridRootObject>(this.m_rootObjects);
		}

		public override string ToString() {
			return string.Format("PropertyTree ID({0})", this.m_instanceID);
		}

		/// <summary>
		/// Assigned through Interlocked.Increment on the static counter, so the first tree gets 1
		/// and IDs stay distinct across threads.
		/// </summary>
		private readonly int m_instanceID = getNextID(); // used for unit tests
		int IHasInstanceID.InstanceID { get { return this.m_instanceID; } }

		private static int nextID;
		private static int getNextID() {
			return System.Threading.Interlocked.Increment(ref PropertyTree.nextID);
		}

		#region Node Implementations
		/// <summary>
		/// The empty context key under which every node's look and feel is created.
		/// </summary>
		private readonly static PropertyGrid.ContextKey defaultContextKey = (PropertyGrid.ContextKey)"";

		/// <summary>
		/// Common state of pre-nodes and live nodes: the wrapped property, the description and
		/// look-and-feel infos, the companion, interval and multi-value links, containment
		/// inheritance and the associated grid row.
		/// </summary>
		public abstract class Node {
			/// <summary>
			/// Resolves a node's label, description and icon on demand and caches the resolved
			/// message. refresh clears the caches so the next query resolves again.
			/// </summary>
			public class DescriptionInfo {
				private Msg cachedDisplayName;
				private Msg cachedDescription;
				private Msg cachedCategoryName;
				private PoolIcon m_poolIcon;
				private readonly Misc.Reflection.PropertyItem property;
				private readonly ICustomDisplay display;
				private readonly PropertyTree.Node node;
				/// <summary>
				/// The ICustomDisplay is captured from the value at construction time. A value
				/// object that is later replaced is not seen here.
				/// </summary>
				public DescriptionInfo(Misc.Reflection.PropertyItem property, Node node) {
					this.property = property;
					this.node = node;
					this.display = property.getValue() as ICustomDisplay;
				}
				public Misc.Reflection.PropertyItem Property {
					get {
						return this.property;
					}
				}
				private ICustomDisplay Display {
					get {
						return this.display;
					}
				}
				public string getDisplayName() {
					return this.findDisplayName();
				}

				/// <summary>
				/// Replaces the cached message with one looked up from the given key, then resolves
				/// the name once more.
				/// </summary>
				public void setOriginalDisplayName(string key_displayName) {
					this.cachedDisplayName = DisplayInfo.findOriginalMsg(key_displayName);
					this.findDisplayName();
				}

				private string getDescription() {
					return this.findDescription();
				}

				/// <summary>
				/// Appends a blank line and one line per visible enum item, formatted "{name}
				/// description". Example: two visible items add three lines. Nothing is written
				/// without a look and feel, without enum info or without visible items.
				/// </summary>
				private void InsertEnumDescription(TextWriter wr) {
					if (node == null || node.UsedLookAndFeel == null || node.UsedLookAndFeel.LookAndFeel == null)
						return;

					EnumInfo enumInfo = node._PropertyCreationEnumInfo;
					if (enumInfo == null)
						return;

					if (enumInfo._VisibleCount == 0)
						return;

					wr.WriteLine();
					for (int i = 0; i < enumInfo._VisibleCount; i++) {
						string disp_i = enumInfo._VisibleNames[i].GetDisplayString();
						string desc_i = enumInfo._VisibleDescriptions[i].GetDisplayString();
						desc_i = desc_i.Trim();
						wr.WriteLine("{" + disp_i + "}  " + desc_i);
					}
				}

				/// <summary>
				/// Appended only while the debug-info switch is on and the node has a grid row.
				/// Writes "$$$" and then the row details.
				/// </summary>
				private void InsertDiagnosticDescription(TextWriter wr) {
					if (Environment.SeriesV.PropertyGrid.ShowDebugInfoInCommentsArea.On) {
						if (this.node == null)
							return;

						VisualHint.SmartPropertyGrid.Property pg_prop = this.node.AssociatedGridProperty; // sometimes there is no associated pg-property
						if (pg_prop == null)
							return;
						wr.WriteLine();
						wr.Write("$$$");

						InfoWriter infoWriter = new InfoWriter("", wr);
						infoWriter.writePropertyInfo(0, pg_prop);
					}
				}

				/// <summary>
				/// The grid comment text: the resolved description, then the enum item list, then
				/// any diagnostic block.
				/// </summary>
				public string GetAugmentedDescription() {
					using (StringWriter wr = new StringWriter()) {
						wr.Write(this.findDescription());

						this.InsertEnumDescription(wr);

						this.InsertDiagnosticDescription(wr);

						return wr.ToString();
					}
				}

				public void setOriginalDescription(string key_description) {
					this.cachedDescription = DisplayInfo.findOriginalMsg(key_description);
					this.findDescription();
				}

				public string getCategoryName() {
					return this.findCategoryName();
				}

				public PoolIcon getIcon() {
					return this.findPoolIcon();
				}

				/// <summary>
				/// A stored value of 0 counts as not yet looked up. The IconAttribute of the
				/// descriptor is read once and its icon kept, or PoolIcon.Empty when there is none.
				/// </summary>
				private PoolIcon findIcon<T>() where T : System.Attribute {
					if (this.m_poolIcon == 0) {
						IconAttribute iconAttr = this.property.Descriptor.Attributes.FindSingleOfBase<IconAttribute>();
						this.m_poolIcon = iconAttr != null ? iconAttr.Icon : PoolIcon.Empty;
					}
					return this.m_poolIcon;
				}

				/// <summary>
				/// Resolution order: a non-empty dynamic answer, then the cached message, then the
				/// attribute text, then the descriptor name or "--undefined--". After filling the
				/// cache, the method calls itself once, so the dynamic answer is checked again
				/// before the cache. Example: no callback, no ICustomDisplay and
				/// DisplayName("Gain") gives a cached message from "Gain", and its translated form
				/// is returned.
				/// </summary>
				private string findDisplayed<T>(ref Msg cached) where T : System.Attribute { // lazy evaluation in order to avoid bootstrap errors and overhead from old templates.
					string displayName = getDisplayString<T>();
					if (displayName != null && displayName != "")
						return displayName;

					if (cached != null)
						return cached.makeHumanReadableString(Msg.Mode.MostlyTranslated);
					else {
						if (this.property.Descriptor != null) {
							T attr = (this.property.Descriptor).Attributes.FindSingleOfBase<T>();
							displayName = getDisplayString(attr);
							if (displayName != null) {
								cached = DisplayInfo.findOriginalMsg(displayName);
							}
						}

						if (cached == null) {
							string orig = (this.property.Descriptor != null ? this.property.Descriptor.Name : "--undefined--");
							cached = DisplayInfo.findOriginalMsg(orig);
						}

						return findDisplayed<T>(ref cached);
					}
				}

				/// <summary>
				/// The grid's answer callback is used before the value's ICustomDisplay. Only
				/// display names and descriptions have dynamic sources; any other T gives null.
				/// </summary>
				private string getDisplayString<T>() {
					if (typeof(T) == typeof(DisplayNameAttribute)) {
						string displayName = null;
						if (this.node.PG._DisplayNameAnswer != null)
							displayName = this.node.PG._DisplayNameAnswer(property.Owner, property.Descriptor);
						else if (Display != null) {
							displayName = Display.DisplayName;
						}

						return displayName;
					}

					if (typeof(T) == typeof(DescriptionAttribute)) {
						string desc = null;
						if (this.node.PG._DescriptionAnswer != null)
							desc = this.node.PG._DescriptionAnswer(property.Owner, property.Descriptor);
						else if (Display != null) {
							desc = Display.Description;
						}
						return desc;
					}

					return null;
				}

				private string getDisplayString(System.Attribute attr) {
					if (attr is System.ComponentModel.DisplayNameAttribute)
						return ((System.ComponentModel.DisplayNameAttribute)attr).DisplayName;

					if (attr is System.ComponentModel.DescriptionAttribute)
						return ((System.ComponentModel.DescriptionAttribute)attr).Description;

					return null;
				}

				/// <summary>
				/// A companion overrides every other source of the display name.
				/// </summary>
				private string findDisplayName() {
					if (node._Companion != null)
						return node._Companion.GetPropertyDisplayName();

					return this.findDisplayed<DisplayNameAttribute>(ref this.cachedDisplayName);
				}

				private string findDescription() {
					if (node._Companion != null)
						return node._Companion.GetPropertyDescription();

					return this.findDisplayed<DescriptionAttribute>(ref this.cachedDescription);
				}

				private string findCategoryName() {
					return this.findDisplayed<CategoryAttribute>(ref this.cachedCategoryName);
				}

				private PoolIcon findPoolIcon() {
					return this.findIcon<IconAttribute>();
				}

				/// <summary>
				/// Clears the cached messages so the next get re-resolves from all sources. The
				/// icon is not cleared.
				/// </summary>
				public void refresh() {
					this.cachedCategoryName = null;
					this.cachedDisplayName = null;
					this.cachedDescription = null;
				}
			}

			/// <summary>
			/// Determine the topmost component required for checking the disabled state
			/// </summary>
			public class ContainmentInheritanceInfo {
				public PropertyTree.Node ThisNode { get; private set; }
				public PropertyTree.Node TopContainer { get; set; }
				public List<PropertyTree.Node> AllInherited { get; set; }
				/// <summary>
				/// A node is a leaf of containment inheritance when nothing is inherited from it
				/// directly. Only leaves are shown and asked for visibility or enabled state.
				/// </summary>
				public bool IsLeaf {
					get {
						return this.ImmediateInherited.Count == 0;
					}
				}

				/// <summary>
				/// Use instead of .Parent
				/// </summary>
				public PropertyTree.Node ImmediateContainer { get; set; }
				/// <summary>
				/// Use instead of .Children
				/// </summary>
				public List<PropertyTree.Node> ImmediateInherited { get; set; }

				/// <summary>
				/// All overridable attributes to apply on the top level property and derived nodes (item list found in the static s_overridableAttribute list)
				/// </summary>
				public List<System.Attribute> AttributeOverrides { get; set; }

				public ContainmentInheritanceInfo(PropertyTree.Node thisNode) {
					this.TopContainer = null;
					AllInherited = new List<Node>();
					this.ImmediateContainer = null;
					this.ImmediateInherited = new List<Node>();
					this.AttributeOverrides = null; // initialized when tree is created
					ThisNode = thisNode;
				}

				/// <summary>
				/// Only attributes of these kinds, or of types derived from them, are passed down a
				/// containment inheritance tree.
				/// </summary>
				private static readonly List<Type> s_overridableAttribute = new List<Type>() {
					typeof(CategoryAttribute),
					typeof(Misc.Attributes.EnumValuesSelectableFromAttribute),
					typeof(System.ComponentModel.DisplayNameAttribute),
					typeof(System.ComponentModel.DescriptionAttribute),
					typeof(System.ComponentModel.TypeConverterAttribute),
					typeof(CommandButtonAppearanceAttribute), // used instead of specialized look and feel attribute
					typeof(OptionalViewRootAttribute) // view roots are used to create in-place views with a sequential navigation schema
				};

				/// <summary>
				/// Compared by reference: a node is the top container exactly when its TopContainer
				/// is the node itself.
				/// </summary>
				public bool IsTopContainer() {
					return object.ReferenceEquals(this.ThisNode, this.TopContainer);
				}

				/// <summary>
				/// Walks up through PreNode parents, then through LiveNode parents, and writes the
				/// chain root-first. Each step is written as "[category]" when the descriptor has
				/// one, followed by "name-&gt;".
				/// </summary>
				public void getPath(TextWriter wr) {
					// collect PreNodes while there are any
					List<Node> nodes = new List<Node>();
					PropertyTree.Node n_i = this.ThisNode;
					while (n_i is PreNode) {
						nodes.Add(n_i);
						n_i = ((PreNode)n_i).Parent;
					}

					// collect LiveNodes while there are any
					while (n_i is LiveNode) {
						nodes.Add(n_i);
						n_i = ((LiveNode)n_i).Parent;
					}

					// print values
					nodes.Reverse();
					for (int i = 0; i < nodes.Count; i++) {
						n_i = nodes[i];
						if (n_i.Property != null) {
							if (n_i.Property.Descriptor != null) {
								AttributeCollection propCol = n_i.Property.Descriptor.Attributes;
								CategoryAttribute catAttr = propCol.FindSingleOfBase<CategoryAttribute>();
								if (catAttr != null)
									wr.Write("[{0}]", Helpers.GetCategoryDisplayName(catAttr));
							}
						}
						wr.Write("{0}->", nodes[i].getName());
					}
				}
				/// <summary>
				/// Used as reference for which attributes to override in a tree
				/// </summary>
				public static bool IsOverridable(System.Attribute attr) {
					// Uses IsInstanceOfType, so a subclass of a listed attribute is overridable
					// too.
					return null != ContainmentInheritanceInfo.s_overridableAttribute.Find(t => t.IsInstanceOfType(attr));
				}

				/// <summary>
				/// Must be called on the top container, which starts from an empty override list.
				/// Descendants then inherit in pre-order, so each parent's list exists before its
				/// children read it.
				/// </summary>
				public void applyAttributeOverrides() {
					if (!object.ReferenceEquals(this.ThisNode, this.TopContainer))
						throw new System.InvalidOperationException("This method must only be called on a top container");

					this.AttributeOverrides = new List<System.Attribute>();
					applyAttributeOverrides(0, this.ThisNode);
				}

				#region helper functions

				private static void applyAttributeOverrides(int level, PropertyTree.Node n) {
					applyAttributeOverrides1(level, n);
					foreach (PropertyTree.Node n_c in n.ContainmentInheritance.ImmediateInherited) {
						applyAttributeOverrides(level + 1, n_c);
					}
				}

				/// <summary>
				/// Starts from the parent's computed list (empty at the top) and the node's own
				/// overridable attributes. For each parent attribute, a matching own attribute is
				/// swapped for the parent's; parent attributes without a match are appended.
				/// Example: parent [Category("X")] and child [Category("Y"), DisplayName("D")] give
				/// [DisplayName("D"), Category("X")], so the outer container wins.
				/// </summary>
				private static void applyAttributeOverrides1(int level, PropertyTree.Node n) {
					PreNode pn = (PreNode)n;
					bool isTop = n.ContainmentInheritance.IsTopContainer();

					List<System.Attribute> srcAttr = (isTop)
						? new List<System.Attribute>()
						: new List<System.Attribute>(pn.Parent.ContainmentInheritance.AttributeOverrides); // inherit parent's attrs

					// A node without a descriptor simply passes its parent's list on.
					if (pn.Property.Descriptor == null) {
						n.ContainmentInheritance.AttributeOverrides = srcAttr;
						return; // nothing to do
					}

					AttributeCollection overridables = pn.Property.Descriptor.Attributes;
					List<System.Attribute> prunedAttributes = new List<System.Attribute>();

					foreach (System.Attribute attr in overridables) {
						if (IsOverridable(attr))
							prunedAttributes.Add(attr);
					}

					List<System.Attribute> collectAttrs = new List<System.Attribute>(srcAttr.Count);
					List<System.Attribute> applyAttrs = new List<System.Attribute>(srcAttr.Count);
					List<System.Attribute> insAttrs = new List<System.Attribute>(srcAttr.Count);

					foreach (System.Attribute attrParent in srcAttr) {
						// collect attributes from the computed set of attributes of the parent node
						System.Attribute attr = prunedAttributes.Find((attr_) => {
							return attr_.GetType().IsInstanceOfType(attrParent) || attrParent.GetType().IsInstanceOfType(attr_);
						});

						if (attr != null) {
							collectAttrs.Add(attr);
							applyAttrs.Add(attrParent);
						}
						else {
							insAttrs.Add(attrParent);
						}
					}

					for (int i = 0; i < collectAttrs.Count; ++i) {
						prunedAttributes.Remove(collectAttrs[i]);
						prunedAttributes.Add(applyAttrs[i]);
					}

					prunedAttributes.AddRange(insAttrs);
					n.ContainmentInheritance.AttributeOverrides = prunedAttributes;
				}
				#endregion
			}

			/// <summary>
			/// Binds a node to a description companion at a name path. Every query and setter below
			/// is forwarded to the companion keyed by that path.
			/// </summary>
			public class CompanionInfo {
				private PropertyGridDescriptionCompanion.IPropertyDescriptionCompanionEditor m_companionEditor;
				private PropertyGridDescriptionCompanion.IPropertyDescriptionCompanion m_companion;
				private string m_namePath;
				private Misc.Reflection.PropertyItem m_rootProperty;
				private Misc.Reflection.PropertyItem m_describedProperty;

				public PropertyGridDescriptionCompanion.IPropertyDescriptionCompanionEditor _CompanionEditor {
					get {
						return this.m_companionEditor;
					}
				}
				public PropertyGridDescriptionCompanion.IPropertyDescriptionCompanion _Companion {
					get {
						return this.m_companion;
					}
				}
				public string _NamePath {
					get {
						return this.m_namePath;
					}
				}
				public Misc.Reflection.PropertyItem _RootProperty {
					get {
						return this.m_rootProperty;
					}
				}
				public Misc.Reflection.PropertyItem _DescribedProperty {
					get {
						return this.m_describedProperty;
					}
				}

				public string GetPropertyDisplayName() {
					return _Companion.GetPropertyDisplayName(_NamePath);
				}
				public void SetPropertyDisplayName(string name) {
					_Companion._DisplayName[_NamePath] = name;
				}
				public string GetPropertyDescription() {
					return _Companion.GetPropertyDescription(_NamePath);
				}
				public void SetPropertyDescription(string descr) {
					_Companion._Description[_NamePath] = descr;
				}
				public void SetPropertyVisibilityRule(object rule) {
					((IDictionary<string, object>)_Companion._VisibilityRule)[_NamePath] = rule;
				}
				public void SetEnumItemDisplayName(System.Enum item, string displayName) {
					_Companion.GetEnumItemDisplayNameAndDescription(_NamePath)[item][0] = displayName;
				}
				public void SetEnumItemDescription(System.Enum item, string description) {
					_Companion.GetEnumItemDisplayNameAndDescription(_NamePath)[item][1] = description;
				}
				public Misc.Collections.IKeyAddressable<System.Enum, string[]> GetEnumItemDisplayNamesAndDescriptions() {
					return _Companion.GetEnumItemDisplayNameAndDescription(_NamePath);
				}
				public Misc.Collections.IKeyAddressable<System.Enum, MsgInfo[]> GetEnumItemDisplayNameAndDescriptions2() {
					return _Companion.GetEnumItemDisplayNameAndDescriptions2(_NamePath);
				}
				public string GetEnumItemDisplayName(System.Enum item) {
					Misc.Collections.IKeyAddressable<System.Enum, string[]> items = _Companion.GetEnumItemDisplayNameAndDescription(_NamePath);
					if (items == null || !items.ContainsKey(item))
						return null;
					return items[item][0];
				}
				public string GetEnumItemDescription(System.Enum item) {
					Misc.Collections.IKeyAddressable<System.Enum, string[]> items = _Companion.GetEnumItemDisplayNameAndDescription(_NamePath);
					if (items == null || !items.ContainsKey(item))
						return null;
					return items[item][1];
				}
				public string[] GetBoolValueLabels() {
					return _Companion.GetBoolValueLabels(_NamePath);
				}
				public void SetBoolItemDisplayName(bool item, string displayName) {
					_Companion._BoolValueLabels[_NamePath][item ? 1 : 0] = displayName;
				}
				/// <summary>
				/// Returns null when there are no labels. A single label serves for both true and
				/// false; otherwise index 1 is true and 0 is false.
				/// </summary>
				public string GetBoolItemDisplayName(bool item) {
					string[] labels = _Companion.GetBoolValueLabels(_NamePath);
					if (labels == null || labels.Length == 0)
						return null;
					if (labels.Length == 1)
						return labels[0];
					return labels[item ? 1 : 0];
				}
				public System.Type GetPropertyType() {
					return _Companion.GetPropertyInfo(_NamePath).PropertyType;
				}
				public bool IsPropertyVisible() {
					return _Companion.IsPropertyVisible(_NamePath);
				}
				public bool IsPropertyEnabled() {
					return _Companion.IsPropertyEnabled(_NamePath);
				}
				/// <summary>
				/// Rows that belong to a companion editor are never editable. Otherwise editing is
				/// allowed only when the companion already holds an entry for this path. Enum items
				/// also need the TemplateEditEnumItems switch to be on.
				/// </summary>
				public bool CanEditDisplayName() {
					if (_Companion.IsCompanionEditorProperty(_NamePath))
						return false;
					return _Companion._DisplayName.ContainsKey(_NamePath);
				}
				public bool CanEditDescription() {
					if (_Companion.IsCompanionEditorProperty(_NamePath))
						return false;
					return _Companion._Description.ContainsKey(_NamePath);
				}
				public bool CanEditVisibilityRule() {
					if (_Companion.IsCompanionEditorProperty(_NamePath))
						return false;
					return ((IDictionary<string, object>)_Companion._VisibilityRule).ContainsKey(_NamePath);
				}
				public bool CanEditEnumItemDisplayName() {
					if (_Companion.IsCompanionEditorProperty(_NamePath))
						return false;
					if (Environment.SeriesV.PropertyGrid.TemplateEditEnumItems.Off)
						return false;
					return _Companion.ContainsEnumItemDisplayNameAndDescription(_NamePath);
				}
				public bool CanEditBoolValueLabel() {
					if (_Companion.IsCompanionEditorProperty(_NamePath))
						return false;
					return _Companion._BoolValueLabels.ContainsKey(_NamePath);
				}
				public bool PropertyRequiresVisibilityRefreshOnModified() {
					return _Companion.PropertyRequiresVisibilityRefreshOnModified(_NamePath);
				}
				public bool PropertyRequiresDisplayNameRefreshOnModified() {
					return _Companion.PropertyRequiresDisplayNameRefreshOnModified(_NamePath);
				}
				public bool PropertyRequiresDescriptionRefreshOnModified() {
					return _Companion.PropertyRequiresDescriptionRefreshOnModified(_NamePath);
				}
				public bool IsPropertyAtViewRoot() {
					return _Companion.IsPropertyAtViewRoot(_NamePath);
				}
				public System.Nullable<int> GetSortingKey() {
					return _Companion.GetSortingKey(_NamePath);
				}
				public bool MergeIntoGrandParent() {
					return _Companion.MergeIntoGrandParent(_NamePath);
				}
				public bool HideIfNoChildVisible() {
					return _Companion.HideIfNoChildVisible(_NamePath);
				}
				public PropertyDescriptionCompanion.ViewRootInfo GetViewRootInfo() {
					return _Companion.GetViewRootInfo(_NamePath);
				}
				public bool IsEnableParentProperty() {
					return _Companion.IsEnableParentProperty(_NamePath);
				}
				public System.Type _DescribesType {
					get {
						return _Companion.DescribesType;
					}
				}

				/// <summary>
				/// Wraps the companion's "_DisplayName" property so it can be shown as a row. The
				/// first descriptor with that name is used.
				/// </summary>
				public Misc.Reflection.PropertyItem CreateEditorProperty() {
					Misc.Reflection.PropertyItem companionItem = new Misc.Reflection.PropertyItem((object)this.m_companion);
					PropertyDescriptorCollection descs = TypeDescriptor.GetProperties(((object)this.m_companion).GetType());
					PropertyDescriptor displayNameDesc = null;
					foreach (PropertyDescriptor desc_i in descs) {
						if (desc_i.Name == "_DisplayName") {
							displayNameDesc = desc_i;
							break;
						}
					}

					Misc.Reflection.PropertyItem editorProp = new Misc.Reflection.PropertyItem(companionItem, displayNameDesc);
					return editorProp;
				}

				private CompanionInfo(PropertyGridDescriptionCompanion.IPropertyDescriptionCompanion companion, PropertyGridDescriptionCompanion.IPropertyDescriptionCompanionEditor companionEditor, string namePath, Misc.Reflection.PropertyItem describedProperty, Misc.Reflection.PropertyItem rootProperty) {
					this.m_companion = companion;
					this.m_namePath = namePath;
					this.m_describedProperty = describedProperty;
					this.m_rootProperty = rootProperty;
					this.m_companionEditor = companionEditor;
				}

				/// <summary>
				/// Returns null when the grid has no companion for the property. Otherwise the
				/// companion editor registered for the type the companion describes is attached
				/// too.
				/// </summary>
				public static CompanionInfo FindCompanion(PropertyTree.Node n) {
					Misc.Reflection.PropertyItem prop = n.Property;
					string namePath;
					Misc.Reflection.PropertyItem rootProperty;
					PropertyGridDescriptionCompanion.IPropertyDescriptionCompanion companion = n.PG._DescriptionCompanions.FindCompanionFor(prop, out namePath, out rootProperty);
					if (companion == null)
						return null;

					PropertyGridDescriptionCompanion.IPropertyDescriptionCompanionEditor companionEditor = n.PG._DescriptionCompanions.GetCompanionEditor(companion.DescribesType);
					return new CompanionInfo(companion, companionEditor, namePath, prop, rootProperty);
				}
			}

			#region Node helper implementations

			/// <summary>
			/// Marks a node as an interval, or as its min or max element. _Conjugate points at the
			/// opposite element, and IntervalObject is the interval the element belongs to.
			/// </summary>
			public class IntervalElementInfo : IHasInstanceID {
				public Is Element { get; set; }
				public PropertyTree.Node _IntervalNode { get; set; }
				public PropertyTree.Node _Conjugate { get; set; } // which node has the same interval but the other element

				internal LimitsLib.Constraints.IInterval IntervalObject { get; private set; }

				public enum Is { Interval, Min, Max }// don't touch the order!!!

				private readonly int m_instanceID = nextID();
				/// <summary>
				/// Copies the interval and role of a pre-node's info but points the conjugate at a
				/// live node. findLiveConjugates uses this to move the links into the live tree.
				/// </summary>
				public IntervalElementInfo(PropertyTree.Node.IntervalElementInfo src, PropertyTree.LiveNode conjugate) {
					this.IntervalObject = src.IntervalObject;
					this.Element = src.Element;
					this._Conjugate = conjugate;
					this._IntervalNode = src._IntervalNode;
				}
				public IntervalElementInfo(PropertyTree.Node.IntervalElementInfo src, PropertyTree.Node conjugate, Is minOrMax) {
					this.IntervalObject = src.IntervalObject;
					this.Element = minOrMax;
					this._Conjugate = conjugate;
					this._IntervalNode = src._IntervalNode;
				}
				internal IntervalElementInfo(LimitsLib.Constraints.IInterval intervalObject, PropertyTree.Node intervalNode) {
					this.IntervalObject = intervalObject;
					this._IntervalNode = intervalNode;
				}
				public bool isMin() {
					return this.Element == Is.Min;
				}
				public bool isMax() {
					return this.Element == Is.Max;
				}

				int IHasInstanceID.InstanceID { get { return this.m_instanceID; } }
				/// <summary>
				/// Instance IDs start at 0 because the counter starts at -1 and is pre-incremented.
				/// </summary>
				private static int prevID = -1; private static int nextID() { return System.Threading.Interlocked.Increment(ref IntervalElementInfo.prevID); }
			}

			/// <summary>
			/// The look and feel is created once per node, with the default context key and the
			/// node's companion, and shared with any node copied from it.
			/// </summary>
			public class LookAndFeelInfo {
				private readonly Misc.Reflection.PropertyItem property;
				private readonly LookAndFeel lookAndFeel;

				public LookAndFeelInfo(Misc.Reflection.PropertyItem property, PropertyGrid pg, CompanionInfo nodeCompanion) {
					this.property = property;
					this.lookAndFeel = SmartPropertyGridExtendedLib.LookAndFeel.createLookAndFeel(property, PropertyTree.defaultContextKey, pg, nodeCompanion);
				}
				public Misc.Reflection.PropertyItem Property {
					get {
						return this.property;
					}
				}
				public LookAndFeel LookAndFeel {
					get {
						return this.lookAndFeel;
					}
				}
			}

			/// <summary>
			/// Corresponding to the AssociatedMultiValues of a node
			/// </summary>
			public struct MultiValueElement {
				public object Key;
				public Misc.Reflection.PropertyItem Property;
				public List<System.Attribute> Attrs;

				public PropertyTree.Node ValueNode;
				public PropertyTree.Node PrimaryNode;
			}
			#endregion
			#region Node Implementation
			/// <summary>
			/// Drawn from the tree's PropertyMap in each constructor, so even a node copied from
			/// another gets its own ID.
			/// </summary>
			private readonly int id;
			private readonly LookAndFeelInfo lookAndFeel;
			public int ID {
				get {
					return this.id;
				}
			}
			public int InstanceID {
				get {
					return this.instanceID;
				}
			}
			public int m_debugTag = 0;
			private List<MultiValueElement> m_associatedMultiValues;
			public List<MultiValueElement> AssociatedMultiValues {
				get {
					return this.m_associatedMultiValues;
				}
				// Rebuilds Properties as the node's own property followed by each element's
				// property. Example: one "maxrange" element gives a two-entry array. The list is
				// read right away, so null cannot be assigned.
				set {
					this.m_associatedMultiValues = value;
					Misc.Reflection.PropertyItem com = this.Properties[0];
					Misc.Reflection.PropertyItem[] rest = new Misc.Reflection.PropertyItem[1 + m_associatedMultiValues.Count];
					rest[0] = com;
					for (int i = 1; i < rest.Length; ++i)
						rest[i] = m_associatedMultiValues[i - 1].Property;

					this.Properties = rest;
				}
			}
			public Node AssociatedWithMultiValueProperty { get; set; }
			public System.Type NumericTypeOverride { get; set; }
			public Misc.Text.INumberFormatter NumberFormatter { get; set; }

			/// <summary>
			/// Only non-null on nodes taking part in containment inheritance
			/// </summary>
			public ContainmentInheritanceInfo ContainmentInheritance { get; set; }
			/// <summary>
			/// In the new tree, which description info to use
			/// </summary>
			public DescriptionInfo UsedDescription { get { return this.ReplacedNode_ != null ? this.ReplacedNode_.description : this.description; } }
			/// <summary>
			/// In the new tree, which look and feel info to use
			/// </summary>
			public LookAndFeelInfo UsedLookAndFeel { get { return this.lookAndFeel; } }

			public CompanionInfo _Companion { get; set; }

			abstract public Node ReplacedNode_ { get; protected set; }
			abstract public Node ReplacedByNode_ { get; protected set; }
			abstract public Node RemovedFromNode_ { get; protected set; }

			public VisualHint.SmartPropertyGrid.Property AssociatedGridProperty { get; set; }

			public PropertyTree Tree { get { return this.tree; } }
			public PropertyGrid PG { get { return this.tree.pg; } }
			protected PropertyMap Map { get { return this.tree.map; } }

			/// <summary>
			/// Reads the current value through the property each time; nothing is cached here.
			/// </summary>
			public object getValue() {
				return this.Property.getValue();
			}

			public bool isLeaf() {
				return PropertyTree.isLeaf(this.getValue());
			}

			/// <summary>
			/// Separate from the map ID: it numbers node objects per process and is assigned via
			/// Interlocked.
			/// </summary>
			private readonly int instanceID = getNextInstanceID();
			private static int prevInstanceID = -1;
			private static int getNextInstanceID() { return System.Threading.Interlocked.Increment(ref Node.prevInstanceID); }

			/// <summary>
			/// isValueNode marks the node named by its parent's ValuePropertyAttribute and adds a
			/// "*" to getName. isSiblingOfValueProperty marks the other children of such a parent
			/// and decides in pullUpValueNode whether the parent's ValueNode is redirected.
			/// </summary>
			protected Nullable<bool> isValueNode = null;
			protected bool isSiblingOfValueProperty = false;

			/// <summary>
			/// Wraps a new PropertyItem built from the given one, finds the companion first, and
			/// then builds the description and look-and-feel infos from the given property.
			/// </summary>
			protected Node(PropertyTree tree, PropertyItem property) {
				this.tree = tree;
				this.id = tree.map.NextID();
				this.property = new PropertyItem(property);
				this.Properties = new PropertyItem[1] { this.property };
				this._Companion = CompanionInfo.FindCompanion(this);
				this.description = new DescriptionInfo(property, this);
				this.lookAndFeel = new LookAndFeelInfo(property, tree.pg, this._Companion);
			}
			/// <summary>
			/// Shares the property, companion, description and look and feel of src. Only the ID is
			/// new, so live nodes see the same cached descriptions as their pre-nodes.
			/// </summary>
			protected Node(PropertyTree.Node src) {
				this.tree = src.Tree;
				this.id = tree.map.NextID();
				this.property = src.Property;
				this.Properties = src.Properties;
				this._Companion = src._Companion;
				this.description = src.description;
				this.lookAndFeel = src.lookAndFeel;
			}

			private readonly PropertyTree tree;
			private readonly PropertyItem property;
			private readonly DescriptionInfo description; // singular in tree
			protected bool ThisOrAnyDescendantHasValueNode { get; set; }
			/// <summary>
			/// Property of this node
			/// </summary>
			public PropertyItem Property { get { return this.property; } }

			private PropertyItem[] m_properties;
			public PropertyItem[] Properties {
				get { return this.m_properties; }
				// Each entry must be non-null, otherwise ArgumentException is thrown before the
				// array is stored.
				private set {
					foreach (PropertyItem prop in value) {
						if (prop == null)
							throw new ArgumentException();
					}
					this.m_properties = value;
				}
			}

			private IntervalElementInfo m_intervalElementInfo;
			public IntervalElementInfo _IntervalElementInfo {
				get {
					return this.m_intervalElementInfo;
				}
				set {
					this.m_intervalElementInfo = value;
				}
			}

			public LiveNode _LiveNode { get; set; }

			public IList<System.Attribute> _PropertyCreationAttributes { get; set; }
			public EnumInfo _PropertyCreationEnumInfo { get; set; }

			internal string DiffValueStore { get; set; }

			protected string getPropertyName() {
				return this.Property.Descriptor == null ? null : this.Property.Descriptor.Name;
			}

			/// <summary>
			/// Formats as "(id-name)", with "*" before the name for a value node. Example: ID 7,
			/// value node Speed gives "(7-*Speed)".
			/// </summary>
			virtual public string getName() {
				string n = this.getPropertyName();
				if (n == null)
					n = "-null";

				if (isValueNode.GetValueOrDefault())
					n = "*" + n;
				return string.Format("({0}-{1})", this.id, n);
			}

			public override string ToString() {
				return this.getName();
			}
			#endregion
		}

		/// <summary>
		/// Adds typed Parent/Children links and records which nodes replaced or removed which, so
		/// the reshaped tree can still be traced back.
		/// </summary>
		public abstract class Node<T> : Node where T : Node<T> {

			public T Parent { get; protected set; }
			public List<T> Children { get { return this.children; } }
			public T ValueNode { get; protected set; }
			/// <summary>
			/// The typed replacement links always point at PreNodes. The untyped overrides below
			/// cast to Node&lt;PreNode&gt;.
			/// </summary>
			public PropertyTree.Node<PropertyTree.PreNode> ReplacedNode { get; protected set; }
			public override Node ReplacedNode_ { get { return this.ReplacedNode; } protected set { this.ReplacedNode = (Node<PreNode>)value; } }
			public PropertyTree.Node<PropertyTree.PreNode> ReplacedByNode { get; protected set; }
			public override Node ReplacedByNode_ { get { return this.ReplacedByNode; } protected set { this.ReplacedByNode = (Node<PreNode>)value; } }
			public PropertyTree.Node<PropertyTree.PreNode> RemovedFromNode { get; protected set; }
			public override Node RemovedFromNode_ { get { return this.RemovedFromNode; } protected set { this.RemovedFromNode = (Node<PreNode>)value; } }
			public System.Collections.Generic.IEnumerable<PreNode> RemovedNodes_ { get; protected set; }
			protected List<Node<T>> ReplacedSequence { get { return replacedSequence; } }

			private readonly List<Node<T>> replacedSequence = new System.Collections.Generic.List<Node<T>>();
			private readonly List<T> children = new System.Collections.Generic.List<T>();

			protected Node(PropertyTree tree, PropertyItem property) : base(tree, property) { }
			protected Node(PropertyTree.Node src) : base(src) { }
			protected Node(PropertyTree tree) : this(tree, new PropertyItem()) { }

			private void showReplacedSequence(StringBuilder sb) {
				int numReplaced = this.ReplacedSequence.Count;
				int numReplacedM1 = numReplaced - 1;
				for (int i = 0; i < numReplaced; ++i) {
					Node<T> replaced = this.ReplacedSequence[i];
					sb.Append(replaced.Property.Descriptor.Name);
					if (i < numReplacedM1)
						sb.Append("->");
				}
			}

			protected string getReplacedSequence() {
				StringBuilder sb = new StringBuilder();
				this.showReplacedSequence(sb);
				return sb.ToString();
			}

			/// <summary>
			/// The node name followed by the names of the nodes it replaced, joined by "-&gt;".
			/// Example: "(5-Max)-&gt;Range".
			/// </summary>
			public string getReplacedPath() {
				if (this.replacedSequence.Count > 0)
					return this.getName() + "->" + this.getReplacedSequence();
				return this.getName();
			}

			/// <summary>
			/// Format: "[id](name)-&gt;replaced sequence [ancestor path]", followed by "; Replaced:
			/// ..." when something was replaced.
			/// </summary>
			public override string ToString() {
				StringBuilder sb = new StringBuilder();
				this.showReplacedSequence(sb);
				string seq = getName();
				for (Node<T> n1 = (Node<T>)this.Parent; n1 != null; n1 = (Node<T>)n1.Parent) {
					seq = n1.getName() + "->" + seq;
				}
				string res = string.Format("[{0}]({1})->{2} [{3}]", this.ID, this.getName(), sb.ToString(), seq);
				if (this.replacedSequence.Count > 0)
					res += "; Replaced: " + this.getReplacedPath();
				return res;
			}

			/// <summary>
			/// Writes one line per node, indented four spaces per level, and recurses into the
			/// children.
			/// </summary>
			public virtual void show(string baseIndent, int level, TextWriter wr) {
				string indent = baseIndent + new string(' ', level * 4);
				wr.WriteLine(indent + this.getReplacedPath());
				foreach (T n in this.Children) {
					Node<T> pn = (Node<T>)n;
					pn.show(baseIndent, level + 1, wr);
				}
			}

			public virtual string show(string baseIndent) {
				string res = "";
				using (StringWriter sw = new StringWriter()) {
					this.show(baseIndent, 0, sw);
					res = sw.ToString();
				}

				return res;
			}

			override public string getName() {
				string n = base.getName();
				string r = (this.ValueNode == null) ? "" : ("[" + this.ValueNode.getName() + "]");
				return n + r;
			}
		}
		/// <summary>
		/// Corresponds to a grid property instance bound to a <see cref="PreNode"/>
		/// </summary>
		public abstract class LiveNode : Node<LiveNode> {
			/// <summary>
			/// The grid row this live node stands for: a category row for CategoryNode, a property
			/// row for PropertyNode.
			/// </summary>
			private VisualHint.SmartPropertyGrid.PropertyEnumerator gridNode;
			public VisualHint.SmartPropertyGrid.PropertyEnumerator GridNode {
				get {
					return this.gridNode;
				}
			}

			private readonly PreNode m_preNode;
			public PreNode _PreNode {
				get {
					return this.m_preNode;
				}
			}

			private readonly string path;
			public string Path {
				get {
					return path;
				}
			}

			private static readonly bool ContainmentInheritanceIntegrated = true;

			/// <summary>
			/// Used for category nodes, which have no PreNode and wrap an empty PropertyItem.
			/// </summary>
			protected internal LiveNode(PropertyTree tree, VisualHint.SmartPropertyGrid.PropertyEnumerator categoryProp, string path)
				: base(tree) {

				this.gridNode = categoryProp;
				this.path = path;
				this.m_preNode = null;
			}

			/// <summary>
			/// Copies grid association, containment and interval info from the pre-node and links
			/// it back. A pre-node may have only one live node; a second one raises
			/// InvalidOperationException.
			/// </summary>
			protected LiveNode(PreNode preNode, VisualHint.SmartPropertyGrid.PropertyEnumerator gridNode, string path)
				: base(preNode) {

				this._Companion = preNode._Companion;
				this.m_preNode = preNode;
				this.gridNode = gridNode;
				this.path = path;
				this.AssociatedGridProperty = preNode.AssociatedGridProperty;
				this.ContainmentInheritance = preNode.ContainmentInheritance;
				this._IntervalElementInfo = preNode._IntervalElementInfo;

				if (preNode._LiveNode != null)
					throw new System.InvalidOperationException(string.Format("pre node {0} is already associated with live node {1}", preNode, preNode._LiveNode));

				preNode._LiveNode = this;
			}

			public override void show(string baseIndent, int level, TextWriter wr) {
				string indent = baseIndent + new string(' ', level * 4);
				wr.WriteLine(string.Format("{0}({1}) {2}", indent, this.GridNode.Property.Name, this.ToString()));
				foreach (PropertyTree.LiveNode c in this.Children) {
					c.show(baseIndent, level + 1, wr);
				}
				wr.WriteLine();
			}

			/// <summary>
			/// Turns one root object into grid rows. It builds and flattens the PreNode tree,
			/// applies containment inheritance, creates category rows, reshapes the tree, then
			/// appends a PropertyNode subtree per remaining root. Returns the category nodes
			/// created for the root object's property categories.
			/// </summary>
			public static IEnumerable<CategoryNode> createRoot(CategoryNode rootItemCategory, PropertyItem root, List<PreNode> originalNodeSet) { // the root item denotes a root Category node

				PropertyTree tree = rootItemCategory.Tree;

				// createPreNodeTree leaves root nodes without a parent. The Root wrapper below
				// becomes their parent, which pullUpValueNode and determineContainmentInheritance
				// rely on.
				List<PreNode> preRoots = new List<PreNode>(PreNode.createPreNodeTree(tree, root));
				tree.setOriginalRoots(preRoots);

				PreNode.Root superRoot = new PreNode.Root(tree, preRoots);
				NodeWalker<PreNode> rootWalker = new NodeWalker<PreNode>(tree, preRoots);
				rootWalker.walk(NodeWalker.Task.InsertConstraintHandlers);
				// Flattened before any transformation, so the node set keeps nodes that are later
				// replaced or removed.
				rootWalker.getAllNodes(originalNodeSet);

				if (Environment.SeriesV.PropertyGrid.Tracing.On) rootWalker.walk(NodeWalker.Task.Show);

				if (ContainmentInheritanceIntegrated)
					PreNode.applyContainmentInheritance(superRoot, preRoots);

				Dictionary<string, CategoryNode> categoryNodeEThings = new Dictionary<string, CategoryNode>();
				List<PropertyItem> rootNodesPropItems = new List<PropertyItem>();
				// Roots taking part in containment inheritance get an override tag on their
				// property, so that findCategoryName sees inherited CategoryAttribute overrides
				// when the categories are collected below.
				foreach (PreNode rootNode in preRoots) {
					PropertyItem prop = rootNode.ReplacedNode != null ? rootNode.ReplacedNode.Property : rootNode.Property;
					rootNodesPropItems.Add(prop);
					PreNode withCIInfo = rootNode;
					if (rootNode.ReplacedNode != null)
						withCIInfo = (PreNode)rootNode.ReplacedNode;
					if (withCIInfo.ContainmentInheritance != null) {
						PropertyItem.AttributeOverrideTag aot = new PropertyItem.AttributeOverrideTag();
						aot.Overrides = withCIInfo.ContainmentInheritance.AttributeOverrides;
						prop.Tag = aot;
						rootNode.UsedDescription.Property.Tag = aot;
					}
				}

				List<CategoryAttribute> catNames = new List<CategoryAttribute>(findCategories(rootNodesPropItems));

				#region Create category aggregates

				VisualHint.SmartPropertyGrid.PropertyEnumerator rootItemCategoryEnum = rootItemCategory.GridNode;
				foreach (CategoryAttribute catName_i in catNames) {

					// With two or more categories each one becomes a sub-category of the
					// root-object row. With exactly one, the root-object row itself is reused and
					// renamed. With none, all properties stay directly under the root-object row.
					VisualHint.SmartPropertyGrid.PropertyEnumerator catNode = catNames.Count > 1 ?
						tree.getSubCategory(catName_i, rootItemCategoryEnum) :
						tree.replaceRootCategory(catName_i, rootItemCategoryEnum);

					CategoryNode e = new CategoryNode(rootItemCategory, catNode, Helpers.GetCategoryDisplayName(catName_i));

					categoryNodeEThings.Add(Helpers.GetCategoryDisplayName(catName_i), e);
					e.AssociatedGridProperty = e.GridNode.Property;
				}
				#endregion

				#region Associate nodes with categories according to containment category

				// Groups root pre-nodes by category so that each group's containment top container
				// can be moved onto its category node.
				Dictionary<CategoryNode, List<PreNode>> catNodeToPreNodeList = new Dictionary<CategoryNode, List<PreNode>>();

				// for all nodes in the set, find corresponding enumerator for the category
				foreach (PreNode preNode in preRoots) {

					CategoryAttribute attr_category = findCategoryName(preNode.UsedDescription.Property);

					if (attr_category != null) { // i.e. if preNode has no category attr then the root category (item) applies
						PropertyMap.CategoryKey key = PropertyMap.createKey(rootItemCategory, attr_category);

						tree.map.getID(key); // ensure the category gets registered in the PropertyMap, such that the order in the new tree is the same as in the old one

						CategoryNode e_catNode = categoryNodeEThings[Helpers.GetCategoryDisplayName(attr_category)];
						if (!catNodeToPreNodeList.ContainsKey(e_catNode))
							catNodeToPreNodeList.Add(e_catNode, new List<PreNode>());

						catNodeToPreNodeList[e_catNode].Add(preNode);
					}
				}

				// For each category, the nodes that carry containment information (the replaced
				// node when there is one) are moved so that the category node becomes their top
				// container.
				if (ContainmentInheritanceIntegrated) {
					foreach (KeyValuePair<CategoryNode, List<PreNode>> item_i in catNodeToPreNodeList) {
						List<PreNode> listInsert = new List<PreNode>(item_i.Value.Count);
						foreach (PreNode n_top in item_i.Value) {
							PreNode n_top2 = n_top;
							if (n_top2.ReplacedNode != null)
								n_top2 = (PreNode)n_top2.ReplacedNode;
							if (n_top2.ContainmentInheritance != null)
								listInsert.Add(n_top2);
						}

						if (listInsert.Count > 0) {
							PreNode.reassociateTopContainer(listInsert, item_i.Key);
						}

					}
				}
				#endregion

				#region Implement tree transformations

				// Value properties are pulled up first. Intervals are then regrouped and merged.
				// Root replacements are applied before and after, because the merge marks replaced
				// roots only in the Root wrapper's children. Finally the children of immutable
				// nodes are dropped.
				PreNode.pullUpValueNodes(preRoots);

				PreNode.applyReplacedRootNodes(preRoots);

				// A new Root wrapper is needed because pulling up value nodes changed which nodes
				// are roots.
				superRoot = new PreNode.Root(tree, preRoots);

				if (Environment.SeriesV.PropertyGrid.Tracing.On) rootWalker.walk(NodeWalker.Task.Show);

				// make interval entries into sub-nodes of the interval node
				PreNode.moveIntervalChildren(superRoot);
				if (Environment.SeriesV.PropertyGrid.Tracing.On) rootWalker.walk(NodeWalker.Task.Show);

				PreNode.mergeIntervalElements(superRoot);
				if (Environment.SeriesV.PropertyGrid.Tracing.On) rootWalker.walk(NodeWalker.Task.Show);

				PreNode.applyReplacedRootNodes(preRoots);

				PreNode.removeChildrenOfImmutableNodes(preRoots);
				if (Environment.SeriesV.PropertyGrid.Tracing.On) rootWalker.walk(NodeWalker.Task.Show);
				#endregion

				#region Create grid nodes from pre nodes traversal

				// UsedDescription makes a replacement node fall into the category of the node it
				// replaced.
				foreach (PreNode preNode in preRoots) {

					CategoryNode parentNode;
					CategoryAttribute attr_category = findCategoryName(preNode.UsedDescription.Property);
					if (attr_category != null) {
						PropertyMap.CategoryKey key = PropertyMap.createKey(rootItemCategory, attr_category);

						tree.map.getID(key); // ensure the category gets registered in the PropertyMap

						parentNode = categoryNodeEThings[Helpers.GetCategoryDisplayName(attr_category)];
					}
					else {
						parentNode = rootItemCategory;
					}

					VisualHint.SmartPropertyGrid.PropertyEnumerator parentNodeEnum = parentNode.GridNode;

					// Create grid node
					PropertyMap.PropertyKey pkey = PropertyMap.createKey(parentNodeEnum, preNode);
					PropertyMap.PropertyID pid = tree.map.getID(pkey);

					// addPNode creates the row. The PropertyNode constructor then creates rows for
					// all its descendants recursively.
					VisualHint.SmartPropertyGrid.PropertyEnumerator propertyNode = tree.addPNode(preNode, parentNodeEnum, pid.ID);

					// Create the more complete PropertyTree.Node entity
					PropertyTree.PropertyNode propNode = new PropertyTree.PropertyNode(preNode, propertyNode, (string)pkey);

					((PropertyGrid.TagInfo)propertyNode.Property.Tag).Node = propNode; // maintains bidirectionality
					parentNode.Children.Add(propNode);
				}
				// Only the category nodes are returned. Roots without a category hang under
				// rootItemCategory, which the caller already has.
				return new System.Collections.Generic.List<CategoryNode>(categoryNodeEThings.Values);
				#endregion
			}

			public override string ToString() {
				return (this.Path == null ? "(null path)" : this.Path) + "   ;" + base.ToString();
			}
		}

		/// <summary>
		/// Puts a PreNode into an attribute list, so that code receiving the creation attributes
		/// can reach the node.
		/// </summary>
		public class NodeReferenceAttribute : System.Attribute {
			private readonly PreNode m_node;
			public PreNode _Node { get { return this.m_node; } }
			public NodeReferenceAttribute(PreNode node) {
				this.m_node = node;
			}
		}
		/// <summary>
		/// These functions don't take the PropertyTree context into account
		/// </summary>	
		public class PreNode : Node<PreNode> {
			/// <summary>
			/// Each descriptor of the value is checked with mayPropertyBeShown. Excluded properties
			/// never become nodes.
			/// </summary>
			private static System.Collections.Generic.List<PropertyDescriptor> getVisibleProps(PropertyTree tree, PropertyItem parent) {
				object o = parent.getValue();
				PropertyDescriptorCollection propDescs = System.ComponentModel.TypeDescriptor.GetProperties(o, false);
				System.Collections.Generic.List<PropertyDescriptor> _props = new System.Collections.Generic.List<PropertyDescriptor>(propDescs.Count);
				foreach (PropertyDescriptor item_i in propDescs) {
					PropertyItem prop = new PropertyItem(parent, item_i);
					if (!tree.mayPropertyBeShown(prop))
						continue;
					_props.Add(item_i);
				}
				return _props;
			}

			private System.Collections.Generic.List<PropertyDescriptor> getVisibleProps(PropertyItem parent) {
				return getVisibleProps(Tree, parent);
			}

			/// <remarks>Ensures only visible properties are dragged into force</remarks>
			private static System.Collections.Generic.List<PreNode> createChildren(PropertyTree tree, PropertyItem parent, PreNode parentNode, System.Collections.Generic.List<PreNode> children) {
				List<PropertyDescriptor> visibleProps = getVisibleProps(tree, parent);

				foreach (PropertyDescriptor item_i in visibleProps) {
					PropertyItem prop = new PropertyItem(parent, item_i);
					PreNode newNode = new PropertyTree.PreNode(tree, parentNode, prop);
					children.Add(newNode);
				}
				return children;
			}

			private System.Collections.Generic.List<PreNode> createChildren(PropertyItem parent, System.Collections.Generic.List<PreNode> children) {
				return createChildren(this.Tree, parent, this, children);
			}

			/// <summary>
			/// ValuePropertyAttribute names the child that stands for this node's value. When that
			/// child was filtered out as not browsable, a node is created for it directly. A
			/// missing property raises InvalidStateException naming the expected property and type.
			/// </summary>
			private void initValueNode() {
				Misc.Attributes.ValuePropertyAttribute valPropAttr = AttributeFinder.findUnique<Misc.Attributes.ValuePropertyAttribute>(this.Property.Descriptor);
				if (valPropAttr != null) {
					this.ValueNode = this.Children.Find(node => node.Property.Descriptor.Name == valPropAttr.PropertyName);
					if (this.ValueNode == null) {
						// A value property hidden as a row of its own (not browsable) is still the node's value.
						PropertyDescriptor valDesc = TypeDescriptor.GetProperties(this.getValue(), false)[valPropAttr.PropertyName];
						if (valDesc != null)
							this.Children.Add(this.ValueNode = new PreNode(this.Tree, this, new PropertyItem(this.Property, valDesc)));
					}
					if (this.ValueNode == null) {
						throw new InvalidStateException("Expected to find a property with name '{0}' in type '{1}'", valPropAttr.PropertyName, Misc.Reflection.Reflection.Name.get(this.Property.Descriptor.PropertyType, Misc.Reflection.Reflection.Name.Mode.Compile));
					}

					// Every child is marked as a sibling of the value property, and then the value
					// node itself is unmarked.
					this.ValueNode.isValueNode = true;// for debugging string output
					foreach (PreNode child in this.Children)
						child.isSiblingOfValueProperty = true;

					this.ValueNode.isSiblingOfValueProperty = false;
				}
				else {
					foreach (PreNode child in this.Children)
						child.isSiblingOfValueProperty = false;
				}
			}

			/// <summary>
			/// Root-level constructor: no parent, and children only when the value is not a leaf.
			/// </summary>
			private PreNode(PropertyTree tree, PropertyItem property) : base(tree, property) {
				this.Parent = null;

				if (this.isLeaf())
					return;

				createChildren(property, this.Children);
				this.initValueNode();
			}

			private static bool TypeHasInternalConverter(object oValue) {
				if (oValue == null)
					return false;
				object[] attrs = oValue.GetType().GetCustomAttributes(typeof(Misc.TypeManipulation.ContainsTypeConverterAttribute), true);
				return attrs != null && attrs.Length > 0;
			}

			/// <summary>
			/// The flag is reset before the children are built. Each child sets its parent's flag
			/// during creation, so the value survives and bubbles up one constructor at a time.
			/// </summary>
			private PreNode(PropertyTree tree, PreNode parent, PropertyItem property) : base(tree, property) {

				// create children
				this.Parent = parent;
				this.ThisOrAnyDescendantHasValueNode = false;

				LookAndFeel lnf = this.UsedLookAndFeel.LookAndFeel;
				// A child that hides the interval min pushes that handling onto its parent, whose
				// interval merge then keeps the max element.
				if (lnf.SpecialHandling != LookAndFeel.Special.None && lnf.SpecialHandling == LookAndFeel.Special.HideIntervalMin) {
					parent.UsedLookAndFeel.LookAndFeel.SpecialHandling = lnf.SpecialHandling; // e.g. for min visualisation only value
				}
				if (this.isLeaf())
					return;

				object oValue = property.getValue();

				// An enumerable value gets children only when its type carries
				// ContainsTypeConverterAttribute. A state-aware one is kept without children, and
				// any other enumerable raises NotImplementedException.
				if (!(oValue is System.Collections.IEnumerable))
					this.createChildren(property, this.Children);
				else {
					if (AttributeFinder.findUnique<PropertyGridIsStateAwareAttribute>(property.Descriptor) == null) {
						if (TypeHasInternalConverter(oValue)) {
							this.createChildren(property, this.Children);
						}
						else
							throw new NotImplementedException("Collections are currently not supported as items for the property grid");
					}
				}
				this.initValueNode();

				if (this.ValueNode != null) { // finds nodes with explicit value property annotated
					this.ThisOrAnyDescendantHasValueNode = true;
				}

				if (ThisOrAnyDescendantHasValueNode && parent != null)
					parent.ThisOrAnyDescendantHasValueNode = true;
			}
			/// <summary>
			/// Returns the nodes for the root object's visible properties. Their Parent is null.
			/// </summary>
			public static IEnumerable<PreNode> createPreNodeTree(PropertyTree tree, Misc.Reflection.PropertyItem root) {
				List<PreNode> visitedProperties = new List<PreNode>();
				return createChildren(tree, root, null, visitedProperties);
			}
			private static readonly bool trace = Environment.SeriesV.PropertyGrid.Tracing.On;
			/// <summary>
			/// Post-order: descendants are rearranged first. Example: A has ValueProperty "V" and
			/// children [V, X]. Afterwards V sits in A's parent in place of A, appended at the end,
			/// with X as its child; V.ReplacedNode is A and A.ReplacedByNode is V. Returns true
			/// when anything in the subtree moved.
			/// </summary>
			private static bool pullUpValueNode(int level, PreNode p, string callPath) {
				string nthis = callPath + "." + p.getName();
				p.Tree.diag_inc_stepCtr();

				if (p.Children.Count == 0)
					return false; // stop at leaf				

				// The loop runs over a copy, because the recursion removes and adds entries in
				// p.Children.
				List<PreNode> copy = new List<PreNode>(p.Children);
				bool anyActionPerformed = false;
				foreach (PreNode n_c in copy) {
					if (pullUpValueNode(level + 1, n_c, nthis))
						anyActionPerformed = true;
				}

				// post-order logic
				if (p.ValueNode == null)
					return anyActionPerformed; // stop at common leafs; don't rearrange the LookAndFeel tree.

				#region Move the computed ValueNode upwards in the tree

				p.Children.Remove(p.ValueNode);
				p.ValueNode.Children.AddRange(p.Children);

				// track replacements
				p.ReplacedByNode = p.ValueNode;
				p.ValueNode.ReplacedNode = p;
				p.ValueNode.ReplacedSequence.Add(p);

				PreNode par_orig_i = p.Parent;
				// Requires a parent, which is why createRoot wraps the roots in PreNode.Root
				// before this runs.
				if (par_orig_i == null)
					throw new InvalidStateException("parent of node {0} is null", p.Property.Descriptor.Name);
				par_orig_i.Children.Remove(p); // move to previous node (level i-1)
				par_orig_i.Children.Add(p.ValueNode);
				p.ValueNode.Parent = p.Parent; // attach it to the level above

				// When p is not itself the nominated value of its parent and the parent has a
				// value node, the parent's ValueNode moves on to the pulled-up node.
				if (!p.isSiblingOfValueProperty && p.Parent.ValueNode != null) {
					p.Parent.ValueNode = p.ValueNode;
				}

				if (trace) p.Tree.show("", new LineWriter(delegate(string s) { }));
				#endregion
				return true;
			}

			/// <summary>
			/// Swaps each replaced root for its replacement, appended at the end of the collection.
			/// Two roots replaced by the same node raise AssertionFailedException.
			/// </summary>
			public static void applyReplacedRootNodes(System.Collections.Generic.ICollection<PreNode> rootNodes) {
				System.Collections.Generic.List<PreNode> removed = new List<PreNode>();
				List<Node<PreNode>> added = new List<Node<PreNode>>();
				foreach (PreNode rootNode in rootNodes) {
					if (rootNode.ReplacedByNode != null) {
						removed.Add(rootNode);
						if (added.Contains(rootNode.ReplacedByNode))
							throw new AssertionFailedException();
						added.Add(rootNode.ReplacedByNode);
					}
				}
				foreach (PreNode delItem_i in removed) {
					rootNodes.Remove(delItem_i);
				}

				foreach (Node<PreNode> addItem_i in added) {
					rootNodes.Add((PreNode)addItem_i);
				}
			}
			/// <summary>
			/// If a node declares a <see cref="Misc.Attributes.ValuePropertyAttribute"/> then the nominated property is pulled up to the nodes associated grid position.
			/// </summary>
			public static void pullUpValueNodes(System.Collections.Generic.IEnumerable<PreNode> rootNodes) {

				// Only roots whose subtree contains a value node are visited.
				bool anyActionPerformed = false;
				foreach (PreNode root_i in rootNodes) {
					if (root_i.ThisOrAnyDescendantHasValueNode)
						if (pullUpValueNode(0, root_i, "root"))
							anyActionPerformed = true;
				}
			}
			#region node construction helper functions

			public static void moveIntervalChildren(PreNode pseudoRootNode) {
				moveIntervalChildren(0, pseudoRootNode);
			}
			/// <summary>
			/// Moves additional children of an interval node below its min (or max) element node.
			/// </summary>
			public static void moveIntervalChildren(int level, PreNode n) {
				// Pre-order: a node's extra children are moved before its remaining children are
				// visited.
				moveIntervalChildren1(level, n);
				foreach (PreNode c in n.Children) {
					moveIntervalChildren(level + 1, c);
				}
			}
			private static bool isParentsValue(PreNode child) {
				PropertyItem v_par = child.Property;
				Misc.Attributes.ValuePropertyAttribute att = v_par.Descriptor.Attributes.FindSingleOfBase<Misc.Attributes.ValuePropertyAttribute>();
				if (att == null)
					return false;

				PropertyItem prop = child.Property;
				return prop.Descriptor.Name == att.PropertyName;
			}

			/// <summary>
			/// For an interval value whose min and max descriptors are both known, every other
			/// child goes under the min node, or under the max node when the min is hidden. A value
			/// node recognised by isParentsValue stays. A missing min or max child raises
			/// AssertionFailedException.
			/// </summary>
			public static void moveIntervalChildren1(int level, PreNode n) {
				LimitsLib.Constraints.IInterval intr = n.getValue() as LimitsLib.Constraints.IInterval;
				if (intr == null)
					return;

				PropertyDescriptor minProp = intr.getMinProp();
				PropertyDescriptor maxProp = intr.getMaxProp();

				if (minProp == null || maxProp == null)
					return;

				PreNode min = null, max = null;
				List<PreNode> additionalProps = null;
				foreach (PreNode c_i in n.Children) {
					if (c_i.Property.Descriptor.Name == minProp.Name)
						min = c_i;
					else if (c_i.Property.Descriptor.Name == maxProp.Name)
						max = c_i;
					else {
						bool doPullup = true;
						bool isVal = c_i.isValueNode == true;
						if (isVal && isParentsValue(c_i))
							doPullup = false;
						if (doPullup) {
							if (additionalProps == null)
								additionalProps = new List<PreNode>();
							additionalProps.Add(c_i);
						}
					}
				}

				if (min == null)
					throw new AssertionFailedException("Unable to find min property of interval");

				if (max == null)
					throw new AssertionFailedException("Unable to find max property of interval");

				if (additionalProps != null) {
					PreNode forward = min; // insert point
					if (n.UsedLookAndFeel.LookAndFeel.SpecialHandling == LookAndFeel.Special.HideIntervalMin) {
						forward = max;
					}

					foreach (PreNode np_i in additionalProps) {
						n.Children.Remove(np_i);
						forward.Children.Add(np_i);
						np_i.Parent = forward;
					}
				}
			}

			public static void mergeIntervalElements(PreNode pseudoRootNode) {
				mergeIntervalElements_subtree(0, pseudoRootNode);
			}

			/// <summary>
			/// Direct children whose value is an interval, but not an interval set, are merged
			/// first. The loop then descends into the children as they stand after the merge.
			/// </summary>
			private static void mergeIntervalElements_subtree(int level, PreNode n) {
				List<PreNode> removedNodes = new List<PreNode>();
				List<PreNode> intervalNodes = new List<PreNode>();
				List<PreNode> replacements = new List<PreNode>();
				foreach (PreNode c_i in n.Children) {
					object o = c_i.getValue();
					bool isInterval = o is LimitsLib.Constraints.IInterval;
					bool isIntervalSet = o is LimitsLib.Constraints.IIntervalSet;
					if (isInterval && !isIntervalSet) {
						c_i._IntervalElementInfo = new IntervalElementInfo((LimitsLib.Constraints.IInterval)o, c_i);
						PreNode removed;
						PreNode replacement = mergeIntervalElements(level + 1, c_i, out removed);
						intervalNodes.Add(c_i);
						replacements.Add(replacement);
						removedNodes.Add(removed);
					}
				}

				// The interval node is swapped for the surviving element. If the interval node had
				// itself replaced a node, the survivor's ReplacedNode points at that earlier node
				// so descriptions trace back to it.
				for (int i = 0; i < intervalNodes.Count; i++) {
					intervalNodes[i].ReplacedByNode = replacements[i];
					intervalNodes[i].ReplacedSequence.Add(replacements[i]);
					n.Children.Remove(removedNodes[i]);
					n.Children.Remove(intervalNodes[i]);
					n.Children.Add(replacements[i]);
					if (intervalNodes[i].ReplacedNode != null)
						intervalNodes[i] = (PreNode)intervalNodes[i].ReplacedNode;
					replacements[i].ReplacedNode = intervalNodes[i];
				}

				foreach (PreNode c in n.Children) {
					mergeIntervalElements_subtree(level + 1, c);
				}
			}

			/// <summary>
			/// After moveIntervalChildren only the min and max children should remain. Any other
			/// child raises AssertionFailedException listing its signatures. The elements are
			/// linked as each other's conjugates before the survivor is chosen.
			/// </summary>
			private static PreNode mergeIntervalElements(int level, PreNode nInterval, out PreNode removed) {
				LimitsLib.Constraints.IInterval intr = (LimitsLib.Constraints.IInterval)nInterval.getValue();
				PropertyDescriptor minProp = intr.getMinProp();
				PropertyDescriptor maxProp = intr.getMaxProp();
				PreNode nMin = null, nMax = null;
				List<string> unhandled = null;
				foreach (PreNode c_i in nInterval.Children) {
					if (c_i.Property.Descriptor.Name == minProp.Name)
						nMin = c_i;
					else if (c_i.Property.Descriptor.Name == maxProp.Name)
						nMax = c_i;
					else {
						if (unhandled == null)
							unhandled = new List<string>();
						unhandled.Add("\r\n" + Misc.Reflection.Reflection.PropertySignature(c_i.Property.Descriptor, Misc.Reflection.Reflection.Name.Mode.Logic));
					}
				}

				if (nMin == null)
					throw new AssertionFailedException("Unable to find min property of interval");

				if (nMax == null)
					throw new AssertionFailedException("Unable to find max property of interval");

				nMin._IntervalElementInfo = new IntervalElementInfo(nInterval._IntervalElementInfo, nMax, IntervalElementInfo.Is.Min);
				nMax._IntervalElementInfo = new IntervalElementInfo(nInterval._IntervalElementInfo, nMin, IntervalElementInfo.Is.Max);

				if (unhandled != null) {
					StringBuilder debugAll = new StringBuilder();
					foreach (string s in unhandled) {
						debugAll.Append(s);
					}
					throw new AssertionFailedException(string.Format("Found extra properties on an interval type. Expected only the min and max elements of an interval under type {0} .Properties found: {1}", Misc.Reflection.Reflection.Name.get(nInterval.Property.Descriptor.PropertyType), debugAll.ToString()));
				}

				// With the min hidden, the max element stands for the interval and the min is
				// dropped.
				if (nInterval.UsedLookAndFeel.LookAndFeel.SpecialHandling == LookAndFeel.Special.HideIntervalMin) {
					removed = nMin; // since it is hidden anyways, this is fine.
					return nMax;
				}

				// Collapse the max node into a secondary value of the min node.
				PreNode primaryNode = nMin;
				List<PropertyTree.Node.MultiValueElement> mve = new List<Node.MultiValueElement>();
				PropertyTree.Node.MultiValueElement vve = new PropertyTree.Node.MultiValueElement() {
					Property = nMax.Property,
					Key = "maxrange",
					Attrs = null,
					ValueNode = nMax,
					PrimaryNode = nMin
				};
				mve.Add(vve);
				primaryNode.AssociatedMultiValues = mve;
				nMax.AssociatedWithMultiValueProperty = nMin;

				removed = nMax;
				return nMin;
			}

			/// <summary>
			/// Links are determined in pre-order from the roots. Each top container's children are
			/// flattened, then the attribute overrides are computed. The root list itself is
			/// flattened only when the Root wrapper became a top container.
			/// </summary>
			public static void applyContainmentInheritance(PreNode.Root pseudoRootNode, List<PreNode> rootNodes) {
				foreach (PreNode childNode in pseudoRootNode.Children)
					determineContainmentInheritance(1, childNode);

				if (Environment.SeriesV.PropertyGrid.Tracing.On)
					showContainmentInheritance(default(Misc.Text.Indent), pseudoRootNode);

				applyContainmentInheritance(0, (PreNode)pseudoRootNode);

				applyContainmentInheritanceAttributeOverrides(0, pseudoRootNode);

				if (Environment.SeriesV.PropertyGrid.Tracing.On)
					showContainmentInheritance(default(Misc.Text.Indent), pseudoRootNode);

				#region Tree transformation/overrides
				// The wrapper has containment information only when a root-level property is
				// containment-inheritable.
				if (pseudoRootNode.ContainmentInheritance != null) {// null if no containment inheritable node in tree.
					List<PreNode> transHolder = pseudoRootNode.ContainmentInheritance.AllInherited.ConvertAll((Node n_) => {
						return (PreNode)n_;
					});
					transformContainmentInheritance(transHolder, rootNodes);
				}
				#endregion
			}

			private static void applyContainmentInheritance(int level, PreNode n) {
				applyContainmentInheritance1(level, n);
				foreach (PreNode c in n.Children)
					applyContainmentInheritance(level + 1, c);
			}

			/// <summary>
			/// Only top containers flatten their own children list.
			/// </summary>
			private static void applyContainmentInheritance1(int level, PreNode n) {

				if (n.ContainmentInheritance == null)// not a containment inheritable class node
					return;

				if (!n.ContainmentInheritance.IsTopContainer())
					return;

				List<PreNode> transHolder = n.ContainmentInheritance.AllInherited.ConvertAll((Node n_) => {
					return (PreNode)n_;
				});
				transformContainmentInheritance(transHolder, n.Children);
			}
			/// <summary>
			/// Gives the category node a new info record that shares the first node's old top
			/// container lists by reference. Each directly inherited node then gets the category as
			/// its container, and its whole subtree gets it as TopContainer.
			/// </summary>
			public static void reassociateTopContainer(List<PreNode> nTopChildren, CategoryNode newTopContainer) {
				ContainmentInheritanceInfo oldTopInfo = nTopChildren[0].ContainmentInheritance.TopContainer.ContainmentInheritance;

				ContainmentInheritanceInfo newTopContainerInfo = new ContainmentInheritanceInfo(newTopContainer);
				newTopContainer.ContainmentInheritance = newTopContainerInfo;
				newTopContainerInfo.TopContainer = newTopContainer;
				newTopContainerInfo.AllInherited = oldTopInfo.AllInherited;
				newTopContainerInfo.AttributeOverrides = oldTopInfo.AttributeOverrides;
				newTopContainerInfo.ImmediateInherited = oldTopInfo.ImmediateInherited;

				foreach (Node n_c in newTopContainerInfo.ImmediateInherited) {
					n_c.ContainmentInheritance.ImmediateContainer = newTopContainer;
					rebindTopContainer(0, (PreNode)n_c, newTopContainer);
				}
			}
			/// <summary>
			/// Follows ImmediateInherited rather than Children, so only nodes that take part in
			/// containment inheritance are rebound.
			/// </summary>
			private static void rebindTopContainer(int level, PreNode n, CategoryNode newTop) {
				rebindTopContainer1(level, n, newTop);
				if (n.ContainmentInheritance.ImmediateInherited != null)
					foreach (PreNode c in n.ContainmentInheritance.ImmediateInherited) {
						rebindTopContainer(level + 1, c, newTop);
					}
			}
			private static void rebindTopContainer1(int level, PreNode n, CategoryNode newTop) {
				n.ContainmentInheritance.TopContainer = newTop;
			}
			private static void applyContainmentInheritanceAttributeOverrides(int level, PreNode n) {
				applyContainmentInheritanceAttributeOverrides1(level, n);
				foreach (PreNode c in n.Children)
					applyContainmentInheritanceAttributeOverrides(level + 1, c);
			}
			/// <summary>
			/// Only top containers start the override computation. The recursion in
			/// applyAttributeOverrides covers their inherited nodes.
			/// </summary>
			private static void applyContainmentInheritanceAttributeOverrides1(int level, PreNode n) {
				if (n.ContainmentInheritance == null)
					return; // nothing to do
				if (!object.ReferenceEquals(n.ContainmentInheritance.TopContainer, n))
					return; // nothing to do

				n.ContainmentInheritance.applyAttributeOverrides();
			}

			/// <summary>
			/// Containers are removed from the list and leaves are appended when not already
			/// present. Example: container C inheriting a and b, list [C, z] becomes [z, a, b].
			/// </summary>
			private static void transformContainmentInheritance(List<PreNode> allInherited, List<PreNode> transformed) {
				List<PreNode> transform = new List<PreNode>();
				List<PreNode> transform_insert = new List<PreNode>();
				foreach (PreNode n_x in allInherited) {
					if (n_x.ContainmentInheritance.ImmediateInherited.Count != 0)// remove all PreNodes that have any immediate inherited PreNodes
						transform.Add(n_x);
					else // only insert those without immediate inherited PreNodes
						transform_insert.Add(n_x);
				}
				foreach (PreNode n_x in transform)
					transformed.Remove(n_x);
				foreach (PreNode n_x in transform_insert) {
					if (!transformed.Contains(n_x))
						transformed.Add(n_x);
				}
			}

			private static void determineContainmentInheritance(int level, PreNode n) {
				determineContainmentInheritance1(level, n);
				foreach (PreNode c in n.Children)
					determineContainmentInheritance(level + 1, c);
			}

			/// <summary>
			/// A node takes part when its property type carries ContainmentInheritableAttribute
			/// listing the declaring type, or one of its base types. Its parent becomes a top
			/// container when it has no info yet. Because the walk is pre-order, a nested container
			/// already has info from its parent and keeps that parent's top.
			/// </summary>
			private static void determineContainmentInheritance1(int level, PreNode n) {
				if (n.Property.Descriptor == null)
					return;

				AttributeCollection accl = System.ComponentModel.TypeDescriptor.GetAttributes(n.Property.Descriptor.PropertyType);
				ContainmentInheritableAttribute ctai = accl.FindSingleOfBase<ContainmentInheritableAttribute>();
				if (ctai == null)
					return;

				Type parentType = n.Property.Descriptor.ComponentType;

				bool parentTypeIsInhertedType = ctai.InheritersBaseTypes.Any(t => {
					return t == parentType || parentType.IsSubclassOf(t);
				});
				if (!parentTypeIsInhertedType)
					return;

				// n.Parent is never null here, because roots are wrapped in PreNode.Root before
				// this walk.
				bool hasParentCI = n.Parent.ContainmentInheritance != null;
				if (!hasParentCI) {
					n.Parent.ContainmentInheritance = new ContainmentInheritanceInfo(n.Parent);
					n.Parent.ContainmentInheritance.TopContainer = n.Parent;
				}

				Node topContainer = n.Parent.ContainmentInheritance.TopContainer;
				if (topContainer.ContainmentInheritance == null)
					throw new AssertionFailedException();

				List<Node> all = topContainer.ContainmentInheritance.AllInherited;

				// The shared AllInherited list of the top container is handed to every
				// participant, so an addition through any node is visible from all.
				if (n.ContainmentInheritance == null) {
					n.ContainmentInheritance = new ContainmentInheritanceInfo(n);
					n.ContainmentInheritance.TopContainer = topContainer;

					n.ContainmentInheritance.AllInherited = all;
				}

				#region Set reference information
				List<Node> immediateInherited = n.ContainmentInheritance.ImmediateInherited;

				if (!all.Contains(n))
					all.Add(n);

				foreach (PreNode c in n.Children) {
					if (c.ContainmentInheritance == null)
						c.ContainmentInheritance = new ContainmentInheritanceInfo(c);
					c.ContainmentInheritance.TopContainer = topContainer;
					c.ContainmentInheritance.ImmediateContainer = n;
					c.ContainmentInheritance.AllInherited = all;
					immediateInherited.Add(c);
					all.Add(c);
				}

				// Only a top container records its direct participants. Deeper containers record
				// theirs when their own children are processed.
				ContainmentInheritanceInfo pci = n.Parent.ContainmentInheritance;
				if (pci.IsTopContainer())
					pci.ImmediateInherited.Add(n);
				#endregion
			}

			private static void showContainmentInheritance(Misc.Text.Indent indent, PreNode n) {
				bool lookahead = n.ContainmentInheritance != null;
				bool isTopContainer = lookahead && object.ReferenceEquals(n.ContainmentInheritance.TopContainer, n);

				foreach (PreNode c in n.Children) {
					if (lookahead && !isTopContainer)
						PreNode.showContainmentInheritance(indent, c);
					else
						PreNode.showContainmentInheritance(indent.ChildIndent, c);
				}
			}
			/// <summary>
			/// True only for a descriptor carrying ImmutableObject(true). A node without a
			/// descriptor never counts.
			/// </summary>
			private static bool isImmutableNode(PreNode n) {

				if (n.Property.Descriptor == null)
					return false;

				ImmutableObjectAttribute attr_immAttr = n.Property.Descriptor.Attributes.FindSingleOfBase<ImmutableObjectAttribute>();
				if (attr_immAttr != null && attr_immAttr.Immutable)
					return true;

				return false;
			}

			internal static void removeChildrenOfImmutableNodes(ICollection<PreNode> rootNodes) {
				foreach (PreNode rootNode_i in rootNodes) {
					removeChildrenOfImmutableNodes(rootNode_i);
				}
			}
			/// <summary>
			/// The children of an immutable node are dropped from the tree but remember it through
			/// RemovedFromNode, and RemovedNodes_ keeps them for associateWithGridProperty. The
			/// walk does not descend into an immutable node's children.
			/// </summary>
			private static void removeChildrenOfImmutableNodes(PreNode n) {
				if (isImmutableNode(n)) {
					// keep track of what goes on in the bottom up scheme
					List<PreNode> _n = new List<PreNode>(n.Children);
					foreach (PreNode n_c in n.Children) {
						n_c.RemovedFromNode = n;
						if (n_c.AssociatedMultiValues != null) {
							foreach (Node.MultiValueElement mve_i in n_c.AssociatedMultiValues) {
								((PreNode)mve_i.ValueNode).RemovedFromNode = n;
								_n.Add(n);
							}
						}
					}
					n.Children.Clear();
					n.RemovedNodes_ = _n;
					return;
				}
				foreach (PreNode n_x in n.Children) {
					removeChildrenOfImmutableNodes(n_x);
				}
			}
			#endregion node construction helper functions

			public override string ToString() {
				string str = base.ToString();

				if (this.isValueNode == true)
					str = "*" + str;

				return str;
			}
			/// <summary>
			/// Wraps a list of roots as children of an empty-property node and makes itself their
			/// parent.
			/// </summary>
			public class Root : PreNode {
				public Root(PropertyTree tree, IEnumerable<PreNode> rootNodes)
					: base(tree, new PropertyItem()) { // sets up children
					this.Children.AddRange(rootNodes);
					foreach (PreNode n in this.Children) {
						n.Parent = this;
						this.ThisOrAnyDescendantHasValueNode = n.ThisOrAnyDescendantHasValueNode;
					}
				}
			}
		}
		#endregion
		#region +Walkers
		/// <summary>
		/// Runs handlers over grid rows. A task selects a handler, and the walk visits rows
		/// pre-order or post-order from the top-level rows.
		/// </summary>
		public class Walker {
			private readonly PropertyTree m_tree;
			protected PropertyTree _Tree {
				get {
					return this.m_tree;
				}

			}

			public Walker(PropertyTree tree) {
				this.m_tree = tree;
			}

			public delegate void PropertyHandler(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p);
			public delegate void PropertyHandlerWithArgs(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p, object args);

			public enum Task : int {
				ProcessReadOnlyIfTrue,
				ProcessReplacedContainerAttributes,
				InsertGridPropertyTags,
				InsertMinMaxTags,
				ApplySimplifiedNumericAppearance,
				ApplyNoEditAppearance,
				InsertOriginallyDisplayedStrings,
				ApplyEnableParentProperties,
				ApplyManuallyDisableCheckboxes,
				ClearChildModifiedState,
				FindModifiedState,
				ApplyModifiedAppearance,
				ShowAll,
				ShowVisibility,
				CheckPostConditions
			}

			#region Helper Handlers
			/// <summary>
			/// A bool row carrying ReadOnlyIfTrueAttribute becomes read-only while its value is
			/// true and editable while false.
			/// </summary>
			private void ensureReadOnlyIfTrue(VisualHint.SmartPropertyGrid.PropertyValue prop, bool val) {
				System.Collections.ArrayList attrs = prop.GetAttributes(typeof(ReadOnlyIfTrueAttribute));
				if (attrs.Count > 0)
					prop.ReadOnly = val;
			}

			private void processReadOnlyIfTrue(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				if (p == null || p.Property == null || p.Property.Value == null)
					return;
				VisualHint.SmartPropertyGrid.PropertyValue val = p.Property.Value;
				object v = val.GetValue();
				if (v is bool)
					ensureReadOnlyIfTrue(val, (bool)v);
			}

			/// <summary>
			/// A row whose node replaced a container takes attributes from that container. All of
			/// them are copied when the container is a type wrapper; otherwise only a true
			/// ReadOnlyAttribute.
			/// </summary>
			private void processReplacedContainerAtributes(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				if (p == null || p.Property == null || p.Property.Tag == null || p.Property.Tag is PropertyGrid.CategoryTag)
					return;

				PropertyGrid.TagInfo tag = p.Property.Tag as PropertyGrid.TagInfo;
				if (tag == null)
					return;

				PropertyTree.Node aggNode = tag.Node;
				PropertyTree.Node replNode = aggNode.ReplacedNode_;
				if (replNode != null) {
					AttributeCollection attrsOrig = replNode.UsedLookAndFeel.Property.Descriptor.Attributes;

					if (Misc.TypeManipulation.TypeWrapping.isTypeWrapper(replNode.Property.Descriptor.PropertyType)) {
						foreach (System.Attribute attr in attrsOrig)
							p.Property.Value.SetAttribute(attr);
					}
					else {
						ReadOnlyAttribute readonlyAttr = attrsOrig.FindSingleOfBase<ReadOnlyAttribute>();
						if (readonlyAttr != null && readonlyAttr.IsReadOnly) {
							p.Property.Value.SetAttribute(readonlyAttr);
						}
					}
				}
			}

			/// <summary>
			/// Null values and values that cannot take tags are skipped. A tag of type T already
			/// bound to this tree on the same object raises InvalidStateException. The new tag is
			/// kept as a reference root of the tree.
			/// </summary>
			private void insertTag<T>(Misc.Reflection.PropertyItem prop, VisualHint.SmartPropertyGrid.Property p, GridPropertyTag.Factory<T> factory) where T : GridPropertyTag {
				object o = prop.getValue();
				if (o == null)
					return;

				if (!Misc.Tagging.Tagger.isTaggable(o))
					return; // i.e. its a value type, such that tags cannot apply.

				System.Collections.Generic.IEnumerable<Misc.Tagging.Tag> tags = Misc.Tagging.Tagger.getTags(o);
				if (tags != null) {
					T grid_tag;
					foreach (Misc.Tagging.Tag t in tags) {
						grid_tag = (object)t as T;
						if (grid_tag != null && grid_tag.TagInfo != null && object.ReferenceEquals(grid_tag.TagInfo.Node.Tree, this._Tree))
							throw new InvalidStateException("Tag of type {0} was already applied to property {1} of tree {2}", typeof(T).Name, p.Name, this._Tree);
					}
				}

				T tag = factory(p);
				this._Tree.addReferenceRoot(tag);
				Misc.Tagging.Tagger.addTag(o, tag);
			}

			/// <summary>
			/// The value tag goes on the look-and-feel property's value and the description tag on
			/// the description property's value. After a pull-up these can be different objects.
			/// </summary>
			private void insertGridPropertyTags(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				if (p == null || p.Property == null || p.Property.Tag == null || p.Property.Tag is PropertyGrid.CategoryTag)
					return;

				PropertyGrid.TagInfo tag = p.Property.Tag as PropertyGrid.TagInfo;
				if (tag == null)
					return;

				Misc.Reflection.PropertyItem propOfValue = tag.Node.UsedLookAndFeel.Property;
				this.insertTag<GridPropertyValueTag>(propOfValue, p.Property, new GridPropertyTag.Factory<GridPropertyValueTag>(GridPropertyValueTag.create));

				Misc.Reflection.PropertyItem propOfDesc = tag.Node.UsedDescription.Property;
				this.insertTag<GridPropertyDescriptionTag>(propOfDesc, p.Property, new GridPropertyTag.Factory<GridPropertyDescriptionTag>(GridPropertyDescriptionTag.create));
			}

			/// <summary>
			/// For a min or max element whose parent is an IInterval, the min/max tag links the row
			/// with the interval. A MinMaxAttribute on a non-interval parent raises
			/// AssertionFailedException.
			/// </summary>
			private void insertMinMaxTags(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				if (p == null || p.Property == null || p.Property.Tag == null || p.Property.Tag is PropertyGrid.CategoryTag)
					return;

				PropertyGrid.TagInfo tag = p.Property.Tag as PropertyGrid.TagInfo;
				if (tag == null)
					return;

				Misc.Reflection.PropertyItem propOfValue = tag.Node.UsedLookAndFeel.Property;

				LimitsLib.Constraints.Interval.MinMaxAttribute minMaxAttr = propOfValue.Descriptor.Attributes.FindSingleOfBase<LimitsLib.Constraints.Interval.MinMaxAttribute>();
				if (minMaxAttr == null)
					return;

				bool isMin = minMaxAttr._IsMin;
				bool isMax = minMaxAttr._IsMax;
				if (!isMin && !isMax)
					return;

				Misc.Reflection.PropertyItem parentItem = propOfValue.Parent;
				object o = parentItem.getValue();
				if (o == null) throw new AssertionFailedException();

				LimitsLib.Constraints.IInterval intr = o as LimitsLib.Constraints.IInterval;
				if (intr == null)
					throw new AssertionFailedException("Found attribute of type {0} on type {1}. This attribute is only allowed on types implementing {2}.", typeof(LimitsLib.Constraints.Interval.MinMaxAttribute).Name, Misc.Reflection.Reflection.Name.get(o.GetType()), typeof(LimitsLib.Constraints.IInterval).Name);

				MinMaxPropertiesTag minMaxTag = MinMaxPropertiesTag.applyMinMax(intr, p.Property, isMin);
				this._Tree.addReferenceRoot(minMaxTag);
			}

			/// <summary>
			/// Sets the baseline against which a later display string marks the row as modified.
			/// </summary>
			private void insertOriginallyDisplayedStrings(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				if (p == null || p.Property == null || p.Property.Tag == null || p.Property.Tag is PropertyGrid.CategoryTag)
					return;

				PropertyGrid.TagInfo tag = p.Property.Tag as PropertyGrid.TagInfo;
				if (tag == null)
					return;

				tag.OriginalDisplayed = tag.getCurrentDisplayed();
				tag.updateIsSelfModified();
			}

			/// <summary>
			/// Marks the companion's enable-parent row. The row becomes its parent's
			/// EnabledProperty, and its comment is copied to the parent when the parent has none.
			/// </summary>
			private void applyEnableParentProperties(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				if (p == null || p.Property == null)
					return;

				PropertyGrid.TagInfo tag = p.Property.Tag as PropertyGrid.TagInfo;
				if (tag == null)
					return;
				PropertyTree.Node.CompanionInfo companion = tag.Node._Companion;
				// if no companion is involved, then there is no special containment structure
				if (companion == null)
					return;

				if (!companion.IsEnableParentProperty())
					return;

				tag.IsEnableParentProperty = true;

				if (p.HasParent) {
					if (p.Parent.Property.Comment == "")
						p.Parent.Property.Comment = p.Property.Comment;

					// maintain reference structure for navigation
					PropertyGrid.GridTag parentTag = p.Parent.Property.Tag as PropertyGrid.GridTag;
					if (parentTag != null)
						parentTag.EnabledProperty = p.Property;
				}
			}

			/// <summary>
			/// A row governed by an enable checkbox is set to manual-disable mode, then enabled
			/// exactly when the checkbox value is true.
			/// </summary>
			private void applyManuallyDisableCheckboxes(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				if (p == null || p.Property == null)
					return;
				PropertyGrid.GridTag tag = p.Property.Tag as PropertyGrid.GridTag;
				if (tag == null)
					return;

				if (tag.EnabledProperty != null) {// checkbox has a special meaning
					p.Property.ParentGrid.SetManuallyDisabled(p, true);

					bool isChecked = (bool)tag.EnabledProperty.Value.GetValue();
					p.Property.ParentGrid.EnableProperty(p, isChecked);
				}
			}

			#region modification state
			private void clearChildModifiedState(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				if (p == null || p.Property == null || p.Property.Tag == null)
					return;

				PropertyGrid.GridTag tag = p.Property.Tag as PropertyGrid.GridTag;
				if (tag == null)
					return;

				tag.AppearsModified = false;
				tag.HasModifiedChild = false;
			}

			/// <summary>
			/// Runs post-order. A modified row that may appear modified marks every parent as
			/// appearing modified, following CategoryTag.Parent for categories and grid parents
			/// otherwise. It then sets IsModified on each IHasModifiedState value up its property
			/// chain.
			/// </summary>
			private void findModifiedState(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				if (p == null || p.Property == null || p.Property.Tag == null || p.Property.Tag is PropertyGrid.CategoryTag)
					return;

				PropertyGrid.GridTag tag = p.Property.Tag as PropertyGrid.GridTag;
				if (tag == null)
					return;

				if (tag.IsSelfModified || tag.HasModifiedChild) {
					if (tag.CanAppearModified) {
						tag.AppearsModified = true;

						if (null == p.Parent || p.Parent.Property == null)
							return;

						VisualHint.SmartPropertyGrid.PropertyEnumerator parent_i = p.Parent;
						PropertyGrid.GridTag parentTag = parent_i.Property.Tag as PropertyGrid.GridTag;

						while (parentTag != null) {
							parentTag.HasModifiedChild = true;
							parentTag.AppearsModified = true;

							PropertyGrid.CategoryTag parentAsCategory = parentTag as PropertyGrid.CategoryTag;
							if (parentAsCategory != null) {
								parentTag = parentAsCategory.Parent;
							}
							else if (null != parent_i.Parent && p.Parent.HasParent) {
								parentTag = parent_i.Parent.Property.Tag as PropertyGrid.GridTag;
								parent_i = parent_i.Parent;
							}
							else {
								parentTag = null;
							}
						}

						// The modification is also pushed into the object model, not only the grid
						// appearance.
						PropertyGrid.TagInfo tpTag = tag as PropertyGrid.TagInfo;
						if (tpTag != null) {
							// propagate the modified state to the objects up the tree
							Misc.Reflection.PropertyItem propaProp = tpTag.Node.Property;

							while (propaProp != null) {
								IHasModifiedState flagCandid = propaProp.getValue() as IHasModifiedState;
								if (null != flagCandid)
									flagCandid.IsModified = true;

								propaProp = propaProp.Parent;
							}
						}
					}
				}
			}
			#endregion
			/// <summary>
			/// Numbers have a custom editor (edit in place / drop dialog)
			/// </summary>
			private void applySimplifiedNumericAppearance(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				if (p == null || p.Property == null || p.Property.Tag == null)
					return;

				PropertyGrid.TagInfo tag = p.Property.Tag as PropertyGrid.TagInfo;
				if (tag == null)
					return;

				// Only rows whose effective look-and-feel type is a numeric primitive get the
				// simple numeric look and feel.
				Type look = tag.Node.UsedLookAndFeel.LookAndFeel.EffectiveType;
				if (!NumberType.isNumericPrimitive(look))
					return;

				p.Property.Feel = new PropertyNumericSimpleFeel(_Tree.pg, false);
				p.Property.Feel.Name = "FeelSimpleNumeric";
				p.Property.Look = new PropertyNumericSimpleLook(_Tree.pg, tag.Node.Property);
			}

			#region Presentation

			/// <summary>
			/// The label turns bold when the row or a child appears modified; the value turns bold
			/// only when the row itself is modified. A category's label is also coloured red or
			/// black. A null value font is first set to the label font.
			/// </summary>
			private void applyModifiedAppearance(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				if (p == null || p.Property == null || p.Property.Tag == null)
					return;

				PropertyGrid.GridTag tag = p.Property.Tag as PropertyGrid.GridTag;
				if (tag == null)
					return;

				bool mod = tag.AppearsModified;

				bool selfMod = tag.IsSelfModified && tag.CanAppearModified;

				if (mod != p.Property.Font.Bold && p.Property.Feel != null)
					p.Property.Font = new System.Drawing.Font(p.Property.Font, mod ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);

				if (p.Property.Value != null) {
					if (p.Property.Value.Font == null)
						p.Property.Value.Font = p.Property.Font; // reset to the same font used by the parent property
					if (p.Property.Value.Font.Bold != selfMod)
						p.Property.Value.Font = new System.Drawing.Font(p.Property.Value.Font, selfMod ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
				}

				if (tag is PropertyGrid.CategoryTag) {
					p.Property.ForeColor = mod ? System.Drawing.Color.Red : System.Drawing.Color.Black;
				}
			}

			#endregion

			private void highlightDuplicates(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p, object duplInfo) {
				DuplicateInfo curInfo = (DuplicateInfo)duplInfo;
				int curID = p.Property.Id;
				if (curInfo.isDuplicate(curID))
					curInfo.duplLabel(curID);
			}

			/// <summary>
			/// Forces ToString on each non-null value.
			/// </summary>
			private void showAll(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				object o = p.Property.Value != null ? p.Property.Value.GetValue() : null;
				if (p.Property.Value != null && o != null)
					o.ToString();
			}

			private void showVisibility(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				PropertyMap.getKey(p);
			}

			/// <summary>
			/// A validator requires the value to implement IComparable, otherwise
			/// PostConditionFailed is raised naming the row and the value type.
			/// </summary>
			private void checkPostConditions(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				if (p == null || p.Property == null || p.Property.Tag == null || p.Property.Tag is PropertyGrid.CategoryTag)
					return;

				object val = p.Property.Value.GetValue();
				if (p.Property.Value.Validator != null && !(val is IComparable))
					throw new PostConditionFailed("Property {0} with value of type {1} cannot have a validator since the value does not implement {2}.",
						p.Property.Name, Misc.Reflection.Reflection.Name.get(val.GetType(), Misc.Reflection.Reflection.Name.Mode.Compile), typeof(IComparable).Name);
			}

			/// <summary>
			/// Feeds each row ID into DuplicateInfo during the CheckPostConditions task.
			/// </summary>
			private void checkUniquenessOfIDs(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p, object duplInfo) {
				DuplicateInfo curInfo = (DuplicateInfo)duplInfo;
				int curID = p.Property.Id;

				curInfo.processID(curID);
			}

			/// <summary>
			/// Clears the 99 icon set at creation and decides it again. ReadOnly sets icon and grey
			/// text; NoValueEdit blocks editing and greys the value. Rows with an explicit look or
			/// feel stop there. Rows using BasicUITypeEditor are greyed and iconed unless their
			/// value is an enum or a string.
			/// </summary>
			private void applyNoEditAppearance(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p) {
				if (p == null || p.Property == null || p.Property.Tag == null || p.Property.Tag is PropertyGrid.CategoryTag)
					return;

				if (p.Property.ImageIndex == 99)
					p.Property.ImageIndex = -1;

				PropertyGrid.TagInfo tag = p.Property.Tag as PropertyGrid.TagInfo;

				if (tag == null)
					return;

				System.Collections.Generic.List<System.Attribute> attrs = tag.CurrentAttributes;

				ReadOnlyAttribute readOnlyAttrib = attrs.FindSingleOfBase<ReadOnlyAttribute>();
				if (readOnlyAttrib != null) {
					p.Property.ImageIndex = readOnlyAttrib.IsReadOnly ? 99 : -1;
					p.Property.Value.ForeColor = readOnlyAttrib.IsReadOnly ? System.Drawing.SystemColors.GrayText : System.Drawing.SystemColors.ControlText;
				}

				NoValueEditAttribute noEditAttr = attrs.FindSingleOfBase<NoValueEditAttribute>();
				if (noEditAttr != null) {
					tag.AllowValueEdit = false;
					p.Property.Value.ForeColor = System.Drawing.SystemColors.GrayText;
					return;
				}

				// do not do this when the node explicitly defines the way in which it may or may not be edited
				VisualHint.SmartPropertyGrid.PropertyLookAttribute look = attrs.FindSingleOfBase<VisualHint.SmartPropertyGrid.PropertyLookAttribute>();
				if (look != null)
					return;

				VisualHint.SmartPropertyGrid.PropertyFeelAttribute feel = attrs.FindSingleOfBase<VisualHint.SmartPropertyGrid.PropertyFeelAttribute>();
				if (feel != null)
					return;

				// Compares the editor's type name with the assembly-qualified name of
				// BasicUITypeEditor.
				EditorAttribute selector_att = attrs.FindSingleOfBase<EditorAttribute>();
				bool fix = selector_att != null && selector_att.EditorTypeName == typeof(BasicUITypeEditor).AssemblyQualifiedName;

				if (!fix)
					return;

				if (tag.Node.UsedLookAndFeel.Property.getValue() is Enum)
					return;

				if (tag.Node.UsedLookAndFeel.Property.getValue() is string)
					return;

				p.Property.Value.ForeColor = System.Drawing.SystemColors.GrayText;
				p.Property.ImageIndex = 99;
			}

			#endregion
			#region Walkers

			/// <summary>
			/// Pre- and post-handlers wrap the recursion into the grid children, so a post-handler
			/// sees its children already processed.
			/// </summary>
			private void walk(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p, PropertyHandler preHandler, PropertyHandler postHandler) {
				if (p.Property == null)
					return; // This is an artificial root node in the property tree

				if (preHandler != null)
					preHandler(level, p);

				VisualHint.SmartPropertyGrid.PropertyEnumerator c = p.Children;
				c.MoveFirst();
				while (c != c.RightBound) {
					this.walk(level + 1, c, preHandler, postHandler);
					c.MoveNext();
				}

				if (postHandler != null)
					postHandler(level, p);
			}

			private void walk(int level, VisualHint.SmartPropertyGrid.PropertyEnumerator p, PropertyHandlerWithArgs preHandler, PropertyHandlerWithArgs postHandler, object args) {
				if (p.Property == null)
					return; // This is an artificial root node in the property tree

				if (preHandler != null)
					preHandler(level, p, args);

				VisualHint.SmartPropertyGrid.PropertyEnumerator c = p.Children;
				c.MoveFirst();
				while (c != c.RightBound) {
					this.walk(level + 1, c, preHandler, postHandler, args);
					c.MoveNext();
				}

				if (postHandler != null)
					postHandler(level, p, args);
			}

			/// <summary>
			/// visible selects whether the walk starts from all top-level rows or only the
			/// displayed, visible ones. Recursion below the start always includes hidden children.
			/// </summary>
			public void walk(bool visible, PropertyHandler handler) {
				VisualHint.SmartPropertyGrid.PropertyEnumerator start;
				if (!visible)
					start = this._Tree.pg.FirstProperty.GetSiblingEnumerator();
				else
					start = this._Tree.pg.FirstDisplayedProperty.GetVisibleSiblingEnumerator();

				for (VisualHint.SmartPropertyGrid.PropertyEnumerator c = start; c != c.RightBound; c.MoveNext()) {
					this.walk(0, c, handler, null);
				}
			}

			public void walk(bool visibleOnly, PropertyHandlerWithArgs handler, object args) {
				VisualHint.SmartPropertyGrid.PropertyEnumerator start;
				if (!visibleOnly)
					start = this._Tree.pg.FirstProperty.GetSiblingEnumerator();
				else
					start = this._Tree.pg.FirstDisplayedProperty.GetVisibleSiblingEnumerator();

				for (VisualHint.SmartPropertyGrid.PropertyEnumerator c = start; c != c.RightBound; c.MoveNext()) {
					this.walk(0, c, handler, null, args);
				}
			}

			/// <summary>
			/// Post-order version: FindModifiedState and ApplyModifiedAppearance use it so children
			/// are handled before parents.
			/// </summary>
			public void walkPost(bool visibleOnly, PropertyHandler handler) {
				VisualHint.SmartPropertyGrid.PropertyEnumerator start;
				if (!visibleOnly)
					start = this._Tree.pg.FirstProperty.GetSiblingEnumerator();
				else
					start = this._Tree.pg.FirstDisplayedProperty.GetVisibleSiblingEnumerator();

				for (VisualHint.SmartPropertyGrid.PropertyEnumerator c = start; c != c.RightBound; c.MoveNext()) {
					this.walk(0, c, null, handler);
				}
			}

			/// <summary>
			/// Tracks row IDs seen during a walk and numbers duplicated ones.
			/// </summary>
			private class DuplicateInfo {
				private System.Collections.Generic.Dictionary<int, int> duplicates = new System.Collections.Generic.Dictionary<int, int>();
				private System.Collections.Generic.HashSet<int> idList = new System.Collections.Generic.HashSet<int>();
				public bool HasDuplicate {
					get {
						return this.duplicates.Count > 0;
					}

				}

				private int nextDuplID = 0;

				public void report(Walker walker) {
					walker.walk(false, new Walker.PropertyHandlerWithArgs(walker.highlightDuplicates), this);
				}

				public bool isDuplicate(int id) {
					return this.duplicates.ContainsKey(id);
				}
				public int duplLabel(int id) {
					return this.duplicates[id];
				}

				/// <summary>
				/// The first sighting records the ID. A repeat gets a label numbered from 0 and is
				/// labelled only once. Example: IDs 4, 4, 4, 9, 9 label 4 as 0 and 9 as 1.
				/// </summary>
				public void processID(int id) {
					if (this.idList.Contains(id)) {
						if (!this.duplicates.ContainsKey(id)) {
							this.duplicates.Add(id, this.nextDuplID++);
						}
						return;
					}
					this.idList.Add(id);
				}

			}

			/// <summary>
			/// Traced and timed per task. An unknown task raises IllegalDefaultCase.
			/// </summary>
			public void walk(PropertyTree.Walker.Task task) {
				if (ISpecProfiler.IsTracing)
					ISpecProfiler.PrintEnter(string.Format("[XPG]walk property tree {0}", task));

				if (ISpecProfiler.IsTiming) ISpecProfiler.enterRegion(ProfRegion.op_tt0);

				switch (task) {
					case PropertyTree.Walker.Task.ProcessReadOnlyIfTrue:
						this.walk(false, new PropertyHandler(processReadOnlyIfTrue));
						break;
					case PropertyTree.Walker.Task.ProcessReplacedContainerAttributes:
						this.walk(false, new PropertyHandler(processReplacedContainerAtributes));
						break;
					case PropertyTree.Walker.Task.InsertGridPropertyTags:
						this.walk(false, new PropertyHandler(insertGridPropertyTags));
						break;
					case PropertyTree.Walker.Task.InsertMinMaxTags:
						this.walk(false, new PropertyHandler(insertMinMaxTags));
						break;
					case PropertyTree.Walker.Task.ApplyNoEditAppearance:
						this.walk(false, new PropertyHandler(applyNoEditAppearance));
						break;
					case PropertyTree.Walker.Task.InsertOriginallyDisplayedStrings:
						this.walk(false, new PropertyHandler(insertOriginallyDisplayedStrings));
						break;
					case PropertyTree.Walker.Task.ApplyEnableParentProperties:
						this.walk(false, new PropertyHandler(applyEnableParentProperties));
						break;
					case PropertyTree.Walker.Task.ApplyManuallyDisableCheckboxes:
						this.walk(false, new PropertyHandler(applyManuallyDisableCheckboxes));
						break;
					case PropertyTree.Walker.Task.ClearChildModifiedState:
						this.walk(false, new PropertyHandler(clearChildModifiedState));
						break;
					case PropertyTree.Walker.Task.FindModifiedState:
						this.walkPost(false, new PropertyHandler(findModifiedState));
						break;
					case PropertyTree.Walker.Task.ApplyModifiedAppearance:
						this.walkPost(false, new PropertyHandler(applyModifiedAppearance));
						break;
					case PropertyTree.Walker.Task.ApplySimplifiedNumericAppearance:
						this.walk(false, new PropertyHandler(applySimplifiedNumericAppearance));
						break;
					case PropertyTree.Walker.Task.CheckPostConditions:
						this.walk(false, new PropertyHandler(checkPostConditions));
						// After the validator check, a second walk collects row IDs, and rows with
						// duplicate IDs are revisited for labelling.
						DuplicateInfo duplID_info = new DuplicateInfo();
						walk(false, new PropertyHandlerWithArgs(checkUniquenessOfIDs), duplID_info);
						if (duplID_info.HasDuplicate) {
							duplID_info.report(this);
						}

						break;

					case PropertyTree.Walker.Task.ShowAll:
						this.walk(false, new PropertyHandler(showAll));
						break;
					case PropertyTree.Walker.Task.ShowVisibility:
						this.walk(false, new PropertyHandler(showVisibility));
						break;
					default:
						throw new IllegalDefaultCase(typeof(PropertyTree.Walker.Task), task);
				}

				if (ISpecProfiler.IsTiming) ISpecProfiler.exitRegion(ProfRegion.op_tt0);
				if (ISpecProfiler.IsTracing)
					ISpecProfiler.PrintExit(string.Format("[XPG]walk property tree {0}", task));
			}
			#endregion
		}
		#endregion
		#region +NodeSetWalkers

		/// <summary>
		/// Provides functions useful to be applied to a node set (selection from multiple trees)
		/// </summary>
		public class NodeSetWalker {
			/// <summary>
			/// Records tasks that have been run. Only AssociateWithGridProperty is added, and
			/// forbidTaskAlreadyPerformed checks this set.
			/// </summary>
			private readonly System.Collections.Generic.HashSet<PropertyTree.NodeSetWalker.Task> m_taskPerformedOnce = new System.Collections.Generic.HashSet<PropertyTree.NodeSetWalker.Task>();
			private readonly PropertyTree m_tree;
			private System.Collections.Generic.IEnumerable<PreNode> m_nodes;

			private PropertyTree _Tree {
				get {
					return this.m_tree;
				}
			}

			private void forbidTaskAlreadyPerformed(PropertyTree.NodeSetWalker.Task task) {
				if (m_taskPerformedOnce.Contains(task))
					throw new Misc.Exceptions.InvalidStateException("Task {0} can only be performed once.", task);
			}

			private void requireTaskPerformed(Task task, Task preTask) {
				if (m_taskPerformedOnce.Contains(task))
					throw new PreConditionFailed("Task {0} requires task {1} as a precondition.", task, preTask);
			}

			/// <summary>
			/// The node list is held by reference. recreate passes m_originalNodeSet, so nodes
			/// added to that list afterwards are walked as well.
			/// </summary>
			public NodeSetWalker(PropertyTree tree, System.Collections.Generic.IEnumerable<PropertyTree.PreNode> nodes) {
				this.m_tree = tree;
				this.m_nodes = nodes;
			}

			public delegate void Handler(PropertyTree.PreNode node);
			public delegate void HandlerWithArgs(PropertyTree.PreNode node, object args);
			public enum Task : int {
				InsertNodeTags,
				ApplyConstraints,
				AssociateWithGridProperty,
				ShowAll,
				FindIntervalConjugates,
				FindLiveConjugates,
				InsertMinMaxCallbacks,
				InsertUpdateSiblingConstraintCallbacks,
				SetVisibilityRefresh,
				SetDisplayNameRefresh,
				SetNumericTypeOverrides,
				SetNumberFormatters,
				ClearModifiedState,
				RefreshVisibility,
				RefreshDisplayName,
				RefreshDescription,
				RefreshCacheCurrentDiffStore,
				RefreshEnabled,
				ShowVisibility,
				ShowEnabledState,
				VerifyNoObjectAliasing
			}

			/// <summary>
			/// Groups the nodes whose values hash and compare as the same dictionary key, with each
			/// distinct object recorded once by reference.
			/// </summary>
			private class AliasedNodes {
				public bool _IsAliased {
					get {
						// Aliased when there are more nodes than distinct objects. Example: one
						// object reached through two properties gives 2 nodes and 1 object.
						return this.m_nodes.Count > this.m_objs.Count;
					}

				}

				public int _NodeCount {
					get {
						return m_nodes.Count;
					}
				}

				public int _ObjectCount {
					get {
						return m_objs.Count;
					}
				}

				private readonly System.Collections.Generic.List<PropertyTree.PreNode> m_nodes = new System.Collections.Generic.List<PropertyTree.PreNode>();
				private readonly System.Collections.Generic.List<object> m_objs = new System.Collections.Generic.List<object>();
				public AliasedNodes(PropertyTree.PreNode firstNode, object obj) {
					this.m_objs.Add(obj);
					this.addNode(firstNode, obj);
				}
				public void addNode(PropertyTree.PreNode node, object o) {
					if (!this.referencesObject(o))
						this.m_objs.Add(o);

					this.m_nodes.Add(node);
				}
				public void show(int indentLevel, Msg.MsgList msgs) {
					if (m_objs.Count > 1) {
						msgs.add(indentLevel, Msg.L("@ -- multiple objects for same dictionary key"));
						for (int i = 0; i < m_objs.Count; i++)
							msgs.add(indentLevel, Msg.L("@object#{0}: {1}", i, m_objs[i]));
					}

					for (int i = 0; i < m_nodes.Count; i++) {
						msgs.add(indentLevel, Msg.L("@" + m_nodes[i]));
					}
				}

				public bool referencesObject(object o) {
					bool found = false;
					for (int i = 0; i < this.m_objs.Count; i++) {
						if (object.ReferenceEquals(this.m_objs[i], o)) {
							found = true;
							break;
						}
					}
					return found;
				}

				public static void recordAliasing(PropertyTree.PreNode node, object args) {
					ObjectSet set = (ObjectSet)args;
					set.check(node);
				}

				public class ObjectSet {
					private bool m_isAnyAliased;

					public bool _IsAnyAliased {
						get {
							return this.m_isAnyAliased;
						}
					}

					private readonly Dictionary<object, AliasedNodes> m_registered = new System.Collections.Generic.Dictionary<object, AliasedNodes>();

					/// <summary>
					/// Value types, null and strings are skipped. The first node for an object
					/// registers it; any later node with the same object sets the aliasing flag.
					/// Example: an equal but separate object is added to the group without setting
					/// the flag.
					/// </summary>
					public void check(PropertyTree.PreNode node) {
						object o = node.getValue();
						if (o is System.ValueType)
							return; //skip value types

						if (o == null)
							return; // skip null types

						if (o is String)
							return; // skip interned strings

						if (this.m_registered.ContainsKey(o)) {
							if (m_registered[o].referencesObject(o)) {
								this.m_isAnyAliased = true;
							}

							this.m_registered[o].addNode(node, o);
						}
						else
							this.m_registered.Add(o, new AliasedNodes(node, o));
					}

					public void showAliased(int indentLevel, Msg.MsgList msgs) {
						msgs.add(indentLevel, Msg.L("@Aliased objects in tree"));

						string n;
						foreach (KeyValuePair<object, AliasedNodes> item_i in this.m_registered) {
							if (item_i.Value._IsAliased) {
								n = Misc.Diagnostics.InstanceInfo.get(item_i.Key);
								msgs.add(indentLevel, Msg.L("@Object {0} is aliased to multiple properties:", n));
								item_i.Value.show(indentLevel + 1, msgs);
							}
						}
					}

					/// <summary>
					/// Writes the aliased groups to the internal error log and shows them in a
					/// message box. Nothing is thrown.
					/// </summary>
					public void reportAllAliased() {
						Msg.MsgList all = new Msg.MsgList();
						all.add(0, Msg.L("@The extended smart property grid does not support aliased objects"));
						showAliased(0, all);

						Logging.Log.LogEntryList l = new Logging.Log.LogEntryList(Logging.Log.LogType.InternalError);
						l.add(0, all);
						Logging.Log.writeIntErr(Logging.ISpecLog.Main, l.Entries);
						ScrollableMessageBox.Show(Msg.F(Str.Error.Dflt), all.Entries);
					}
				}
			}

			/// <summary>
			/// Visits nodes in list order, which for the node set is the pre-order of each root
			/// object's tree.
			/// </summary>
			public void walk(PropertyTree.NodeSetWalker.Handler handler) {
				foreach (PreNode item_i in this.m_nodes) {
					handler(item_i);
				}
			}

			public void walk(PropertyTree.NodeSetWalker.HandlerWithArgs handler, object args) {
				foreach (PreNode item_i in this.m_nodes) {
					handler(item_i, args);
				}
			}

			/// <summary>
			/// Traced and timed per task. An unknown task raises IllegalDefaultCase.
			/// </summary>
			public void walk(PropertyTree.NodeSetWalker.Task task) {
				if (ISpecProfiler.IsTracing)
					ISpecProfiler.PrintEnter(string.Format("[XPG]walk node set {0}", task));

				if (ISpecProfiler.IsTiming) ISpecProfiler.enterRegion(ProfRegion.op_nsw0);

				switch (task) {
					case Task.VerifyNoObjectAliasing:
						AliasedNodes.ObjectSet objSet = new AliasedNodes.ObjectSet();
						this.walk(new HandlerWithArgs(AliasedNodes.recordAliasing), objSet);
						if (objSet._IsAnyAliased)
							objSet.reportAllAliased();
						break;
					case Task.InsertNodeTags:
						this.walk(new Handler(insertNodeTags));
						break;
					case Task.FindIntervalConjugates:
						this.walk(new Handler(findIntervalConjugates));
						break;
					case Task.FindLiveConjugates:
						this.walk(new Handler(findLiveConjugates));
						break;
					case Task.ApplyConstraints:
						this.walk(new Handler(applyConstraints));
						break;
					case Task.AssociateWithGridProperty:
						m_taskPerformedOnce.Add(task);
						this.walk(new Handler(associateWithGridProperty));
						break;
					case Task.SetVisibilityRefresh:
						requireTaskPerformed(task, Task.AssociateWithGridProperty);
						forbidTaskAlreadyPerformed(task);
						this.walk(new Handler(setVisibilityRefresh));
						break;
					case Task.SetDisplayNameRefresh:
						requireTaskPerformed(task, Task.AssociateWithGridProperty);
						forbidTaskAlreadyPerformed(task);
						this.walk(new Handler(setDisplayNameRefresh));
						break;
					case Task.SetNumericTypeOverrides:
						forbidTaskAlreadyPerformed(task);
						this.walk(new Handler(setNumericTypeOverrides));
						break;
					case Task.SetNumberFormatters:
						forbidTaskAlreadyPerformed(task);
						this.walk(new Handler(setNumberFormatters));
						break;
					case Task.InsertMinMaxCallbacks:
						this.walk(new Handler(insertMinMaxCallbacks));
						break;
					case Task.InsertUpdateSiblingConstraintCallbacks:
						this.walk(new Handler(insertUpdateSiblingConstraintCallbacks));
						break;
					case Task.ClearModifiedState:
						this.walk(new Handler(clearModifiedState));
						break;
					// Three full passes: clear all cached states, ask each grid row once, then
					// apply. When several nodes share a grid row, the first one to ask sets the
					// state, and apply resets it, so each row is shown or hidden only once.
					case Task.RefreshVisibility:
						this.walk(new Handler(clearAskVisibilityState));
						this.walk(new Handler(askVisibility));
						this.walk(new Handler(applyVisibilty));
						break;
					case Task.RefreshDisplayName:
						this.walk(new Handler(clearProcessed));
						this.walk(new Handler(refreshDisplayName));
						break;
					case Task.RefreshDescription:
						this.walk(new Handler(clearProcessed));
						this.walk(new Handler(refreshDescription));
						break;
					case Task.RefreshEnabled:
						this.walk(new Handler(clearAskEnabledState));
						this.walk(new Handler(askEnabled));
						this.walk(new Handler(applyEnabled));
						break;
					case Task.RefreshCacheCurrentDiffStore:
						this.walk(new Handler(refreshCacheCurrentDiffStore));
						break;
					case Task.ShowVisibility:
						this.walk(new Handler(showVisibility));
						break;
					case Task.ShowEnabledState:
						this.walk(new Handler(showEnabledState));
						break;
					case Task.ShowAll:
						this.walk(new Handler(showAll));
						break;
					default:
						throw new IllegalDefaultCase(typeof(PropertyTree.NodeSetWalker.Task), task);
				}

				if (ISpecProfiler.IsTiming) ISpecProfiler.exitRegion(ProfRegion.op_nsw0);
				if (ISpecProfiler.IsTracing)
					ISpecProfiler.PrintExit(string.Format("[XPG]walk node set {0}", task));
			}

			/// <summary>
			/// Runs after the live tree exists. The pre-node's interval info is copied to its live
			/// node, with the conjugate swapped for the conjugate's live node. Nodes missing any
			/// link are skipped.
			/// </summary>
			private void findLiveConjugates(PreNode node) {
				LiveNode nNodeLive = node._LiveNode;
				if (nNodeLive == null)
					return;

				if (node._IntervalElementInfo == null)
					return;

				if (node._IntervalElementInfo._Conjugate == null)
					return;

				LiveNode conjugateLive = node._IntervalElementInfo._Conjugate._LiveNode;
				if (conjugateLive == null)
					return;

				Node.IntervalElementInfo ie = new Node.IntervalElementInfo(node._IntervalElementInfo, conjugateLive);
				nNodeLive._IntervalElementInfo = ie;
			}

			/// <summary>
			/// Handles children of interval objects. A node linked during interval merge only has
			/// its conjugate checked to point back at it, and a pair that does not raises
			/// AssertionFailedException. Other nodes with a min or max attribute get their role,
			/// and are paired both ways with each sibling that carries min or max.
			/// PostConditionFailed is raised when none is found.
			/// </summary>
			private void findIntervalConjugates(PreNode node) {
				Misc.Reflection.PropertyItem prop = node.Property;
				if (prop.Parent == null)
					return;

				LimitsLib.Constraints.IInterval intr = prop.Parent.getValue() as LimitsLib.Constraints.IInterval;
				if (intr == null)
					return;

				if (node._IntervalElementInfo != null) {

					// The max element folded into the min row keeps the links made in
					// mergeIntervalElements.
					if (node.AssociatedWithMultiValueProperty != null) { // happens when intervals swallow an interval element
						return;
					}

					if (node._IntervalElementInfo.IntervalObject == null)
						throw new AssertionFailedException("Expected interval object to be assigned");

					PropertyTree.Node conj = node._IntervalElementInfo._Conjugate;
					if (conj != null) {
						// this stage is performed once per conjugate
						PropertyTree.Node conjConj = conj._IntervalElementInfo._Conjugate;
						if (object.ReferenceEquals(conjConj, node))
							return;
						throw new AssertionFailedException();
					}
				}

				AttributeCollection attrs = prop.Descriptor.Attributes;

				LimitsLib.Constraints.Interval.MinMaxAttribute attr_minMax = attrs.FindSingleOfBase<LimitsLib.Constraints.Interval.MinMaxAttribute>();
				if (attr_minMax == null)
					return;

				bool isMin = attr_minMax._IsMin;
				bool isMax = attr_minMax._IsMax;
				if (!isMin && !isMax)
					return;

				if (node._IntervalElementInfo == null)
					node._IntervalElementInfo = new Node.IntervalElementInfo(intr, node.Parent);

				node._IntervalElementInfo.Element = isMin ? Node.IntervalElementInfo.Is.Min : Node.IntervalElementInfo.Is.Max;

				// Every min/max sibling is linked in turn, so with more than one the last one
				// found is kept as the conjugate.
				foreach (PreNode c_i in node.Parent.Children) {
					if (!object.ReferenceEquals(c_i, node)) { // skip self
						AttributeCollection cAttrs = c_i.Property.Descriptor.Attributes;

						LimitsLib.Constraints.Interval.MinMaxAttribute c_attrMinMax = cAttrs.FindSingleOfBase<LimitsLib.Constraints.Interval.MinMaxAttribute>();
						if (c_attrMinMax != null) {
							bool c_isMin = c_attrMinMax._IsMin;
							bool c_isMax = c_attrMinMax._IsMax;

							if (c_isMin || c_isMax) {
								node._IntervalElementInfo._Conjugate = c_i;

								if (c_i._IntervalElementInfo == null)
									c_i._IntervalElementInfo = new Node.IntervalElementInfo(intr, node._IntervalElementInfo._IntervalNode);

								c_i._IntervalElementInfo.Element = c_isMin ? Node.IntervalElementInfo.Is.Min : Node.IntervalElementInfo.Is.Max;

								c_i._IntervalElementInfo._Conjugate = node;
							}
						}
					}
				}

				if (node._IntervalElementInfo._Conjugate == null)
					throw new PostConditionFailed("Did not find a conjugate to {0}", node);
			}

			private void clearModifiedState(PreNode node) {
				IHasModifiedState x1 = node.getValue() as IHasModifiedState;
				if (x1 != null)
					x1.IsModified = false;
			}

			private void showAll(PreNode node) {
				if (node._IntervalElementInfo != null) {
					PropertyTree.Node c = node._IntervalElementInfo._Conjugate;
				}
			}

			/// <summary>
			/// Raising hasChanged on each interval constraint value lets constraint listeners see
			/// the current values right after the rows exist.
			/// </summary>
			private void applyConstraints(PreNode node) {
				if (node == null || node.UsedLookAndFeel == null || node.UsedLookAndFeel.Property == null)
					return;

				object o = node.UsedLookAndFeel.Property.getValue();
				LimitsLib.Constraints.IIntervalConstraint ic = o as LimitsLib.Constraints.IIntervalConstraint;
				if (ic != null)
					ic.fireHasChanged();
			}

			/// <summary>
			/// Every descendant, including multi-value element nodes and their subtrees, gets the
			/// same grid row as the given node.
			/// </summary>
			private void associateChildrenWithGridProp(PreNode node) {
				foreach (PropertyTree.PreNode child_i in node.Children) {
					child_i.AssociatedGridProperty = node.AssociatedGridProperty;

					if (child_i.AssociatedMultiValues != null) {
						foreach (Node.MultiValueElement mve_i in child_i.AssociatedMultiValues) {
							mve_i.ValueNode.AssociatedGridProperty = node.AssociatedGridProperty;
							associateChildrenWithGridProp((PreNode)mve_i.ValueNode);
						}
					}

					associateChildrenWithGridProp(child_i);
				}
			}

			/// <summary>
			/// Finds a row for nodes that have none of their own. Removed nodes use their immutable
			/// container's row. Replaced nodes use the row of the end of their replacement chain,
			/// or of the container it was removed from. Containers use their top container's row.
			/// Interval elements use their interval's or conjugate's row. Each case must yield a
			/// row, otherwise AssertionFailedException or InvalidStateException is raised.
			/// </summary>
			private void associateWithGridProperty(PreNode node) {
				if (node.RemovedNodes_ != null) {
					associateChildrenWithGridProp(node);
				}

				if (node.RemovedFromNode != null) {
					node.AssociatedGridProperty = node.RemovedFromNode.AssociatedGridProperty;
					associateChildrenWithGridProp(node);
					return;
				}

				if (node.AssociatedGridProperty != null)
					return;

				// Follows ReplacedByNode to the last replacement. Chains longer than 100 steps
				// raise AssertionFailedException.
				PropertyTree.Node respNode = node.ReplacedByNode; // the node responsible for this node
				PropertyTree.Node respNode_c = respNode;
				int nloops = 0;
				while (respNode_c != null) {
					respNode = respNode_c;
					respNode_c = respNode_c.ReplacedByNode_;

					if (++nloops > 100)
						throw new AssertionFailedException("Possible cycle detected");
				}

				// basic principle: if we have a replacement node, just inherit the replacements' grid property
				if (respNode != null && respNode.RemovedFromNode_ != null) {
					node.AssociatedGridProperty = respNode.RemovedFromNode_.AssociatedGridProperty;
					if (node.AssociatedGridProperty == null)
						throw new AssertionFailedException();
					return;
				}

				// A non-leaf container uses its top container's row, which may be a category after
				// reassociateTopContainer. A leaf uses the replacement, or itself, and must
				// already have a row.
				if (node.ContainmentInheritance != null) {
					PropertyTree.Node e = respNode != null ? respNode : node;
					if (!node.ContainmentInheritance.IsLeaf) {
						// not replaced, but container holds the association
						node.AssociatedGridProperty = e.ContainmentInheritance.TopContainer.AssociatedGridProperty;
						return;
					}

					if (e.AssociatedGridProperty == null)
						throw new AssertionFailedException();
					respNode = e;
				}

				if (respNode == null && node._IntervalElementInfo != null) {
					VisualHint.SmartPropertyGrid.Property gridProp = null;

					// Collects the distinct rows of the interval node and the conjugate. Example:
					// both null raises "Cannot determine"; two different rows raise the ambiguity
					// error; one row, or the same row twice, is taken.
					Dictionary<PropertyTree.Node, VisualHint.SmartPropertyGrid.Property> check = new Dictionary<PropertyTree.Node, VisualHint.SmartPropertyGrid.Property>(); // contradictions
					List<PropertyTree.Node> otherSibling = new List<PropertyTree.Node>(){ 
								node._IntervalElementInfo._IntervalNode,
								node._IntervalElementInfo._Conjugate};
					foreach (PropertyTree.Node sib_i in otherSibling) {
						VisualHint.SmartPropertyGrid.Property sib_i_prop = sib_i.AssociatedGridProperty;
						if (sib_i_prop != null && !object.ReferenceEquals(gridProp, sib_i_prop)) {
							if (gridProp == null)
								gridProp = sib_i_prop;
							check.Add(sib_i, sib_i_prop);
						}
					}
					if (check.Count == 0)
						throw new InvalidStateException("Cannot determine associated grid property for node {0}", node);

					if (check.Count > 1) {
						StringBuilder sb = new StringBuilder();
						foreach (VisualHint.SmartPropertyGrid.Property prop_i in check.Values)
							sb.Append("\r\n" + prop_i.Name);

						throw new InvalidStateException("Found ambiguous choince for the grid property for node {0}; choices are: {1}", node, sb.ToString());
					}
					respNode = check.Keys.First<PropertyTree.Node>();
				}

				// All other nodes take the row of the node chosen above.
				node.AssociatedGridProperty = respNode.AssociatedGridProperty;

				if (node.AssociatedGridProperty == null)
					throw new AssertionFailedException();
			}
			#region Global behaviour handlers
			private void clearVisibilityRefresh(PreNode node) {
				PropertyGrid.TagInfo tag = node.AssociatedGridProperty.Tag as PropertyGrid.TagInfo;
				tag.RequireVisibilityRefreshOnModified = false;
			}

			/// <summary>
			/// A non-leaf container passes the flag on to its leaf participants. A leaf row needs a
			/// refresh when its descriptor has VisibilityRefreshOnModifiedAttribute or its
			/// companion asks for one.
			/// </summary>
			private void setVisibilityRefresh(PreNode node) {
				if (node.ContainmentInheritance != null && !node.ContainmentInheritance.IsLeaf) {
					foreach (Node node_c in node.ContainmentInheritance.AllInherited) {
						if (node_c.ContainmentInheritance.IsLeaf) {
							setVisibilityRefresh((PreNode)node_c);
						}
					}
					return;
				}

				PropertyGrid.TagInfo tag = node.AssociatedGridProperty.Tag as PropertyGrid.TagInfo;
				VisibilityRefreshOnModifiedAttribute visibilityRefreshOnModifiedAttribute = node.Property.Descriptor.Attributes.FindSingleOfBase<VisibilityRefreshOnModifiedAttribute>();
				if (visibilityRefreshOnModifiedAttribute != null) {
					tag.RequireVisibilityRefreshOnModified = true;
				}

				if (node._Companion != null && node._Companion.PropertyRequiresVisibilityRefreshOnModified())
					tag.RequireVisibilityRefreshOnModified = true;
			}


			/// <summary>
			/// Same scheme as setVisibilityRefresh, for DisplayNameRefreshOnModifiedAttribute and
			/// the companion's display-name request.
			/// </summary>
			private void setDisplayNameRefresh(PreNode node) {
				if (node.ContainmentInheritance != null && !node.ContainmentInheritance.IsLeaf) { // only relevant for leafs
					foreach (Node node_c in node.ContainmentInheritance.AllInherited) {
						if (node_c.ContainmentInheritance.IsLeaf) {
							setDisplayNameRefresh((PreNode)node_c);
						}
					}
					return;
				}

				PropertyGrid.TagInfo tag = node.AssociatedGridProperty.Tag as PropertyGrid.TagInfo;
				DisplayNameRefreshOnModifiedAttribute discriminatorMaybe = node.Property.Descriptor.Attributes.FindSingleOfBase<DisplayNameRefreshOnModifiedAttribute>();
				if (discriminatorMaybe != null) {
					tag.RequireDisplayNameRefreshOnModified = true;
				}

				if (node._Companion != null && node._Companion.PropertyRequiresDisplayNameRefreshOnModified())
					tag.RequireDisplayNameRefreshOnModified = true;
			}

			/// <summary>
			/// Climbs from the node's property through its parents to the first value implementing
			/// IHasNumericType. The climb stops after the root or a property marked
			/// DontPropagateNumericType; that property's own value still counts. Example: a value
			/// under a marked parent takes that parent's type only if the parent's value provides
			/// one. The result is also copied to the live node.
			/// </summary>
			private void setNumericTypeOverrides(PreNode node) {
				Misc.Reflection.PropertyItem prop = node.Property;
				System.Type numType = null;
				for (; prop != null; prop = prop.Parent) { // go up in the tree to find a node that sets up the (possibly inherited) override type
					object val = prop.getValue();

					Misc.TypeManipulation.IHasNumericType fx = val as Misc.TypeManipulation.IHasNumericType;
					if (fx != null) {
						numType = fx._NumericType;
						break;
					}

					if (prop.isRoot() || prop.Descriptor.Attributes.ContainsSingleOfBase<Misc.TypeManipulation.DontPropagateNumericType>())
						break;
				}

				node.NumericTypeOverride = numType;

				if (node._LiveNode != null)
					node._LiveNode.NumericTypeOverride = numType;
			}
			/// <summary>
			/// Same climb as setNumericTypeOverrides, using IHasNumberFormatter and
			/// DontPropagateNumberFormatter.
			/// </summary>
			private void setNumberFormatters(PreNode node) {
				Misc.Reflection.PropertyItem prop = node.Property;
				Misc.Text.INumberFormatter nfmt = null;
				for (; prop != null; prop = prop.Parent) { // go up in the tree to find a node that sets up the (possibly inherited) formatter
					object val = prop.getValue();

					Misc.Text.IHasNumberFormatter fx = val as Misc.Text.IHasNumberFormatter;
					if (fx != null) {
						nfmt = fx._NumberFormatter;
						break;
					}

					if (prop.isRoot() || prop.Descriptor.Attributes.ContainsSingleOfBase<Misc.Text.DontPropagateNumberFormatter>())
						break;
				}

				node.NumberFormatter = nfmt;
				if (node._LiveNode != null)
					node._LiveNode.NumberFormatter = nfmt;
			}


			/// <summary>
			/// Each interval value is registered with the tree's ConstraintHandler, which recreate
			/// and destroy release through unregisterAll.
			/// </summary>
			private void insertMinMaxCallbacks(PreNode node) {
				LimitsLib.Constraints.IInterval interval = node.getValue() as LimitsLib.Constraints.IInterval;
				if (interval == null)
					return;

				this._Tree._ConstraintHandler.register(interval);
			}


			/// <summary>
			/// Only properties carrying UpdatesConstraintOnSiblingsAttribute register sibling
			/// constraints.
			/// </summary>
			private void insertUpdateSiblingConstraintCallbacks(PreNode node) {
				LimitsLib.Attributes.UpdatesConstraintOnSiblingsAttribute attr_updateAttribute =
					node.Property.Descriptor.Attributes.FindSingleOfBase<LimitsLib.Attributes.UpdatesConstraintOnSiblingsAttribute>();
				if (attr_updateAttribute == null)
					return;

				_Tree._ConstraintHandler.registerSiblingConstraints(node);
			}

			/// <summary>
			/// Each taggable value gets a NodeTag for this node, kept as a reference root. A tag
			/// with the same node ID from the same tree already present raises
			/// InvalidStateException, and a failed add raises PostConditionFailed.
			/// </summary>
			private void insertNodeTags(PreNode node) {
				object o = node.Property.getValue();
				if (!Misc.Tagging.Tagger.isTaggable(o))
					return; // i.e. its a value type, such that tags cannot apply.

				System.Collections.Generic.IEnumerable<Misc.Tagging.Tag> tags = Misc.Tagging.Tagger.getTags(o);
				if (tags != null) {
					NodeTag<PreNode> grid_tag;
					foreach (Misc.Tagging.Tag t in tags) {
						grid_tag = (object)t as NodeTag<PreNode>;
						if (grid_tag != null && grid_tag.Node.ID == node.ID && object.ReferenceEquals(grid_tag.Node.Tree, node.Tree))
							throw new InvalidStateException("Tag of type {0} was already applied to node {1} of tree {2}",
								typeof(PreNode).Name, node.Property.getName(), node.Tree);
					}
				}

				NodeTag<PreNode> nt = new NodeTag<PreNode>(node);
				this._Tree.addReferenceRoot(nt);
				Misc.Tagging.Tagger.addTag(o, nt);
				tags = Misc.Tagging.Tagger.getTags(o);
				if (tags == null || tags.Count() == 0)
					throw new PostConditionFailed();
			}

			/// <summary>
			/// Resets the once-per-row flag used by the display name and description passes.
			/// </summary>
			private void clearProcessed(PreNode node) {
				if (node == null)
					return;
				if (node.AssociatedGridProperty == null)
					return;
				PropertyGrid.GridTag tag = node.AssociatedGridProperty.Tag as PropertyGrid.GridTag;
				if (tag == null)
					return;

				tag.IsProcessed = false;
			}

			/// <summary>
			/// Skipped for non-leaf containers, since only leaves are asked in askVisibility.
			/// </summary>
			private void clearAskVisibilityState(PreNode node) {
				if (node == null)
					return;

				if (node.ContainmentInheritance != null && !node.ContainmentInheritance.IsLeaf) {
					return;
				}

				if (node.AssociatedGridProperty == null)
					return;

				PropertyGrid.GridTag tag = node.AssociatedGridProperty.Tag as PropertyGrid.GridTag;
				if (tag == null)
					return;

				tag.IsVisible = null; // any subsequent query will recompute the visibility
			}
			private void clearAskEnabledState(PreNode node) {
				if (node == null)
					return;

				if (node.ContainmentInheritance != null && !node.ContainmentInheritance.IsLeaf) {
					return;
				}

				if (node.AssociatedGridProperty == null)
					return;

				PropertyGrid.GridTag tag = node.AssociatedGridProperty.Tag as PropertyGrid.GridTag;
				if (tag == null)
					return;

				tag.IsEnabled = null; // any subsequent query will recompute the enabled state
			}
			/// <summary>
			/// IsProcessed makes a row shared by several nodes get its name from the first node
			/// only. The name comes from the row's owning node, not necessarily from this node.
			/// </summary>
			private void refreshDisplayName(PreNode node) {
				if (node == null)
					return;
				if (node.AssociatedGridProperty == null)
					return;

				PropertyGrid.TagInfo tag = node.AssociatedGridProperty.Tag as PropertyGrid.TagInfo;
				if (tag == null)
					return;

				if (tag.IsProcessed)
					return;

				tag.IsProcessed = true;
				node.AssociatedGridProperty.DisplayName = tag.Node.UsedDescription.getDisplayName();
			}
			/// <summary>
			/// Only restorable value stores are tracked. When the stored string differs from the
			/// current one, the change is recorded in the current diff context, and the cached
			/// string then moves forward. A BeginDiffContext must be open, because CurrentContext
			/// is used.
			/// </summary>
			private void refreshCacheCurrentDiffStore(PreNode node) {
				// Example: a node seen first with value "5" has a null cache, so the change from
				// null to "5" is recorded and "5" is then cached. A later call with "5" records
				// nothing.
				string acp;
				PGDiffUndo.ValueStoreType vs = PGDiffUndo.GetValueStore(node, out acp);
				if (vs != PGDiffUndo.ValueStoreType.Restorable)
					return;

				string dp = node.DiffValueStore;

				if (dp != acp) {
					m_tree._Diff.CurrentContext.Add(new PGDiffInfo(node, dp, acp));
				}
				node.DiffValueStore = acp;
			}
			/// <summary>
			/// Same once-per-row scheme as refreshDisplayName, setting the comment to the augmented
			/// description.
			/// </summary>
			private void refreshDescription(PreNode node) {
				if (node == null)
					return;
				if (node.AssociatedGridProperty == null)
					return;

				PropertyGrid.TagInfo tag = node.AssociatedGridProperty.Tag as PropertyGrid.TagInfo;
				if (tag == null)
					return;

				if (tag.IsProcessed)
					return;

				tag.IsProcessed = true;

				string s = tag.Node.UsedDescription.GetAugmentedDescription();
				node.AssociatedGridProperty.Comment = s;
			}
			/// <summary>
			/// A state already set for the row is kept, so the first node sharing a row decides.
			/// The answer comes from isPropertyShown.
			/// </summary>
			private void askVisibility(PreNode node) {
				if (node == null)
					return;
				if (node.ContainmentInheritance != null && !node.ContainmentInheritance.IsLeaf) {
					return; // only the main nodes are ever displayed
				}

				PropertyGrid.GridTag tag = node.AssociatedGridProperty.Tag as PropertyGrid.GridTag;
				if (tag == null)
					return;

				if (tag.IsVisible != null)
					return;

				tag.IsVisible = m_tree.isPropertyShown(node.Property, node);
			}

			/// <summary>
			/// A row in the middle of a manual enable toggle is left alone. A row controlled by an
			/// enable checkbox follows its value; others ask isPropertyEnabled.
			/// </summary>
			private void askEnabled(PreNode node) {
				if (node == null)
					return;
				if (node.ContainmentInheritance != null && !node.ContainmentInheritance.IsLeaf) {
					return; // only the main nodes are ever displayed
				}

				if (node.AssociatedGridProperty == null)
					return;

				PropertyGrid.GridTag tag = node.AssociatedGridProperty.Tag as PropertyGrid.GridTag;
				if (tag == null)
					return;

				if (tag.IsEnabled != null)
					return;

				if (tag.ProcessingManualEnable)
					return; // allow ad-hoc enablement (e.g. as used for checkbox en/disable)

				if (tag.EnabledProperty != null) {
					tag.IsEnabled = (bool)tag.EnabledProperty.Value.GetValue();
					return;
				}

				tag.IsEnabled = m_tree.isPropertyEnabled(node.Property, node);
			}

			/// <summary>
			/// Shows or hides the row, then clears the state so the next refresh recomputes it and
			/// a second node on the same row does nothing.
			/// </summary>
			private void applyVisibilty(PreNode node) {
				if (node == null)
					return;
				if (node.ContainmentInheritance != null && !node.ContainmentInheritance.IsLeaf) {
					return; // only the main nodes are ever displayed
				}

				if (node.AssociatedGridProperty == null)
					return;

				PropertyGrid.GridTag tag = node.AssociatedGridProperty.Tag as PropertyGrid.GridTag;
				if (tag == null)
					return;

				if (tag.IsVisible == null)
					return;

				VisualHint.SmartPropertyGrid.PropertyEnumerator e = m_tree.pg.FindProperty(node.AssociatedGridProperty.Id);
				m_tree.pg.ShowProperty(e, tag.IsVisible.Value);

				tag.IsVisible = null; // recompute on next query
			}

			/// <summary>
			/// Same as applyVisibilty for the enabled state. A row under manual toggling is skipped
			/// and keeps its cached state.
			/// </summary>
			private void applyEnabled(PreNode node) {
				if (node == null)
					return;
				if (node.ContainmentInheritance != null && !node.ContainmentInheritance.IsLeaf) {
					return; // only the main nodes are ever displayed
				}

				if (node.AssociatedGridProperty == null)
					return;

				PropertyGrid.GridTag tag = node.AssociatedGridProperty.Tag as PropertyGrid.GridTag;
				if (tag == null)
					return;

				if (tag.IsEnabled == null)
					return;

				if (tag.ProcessingManualEnable)
					return; // allow ad-hoc enablement (e.g. as used for checkbox en/disable)

				VisualHint.SmartPropertyGrid.PropertyEnumerator e = m_tree.pg.FindProperty(node.AssociatedGridProperty.Id);
				m_tree.pg.EnableProperty(e, tag.IsEnabled.Value);

				tag.IsEnabled = null; // recompute on next query
			}
			/// <summary>
			/// for unit test code review
			/// </summary>
			private void showVisibility(PreNode node) {
				if (node == null)
					return;

				if (node.AssociatedGridProperty == null)
					return;

				PropertyGrid.GridTag tag = node.AssociatedGridProperty.Tag as PropertyGrid.GridTag;
				if (tag == null)
					return;

				this.m_tree.pg.FindProperty(node.AssociatedGridProperty.Id);
			}

			/// <summary>
			/// for unit test code review
			/// </summary>
			private void showEnabledState(PreNode node) {
				if (node == null)
					return;

				if (node.AssociatedGridProperty == null)
					return;

				PropertyGrid.GridTag tag = node.AssociatedGridProperty.Tag as PropertyGrid.GridTag;
				if (tag == null)
					return;

				this.m_tree.pg.FindProperty(node.AssociatedGridProperty.Id);
			}
			#endregion Global behaviour handlers
		}
		#endregion
		#region +NodeWalkers

		/// <summary>
		/// Carries the tree and the task set for walks over node trees, not over the flat node set.
		/// </summary>
		public class NodeWalker {
			private readonly PropertyTree m_tree;
			public PropertyTree _Tree {
				get {
					return this.m_tree;
				}

			}

			public NodeWalker(PropertyTree tree) {
				this.m_tree = tree;
			}

			public enum Task : int {
				InsertConstraintHandlers,
				Show
			}
		}

		/// <summary>
		/// Pre-order walks over typed node trees starting from a list of roots.
		/// </summary>
		public class NodeWalker<T> : PropertyTree.NodeWalker where T : PropertyTree.Node<T> {
			private readonly System.Collections.Generic.IEnumerable<T> m_rootNodes;
			public NodeWalker(PropertyTree tree, System.Collections.Generic.IEnumerable<T> rootNodes)
				: base(tree) {
				this.m_rootNodes = rootNodes;
			}

			public delegate void PropertyHandler(int level, PropertyTree.Node node);

			#region Helper Handlers
			private void show(int level, PropertyTree.Node node) {
				string name = (node is PropertyTree.PreNode) ? ((PropertyTree.PreNode)node).getReplacedPath() : node.getName();
				if (!node.isLeaf())
					return;
				if (node.getValue() != null) {
					string temp = "==" + node.getValue().ToString();
				}
			}

			/// <summary>
			/// Registers each interval-constrained value with the tree's ConstraintHandler and
			/// notifies the value that a handler was added.
			/// </summary>
			private void insertConstraintHandlers(int level, PropertyTree.Node node) {
				object o = node.getValue();
				if (o == null)
					return;

				LimitsLib.Constraints.IIntervalConstrained icd = o as LimitsLib.Constraints.IIntervalConstrained;
				if (icd == null)
					return;

				this._Tree._ConstraintHandler.register(icd);
				icd.diagnostics_EventHandlerAdded();
			}
			#endregion

			/// <summary>
			/// The handler runs on a node before its children.
			/// </summary>
			private void walk(int level, PropertyTree.Node<T> node, PropertyHandler handler) {
				handler(level, node);
				foreach (T child in node.Children) {
					Node<T> cNode = child as Node<T>;
					this.walk(level + 1, cNode, handler);
				}
			}

			public void walk(PropertyHandler handler) {
				foreach (T rootNode_i in this.m_rootNodes) {
					PropertyTree.Node<T> node = rootNode_i as PropertyTree.Node<T>;
					this.walk(0, node, handler);
				}
			}

			private void walkAdd(System.Collections.Generic.List<T> nodes, PropertyTree.Node<T> node) {
				nodes.Add((T)node);
				foreach (T child_i in node.Children) {
					PropertyTree.Node<T> cNode = child_i as PropertyTree.Node<T>;
					this.walkAdd(nodes, cNode);
				}
			}

			/// <summary>
			/// Appends every node under each root in pre-order. createRoot uses this to fill the
			/// tree's node set.
			/// </summary>
			public void getAllNodes(System.Collections.Generic.List<T> nodes) {
				foreach (T rootNode_i in this.m_rootNodes) {
					this.walkAdd(nodes, rootNode_i);
				}
			}
			#region Walkers
			/// <summary>
			/// An unknown task raises IllegalDefaultCase.
			/// </summary>
			public void walk(NodeWalker.Task task) {
				switch (task) {
					case PropertyTree.NodeWalker.Task.InsertConstraintHandlers:
						this.walk(new PropertyHandler(this.insertConstraintHandlers));
						break;
					case PropertyTree.NodeWalker.Task.Show:
						this.walk(new PropertyHandler(this.show));
						break;
					default:
						throw new IllegalDefaultCase(typeof(PropertyTree.NodeWalker.Task), task);
				}
			}

			#endregion
		}
		#endregion
		#region concrete node implementations
		/// <summary>
		/// Creates a grid row and a PropertyNode for every child PreNode. Because each child is
		/// built through this constructor, the whole subtree is created depth-first.
		/// </summary>
		public class PropertyNode : LiveNode {
			public PropertyNode(PreNode preNode, VisualHint.SmartPropertyGrid.PropertyEnumerator gridNode, string path)
				: base(preNode, gridNode, path) {
				this.ReplacedNode_ = preNode.ReplacedNode_;
				this.ReplacedByNode_ = preNode.ReplacedByNode_;

				foreach (PreNode c_preNode in preNode.Children) {
					c_preNode.Property.getValue();

					// The PropertyMap key for parent row and node gives a stable ID. The created
					// row must map back to the same key, otherwise PostConditionFailed is raised.
					PropertyMap.PropertyKey key = PropertyMap.createKey(gridNode, c_preNode);
					VisualHint.SmartPropertyGrid.PropertyEnumerator newPropEnum = this.Tree.addPNode(c_preNode, gridNode, (int)Map.getID(key));
					if (PropertyMap.getKey(newPropEnum) != (string)key)
						throw new PostConditionFailed();

					PropertyTree.PropertyNode newPropNode = new PropertyNode(c_preNode, newPropEnum, (string)key);

					// preNode._LiveNode was set to this node by the base constructor, so each
					// child's Parent is the node being built.
					newPropNode.Parent = preNode._LiveNode;
					((PropertyGrid.TagInfo)newPropEnum.Property.Tag).Node = newPropNode; // maintains bidirectionality

					this.Children.Add(newPropNode);
				}
			}
		}

		/// <summary>
		/// Category rows in the live tree. A root-object category has no parent, and a sub-category
		/// hangs under its root category.
		/// </summary>
		public class CategoryNode : LiveNode {

			public CategoryNode(PropertyTree.CategoryNode parent, VisualHint.SmartPropertyGrid.PropertyEnumerator categoryProp, string path)
				: base(parent.Tree, categoryProp, path) {
				this.Parent = parent;
			}
			public CategoryNode(PropertyTree tree, VisualHint.SmartPropertyGrid.PropertyEnumerator categoryProp, string path)
				: base(tree, categoryProp, path) {
				this.Parent = null;
			}
		}
		#endregion
	}
}
