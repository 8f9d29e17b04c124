/*
 * Wraps an existing PropertyDescriptor so that it can carry a different attribute set, while every
 * value operation and type query is forwarded unchanged to the wrapped descriptor. Only the name
 * and attributes held by the MemberDescriptor base come from this object itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Misc.TypeManipulation
{
    /// <summary>
    /// Minimal wrapper around a PropertyDescriptor, allowing you to replace the attributes.
    /// </summary>
    public class BasicPropertyDescriptor : PropertyDescriptor
    {
        private readonly PropertyDescriptor base_;

        /// <summary>
        /// Takes both the name and the attributes from the given descriptor.
        /// </summary>
        public BasicPropertyDescriptor(PropertyDescriptor baseDescriptor)
            : base(baseDescriptor)
        {
            base_ = baseDescriptor;
        }

        /// <summary>
        /// The MemberDescriptor base builds the attribute set from both the given descriptor's
        /// attributes and attrs.
        /// </summary>
        public BasicPropertyDescriptor(PropertyDescriptor baseDescriptor, Attribute[] attrs)
            : base(baseDescriptor, attrs)
        {
            base_ = baseDescriptor;
        }

        /// <summary>
        /// Copies the list into an array and passes it to the array constructor.
        /// </summary>
        public BasicPropertyDescriptor(PropertyDescriptor baseDescriptor, List<Attribute> attrs)
            : this(baseDescriptor, attrs.ToArray())
        {}

        public override bool CanResetValue(object component)
        {
            return base_.CanResetValue(component);
        }

        public override Type ComponentType
        {
            get { return base_.ComponentType; }
        }

        public override object GetValue(object component)
        {
            return base_.GetValue(component);
        }

        public override bool IsReadOnly
        {
            get { return base_.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return base_.PropertyType; }
        }

        public override void ResetValue(object component)
        {
            base_.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            base_.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return base_.ShouldSerializeValue(component);
        }
    }
}
