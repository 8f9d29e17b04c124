/*
 * Describes a calibration-factor limited-number parameter for measurements, for the property UI.
 * The static constructor fills one Maps object shared by all instances. It adds a localized
 * display name, a description entry and a show-parameter visibility rule. It then merges the
 * LimitedNumber_Companion base maps, and finally builds the reverse lookup from reference names to
 * property names.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Selmerix.Localization;
using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Serialization;
using static Misc.Text.Message;
using Misc.Text;

using Logging;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_MeasurementCalibrationFactor : InspectionManagerLib.Limits.LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_MeasurementCalibrationFactor>
    {
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Returned by _Maps, so all instances share these static entries.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_MeasurementCalibrationFactor(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_MeasurementCalibrationFactor(PARCOMPANION_MeasurementCalibrationFactor src) : base(src) { }
        public PARCOMPANION_MeasurementCalibrationFactor() { }

        static PARCOMPANION_MeasurementCalibrationFactor()
        {
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Calibration_Factor.Dflt);
            // The description entry is set directly here; only the display name comes from the
            // localized strings.
            s_maps.AddDefaultDescription("", "");
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);

            // Number-limit entries are inherited from the base companion instead of being declared
            // here.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Runs last so the reverse map matches the forward map after the base entries have
            // been merged.
            foreach (var item in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
        }

        /// <summary>
        /// Copies come from the copy constructor, which passes src to the base.
        /// </summary>
        PARCOMPANION_MeasurementCalibrationFactor Misc.Copying.ICopyable<PARCOMPANION_MeasurementCalibrationFactor>.getCopy() { return new PARCOMPANION_MeasurementCalibrationFactor(this); }

        object Misc.Copying.ICopyable.getCopy_() { return ((Misc.Copying.ICopyable<PARCOMPANION_MeasurementCalibrationFactor>)this).getCopy(); }
    }
}
