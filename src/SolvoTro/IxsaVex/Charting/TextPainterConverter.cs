/*
 * Property-grid converter for TextPainter objects: they expand into their own properties, while
 * the collapsed row shows empty text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	///  TextPainterConverter
	/// </summary>
	public class TextPainterConverter: ExpandableObjectConverter
	{

		// Convert to string
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// String is reported as a source type, and ConvertFrom passes such values to the base
			// converter unchanged.
			if (sourceType == typeof(string))
				return true;
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
			object value, Type destinationType)
		{
			// Empty text keeps the collapsed row blank; other values and target types go to
			// ExpandableObjectConverter.
			if (destinationType == typeof(string) && value is TextPainter)
				return "";
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return base.ConvertFrom(context, culture, value);
		}

	}

}
