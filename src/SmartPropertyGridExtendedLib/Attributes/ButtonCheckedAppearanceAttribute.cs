/*
 * Attaches to an enum or property two PoolIcon values, which the base class keeps as enabled and
 * disabled icons.
 */
using System;
using IntellispecResources;

namespace SmartPropertyGridExtendedLib.Attributes
{
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Property)]
    public class ButtonCheckedAppearanceAttribute : ButtonAppearanceAttribute
    {
        public ButtonCheckedAppearanceAttribute(PoolIcon enabledIcon, PoolIcon disabledIcon)
            : base(enabledIcon, disabledIcon)
        {
        }
    }
}
