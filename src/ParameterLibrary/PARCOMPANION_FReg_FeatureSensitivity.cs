/*
 * Describes a range parameter and lets a caller replace the default display name and description
 * on a single instance. The static map table is built once, as in the other companions, and takes
 * in the range base companion's entries. Two per-instance message fields sit on top of that table.
 * The overridden lookups check them first for the instance key and fall back to the table-driven
 * base lookup for anything else. An override set after creation affects only that instance and the
 * copies made from it afterwards.
 */
using System.Collections.Generic;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;
using InspectionManagerLib.Limits;
using InspectionManagerLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_FReg_FeatureSensitivity : Range_Companion, ICopyable<PARCOMPANION_FReg_FeatureSensitivity>
    {
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Null means no override. The field is read only for the instance key and never for the
        /// range's sub-properties.
        /// </summary>
        private LocalizableMsg m_msgDefaultDisplayName = null;
        private LocalizableMsg m_msgDefaultDescription = null;
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Passing null clears the override and brings back the default from the map table.
        /// </summary>
        public void SetOverrideDefaultDisplayName(LocalizableMsg msg)
        {
            m_msgDefaultDisplayName = msg;
        }
        /// <summary>
        /// Like the display-name setter, this takes effect on the next description lookup and only
        /// for the instance key.
        /// </summary>
        public void SetOverrideDefaultDescription(LocalizableMsg msg)
        {
            m_msgDefaultDescription = msg;
        }
        protected override CompanionBase.Maps _Maps
        {
            get
            {
                return s_maps;
            }
        }

        public PARCOMPANION_FReg_FeatureSensitivity(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        /// <summary>
        /// The override fields are assigned directly after the base copy, so the new companion
        /// reports the same texts as its source.
        /// </summary>
        public PARCOMPANION_FReg_FeatureSensitivity(PARCOMPANION_FReg_FeatureSensitivity src)
            : base(src)
        {
            m_msgDefaultDisplayName = src.m_msgDefaultDisplayName;
            m_msgDefaultDescription = src.m_msgDefaultDescription;
        }
        public PARCOMPANION_FReg_FeatureSensitivity()
        {
        }
        #region static: constructor

        /// <summary>
        /// Runs once, before first use. The reverse map is built last so that it includes the
        /// reference names taken in from the range base table.
        /// </summary>
        static PARCOMPANION_FReg_FeatureSensitivity()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Pixel_Gray_Range.ParameterName);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.A_pixel_s_gray_shade_must_fall_into_this_range_to_be_eligible_for_being_part_of_a_feature_.Dflt);
            DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState);

            // Full qualification is needed because the bare name would resolve to this class's own
            // hiding field.
            s_maps.AddFromBase(InspectionManagerLib.Limits.Range_Companion.s_maps);

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #endregion
        /// <summary>
        /// A set override wins for the instance path only; range sub-properties keep their own
        /// names. A null override defers to the base lookup.
        /// </summary>
        protected override StringInfo GetDefaultPropertyDisplayNameOverride2(string propertyNamePath)
        {
            // Both conditions must hold. Any path other than the instance key skips this branch
            // even when an override is set.
            if (m_msgDefaultDisplayName != null && propertyNamePath == s_name_INSTANCE)
            {
                return new StringInfo(m_msgDefaultDisplayName);
            }

            // Also reached when no override was set, which gives the table's default name.
            return base.GetDefaultPropertyDisplayNameOverride2(propertyNamePath);
        }
        /// <summary>
        /// The same precedence as the display name applies: a non-null override is used for the
        /// instance path only.
        /// </summary>
        protected override StringInfo GetDefaultPropertyDescriptionOverride2(string propertyNamePath)
        {
            if (m_msgDefaultDescription != null && propertyNamePath == s_name_INSTANCE)
            {
                return new StringInfo(m_msgDefaultDescription);
            }

            // This is the same fallback as for the display name, and it serves sub-property paths
            // and the case with no override.
            return base.GetDefaultPropertyDescriptionOverride2(propertyNamePath);
        }
        #region ICopyable<PARCOMPANION_FReg_FeatureSensitivity> Members

        /// <summary>
        /// The copy goes through the copy constructor, so the overrides carry over.
        /// </summary>
        PARCOMPANION_FReg_FeatureSensitivity ICopyable<PARCOMPANION_FReg_FeatureSensitivity>.getCopy()
        {
            return new PARCOMPANION_FReg_FeatureSensitivity(this);
        }

        #endregion
        #region ICopyable Members

        /// <summary>
        /// Goes through the typed copy, so the untyped path also keeps the overrides.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_FReg_FeatureSensitivity>)this).getCopy();
        }

        #endregion
    }
}
