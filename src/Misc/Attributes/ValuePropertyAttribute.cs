using System;

namespace Misc.Attributes
{
    /// <summary>
    /// Names the property whose value a property grid shows on the row of the class's own node.
    /// </summary>
    public class ValuePropertyAttribute : Attribute, IAttributeArgumentInfo
    {
        readonly string propertyName;

        public string PropertyName
        {
            get { return propertyName; }
        }

        public ValuePropertyAttribute(string propertyName)
        {
            this.propertyName = propertyName;
        }

        string[] IAttributeArgumentInfo.Arguments
        {
            get { return new string[] { this.PropertyName }; }
        }
    }
}
