/*
 * Fill conditions decide whether a fill band is drawn on a linear scale device and over which
 * value range. FillConditionBase is never visible and reports NaN bounds. FillMinMax stores a
 * Min/Max pair and clamps it to the scale limits of the device passed to its constructor, which it
 * sorts into gauge, slider and thermometer references. The two derived classes reuse that lookup
 * and also lower the upper bound to the current needle or thermometer reading, so the fill stops
 * at the indicated value. Callers ask IsVisible first, then MinValue and MaxValue for the range.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Design;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.GSNet.Charting;


namespace SolvoTro.IxsaVex.Widgets
{
	#region Class FillConditionBase

	//create the fill condition for fill rules

	public class FillConditionBase : IFillCondition
	{
		private string propName = "";
		public string Name
		{
			get
			{
				return propName;
			}
			set 
			{
				propName = value;
			}
		}
		/// <summary>
		/// Each condition gets its own Background object at construction.
		/// </summary>
		protected Background propBackground = new Background();
		public virtual Background BackgroundFill
		{
			get
			{
				return propBackground;
			}
			set
			{
				propBackground = value;
			}
		}

		public FillConditionBase ()
		{
		}

		// This is the method that determines if this
		//condition is valid for a specific value.
		public virtual bool IsVisible()
		{
			// The base condition draws nothing, and its NaN bounds mark that no range applies.
			return false;
		}

		public virtual double MinValue()
		{
			return double.NaN;
		}

		public virtual double MaxValue()
		{
			return double.NaN;
		}
	}
	#endregion





	#region FillMinMax

	public class FillMinMax : FillConditionBase
	{
		/// <summary>
		/// The defaults span the whole double range, so when no bounds are given MinValue and
		/// MaxValue fall back to the device's scale limits.
		/// </summary>
		internal double propMin = Double.MinValue;

		public double Min
		{
			get
			{
				return propMin;
			}
			set
			{
				propMin = value;
			}
		}

		internal double propMax = Double.MaxValue;

		public double Max
		{
			get
			{
				return propMax;
			}
			set
			{
				propMax = value;
			}
		}

		protected LinearScaleDevice linDevice = null;
		protected Gauge gauge = null;
		protected Slider slider = null;
		protected Thermometer thermometer = null;

		public FillMinMax ( LinearScaleDevice linearScaleDevice)
		{
			linDevice = linearScaleDevice;
			CheckDevice();
		}

		public FillMinMax (LinearScaleDevice linearScaleDevice, double min, double max)
		{
			linDevice = linearScaleDevice;
			Min = min;
			Max = max;
			CheckDevice();
		}

		/// <summary>
		/// Fills gauge, slider and thermometer by type test on the device. A field stays null when
		/// the device is not of that type, and the clamping methods skip null fields.
		/// </summary>
		private void CheckDevice()
		{
			bool found = false;
			try
			{
				gauge = linDevice as Gauge;
			}
			catch
			{
				found = true;
				gauge = null;
			}
			try
			{
				if (! found)
					slider = linDevice as Slider;
			}
			catch
			{
				found = true;
				slider = null;
			}
			try
			{
				if (! found)
					thermometer = linDevice as Thermometer;
			}
			catch
			{
				found = true;
				thermometer = null;
			}
		}

		public override bool IsVisible()
		{
			return true;
		}

		/// <summary>
		/// Raises Min to the scale minimum when it lies below it. For example, Min -50 on a gauge
		/// scaled 0..100 gives 0, while a Min already inside the scale is returned unchanged.
		/// </summary>
		public override double MinValue()
		{
			double retVal = this.Min;
			if (gauge != null && this.Min < gauge.ScaleValueMin)
			{
				retVal = gauge.ScaleValueMin;
			}
			if (slider != null && this.Min < slider.ScaleValueMin)
			{
				retVal = slider.ScaleValueMin;
			}
			if (thermometer != null && this.Min < thermometer.ScaleValueMin)
			{
				retVal = thermometer.ScaleValueMin;
			}
			return retVal;
		}

		public override double MaxValue()
		{
			double retVal = this.Max;
			if (gauge != null && this.Max > gauge.ScaleValueMax)
			{
				retVal = gauge.ScaleValueMax;
			}
			if (slider != null && this.Max > slider.ScaleValueMax)
			{
				retVal = slider.ScaleValueMax;
			}
			if (thermometer != null && this.Max > thermometer.ScaleValueMax)
			{
				retVal = thermometer.ScaleValueMax;
			}
			return retVal;
		}
	}
	#endregion

	#region FillBelowNeedleMax
	public class FillBelowNeedleMax : FillMinMax
	{
		public FillBelowNeedleMax(LinearScaleDevice linearScaledevice) : base(linearScaledevice)
		{}

		public FillBelowNeedleMax (LinearScaleDevice linearScaledevice, double min, double max) : base (linearScaledevice, min, max)
		{}
	
		/// <summary>
		/// Visible only for a gauge or slider, because only those have their needles read in
		/// MaxValue.
		/// </summary>
		public override bool IsVisible()
		{
			bool retval = false;
			if (gauge != null || slider != null)
			{
				retval = true;
			}
			return retval;
		}

		public override double MaxValue()
		{
			double retVal = this.Max;
			if (gauge != null)
			{
				if (this.Max > gauge.ScaleValueMax)
				{
					retVal = gauge.ScaleValueMax;
				}
				// Takes the highest needle value. With an empty NeedleList, needleMax stays at
				// double.MinValue, and that becomes the result.
				double needleMax = double.MinValue;
				foreach (LinearNeedle needle in gauge.NeedleList)
				{
					if ( needle.Value > needleMax)
					{
						needleMax = needle.Value;
					}
				}
				// For example, Max 80 on a 0..100 scale with needles at 30 and 55 yields 55.
				if (retVal > needleMax)
				{
					retVal = needleMax;
				}
			}
			if (slider != null)
			{
				if (this.Max > slider.ScaleValueMax)
				{
					retVal = slider.ScaleValueMax;
				}
				if (retVal > slider.Needle.Value)
				{
					retVal = slider.Needle.Value;
				}
			}
			return retVal;
		}
	}
	#endregion

	#region FillBelowThermometerMax
	public class FillBelowThermometerMax : FillMinMax
	{
		public FillBelowThermometerMax(LinearScaleDevice linearScaledevice) : base(linearScaledevice)
		{}

		public FillBelowThermometerMax (LinearScaleDevice linearScaledevice, double min, double max) : base (linearScaledevice, min, max)
		{}
	
		/// <summary>
		/// Shown only when the device is a thermometer.
		/// </summary>
		public override bool IsVisible()
		{
			bool retval = false;
			if (thermometer != null)
			{
				retval = true;
			}
			return retval;
		}

		public override double MaxValue()
		{
			double retVal = this.Max;
			if (thermometer != null)
			{
				if (this.Max > thermometer.ScaleValueMax)
				{
					retVal = thermometer.ScaleValueMax;
				}
				// Caps the bound at the thermometer's current reading. For example, Max 100 with
				// scale max 90 and reading 40 gives 40.
				if (retVal > thermometer.Value)
				{
					retVal = thermometer.Value;
				}
			}
			return retVal;
		}
	}
	#endregion
}
