/*
 * Describes a boolean parameter for display. The static constructor fills the shared maps once
 * with the instance's reference name, a localized display name, a composed description and a
 * visibility rule. It also flags the instance for a visibility refresh when the value changes.
 * Unlike the contrast-limits companion, it merges no base maps, so the reverse lookup covers only
 * its own entry. Copies go through the copy constructor.
 */
using System.Collections.Generic;

using InspectionManagerLib.Algorithms;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Selmerix.Localization;
using Misc.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// This companion must be modified to suit whatever atomic parameter it is controlling
    /// </summary>
    public class PARCOMPANION_ShowFeatureFit : Companion_SimpleValue<bool>,
        ICopyable<PARCOMPANION_ShowFeatureFit>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly Maps s_maps = new Maps();
        protected override Maps _Maps
        {
            get { return s_maps; }
        }

        #region Construction

        public PARCOMPANION_ShowFeatureFit(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_ShowFeatureFit(PARCOMPANION_ShowFeatureFit src) : base(src) { }
        public PARCOMPANION_ShowFeatureFit() : base() { }

        static PARCOMPANION_ShowFeatureFit()
        {
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE,
                Str.Show_Hough_Graphics.Dflt);
            // The description is built from parts rather than one string: the main sentence, one
            // space, then a second sentence in parentheses whose message takes
            // Str.Show_Graphics.Dflt as an argument.
            RecursiveMsgList description = new RecursiveMsgList();
            description.Add(
                  Msg.S(Str.Enable_this_to_show_the_Hough_graphics_and_bounding_rectangle_in_the_image_overlay_.Dflt),
                  SpacingMsg.Spaces(1),
                  SurroundWith.Parens(Msg.S(Str.You_must_also_enable_R0_in_the_context_menu_of_the_image_.Dflt, Str.Show_Graphics.Dflt))
            );
            s_maps.AddDefaultDescription(s_name_INSTANCE, description);


            DisplayableParameter.ShowStates dvr = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, dvr);
            // Changing the value flags the instance for a visibility refresh only; the display
            // name and description are not flagged.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Handle reverse lookups
            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #endregion // Construction


        #region ICopyable Explicit
        PARCOMPANION_ShowFeatureFit ICopyable<PARCOMPANION_ShowFeatureFit>.getCopy()
        {
            return new PARCOMPANION_ShowFeatureFit(this);
        }
        /// <summary>
        /// The non-generic copy delegates to the typed copy, so both interfaces return the same
        /// kind of object.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_ShowFeatureFit>)this).getCopy(); }
        #endregion // ICopyable Explicit

    }
}
