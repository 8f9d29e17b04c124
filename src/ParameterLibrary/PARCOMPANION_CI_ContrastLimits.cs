/*
 * Describes the contrast-limits parameter for display. A shared map set gives the instance entry a
 * reference name, a localized display name and description, and a visibility rule, then takes over
 * the entries of ScalarLimitsWithRetroSpec_Companion. The static constructor fills these maps
 * once, before the class is first used. Every instance reads the same maps through _Maps, so all
 * instances share one description. Copies go through the copy constructor.
 */
using System.Collections.Generic;

using InspectionManagerLib.Algorithms;
using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Selmerix.Localization;
using Misc.Attributes;
using InspectionManagerLib.Limits;


namespace ParameterLibrary
{
    /// <summary>
    /// This companion must be modified to suit whatever atomic parameter it is controlling
    /// </summary>
    public class PARCOMPANION_CI_ContrastLimits : ScalarLimitsWithRetroSpec_Companion,
        ICopyable<PARCOMPANION_CI_ContrastLimits>
    {
        #region Properties Localizable (for children)

        /// <summary>
        /// Key under which every entry for the instance itself is stored in the maps.
        /// </summary>
        private const string              s_name_INSTANCE                = "";
        protected static readonly Maps    s_maps                          = new Maps();
        protected override Maps           _Maps
        {
            get { return s_maps; }
        }
        #endregion // Properties Localizable (for children)

        #region Construction

        public PARCOMPANION_CI_ContrastLimits(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CI_ContrastLimits(PARCOMPANION_CI_ContrastLimits src) : base(src) { }
        public PARCOMPANION_CI_ContrastLimits() : base() { }

        /// <summary>
        /// Order matters here: this class's own entries go in first, the base maps are merged next,
        /// and the reverse lookup is built last, so it also covers any reference names the merge
        /// brought in.
        /// </summary>
        static PARCOMPANION_CI_ContrastLimits()
        {
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE,
                Str.Contrast_Limits.Contrast);
            s_maps.AddDefaultDescription(s_name_INSTANCE,
                Str.Determines_how_strong_a_gray_shade_variation_has_to_be_before_it_is_a_candidate_for_a_defect_feature_.Dflt);


            DisplayableParameter.ShowStates dvr = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, dvr);

            //
            // Add "Derivitive" Maps
            //
            s_maps.AddFromBase(ScalarLimitsWithRetroSpec_Companion.s_maps);

            // Handle reverse lookups
            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #endregion // Construction


        #region ICopyable Explicit
        /// <summary>
        /// The explicit typed copy goes through the copy constructor, which leaves copying the
        /// state to the base class.
        /// </summary>
        PARCOMPANION_CI_ContrastLimits ICopyable<PARCOMPANION_CI_ContrastLimits>.getCopy()
        {
            return new PARCOMPANION_CI_ContrastLimits(this);
        }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CI_ContrastLimits>)this).getCopy(); }
        #endregion // ICopyable Explicit
    }
}
