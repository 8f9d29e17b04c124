/*
 * Describes an enum-valued calibration-mode parameter and registers itself as the companion for
 * that enum type, so a lookup by described type can find it. Unlike the other companions it
 * derives from ParameterCompanionBase and reports the enum through DescribesType. It fills its
 * maps from the enum's values with AddEnumDefaults rather than by merging base maps. All of this
 * happens in the static constructor, which runs once before the type's first use.
 */
using System;
using System.Collections.Generic;

using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using ParameterLib;

using Misc.Copying;

namespace ParameterLibrary {
    public class PARCOMPANION_MeasurementCalibrationMode : ParameterCompanionBase, ICopyable<PARCOMPANION_MeasurementCalibrationMode> {

        const string s_name_INSTANCE = "";

        static protected readonly CompanionBase.Maps s_maps;  // Static constructor at end of file.

        /// <summary>
        /// Set in the static constructor to the enum type this companion describes.
        /// </summary>
        static readonly Type s_describesType;   // CompanionBase override.

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public override Type DescribesType { get { return s_describesType; } } // CompanionBase override.

        public PARCOMPANION_MeasurementCalibrationMode(Misc.Reflection.PropertyItem prop, bool isRoot)
          : base(prop, isRoot) {
        }

        // For copying. //////////////////////////
        public PARCOMPANION_MeasurementCalibrationMode(PARCOMPANION_MeasurementCalibrationMode src)
          : base(src) {
        }

        // For serialization. //////////////////////
        public PARCOMPANION_MeasurementCalibrationMode() {
        }
        ///////////////////////////////////////////

        static PARCOMPANION_MeasurementCalibrationMode() {
          s_maps = new CompanionBase.Maps();

          s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.E_CI_CALIBRATION_MODE);
          // Registration happens only when the static constructor runs, that is, when this class
          // is first instantiated or a static member is accessed. Until then the Provider does not
          // hold this mapping.
          Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_MeasurementCalibrationMode));

          s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
          s_maps.AddDefaultDisplayName("", Str.Calibration_Provider);
          s_maps.AddDefaultDescription("", Str.Specifies_the_source_for_the_display_of_calibrated_values_);

          const ParameterLib.DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
          s_maps.defaultVisibilityRuleFromName.Add("", showState);

          // Puts the instance key in the list of entries whose modification triggers a visibility
          // refresh.
          s_maps.requiresVisibilityRefreshOnModified.Add("");

          // Adds default entries for the instance key, derived from the enum type.
          s_maps.AddEnumDefaults("", typeof(RemoteClassLib.InspectionUpdateCommands.E_CI_CALIBRATION_MODE));

          // Placed last so the inverse map includes everything added to the forward map.
          foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName) {
            s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
          }
        }

        #region ICopyable Members

        PARCOMPANION_MeasurementCalibrationMode ICopyable<PARCOMPANION_MeasurementCalibrationMode>.getCopy() {
          return new PARCOMPANION_MeasurementCalibrationMode(this);
        }

        object ICopyable.getCopy_() {
          return ((ICopyable<PARCOMPANION_MeasurementCalibrationMode>)this).getCopy();
        }

        #endregion ////////////////////////////////////
    }
}
