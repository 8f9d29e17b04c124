/*
 * Describes a boolean flag that enables restricting the number of allowed clusters. The static
 * constructor records the flag as an enable parent and as needing a visibility refresh when it
 * changes. GetCurrentDisplayName asks the base class for this instance's display name under the
 * same key the maps use. No base maps are merged, so the reverse loop maps only the one instance
 * entry.
 */
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Reflection;
using Selmerix.Localization;
using ParameterLib;

namespace ParameterLibrary {
    //<generated>
    public class PARCOMPANION_FReg_CountCheckEnabled : ParameterLibrary.Companion_SimpleValue<System.Boolean>, Misc.Copying.ICopyable<PARCOMPANION_FReg_CountCheckEnabled> {

        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps ;
        /// <summary>
        /// Returns the static maps, so every instance shares the single metadata set built below.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return  s_maps; } }
        public PARCOMPANION_FReg_CountCheckEnabled ( PARCOMPANION_FReg_CountCheckEnabled src ) : base ( src ) { }

        public PARCOMPANION_FReg_CountCheckEnabled ( ) : base () { }

        PARCOMPANION_FReg_CountCheckEnabled ICopyable<PARCOMPANION_FReg_CountCheckEnabled>.getCopy() { return new PARCOMPANION_FReg_CountCheckEnabled ( this ) ;}
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_FReg_CountCheckEnabled>)this).getCopy() ;}

        public PARCOMPANION_FReg_CountCheckEnabled(PropertyItem prop, bool isRoot) : base (prop, isRoot) {}

        //static constructor to setup maps of names and descriptions for each element.="" 
        //maps are used by runtime portion of Framework to supply localized names and descriptions.="" 
        static PARCOMPANION_FReg_CountCheckEnabled() { 
            { // block allow local vars to be reclaimed. 
                s_maps = new CompanionBase.Maps();
                s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
                s_maps.AddDefaultDisplayName("", Str.Check_Cluster_Count.FeatureOption);
                s_maps.AddDefaultDescription("", Str.Enable_to_restrict_the_number_of_allowed_clusters_.Feature);
                DisplayableParameter.ShowStates less_default_visibility = DisplayableParameter.ShowStates.ShowParameter;

                // Marks the key as an enable parent. Together with the refresh entry below,
                // switching it is flagged for a visibility refresh.
                s_maps.isEnableParentProperty.Add("");
                s_maps.defaultVisibilityRuleFromName.Add("",less_default_visibility);
                s_maps.requiresVisibilityRefreshOnModified.Add("");
                foreach( var kvp in s_maps.referenceNameFromPropertyName) {
                    s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }
        }

        /// <summary>
        /// Passes this instance and the map key to base.GetPropertyDisplayName. The result
        /// therefore comes from the base lookup, not straight from the default name registered
        /// above.
        /// </summary>
        public string GetCurrentDisplayName (  ) {
            return base.GetPropertyDisplayName ( this , "");
        }
    }
}
