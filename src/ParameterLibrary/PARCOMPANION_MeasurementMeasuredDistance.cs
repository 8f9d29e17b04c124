/*
 * Registers the metadata for a limited-number parameter holding the measured physical length of a
 * sample. That length is used to convert pixels into the chosen length unit. The static
 * constructor builds one shared Maps object, merges the base limited-number maps into it, and then
 * fills the reverse name lookup. Instances have no metadata of their own and reach the maps
 * through _Maps.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using Selmerix.Localization;
using ParameterLib;

namespace ParameterLibrary {
    //<generated>
    public class PARCOMPANION_MeasurementMeasuredDistance : InspectionManagerLib.Limits.LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_MeasurementMeasuredDistance> {

        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Static readonly and set only in the static constructor, so every instance sees the same
        /// maps.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps ;
        protected override CompanionBase.Maps _Maps { get { return  s_maps; } }

        public PARCOMPANION_MeasurementMeasuredDistance(PropertyItem prop, bool isRoot) : base (prop, isRoot) {}

        /// <summary>
        /// Copies through the copy constructor. The untyped getCopy_ below calls this method.
        /// </summary>
        PARCOMPANION_MeasurementMeasuredDistance ICopyable<PARCOMPANION_MeasurementMeasuredDistance>.getCopy() { return new PARCOMPANION_MeasurementMeasuredDistance ( this ) ;}
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_MeasurementMeasuredDistance>)this).getCopy() ;}

        public PARCOMPANION_MeasurementMeasuredDistance ( PARCOMPANION_MeasurementMeasuredDistance src ) : base ( src ) { }

        public PARCOMPANION_MeasurementMeasuredDistance ( ) : base () { }

        //static constructor to setup maps of names and descriptions for each element.="" 
        //maps are used by runtime portion of Framework to supply localized names and descriptions.="" 
        static PARCOMPANION_MeasurementMeasuredDistance() { 
            { // block allow local vars to be reclaimed. 
                s_maps = new CompanionBase.Maps();
                s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
                s_maps.AddDefaultDisplayName("", Str.Measured_Distance.Dflt);
                s_maps.AddDefaultDescription("", Str.This_is_the_measured_physical_length_of_the_sample_being_used_to_determine_the_conversion_from_pixels_.to_the_desired_length_unit_.Dflt);
                DisplayableParameter.ShowStates less_default_visibility = DisplayableParameter.ShowStates.ShowParameter;

                s_maps.defaultVisibilityRuleFromName.Add("",less_default_visibility);
                                // The merge comes after this type's own entries and before the
                                // reverse loop.
                                s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);
                // Built last, so every reference name present at this point maps back to its
                // property name.
                foreach( var kvp in s_maps.referenceNameFromPropertyName) {
                    s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }
        }
    }
}
