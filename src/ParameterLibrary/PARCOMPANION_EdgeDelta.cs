namespace ParameterLibrary
{
    using InspectionManagerLib.Limits;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using Selmerix.Localization;
    using System.Collections.Generic;
    using global::ParameterLibrary;

    /// <summary>
    /// Describes the pixel distance between the two gray shades that are compared for edge
    /// detection.
    /// </summary>
    public class PARCOMPANION_EdgeDelta : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_EdgeDelta>
    {
        private new const string s_name_INSTANCE = "";

        #region PropertyDescriptionCompanion skeleton

        /// <summary>
        /// Separate table, so that the Edge Delta text does not leak into other LimitedNumber-based
        /// companions.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Constructs a new instance to describe the provided instance-level property info. It will want to have its Companion descendants
        /// created and registered with the Companion system.
        /// </summary>
        public PARCOMPANION_EdgeDelta(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Construct a deep copy of the source companion. Must also copy each of the child companions and add them to the map.
        /// </summary>
        public PARCOMPANION_EdgeDelta(PARCOMPANION_EdgeDelta src) : base(src) { }

        /// <summary>
        /// For creating a companion meant only to have its name form lookups performed on it. This companion cannot be used for any additional
        /// purposes.
        /// </summary>
        public PARCOMPANION_EdgeDelta() { }

        #endregion PropertyDescriptionCompanion skeleton

        #region Setup

        static PARCOMPANION_EdgeDelta()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Edge_Delta.Dflt);

            // With a delta of 2, a pixel's shade is compared with the shade two pixels away.
            s_maps.AddDefaultDescription("", Str.Gray_shades_are_compared_this_amount_of_pixels_apart_.Dflt);

            const ParameterLib.DisplayableParameter.ShowStates instanceVisibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", instanceVisibility);

            // Order matters: the instance entries first, then the base entries, then the reverse
            // map.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            #region Reverse name lookup dictionary setup

            // Assumes unique reference names across the own and inherited entries; a duplicate
            // throws.
            foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
            }

            #endregion Reverse name lookup dictionary setup
        }

        #endregion Setup

        #region Copying

        PARCOMPANION_EdgeDelta Misc.Copying.ICopyable<PARCOMPANION_EdgeDelta>.getCopy()
        {
            return new PARCOMPANION_EdgeDelta(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_EdgeDelta>)this).getCopy();
        }

        #endregion Copying
    }
}
