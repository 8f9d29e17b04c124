/*
 * Describes a boolean parameter that turns on a check for an area that is completely filled or
 * completely empty. The static constructor fills one shared Maps object that every instance reads
 * through _Maps. Unlike the limited-number companions, it merges no base maps, so only its own
 * single key is in the reverse lookup. Changing the value asks for a visibility refresh.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using Selmerix.Localization;
using ParameterLib;

namespace ParameterLibrary {
    //<generated>
    public class PARCOMPANION_FH_EmptyFull : ParameterLibrary.Companion_SimpleValue<System.Boolean>, Misc.Copying.ICopyable<PARCOMPANION_FH_EmptyFull> {

        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps ;
        protected override CompanionBase.Maps _Maps { get { return  s_maps; } }
        public PARCOMPANION_FH_EmptyFull ( PARCOMPANION_FH_EmptyFull src ) : base ( src ) { }

        public PARCOMPANION_FH_EmptyFull ( ) : base () { }

        /// <summary>
        /// Explicit interface implementation, so callers reach it only through an ICopyable
        /// reference. It copies through the copy constructor.
        /// </summary>
        PARCOMPANION_FH_EmptyFull ICopyable<PARCOMPANION_FH_EmptyFull>.getCopy() { return new PARCOMPANION_FH_EmptyFull ( this ) ;}
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_FH_EmptyFull>)this).getCopy() ;}

        public PARCOMPANION_FH_EmptyFull(PropertyItem prop, bool isRoot) : base (prop, isRoot) {}

        //static constructor to setup maps of names and descriptions for each element.="" 
        //maps are used by runtime portion of Framework to supply localized names and descriptions.="" 
        static PARCOMPANION_FH_EmptyFull() { 
            { // block allow local vars to be reclaimed. 
                s_maps = new CompanionBase.Maps();
                s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
                s_maps.AddDefaultDisplayName("", Str.Empty_Full_Check.FillHeight);
                // Msg.S combines a format entry with two Msg.F arguments, Overfill first and
                // Underfill second. The argument order has to stay matched to that format text.
                s_maps.AddDefaultDescription("", global::Selmerix.Localization.Msg.S(
                Str.Setup_a_check_if_the_analyzed_area_is_completely_filled_with_R0_or_void_of_R1_liquid_Either_case_prevents_.determining_a_fill_height_.Dflt, 
                Msg.F(Str.Overfill.FillHeight),
                Msg.F(Str.Underfill.FillHeight)
                ));
                DisplayableParameter.ShowStates less_default_visibility = DisplayableParameter.ShowStates.ShowParameter;

                s_maps.defaultVisibilityRuleFromName.Add("",less_default_visibility);
                // Lists the instance key, so that modifying this flag is marked as needing a
                // visibility refresh.
                s_maps.requiresVisibilityRefreshOnModified.Add("");
                foreach( var kvp in s_maps.referenceNameFromPropertyName) {
                    s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }
        }
    }
}
