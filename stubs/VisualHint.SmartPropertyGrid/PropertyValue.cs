// Stand-in for VisualHint Smart PropertyGrid.NET (not served): the value of a row. It is either read from
// and written to a property of an object (through its PropertyDescriptor), or kept by the grid itself
// (a "managed" value). It converts the value to and from the string shown, and checks a new value
// against its validator before it is set.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace VisualHint.SmartPropertyGrid
{
    public class PropertyValue
    {
        public enum DrawValueIn { Grid, InPlaceControl }

        /// <summary>The outcome of setting a value; the names pair up (Valid = VVR_PreviousValueRestored ...).</summary>
        public enum ValueValidationResult
        {
            Valid = 0, PreviousValueRestored = 0, VVR_PreviousValueRestored = 0,
            ValueChanged = 1, VVR_Valid = 1,
            ValueNotValid = 2, Validator = 2, VVR_ValidationAttribute = 2,
            ValueStringNotValid = 3, TypeConverterFailed = 3, VVR_InvalidString = 3,
            ExceptionByClient = 4, VVR_ExceptionByClient = 4
        }

        public static bool IsErrorCode(ValueValidationResult r) { return r >= ValueValidationResult.ValueNotValid; }

        readonly Property m_property;
        readonly object m_owner;
        readonly PropertyDescriptor m_descriptor;
        readonly Type m_managedType;
        object m_managedValue;
        AttributeCollection m_attributes;
        PropertyLook m_look;
        PropertyFeel m_feel;

        internal PropertyValue(Property property, object owner, string propertyName, Attribute[] attributes)
        {
            m_property = property;
            m_owner = owner;
            m_descriptor = TypeDescriptor.GetProperties(owner)[propertyName];
            if (m_descriptor == null)
                throw new ArgumentException("No property " + propertyName + " on " + owner.GetType().Name);
            m_attributes = AttributeCollection.FromExisting(m_descriptor.Attributes, attributes ?? new Attribute[0]);
            Init();
        }

        internal PropertyValue(Property property, Type valueType, object value, Attribute[] attributes)
        {
            m_property = property;
            m_managedType = valueType;
            m_managedValue = value;
            m_attributes = new AttributeCollection(attributes ?? new Attribute[0]);
            Init();
        }

        void Init()
        {
            EditboxLeftMargin = -1;
            PropertyValidatorAttribute va = (PropertyValidatorAttribute)GetAttribute(typeof(PropertyValidatorAttribute));
            if (va != null)
                Validator = va.Validator;
            PropertyLookAttribute la = (PropertyLookAttribute)GetAttribute(typeof(PropertyLookAttribute));
            if (la != null)
                Look = (PropertyLook)Activator.CreateInstance(la.LookType, la.Parameters ?? new object[0]);
        }

        public Property Property { get { return m_property; } }
        public PropertyGrid Grid { get { return m_property.ParentGrid; } }
        public object TargetInstance { get { return m_owner; } }
        public PropertyDescriptor PropertyDescriptor { get { return m_descriptor; } }
        public Type UnderlyingType { get { return m_descriptor != null ? m_descriptor.PropertyType : m_managedType; } }
        public PropertyValidatorBase Validator { get; set; }
        public object PreviousValue { get; set; }
        public Exception LastExceptionByClient { get; private set; }
        /// <summary>
        /// This stub always gives false, since it holds a single owner object; the real Smart
        /// PropertyGrid gives true when a row is bound to several selected objects whose values
        /// differ.
        /// </summary>
        public bool HasMultipleValues { get { return false; } }
        public int EditboxLeftMargin { get; set; }

        Font m_font;
        public Font Font { get { return m_font ?? m_property.Font; } set { m_font = value; Grid.Invalidate(); } }
        Color m_foreColor = Color.Empty;
        public Color ForeColor { get { return m_foreColor.IsEmpty ? m_property.ForeColor : m_foreColor; } set { m_foreColor = value; Grid.Invalidate(); } }
        System.Windows.Forms.ImageList m_imageList;
        public System.Windows.Forms.ImageList ImageList { get { return m_imageList ?? Grid.ImageList; } set { m_imageList = value; } }

        bool? m_readOnly;
        /// <summary>Read-only by its descriptor or ReadOnlyAttribute, unless set here.</summary>
        public bool ReadOnly
        {
            get
            {
                if (m_readOnly.HasValue)
                    return m_readOnly.Value;
                ReadOnlyAttribute ro = (ReadOnlyAttribute)m_attributes[typeof(ReadOnlyAttribute)];
                return (m_descriptor != null && m_descriptor.IsReadOnly) || (ro != null && ro.IsReadOnly);
            }
            set { m_readOnly = value; Grid.Invalidate(); }
        }

        /// <summary>The value's attributes by their type.</summary>
        public Hashtable CustomAttributes
        {
            get
            {
                Hashtable table = new Hashtable();
                foreach (Attribute a in m_attributes)
                    table[a.GetType()] = a;
                return table;
            }
        }

        public bool IsReadOnly(PropertyEnumerator propEnum) { return ReadOnly || !m_property.Enabled; }

        public PropertyLook Look
        {
            get { return m_look; }
            set { m_look = value; if (value != null) value.Attach(this); }
        }

        /// <summary>The feel named by the value's PropertyFeelAttribute, else the grid's default one.</summary>
        public PropertyFeel Feel
        {
            get
            {
                if (m_feel != null)
                    return m_feel;
                PropertyFeelAttribute fa = (PropertyFeelAttribute)GetAttribute(typeof(PropertyFeelAttribute));
                PropertyFeel feel = fa != null ? Grid.GetRegisteredFeel(fa.PropertyFeelName) : null;
                return feel ?? Grid.DefaultFeelFor(this);
            }
            set { m_feel = value; }
        }

        public TypeConverter TypeConverter
        {
            get
            {
                TypeConverterAttribute tca = (TypeConverterAttribute)m_attributes[typeof(TypeConverterAttribute)];
                if (tca != null && !string.IsNullOrEmpty(tca.ConverterTypeName))
                {
                    Type t = Type.GetType(tca.ConverterTypeName);
                    if (t != null)
                        return (TypeConverter)Activator.CreateInstance(t);
                }
                return m_descriptor != null ? m_descriptor.Converter : TypeDescriptor.GetConverter(m_managedType);
            }
        }

        public Attribute GetAttribute(Type attributeType)
        {
            return m_attributes.Cast<Attribute>().FirstOrDefault(a => attributeType.IsInstanceOfType(a));
        }

        public ArrayList GetAttributes(Type attributeType)
        {
            return new ArrayList(m_attributes.Cast<Attribute>().Where(a => attributeType.IsInstanceOfType(a)).ToArray());
        }

        public void SetAttribute(Attribute attribute)
        {
            Attribute[] rest = m_attributes.Cast<Attribute>().Where(a => a.TypeId != attribute.TypeId).ToArray();
            m_attributes = new AttributeCollection(rest.Concat(new[] { attribute }).ToArray());
            if (attribute is PropertyValidatorAttribute || attribute is PropertyLookAttribute)
                Init();
        }

        public PropertyTypeDescriptorContext GetTypeDescriptorContext(PropertyEnumerator propEnum)
        {
            return new PropertyTypeDescriptorContext(m_descriptor, m_owner, propEnum, Grid);
        }

        public object GetValue()
        {
            return m_descriptor != null ? m_descriptor.GetValue(m_owner) : m_managedValue;
        }

        /// <summary>Sets the value without checking it.</summary>
        public void SetValue(object value)
        {
            if (m_descriptor != null)
                m_descriptor.SetValue(m_owner, value);
            else
                m_managedValue = value;
            Grid.Invalidate();
        }

        /// <summary>The strings of PropertyValueDisplayedAsAttribute, by the value's place among its possible values.</summary>
        string[] DisplayedStrings()
        {
            PropertyValueDisplayedAsAttribute da = (PropertyValueDisplayedAsAttribute)GetAttribute(typeof(PropertyValueDisplayedAsAttribute));
            return da == null || da.DisplayedValues == null || da.DisplayedValues.Length == 0 ? null : da.DisplayedValues.Select(o => Convert.ToString(o)).ToArray();
        }

        /// <summary>The values the user picks from (enum, bool or a converter's standard values); null for free text.</summary>
        public ICollection GetStandardValues()
        {
            if (UnderlyingType == typeof(bool)) return new object[] { false, true };   // (the grid's order, which its displayed strings follow)
            TypeConverter tc = TypeConverter;
            PropertyTypeDescriptorContext ctx = GetTypeDescriptorContext(m_property.Siblings());
            return tc.GetStandardValuesSupported(ctx) ? tc.GetStandardValues(ctx) : null;
        }

        public string GetDisplayString(object value)
        {
            string[] shown = DisplayedStrings();
            ICollection values = shown == null ? null : GetStandardValues();
            if (values != null)
            {
                int i = 0;
                foreach (object v in values)
                {
                    if (Equals(v, value) && i < shown.Length)
                        return shown[i];
                    i++;
                }
            }
            try
            {
                return TypeConverter.ConvertToString(GetTypeDescriptorContext(null), value) ?? "";
            }
            catch (Exception)
            {
                return Convert.ToString(value);
            }
        }

        /// <summary>The value as text (what an in-place text box edits); a look may draw another string.</summary>
        public string DisplayString
        {
            get { return GetDisplayString(GetValue()); }
        }

        /// <summary>The value that a shown string stands for; throws when the string is none.</summary>
        public object ConvertDisplayedStringToValue(string text)
        {
            string[] shown = DisplayedStrings();
            ICollection values = shown == null ? null : GetStandardValues();
            if (values != null)
            {
                int i = Array.IndexOf(shown, text);
                if (i >= 0 && i < values.Count)
                    return values.Cast<object>().ElementAt(i);
            }
            return TypeConverter.ConvertFromString(GetTypeDescriptorContext(null), text);
        }

        /// <summary>
        /// Sets a value given in an in-place control: the validator first (ValueNotValid and its Message when
        /// it refuses), then the owner's setter (ExceptionByClient when it throws).
        /// </summary>
        public ValueValidationResult SetValueFromInPlaceCtrl(object value, out PropertyEnumerator invalidPropEnum, object context)
        {
            invalidPropEnum = m_property.Siblings();
            LastExceptionByClient = null;
            if (Validator != null && !Validator.Check(value, false))
                return ValueValidationResult.ValueNotValid;
            try
            {
                SetValue(value);
            }
            catch (Exception ex)
            {
                LastExceptionByClient = ex is System.Reflection.TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                return ValueValidationResult.ExceptionByClient;
            }
            invalidPropEnum = null;
            return ValueValidationResult.ValueChanged;
        }

        public Rectangle GetStringValueRect(Graphics g, Rectangle valueRect, Point point)
        {
            int margin = EditboxLeftMargin == -1 ? Grid.GlobalTextMargin : EditboxLeftMargin;
            return new Rectangle(valueRect.X + margin, valueRect.Y, Math.Max(0, valueRect.Width - margin), valueRect.Height);
        }

        /// <summary>Rows draw no value icon here: the rectangle it took is empty.</summary>
        public Rectangle DrawIcon(Graphics g, Rectangle rect, DrawValueIn drawValueIn)
        {
            return new Rectangle(rect.X, rect.Y, 0, rect.Height);
        }
    }

    /// <summary>The context a TypeConverter or UITypeEditor gets for a row's value.</summary>
    public class PropertyTypeDescriptorContext : ITypeDescriptorContext
    {
        internal PropertyTypeDescriptorContext(PropertyDescriptor descriptor, object instance, PropertyEnumerator propEnum, PropertyGrid grid)
        {
            PropertyDescriptor = descriptor; Instance = instance; OwnerPropertyEnumerator = propEnum; PropertyGrid = grid;
        }
        public PropertyDescriptor PropertyDescriptor { get; private set; }
        public object Instance { get; private set; }
        public PropertyEnumerator OwnerPropertyEnumerator { get; private set; }
        public PropertyGrid PropertyGrid { get; private set; }
        public IContainer Container { get { return null; } }
        public void OnComponentChanged() { }
        public bool OnComponentChanging() { return true; }
        public object GetService(Type serviceType) { return null; }
    }
}
