/*
 * Property-grid converter for Title: a title expands into its own properties, and its collapsed
 * row shows empty text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
namespace SolvoTro.IxsaVex.Charting
{
	public class TitleConverter: ExpandableObjectConverter
	{

		// Convert to string
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(Title))
				return true;
			// Unlike BorderLabelConverter, this declines InstanceDescriptor, so the designer gets
			// no constructor description for a title from this converter.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				return false;
			return base.CanConvertTo(context, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
				return true;
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
			object value, Type destinationType)
		{
			// Only a Title converted to string gets empty text; every other case goes to the base
			// converter.
			if (destinationType == typeof(string) && value is Title)
				return "";
			return base.ConvertTo (context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return base.ConvertFrom(context, culture, value);
		}

	}
}
