using System.Drawing;
using VisualHint.SmartPropertyGrid;

namespace RangeTrackbar
{
	/// <summary>
	/// Look of a range property: the left value and the "maxrange" value, as "left - right".
	/// </summary>
	public class PropertyTrackBarRangeLook : PropertyLook
	{
		public override string DisplayString
		{
			get
			{
				PropertyValue right = Value.Property.GetValue("maxrange");
				string left = Value.GetDisplayString(Value.GetValue());
				return right == null ? left : left + " - " + right.DisplayString;
			}
		}
	}
}
