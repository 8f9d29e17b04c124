/*
 * Describes one limited-number parameter to the shared companion code: its display name,
 * description, visibility rule and reference name. It also lists the parameter in the maps'
 * showInChangeLog set. A static constructor fills one Maps object that every instance shares,
 * merges in the maps of LimitedNumber_Companion and derives the reverse name lookup. Base-class
 * code reaches that object through _Maps, and copies go through the copy constructor.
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
    public class PARCOMPANION_PD_OrientOffsetAngle : LimitedNumber_Companion, ICopyable<PARCOMPANION_PD_OrientOffsetAngle>
        {
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Hides the base class's static of the same name, so this type keeps its own maps; the
        /// base's maps are reached explicitly as LimitedNumber_Companion.s_maps further down.
        /// </summary>
        protected static readonly Maps s_maps;

        protected override Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_PD_OrientOffsetAngle(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_PD_OrientOffsetAngle(PARCOMPANION_PD_OrientOffsetAngle src) : base(src) { }
        public PARCOMPANION_PD_OrientOffsetAngle() : base() { }

        static PARCOMPANION_PD_OrientOffsetAngle()
            {
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			s_maps.AddDefaultDisplayName( s_name_INSTANCE, Selmerix.Localization.Str.Offset_Angle.Dflt );
			s_maps.AddDefaultDescription( s_name_INSTANCE, Selmerix.Localization.Str.This_lets_you_set_a_different_orientation_for_the_result_of_this_inspection_from_the_relative_orientation_between_inspected_image_and_template_Use_a_posive_value_to_add_a_clockwise_offset_);
			s_maps.defaultVisibilityRuleFromName[s_name_INSTANCE] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

            // The center-offset companions do not add their instance entry to showInChangeLog;
            // this one does.
            s_maps.showInChangeLog.Add(s_name_INSTANCE);

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Runs last so the reverse map covers every entry added above, including any brought
            // in by AddFromBase.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }

        PARCOMPANION_PD_OrientOffsetAngle ICopyable<PARCOMPANION_PD_OrientOffsetAngle>.getCopy()
            {
            return new PARCOMPANION_PD_OrientOffsetAngle(this);
            }

        /// <summary>
        /// Delegates to the generic copy, so both copy paths return a new instance from the copy
        /// constructor.
        /// </summary>
        object ICopyable.getCopy_()
            {
            return ((ICopyable<PARCOMPANION_PD_OrientOffsetAngle>)this).getCopy();
            }

        }
    }
