/*
 * Holds the display metadata for the pattern match confidence parameter, which builds on
 * ScalarLimitsWithRetroSpec_Companion. The static constructor builds one Maps object that all
 * instances share through _Maps. It maps the instance to the reference name "INSTANCE" and adds a
 * localized display name, a description and the ShowParameter visibility. Then it merges the base
 * companion's maps and fills the reverse lookup from the finished forward map. Copies are made
 * through the explicit ICopyable members, which use the copy constructor.
 */
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using Selmerix.Localization;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_PatternMatchConfidence : ScalarLimitsWithRetroSpec_Companion, ICopyable<PARCOMPANION_PatternMatchConfidence>
    {
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Static and read-only, so the maps are built once per type and cannot be replaced after
        /// the static constructor runs.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        public PARCOMPANION_PatternMatchConfidence(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_PatternMatchConfidence(PARCOMPANION_PatternMatchConfidence src) : base(src) { }

        public PARCOMPANION_PatternMatchConfidence() : base() { }

        static PARCOMPANION_PatternMatchConfidence()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Pattern_Match_Confidence.Dflt);

            s_maps.AddDefaultDescription("", Str.Specifies_how_closely_the_inspected_sample_needs_to_match_the_reference_pattern_.Dflt);

             var show = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", show);

            // The base maps are merged before the loop below, so any reference names they
            // contribute are included in the reverse lookup.
            s_maps.AddFromBase(ScalarLimitsWithRetroSpec_Companion.s_maps);

            // Each reference name becomes a key that points back to its property name, so a lookup
            // by "INSTANCE" returns the instance entry.
            foreach (var map in s_maps.referenceNameFromPropertyName) { s_maps.propertyNameFromReferenceName.Add(map.Value, map.Key); }
        }
        #region ICopyable
        PARCOMPANION_PatternMatchConfidence ICopyable<PARCOMPANION_PatternMatchConfidence>.getCopy() { return new PARCOMPANION_PatternMatchConfidence(this); }
        /// <summary>
        /// The untyped copy forwards to the typed copy, so callers get the same copy constructor
        /// either way.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_PatternMatchConfidence>)this).getCopy(); }
        #endregion ICopyable
    }
}
