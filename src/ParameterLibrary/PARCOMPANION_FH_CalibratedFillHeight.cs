/*
 * Holds the naming metadata for a limited-number parameter shown as Measured Fill Level. Its
 * description is about reporting fill height against bottle height, with a value of minus one
 * selecting distance from the reference point. One static Maps object is built once in the static
 * constructor and returned by _Maps to every instance. The two copy paths both end in the copy
 * constructor, which passes the source on to the base class.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using Selmerix.Localization;
using ParameterLib;

namespace ParameterLibrary {
    //<generated>
    public class PARCOMPANION_FH_CalibratedFillHeight : InspectionManagerLib.Limits.LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_FH_CalibratedFillHeight> {

        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Static readonly, so it can only be set in the static constructor, and every instance
        /// shares it.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps ;
        protected override CompanionBase.Maps _Maps { get { return  s_maps; } }

        public PARCOMPANION_FH_CalibratedFillHeight(PropertyItem prop, bool isRoot) : base (prop, isRoot) {}

        /// <summary>
        /// The typed copy is built by the copy constructor, and the untyped getCopy_ below routes
        /// through this method.
        /// </summary>
        PARCOMPANION_FH_CalibratedFillHeight ICopyable<PARCOMPANION_FH_CalibratedFillHeight>.getCopy() { return new PARCOMPANION_FH_CalibratedFillHeight ( this ) ;}
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_FH_CalibratedFillHeight>)this).getCopy() ;}

        public PARCOMPANION_FH_CalibratedFillHeight ( PARCOMPANION_FH_CalibratedFillHeight src ) : base ( src ) { }

        public PARCOMPANION_FH_CalibratedFillHeight ( ) : base () { }

        //static constructor to setup maps of names and descriptions for each element.="" 
        //maps are used by runtime portion of Framework to supply localized names and descriptions.="" 
        static PARCOMPANION_FH_CalibratedFillHeight() { 
            { // block allow local vars to be reclaimed. 
                s_maps = new CompanionBase.Maps();
                s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
                s_maps.AddDefaultDisplayName("", Str.Measured_Fill_Level.FillHeight);
                s_maps.AddDefaultDescription("", Str.Defining_the_measured_fill_level_will_change_the_reporting_to_give_the_fill_height_in_terms_of_bottle_.height_A_value_of_minus_1_will_report_the_distance_from_the_reference_point_to_the_fill_level_.FillHeight);
                DisplayableParameter.ShowStates less_default_visibility = DisplayableParameter.ShowStates.ShowParameter;

                s_maps.defaultVisibilityRuleFromName.Add("",less_default_visibility);
                                // The base limited-number entries are merged only after this
                                // type's own entries are added.
                                s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);
                // Builds the reverse lookup after the merge, so each reference name found there
                // maps back to its property name.
                foreach( var kvp in s_maps.referenceNameFromPropertyName) {
                    s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }
        }
    }
}
