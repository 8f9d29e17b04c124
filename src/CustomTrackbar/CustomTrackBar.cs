/*
 * Configures a track bar from a SmartPropertyGrid property enumerator and measures the widest
 * value label its range can need. Setting OwnerPropertyEnumerator first changes the value type,
 * then takes Resolution and step sizes from a settings attribute and the limits from a min/max
 * validator. GetMaxWidth later reads those limits and Resolution, so it reflects whichever
 * property was last assigned.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using VisualHint.SmartPropertyGrid;

namespace CustomTrackbar {
  public class CustomTrackBar:CColoredTrackBar {

    PropertyEnumerator _ownerPropertyEnum;
    public PropertyEnumerator OwnerPropertyEnumerator {
      set {
        _ownerPropertyEnum = value;

        // установка типа
        ChangeType(_ownerPropertyEnum.Property.Value.UnderlyingType);

        // установка параметров
        TrackBarSettingsAttribute attr =
          (TrackBarSettingsAttribute)(_ownerPropertyEnum.Property.Value.GetAttribute
          (typeof(TrackBarSettingsAttribute)));
        // Only when the property has no attribute of its own, search the parent's attributes for
        // one whose child name matches this property's name; the first match wins.
        if (attr == null && (_ownerPropertyEnum.Parent.Property != null
          && _ownerPropertyEnum.Parent.Property.Value != null)) {
          System.Collections.ArrayList attrs = _ownerPropertyEnum.Parent.Property.Value.GetAttributes(
            typeof(TrackBarSettingsAttribute));
          foreach (TrackBarSettingsAttribute attrFool in attrs) {
            PropertyAndChildrenAttribute attrTemp = (PropertyAndChildrenAttribute)attrFool;
            if (attrTemp.ChildPropertyName == _ownerPropertyEnum.Property.Name) {
              attr = attrFool;
              break;
            }
          }
        }
        if (attr != null) {
          Resolution = attr.Resolution;
          SmallChange = attr.SmallChange;
          LargeChange = attr.LargeChange;
        }

        // установка диапазона
        PropertyValidatorMinMax valid = _ownerPropertyEnum.Property.Value.Validator
          as PropertyValidatorMinMax;
        if (valid != null) {
          LowerLimit = valid.Min;
          UpperLimit = valid.Max;
        }
        else {
          // Without a min/max validator the range defaults to 0 to 100.
          LowerLimit = 0;
          UpperLimit = 100;
        }
      }
    }

    public int GetMaxWidth(Graphics graphics, Font font) {
      decimal lowerLimit = Convert.ToDecimal(LowerLimit);
      decimal upperLimit = Convert.ToDecimal(UpperLimit);
      decimal resolut = Convert.ToDecimal(Resolution);

      int dotWidth;
      int lowWidth;
      int plusWidth;
      int hiWidth;
      int minusWidth;

      dotWidth = Win32Calls.GetTextExtent(graphics, ".", font).Width;

      // The cast truncates the limit, so only its integer digits are measured here.
      lowWidth = Win32Calls.GetTextExtent(graphics, ((int)lowerLimit).ToString(), font).Width;
      plusWidth = 0;
      // Fraction digits come from the resolution's text minus the leading "0."; for 0.05 that is
      // "0.05", length 4, giving two zeros plus a dot.
      if (resolut < 1.0m) {
        int twoZeroWidth = Win32Calls.GetTextExtent(graphics, 
          new string('0', Math.Abs(resolut).ToString().Length - 2), font).Width;
        if (twoZeroWidth > plusWidth) {
          plusWidth = twoZeroWidth;
        }
      }
      lowWidth += plusWidth + (plusWidth > 0 ? dotWidth : 0);

      hiWidth = Win32Calls.GetTextExtent(graphics, ((int)upperLimit).ToString(), font).Width;
      minusWidth = 0;
      if (resolut < 1.0m) {
        int oneZeroWidth = Win32Calls.GetTextExtent(graphics, 
          new string('0', Math.Abs(resolut).ToString().Length - 2), font).Width;
        if (oneZeroWidth > minusWidth) {
          minusWidth = oneZeroWidth;
        }
      }
      hiWidth += minusWidth + (minusWidth > 0 ? dotWidth : 0);

      // The result is the wider of the two limit labels.
      if (lowWidth < hiWidth) {
        lowWidth = hiWidth;
      }
      return lowWidth;
    }
  }
}
