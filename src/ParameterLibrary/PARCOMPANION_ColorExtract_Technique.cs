/*
 * Describes the ColorExtractTechnique parameter to the property-description framework. The static
 * constructor registers the type with the shared Provider and fills a class-wide map with its
 * display name, description, visibility rule and enum defaults, and the base class reads that map
 * through _Maps. Each instance may also carry its own description message, set through
 * SetOverrideDefaultDescription, which replaces the mapped default whenever the base asks for one.
 * Copies are made by the copy constructor and can be reached through either ICopyable interface.
 */
namespace ParameterLibrary
{
    using Misc;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using ParameterLib;
    using static RemoteClassLib.InspectionUpdateCommands;
    using System.Collections.Generic;
    using System;
    using PdBase = Misc.PropertyDescriptionCompanion.CompanionBase;
    using Selmerix.Localization;

 
    /// <summary>
    /// Select how the color extract is done.
    /// </summary>  
    [CompanionInfo(typeof(ColorExtractTechnique), true)]
    public class PARCOMPANION_ColorExtract_Technique : ParameterCompanionBase,  Misc.Copying.ICopyable<PARCOMPANION_ColorExtract_Technique>, Misc.Copying.ICopyable
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Per-instance description override, where null means the mapped default is used. The copy
        /// constructor passes src only to the base, so a copy starts with this field null.
        /// </summary>
        private Msg m_msgDefaultDescription;
        public void SetOverrideDefaultDescription( Msg msg)
        {
            m_msgDefaultDescription = msg;
        }

        /// <summary>
        /// Hides the inherited map so this class keeps entries of its own. _Maps hands this map to
        /// base code, so lookups find these entries and not the base's.
        /// </summary>
        protected static readonly new PdBase.Maps s_maps = new PdBase.Maps();
        protected override PdBase.Maps _Maps { get {  return s_maps; } }

        private static readonly System.Type s_describesType = typeof(ColorExtractTechnique);
        public override System.Type DescribesType { get { return s_describesType; } }

        static PARCOMPANION_ColorExtract_Technique()
        {
            // A static constructor runs once, before the class is first used, so the type is
            // registered before any instance exists.
            Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_ColorExtract_Technique));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Selmerix.Localization.Str.Color_Neighborhood.Dflt);
            s_maps.AddDefaultDescription("", Str.Selects_a_color_or_color_range_Colors_included_in_or_close_to_this_color_or_range_of_colors_define_a_.neighborhood_This_enhancements_converts_all_colors_to_grayscale_that_are_included_in_this_neighborhood_.pixels_with_colors_outside_of_this_neighborhood_are_set_to_black_.Dflt);
            DisplayableParameter.ShowStates defaultVisibility;
            defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", defaultVisibility);
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            s_maps.AddEnumDefaults("", typeof(ColorExtractTechnique));

            // add the renamed ones.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // Builds the inverse lookup from the renames. It runs after every rename has been
                // added, here the single INSTANCE entry, so the inverse covers all of them.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        public PARCOMPANION_ColorExtract_Technique(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_ColorExtract_Technique(PARCOMPANION_ColorExtract_Technique src) : base(src) { }
        public PARCOMPANION_ColorExtract_Technique() : base() { }

        protected override StringInfo GetDefaultPropertyDescriptionOverride2(string propertyNamePath)
        {
            // When an override is set it wins for every propertyNamePath, not just the root entry.
            // Otherwise the base resolves the default.
            if (m_msgDefaultDescription != null)
                return new StringInfo(m_msgDefaultDescription);

            return base.GetDefaultPropertyDescriptionOverride2(propertyNamePath);
        }

        PARCOMPANION_ColorExtract_Technique Misc.Copying.ICopyable<PARCOMPANION_ColorExtract_Technique>.getCopy()
        {
            return new PARCOMPANION_ColorExtract_Technique(this);
        }
        object Misc.Copying.ICopyable.getCopy_()
        {
            // The non-generic copy goes through the typed copy, so both interfaces return the same
            // kind of new instance.
            return ((Misc.Copying.ICopyable<PARCOMPANION_ColorExtract_Technique>)this).getCopy();
        }

    }
}
