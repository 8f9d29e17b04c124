using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;
using Misc.Copying;

//to explicitly specify 'string'

namespace ParameterLibrary
{
	/// <summary>
	/// Companion for a bool setting that turns on the second gray range. It keeps its own static
	/// maps, so its display name, description and visibility rule do not leak into other
	/// Companion_SimpleValue&lt;bool&gt; companions.
	/// </summary>
	public class PARCOMPANION_SecondRangeEnabled : ParameterLibrary.Companion_SimpleValue<bool> //only applies to new props
		, ICopyable<PARCOMPANION_SecondRangeEnabled>
	{
		const string s_name_INSTANCE = ""; //the property name of the companion object in the parent property
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_SecondRangeEnabled.s_maps;
			}
		}

		//constructor available to client code
		//For use by root props. 'isRoot' must always be true so that the display name can be read from the resource.
		public PARCOMPANION_SecondRangeEnabled(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{

		}

		//constructor available to client code
		//A "copy" constructor that copies the references (rather than pointing to new objs) [for use by CopyFrom_NoPreCheck]
		public PARCOMPANION_SecondRangeEnabled(PARCOMPANION_SecondRangeEnabled src)
			: base(src)
		{

		}

		//default constructor available to client code
		public PARCOMPANION_SecondRangeEnabled()
		{
		}

		#region META_STATIC_CONSTRUCTOR

		static PARCOMPANION_SecondRangeEnabled()
		{
			s_maps = new CompanionBase.Maps();
			// The empty key names the companion instance itself, as s_name_INSTANCE says. Every
			// entry below uses that same empty key, so a changed key here must change everywhere.
			s_maps.referenceNameFromPropertyName.Add(string.Empty, "INSTANCE");
			s_maps.AddDefaultDisplayName(string.Empty, Str.Use_Second_Gray_Range.ParameterName);
			s_maps.AddDefaultDescription(string.Empty, Str.This_allows_you_to_define_a_second_gray_range_for_the_feature_Pixels_will_be_candidates_if_they_fall_.into_either_of_both_gray_ranges_.Dflt);
			s_maps.defaultVisibilityRuleFromName.Add(string.Empty, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
			// Toggling this value can show or hide other parameters, so the grid must re-evaluate
			// visibility after each edit.
			s_maps.requiresVisibilityRefreshOnModified.Add(string.Empty);
			
			// The inverse map is built last so it covers every reference name. A duplicate
			// reference name would throw here, so the static constructor would fail and the type
			// would become unusable.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName) //build the inverse map
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
		}

		#endregion META_STATIC_CONSTRUCTOR

		#region ICopyable

		//client code needs access to this
		//An alternative to the above copy constructor
		PARCOMPANION_SecondRangeEnabled ICopyable<PARCOMPANION_SecondRangeEnabled>.getCopy()
		{
			// The copy shares references with this object rather than cloning them.
			return new PARCOMPANION_SecondRangeEnabled(this); //return a copy constructed with the copy constructor
		}

		#endregion ICopyable

		#region ICopyable_Base
		/// <summary>
		/// The untyped getCopy_ forwards to the typed copy, so both interfaces always yield the
		/// same kind of copy.
		/// </summary>
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_SecondRangeEnabled>)this).getCopy();
		}
		#endregion ICopyable_Base
	}
}
