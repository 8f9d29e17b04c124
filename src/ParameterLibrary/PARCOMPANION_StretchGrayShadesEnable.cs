using System.Collections.Generic;


using ParameterLibrary;

using System.Collections.Generic;

using ParameterLib;

using RemoteClassLib;
using Misc;
using Misc.Copying;
using Misc.Attributes;

using Selmerix.Localization;


namespace ParameterLibrary
{
	#region auto classes

	//---------------------[<PARAMETER ITEM TEMPLATE>]---------------------
	public class PARCOMPANION_StretchGrayShadesEnable : ParameterLibrary.Companion_SimpleValue<bool>, Misc.Copying.ICopyable< PARCOMPANION_StretchGrayShadesEnable>
	{
		//--------------[<Static Maps>]------------------
		//These are the default assignments...they can get modified by clients of this class
		//before freezing these
		private const string s_name_INSTANCE = "";
		//These are the default assignments...can get modified by clients of this class before calling FreezeMaps()
		protected static readonly global::Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
		/// <summary>
		/// All instances share one static map set built in the static constructor.
		/// </summary>
		protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }
		//--------------[</Static Maps>]------------------

		//----------------[<Ctor>]---------------
		static PARCOMPANION_StretchGrayShadesEnable()
		{
			//COMMENT:  I will hand-create the map instead of using the CompanionMapAttributes since this is the root and not associated with a class
			s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
			// The empty name stands for the parameter instance itself, not a sub-property.
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Stretch_Grayshades.Option);
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Pixel_grayshades_will_be_stretched_so_that_the_darkest_pixel_becomes_fully_black_and_the_whitest_fully_.white_Stretching_grayshade_increases_senstivity_.Dflt);
			// ShowParameter: visible whenever the parent is, at every visibility level.
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
			// Marks the instance as the enable switch of its parent.
			s_maps.isEnableParentProperty.Add(s_name_INSTANCE);
			// Toggling the value triggers a visibility refresh, so settings it controls are shown
			// or hidden again.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

			// The reverse map is built after every forward entry is added. A duplicate reference
			// name would make Add throw and fail the type initializer.
			foreach (KeyValuePair<string, string> pr in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(pr.Value, pr.Key);
			}
		}

		//copy ctor
		public PARCOMPANION_StretchGrayShadesEnable(PARCOMPANION_StretchGrayShadesEnable src) : base(src) { }

		//ctor
		public PARCOMPANION_StretchGrayShadesEnable(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_StretchGrayShadesEnable() { }
		//----------------[</Ctor>]---------------


		//----------------[<ICopyable Interface>]---------------
		PARCOMPANION_StretchGrayShadesEnable ICopyable<PARCOMPANION_StretchGrayShadesEnable>.getCopy()
		{
			// Copies through the copy constructor, which hands src to the base.
			return new PARCOMPANION_StretchGrayShadesEnable(this);
		}
		object ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_StretchGrayShadesEnable>)this).getCopy();
		}
		//----------------[</ICopyable Interface>]---------------
	
	}
	//---------------------[</PARAMETER ITEM TEMPLATE>]---------------------
	#endregion
}
