/*
 * Defines the display metadata for an area-range tolerance parameter. It extends
 * ToleranceIntervalWithNominal2_Companion's maps with its own name, description and visibility
 * entry. One static Maps object is built when the type is first used and is shared by all
 * instances through _Maps.
 */
using System.Collections.Generic;

using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;

using Misc.Copying;

namespace ParameterLibrary {
    public class PARCOMPANION_CenterOfMass_Area : ToleranceIntervalWithNominal2_Companion, ICopyable<PARCOMPANION_CenterOfMass_Area> {

        const string s_name_INSTANCE = "";

        static protected readonly CompanionBase.Maps s_maps;  // Static constructor at end of file.

        /// <summary>
        /// Returns the class-wide maps, so any change to s_maps affects every instance.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_CenterOfMass_Area(Misc.Reflection.PropertyItem prop, bool isRoot)
          : base(prop, isRoot) {
        }

        // For copying. //////////////////////////
        public PARCOMPANION_CenterOfMass_Area(PARCOMPANION_CenterOfMass_Area src)
          : base(src) {
        }

        // For serialization. //////////////////////
        public PARCOMPANION_CenterOfMass_Area() {
        }
        ///////////////////////////////////////////

        static PARCOMPANION_CenterOfMass_Area() {
          s_maps = new CompanionBase.Maps();

          // The empty string is the key for the parameter as a whole, and outside code refers to
          // it as "INSTANCE".
          s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
          s_maps.AddDefaultDisplayName("", Str.Area_Range);
          s_maps.AddDefaultDescription("", Str.Defines_the_allowed_range_of_values_for_the_area_of_the_feature_we_are_looking_for_);

          const ParameterLib.DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
          // The whole parameter is shown by default.
          s_maps.defaultVisibilityRuleFromName.Add("", showState);

          // This class's own entries are added first, and then the base maps are merged in.
          s_maps.AddFromBase(ToleranceIntervalWithNominal2_Companion.s_maps);

          // Builds the reference-to-property lookup by inverting the forward map, so it must
          // follow every addition to the forward map.
          foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName) {
            s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
          }
        }

        #region ICopyable Members

        PARCOMPANION_CenterOfMass_Area ICopyable<PARCOMPANION_CenterOfMass_Area>.getCopy() {
          // Copies go through the copy constructor, which passes src to the base.
          return new PARCOMPANION_CenterOfMass_Area(this);
        }

        object ICopyable.getCopy_() {
          return ((ICopyable<PARCOMPANION_CenterOfMass_Area>)this).getCopy();
        }

        #endregion ////////////////////////////////////
    }
}
