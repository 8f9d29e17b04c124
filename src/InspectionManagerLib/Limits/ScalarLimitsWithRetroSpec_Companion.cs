/*
 * Describes how a scalar limits value with a retro-limit mode (ScalarLimits2.WithRetroSpec) is
 * named, described and shown for editing. The static constructor fills one shared Maps table with
 * reference names, display names, descriptions and visibility rules. It also registers this class
 * as the companion for that type. Instances read the table through _Maps and adjust it per
 * context: IsReversed reads the current _RetroLimitMode, which decides whether _Min or _Max counts
 * as the warning limit and whether their display names swap. Derived companions copy this table
 * into their own with AddFromBase.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Selmerix.Localization;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Drawing;
using ParameterLibrary;

using D = System.Diagnostics.Debug;
using Selmerix.Localization;
using Misc.Reflection;
using Misc.Math;


namespace InspectionManagerLib.Limits
{
    public class ScalarLimitsWithRetroSpec_Companion : ParameterCompanionBase
    {
        /// <summary>
        /// The empty name keys the entry for the described object itself rather than one of its
        /// members; its reference name is "INSTANCE".
        /// </summary>
        private const string s_name_INSTANCE = "";
        private const string s_name_Limits = "_Limits";
        private const string s_name_Min = "_Min";
        private const string s_name_Max = "_Max";

        /// <summary>
        /// Filled once by MakePropInfo in the static constructor. A static readonly field may be
        /// passed by ref only there.
        /// </summary>
        private static readonly System.Reflection.PropertyInfo s_propLimits;
        private static readonly System.Reflection.PropertyInfo s_propMin;
        private static readonly System.Reflection.PropertyInfo s_propMax;

        /// <summary>
        /// Shared by every instance and returned by _Maps. Derived companions declare their own
        /// s_maps and merge this one in. C# runs this static constructor before the field is first
        /// read, so they always see it complete.
        /// </summary>
        protected static readonly Maps s_maps;

        private static readonly Type s_describesType;
        /// <summary>
        /// Supplies the base maps for the retro-spec part, merged in after this class's own
        /// entries.
        /// </summary>
        private static readonly Companion_IRetroSpecProvider s_companion_IRetroSpecProvider;

        /// <summary>
        /// Sealed, so every derived companion reports ScalarLimits2.WithRetroSpec as its described
        /// type.
        /// </summary>
        public sealed override Type DescribesType
        {
            get { return s_describesType; }
        }

        static ScalarLimitsWithRetroSpec_Companion()
        {
            s_maps = new Maps();

            s_describesType     = typeof(ScalarLimits2.WithRetroSpec);
            s_companion_IRetroSpecProvider   = new Companion_IRetroSpecProvider(s_describesType);
            // Maps the described type to this companion type in the shared Provider; derived
            // companions do not register a type of their own.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(ScalarLimitsWithRetroSpec_Companion));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE,           "INSTANCE");
            s_maps.referenceNameFromPropertyName.Add(s_name_Limits,             "Application Limits");
            s_maps.referenceNameFromPropertyName.Add(s_name_Min,			    "Tolerance-Low-Value");
            s_maps.referenceNameFromPropertyName.Add(s_name_Max,			    "Tolerance-High-Value");


            s_maps.AddDefaultDisplayName(s_name_INSTANCE,          Msg.F(Selmerix.Localization.Str.Name_Needed.Dflt));
            s_maps.AddDefaultDisplayName(s_name_Limits,            Str.Application_Limits.ApplicationTemplate);
            s_maps.AddDefaultDisplayName(s_name_Min,			   Str.Warning.Limits);
            s_maps.AddDefaultDisplayName(s_name_Max,			   Str.Reject.Limit);

            s_maps.AddDefaultDescription(s_name_INSTANCE,          Msg.F_Caps(Selmerix.Localization.Str.Description_Needed.Dflt));
            s_maps.AddDefaultDescription(s_name_Limits,            Str.This_is_the_range_between_which_the_user_can_edit_values_.ApplicationTemplate);
            s_maps.AddDefaultDescription(s_name_Min,               Str.If_the_value_goes_beyond_this_value_a_warning_is_triggered_.Dflt);
            s_maps.AddDefaultDescription(s_name_Max,			   Str.If_the_value_goes_beyond_this_value_a_reject_is_triggered_.Dflt);

            // _Limits gets no default visibility rule here; its visibility comes from
            // showOnlyInEditMode below.
            ParameterLib.DisplayableParameter.ShowStates show = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, show);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Min, show);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_Max, show);

            // The _Limits range is offered only while editing.
            s_maps.showOnlyInEditMode.Add(s_name_Limits);

            // _Min and _Max are listed in neverShow as well as having the ShowParameter default
            // rule above.
            s_maps.neverShow.Add(s_name_Min);
            s_maps.neverShow.Add(s_name_Max);

			TypeAndMaps tam = new TypeAndMaps(s_describesType, s_maps);
            // Each call fills one PropertyInfo field for a member of the described type, using the
            // type and table bundled in tam.
            CompanionBase.MakePropInfo(tam, s_name_Limits, ref s_propLimits);
            CompanionBase.MakePropInfo(tam, s_name_Min, ref s_propMin);
            CompanionBase.MakePropInfo(tam, s_name_Max, ref s_propMax);


            // Runs before the reverse map is built, so any reference names the merge adds are
            // reversed too.
            s_maps.AddFromBase(s_companion_IRetroSpecProvider._BaseMaps);

			// Builds the lookup from reference name back to property name. It must stay last so it
			// sees every entry; two properties sharing one reference name would collide here.
			foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}

        }


		public ScalarLimitsWithRetroSpec_Companion(PropertyItem prop, bool isRoot)
			: base(prop, isRoot)
		{
		}

        /// <summary>
        /// Copy constructor, used by derived companions when they copy themselves.
        /// </summary>
        public ScalarLimitsWithRetroSpec_Companion(ScalarLimitsWithRetroSpec_Companion src)
            : base(src)
        { }


		public ScalarLimitsWithRetroSpec_Companion()
		{

		}


		/// <summary>
		/// Lets shared base logic read this class's table; each subclass overrides it to return its
		/// own.
		/// </summary>
		protected override Maps _Maps
		{
			get { return s_maps; }
		}


		public override bool CanShowByNormalRules(CompanionBase.Context context, string propertyNamePath)
		{
			// "IsDefault" is always hidden for this type; every other path falls through to the
			// base rules.
			if (propertyNamePath == "IsDefault")
				return false;

            return base.CanShowByNormalRules(context, propertyNamePath);
		}


        /// <summary>
        /// True only for the Exclusive and AboveLimitGood modes; false when _RetroLimitMode yields
        /// null or holds any other mode. The cast is an unboxing, so an object of another type
        /// throws InvalidCastException.
        /// </summary>
        private bool IsReversed(CompanionBase.Context context)
        {
            bool reversed = false;

            object thing= GetObjectByName(context, "_RetroLimitMode");
            if (thing == null)
                return false;

            ParameterLib.RetroLimitsMode retroMode= (ParameterLib.RetroLimitsMode) thing;
            if (retroMode == ParameterLib.RetroLimitsMode.Exclusive)
                reversed = true;
            if (retroMode == ParameterLib.RetroLimitsMode.AboveLimitGood)
                reversed = true;

            return reversed;
        }

			
		/// <summary>
		/// In normal mode _Min is the warning limit. In a reversed mode _Max takes that role, for
		/// example under Exclusive. Any other path, including _Limits, returns false.
		/// </summary>
		public override bool IsWarningProperty(CompanionBase.Context context, string propertyNamePath)
		{
            if (IsReversed(context))
            {
                if (s_name_Max == propertyNamePath)
                    return true;
            }
            else
            {
                if (s_name_Min == propertyNamePath)
                    return true;
            }

			return false;
		}

        public override string GetPropertyDisplayName(CompanionBase.Context context, string propertyNamePath)
        {
			// Both names are looked up first, even when the requested path is neither _Min nor
			// _Max.
			string sMin= _DisplayName[s_name_Min];
			string sMax= _DisplayName[s_name_Max];

            bool reversed = IsReversed(context);
            // With AboveLimitGood, _Min is shown under the name stored for _Max and the reverse,
            // so the labels follow the roles chosen by IsWarningProperty.
            if (reversed)
            {
				string temp= sMin;
				sMin = sMax;
				sMax = temp;
            }
			
            
            if (propertyNamePath == s_name_Min)
				return sMin;

			if (propertyNamePath == s_name_Max)
				return sMax;

            return base.GetPropertyDisplayName(context, propertyNamePath);
        }
    }
}
