/*
 * Describes a boolean high-pass filter switch. The static constructor fills one shared table with
 * the entry's display name, description and visibility rule, and marks that edits to it need a
 * visibility refresh. _Maps passes that table to the Companion_SimpleValue<bool> base for every
 * instance.
 */
using ParameterLib;
using Misc;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;

namespace ParameterLibrary
{
    public class PARCOMPANION_TM_UseHPFilter : Companion_SimpleValue<bool>,
        ICopyable<PARCOMPANION_TM_UseHPFilter>
    {
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        static PARCOMPANION_TM_UseHPFilter()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Enable_High_Pass_Filter.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.When_enabled_reduces_the_effect_of_shading_and_lighting_variations_accross_the_image_disable_to_allow_.for_fuzzy_or_blurred_edges_for_the_actual_features_.HighPassFilter);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Listed so that a change to this value is treated as needing a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            // No base maps are merged in this class, so the reverse map gets only this companion's
            // own entry.
            foreach( var vp in s_maps.referenceNameFromPropertyName ) {
                s_maps.propertyNameFromReferenceName.Add(vp.Value, vp.Key);
            }
        }
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_TM_UseHPFilter(PropertyItem prop, bool isRoot)
		:	base(prop, isRoot)
		{
		}
        public PARCOMPANION_TM_UseHPFilter(PARCOMPANION_TM_UseHPFilter src)
            : base(src)
        {
        }
        public PARCOMPANION_TM_UseHPFilter() {}




        #region ICopyable<PARCOMPANION_TM_UseHPFilter> Members

        /// <summary>
        /// Builds the copy through the copy constructor; getCopy_ forwards here.
        /// </summary>
        PARCOMPANION_TM_UseHPFilter ICopyable<PARCOMPANION_TM_UseHPFilter>.getCopy()
        {
            return new PARCOMPANION_TM_UseHPFilter(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TM_UseHPFilter>)this).getCopy();
        }

        #endregion
    }
}
