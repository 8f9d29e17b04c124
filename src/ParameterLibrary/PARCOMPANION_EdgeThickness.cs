namespace ParameterLibrary
{
    using InspectionManagerLib.Limits;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using Selmerix.Localization;
    using System.Collections.Generic;
    using global::ParameterLibrary;

    /// <summary>
    /// Describes how many consecutive pixels must meet the edge gradient condition.
    /// </summary>
    public class PARCOMPANION_EdgeThickness : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_EdgeThickness>
    {
        private new const string s_name_INSTANCE = "";

        #region PropertyDescriptionCompanion skeleton

        /// <summary>
        /// Hides the base maps so that this label and description stay local to this parameter.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Constructs a new instance to describe the provided instance-level property info. It will want to have its Companion descendants
        /// created and registered with the Companion system.
        /// </summary>
        public PARCOMPANION_EdgeThickness(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Construct a deep copy of the source companion. Must also copy each of the child companions and add them to the map.
        /// </summary>
        public PARCOMPANION_EdgeThickness(PARCOMPANION_EdgeThickness src) : base(src) { }

        /// <summary>
        /// For creating a companion meant only to have its name form lookups performed on it. This companion cannot be used for any additional
        /// purposes.
        /// </summary>
        public PARCOMPANION_EdgeThickness() { }

        #endregion PropertyDescriptionCompanion skeleton

        #region Setup

        static PARCOMPANION_EdgeThickness()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Edge_Thickness.Dflt);

            // With a value of 3, the gradient condition must hold on three pixels in a row to
            // count as an edge.
            s_maps.AddDefaultDescription("", Str.This_is_the_number_of_consecutive_pixels_for_which_the_edge_gradient_condition_must_be_met_.Dflt);

            const ParameterLib.DisplayableParameter.ShowStates instanceVisibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", instanceVisibility);

            // Pulls in the LimitedNumber member entries after the instance ones are set.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            #region Reverse name lookup dictionary setup

            // Runs after merging, so inherited reference names can be looked up in reverse too.
            foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
            }

            #endregion Reverse name lookup dictionary setup
        }

        #endregion Setup

        #region Copying

        PARCOMPANION_EdgeThickness Misc.Copying.ICopyable<PARCOMPANION_EdgeThickness>.getCopy()
        {
            return new PARCOMPANION_EdgeThickness(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_EdgeThickness>)this).getCopy();
        }

        #endregion Copying
    }
}
