using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;
using Misc.Copying;
using Misc.Reflection;
using InspectionManagerLib.Limits;

//to explicitly specify 'string'

namespace ParameterLibrary
{
	///<summary>
	///Note that PARCOMPANION_FH_EdgeThickness is analogous to an edge parameter. For example, PARCOMPANION_Position, PARCOMPANION_Length, PARCOMPANION_Angle, etc.
	///</summary>
	public class PARCOMPANION_FH_EdgeThickness : global::InspectionManagerLib.Limits.LimitedNumber_Companion //only applies to new props
		, ICopyable<PARCOMPANION_FH_EdgeThickness>
	{
		/// <summary>
		/// Companion for the edge thickness limit, which is a limited number.
		/// </summary>
		const string s_name_INSTANCE = ""; //the property name of the companion object in the parent property
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_FH_EdgeThickness.s_maps;
			}
		}

		//constructor available to client code
		//For use by root props. 'isRoot' must always be true so that the display name can be read from the resource.
		public PARCOMPANION_FH_EdgeThickness(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{

		}

		//constructor available to client code
		//A "copy" constructor that copies the references (rather than pointing to new objs) [for use by CopyFrom_NoPreCheck]
		public PARCOMPANION_FH_EdgeThickness(PARCOMPANION_FH_EdgeThickness src)
			: base(src)
		{

		}

		//default constructor available to client code
		public PARCOMPANION_FH_EdgeThickness()
		{
		}

		#region META_STATIC_CONSTRUCTOR

		static PARCOMPANION_FH_EdgeThickness()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(string.Empty, "INSTANCE");
			// The description asks for the minimum feature width in pixels, so the value is a
			// width in pixels.
			s_maps.AddDefaultDisplayName(string.Empty, Str.Edge_Thickness.Dflt);
			s_maps.AddDefaultDescription(string.Empty, Str.What_is_the_minimum_width_in_pixels_of_the_feature_.Dflt);
			s_maps.defaultVisibilityRuleFromName.Add(string.Empty, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
			// Base entries are merged after this class's own entries, so the limit's
			// sub-properties keep the base names. Whether a key clash throws or is overridden
			// depends on AddFromBase.
			s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
			
			// The inverse map is filled last so it also covers the reference names merged in from
			// the base. Moving this loop above AddFromBase would leave the base names out.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName) //build the inverse map
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
		}
		#endregion META_STATIC_CONSTRUCTOR

		#region ICopyable

		//client code needs access to this
		//An alternative to the above copy constructor
		PARCOMPANION_FH_EdgeThickness ICopyable<PARCOMPANION_FH_EdgeThickness>.getCopy()
		{
			// The copy shares references with the source.
			return new PARCOMPANION_FH_EdgeThickness(this); //return a copy constructed with the copy constructor
		}
		#endregion ICopyable

		#region ICopyable_Base
		/// <summary>
		/// This forwards to the typed getCopy so there is only one copy path.
		/// </summary>
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_FH_EdgeThickness>)this).getCopy();
		}
		#endregion ICopyable_Base
	}
}
