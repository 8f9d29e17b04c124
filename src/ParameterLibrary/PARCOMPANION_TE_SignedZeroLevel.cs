/*
 * Describes a limited-number parameter for a gray value. A static table built once holds its
 * reference name, localized default name, a three-paragraph description and normal visibility, and
 * then takes in the limited-number base companion's entries. The class adds no state and no lookup
 * overrides, so all behavior beyond the table comes from the base companion. Copies are made
 * through the copy constructor.
 */
using System.Collections.Generic;
using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_TE_SignedZeroLevel : LimitedNumber_Companion, ICopyable<PARCOMPANION_TE_SignedZeroLevel>
    {
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Shared by all instances. It hides the base field of the same name, so the base table is
        /// named in full below.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Base lookups use this type's table through this override.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get
            {
                return s_maps;
            }
        }

        public PARCOMPANION_TE_SignedZeroLevel(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        public PARCOMPANION_TE_SignedZeroLevel(PARCOMPANION_TE_SignedZeroLevel src)
            : base(src)
        {
        }
        public PARCOMPANION_TE_SignedZeroLevel()
        {
        }
        #region static: constructor

        /// <summary>
        /// Runs once, before first use. The reverse map is built last so that it includes the
        /// reference names taken in from the base table.
        /// </summary>
        static PARCOMPANION_TE_SignedZeroLevel()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Gray_Value_at_Zero.TemplateDifference);
            // The description list renders three paragraphs in order. Each pair of new-line
            // entries leaves a blank line between two paragraphs.
            s_maps.AddDefaultDescription(s_name_INSTANCE, new RecursiveMsgList()
            {
                Msg.S(Str.The_bias_gray_value_for_zero_difference_between_inspected_image_and_template_.TemplateDifference),
                SpacingMsg.NewLine,
                SpacingMsg.NewLine,
                Msg.S(Str.Set_this_value_to_the_gray_shade_that_should_be_used_when_the_difference_between_inspected_image_and_.template_is_zero_perfect_match_Negative_differences_pixel_is_darker_for_inspected_image_than_for_template_.will_be_darker_than_this_gray_shade_postive_differences_will_be_lighter_.TemplateDifference),
                SpacingMsg.NewLine,
                SpacingMsg.NewLine,
                Msg.S(Str.If_the_resulting_gray_value_is_less_than_zero_it_will_be_truncated_to_zero_if_it_is_higher_than_255_it_.will_be_set_to_255_.TemplateDifference),
            });

            DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState);

            // Fully qualified because the bare name would bind to this class's own field.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                // Inverts every reference name added so far. An entry added after this loop would
                // have no reverse mapping.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #endregion
        #region ICopyable<PARCOMPANION_TE_SignedZeroLevel> Members

        PARCOMPANION_TE_SignedZeroLevel ICopyable<PARCOMPANION_TE_SignedZeroLevel>.getCopy()
        {
            return new PARCOMPANION_TE_SignedZeroLevel(this);
        }

        #endregion
        #region ICopyable Members

        /// <summary>
        /// Delegates to the typed copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TE_SignedZeroLevel>)this).getCopy();
        }

        #endregion
    }
}
