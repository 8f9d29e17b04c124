/*
 * Converts between three unit enumerations: DimensionUnits, CalibrationUnits and the universal
 * Units. It also produces display text or messages for any of them. Each converter maps angular
 * degrees, millimeters, inches and microns one to one, and sends Pixels and every unlisted value
 * to Pixels. The display methods convert DimensionUnits or CalibrationUnits to Units first and
 * then defer to UniversalUnitsHelper, so all three enumerations draw their text from one place.
 */
using Misc.Intellispec;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace InspectionManagerLib
{
    public static class UnitsHelper
    {
        /// <summary>
        /// Any DimensionUnits value without a case of its own reaches default and becomes Pixels.
        /// Such a value does not survive a round trip: CalibrationToDimensionUnits then returns
        /// Pixels, not the original value.
        /// </summary>
        public static CalibrationUnits DimensionToCalibrationUnits(DimensionUnits units)
        {
            switch (units)
            {
                case DimensionUnits.AngularDegrees:
                    return CalibrationUnits.AngularDegrees;

                case DimensionUnits.Millimeters:
                    return CalibrationUnits.Millimeters;

                case DimensionUnits.Inches:
                    return CalibrationUnits.Inches;
                                                        
                case DimensionUnits.Micron:
                    return CalibrationUnits.Microns;

                case DimensionUnits.Pixels:   
                default:
                    return CalibrationUnits.Pixels;
            }
        }

        /// <summary>
        /// CalibrationUnits.Microns maps to the differently spelled DimensionUnits.Micron. Pixels
        /// has no case here and reaches default, which gives the same result.
        /// </summary>
        public static DimensionUnits CalibrationToDimensionUnits(CalibrationUnits units)
        {
            switch (units)
            {
                case CalibrationUnits.AngularDegrees:
                    return DimensionUnits.AngularDegrees;

                case CalibrationUnits.Millimeters:
                    return DimensionUnits.Millimeters;

                case CalibrationUnits.Inches:
                    return DimensionUnits.Inches;

                case CalibrationUnits.Microns:
                    return DimensionUnits.Micron;

                default:
                    return DimensionUnits.Pixels;
            }
        }

        /// <summary>
        /// As in CalibrationToDimensionUnits, Pixels has no case of its own. It reaches default
        /// along with any unlisted value.
        /// </summary>
        public static Units CalibrationToUniversalUnits(CalibrationUnits units)
        {
            switch (units)
            {
                case CalibrationUnits.AngularDegrees:
                    return Units.AngularDegrees;

                case CalibrationUnits.Millimeters:
                    return Units.Millimeters;

                case CalibrationUnits.Inches:
                    return Units.Inches;

                case CalibrationUnits.Microns:
                    return Units.Micron;

                default:
                    return Units.Pixels;
            }
        }

        /// <summary>
        /// Micron comes before Inches here, unlike in the other converters. The order has no
        /// effect, because each case returns directly.
        /// </summary>
        public static CalibrationUnits UniversalToCalibrationUnits(Units units)
        {
            switch (units)
            {
                case Units.AngularDegrees:
                    return CalibrationUnits.AngularDegrees;

                case Units.Millimeters:
                    return CalibrationUnits.Millimeters;

                case Units.Micron:
                    return CalibrationUnits.Microns;
                                    
                case Units.Inches:
                    return CalibrationUnits.Inches;

                case Units.Pixels:
                default:
                    return CalibrationUnits.Pixels;
            }
        }

        public static DimensionUnits UniversalToDimensionUnits(Units units)
        {
            switch (units)
            {
                case Units.AngularDegrees:
                    return DimensionUnits.AngularDegrees;

                case Units.Millimeters:
                    return DimensionUnits.Millimeters;

                case Units.Micron:
                    return DimensionUnits.Micron;

                case Units.Inches:
                    return DimensionUnits.Inches;

                case Units.Pixels:
                default:
                    return DimensionUnits.Pixels;
            }
        }

        public static Units DimensionToUniversalUnits(DimensionUnits units)
        {
            switch (units)
            {
                case DimensionUnits.AngularDegrees:
                    return Units.AngularDegrees;

                case DimensionUnits.Millimeters:
                    return Units.Millimeters;

                case DimensionUnits.Inches:
                    return Units.Inches;
                
                case DimensionUnits.Micron:
                    return Units.Micron;

                case DimensionUnits.Pixels:
                default:
                    return Units.Pixels;
            }
        }

        #region "I2"
        /// <summary>
        /// For example, DimensionUnits.Micron becomes Units.Micron, its message is looked up for
        /// the given mode, and ToTranslatedString turns that message into the display string.
        /// </summary>
        public static string GetUnitsString(DimensionUnits units, UnitsDisplay mode)
        {
            return GetUnitsMsg(DimensionToUniversalUnits(units), mode).ToTranslatedString();
        }

        public static Msg GetUnitsMsg(DimensionUnits units, UnitsDisplay mode)
        {
            return GetUnitsMsg(DimensionToUniversalUnits(units), mode);
        }

        /// <summary>
        /// Follows the same route as the DimensionUnits overload, converting through
        /// CalibrationToUniversalUnits first.
        /// </summary>
        public static string GetUnitsString(CalibrationUnits units, UnitsDisplay mode)
        {
            return GetUnitsMsg(CalibrationToUniversalUnits(units), mode).ToTranslatedString();
        }

        public static Msg GetUnitsMsg(CalibrationUnits units, UnitsDisplay mode)
        {
            return GetUnitsMsg(CalibrationToUniversalUnits(units), mode);
        }

        /// <summary>
        /// Calls UniversalUnitsHelper.GetUnits directly rather than translating the Msg from
        /// GetUnitsMsg. The Units overload therefore reaches its text by a different call than the
        /// other two string overloads.
        /// </summary>
        public static string GetUnitsString(Units units, UnitsDisplay mode)
        {
            return UniversalUnitsHelper.GetUnits(units, mode);
        }

        public static Msg GetUnitsMsg(Units units, UnitsDisplay mode)
        {
            return UniversalUnitsHelper.GetUnitsMsg(units, mode);
        }

        /// <summary>In the terse style.</summary>
        public static string GetUnitsString(Units units) { return GetUnitsString(units, UnitsDisplay.Terse); }
        /// <summary>
        /// Msg counterpart of the overload above, using the same display mode. It returns the
        /// message without calling ToTranslatedString.
        /// </summary>
        public static Msg GetUnitsMsg(Units units) { return GetUnitsMsg(units, UnitsDisplay.Terse); }
        #endregion
    }
}
