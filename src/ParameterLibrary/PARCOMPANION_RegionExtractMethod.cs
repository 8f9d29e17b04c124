/*
 * Describes RemoteClassLib.RegionExtraction for the property companion framework. The static
 * constructor registers this class with Provider as that type's companion. It then fills one
 * shared Maps with the INSTANCE reference name, a localized display name and description, the
 * ShowParameter visibility rule, a visibility-refresh flag and the enum defaults. Instances pass
 * their arguments to ParameterCompanionBase, and both copy interfaces return a new instance built
 * by the CompanionBase copy constructor.
 */
using System;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;
using ParameterLibrary;
using Selmerix.Localization;
using Misc.Reflection;

namespace ParameterLibrary
{
    public class PARCOMPANION_RegionExtractMethod
        : ParameterCompanionBase,
        ICopyable<PARCOMPANION_RegionExtractMethod>,
        ICopyable
    {
        private const string s_name_INSTANCE = "";
        protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        private static readonly Type s_describesType;
        public override Type DescribesType { get { return s_describesType; } }

        /// <summary>
        /// Runs once before the type is first used, so every instance reads the same s_maps through
        /// _Maps.
        /// </summary>
        static PARCOMPANION_RegionExtractMethod()
        {
            s_maps = new Maps();
            s_describesType = typeof(RemoteClassLib.RegionExtraction);
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_RegionExtractMethod));
            s_maps.referenceNameFromPropertyName.Add(string.Empty, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Region_Extraction);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Specifies_how_data_is_extracted_from_the_region_);
            DisplayableParameter.ShowStates defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(string.Empty, defaultVisibility);
            s_maps.requiresVisibilityRefreshOnModified.Add(string.Empty);
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.RegionExtraction));

            // Builds the reverse lookup from the forward one, so it has to stay last: entries
            // added to referenceNameFromPropertyName after this loop would have no reverse
            // mapping.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
        }

        public PARCOMPANION_RegionExtractMethod(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        public PARCOMPANION_RegionExtractMethod(CompanionBase src) : base(src) { }
        public PARCOMPANION_RegionExtractMethod() { }

        PARCOMPANION_RegionExtractMethod ICopyable<PARCOMPANION_RegionExtractMethod>.getCopy()
        {
            return new PARCOMPANION_RegionExtractMethod(this);
        }
        /// <summary>
        /// Delegates to the generic getCopy, so both copy paths return the same kind of instance.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_RegionExtractMethod>)this).getCopy();
        }
    }
}
