/*
 * Describes the upper bandpass limit parameter in the same way as the lower-limit companion. A
 * static constructor builds one shared table with the display name, a three-paragraph description,
 * an initial-setup visibility rule and the merged LimitedNumber_Companion entries, then fills the
 * reverse name map. _Maps hands that table to the base. Instances with UsedForBMID set report a
 * two-paragraph description instead.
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
    public class PARCOMPANION_TM_PolarOuterRadius : LimitedNumber_Companion,
        ICopyable<PARCOMPANION_TM_PolarOuterRadius>
    {
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Hidden from property browsers by Browsable(false); only
        /// GetDefaultPropertyDescriptionOverride2 reads it, and it starts false.
        /// </summary>
        [Browsable(false)]
        public bool UsedForBMID { get; set; }

        protected static readonly CompanionBase.Maps s_maps;
        static PARCOMPANION_TM_PolarOuterRadius()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Bandpass_High.Dflt);
            RecursiveMsgList msg = new RecursiveMsgList();
            msg.Add( Msg.S(Str.Upper_limit_of_the_bandpass_filter_Decrease_to_filter_out_aspects_of_an_image_that_vary_sharply_across_.a_small_area_such_as_edges_markings_or_scratches_.Dflt) );
            msg.Add( SpacingMsg.NewLine );
            msg.Add( SpacingMsg.NewLine );
            msg.Add( Msg.S(Str.This_parameter_applies_only_when_R0_is_enabled_.Bandpass, Msg.F(Str.Perform_Orientation.TemplateRegistration)) );
            msg.Add( SpacingMsg.NewLine );
            msg.Add( SpacingMsg.NewLine );
            // The argument here is itself a formatted message built from 100 and nested inside the
            // outer message.
            msg.Add( Msg.S(Str.Normally_this_value_should_be_set_to_R0_.Dflt, Msg.F(Str.R0_percent_.Dflt, 100) ) );
            s_maps.AddDefaultDescription(s_name_INSTANCE, msg);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.InitialSetupParameter);
            // Must come before the loop below, which copies every forward entry, inherited ones
            // included, into the reverse map.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            foreach( var vp in s_maps.referenceNameFromPropertyName ) {
                s_maps.propertyNameFromReferenceName.Add(vp.Value, vp.Key);
            }
        }
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_TM_PolarOuterRadius(PropertyItem prop, bool isRoot)
		:	base(prop, isRoot)
		{
		}
        public PARCOMPANION_TM_PolarOuterRadius(PARCOMPANION_TM_PolarOuterRadius src)
            : base(src)
        {
        }
        public PARCOMPANION_TM_PolarOuterRadius() { }


        /// <summary>
        /// When UsedForBMID is true, returns the first and last paragraphs of the static
        /// description without the paragraph naming the setting it depends on; when false, the base
        /// supplies the text. The two newline entries keep a blank line between the paragraphs.
        /// </summary>
        protected override StringInfo GetDefaultPropertyDescriptionOverride2(string propertyNamePath)
        {
            if( UsedForBMID ) { 
                RecursiveMsgList msg = new RecursiveMsgList();
                msg.Add( Msg.S(Str.Upper_limit_of_the_bandpass_filter_Decrease_to_filter_out_aspects_of_an_image_that_vary_sharply_across_.a_small_area_such_as_edges_markings_or_scratches_.Dflt) );
                msg.Add( SpacingMsg.NewLine );
                msg.Add( SpacingMsg.NewLine );
                msg.Add( Msg.S(Str.Normally_this_value_should_be_set_to_R0_.Dflt, Msg.F(Str.R0_percent_.Dflt, 100) ) );
                return new StringInfo(msg);
            }
            else
                return base.GetDefaultPropertyDescriptionOverride2(propertyNamePath);
        }

        #region ICopyable<PARCOMPANION_TM_PolarOuterRadius> Members

        /// <summary>
        /// Copies via the copy constructor; the untyped getCopy_ forwards here so both paths give
        /// the same kind of object.
        /// </summary>
        PARCOMPANION_TM_PolarOuterRadius ICopyable<PARCOMPANION_TM_PolarOuterRadius>.getCopy()
        {
            return new PARCOMPANION_TM_PolarOuterRadius(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TM_PolarOuterRadius>)this).getCopy();
        }

        #endregion
    }
}
