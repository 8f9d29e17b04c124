/*
 * Describes the lower bandpass limit parameter. The static constructor assembles a three-paragraph
 * default description separated by pairs of newlines and marks the entry as an initial-setup
 * parameter. It also merges the LimitedNumber_Companion entries and builds the reverse name map,
 * all in one table that every instance shares through _Maps. An instance with UsedForBMID set
 * swaps in a shorter description at lookup time.
 */
using System.ComponentModel;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using ParameterLib;
using Misc;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;

namespace ParameterLibrary
{
    public class PARCOMPANION_TM_PolarInnerRadius : LimitedNumber_Companion,
        ICopyable<PARCOMPANION_TM_PolarInnerRadius>
    {
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Hidden from property browsers by Browsable(false); when true,
        /// GetDefaultPropertyDescriptionOverride2 returns the shorter description, and it starts
        /// false.
        /// </summary>
        [Browsable(false)]
        public bool UsedForBMID { get; set; }

        protected static readonly CompanionBase.Maps s_maps;
        static PARCOMPANION_TM_PolarInnerRadius()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Bandpass_Low.Dflt);
            RecursiveMsgList msg = new RecursiveMsgList();
            msg.Add( Msg.S(Str.Lower_limit_of_the_bandpass_filter_Increase_to_filter_out_aspects_of_an_image_that_vary_slowly_across_.the_area_such_as_lighting_effects_.Dflt) );
            msg.Add( SpacingMsg.NewLine );
            msg.Add( SpacingMsg.NewLine );
            // The placeholder in this paragraph is filled with a nested message built by Msg.F
            // rather than plain text.
            msg.Add( Msg.S(Str.This_parameter_applies_only_when_R0_is_enabled_.Bandpass, Msg.F(Str.Perform_Orientation.TemplateRegistration)) );
            msg.Add( SpacingMsg.NewLine );
            msg.Add( SpacingMsg.NewLine );
            msg.Add( Msg.S(Str.Normally_this_value_should_be_set_to_R0_.Dflt, 8) );
            s_maps.AddDefaultDescription(s_name_INSTANCE, msg);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.InitialSetupParameter);
            // Merged before the reverse loop so the inherited names get reverse entries too.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            foreach( var vp in s_maps.referenceNameFromPropertyName ) {
                s_maps.propertyNameFromReferenceName.Add(vp.Value, vp.Key);
            }
        }
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_TM_PolarInnerRadius(PropertyItem prop, bool isRoot)
		:	base(prop, isRoot)
		{
		}
        public PARCOMPANION_TM_PolarInnerRadius(PARCOMPANION_TM_PolarInnerRadius src)
            : base(src)
        {
        }
        public PARCOMPANION_TM_PolarInnerRadius() { }


        /// <summary>
        /// With UsedForBMID set, rebuilds the description from the first and last paragraphs only,
        /// dropping the one that ties this parameter to another setting; otherwise the base
        /// decides. A new list is built on each call, so callers never share it.
        /// </summary>
        protected override StringInfo GetDefaultPropertyDescriptionOverride2(string propertyNamePath)
        {
            if( UsedForBMID ) { 
                RecursiveMsgList msg = new RecursiveMsgList();
                msg.Add( Msg.S(Str.Lower_limit_of_the_bandpass_filter_Increase_to_filter_out_aspects_of_an_image_that_vary_slowly_across_.the_area_such_as_lighting_effects_.Dflt) );
                msg.Add( SpacingMsg.NewLine );
                msg.Add( SpacingMsg.NewLine );
                msg.Add( Msg.S(Str.Normally_this_value_should_be_set_to_R0_.Dflt, 8) );
                return new StringInfo(msg);
            }
            else
                return base.GetDefaultPropertyDescriptionOverride2(propertyNamePath);
        }

        #region ICopyable<PARCOMPANION_TM_PolarInnerRadius> Members

        PARCOMPANION_TM_PolarInnerRadius ICopyable<PARCOMPANION_TM_PolarInnerRadius>.getCopy()
        {
            return new PARCOMPANION_TM_PolarInnerRadius(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TM_PolarInnerRadius>)this).getCopy();
        }

        #endregion
    }
}
