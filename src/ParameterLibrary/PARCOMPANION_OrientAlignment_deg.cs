/*
 * Gives an offset-angle number parameter, measured in degrees, its display name, explanatory
 * description and default visibility, and inherits the limit-related maps of
 * LimitedNumber_Companion. The metadata lives in one static Maps object that the static
 * constructor fills once and every instance reads through _Maps. ICopyable support clones through
 * the copy constructor.
 */
using System.Collections.Generic;

using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;

using Misc.Copying;

namespace ParameterLibrary {
    /// <summary>
    /// Limits and their related entries come from LimitedNumber_Companion through AddFromBase.
    /// </summary>
    public class PARCOMPANION_OrientAlignment_deg : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_OrientAlignment_deg> {

        const string s_name_INSTANCE = "";

        static protected readonly CompanionBase.Maps s_maps;  // Static constructor at end of file.

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_OrientAlignment_deg(Misc.Reflection.PropertyItem prop, bool isRoot)
          : base(prop, isRoot) {
        }

        // For copying. //////////////////////////
        public PARCOMPANION_OrientAlignment_deg(PARCOMPANION_OrientAlignment_deg src)
          : base(src) {
        }

        // For serialization. //////////////////////
        public PARCOMPANION_OrientAlignment_deg() {
        }
        ///////////////////////////////////////////

        static PARCOMPANION_OrientAlignment_deg() {
          s_maps = new CompanionBase.Maps();

          s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
          // Passes the default text of the localized string rather than the string object itself.
          s_maps.AddDefaultDisplayName("", Str.Offset_Angle.Dflt);
          s_maps.AddDefaultDescription("", Str.This_lets_you_set_a_different_orientation_for_the_result_of_this_inspection_from_the_relative_orientation_
                                               .between_inspected_image_and_reference_Use_a_posive_value_to_add_a_clockwise_offset_);

          const ParameterLib.DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
          s_maps.defaultVisibilityRuleFromName.Add("", showState);

          // Called after the instance entries so that both sets end up in s_maps.
          s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

          // Reference names must be unique, since each one becomes a key of the reverse map.
          foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName) {
            s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
          }
        }

        #region ICopyable Members

        PARCOMPANION_OrientAlignment_deg ICopyable<PARCOMPANION_OrientAlignment_deg>.getCopy() {
          return new PARCOMPANION_OrientAlignment_deg(this);
        }

        object ICopyable.getCopy_() {
          // Explicit interface members can only be reached through an interface reference, and
          // this one forwards to the generic getCopy.
          return ((ICopyable<PARCOMPANION_OrientAlignment_deg>)this).getCopy();
        }

        #endregion ////////////////////////////////////
    }
}
