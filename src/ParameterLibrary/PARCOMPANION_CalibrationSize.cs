/*
 * Supplies static metadata for a limited numeric value that gives a measured physical length. The
 * static constructor registers its display name, description and visibility under the empty
 * property name, then pulls in the entries of LimitedNumber_Companion. All instances share that
 * one Maps object through _Maps.
 */
using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary {
	public class PARCOMPANION_CalibrationSize : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_CalibrationSize>, Misc.Copying.ICopyable {
		private const string s_name_INSTANCE = "";

		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		public PARCOMPANION_CalibrationSize(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		public PARCOMPANION_CalibrationSize(PARCOMPANION_CalibrationSize src) : base(src) { }

		public PARCOMPANION_CalibrationSize() { }

		static PARCOMPANION_CalibrationSize() {
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");


			s_maps.AddDefaultDisplayName("",
				Str.Measured_Distance.Dflt);

			s_maps.AddDefaultDescription("",
				Str.This_is_the_measured_physical_length_from_the_reference_to_the_fill_level_of_the_sample_being_used_to_.determine_the_conversion_from_pixels_to_the_desired_length_unit_.Dflt);


			s_maps.AddDefaultVisibility("",
				ParameterLib.DisplayableParameter.ShowStates.ShowParameter);

			// The merge comes after this class's own defaults and before the reverse lookup is
			// built, so any reference names it contributes are also reversed by the loop below.
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);


			foreach (System.Collections.Generic.KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName) {
				s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
			}

		}

		/// <summary>
		/// This is an explicit interface implementation, so it can only be called through the
		/// interface; it returns a new instance made by the copy constructor.
		/// </summary>
		PARCOMPANION_CalibrationSize Misc.Copying.ICopyable<PARCOMPANION_CalibrationSize>.getCopy() { return new PARCOMPANION_CalibrationSize(this); }

		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_CalibrationSize>)this).getCopy(); }

	}
}
