/*
 * Describes a boolean that enables the grow-dark-areas enhancement, with its display name taken
 * from a Term entry. The static constructor marks it as an enable parent that asks for a
 * visibility refresh when changed. All instances share one static Maps object through _Maps.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using Selmerix.Localization;
using ParameterLib;

namespace ParameterLibrary {
    //<generated>
    public class PARCOMPANION_Min_Enable : ParameterLibrary.Companion_SimpleValue<System.Boolean>, Misc.Copying.ICopyable<PARCOMPANION_Min_Enable> {

        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps ;
        protected override CompanionBase.Maps _Maps { get { return  s_maps; } }

        public PARCOMPANION_Min_Enable(PropertyItem prop, bool isRoot) : base (prop, isRoot) {}

        PARCOMPANION_Min_Enable ICopyable<PARCOMPANION_Min_Enable>.getCopy() { return new PARCOMPANION_Min_Enable ( this ) ;}
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_Min_Enable>)this).getCopy() ;}

        public PARCOMPANION_Min_Enable ( PARCOMPANION_Min_Enable src ) : base ( src ) { }

        public PARCOMPANION_Min_Enable ( ) : base () { }

        //static constructor to setup maps of names and descriptions for each element.="" 
        //maps are used by runtime portion of Framework to supply localized names and descriptions.="" 
        static PARCOMPANION_Min_Enable() { 
            { // block allow local vars to be reclaimed. 
                // Builds the metadata once for the type and then builds the reverse name lookup.
                s_maps = new CompanionBase.Maps();
                s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
                s_maps.AddDefaultDisplayName("", Term.Grow_Dark_Areas.Dflt);
                s_maps.AddDefaultDescription("", Str.Enables_the_grow_minus_dark_minus_areas_enhancement_.Dflt);
                DisplayableParameter.ShowStates less_default_visibility = DisplayableParameter.ShowStates.ShowParameter;

                s_maps.defaultVisibilityRuleFromName.Add("",less_default_visibility);
                // Listed as an enable parent and as needing a visibility refresh, so toggling the
                // flag is marked for a refresh.
                s_maps.isEnableParentProperty.Add("");
                s_maps.requiresVisibilityRefreshOnModified.Add("");
                foreach( var kvp in s_maps.referenceNameFromPropertyName) {
                    s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }
        }
    }
}
