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
	/// Type converter for AxisXPrime.
	/// </summary>
	public class AxisXPrimeConverter : AxisConverter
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
				if(destinationType == typeof(AxisXPrime))
					return true;

				// This matches AxisXConverter, so designer code for an X prime axis is built from
				// the parameterless AxisXPrime constructor.
				if(destinationType == typeof(InstanceDescriptor))
					return true;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString(), "AxisXPrime::CanConvertTo");
			}

			return base.CanConvertTo(context, destinationType);
		}


		/// <summary>
		/// Converts an AxisXPrime to an empty string or an instance descriptor.
		/// </summary>
		public override object ConvertTo(
			ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value,
			Type destinationType)
		{
			try
			{
				// This checks for AxisXPrime; an AxisXPrime would also pass an AxisX check, so
				// this converter is the one that yields the prime constructor.
				if(destinationType == typeof(string) && value is AxisXPrime)
					return string.Empty;

				if (destinationType == typeof(InstanceDescriptor) && value is AxisXPrime)
				{
					ConstructorInfo info = typeof(AxisXPrime).GetConstructor(Type.EmptyTypes);
					return new InstanceDescriptor(info, new ArrayList(), false);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString(), "AxisXPrime::ConvertTo");
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
