using System;
using System.Collections.Generic;


using ParameterLibrary;
using System.Collections.Generic;
using ParameterLib;

using RemoteClassLib;
using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;


namespace ParameterLibrary
{
	#region auto classes

	//---------------------[<PARAMETER ITEM TEMPLATE>]---------------------
	public class PARCOMPANION_Symmetry : InspectionManagerLib.Limits.Symmetry_Companion, Misc.Copying.ICopyable<PARCOMPANION_Symmetry>
	{
		//--------------[<Property Names>]------------------
		private const string s_name_INSTANCE = "";
		//--------------[</Property Names>]------------------

		//--------------[<Static Maps>]------------------
		//These are the default assignments...they can get modified by clients of this class
		//before freezing these
		//These are the default assignments...can get modified by clients of this class before calling FreezeMaps()
		protected static readonly CompanionBase.Maps s_maps;
		/// <summary>
		/// Shadows the base map set with one that merges the base entries in.
		/// </summary>
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }
		//--------------[</Static Maps>]------------------
		
		//----------------[<Ctor>]---------------
		static PARCOMPANION_Symmetry()
		{
			s_maps = new CompanionBase.Maps();

			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			// Placeholder name and description for the instance entry; the base entries are merged
			// after this.
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, "???");
			s_maps.AddDefaultDescription(s_name_INSTANCE, "???");
			DisplayableParameter.ShowStates showWhenProductionEditOnlyMode = DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showWhenProductionEditOnlyMode);

			// Merges the Symmetry_Companion entries after the instance entry. Reaching the
			// protected static map makes the base's static constructor run first.
			s_maps.AddFromBase(InspectionManagerLib.Limits.Symmetry_Companion.s_maps);


			// The reverse map is built after the merge, so it covers base names too; a duplicate
			// reference name would throw.
			foreach (KeyValuePair<String, String> pr in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(pr.Value, pr.Key);
			}

		}//</Static Ctor>

		#region ICopyable Implementation
		PARCOMPANION_Symmetry ICopyable<PARCOMPANION_Symmetry>.getCopy()
		{
			// Copies through the copy constructor chain down to CompanionBase.
			return new PARCOMPANION_Symmetry(this);
		}
		object Misc.Copying.ICopyable.getCopy_()
		{
			return ((ICopyable<PARCOMPANION_Symmetry>)this).getCopy();
		}
		#endregion //End ICopyable Implementation

		//Copy Ctor
		public PARCOMPANION_Symmetry(PARCOMPANION_Symmetry src) : base(src) { }
		//Ctor
		public PARCOMPANION_Symmetry(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public PARCOMPANION_Symmetry() { }
		//----------------[</Ctor>]---------------
	}
	//---------------------[</PARAMETER ITEM TEMPLATE>]---------------------
	#endregion
}
