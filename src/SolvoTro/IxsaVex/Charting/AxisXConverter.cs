using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Diagnostics;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Type converter for AxisX.
	/// </summary>
	public class AxisXConverter : AxisConverter
	{
		/// <summary>
		/// Gets a value indicating whether this converter can
		/// convert an object to the specified type.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="destinationType">A Type that represents the type you want to convert to. </param>
		/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			try
			{
				// Converting to an InstanceDescriptor lets the designer rebuild the axis through
				// its parameterless constructor.
				if(destinationType == typeof(AxisX))
					return true;

				if(destinationType == typeof(InstanceDescriptor))
					return true;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString(), "AxisX::CanConvertTo");
			}

			return base.CanConvertTo(context, destinationType);
		}


		/// <summary>
		/// Converts an AxisX to an empty string or an instance descriptor.
		/// </summary>
		public override object ConvertTo(
			ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value,
			Type destinationType)
		{
			try
			{
				// The axis shows as an empty string so the property grid row only offers the
				// expander, not a text value.
				if(destinationType == typeof(string) && value is AxisX)
					return string.Empty;

				if (destinationType == typeof(InstanceDescriptor) && value is AxisX)
				{
					// The descriptor is not complete (false), so the designer code generator must
					// also emit the property settings after the constructor call.
					ConstructorInfo info = typeof(AxisX).GetConstructor(Type.EmptyTypes);
					return new InstanceDescriptor(info, new ArrayList(), false);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString(), "AxisX::ConvertTo");
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
