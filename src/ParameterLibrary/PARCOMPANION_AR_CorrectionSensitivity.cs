using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;
using Misc.Copying;
using InspectionManagerLib.Limits;

//to explicitly specify 'string'

namespace ParameterLibrary
{
	/// <summary>
	/// Companion for the line flexibility number. Per its description, a larger value allows more
	/// deviation from the fitted shape before an edge is removed.
	/// </summary>
	public class PARCOMPANION_AR_CorrectionSensitivity : InspectionManagerLib.Limits.LimitedNumber_Companion //only applies to new props
		, ICopyable<PARCOMPANION_AR_CorrectionSensitivity>
	{
		const string s_name_INSTANCE = ""; //the property name of the companion object in the parent property
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_AR_CorrectionSensitivity.s_maps;
			}
		}

		//constructor available to client code
		//For use by root props. 'isRoot' must always be true so that the display name can be read from the resource.
		public PARCOMPANION_AR_CorrectionSensitivity(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{

		}

		//constructor available to client code
		//A "copy" constructor that copies the references (rather than pointing to new objs) [for use by CopyFrom_NoPreCheck]
		public PARCOMPANION_AR_CorrectionSensitivity(PARCOMPANION_AR_CorrectionSensitivity src)
			: base(src)
		{

		}

		//default constructor available to client code
		public PARCOMPANION_AR_CorrectionSensitivity()
		{
		}

		#region META_STATIC_CONSTRUCTOR

		static PARCOMPANION_AR_CorrectionSensitivity()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(string.Empty, "INSTANCE");
			s_maps.AddDefaultDisplayName(string.Empty, Str.Line_Flexibility.Adaptive);
			s_maps.AddDefaultDescription(string.Empty, Str.The_larger_this_number_the_more_deviation_from_the_shape_such_as_straight_line_or_circle_is_allowed_before_.the_edge_is_removed_.Dflt);
			s_maps.defaultVisibilityRuleFromName.Add(string.Empty, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
			// This merges the LimitedNumber_Companion entries for the number's limit
			// sub-properties before the inverse map is built.
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
			
			// The inverse map is built after the merge so it includes the base reference names.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName) //build the inverse map
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
		}
		#endregion META_STATIC_CONSTRUCTOR


		#region ICopyable

		//client code needs access to this
		//An alternative to the above copy constructor
		PARCOMPANION_AR_CorrectionSensitivity ICopyable<PARCOMPANION_AR_CorrectionSensitivity>.getCopy()
		{
			// The copy shares references with the source.
			return new PARCOMPANION_AR_CorrectionSensitivity(this); //return a copy constructed with the copy constructor
		}
		#endregion ICopyable


		#region ICopyable_Base
		/// <summary>
		/// This forwards to the typed copy.
		/// </summary>
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_AR_CorrectionSensitivity>)this).getCopy();
		}
		#endregion ICopyable_Base
	}
}
