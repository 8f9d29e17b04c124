/*
 * Declares a trackbar contract whose limits, resolution and step sizes are typed as Object, with
 * each value read, written or stepped per TrackBarPin.
 */
using System;
using Misc.GUI;

public interface ICustomTrackBar {
   // Properties
   Object LowerLimit { get; set; }
   Object UpperLimit { get; set; }
   Object Resolution { get; set; }
   Object SmallChange { get; set; }
   Object LargeChange { get; set; }
   
   // Methods
   Object GetValueMinusSmallChange(TrackBarPin pin);
   Object GetValuePlusSmallChange(TrackBarPin pin);
   Object GetValueMinusLargeChange(TrackBarPin pin);
   Object GetValuePlusLargeChange(TrackBarPin pin);
   Object GetValue(TrackBarPin pin);
   void SetValue(TrackBarPin pin, Object value);
}
