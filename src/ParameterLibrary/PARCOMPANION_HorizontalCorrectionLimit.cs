/*
 * Names and describes the horizontal correction limit, a tolerance interval with a nominal value,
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
	public class PARCOMPANION_HorizontalCorrectionLimit : ToleranceIntervalWithNominal2_Companion, ICopyable<PARCOMPANION_HorizontalCorrectionLimit>
	{
		private const string s_name_INSTANCE = "";

		protected static readonly Maps s_maps;

		static PARCOMPANION_HorizontalCorrectionLimit()
		{
			s_maps = new Maps();

			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE,				"INSTANCE");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE,           Str.Horizontal_Adjustment.Dflt);

			s_maps.AddDefaultDescription(s_name_INSTANCE,           Str.Lets_you_restrict_how_far_the_horizontal_position_of_the_inspected_image_may_differ_from_the_template_image_.Dflt);

			// Despite the variable's name, the default rule here is ShowParameter.
			ParameterLib.DisplayableParameter.ShowStates startHidden = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, startHidden);
	
			
			// The base static constructor runs before its s_maps is read, so the merged table is
			// complete.
			s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

			
			// s_name_Nominal comes from the base companion. It is added after the merge, so only
			// the interval bounds of this parameter remain visible.
			s_maps.neverShow.Add(s_name_Nominal);


			// Kept last so every reference name present by now, merged ones included, gets a
			// reverse entry.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}


		public PARCOMPANION_HorizontalCorrectionLimit(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}

		public PARCOMPANION_HorizontalCorrectionLimit(PARCOMPANION_HorizontalCorrectionLimit src)
			: base(src)
		{
		}


		public PARCOMPANION_HorizontalCorrectionLimit()
		{

		}

		protected override Maps _Maps
		{
			get { return s_maps; }
		}


		/// <summary>
		/// Copies through the copy constructor; getCopy_ forwards to this method for untyped
		/// callers.
		/// </summary>
		PARCOMPANION_HorizontalCorrectionLimit ICopyable<PARCOMPANION_HorizontalCorrectionLimit>.getCopy()
		{
			return new PARCOMPANION_HorizontalCorrectionLimit(this);
		}



		System.Object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_HorizontalCorrectionLimit>)this).getCopy();
		}
	}
}
