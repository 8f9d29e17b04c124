/*
 * Describes RegionSize enum values to the property framework and registers itself with Provider as
 * the companion for that type. The static constructor stores the type and registers it. It then
 * fills the map set with a localized display name, a stored description, a visibility rule, a
 * refresh-on-modify flag and enum defaults before building the reverse name lookup. The two
 * override methods pick text by property path: one suffix gets the template-match name and the
 * stored description, another gets region-size text, and anything else falls to the base.
 */
using System;
using Selmerix.Localization;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using RemoteClassLib;
using InspectionManagerLib;

namespace ParameterLibrary {
    public class PARCOMPANION_CorrelationSize : ParameterCompanionBase, ICopyable<PARCOMPANION_CorrelationSize> {
        const string c_name_INSTANCE = "";
        protected new static readonly CompanionBase.Maps s_maps;
        private static readonly System.Type s_describesType;
        /// <summary>
        /// Kept static so GetDefaultPropertyDescriptionOverride can reuse the same description that
        /// the map set holds.
        /// </summary>
        private static StrID strDescription;

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }
        public override Type DescribesType
        {
            get { return s_describesType; }
        }

        public PARCOMPANION_CorrelationSize( PropertyItem prop, bool isRoot )
            : base(prop, isRoot) {
        }

        /// <summary>
        /// Accepts any CompanionBase, not only this type, and hands it to the base.
        /// </summary>
        public PARCOMPANION_CorrelationSize( CompanionBase src )
            : base(src) {
        }

        public PARCOMPANION_CorrelationSize()
            : base() {
        }

        static PARCOMPANION_CorrelationSize() {
            s_maps = new CompanionBase.Maps();
            // Must be set before the Provider call below, which receives it.
            s_describesType = typeof(RegionSize);

            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_CorrelationSize));

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName(c_name_INSTANCE, Str.Correlation_Size.TemplateMatch);
            strDescription =
                Str.Decreasing_this_value_increases_inspection_speed_at_the_cost_of_reduced_translation_shift_between_inspected_.and_template_image_that_this_inspection_can_accept_The_largest_accepted_shift_in_pixels_is_half_the_selected_.number_for_example_64_x_64_allows_at_most_a_shift_by_32_pixels_in_the_horizontal_or_vertical_.Dflt;
            s_maps.AddDefaultDescription(c_name_INSTANCE, strDescription);
            s_maps.defaultVisibilityRuleFromName[c_name_INSTANCE] =
                ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.requiresVisibilityRefreshOnModified.Add(c_name_INSTANCE);

            // Adds per-value defaults for the RegionSize enum under the instance key.
            s_maps.AddEnumDefaults(c_name_INSTANCE, typeof(RegionSize));

            foreach (var kvp in s_maps.referenceNameFromPropertyName) {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        /// <summary>
        /// Chooses by path suffix: a path ending in _CorrelationSize._CorrelationSize gets the
        /// correlation-size name, and one ending in _RegionSize._CorrelationSize gets the
        /// region-size name. The same companion is thus labelled by where it sits. A null path
        /// throws from EndsWith.
        /// </summary>
        protected override string GetDefaultPropertyDisplayNameOverride(string propertyNamePath) {
            if (propertyNamePath.EndsWith("_CorrelationSize._CorrelationSize")) {
                return Msg.F(Str.Correlation_Size.TemplateMatch).ToTranslatedString();
            } else if (propertyNamePath.EndsWith("_RegionSize._CorrelationSize")) {
                return Msg.F(Str.Region_Size.Dflt).ToTranslatedString();
            } else {
                return base.GetDefaultPropertyDisplayNameOverride(propertyNamePath);
            }
        }

        protected override string GetDefaultPropertyDescriptionOverride(string propertyNamePath) {
            if (propertyNamePath.EndsWith("_CorrelationSize._CorrelationSize")) {
                return Msg.S(strDescription).ToTranslatedString();
            } else if (propertyNamePath.EndsWith("_RegionSize._CorrelationSize")) {
                return Msg.S(Str.Defines_the_region_size_a_bounding_square_around_the_pattern_.Dflt).ToTranslatedString();
            } else {
                return base.GetDefaultPropertyDescriptionOverride(propertyNamePath);
            }
        }

        #region ICopyable Members

        PARCOMPANION_CorrelationSize ICopyable<PARCOMPANION_CorrelationSize>.getCopy() {
            return new PARCOMPANION_CorrelationSize(this);
        }

        object ICopyable.getCopy_() {
            return ((ICopyable<PARCOMPANION_CorrelationSize>)this).getCopy();
        }

        #endregion

    }
}
