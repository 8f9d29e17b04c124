// Stand-in for VisualHint Smart PropertyGrid.NET (not served): cursors over the grid's rows. An enumerator
// walks a sequence of rows (siblings, a whole subtree, or its visible rows); RightBound is the place past
// its end, and two enumerators are equal when they stand on the same row.
using System;
using System.Collections.Generic;

namespace VisualHint.SmartPropertyGrid
{
    public class PropertyEnumerator : ICloneable
    {
        internal List<Property> m_items;
        internal int m_index;
        internal readonly PropertyGrid m_grid;

        internal PropertyEnumerator(PropertyGrid grid, List<Property> items, int index)
        {
            m_grid = grid; m_items = items; m_index = index;
        }

        internal static PropertyEnumerator At(PropertyGrid grid, Property p)
        {
            return new PropertyEnumerator(grid, new List<Property> { p }, p == null ? 1 : 0);
        }

        /// <summary>The row it stands on; null past either end.</summary>
        public Property Property { get { return m_index >= 0 && m_index < m_items.Count ? m_items[m_index] : null; } }

        public PropertyEnumerator RightBound { get { return new PropertyEnumerator(m_grid, m_items, m_items.Count); } }
        public PropertyEnumerator LeftBound { get { return new PropertyEnumerator(m_grid, m_items, -1); } }

        public PropertyEnumerator MoveNext() { if (m_index < m_items.Count) m_index++; return this; }
        public PropertyEnumerator MovePrev() { if (m_index >= 0) m_index--; return this; }
        public PropertyEnumerator MoveFirst() { m_index = 0; return this; }
        public PropertyEnumerator MoveToRightBound() { m_index = m_items.Count; return this; }

        public bool HasParent { get { return Property != null && Property.ParentProperty != null; } }

        /// <summary>Moves onto the parent row, among the parent's siblings.</summary>
        public PropertyEnumerator MoveParent()
        {
            Property parent = Property == null ? null : Property.ParentProperty;
            if (parent != null)
            {
                PropertyEnumerator e = parent.Siblings();
                m_items = e.m_items;
                m_index = e.m_index;
            }
            return this;
        }

        /// <summary>The same row in the categorized layout (the only layout here).</summary>
        public PropertyEnumerator CategorizedPropertyEnumerator { get { return (PropertyEnumerator)Clone(); } }

        /// <summary>The parent row; its Property is null for a root row.</summary>
        public PropertyEnumerator Parent
        {
            get
            {
                Property p = Property;
                return p == null || p.ParentProperty == null ? At(m_grid, null) : p.ParentProperty.Siblings();
            }
        }

        /// <summary>The first child of this row (RightBound of an empty sequence when it has none).</summary>
        public PropertyEnumerator Children
        {
            get
            {
                Property p = Property;
                return new PropertySiblingEnumerator(m_grid, p == null ? new List<Property>() : p.m_children, 0);
            }
        }

        /// <summary>Number of rows in the sequence it walks.</summary>
        public int Count { get { return m_items.Count; } }

        public bool HasChildren { get { return Property != null && Property.m_children.Count > 0; } }

        public int Depth { get { int d = 0; for (Property p = Property; p != null && p.ParentProperty != null; p = p.ParentProperty) d++; return d; } }

        /// <summary>This row, the rows after it among its siblings, and all rows under them, depth first.</summary>
        public PropertyEnumerator GetDeepEnumerator()
        {
            List<Property> list = new List<Property>();
            PropertyEnumerator s = GetSiblingEnumerator();
            if (Property != null)
                for (int i = s.m_index; i < s.m_items.Count; i++)
                    s.m_items[i].AddDeep(list, false);
            return new PropertyDeepEnumerator(m_grid, list, 0);
        }

        /// <summary>Like GetDeepEnumerator, the rows that show: visible, and under expanded parents only.</summary>
        public PropertyVisibleDeepEnumerator GetVisibleDeepEnumerator()
        {
            List<Property> list = new List<Property>();
            PropertyEnumerator s = GetSiblingEnumerator();
            if (Property != null)
                for (int i = s.m_index; i < s.m_items.Count; i++)
                    s.m_items[i].AddDeep(list, true);
            return new PropertyVisibleDeepEnumerator(m_grid, list, 0);
        }

        /// <summary>This row among its siblings (whatever sequence this enumerator walks).</summary>
        public PropertySiblingEnumerator GetSiblingEnumerator()
        {
            return Property != null ? Property.Siblings() : new PropertySiblingEnumerator(m_grid, m_items, m_index);
        }

        /// <summary>The visible rows among this row's siblings, from this row on.</summary>
        public PropertySiblingEnumerator GetVisibleSiblingEnumerator()
        {
            List<Property> list = new List<Property>();
            PropertyEnumerator s = GetSiblingEnumerator();
            for (int i = Math.Max(0, s.m_index); i < s.m_items.Count; i++)
                if (s.m_items[i].Visible)
                    list.Add(s.m_items[i]);
            return new PropertySiblingEnumerator(m_grid, list, 0);
        }

        public object Clone() { return MemberwiseClone(); }

        public override bool Equals(object obj)
        {
            PropertyEnumerator e = obj as PropertyEnumerator;
            return !ReferenceEquals(e, null) && e.Property == Property && (Property != null || e.m_index == m_index && e.m_items == m_items);
        }
        public override int GetHashCode() { return Property == null ? 0 : Property.GetHashCode(); }
        public static bool operator ==(PropertyEnumerator a, PropertyEnumerator b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }
        public static bool operator !=(PropertyEnumerator a, PropertyEnumerator b) { return !(a == b); }
    }

    public class PropertyDeepEnumerator : PropertyEnumerator
    {
        internal PropertyDeepEnumerator(PropertyGrid grid, List<Property> items, int index) : base(grid, items, index) { }
    }

    public class PropertySiblingEnumerator : PropertyEnumerator
    {
        internal PropertySiblingEnumerator(PropertyGrid grid, List<Property> items, int index) : base(grid, items, index) { }
    }

    public class PropertyVisibleDeepEnumerator : PropertyEnumerator
    {
        internal PropertyVisibleDeepEnumerator(PropertyGrid grid, List<Property> items, int index) : base(grid, items, index) { }
    }
}
