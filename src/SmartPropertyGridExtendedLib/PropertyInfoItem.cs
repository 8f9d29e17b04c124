/*
 * One node of a reflected property tree: the object that owns the property, its PropertyInfo (null
 * for a root entry), its parent entry and a declaration index.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SmartPropertyGridExtendedLib
{
    class PropertyInfoItem
    {
        public readonly object _Owner;
        public readonly PropertyInfo _Info;
        public readonly PropertyInfoItem _Parent;
        public int _DeclarationIndex;


        public PropertyInfoItem(object owner, PropertyInfo info, int declarationIndex, PropertyInfoItem parent)
        {
            this._Owner = owner;
            this._Info = info;
            this._DeclarationIndex = declarationIndex;
            this._Parent = parent;
        }

        /// <summary>
        /// returns the child items (properties) of this instance. Also generates the child items that
        /// are accessible from "underneath".
        /// </summary>
        /// <returns></returns>
        public List<PropertyInfoItem> GetChildren(ref int index)
        {
            // Reads the property's current value through its getter, so _Info must not be null.
            // Each child's owner is that value, and a null or simple value gives no children. Each
            // child takes the next number from the shared counter.
            object val = _Info.GetValue(this._Owner, null);
            PropertyInfo[] cinfos = PropertyFilter.GetProps(val);
            List<PropertyInfoItem> children = new List<PropertyInfoItem>(cinfos.Length);
            for (int i = 0; i < cinfos.Length; i++)
            {
                children.Add(new PropertyInfoItem(val, cinfos[i], index++, this));
            }
            return children;
        }
    }
}
