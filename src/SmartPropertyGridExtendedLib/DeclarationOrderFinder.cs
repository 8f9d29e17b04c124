/*
 * Numbers every browsable property reachable by reflection from a set of root objects, then writes
 * those numbers onto the matching PropertyGrid rows as their declaration order ID.
 * MarkExecutionOrder calls Find to build a flat list from one shared counter, then calls Assign.
 * Assign walks the grid rows and looks each row's node up in that list by owner, name, type and
 * the whole parent chain. Rows with no match get -1.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Misc.Reflection;
using VisualHint.SmartPropertyGrid;
using Misc;

namespace SmartPropertyGridExtendedLib
{
    class DeclarationOrderFinder
    {
        /// <summary>
        /// Adds prop, then recurses into each child. GetChildren numbers all of prop's children
        /// before any grandchild, so siblings get consecutive indexes while the list itself is
        /// depth-first. For example, with root 0 and property A = 1 whose children are A1 and A2,
        /// A1 = 2 and A2 = 3, and A1's own child gets 4 though it sits between A1 and A2 in the
        /// list.
        /// </summary>
        void FindRecurse(List<PropertyInfoItem> propList, PropertyInfoItem prop, ref int index)
        {
            propList.Add(prop);
            List<PropertyInfoItem> children = new List<PropertyInfoItem>(prop.GetChildren(ref index));
            for (int i = 0; i < children.Count; i++)
            {
                FindRecurse(propList, children[i], ref index);
            }
        }

        List<PropertyInfoItem> Find(List<IGridRootObject> igrs)
        {
            List<PropertyInfoItem> propList = new List<PropertyInfoItem>();
            int index = 0;
            for (int i = 0; i < igrs.Count; i++)
            {
                // Each root object gets an entry with no PropertyInfo and no parent; root category
                // rows match this entry, and GetChildren is never called on it.
                PropertyInfoItem rootItem = new PropertyInfoItem(igrs[i], null, index++, null);
                propList.Add(rootItem);
                PropertyInfo[] pinfos = PropertyFilter.GetProps(igrs[i]);
                for (int j = 0; j < pinfos.Length; j++)
                {
                    PropertyInfoItem item = new PropertyInfoItem(igrs[i], pinfos[j], index++, rootItem);
                    FindRecurse(propList, item, ref index);
                }
            }
            return propList;
        }

        bool CompareItem(PropertyInfoItem infoItem, PropertyItem descrItem)
        {
            PropertyInfo info = infoItem._Info;
            System.ComponentModel.PropertyDescriptor descr = descrItem.Descriptor;

            if (!object.ReferenceEquals(infoItem._Owner, descrItem.Owner))
            {
                return false;
            }

            if (infoItem._Info == null)
            {
                // An entry without PropertyInfo is a root entry and matches only an item that has
                // no descriptor either.
                return null == descrItem.Descriptor;
            }

            if (info.Name != descr.Name) return false;
            if (info.PropertyType != descr.PropertyType) return false;
            if (info.DeclaringType != descr.ComponentType) return false;

            bool infoParentNull = (infoItem._Parent == null);
            bool descrParentNull = (descrItem.Parent == null);

            // Requiring both parents to be null or both set keeps ComparePath's parallel walk in
            // step: whenever the entry has a parent, the item has one too.
            if (infoParentNull != descrParentNull) return false;

            return true;
        }

        bool ComparePath(PropertyInfoItem infoItem, PropertyItem descrItem)
        {
            if (!CompareItem(infoItem, descrItem)) return false;
            while (infoItem._Parent != null)
            {
                infoItem = infoItem._Parent;
                descrItem = descrItem.Parent;
                if (!CompareItem(infoItem, descrItem)) return false;
            }
            return true;
        }

        /// <summary>
        /// Linear search that returns the list position of the first entry whose whole path
        /// matches, or -1; Assign calls it once per grid row.
        /// </summary>
        int FindProperty(List<PropertyInfoItem> propList, PropertyItem prop)
        {
            for (int i = 0; i < propList.Count; i++)
            {
                PropertyInfoItem pitem = propList[i];
                if (ComparePath(pitem, prop))
                {
                    return i;
                }
            }
            return -1;
        }

        void Assign(PropertyGrid pg, List<PropertyInfoItem> propList)
        {
            var pe = pg.FirstProperty;
            while (pe != pe.RightBound)
            {
                int id = -1;
                PropertyGrid.GridTag ptag = pe.Property.Tag as PropertyGrid.GridTag;
                PropertyGrid.TagInfo tinfo = ptag as PropertyGrid.TagInfo;
                PropertyTree.Node pnode = tinfo != null ? tinfo.Node : null;

                if (pnode != null && pnode.ReplacedNode_ != null)
                {
                    pnode = pnode.ReplacedNode_;
                }

                PropertyItem pitem = pnode != null ? pnode.Property : null;
                if (pitem != null)
                {
                    int index = FindProperty(propList, pnode.Property);
                    if (index >= 0)
                    {
                        // The declaration index is stored, not the list position; the two differ
                        // once a property has grandchildren.
                        id = propList[index]._DeclarationIndex;
                    }
                }

                if (id < 0)
                {
                    PropertyGrid.RootObjectCategoryTag rtag = ptag as PropertyGrid.RootObjectCategoryTag;
                    if (rtag != null)
                    {
                        // A root category row has no node property, so an item is built from its
                        // root object to find the matching root entry.
                        PropertyItem pi = new PropertyItem(rtag.RootObject);
                        int index = FindProperty(propList, pi);

                        if (index >= 0)
                        {
                            id = propList[index]._DeclarationIndex;
                        }
                    }
                }

                ptag._DeclarationOrderID = id;
                pe.MoveNext();
            }
        }

        public void MarkExecutionOrder(PropertyGrid pg, List<IGridRootObject> igrs)
        {
            // gather actual data from igrs
            List<PropertyInfoItem> propList = Find(igrs);

            // assign the relevant _DeclarationOrderID's to the PropertyGridItem
            Assign(pg, propList);
        }
    }
}
