/*
 * Describes a limited-number parameter to the property display. The static constructor registers
 * its display name, description and shown-by-default rule. It then merges the maps of
 * LimitedNumber_Companion, and only after that builds the reverse name lookup. All instances share
 * this one map set through _Maps.
 */
using InspectionManagerLib.Limits;
using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ParameterLibrary {
	public class PARCOMPANION_FH_CorrectionDeviation
		: LimitedNumber_Companion, ICopyable<PARCOMPANION_FH_CorrectionDeviation> {

		/// <summary>
		/// Key for every map entry below, including the reverse lookup target.
		/// </summary>
		const string s_name_INSTANCE = "";

		/// <summary>
		/// Built once by the static constructor; _Maps hands this same object to every instance.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps => s_maps;

		public PARCOMPANION_FH_CorrectionDeviation(PropertyItem prop, bool isRoot) :
			base(prop, isRoot) {
		}

		public PARCOMPANION_FH_CorrectionDeviation(PARCOMPANION_FH_CorrectionDeviation src)
			: base(src) {
		}

		public PARCOMPANION_FH_CorrectionDeviation()
			: base() {
		}
		static PARCOMPANION_FH_CorrectionDeviation() {
			s_maps = new CompanionBase.Maps();

			#region Map Property Names to Reference Names
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			#endregion // Map Property Names to Reference Names


			#region INSTANCE
			s_maps.AddDefaultDisplayName(s_name_INSTANCE,
				Str.Fill_Correction_Deviation.FillHeight);

			s_maps.AddDefaultDescription(s_name_INSTANCE,
				Str.This_defines_the_fill_correction_deviation_amount_that_is_allowed_.FillHeight);

			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE,
					DisplayableParameter.ShowStates.ShowParameter);

			// Pulls in the base companion's map entries; it sits before the inverse loop so
			// anything it adds to the reference-name map is also inverted.
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

			#endregion // INSTANCE

			// Must stay the last step: entries added after it would have no reverse mapping.
			foreach (KeyValuePair<string, string> p in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(p.Value, p.Key);
			}
		}


		/// <summary>
		/// getCopy_ routes through this, so both copy paths use the copy constructor.
		/// </summary>
		PARCOMPANION_FH_CorrectionDeviation ICopyable<PARCOMPANION_FH_CorrectionDeviation>.getCopy() => new PARCOMPANION_FH_CorrectionDeviation(this);
		object ICopyable.getCopy_() => ((ICopyable<PARCOMPANION_FH_CorrectionDeviation>)this).getCopy();
	}
}
