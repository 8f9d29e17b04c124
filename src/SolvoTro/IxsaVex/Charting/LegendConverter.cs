using System;
using System.ComponentModel;
using System.Globalization;


namespace SolvoTro.IxsaVex.Charting
{
	/// <summary> Provides an expandable type converter for the Legend object </summary>
	public class LegendConverter : ExpandableObjectConverter
	{
		/// <summary> Returns an indication that this converter can convert from a particular type.</summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType) 
		{
			// String conversion is supported so the property grid can show a value cell on the
			// Legend row.
			if(destinationType == typeof(string))
				return true;
			else
				return base.CanConvertTo(context, destinationType);
		}

		/// <summary> Returns an indication that this converter can convert from a particular type.</summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType) 
		{
			if(sourceType == typeof(string))
				return true;
			else
				return base.CanConvertFrom(context, sourceType);
		}

		/// <summary> Converts the given value object to the specified type.</summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType) 
		{
			// A Legend is shown as empty text; its settings are reached by expanding the row.
			if(destinationType == typeof(string) && value is Legend) 
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary> Converts the given object to the converter's native type.</summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			// Conversion from string is not handled here and is left entirely to the base class.
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Returns true to indicate that GetProperties should be called to get a
		/// list of properties that this class supports.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) 
		{
			// Must be true if we want to use GetProperties
			return true;
		}

		/// <summary>
		/// Returns the specified properties and their values for the associated object.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes) 
		{
			// Remove properties on numberOfColumns that don't apply when displayHorizontal is true
			Legend l = (Legend) value;
			// Passing true skips custom type descriptors and reads the Legend's properties
			// directly.
			PropertyDescriptorCollection myPropertyCollection = TypeDescriptor.GetProperties(value, true);
			PropertyDescriptorCollection customPropertyCollection = new PropertyDescriptorCollection(null);
			foreach(PropertyDescriptor prop in myPropertyCollection) 
			{
				// Properties outside the NumberOfColumns category are kept only if browsable. The
				// NumberOfColumns category is shown only while DisplayHorizontal is false.
				// RefreshProperties.All on DisplayHorizontal makes the grid ask again after it
				// changes.
				if((prop.Category != "NumberOfColumns" && prop.IsBrowsable) || 
					(prop.Category == "NumberOfColumns" && !l.DisplayHorizontal))
					customPropertyCollection.Add(prop);
			}
			return customPropertyCollection;
		}
	}
}
