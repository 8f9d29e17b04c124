namespace ParameterLibrary
{
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using Selmerix.Localization;
    using System.Collections.Generic;
    using global::ParameterLibrary;

    /// <summary>
    /// Describes a boolean switch for subpixel edge location. It merges no base maps, so only the
    /// instance entry exists.
    /// </summary>
    public class PARCOMPANION_Edge_UseSubpixel : Companion_SimpleValue<bool>, Misc.Copying.ICopyable<PARCOMPANION_Edge_UseSubpixel>
    {
        private new const string s_name_INSTANCE = "";

        #region PropertyDescriptionCompanion skeleton

        /// <summary>
        /// Own map table; Companion_SimpleValue&lt;bool&gt; maps are deliberately not merged into
        /// it.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Constructs a new instance to describe the provided instance-level property info. It will want to have its Companion descendants
        /// created and registered with the Companion system.
        /// </summary>
        public PARCOMPANION_Edge_UseSubpixel(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Construct a deep copy of the source companion. Must also copy each of the child companions and add them to the map.
        /// </summary>
        public PARCOMPANION_Edge_UseSubpixel(PARCOMPANION_Edge_UseSubpixel src) : base(src) { }

        /// <summary>
        /// For creating a companion meant only to have its name form lookups performed on it. This companion cannot be used for any additional
        /// purposes.
        /// </summary>
        public PARCOMPANION_Edge_UseSubpixel() { }

        #endregion PropertyDescriptionCompanion skeleton

        #region Setup

        static PARCOMPANION_Edge_UseSubpixel()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Use_Subpixel.Dflt);

            s_maps.AddDefaultDescription("", Str.Locates_edges_with_a_finer_granularity_than_1_pixel_Increases_accuracy_at_the_cost_of_speed_.Dflt);

            const ParameterLib.DisplayableParameter.ShowStates instanceVisibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", instanceVisibility);

            // Toggling this value makes the grid re-evaluate visibility, so other parameters whose
            // visibility depends on it can appear or hide.
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            #region Reverse name lookup dictionary setup

            // Here the reverse map holds only "INSTANCE" to "", because no base or child entries
            // were merged.
            foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
            }

            #endregion Reverse name lookup dictionary setup
        }

        #endregion Setup

        #region Copying

        /// <summary>
        /// The copy shares the static maps, so only per-instance state from the base copy
        /// constructor is duplicated.
        /// </summary>
        PARCOMPANION_Edge_UseSubpixel Misc.Copying.ICopyable<PARCOMPANION_Edge_UseSubpixel>.getCopy()
        {
            return new PARCOMPANION_Edge_UseSubpixel(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_Edge_UseSubpixel>)this).getCopy();
        }

        #endregion Copying
    }
}
