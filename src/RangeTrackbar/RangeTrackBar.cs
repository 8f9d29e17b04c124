using System;
using System.Drawing;
using VisualHint.SmartPropertyGrid;

namespace RangeTrackbar
{
	/// <summary>
	/// Range trackbar of a property-grid cell; assigning OwnerPropertyEnumerator takes the steps
	/// from the property's TrackBarSettingsAttribute and the scale from its min/max validator.
	/// </summary>
	public class RangeTrackBar : CDualPinTrackBar
	{
		PropertyEnumerator _ownerPropertyEnum;
		public PropertyEnumerator OwnerPropertyEnumerator
		{
			get { return _ownerPropertyEnum; }
			set
			{
				_ownerPropertyEnum = value;
				PropertyValue pv = _ownerPropertyEnum.Property.Value;
				Type type = pv.UnderlyingType;
				TrackBarSettingsAttribute attr = (TrackBarSettingsAttribute)pv.GetAttribute(typeof(TrackBarSettingsAttribute));
				PropertyValidatorMinMax valid = pv.Validator as PropertyValidatorMinMax;
				Minimum = Convert.ChangeType(valid != null ? valid.Min : 0, type);
				Maximum = Convert.ChangeType(valid != null ? valid.Max : 100, type);
				if (attr != null)
				{
					Resolution = Convert.ChangeType(attr.Resolution, type);
					SmallChange = Convert.ChangeType(attr.SmallChange, type);
					LargeChange = Convert.ChangeType(attr.LargeChange, type);
				}
			}
		}

		/// <summary>
		/// Pixel width of the wider of the Minimum and Maximum texts, with the decimals that
		/// Resolution implies.
		/// </summary>
		public int GetMaxWidth(Graphics graphics, Font font)
		{
			decimal resolution = Convert.ToDecimal(Resolution);
			string decimals = resolution < 1.0m ? "." + new string('0', Math.Abs(resolution).ToString().Length - 2) : "";
			int low = Win32Calls.GetTextExtent(graphics, ((int)Convert.ToDecimal(Minimum)).ToString() + decimals, font).Width;
			int high = Win32Calls.GetTextExtent(graphics, ((int)Convert.ToDecimal(Maximum)).ToString() + decimals, font).Width;
			return Math.Max(low, high);
		}
	}
}
