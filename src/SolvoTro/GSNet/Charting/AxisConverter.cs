/*
 * Provides the designer conversion rules shared by the chart axis classes, plus a small value type
 * that carries axis tick and grid settings. AxisConverter lets the property grid expand an axis
 * into its sub-properties and shows a blank string as the axis value. AxisDecorRules is a plain
 * bundle of settings with a constructor that fills every field.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Axis classes name this converter in their TypeConverter attribute, so designers treat an
	/// axis as an expandable group of settings.
	/// </summary>
	public class AxisConverter : System.ComponentModel.ExpandableObjectConverter 
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			
			if(destinationType == typeof(AxisBase))
				return true;
			
			// Returning false stops designer code generation from rebuilding the axis through a
			// constructor call; its contents are then written property by property.
			if (destinationType == typeof(InstanceDescriptor)) 
				return false;
			
			return base.CanConvertTo(context, destinationType);
		}
		
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			
			if (sourceType == typeof(string)) 
				return true;
			
			return base.CanConvertFrom(context,sourceType);
		}
		
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
		{
			
			// An empty string leaves the value cell beside the expandable axis blank in a property
			// grid.
			if ((destinationType == typeof(string)) && (value is AxisBase)) 
				return "";
			
			return base.ConvertTo(context, culture, value, destinationType);
		}
		
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) 
		{
            return base.ConvertFrom(context,culture,value);
            
		}
	}

	public struct AxisDecorRules
	{
		//Structure used internally for axis decor processing
		private bool propDoDecor;
		private bool propIsLog;
		private double propFirstDataPoint; //User or calculated (levels, percentiles)
		private double propFirst;
		private double propInterval;
		private double propCutoff;
		private double propMinorInterval;
		private int propMinorTicks;
		private bool propMinorGridLinesOn;

		public bool DoDecor {get{return propDoDecor;} set{propDoDecor = value;}}
		public bool IsLog {get{return propIsLog;} set{propIsLog = value;}}
		public double FirstDataPoint {get{return propFirstDataPoint;} set{propFirstDataPoint = value;}}
		public double First {get{return propFirst;} set{propFirst = value;}}
		public double Interval {get{return propInterval;} set{propInterval = value;}}
		public double Cutoff {get{return propCutoff;} set{propCutoff = value;}}
		public double MinorInterval {get{return propMinorInterval;} set{propMinorInterval = value;}}
		public int MinorTicks {get{return propMinorTicks;} set{propMinorTicks = value;}}
		public bool MinorGridLinesOn {get{return propMinorGridLinesOn;} set{propMinorGridLinesOn = value;}}

		/// <summary>
		/// The minor-tick fields have no parameters but are still assigned here, because a struct
		/// constructor must set every field before it returns.
		/// </summary>
		public AxisDecorRules(bool bDoDecor, bool bIsLog, double firstDataPoint, double first, double interval, 
			double cutoff)
		{
			propDoDecor = bDoDecor;
			propIsLog = bIsLog;
			propFirstDataPoint = firstDataPoint;
			propFirst = first;
			propInterval = interval;
			propCutoff = cutoff;
			propMinorInterval = 0d;
			propMinorTicks = 0;
			propMinorGridLinesOn = false;
		}
	}
}
