using System;
using System.ComponentModel;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// LineConverter - is a type converter class that can convert a line
	/// to and from various data types.  The type converter also
	/// displays each chart property as an expandable item in a
	/// PropertyGrid.
	/// </summary>
	/// <seealso cref="System.ComponentModel.TypeConverter"/>
	public class LineConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// CanConvertTo - return true if this type converter can convert to the specified
		/// type.
		/// </summary>
		/// <param name="context">Type descriptor context</param>
		/// <param name="destinationType">Destination type</param>
		/// <returns>True if it can convert to the destination type</returns>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			
			// Conversion to InstanceDescriptor is refused, so designer code generation does not
			// create a Line from a constructor call.
			if( destinationType == typeof(Line) )
				return true;

			if( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
				return false;
	
			return base.CanConvertTo( context, destinationType );
		}
	
		/// <summary>
		/// CanConvertFrom - return true if this type converter can convert from the specified
		/// type.
		/// </summary>
		/// <param name="context">Type descriptor context</param>
		/// <param name="sourceType">Source type</param>
		/// <returns>True if it can convert from the source type</returns>
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			// Strings are reported as convertible, but ConvertFrom passes them to the base, which
			// for ExpandableObjectConverter cannot turn a string into a Line.
			if( sourceType == typeof(string) )
				return true;

			return base.CanConvertFrom(context,sourceType); 
		}
	
		/// <summary>
		/// ConvertTo - convert from a Line to the destination type.
		/// </summary>
		/// <param name="context">Type descriptor context</param>
		/// <param name="destinationType">Destination type</param>
		/// <param name="culture">Culture info object</param>
		/// <param name="value">Value to convert from</param> 
		/// <returns></returns>
		/// <seealso cref="System.ComponentModel.TypeConverter.ConvertTo"/>
		public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
		{
			
			// An empty display string leaves the property grid row blank, with the Line shown only
			// through its expanded sub-properties.
			if( destinationType == typeof(string) && value is Line )
				return "";
				
			return base.ConvertTo(context, culture, value, destinationType);
		}
	
		/// <summary>
		/// ConvertFrom - convert the value from any other type that we can convert from natively.
		/// </summary>
		/// <param name="context">Type descriptor context</param>
		/// <param name="culture">Culture info object</param>
		/// <param name="value">Value to convert from</param>
		/// <returns></returns>
		/// <seealso cref="System.ComponentModel.TypeConverter.ConvertFrom"/>
		public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value )
		{
			return base.ConvertFrom(context,culture,value);
		}
	
		/// <summary>
		/// GetPropertiesSupported - return true so that the property grid
		/// will display all the properties.
		/// </summary>
		/// <param name="context">Type descriptor context</param>
		/// <returns>True to show all properties, false otherwise</returns>
		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			// True makes the property grid list Color, Thickness, Transparency and DashStyle under
			// an expandable node.
			return true;
		}
	}
}
