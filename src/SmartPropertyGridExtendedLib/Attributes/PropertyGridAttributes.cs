using System;
using Misc.Reflection;
using VisualHint.SmartPropertyGrid;
using RangeTrackbar;

namespace SmartPropertyGridExtendedLib.Attributes
{
    /// <summary>
    /// Marker with no data; only whether it is present can be read.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyGridIsStateAwareAttribute : Attribute
    {
    }

    /// <summary>
    /// When this attribute is present on a property, the property cannot be edited in the
    /// control. Generally the value may be shown in "Unknown" color or will be shown as NULL otherwise depending
    /// on how it's handled.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class NoValueEditAttribute : Attribute
    {
    }

    /// <summary>
    /// Carries an appearance mode for interval properties, set once in the constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IntervalAppearanceAttribute : Attribute
    {
        private readonly IntervalAppearanceMode m_appearanceMode;

        public IntervalAppearanceMode _AppearanceMode
        {
            get { return m_appearanceMode; }
        }

        public IntervalAppearanceAttribute(IntervalAppearanceMode appearanceMode)
        {
            m_appearanceMode = appearanceMode;
        }
    }
}
