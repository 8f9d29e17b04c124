namespace ParameterLibrary
{
    using InspectionManagerLib.Limits;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using Selmerix.Localization;
    using System.Collections.Generic;
    using global::ParameterLibrary;

    /// <summary>
    /// Describes how many elements a direction is subdivided into, shown as Number of Rings.
    /// </summary>
    public class PARCOMPANION_CI_RingSegments : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_CI_RingSegments>
    {
        private new const string s_name_INSTANCE = "";

        #region PropertyDescriptionCompanion skeleton

        /// <summary>
        /// Uses its own maps so that this label does not overwrite the LimitedNumber defaults
        /// shared by other companions.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Constructs a new instance to describe the provided instance-level property info. It will want to have its Companion descendants
        /// created and registered with the Companion system.
        /// </summary>
        public PARCOMPANION_CI_RingSegments(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Construct a deep copy of the source companion. Must also copy each of the child companions and add them to the map.
        /// </summary>
        public PARCOMPANION_CI_RingSegments(PARCOMPANION_CI_RingSegments src) : base(src) { }

        /// <summary>
        /// For creating a companion meant only to have its name form lookups performed on it. This companion cannot be used for any additional
        /// purposes.
        /// </summary>
        public PARCOMPANION_CI_RingSegments() { }

        #endregion PropertyDescriptionCompanion skeleton

        #region Setup

        static PARCOMPANION_CI_RingSegments()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Number_of_Rings.Dflt);

            // The description is a template whose R0 placeholder is filled with the direction
            // symbol when the message is composed.
            s_maps.AddDefaultDescription("", Msg.S(Str.This_is_the_number_of_elements_the_R0_minus_direction_is_subdivided_into_.Dflt, Msg.Symbol(Str.DIRECTION_F_.Dflt)));

            const ParameterLib.DisplayableParameter.ShowStates instanceVisibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", instanceVisibility);

            // The base entries are merged after the instance entries and before the reverse lookup
            // is built.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            #region Reverse name lookup dictionary setup

            // Builds the reverse map last. A reference name repeated from the base throws here and
            // breaks the type initializer.
            foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
            }

            #endregion Reverse name lookup dictionary setup
        }

        #endregion Setup

        #region Copying

        PARCOMPANION_CI_RingSegments Misc.Copying.ICopyable<PARCOMPANION_CI_RingSegments>.getCopy()
        {
            return new PARCOMPANION_CI_RingSegments(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_CI_RingSegments>)this).getCopy();
        }

        #endregion Copying
    }
}
