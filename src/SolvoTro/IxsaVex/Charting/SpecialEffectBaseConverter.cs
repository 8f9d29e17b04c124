/*
 * Lets designers show a special effect as an expandable property row with blank summary text, and
 * write it out in code as a call to its public parameterless constructor. The effect's other
 * properties are then persisted separately.
 */
namespace SolvoTro.IxsaVex.Charting
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Globalization;
    using System.Reflection;

    public class SpecialEffectBaseConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Besides the base converter's targets, reports support for SpecialEffectBase and
        /// InstanceDescriptor.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(SpecialEffectBase))
            {
                return true;
            }
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Any effect converts to an empty string, so its collapsed row shows no summary and
            // the settings appear only when the row is expanded.
            if ((destinationType == typeof(string)) && (value is SpecialEffectBase))
            {
                return "";
            }
            if ((destinationType == typeof(InstanceDescriptor)) && (value is SpecialEffectBase))
            {
                // This looks up the public parameterless constructor of the runtime type. If that
                // constructor is not public, GetConstructor returns null.
                ConstructorInfo constructor = value.GetType().GetConstructor(Type.EmptyTypes);
                if (constructor != null)
                {
                    // false marks the descriptor as incomplete, so the designer serializer also
                    // writes the object's properties.
                    return new InstanceDescriptor(constructor, new object[0], false);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
