// Stand-in for VisualHint Smart PropertyGrid.NET (not served): one row of the grid (a category or a
// property) with its values. The main value is the one shown; further values are kept under keys
// (016's range keeps its right end under "maxrange").
using System;
using System.Collections.Generic;
using System.Drawing;

namespace VisualHint.SmartPropertyGrid
{
    public class Property
    {
        internal readonly List<Property> m_children = new List<Property>();
        readonly Dictionary<object, PropertyValue> m_values = new Dictionary<object, PropertyValue>();
        Font m_font;
        Color m_foreColor = Color.Empty;
        PropertyFeel m_feel;

        internal Property(PropertyGrid grid, Property parent, int id, string displayName, bool isCategory)
        {
            ParentGrid = grid; ParentProperty = parent; Id = id; DisplayName = displayName; IsCategory = isCategory;
            Name = displayName; Visible = true; Enabled = true; Expanded = true; ImageIndex = -1; HeightMultiplier = 1;
        }

        public PropertyGrid ParentGrid { get; private set; }
        public Property ParentProperty { get; internal set; }
        public int Id { get; private set; }
        public string Name { get; internal set; }
        public string DisplayName { get; set; }
        public string Comment { get; set; }
        public object Tag { get; set; }
        public bool IsCategory { get; private set; }
        public bool Visible { get; internal set; }
        public bool Enabled { get; internal set; }
        public bool Expanded { get; internal set; }
        public int ImageIndex { get; set; }
        public int HeightMultiplier { get; set; }
        /// <summary>True: the user may enable and disable the row (see PropertyGrid.SetManuallyDisabled).</summary>
        public bool CanBeDisabledManually { get; internal set; }
        /// <summary>Place among the displayed rows, as a caller last numbered them.</summary>
        public int DisplayedAtPosition { get; set; }

        public Font Font { get { return m_font ?? ParentGrid.Font; } set { m_font = value; ParentGrid.Invalidate(); } }
        public Color ForeColor { get { return m_foreColor.IsEmpty ? ParentGrid.ForeColor : m_foreColor; } set { m_foreColor = value; ParentGrid.Invalidate(); } }

        /// <summary>The main value (null for a category).</summary>
        public PropertyValue Value { get; internal set; }

        public PropertyValue GetValue(object key)
        {
            PropertyValue v;
            return key == null ? Value : m_values.TryGetValue(key, out v) ? v : null;
        }

        public object[] GetValueKeys() { return new List<object>(m_values.Keys).ToArray(); }

        /// <summary>Adds a further value, read from the property propertyName of owner.</summary>
        public PropertyValue AddValue(object key, object owner, string propertyName, Attribute[] attributes)
        {
            PropertyValue v = new PropertyValue(this, owner, propertyName, attributes);
            m_values[key] = v;
            return v;
        }

        /// <summary>The feel (in-place editor) of the main value; the grid's default one unless set.</summary>
        public PropertyFeel Feel
        {
            get { return m_feel ?? (Value == null ? null : Value.Feel); }
            set { m_feel = value; }
        }

        public PropertyLook Look
        {
            get { return Value == null ? null : Value.Look; }
            set { if (Value != null) Value.Look = value; }
        }

        public Rectangle GetLabelTextRect(Rectangle itemRect, PropertyEnumerator propEnum)
        {
            int left = ParentGrid.LabelIndent(propEnum.Depth + 1);
            return new Rectangle(itemRect.X + left, itemRect.Y, Math.Max(0, ParentGrid.LabelColumnWidth - left), itemRect.Height);
        }

        public Rectangle GetSignRect(Rectangle itemRect, PropertyEnumerator propEnum)
        {
            int size = Math.Min(9, itemRect.Height - 2);
            int x = itemRect.X + ParentGrid.LabelIndent(propEnum.Depth) + (PropertyGrid.IndentWidth - size) / 2;
            return new Rectangle(x, itemRect.Y + (itemRect.Height - size) / 2, size, size);
        }

        internal PropertySiblingEnumerator Siblings()
        {
            List<Property> list = ParentProperty == null ? ParentGrid.m_roots : ParentProperty.m_children;
            return new PropertySiblingEnumerator(ParentGrid, list, list.IndexOf(this));
        }

        internal void AddDeep(List<Property> list, bool visibleOnly)
        {
            if (visibleOnly && !Visible)
                return;
            list.Add(this);
            if (!visibleOnly || Expanded)
                foreach (Property c in m_children)
                    c.AddDeep(list, visibleOnly);
        }

        public override string ToString() { return DisplayName; }
    }
}
