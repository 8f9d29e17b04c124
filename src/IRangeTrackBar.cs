/*
 * Contract for a range track bar whose values are untyped objects: each pin's value can be read,
 * set, or stepped down or up by the small or large change.
 */
using System.Windows.Forms;
using Misc.GUI;

		// for range tracksbar
	public interface IRangeTrackBar
	{
		object Minimum{get; set;}
		object Maximum{get; set;}
		object Resolution{get; set;}

		object SmallChange{get; set;}
		object LargeChange{get; set;}

		object GetValueMinusSmallChange(TrackBarPin pin);
		object GetValuePlusSmallChange(TrackBarPin pin);

		object GetValueMinusLargeChange(TrackBarPin pin);
		object GetValuePlusLargeChange(TrackBarPin pin);

		object GetValue(TrackBarPin pin);
		void SetValue(TrackBarPin pin, object value);
	};
