namespace ParameterLibrary
{
    using InspectionManagerLib.Limits;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using Selmerix.Localization;
    using System.Collections.Generic;
    using global::ParameterLibrary;

    /// <summary>
    /// Describes the contrast exponent, shown as Gamma. The limits and value members come from
    /// LimitedNumber_Companion.
    /// </summary>
    public class PARCOMPANION_PowerValue : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_PowerValue>
    {
        private new const string s_name_INSTANCE = "";

        #region PropertyDescriptionCompanion skeleton

        /// <summary>
        /// Uses its own maps so that the Gamma label does not overwrite the label stored in the
        /// shared LimitedNumber_Companion table.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Constructs a new instance to describe the provided instance-level property info. It will want to have its Companion descendants
        /// created and registered with the Companion system.
        /// </summary>
        public PARCOMPANION_PowerValue(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Construct a deep copy of the source companion. Must also copy each of the child companions and add them to the map.
        /// </summary>
        public PARCOMPANION_PowerValue(PARCOMPANION_PowerValue src) : base(src) { }

        /// <summary>
        /// For creating a companion meant only to have its name form lookups performed on it. This companion cannot be used for any additional
        /// purposes.
        /// </summary>
        public PARCOMPANION_PowerValue() { }

        #endregion PropertyDescriptionCompanion skeleton

        #region Setup

        static PARCOMPANION_PowerValue()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Gamma.Dflt);

            // The help text states that values above one increase contrast and values below one
            // decrease it. For example, a shade of 0.5 raised to 2 becomes 0.25.
            s_maps.AddDefaultDescription("", Str.Each_pixel_gray_shade_is_raised_to_the_power_of_this_value_modifying_the_contrast_Values_greater_than_.one_increase_less_than_one_decrease_the_contrast_.Dflt);

            const ParameterLib.DisplayableParameter.ShowStates instanceVisibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", instanceVisibility);

            // Merged after the instance entries, so LimitedNumber's member entries appear under
            // this parameter in addition to its own label.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            #region Reverse name lookup dictionary setup

            // Must stay last; every entry added after this loop would be missing from the reverse
            // lookup.
            foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
            }

            #endregion Reverse name lookup dictionary setup
        }

        #endregion Setup

        #region Copying

        PARCOMPANION_PowerValue Misc.Copying.ICopyable<PARCOMPANION_PowerValue>.getCopy()
        {
            return new PARCOMPANION_PowerValue(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_PowerValue>)this).getCopy();
        }

        #endregion Copying
    }
}
