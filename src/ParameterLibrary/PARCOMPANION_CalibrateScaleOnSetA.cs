/*
 * A companion for the button parameter that calibrates the scale factor from the learned average
 * distance of Set A. Its static constructor populates one shared Maps instance with the "INSTANCE"
 * reference name, a localized display name and description, an always-visible rule, and a flag to
 * refresh visibility when the value changes. It then builds the reverse lookup. Copying uses the
 * copy constructor through either ICopyable interface.
 */
using PSerialization.Attributes;
using Selmerix.Localization;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_CalibrateScaleOnSetA : Companion_SimpleValue<ButtonProperty>, Misc.Copying.ICopyable<PARCOMPANION_CalibrateScaleOnSetA>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_CalibrateScaleOnSetA(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }        
        public PARCOMPANION_CalibrateScaleOnSetA(PARCOMPANION_CalibrateScaleOnSetA src) : base(src) {}
        public PARCOMPANION_CalibrateScaleOnSetA() { }
        /// <summary>
        /// Filled once, before the type's first use; every instance reads these same maps through
        /// _Maps.
        /// </summary>
        static PARCOMPANION_CalibrateScaleOnSetA()
        {
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Calibrate_on_Set_A.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Click_to_automatically_determine_the_scale_factor_using_the_learned_average_distance_from_Set_A_The_scale_.factor_converts_the_value_to_the_desired_units_.Dflt);
            ParameterLib.DisplayableParameter.ShowStates visRule = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, visRule);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // The reverse map is derived from the forward map, so it is built only after the
            // forward map is complete.
            foreach (var pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        PARCOMPANION_CalibrateScaleOnSetA Misc.Copying.ICopyable<PARCOMPANION_CalibrateScaleOnSetA>.getCopy()
        {
            return new PARCOMPANION_CalibrateScaleOnSetA(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            // getCopy_ forwards to the typed getCopy, so the untyped and typed copies come from
            // the same constructor.
            return ((Misc.Copying.ICopyable<PARCOMPANION_CalibrateScaleOnSetA>)this).getCopy();
        }
    }
}
