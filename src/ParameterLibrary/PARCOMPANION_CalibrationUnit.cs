/*
 * Describes the DimensionUnits enum for display. The static constructor registers this companion
 * with the Provider for that enum. It then fills one shared Maps object with the reference name, a
 * display name and description taken from the Dflt form of their Str entries, the visibility rule,
 * a refresh flag and the enum's default value strings. DescribesType and _Maps return the static
 * values, so every instance shares them, and the constructors only forward to
 * ParameterCompanionBase.
 */
using ParameterLib;
using Selmerix.Localization;
using System;
using System.Collections.Generic;

namespace ParameterLibrary
{
	public class PARCOMPANION_CalibrationUnit : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_CalibrationUnit>, Misc.Copying.ICopyable
	{
		#region Members
		private const string s_name_INSTANCE = "";
		#endregion

		#region Misc.PropertyDescriptionCompanion.CompanionBase
		protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

		/// <summary>
		/// Holds the same type that is registered with the Provider below, so DescribesType and the
		/// registration agree.
		/// </summary>
		private static readonly Type s_describesType;
		public override Type DescribesType { get { return s_describesType; } }
		#endregion

		#region Construction
		public PARCOMPANION_CalibrationUnit(Misc.Reflection.PropertyItem prop, bool isRoot)
			:base(prop, isRoot)
		{
		}
		public PARCOMPANION_CalibrationUnit(PARCOMPANION_CalibrationUnit src)
			:base(src)
		{
		}
		public PARCOMPANION_CalibrationUnit()
			:base()
		{
		}
		#endregion

		#region static ctor
		static PARCOMPANION_CalibrationUnit()
		{
			s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

			// describes
			s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.DimensionUnits);
			// Takes effect when the static constructor runs, on first use of this class, not when
			// the assembly loads.
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_CalibrationUnit));

			// reference names
			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

			// defaults
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Units.Dflt.LocalizeWithContainerContext());
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Select_the_units_in_which_lengths_should_be_displayed_.Dflt.LocalizeWithContainerContext());

			ParameterLib.DisplayableParameter.ShowStates visState = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visState);

			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// add enum value strings here
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.DimensionUnits));

			// create the reverse map also
			foreach (KeyValuePair<string, string> kp in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(kp.Value, kp.Key);
		}
		#endregion
		// ICopyable
		PARCOMPANION_CalibrationUnit Misc.Copying.ICopyable<PARCOMPANION_CalibrationUnit>.getCopy() { return new PARCOMPANION_CalibrationUnit(this); }
		object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_CalibrationUnit>)this).getCopy(); }

	};//end class
}//end namespace
