/*
 * Lets the designer show a bulb as an expandable entry labelled with its BulbName, and serialize
 * it as a call to the parameterless Bulb constructor.
 */
using System;
using System.ComponentModel;
using SolvoTro.GSNet.Charting;
using System.Globalization;
using System.Reflection;

namespace SolvoTro.GSNet.Widgets
{
	//
	// Converter for instantiating in the web designer
	//
	internal class BulbConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Bulb and InstanceDescriptor targets are accepted here; any other target falls
			// through to ExpandableObjectConverter.
			if (destinationType == typeof(Bulb))
			{
				return true;
			}

			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				return true;
			}

			return base.CanConvertTo(context, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if(sourceType == typeof(string))
				return true;

			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, 
			CultureInfo culture, object value, Type destinationType)
		{
			// Conversion to string yields the bulb name, which the property grid shows as the
			// collapsed text.
			if (destinationType == typeof(string) && value is Bulb)
			{
				Bulb bulb = (Bulb)value;
				return bulb.BulbName;
			}

			// Determine if conversion to an InstanceDescriptor is requested.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) 
				&& value is Bulb)
			{
				// Create a new InstanceDescriptor only if it is supported.
				ConstructorInfo ci = null;
				// The descriptor names the parameterless constructor with no arguments and passes
				// isComplete false, so the serializer must still write the bulb's properties after
				// constructing it.
				ci = typeof(Bulb).GetConstructor(Type.EmptyTypes);
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[0], false);
			}
			
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
