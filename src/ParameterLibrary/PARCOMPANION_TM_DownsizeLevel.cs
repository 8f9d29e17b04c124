/*
 * Describes the DownsizeLevel parameter. The static constructor registers the type with the shared
 * Provider and fills this class's own map with a display name, description, visibility rule, a
 * visibility-refresh entry and defaults from AddEnumDefaults for DownsizeLevel. The base reads
 * these through _Maps. Unlike the other companions here, the copy constructor accepts any
 * CompanionBase.
 */
using Misc;
using Misc.PropertyDescriptionCompanion;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    using Misc.Reflection;
    using ParameterLib;
    using RemoteClassLib;
    using System.Collections.Generic;
    using System;
    using Selmerix.Localization;
    using PdBase = Misc.PropertyDescriptionCompanion.CompanionBase;
   
    [CompanionInfo(typeof(DownsizeLevel), true)]
    public class PARCOMPANION_TM_DownsizeLevel : ParameterCompanionBase,  Misc.Copying.ICopyable<PARCOMPANION_TM_DownsizeLevel>, Misc.Copying.ICopyable
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// This map hides the inherited field, so the base code reads only these entries through
        /// _Maps.
        /// </summary>
        protected static readonly new PdBase.Maps s_maps = new PdBase.Maps();
        protected override PdBase.Maps _Maps { get {  return s_maps; } }

        private static readonly System.Type s_describesType = typeof(DownsizeLevel);
        public override System.Type DescribesType { get { return s_describesType; } }

        static PARCOMPANION_TM_DownsizeLevel()
        {
            // This runs once, before first use, so the type is registered before any instance is
            // built.
            Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_TM_DownsizeLevel));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Downsize_Level.Dflt);
            s_maps.AddDefaultDescription("", Str.Enabling_this_option_performs_the_match_on_a_zoomed_minus_out_reduced_version_of_the_image_Larger_values_.reduce_the_image_further_speeding_up_the_inspection_at_the_cost_of_resolution_.Dflt);
            DisplayableParameter.ShowStates defaultVisibility;
            defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", defaultVisibility);
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            s_maps.AddEnumDefaults("", typeof(DownsizeLevel));

            // add the renamed ones.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // The inverse lookup is built last so it covers every rename added above.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        public PARCOMPANION_TM_DownsizeLevel(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
       /// <summary>
       /// This accepts any CompanionBase, not only this type. getCopy passes this, and what gets
       /// copied is up to the base constructor.
       /// </summary>
       public PARCOMPANION_TM_DownsizeLevel(PdBase src) : base(src) { }
        public PARCOMPANION_TM_DownsizeLevel() : base() { }

        PARCOMPANION_TM_DownsizeLevel Misc.Copying.ICopyable<PARCOMPANION_TM_DownsizeLevel>.getCopy()
        {
            return new PARCOMPANION_TM_DownsizeLevel(this);
        }
        object Misc.Copying.ICopyable.getCopy_()
        {
            // The non-generic copy goes through the typed copy.
            return ((Misc.Copying.ICopyable<PARCOMPANION_TM_DownsizeLevel>)this).getCopy();
        }

    }
}
