/*
 * Describes one bool setting for the property grid. The static constructor runs once and fills a
 * single shared Maps object, keyed by the empty property name: display name, help text, a visible
 * default, and a flag to refresh visibility on edit. It then builds the reverse name map from
 * those entries. Every instance reads that same map through _Maps, and this class holds no
 * per-instance fields of its own. Copies are made through the copy constructor, and the
 * non-generic getCopy_ forwards to the typed getCopy.
 */
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;

using Selmerix.Localization;
using Misc.Attributes;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Companion for the bool that fails the inspection when this pattern's color and count is
    /// detected.
    /// </summary>
    public class PARCOMPANION_CD_ThisIDRejected : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_CD_ThisIDRejected>
    {
         private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Every instance returns the one static map, so a change to it affects all instances.
        /// </summary>
        override protected CompanionBase.Maps _Maps => s_maps;

        public PARCOMPANION_CD_ThisIDRejected(PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
        {
        }

        public PARCOMPANION_CD_ThisIDRejected(PARCOMPANION_CD_ThisIDRejected src)
         : base(src)
        {
        }
        public PARCOMPANION_CD_ThisIDRejected()
        {
        }

        static PARCOMPANION_CD_ThisIDRejected()
        {
            s_maps = new CompanionBase.Maps();
            // The loop below inverts this pair, giving the lookup from "INSTANCE" back to the
            // empty name.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Reject_This_Pattern.ColorDotOption);
            s_maps.AddDefaultDescription("", Str.If_enabled_fails_the_inspection_when_this_color_dot_pattern_color_and_count_is_detected_.Dflt);
            var vis = DisplayableParameter.ShowStates.ShowParameter;
                  s_maps.defaultVisibilityRuleFromName.Add("", vis);
             // Enabling rejection can change which other settings show, so visibility refreshes on
             // edit.
             s_maps.requiresVisibilityRefreshOnModified.Add("");
            // Reverse lookup is built after all forward entries are added.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
        PARCOMPANION_CD_ThisIDRejected ICopyable<PARCOMPANION_CD_ThisIDRejected>.getCopy()
        {
            // Copying goes through the copy constructor so the base class duplicates its own
            // state.
            return new PARCOMPANION_CD_ThisIDRejected(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CD_ThisIDRejected>)this).getCopy();
        }

    }
}
