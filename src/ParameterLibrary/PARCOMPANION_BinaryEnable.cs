using System.Collections.Generic;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;
using Misc.Copying;

//to explicitly specify 'string'

namespace ParameterLibrary
{
	/// <summary>
	/// Companion for the switch that turns black-and-white enhancement on or off. It marks itself
	/// as the enable flag of its parent property.
	/// </summary>
	public class PARCOMPANION_BinaryEnable : ParameterLibrary.Companion_SimpleValue<bool> //only applies to existing props
		, ICopyable<PARCOMPANION_BinaryEnable>
	{
		const string s_name_INSTANCE = ""; //the property name of the companion object in the parent property
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps
		{
			get
			{
				return PARCOMPANION_BinaryEnable.s_maps;
			}
		}

		//constructor available to client code
		//For use by root props. 'isRoot' must always be true so that the display name can be read from the resource.
		public PARCOMPANION_BinaryEnable(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{

		}

		//constructor available to client code
		//A "copy" constructor that copies the references (rather than pointing to new objs) [for use by CopyFrom_NoPreCheck]
		public PARCOMPANION_BinaryEnable(PARCOMPANION_BinaryEnable src)
			: base(src)
		{

		}

		//default constructor available to client code
		public PARCOMPANION_BinaryEnable()
		{
		}

		#region META_STATIC_CONSTRUCTOR

		static PARCOMPANION_BinaryEnable()
		{
			s_maps = new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(string.Empty, "INSTANCE");
			// The name and description go through Msg.F and Msg.S, unlike the other companions,
			// which take the Str value directly.
			s_maps.AddDefaultDisplayName(string.Empty, Msg.F(Str.Black_and_White.Enhancement));
			s_maps.AddDefaultDescription(string.Empty, Msg.S(Str.Sets_all_pixels_to_white_that_are_above_a_given_or_calculated_grayshade_and_all_others_to_black_.BlackAndWhite));
			s_maps.defaultVisibilityRuleFromName.Add(string.Empty, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
			// Flags this value as the on/off switch of the parent property. Renaming or re-keying
			// the entry would cut that link.
			s_maps.isEnableParentProperty.Add(string.Empty);
			// Changing the switch can show or hide dependent parameters, so visibility is
			// refreshed after each edit.
			s_maps.requiresVisibilityRefreshOnModified.Add(string.Empty);
			
			// The inverse map is built last so it covers every entry. Duplicate reference names
			// would throw in the static constructor.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName) //build the inverse map
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
		}
		#endregion META_STATIC_CONSTRUCTOR

		#region ICopyable

		//client code needs access to this
		//An alternative to the above copy constructor
		PARCOMPANION_BinaryEnable ICopyable<PARCOMPANION_BinaryEnable>.getCopy()
		{
			// The copy shares references with the source.
			return new PARCOMPANION_BinaryEnable(this); //return a copy constructed with the copy constructor
		}
		#endregion ICopyable

		#region ICopyable_Base
		/// <summary>
		/// This forwards to the typed copy.
		/// </summary>
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_BinaryEnable>)this).getCopy();
		}
		#endregion ICopyable_Base

	}
}
