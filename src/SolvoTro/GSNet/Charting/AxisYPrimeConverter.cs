/*
 * Serves as the type converter for AxisYPrime. It claims AxisYPrime and InstanceDescriptor targets
 * and converts AxisYPrime values to an empty string or to a constructor descriptor. Everything
 * else goes to AxisConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace SolvoTro.GSNet.Charting
{
  public class AxisYPrimeConverter : AxisConverter
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      try
      {
        if (destinationType == typeof (AxisYPrime))
          return true;
        if (destinationType == typeof (InstanceDescriptor))
          return true;
      }
      catch (Exception )
      {
      }
      return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      try
      {
        // Only AxisYPrime values get the empty string, so other values fall through to the base.
        if (destinationType == typeof (string) && value is AxisYPrime)
          return string.Empty;
        // isComplete false makes generated code call new AxisYPrime() and then set the properties
        // separately.
        if (destinationType == typeof (InstanceDescriptor) && value is AxisYPrime)
          return new InstanceDescriptor(typeof (AxisYPrime).GetConstructor(Type.EmptyTypes), new object[0], false);
      }
      catch (Exception )
      {
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
