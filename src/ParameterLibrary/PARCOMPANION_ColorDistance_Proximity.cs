/*
 * Describes the ColorDistanceProximity enum value as one root property, and registers this class
 * with the provider as that enum's companion. One static Maps object, filled once in the static
 * constructor, serves all instances through _Maps. The order matters: first the forward entries
 * for the empty root name, then the visibility rule, refresh flag and enum defaults, and last the
 * reverse name map.
 */
using System;
using Misc.Reflection;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using RemoteClassLib;

namespace ParameterLibrary
{
	public class PARCOMPANION_ColorDistance_Proximity : ParameterCompanionBase
	, Misc.Copying.ICopyable<PARCOMPANION_ColorDistance_Proximity>
	{
		const string s_name_INSTANCE = "";

		#region Me._Maps

		/// <summary>
		/// Shared by all instances and written only in the static constructor, so no instance can
		/// diverge from another.
		/// </summary>
		protected readonly static CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps 
		{
			get { return s_maps; }
		}

		#endregion

		#region Me._DescribesType

		static readonly Type s_describesType;
		public override Type DescribesType
		{
			get { return s_describesType; }
		}

		#endregion

		#region constructor

		public PARCOMPANION_ColorDistance_Proximity(PropertyItem prop, bool isRoot) : base(prop, isRoot) {}

		#endregion

		#region copy constructor

		public PARCOMPANION_ColorDistance_Proximity(PARCOMPANION_ColorDistance_Proximity src) : base(src) {}

		#endregion

		#region copy methods

		PARCOMPANION_ColorDistance_Proximity Misc.Copying.ICopyable<PARCOMPANION_ColorDistance_Proximity>.getCopy() {return new PARCOMPANION_ColorDistance_Proximity(this);}
		object Misc.Copying.ICopyable.getCopy_() {return ((Misc.Copying.ICopyable<PARCOMPANION_ColorDistance_Proximity>)this).getCopy();}
		#endregion

		#region default (parameterless) constructor - used by ParameterCollection._Create...

		public PARCOMPANION_ColorDistance_Proximity() : base() {}

		#endregion

		static PARCOMPANION_ColorDistance_Proximity()
		{
			s_maps = new CompanionBase.Maps();

			s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.ColorDistanceProximity);
			// Pairs the enum type with this companion class so the provider can find it by
			// described type.
			Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_ColorDistance_Proximity));

			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
			// The display name uses the ColorDistance variant of the Brightness_Direction text.
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Brightness_Direction.ColorDistance);
//@addDefaultDescriptionEN s_name_INSTANCE Selects_whether_the_resulting_gray_level_is_brighter_for_pixels_farther_from_or_closer_to_the_selected_color_.ColorDistance
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Selects_whether_the_resulting_gray_level_is_brighter_for_pixels_farther_from_or_closer_to_the_selected_color_.ColorDistance);

			const ParameterLib.DisplayableParameter.ShowStates s_showVisibilityRule_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_showVisibilityRule_INSTANCE);

			// Marks the root as requiring a visibility refresh on change.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			
			// Takes its defaults from the same enum type as s_describesType. If one is changed,
			// the other must change with it.
			s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.ColorDistanceProximity));

			// Must run after every forward Add, or the missing entries would lack a reverse
			// mapping.
			foreach (var kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}
	}
}
