/*
 * Registers metadata for the learned fill height, a limited-number parameter used in computing
 * fill level. It is hidden by default and is also placed in the neverShow set. The static
 * constructor fills one shared Maps object, merges the base limited-number maps, and then builds
 * the reverse name lookup. Instances hold no metadata of their own and return the static maps
 * through _Maps.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using Selmerix.Localization;
using ParameterLib;

namespace ParameterLibrary {
    //<generated>
    public class PARCOMPANION_FH_LearnedFillHeight : InspectionManagerLib.Limits.LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_FH_LearnedFillHeight> {

        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps ;
        protected override CompanionBase.Maps _Maps { get { return  s_maps; } }

        public PARCOMPANION_FH_LearnedFillHeight(PropertyItem prop, bool isRoot) : base (prop, isRoot) {}

        PARCOMPANION_FH_LearnedFillHeight ICopyable<PARCOMPANION_FH_LearnedFillHeight>.getCopy() { return new PARCOMPANION_FH_LearnedFillHeight ( this ) ;}
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_FH_LearnedFillHeight>)this).getCopy() ;}

        public PARCOMPANION_FH_LearnedFillHeight ( PARCOMPANION_FH_LearnedFillHeight src ) : base ( src ) { }

        public PARCOMPANION_FH_LearnedFillHeight ( ) : base () { }

        //static constructor to setup maps of names and descriptions for each element.="" 
        //maps are used by runtime portion of Framework to supply localized names and descriptions.="" 
        static PARCOMPANION_FH_LearnedFillHeight() { 
            { // block allow local vars to be reclaimed. 
                s_maps = new CompanionBase.Maps();
                s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
                s_maps.AddDefaultDisplayName("", Str.Learned_Fill_Height.FillHeight);
                s_maps.AddDefaultDescription("", Str.The_learned_fill_height_for_computing_fill_level_.FillHeight);
                // HideParameter is the default here, while the other companions in this set
                // default to ShowParameter.
                DisplayableParameter.ShowStates less_default_visibility = DisplayableParameter.ShowStates.HideParameter;

                s_maps.defaultVisibilityRuleFromName.Add("",less_default_visibility);
                // The key goes into both neverShow and showInChangeLog, so the value is hidden in
                // the grid and is still listed for the change log.
                s_maps.neverShow.Add("");
                s_maps.showInChangeLog.Add("");
                                // Merges after the hidden and change-log entries, and before the
                                // reverse loop reads the reference names.
                                s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);
                foreach( var kvp in s_maps.referenceNameFromPropertyName) {
                    s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }
        }
    }
}
