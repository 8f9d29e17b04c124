/*
 * Names and describes the vertical correction limit, a tolerance interval with a nominal value,
 * and shows it by default. The static constructor adds the INSTANCE entry, merges the
 * ToleranceIntervalWithNominal2_Companion table and hides the nominal member. It then builds the
 * reverse reference-name lookup. Instances read the table through _Maps and copy themselves
 * through ICopyable.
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
	public class PARCOMPANION_VerticalCorrectionLimit : ToleranceIntervalWithNominal2_Companion, ICopyable<PARCOMPANION_VerticalCorrectionLimit>
	{
		private const string s_name_INSTANCE = "";

		protected static readonly Maps s_maps;

		static PARCOMPANION_VerticalCorrectionLimit()
		{
			s_maps = new Maps();

			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE,				"INSTANCE");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE,           Str.Vertical_Adjustment.Dflt);

			s_maps.AddDefaultDescription(s_name_INSTANCE,           Str.Lets_you_restrict_how_far_the_vertical_position_of_the_inspected_image_may_differ_from_the_template_image_.Dflt);

			// Despite the variable's name, the default rule here is ShowParameter.
			ParameterLib.DisplayableParameter.ShowStates startHidden = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, startHidden);
	
			
			// Reading the base s_maps runs its static constructor first, so the merged table is
			// complete.
			s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

			
			// s_name_Nominal is inherited from the base companion. It is hidden after the merge,
			// so only the interval bounds remain visible.
			s_maps.neverShow.Add(s_name_Nominal);


			// Last step, so merged reference names get reverse entries too.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}


		public PARCOMPANION_VerticalCorrectionLimit(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}

		public PARCOMPANION_VerticalCorrectionLimit(PARCOMPANION_VerticalCorrectionLimit src)
			: base(src)
		{
		}


		public PARCOMPANION_VerticalCorrectionLimit()
		{

		}

		protected override Maps _Maps
		{
			get { return s_maps; }
		}


		/// <summary>
		/// Copies through the copy constructor; getCopy_ forwards here for untyped callers.
		/// </summary>
		PARCOMPANION_VerticalCorrectionLimit ICopyable<PARCOMPANION_VerticalCorrectionLimit>.getCopy()
		{
			return new PARCOMPANION_VerticalCorrectionLimit(this);
		}



		System.Object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_VerticalCorrectionLimit>)this).getCopy();
		}
	}
}
