/*
 * Supplies the shared display name, description and default visibility for one limited-number
 * parameter whose default name is the Attenuation string. The static constructor builds a single
 * static Maps object before any instance is made. Every instance reads that same object through
 * _Maps, so anything set on an instance lives in the base class. Copies are made through the copy
 * constructor.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using Selmerix.Localization;
using ParameterLib;

namespace ParameterLibrary {
    //<generated>
    public class PARCOMPANION_DistributionTotalSize : InspectionManagerLib.Limits.LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_DistributionTotalSize> {

        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Only the static constructor assigns this, as static readonly requires, and all instances
        /// share it.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps ;
        protected override CompanionBase.Maps _Maps { get { return  s_maps; } }

        public PARCOMPANION_DistributionTotalSize(PropertyItem prop, bool isRoot) : base (prop, isRoot) {}

        PARCOMPANION_DistributionTotalSize ICopyable<PARCOMPANION_DistributionTotalSize>.getCopy() { return new PARCOMPANION_DistributionTotalSize ( this ) ;}
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_DistributionTotalSize>)this).getCopy() ;}

        public PARCOMPANION_DistributionTotalSize ( PARCOMPANION_DistributionTotalSize src ) : base ( src ) { }

        public PARCOMPANION_DistributionTotalSize ( ) : base () { }

        //static constructor to setup maps of names and descriptions for each element.="" 
        //maps are used by runtime portion of Framework to supply localized names and descriptions.="" 
        static PARCOMPANION_DistributionTotalSize() { 
            { // block allow local vars to be reclaimed. 
                s_maps = new CompanionBase.Maps();
                s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
                s_maps.AddDefaultDisplayName("", Str.Attenuation.Dflt);
                s_maps.AddDefaultDescription("", Str.Increasing_the_small_value_attenuation_reduces_the_sensitivity_to_small_deviations_.Dflt);
                DisplayableParameter.ShowStates less_default_visibility = DisplayableParameter.ShowStates.ShowParameter;

                s_maps.defaultVisibilityRuleFromName.Add("",less_default_visibility);
                                // Merges the base companion's maps after this type's own entries,
                                // so the reverse loop below sees anything added by the merge.
                                s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);
                // Runs last, so the property-name lookup covers every reference name registered
                // above it.
                foreach( var kvp in s_maps.referenceNameFromPropertyName) {
                    s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }
        }
    }
}
