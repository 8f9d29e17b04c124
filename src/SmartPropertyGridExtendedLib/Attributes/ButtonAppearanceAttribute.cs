using System;
using IntellispecResources;

namespace SmartPropertyGridExtendedLib.Attributes
{
    /// <summary>
    /// Abstract base for the checked and unchecked markers, so only a state-specific subclass can
    /// be applied. Both icons are fixed at construction and exposed read-only through the
    /// underscore-named properties.
    /// </summary>
    public abstract class ButtonAppearanceAttribute : Attribute
    {
        private readonly PoolIcon m_enabledIcon;// where on (bitmap/vectormap) resource is the symbol for the normal state of the button
        private readonly PoolIcon m_disabledIcon;// where on (bitmap/vectormap) resource is the symbol for the disabled state of the button

        public PoolIcon _EnabledIcon { get { return m_enabledIcon; } }
        public PoolIcon _DisabledIcon { get { return m_disabledIcon; } }


        public ButtonAppearanceAttribute(PoolIcon enabledIcon, PoolIcon disabledIcon)
        {
            this.m_enabledIcon = enabledIcon;
            this.m_disabledIcon = disabledIcon;
        }
    }
}
