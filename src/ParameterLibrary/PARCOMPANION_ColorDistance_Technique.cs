/*
 * Describes the ColorDistanceTechnique enum value as one root property. The static constructor
 * registers this class with the provider for that type, then fills a single shared Maps with the
 * root's display text, show rule, refresh flag and enum defaults. It finishes with the reverse
 * name map. The constructors forward to the base, and copying goes through the copy constructor.
 */
using System;
using Misc.Reflection;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using RemoteClassLib;

namespace ParameterLibrary
{
	public class PARCOMPANION_ColorDistance_Technique : ParameterCompanionBase
	, Misc.Copying.ICopyable<PARCOMPANION_ColorDistance_Technique>
	{
		const string s_name_INSTANCE = "";

		#region Me._Maps

		protected readonly static CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps 
		{
			get { return s_maps; }
		}

		#endregion

		#region Me._DescribesType

		/// <summary>
		/// Set once in the static constructor, and returned unchanged by DescribesType for every
		/// instance.
		/// </summary>
		static readonly Type s_describesType;
		public override Type DescribesType
		{
			get { return s_describesType; }
		}

		#endregion

		#region constructor

		public PARCOMPANION_ColorDistance_Technique(PropertyItem prop, bool isRoot) : base(prop, isRoot) {}

		#endregion

		#region copy constructor

		public PARCOMPANION_ColorDistance_Technique(PARCOMPANION_ColorDistance_Technique src) : base(src) {}

		#endregion

		#region copy methods

		PARCOMPANION_ColorDistance_Technique Misc.Copying.ICopyable<PARCOMPANION_ColorDistance_Technique>.getCopy() {return new PARCOMPANION_ColorDistance_Technique(this);}
		object Misc.Copying.ICopyable.getCopy_() {return ((Misc.Copying.ICopyable<PARCOMPANION_ColorDistance_Technique>)this).getCopy();}
		#endregion

		#region default (parameterless) constructor - used by ParameterCollection._Create...

		public PARCOMPANION_ColorDistance_Technique() : base() {}

		#endregion

		static PARCOMPANION_ColorDistance_Technique()
		{
			s_maps = new CompanionBase.Maps();

			s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.ColorDistanceTechnique);
			// The registration happens as a side effect of first use of this class, alongside the
			// building of the maps.
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_ColorDistance_Technique));

			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
			// The display name comes from the ColorDistance variant, but the description uses the
			// default variant.
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Distance_Technique.ColorDistance);
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Select_how_we_determine_the_distance_between_two_colors_.Dflt);

			const ParameterLib.DisplayableParameter.ShowStates s_showVisibilityRule_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_showVisibilityRule_INSTANCE);

			// Marks the root as requiring a visibility refresh when it is modified.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			
			// Must name the same enum as s_describesType, so the defaults match the described
			// type.
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.ColorDistanceTechnique));

			// After this loop, "INSTANCE" maps to the empty root name in
			// propertyNameFromReferenceName.
			foreach (var kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}
	}
}
