/*
 * Attribute that holds one property name, given at construction, and returns it both through
 * PropertyName and, via the explicit interface member, as a one-element argument array.
 */
using System;

namespace Misc.Attributes
{
    public class ExtendedFromPropertyAttribute : Attribute, IAttributeArgumentInfo
    {
        readonly string propertyName;

        public string PropertyName
        {
            get { return propertyName; }
        }

        public ExtendedFromPropertyAttribute(string propertyName)
        {
            this.propertyName = propertyName;
        }

        string[] IAttributeArgumentInfo.Arguments
        {
            get { return new string[] { this.PropertyName }; }
        }
    }
}
