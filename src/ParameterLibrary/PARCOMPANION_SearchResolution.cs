/*
 * Describes a search-resolution number parameter for display, with a localized name and
 * description, shown by default, and with LimitedNumber_Companion's maps merged in. The static
 * constructor fills one shared Maps object before first use, and _Maps returns it to every
 * instance.
 */
using System.Collections.Generic;

using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;

using Misc.Copying;

namespace ParameterLibrary {
    public class PARCOMPANION_SearchResolution : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_SearchResolution> {

        const string s_name_INSTANCE = "";

        static protected readonly CompanionBase.Maps s_maps;  // Static constructor at end of file.

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// prop and isRoot pass unchanged to the base constructor.
        /// </summary>
        public PARCOMPANION_SearchResolution(Misc.Reflection.PropertyItem prop, bool isRoot)
          : base(prop, isRoot) {
        }

        // For copying. //////////////////////////
        public PARCOMPANION_SearchResolution(PARCOMPANION_SearchResolution src)
          : base(src) {
        }

        // For serialization. //////////////////////
        public PARCOMPANION_SearchResolution() {
        }
        ///////////////////////////////////////////

        static PARCOMPANION_SearchResolution() {
          s_maps = new CompanionBase.Maps();

          s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
          s_maps.AddDefaultDisplayName("", Str.Search_Resolution);
          s_maps.AddDefaultDescription("", Str.Increasing_this_value_increases_the_Center_Strength_at_a_small_cost_to_speed_);

          const ParameterLib.DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
          // The default visibility rule for the instance key is ShowParameter.
          s_maps.defaultVisibilityRuleFromName.Add("", showState);

          // Base entries are added after this class's own entries.
          s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

          // Builds the lookup from reference name to property name, so a repeated reference name
          // would collide as a key.
          foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName) {
            s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
          }
        }

        #region ICopyable Members

        PARCOMPANION_SearchResolution ICopyable<PARCOMPANION_SearchResolution>.getCopy() {
          return new PARCOMPANION_SearchResolution(this);
        }

        object ICopyable.getCopy_() {
          // Casting to the generic interface reuses getCopy, so both copy paths return a new
          // instance built by the copy constructor.
          return ((ICopyable<PARCOMPANION_SearchResolution>)this).getCopy();
        }

        #endregion ////////////////////////////////////
    }
}
