namespace ParameterLibrary
{
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using Selmerix.Localization;
    using System.Collections.Generic;
    using global::ParameterLibrary;

    /// <summary>
    /// Ring region shown with its own top-level label and help text. The X, Y, inner radius and
    /// thickness members come from RingROI2_Companion through AddFromBase.
    /// </summary>
    public class PARCOMPANION_Ring : RingROI2_Companion, Misc.Copying.ICopyable<PARCOMPANION_Ring>
    {
        private new const string s_name_INSTANCE = "";

        #region PropertyDescriptionCompanion skeleton

        /// <summary>
        /// Hides the base maps so that adding "" entries here does not clash with the identical
        /// keys already in RingROI2_Companion's table.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Constructs a new instance to describe the provided instance-level property info. It will want to have its Companion descendants
        /// created and registered with the Companion system.
        /// </summary>
        public PARCOMPANION_Ring(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Construct a deep copy of the source companion. Must also copy each of the child companions and add them to the map.
        /// </summary>
        public PARCOMPANION_Ring(PARCOMPANION_Ring src) : base(src) { }

        /// <summary>
        /// For creating a companion meant only to have its name form lookups performed on it. This companion cannot be used for any additional
        /// purposes.
        /// </summary>
        public PARCOMPANION_Ring() { }

        #endregion PropertyDescriptionCompanion skeleton

        #region Setup

        static PARCOMPANION_Ring()
        {
            s_maps = new CompanionBase.Maps();

            // The instance entries are added before the base maps are merged. Whether AddFromBase
            // skips or overwrites the existing "" keys is decided by that method.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Term.Ring.Dflt);

            s_maps.AddDefaultDescription("", Str.This_defines_a_region_of_two_concentric_circles_.Dflt);

            const ParameterLib.DisplayableParameter.ShowStates instanceVisibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", instanceVisibility);

            // Touching RingROI2_Companion.s_maps forces the base static constructor to run first.
            // That also registers RingROI2 with the Provider, if it has not run already.
            s_maps.AddFromBase(RingROI2_Companion.s_maps);

            #region Reverse name lookup dictionary setup

            // The reverse map is filled after merging, so reference names such as "Thickness" from
            // the base are findable here too.
            foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
            }

            #endregion Reverse name lookup dictionary setup
        }

        #endregion Setup

        #region Copying

        PARCOMPANION_Ring Misc.Copying.ICopyable<PARCOMPANION_Ring>.getCopy()
        {
            return new PARCOMPANION_Ring(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_Ring>)this).getCopy();
        }

        #endregion Copying
    }
}
