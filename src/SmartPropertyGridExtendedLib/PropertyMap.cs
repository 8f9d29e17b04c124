/*
 * Assigns integer IDs to property-grid categories and properties, keyed by dotted label paths, and
 * builds category nodes in a grid on demand. One counter feeds both the property map and the
 * category map, so no ID is shared between them, and a reverse map turns a category ID back into
 * its path. The static helpers build paths by walking up a property tree. getSubCategory and
 * getRootCategory look a path up and reuse the grid node with that ID, or else take a fresh ID and
 * append a new category node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using Misc;

using Nms = Selmerix;

using Env = Environment.SeriesV;
using L = Environment.SeriesV.Localization;

using Selmerix.Localization;

using Utils = SmartPropertyGridExtendedLib.Utilities.Helpers;
using GridItemLabel = SmartPropertyGridExtendedLib.PropertyGrid.GridItemLabel;

namespace SmartPropertyGridExtendedLib {

    public class PropertyMap {

        readonly CategoryKey m_catPathDflt = new CategoryKey("Misc");

        public struct CategoryID {
            public readonly int ID;
            public CategoryID(int id) { ID = id; }
            public static explicit operator CategoryID(int id) { return new CategoryID(id); }
            public static implicit operator int(CategoryID id) { return id.ID; }
            public override string ToString() { return string.Format("CatergoryID{0}", ID); }
        }

        public struct PropertyID {
            public readonly int ID;
            public PropertyID(int id) { ID = id; }
            public static explicit operator PropertyID(int id) { return new PropertyID(id); }
            public static implicit operator int(PropertyID id) { return id.ID; }
            public override string ToString() { return string.Format("PropertyID{0}", ID); }
        }

        /// <summary>
        /// Keys wrap a plain string and convert back to it implicitly, so they index the
        /// string-keyed dictionaries below by their path text, not by reference.
        /// </summary>
        public class PropertyKey {
            readonly string m_path;
            public PropertyKey(string path) { m_path = path; }
            public override string ToString() { return m_path; }
            public static implicit operator string(PropertyKey path) { return path.m_path; }
        }

        public class CategoryKey {
            readonly string m_path;
            public CategoryKey(string path) { m_path = path; }
            public override string ToString() { return m_path; }
            public static explicit operator CategoryKey(string path) { return new CategoryKey(path); }
            public static implicit operator string(CategoryKey path) { return path.m_path; }
        }

        private int m_id;

        /// <summary>
        /// Post-increment: with m_id at 5 this returns 5 and leaves 6, which GetNextAvailableID
        /// then reports without consuming it.
        /// </summary>
        public int NextID() { return m_id++; }
        public int GetNextAvailableID() { return m_id; }

        public void SetNextAvailableID(int id) { m_id = id; }


        public void show() {
            foreach (KeyValuePair<string, PropertyID> pair in m_propertyMap) {
            }
            foreach (KeyValuePair<string, PropertyID> pair in m_propertyMap) {
            }
        }

        /// <summary>
        /// Collects the labels of p and its ancestors that carry a CategoryTag, root first,
        /// skipping non-category levels. For a property X under category B under category A the
        /// result is A.B; if p is itself category B, the result is also A.B.
        /// </summary>
        private static string getCategoryPath(PropertyEnumerator p) {

            string path = "";

            if (p.Property.Tag is PropertyGrid.CategoryTag) {
                path = getSubKey(p);
            }

            while (p.HasParent) { // walk up tree until root

                p = p.Parent;

                if (p.Property.Tag is PropertyGrid.CategoryTag) {
                    path = (path.Length == 0) ? getSubKey(p) : getSubKey(p) + "." + path;
                }
            }

            return path;
        }

        /// <summary>
        /// Prepends each parent's Path: for node c with parents b then a, the result is a.b.c.
        /// Unlike the enumerator overload, the node's own Path is always included.
        /// </summary>
        private static string getCategoryPath(PropertyTree.CategoryNode node) {

            string path = node.Path;

            PropertyTree.LiveNode n = node;
            while (n.Parent != null) {
                path = n.Parent.Path + "." + path;
                n = n.Parent;
            }

            return path;
        }

        private static string getSubKey(PropertyEnumerator p) {
            var tag = p.Property.Tag as PropertyGrid.GridTag;
            // A node with no GridTag yields the literal text (null key) rather than failing.
            return (tag == null) ? "(null key)" : (string)tag.Label;
        }

        private static string getSubKey(PropertyTree.Node node) {
            return new GridItemLabel(node.Property).Label;
        }

        /// <summary>
        /// A category's key is its own label alone, while a property's key is the path of its
        /// category ancestors plus its label.
        /// </summary>
        public static string getKey(PropertyEnumerator p) {
            var key = getSubKey(p);
            if (p.Property.Tag is PropertyGrid.CategoryTag) {
                return key;
            } else {
                return getCategoryPath(p) + "." + key;
            }
        }

        public static PropertyKey createKey(PropertyEnumerator parent, PropertyTree.Node node) {
            var key = getCategoryPath(parent) + "." + getSubKey(node);
            return new PropertyKey(key);
        }

        public static CategoryKey createKey(PropertyTree.CategoryNode parent, System.ComponentModel.CategoryAttribute catAttr) {
            return new CategoryKey(getCategoryPath(parent) + "." + Utils.GetCategoryDisplayName(catAttr));
        }

        readonly Dictionary<string, PropertyID> m_propertyMap = new Dictionary<string, PropertyID>();
        readonly Dictionary<string, CategoryID> m_categoryMap = new Dictionary<string, CategoryID>();
        readonly Dictionary<int, string> m_categoryForID = new Dictionary<int, string>();


        public CategoryAttribute getCategory(CategoryID catID) {
            // Throws KeyNotFoundException for an ID never registered through getID(CategoryKey),
            // including any property ID.
            return new CategoryAttribute(m_categoryForID[catID]);
        }

        /// <summary>
        /// Lookup only: an unknown path throws KeyNotFoundException, whereas getID registers it.
        /// </summary>
        public int this[string path] { get { return m_propertyMap[path]; } }

        public PropertyID getID(PropertyKey path) {
            if (m_propertyMap.ContainsKey(path)) {
                return m_propertyMap[path];
            } else {
                var id = (PropertyID)NextID();
                m_propertyMap.Add(path, id);
                return id;
            }
        }

        public CategoryID getID(CategoryKey path) {
            if (path == null) path = m_catPathDflt;
            if (m_categoryMap.ContainsKey(path)) {
                return m_categoryMap[path];
            } else {
                var id = (CategoryID)NextID();
                // A new category is written to both maps so that getCategory can later turn its ID
                // back into the path.
                m_categoryMap.Add(path, id);
                m_categoryForID.Add(id, path);
                return id;
            }
        }

        /// <param name="catAttr">
        /// Null is OK, in which case just makes a subcat for the label "Misc".
        /// </param>
        public PropertyEnumerator getSubCategory
            (CategoryAttribute catAttr, PropertyEnumerator underCategory) {

            string catAttrDisplayName = (catAttr != null)
                ? Utils.GetCategoryDisplayName(catAttr)
                : m_catPathDflt;

            // With MarkUntranslated off, a leading backtick is dropped before the name is used,
            // both in the path and as the displayed label.
            if (L.MarkUntranslated.Off
                && catAttrDisplayName.StartsWith("`")) {
                catAttrDisplayName = catAttrDisplayName.Substring(1);
            }

            var path = Utils.getPropertyPath(underCategory); // for the parent
            path += "." + catAttrDisplayName;

            var tag = underCategory.Property.Tag as PropertyGrid.CategoryTag;
            var grid = (PropertyGrid)underCategory.Property.ParentGrid;
            int catID;

            // Reuses the existing node for this path: FindProperty locates it by the ID it was
            // appended with, so a second request for Misc under the same parent returns the first
            // node instead of adding a twin.
            if (m_categoryMap.ContainsKey(path)) {
                catID = m_categoryMap[path];
                return grid.FindProperty(catID);
            } else {
                catID = getID(new CategoryKey(path));
                var pe = grid.AppendSubCategory(underCategory, catID, catAttrDisplayName);
                // The new tag keeps the parent's CategoryTag, which is null if the parent carries
                // some other tag type.
                pe.Property.Tag = new PropertyGrid.CategoryTag(pe.Property, Msg.F(Str.R0.Dflt, (Name)catAttrDisplayName), tag, new PropertyGrid.GridItemLabel(catAttr) );
                return pe;
            }
        }

        /// <remarks>
        /// Sets properties
        ///                 Category/Title
        /// If the root category already exists, it is reused.
        /// </remarks>
        public PropertyEnumerator getRootCategory(IGridRootObject rootObject, PropertyGrid pg, bool exists) {

            // The key uses the English title while the node shows the translated one, so the key
            // does not change with the UI language.
            var root = new CategoryKey(rootObject.GridRootObjectCategoryTitle.ToEnglishString());
            PropertyGrid.RootCategoryTag catTag = null;
            PropertyEnumerator eRoot = null; // pe

            if (m_categoryMap.ContainsKey(root)) {
                // this root already exists, get it
                var id = m_categoryMap[root];
                eRoot = pg.FindProperty(id);
                // An existing root node must carry a RootCategoryTag, or this cast throws
                // InvalidCastException.
                catTag = (PropertyGrid.RootCategoryTag)eRoot.Property.Tag;
            } else {
                // create the root
                var id = getID(root);
                var title = rootObject.GridRootObjectCategoryTitle;
                var displayName = title.ToTranslatedString();
                eRoot = pg.AppendRootCategory(id, displayName);
                catTag = new PropertyGrid.RootCategoryTag(eRoot.Property, title);
                var s = catTag.Title.ToTranslatedString();
                eRoot.Property.DisplayName = s;
                eRoot.Property.Tag = catTag;
            }

            // Each root object gets its own category, keyed by the label of its tag.
            var labelTag = new PropertyGrid.RootObjectCategoryTag(null, rootObject, catTag);
            // The key is the root key with the label appended directly, with no dot between them.
            var rootObjKey = new CategoryKey(root + (string)labelTag.Label);
            // A repeated key is allowed only when the caller says the object already exists;
            // otherwise InvalidStateException is thrown. With exists true, the node is looked up
            // by ID instead of being appended.
            if (m_categoryMap.ContainsKey(rootObjKey) && !exists) {
                throw new Misc.Exceptions.InvalidStateException();
            }
            var rootObjID = getID(rootObjKey);
            if (exists) {
                return pg.FindProperty(rootObjID);
            }
            var peRootObj = pg.AppendSubCategory(eRoot, rootObjID, rootObjKey);
            peRootObj.Property.Tag = new PropertyGrid.RootObjectCategoryTag(peRootObj.Property, rootObject, catTag);
            peRootObj.Property.DisplayName = rootObject.ObjectDisplayName;

            // add ref for later
            ((PropertyGrid.RootCategoryTag)eRoot.Property.Tag)._RootObjects.Add(rootObject);

            return peRootObj;
        }
    }
}
