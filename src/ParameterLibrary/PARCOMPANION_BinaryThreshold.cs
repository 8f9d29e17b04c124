/*
 * Defines property-grid description companions for two black-and-white threshold parameters, both
 * built on LimitedNumber_Companion. One describes an adaptive limit, given as a fraction of pixels
 * that end up black; the other describes a fixed grayshade limit. Each class fills its own static
 * Maps once, in its static constructor, with a display name, description and visibility rule keyed
 * by s_name_INSTANCE, then merges the base class maps and finally builds the reverse lookup from
 * reference names. The _Maps override hands that per-class table to the base class, and both copy
 * interfaces create a new instance through the copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using Misc.Copying;
using Misc.Collections;
using PropertyGridDescriptionCompanion;
using InspectionManagerLib.Limits;
using Selmerix.Localization;

namespace ParameterLibrary
{
	public class PARCOMPANION_BinaryAdaptiveLimit : InspectionManagerLib.Limits.LimitedNumber_Companion , ICopyable<PARCOMPANION_BinaryAdaptiveLimit>
	{
        /// <summary>
        /// Key under which every map entry of this class is stored; GetTemplateState and
        /// GetPropertyDisplayName below read the entry set up here through the same constant.
        /// </summary>
        private const string s_name_INSTANCE = "";

		/// <summary>
		/// Shared by all instances of this class and filled only once, by the static constructor,
		/// before the first instance exists or any static member is used.
		/// </summary>
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
		override protected Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;

		public PARCOMPANION_BinaryAdaptiveLimit(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_BinaryAdaptiveLimit(PARCOMPANION_BinaryAdaptiveLimit src) : base(src) { }
		public PARCOMPANION_BinaryAdaptiveLimit() { }
		static PARCOMPANION_BinaryAdaptiveLimit()
		{
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Selmerix.Localization.Str.Black_Fraction.BlackAndWhiteThreshold);
			// The default description takes its argument from the default display name through
			// Msg.F; GetDefaultPropertyDescriptionForEditedArguments rebuilds the same text from
			// the current display name instead.
			s_maps.AddDefaultDescription(s_name_INSTANCE, Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Finds_the_grayshade_that_is_lighter_than_R0_percent_of_pixels_then_sets_all_pixels_to_white_that_are_.above_this_grayshade_and_all_others_to_black_resulting_in_R0_percent_of_black_pixels_.BlackAndWhiteThreshold, Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Black_Fraction.BlackAndWhiteThreshold)) );
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Base entries are merged after this class's own entries and before the reverse map is
            // built below.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

			// Runs last so the reverse map covers every entry in referenceNameFromPropertyName at
			// this point; each reference name becomes a key here, so it should appear only once.
			foreach (var kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
		}
        protected override bool HasEditedDescriptionArguments(Context context, string propertyNamePath)
        {
            // Ignores context and path: the answer depends only on whether the template state of
            // this class's single entry is EditedArguments.
            return GetTemplateState(s_name_INSTANCE) == PropertyGridDescriptionCompanion.TemplateState.EditedArguments;
        }
        protected override string GetDefaultPropertyDescriptionForEditedArguments(Context context, string propertyNamePath)
        {
            // The cast requires GetPropertyDisplayName to return a Name, otherwise it throws
            // InvalidCastException.
            Name displayName = (Name)GetPropertyDisplayName(context, s_name_INSTANCE);
            return Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Finds_the_grayshade_that_is_lighter_than_R0_percent_of_pixels_then_sets_all_pixels_to_white_that_are_.above_this_grayshade_and_all_others_to_black_resulting_in_R0_percent_of_black_pixels_.BlackAndWhiteThreshold, 
                                          displayName).ToTranslatedString();
        }
        PARCOMPANION_BinaryAdaptiveLimit ICopyable<PARCOMPANION_BinaryAdaptiveLimit>.getCopy()
		{
			return new PARCOMPANION_BinaryAdaptiveLimit(this);
		}
		/// <summary>
		/// The untyped copy forwards to the typed one, so both paths build the copy through the
		/// copy constructor.
		/// </summary>
		object Misc.Copying.ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_BinaryAdaptiveLimit>)this).getCopy();
		}
	}
	/// <summary>
	/// Same table layout as the adaptive class, but its description takes no argument and it does
	/// not override the edited-arguments methods, so the base behaviour applies to them.
	/// </summary>
	public class PARCOMPANION_BinaryFixedLimit : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_BinaryFixedLimit>
	{

        private const string s_name_INSTANCE = "";

		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
		override protected Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;

		public PARCOMPANION_BinaryFixedLimit(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_BinaryFixedLimit(PARCOMPANION_BinaryFixedLimit src) : base(src) { }
		public PARCOMPANION_BinaryFixedLimit() { }
		static PARCOMPANION_BinaryFixedLimit()
		{
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Selmerix.Localization.Str.Threshold_Grayshade.BlackAndWhiteThreshold);
			s_maps.AddDefaultDescription(s_name_INSTANCE, Selmerix.Localization.Str.Sets_all_pixels_to_white_that_are_above_this_grayshade_and_all_others_to_black_.BlackAndWhiteThreshold);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);
       
      
			// Builds the reverse lookup last, after the base maps are merged, in the same order as
			// the adaptive class.
			foreach (var kvp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
		}
		PARCOMPANION_BinaryFixedLimit ICopyable<PARCOMPANION_BinaryFixedLimit>.getCopy()
		{
			return new PARCOMPANION_BinaryFixedLimit(this);
		}
		object Misc.Copying.ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_BinaryFixedLimit>)this).getCopy();
		}
	}
}
