/*
 * Gives the contrast-dampening number its display name, a two-part tooltip and an
 * InitialSetupParameter default visibility, on top of the rules from LimitedNumber_Companion. The
 * static constructor fills the shared s_maps once, merges the base table, then builds the reverse
 * reference-name lookup. Instances reach the table through _Maps and copy themselves through
 * ICopyable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Selmerix.Localization;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Drawing;
using ParameterLibrary;

using D = System.Diagnostics.Debug;
using Selmerix.Localization;
using Misc.Reflection;
using Misc.Math;



namespace ParameterLibrary
{
	public class PARCOMPANION_ContrastDampening : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_ContrastDampening>
	{
		private const string s_name_INSTANCE = "";

		protected static readonly Maps s_maps;

		static PARCOMPANION_ContrastDampening()
		{
			s_maps = new Maps();

			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE,				"INSTANCE");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE,           Str.Contrast_Dampening.TemplateRegistration);

			// The tooltip is one message, a blank line made of two NewLines, then a message
			// formatted with 0 as its argument.
			RecursiveMsgList toolTip= new RecursiveMsgList();
			toolTip.Add(Msg.S(Str.Increasing_this_value_reduces_the_impact_of_high_minus_contrast_features_when_comparing_the_template_.against_the_inspected_image_This_can_be_used_for_example_when_you_want_to_match_against_weak_features_.Dflt));
			toolTip.Add(SpacingMsg.NewLine);
			toolTip.Add(SpacingMsg.NewLine);
			toolTip.Add(Msg.S(Str.Normally_this_value_should_be_set_to_R0_.Dflt, 0));

			s_maps.AddDefaultDescription(s_name_INSTANCE, toolTip);

			// The default rule is InitialSetupParameter rather than ShowParameter.
			ParameterLib.DisplayableParameter.ShowStates startHidden = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, startHidden);

	
			// Reading the base s_maps runs its static constructor first, so the merge sees the
			// finished base table.
			s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);


			// Built last so that reference names added by the merge are reversed as well.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}


		public PARCOMPANION_ContrastDampening(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}

		public PARCOMPANION_ContrastDampening(PARCOMPANION_ContrastDampening src)
			: base(src)
		{
		}


		public PARCOMPANION_ContrastDampening()
		{

		}

		protected override Maps _Maps
		{
			get { return s_maps; }
		}


		/// <summary>
		/// Copies through the copy constructor; getCopy_ returns the same object for untyped
		/// callers.
		/// </summary>
		PARCOMPANION_ContrastDampening ICopyable<PARCOMPANION_ContrastDampening>.getCopy()
		{
			return new PARCOMPANION_ContrastDampening(this);
		}



		System.Object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_ContrastDampening>)this).getCopy();
		}
	}
}
