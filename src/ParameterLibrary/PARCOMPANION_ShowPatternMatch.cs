/*
 * Describes the show-pattern-match checkbox to the property display layer. A static constructor
 * fills one shared Maps table for the s_name_INSTANCE entry with reference name "INSTANCE", a
 * localized display name and description, a show-by-default rule, and a flag for a visibility
 * refresh on modification. It then builds the reverse name lookup, and no base maps are merged.
 * Instances hand out that table through _Maps.
 */
using System.Runtime.CompilerServices;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;
using Rectangle = System.Drawing.Rectangle;

namespace ParameterLibrary
{
    public class PARCOMPANION_ShowPatternMatch : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ShowPatternMatch>
    {
        #region Strings

        private const string s_name_INSTANCE = "";

        protected static readonly Maps s_maps;

        #endregion
        /// <summary>
        /// Every instance returns the same static table, so lookups never depend on instance state.
        /// </summary>
        protected override Maps _Maps => s_maps;

        #region Constructors

        public PARCOMPANION_ShowPatternMatch(PropertyItem prop, bool isRoot) : base(prop, isRoot)
        {
        }
        public PARCOMPANION_ShowPatternMatch(PARCOMPANION_ShowPatternMatch src) : base(src)
        {
        }
        public PARCOMPANION_ShowPatternMatch()
        {
        }

        #endregion

        #region static

        static PARCOMPANION_ShowPatternMatch()
        {
            s_maps = new Maps();

            //PROPERTY NAMES
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            //DEFAULT DISPLAY NAMES
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Show_Pattern_Match.Dflt);
            //You must enable this from the ROI drop-down menu
            Msg.S(Str.You_also_must_enable_R0_in_the_ROI_context_menu.Dflt,
                Str.Show_Graphics.Dflt);
            //DEFAULT DESCRIPTION
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.When_enabled_shows_a_correlation_plot_for_the_match_between_the_current_and_the_reference_image_The_highest_.peak_indicates_the_rotation_of_the_current_image_that_best_matches_the_reference_image_.Dflt);
            //DEFAULT VISIBILITY
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Lists a change to this value among those that call for a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            //Build property name map
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }

        }

        #endregion

        #region Copying

        /// <summary>
        /// Implemented explicitly, so the typed copy is reachable only through an
        /// ICopyable&lt;PARCOMPANION_ShowPatternMatch&gt; reference.
        /// </summary>
        PARCOMPANION_ShowPatternMatch ICopyable<PARCOMPANION_ShowPatternMatch>.getCopy()
        {
            return new PARCOMPANION_ShowPatternMatch(this);
        }
        object ICopyable.getCopy_()
        {
            // The untyped copy delegates to the typed one, so both paths produce the same
            // copy-constructed object.
            return ((ICopyable<PARCOMPANION_ShowPatternMatch>)this).getCopy();
        }

        #endregion
    }
}
