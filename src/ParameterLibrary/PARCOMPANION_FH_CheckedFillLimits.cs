/*
 * Describes the CheckedFillLimits type for the property grid. Unlike the simple value companions,
 * it derives from ParameterCompanionBase, reports the type it describes through DescribesType, and
 * registers itself with CompanionBase.Provider as that type's companion. The static constructor
 * does the registration and fills the shared Maps with the display name, description, visibility
 * rule and the defaults from AddEnumDefaults. None of this exists until the runtime first runs
 * that constructor, which happens before the first instance is made or a static member is used.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Intellispec;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix;
using System;
using System.Collections.Generic;
using System.Drawing.Design;

namespace ParameterLibrary
{
    public class PARCOMPANION_FH_CheckedFillLimits : ParameterCompanionBase, ICopyable<PARCOMPANION_FH_CheckedFillLimits>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        private static readonly Type s_describesType;

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public override Type DescribesType
        {
            get { return s_describesType; }
        }

        public PARCOMPANION_FH_CheckedFillLimits(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_FH_CheckedFillLimits(PARCOMPANION_FH_CheckedFillLimits src)
            : base(src)
        {
        }

        public PARCOMPANION_FH_CheckedFillLimits()
        {
        }

        static PARCOMPANION_FH_CheckedFillLimits()
        {
            s_maps = new CompanionBase.Maps();
            // The described type must be set before registration, because the same field is passed
            // to RegisterDescribedType.
            s_describesType = typeof(CheckedFillLimits);
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_FH_CheckedFillLimits));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Checked_Fill_Limits.FillHeight);
            s_maps.AddDefaultDescription("", Str.Select_which_of_the_fill_height_limits_should_apply_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            // The enum defaults go under the same root key as the other entries.
            s_maps.AddEnumDefaults("", typeof(CheckedFillLimits));

            // Runs last so that every forward entry gets its reverse.
            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        PARCOMPANION_FH_CheckedFillLimits ICopyable<PARCOMPANION_FH_CheckedFillLimits>.getCopy()
        {
            return new PARCOMPANION_FH_CheckedFillLimits(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_FH_CheckedFillLimits>)this).getCopy();
        }
    }
}
