using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;
using Misc.Copying;
using System;
using Misc;

//to explicitly specify 'string'

namespace ParameterLibrary
{
	/// <summary>
	/// Companion for an angle tolerance interval with a nominal value. For torque angle paths it
	/// swaps in closure-torque wording in place of the generic angle labels.
	/// </summary>
	public class PARCOMPANION_AI_Angle : ToleranceIntervalWithNominal2_Companion //only applies to new props
		, ICopyable<PARCOMPANION_AI_Angle>
	{
		const string s_name_INSTANCE = ""; //the property name of the companion object in the parent property
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_AI_Angle.s_maps;
			}
		}

		//constructor available to client code
		//For use by root props. 'isRoot' must always be true so that the display name can be read from the resource.
		public PARCOMPANION_AI_Angle(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{

		}

		//constructor available to client code
		//A "copy" constructor that copies the references (rather than pointing to new objs) [for use by CopyFrom_NoPreCheck]
		public PARCOMPANION_AI_Angle(PARCOMPANION_AI_Angle src)
			: base(src)
		{

		}

		//default constructor available to client code
		public PARCOMPANION_AI_Angle()
		{
		}

		#region META_STATIC_CONSTRUCTOR

		static PARCOMPANION_AI_Angle()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(string.Empty, "INSTANCE");
			s_maps.AddDefaultDisplayName(string.Empty, Str.Angle_Limits.Dflt);
			s_maps.AddDefaultDescription(string.Empty, Str.Defines_the_valid_angle_range_.Dflt);
			s_maps.defaultVisibilityRuleFromName.Add(string.Empty, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
			// This merges the ToleranceIntervalWithNominal2_Companion entries for the interval's
			// sub-properties.
			s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);
			
			// The inverse map is built last so it also covers the merged base entries.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName) //build the inverse map
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
		}
		#endregion META_STATIC_CONSTRUCTOR


		//this can be overridden in derived classes to supply their own display names
		//This function is always called right after an object is constructed.
		//NOTE: When this function is called, the label value for the instance is EMPTY. If this is needed, the client must call RefreshDefaultDisplayNameDependent()
		protected override StringInfo GetDefaultPropertyDisplayNameOverride2(string propertyNamePath)
		{
			// A null path skips the torque checks and falls through to the base naming.
			if (propertyNamePath != null)
			{
				// The "._Nominal" suffix must be tested first. A path like
				// "X_TorqueAngleLimits._Nominal" does not end with "_TorqueAngleLimits", but
				// checking the longer suffix first keeps the nominal case from being lost if the
				// suffixes are ever changed.
				if (propertyNamePath.EndsWith("_TorqueAngleLimits._Nominal"))
					return new StringInfo(Msg.F(Str.Target_Torque_Angle.ClosureTorque));
				else if (propertyNamePath.EndsWith("_TorqueAngleLimits"))
					return new StringInfo(Msg.F(Str.Torque_Angle_Limits.ClosureTorque));
			}
			// Every path not matched above, including null, gets the base display name.
			return base.GetDefaultPropertyDisplayNameOverride2(propertyNamePath);
		}

		protected override StringInfo GetDefaultPropertyDescriptionOverride2(string propertyNamePath)
		{
			if (propertyNamePath != null)
			{
				// The nominal suffix is tested before the interval suffix, matching the
				// display-name order. For example, "A_TorqueAngleLimits" gets the range
				// description and "A_TorqueAngleLimits._Nominal" gets the ideal-angle text.
				if (propertyNamePath != null && propertyNamePath.EndsWith("_TorqueAngleLimits._Nominal"))
					return new StringInfo(Msg.S(Str.The_ideal_torque_angle_.ClosureTorque));
				else if (propertyNamePath.EndsWith("_TorqueAngleLimits"))
					return new StringInfo(Msg.F(Str.Defines_the_allowed_torque_angle_range_.ClosureTorque));
			}
			// Unmatched and null paths fall back to the base description.
			return base.GetDefaultPropertyDescriptionOverride2(propertyNamePath);
		}

		#region ICopyable

		//client code needs access to this
		//An alternative to the above copy constructor
		PARCOMPANION_AI_Angle ICopyable<PARCOMPANION_AI_Angle>.getCopy()
		{
			// The copy shares references with the source.
			return new PARCOMPANION_AI_Angle(this); //return a copy constructed with the copy constructor
		}
		#endregion ICopyable

		#region ICopyable_Base
		/// <summary>
		/// This forwards to the typed copy.
		/// </summary>
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_AI_Angle>)this).getCopy();
		}
		#endregion ICopyable_Base
	}
}
