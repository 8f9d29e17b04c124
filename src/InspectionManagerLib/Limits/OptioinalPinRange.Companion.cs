/*
 * Describes OptionalPinRange for the property grid. The static constructor builds one shared Maps
 * table that holds reference names, display names, descriptions and ShowParameter rules for the
 * object itself (key "") and for its _UseRange member. It also registers this companion with the
 * provider as the describer of OptionalPinRange and resolves the PropertyInfo for _UseRange. The
 * base class's maps are merged in last, and only then is the reverse lookup from reference name to
 * property name built. Instances reach this table only through the _Maps override.
 */
using System;
using System.Collections.Generic;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;
using System.Reflection;

namespace InspectionManagerLib.Limits
{
	public class OptionalPinRange_Companion : Range_Companion
	{
		#region member & property names
		/// <summary>
		/// The empty key stands for the described object as a whole rather than for one of its
		/// members.
		/// </summary>
		private const string s_name_INSTANCE = "";

		private const string s_name_UseRange = "_UseRange";

		private static readonly PropertyInfo s_propUseRange;

		#endregion

		#region default data members
		/// <summary>
		/// Hides the base class's s_maps so this class keeps a table of its own, which derived
		/// companions merge in through AddFromBase.
		/// </summary>
		protected static new readonly CompanionBase.Maps s_maps;

		private static readonly Type s_describesType;
		#endregion

		#region properties

		//CompanionBase virtual members
		override protected CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Sealed, so a subclass that registers no type of its own still describes
        /// OptionalPinRange.
        /// </summary>
        public sealed override Type DescribesType { get { return s_describesType; } }

        #endregion

		#region constructors
		public OptionalPinRange_Companion(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

		/// <summary>copy constructor</summary>
		public OptionalPinRange_Companion(OptionalPinRange_Companion src) : base(src) { }

		public OptionalPinRange_Companion()
			: base()
		{
		}
		#endregion

		/// <summary>Static constructor: default initialization.  This static constructor initializes
		/// the default maps that are used by all companion objects.  It also registers which
		/// object type is described.</summary>
		static OptionalPinRange_Companion()
		{
			s_maps = new CompanionBase.Maps();

			s_describesType = typeof(OptionalPinRange);
			CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(OptionalPinRange_Companion));

			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
			s_maps.referenceNameFromPropertyName.Add(s_name_UseRange, "Use Size Weighting");

			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Selmerix.Localization.Msg.F(Str.Name_Needed.Dflt));
			s_maps.AddDefaultDisplayName(s_name_UseRange, Str.Use_Size_Weighting.Dflt);

			s_maps.AddDefaultDescription(s_name_INSTANCE, Selmerix.Localization.Msg.F_Caps(Str.Description_Needed.Dflt));
			s_maps.AddDefaultDescription(s_name_UseRange, Msg.S(Str.When_enabled_an_additional_weighted_size_is_computed_for_which_defects_features_with_stronger_gray_shade_.variation_appear_larger_along_the_R0_minus_direction_than_without_weighting_.Dflt,
				Msg.Symbol(Str.DIRECTION_S_.Dflt)));

			ParameterLib.DisplayableParameter.ShowStates showParameter = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showParameter);
			s_maps.defaultVisibilityRuleFromName.Add(s_name_UseRange, showParameter);


			CompanionBase.TypeAndMaps typeAndMaps = new CompanionBase.TypeAndMaps(s_describesType, s_maps);
			// A static readonly field can be passed by ref only inside the static constructor,
			// which is how MakePropInfo fills s_propUseRange here.
			CompanionBase.MakePropInfo(typeAndMaps, s_name_UseRange, ref s_propUseRange);

			// The merge must come before the reverse loop so that inherited entries are inverted
			// too; because every forward entry is inverted, two properties that share one
			// reference name would collide in the reverse map.
			s_maps.AddFromBase(Range_Companion.s_maps);
			//now create the reverse map:
			foreach (KeyValuePair<string, string> entry in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(entry.Value, entry.Key);
		}

		/// <summary>
		/// Returns the base result unchanged.
		/// </summary>
		public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath)
		{
			return base.GetPropertyDisplayName(context, propertyNamePath);
		}
    }
}
