using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;
using Misc.Copying;
using InspectionManagerLib.Limits;

//to explicitly specify 'string'
using Misc;

namespace ParameterLibrary
{
	/// <summary>
	/// Companion for the gray-scale range of the distribution. Because it derives from
	/// Range_Companion, the range's sub-properties get their names and descriptions from the base
	/// maps.
	/// </summary>
	public class PARCOMPANION_DistributionGrayScale : InspectionManagerLib.Limits.Range_Companion //only applies to existing props
		, ICopyable<PARCOMPANION_DistributionGrayScale>
	{
		const string s_name_INSTANCE = ""; //the property name of the companion object in the parent property
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_DistributionGrayScale.s_maps;
			}
		}

		//constructor available to client code
		//For use by root props. 'isRoot' must always be true so that the display name can be read from the resource.
		public PARCOMPANION_DistributionGrayScale(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{

		}

		//constructor available to client code
		//A "copy" constructor that copies the references (rather than pointing to new objs) [for use by CopyFrom_NoPreCheck]
		public PARCOMPANION_DistributionGrayScale(PARCOMPANION_DistributionGrayScale src)
			: base(src)
		{

		}

		//default constructor available to client code
		public PARCOMPANION_DistributionGrayScale()
		{
		}

		#region META_STATIC_CONSTRUCTOR

		static PARCOMPANION_DistributionGrayScale()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(string.Empty, "INSTANCE");
			s_maps.AddDefaultDisplayName(string.Empty, Str.Gray_Scale.Dflt);
			s_maps.AddDefaultDescription(string.Empty, Str.Specifies_the_range_of_gray_scales_for_the_distribution_.Dflt);
			s_maps.defaultVisibilityRuleFromName.Add(string.Empty, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
			// This merges in the Range_Companion entries for the range's sub-properties. It must
			// run before the inverse map is built.
			s_maps.AddFromBase(Range_Companion.s_maps);
			
			// The inverse map is built after the merge so the base reference names can be found by
			// name. A duplicate value would throw.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName) //build the inverse map
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
		}
		#endregion META_STATIC_CONSTRUCTOR

		#region ICopyable

		//client code needs access to this
		//An alternative to the above copy constructor
		PARCOMPANION_DistributionGrayScale ICopyable<PARCOMPANION_DistributionGrayScale>.getCopy()
		{
			// The copy shares references with the source.
			return new PARCOMPANION_DistributionGrayScale(this); //return a copy constructed with the copy constructor
		}
		#endregion ICopyable

		#region ICopyable_Base
		/// <summary>
		/// This forwards to the typed copy.
		/// </summary>
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_DistributionGrayScale>)this).getCopy();
		}
		#endregion ICopyable_Base
	}
}
