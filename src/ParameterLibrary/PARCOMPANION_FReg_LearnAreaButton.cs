/*
 * Describes a button parameter labelled Learn Nominal Area, whose description says clicking it
 * determines the nominal feature area automatically. Its value type is ButtonProperty held in a
 * simple-value companion. One static Maps object, built in the static constructor, serves all
 * instances through _Maps. Pressing the button changes the value, which is flagged for a
 * visibility refresh. No base maps are merged.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using Selmerix.Localization;
using ParameterLib;

namespace ParameterLibrary {
    //<generated>
    public class PARCOMPANION_FReg_LearnAreaButton : ParameterLibrary.Companion_SimpleValue<ButtonProperty>, Misc.Copying.ICopyable<PARCOMPANION_FReg_LearnAreaButton> {

        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps ;
        protected override CompanionBase.Maps _Maps { get { return  s_maps; } }
        public PARCOMPANION_FReg_LearnAreaButton ( PARCOMPANION_FReg_LearnAreaButton src ) : base ( src ) { }

        public PARCOMPANION_FReg_LearnAreaButton ( ) : base () { }

        /// <summary>
        /// Goes through the copy constructor, which hands the source to the base class.
        /// </summary>
        PARCOMPANION_FReg_LearnAreaButton ICopyable<PARCOMPANION_FReg_LearnAreaButton>.getCopy() { return new PARCOMPANION_FReg_LearnAreaButton ( this ) ;}
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_FReg_LearnAreaButton>)this).getCopy() ;}

        public PARCOMPANION_FReg_LearnAreaButton(PropertyItem prop, bool isRoot) : base (prop, isRoot) {}

        //static constructor to setup maps of names and descriptions for each element.="" 
        //maps are used by runtime portion of Framework to supply localized names and descriptions.="" 
        static PARCOMPANION_FReg_LearnAreaButton() { 
            { // block allow local vars to be reclaimed. 
                s_maps = new CompanionBase.Maps();
                s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
                s_maps.AddDefaultDisplayName("", Str.Learn_Nominal_Area.Dflt);
                s_maps.AddDefaultDescription("", Str.Click_to_automatically_determine_the_nominal_feature_area_.Dflt);
                DisplayableParameter.ShowStates less_default_visibility = DisplayableParameter.ShowStates.ShowParameter;

                s_maps.defaultVisibilityRuleFromName.Add("",less_default_visibility);
                // Marks a change to the button value as needing a visibility refresh.
                s_maps.requiresVisibilityRefreshOnModified.Add("");
                // Fills the reverse lookup from the single entry registered above.
                foreach( var kvp in s_maps.referenceNameFromPropertyName) {
                    s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }
        }
    }
}
