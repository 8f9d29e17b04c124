/*
 * Describes one limited-number parameter to the shared companion code: its display name,
 * description, visibility rule and reference name. A static constructor fills one Maps object that
 * every instance shares. It then merges in the maps of LimitedNumber_Companion and derives the
 * reverse name lookup. Base-class code reaches that object through _Maps, and copies go through
 * the copy constructor.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

using RemoteClassLib;
using InspectionManagerLib.Limits;
using InspectionManagerLib;
using ParameterLib;

using Misc.Copying;


namespace ParameterLibrary
    {
    public class PARCOMPANION_PD_CenterOffsetX : LimitedNumber_Companion, ICopyable<PARCOMPANION_PD_CenterOffsetX>
        {
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Hides the base class's static of the same name, so this type keeps its own maps; the
        /// base's maps are reached explicitly as LimitedNumber_Companion.s_maps further down.
        /// </summary>
        protected static readonly Maps s_maps;

        /// <summary>
        /// Base-class code reads the maps through this override, so it sees this type's entries
        /// rather than the base's.
        /// </summary>
        protected override Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_PD_CenterOffsetX(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_PD_CenterOffsetX(PARCOMPANION_PD_CenterOffsetX src) : base(src) { }
        public PARCOMPANION_PD_CenterOffsetX() : base() { }

        static PARCOMPANION_PD_CenterOffsetX()
            {
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			s_maps.AddDefaultDisplayName( s_name_INSTANCE, Selmerix.Localization.Str.Offset_Center_X.Dflt );
			s_maps.AddDefaultDescription( s_name_INSTANCE, Selmerix.Localization.Str.This_lets_you_set_a_different_center_for_the_result_of_this_registration_from_the_actual_center_of_the_template_which_allows_you_to_use_this_registration_to_center_on_a_feature_that_is_offset_relative_from_the_template_center_);
			s_maps.defaultVisibilityRuleFromName[s_name_INSTANCE] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

            // Merged in after this type's own instance entries have been added.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Runs last so the reverse map covers every entry added above, including any brought
            // in by AddFromBase.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }

        PARCOMPANION_PD_CenterOffsetX ICopyable<PARCOMPANION_PD_CenterOffsetX>.getCopy()
            {
            return new PARCOMPANION_PD_CenterOffsetX(this);
            }

        /// <summary>
        /// Delegates to the generic copy, so both copy paths return a new instance from the copy
        /// constructor.
        /// </summary>
        object ICopyable.getCopy_()
            {
            return ((ICopyable<PARCOMPANION_PD_CenterOffsetX>)this).getCopy();
            }

        }
    }
