/*
 * A companion for a button-type parameter that supplies its display metadata from one static Maps
 * object shared by all instances. The static constructor fills it once: a reference name
 * "INSTANCE", a localized display name and description, an always-show visibility rule, and a
 * request to refresh visibility when the value changes. It then builds the reverse name map.
 * Copies are made through the copy constructor.
 */
using PSerialization.Attributes;
using Selmerix.Localization;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_CalibrateScale : Companion_SimpleValue<ButtonProperty>, Misc.Copying.ICopyable<PARCOMPANION_CalibrateScale>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_CalibrateScale(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }        
        public PARCOMPANION_CalibrateScale(PARCOMPANION_CalibrateScale src) : base(src) {}
        public PARCOMPANION_CalibrateScale() { }
        /// <summary>
        /// Runs once before the type is first used, so every instance reads the same filled maps.
        /// </summary>
        static PARCOMPANION_CalibrateScale()
        {
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Learn_Calibration.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Click_to_automatically_determine_the_scale_factor_which_converts_the_value_to_the_desired_units_.Dflt);
            ParameterLib.DisplayableParameter.ShowStates visRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visRule);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Runs last, so each reference name added above gets its reverse entry back to its
            // property name.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        PARCOMPANION_CalibrateScale Misc.Copying.ICopyable<PARCOMPANION_CalibrateScale>.getCopy()
        {
            return new PARCOMPANION_CalibrateScale(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            // The untyped copy goes through the typed one, so both copy paths build the copy with
            // the copy constructor.
            return ((Misc.Copying.ICopyable<PARCOMPANION_CalibrateScale>)this).getCopy();
        }
    }
}
