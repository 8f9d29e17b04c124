/*
 * Describes a boolean windowing switch. The static constructor builds one shared table holding the
 * display name, a two-paragraph description joined by two newlines, a visibility rule and a
 * visibility-refresh flag. It then builds the reverse name map. Every instance returns that table
 * through _Maps to its Companion_SimpleValue<bool> base.
 */
using ParameterLib;
using Misc;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;

namespace ParameterLibrary
{
	public class PARCOMPANION_TM_UseHann : Companion_SimpleValue<bool>,
        ICopyable<PARCOMPANION_TM_UseHann>
    {
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        static PARCOMPANION_TM_UseHann()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Enable_Windowing.SignalProcessing);
            // The description is assembled as a message list so each paragraph stays a separate
            // message, with two newline entries giving a blank line between them.
            RecursiveMsgList msg = new RecursiveMsgList();
            msg.Add( Msg.S(Str.When_enabled_reduces_artifacts_due_to_the_internal_processing_at_the_edges_of_the_ROI_Disable_when_the_.images_have_features_toward_the_outer_part_of_the_ROI_that_need_to_be_included_in_the_template_.Dflt) );
            msg.Add( SpacingMsg.NewLine );
            msg.Add( SpacingMsg.NewLine );
            msg.Add( Msg.S(Str.Internally_the_image_is_wrapped_around_at_the_boundaries_attaching_the_left_to_the_right_and_bottom_to_.top_Artifacts_occur_when_this_wrapping_creates_jumps_in_intensity_when_moving_across_the_boundary_Using_.Windowing_suppresses_the_jumps_but_will_also_suppress_features_at_the_boundary_.Dflt) );
            s_maps.AddDefaultDescription(s_name_INSTANCE, msg);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Registered so that changing this value counts as needing a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            // Only this companion's own entry is in the table here, since no base maps are merged.
            foreach( var vp in s_maps.referenceNameFromPropertyName ) {
                s_maps.propertyNameFromReferenceName.Add(vp.Value, vp.Key);
            }
        }
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_TM_UseHann(PropertyItem prop, bool isRoot)
		:	base(prop, isRoot)
		{
		}
        public PARCOMPANION_TM_UseHann(PARCOMPANION_TM_UseHann src)
            : base(src)
        {
        }
        public PARCOMPANION_TM_UseHann() { }


        #region ICopyable<PARCOMPANION_TM_UseHann> Members

        /// <summary>
        /// Copies via the copy constructor; getCopy_ forwards here.
        /// </summary>
        PARCOMPANION_TM_UseHann ICopyable<PARCOMPANION_TM_UseHann>.getCopy()
        {
            return new PARCOMPANION_TM_UseHann(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TM_UseHann>)this).getCopy();
        }

        #endregion
    }
}
