/*
 * Tags an enum or property with enabled and disabled PoolIcon values held by the base class, like
 * the checked variant.
 */
using System;
using IntellispecResources;

namespace SmartPropertyGridExtendedLib.Attributes
{
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Property)]
    public class ButtonUncheckedAppearanceAttribute : ButtonAppearanceAttribute
    {
        public ButtonUncheckedAppearanceAttribute(PoolIcon enabledIcon, PoolIcon disabledIcon)
            : base(enabledIcon, disabledIcon)
        {
        }
    }
}
