/*
 * Holds the metadata for a limited-number parameter, Parts per Check, the number of parts
 * inspected between checks. The static constructor registers its name, description and
 * shown-by-default visibility in one shared Maps object. It then merges the base limited-number
 * maps and builds the reverse lookup. Every instance returns that same object from _Maps.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using Selmerix.Localization;
using ParameterLib;

namespace ParameterLibrary {
    //<generated>
    public class PARCOMPANION_LM_PartsPerCheck : InspectionManagerLib.Limits.LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_LM_PartsPerCheck> {

        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Only the static constructor assigns this, and all instances share it.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps ;
        protected override CompanionBase.Maps _Maps { get { return  s_maps; } }

        public PARCOMPANION_LM_PartsPerCheck(PropertyItem prop, bool isRoot) : base (prop, isRoot) {}

        /// <summary>
        /// Explicit ICopyable implementation that returns a copy made through the copy constructor.
        /// </summary>
        PARCOMPANION_LM_PartsPerCheck ICopyable<PARCOMPANION_LM_PartsPerCheck>.getCopy() { return new PARCOMPANION_LM_PartsPerCheck ( this ) ;}
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_LM_PartsPerCheck>)this).getCopy() ;}

        public PARCOMPANION_LM_PartsPerCheck ( PARCOMPANION_LM_PartsPerCheck src ) : base ( src ) { }

        public PARCOMPANION_LM_PartsPerCheck ( ) : base () { }

        //static constructor to setup maps of names and descriptions for each element.="" 
        //maps are used by runtime portion of Framework to supply localized names and descriptions.="" 
        static PARCOMPANION_LM_PartsPerCheck() { 
            { // block allow local vars to be reclaimed. 
                s_maps = new CompanionBase.Maps();
                s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
                s_maps.AddDefaultDisplayName("", Str.Parts_per_Check.Dflt);
                s_maps.AddDefaultDescription("", Str.The_number_of_parts_inspected_between_checks_.Dflt);
                DisplayableParameter.ShowStates less_default_visibility = DisplayableParameter.ShowStates.ShowParameter;

                s_maps.defaultVisibilityRuleFromName.Add("",less_default_visibility);
                                // Merges the base entries before the reverse loop, so that loop
                                // also covers names the merge adds.
                                s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);
                foreach( var kvp in s_maps.referenceNameFromPropertyName) {
                    s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }
        }
    }
}
