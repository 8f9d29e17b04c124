/*
 * Builds, for one enum type, the list of items that pass EnumGUITools.IsDisplayable, kept in
 * Enum.GetValues order, with a display name and description for each. The constructor does all the
 * work at once, and ForType and both ForProperty overloads lead to it. The value, name and
 * description arrays are index-aligned, so entry i of each belongs to the same item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Misc.Collections;
using Selmerix.Localization;

namespace Misc.Enumerations
{
    /// <summary>
    /// The items of an enum a user may choose (the displayable ones), with their display names
    /// and descriptions: a companion's texts where it has them, else the enum's own.
    /// </summary>
    public class EnumInfo
    {
        public enum CreationMode
        {
            /// <summary>Only the items that are displayable.</summary>
            OnlyValidValues,
            /// <summary>The same, taken from a property (its type and attributes).</summary>
            ProcessAttributes,
        }

        private readonly Type m_enumType;
        private readonly Enum[] m_visibleValues;
        private readonly MsgInfo[] m_visibleNames;
        private readonly MsgInfo[] m_visibleDescriptions;

        private EnumInfo(Type enumType, IKeyAddressable<Enum, MsgInfo[]> displayNames)
        {
            m_enumType = enumType;
            // IsDisplayable is generic, and the enum type is only known at run time. So it is
            // closed over enumType by reflection and invoked statically for each item.
            MethodInfo isDisplayable = typeof(EnumGUITools).GetMethod("IsDisplayable").MakeGenericMethod(enumType);
            var values = new List<Enum>();
            foreach (Enum e in Enum.GetValues(enumType))
            {
                if ((bool)isDisplayable.Invoke(null, new object[] { e })) values.Add(e);
            }
            m_visibleValues = values.ToArray();
            // The arrays are sized from the filtered count, so an enum with no displayable item
            // gives three empty arrays.
            m_visibleNames = new MsgInfo[values.Count];
            m_visibleDescriptions = new MsgInfo[values.Count];
            for (int i = 0; i < values.Count; i++)
            {
                // A companion entry holds the name in slot 0 and the description in slot 1. A
                // missing key, a short array or a null slot falls back to EnumGUITools' text for
                // that slot. For example, an entry {name, null} gives the companion name with the
                // enum's own description.
                MsgInfo[] texts = (displayNames != null && displayNames.ContainsKey(values[i])) ? displayNames[values[i]] : null;
                m_visibleNames[i] = (texts != null && texts.Length > 0 && texts[0] != null) ? texts[0] : EnumGUITools.GetNameInfo(values[i]);
                m_visibleDescriptions[i] = (texts != null && texts.Length > 1 && texts[1] != null) ? texts[1] : EnumGUITools.GetDescriptionInfo(values[i]);
            }
        }

        public static EnumInfo ForType(Type enumType, IEnumerable<Attribute> attrs, IKeyAddressable<Enum, MsgInfo[]> displayNames)
        {
            return new EnumInfo(enumType, displayNames);
        }

        public static EnumInfo ForProperty(PropertyDescriptor pd, CreationMode mode, IKeyAddressable<Enum, MsgInfo[]> displayNames)
        {
            return ForType(pd.PropertyType, pd.Attributes.Cast<Attribute>(), displayNames);
        }

        public static EnumInfo ForProperty(PropertyDescriptor pd, CreationMode mode)
        {
            // The same as passing no companion texts, so every item uses the enum's own name and
            // description.
            return ForProperty(pd, mode, null);
        }

        public Type _EnumType { get { return m_enumType; } }
        public Enum[] _VisibleValues { get { return m_visibleValues; } }
        public int _VisibleCount { get { return m_visibleValues.Length; } }
        public MsgInfo[] _VisibleNames { get { return m_visibleNames; } }
        public MsgInfo[] _VisibleDescriptions { get { return m_visibleDescriptions; } }

        /// <summary>The display names of the visible items in the current language.</summary>
        public string[] GetLocalizedVisibleNames()
        {
            return m_visibleNames.Select(n => n.GetDisplayString()).ToArray();
        }
    }
}
