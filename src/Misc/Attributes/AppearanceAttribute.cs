/*
 * Attribute for a property or field that carries one AppearanceValue, read back through its public
 * readonly field.
 */
using System;

namespace Misc.Attributes
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AppearanceAttribute : Attribute
    {
        public readonly AppearanceValue AppearanceValue;
        public AppearanceAttribute(AppearanceValue appearanceValue)
        {
            this.AppearanceValue = appearanceValue;
        }
    }
}
