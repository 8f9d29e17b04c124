/*
 * Describes a single parameter that holds a TE_ApplyToData value. A static table built once gives
 * it a reference name, a localized default name, a multi-part description, normal visibility and a
 * refresh-on-change flag. No base table is taken in, and no enum defaults are registered here.
 * Instances add no state, and copies come from the copy constructor.
 */
using System.Collections.Generic;
using InspectionManagerLib.Limits;
using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_TE_AppliesToData : Companion_SimpleValue<TE_ApplyToData>, ICopyable<PARCOMPANION_TE_AppliesToData>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Returns the type-wide table so base lookups use this class's entries.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get
            {
                return s_maps;
            }
        }

        public PARCOMPANION_TE_AppliesToData(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        public PARCOMPANION_TE_AppliesToData(PARCOMPANION_TE_AppliesToData src)
            : base(src)
        {
        }
        public PARCOMPANION_TE_AppliesToData()
        {
        }
        #region static: constructor

        /// <summary>
        /// Runs once, on first use. Each entry is added before the reverse map is built, which must
        /// stay the last step.
        /// </summary>
        static PARCOMPANION_TE_AppliesToData()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Applies_to_Data.TemplateDifference);
            // The description is a list of messages rendered in order. The two new-line entries
            // leave a blank line between the short summary and the longer explanation that
            // follows.
            s_maps.AddDefaultDescription(s_name_INSTANCE, new RecursiveMsgList()
            {
                Msg.S(Str.Select_which_data_this_enhancement_uses_and_modifies_.TemplateDifference),
                SpacingMsg.NewLine,
                SpacingMsg.NewLine,
                Msg.S((Str.For_a_color_camera_the_inspection_system_manages_for_the_current_region_of_interest_two_sets_of_pixel_.data_one_for_grayscale_intensity_and_another_one_for_color_Some_inspections_work_only_on_one_or_the_other_.For_example_a_Distribution_analysis_works_only_on_color_data_a_Contrast_analysis_only_on_grayscale_.TemplateDifference)),
            });

            DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState);
            // Changing which data the enhancement uses asks the display for a new visibility pass.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                // Inverts the reference-name map built above.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #endregion
        #region ICopyable<PARCOMPANION_TE_AppliesToData> Members

        PARCOMPANION_TE_AppliesToData ICopyable<PARCOMPANION_TE_AppliesToData>.getCopy()
        {
            return new PARCOMPANION_TE_AppliesToData(this);
        }

        #endregion
        #region ICopyable Members

        /// <summary>
        /// Delegates to the typed copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TE_AppliesToData>)this).getCopy();
        }

        #endregion
    }
}
