namespace ParameterLibrary
{
    using InspectionManagerLib.Limits;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using Selmerix.Localization;
    using System.Collections.Generic;
    using global::ParameterLibrary;

    /// <summary>
    /// Describes the edge averaging size: the number of pixels whose gray shades are averaged
    /// before edges are detected.
    /// </summary>
    public class PARCOMPANION_EdgeKernel : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_EdgeKernel>
    {
        private new const string s_name_INSTANCE = "";

        #region PropertyDescriptionCompanion skeleton

        /// <summary>
        /// Kept separate so that the Edge Size label does not replace LimitedNumber's own instance
        /// label.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Constructs a new instance to describe the provided instance-level property info. It will want to have its Companion descendants
        /// created and registered with the Companion system.
        /// </summary>
        public PARCOMPANION_EdgeKernel(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Construct a deep copy of the source companion. Must also copy each of the child companions and add them to the map.
        /// </summary>
        public PARCOMPANION_EdgeKernel(PARCOMPANION_EdgeKernel src) : base(src) { }

        /// <summary>
        /// For creating a companion meant only to have its name form lookups performed on it. This companion cannot be used for any additional
        /// purposes.
        /// </summary>
        public PARCOMPANION_EdgeKernel() { }

        #endregion PropertyDescriptionCompanion skeleton

        #region Setup

        static PARCOMPANION_EdgeKernel()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Edge_Size.Dflt);

            // Larger values smooth out small noise such as speckles, as the help text says.
            s_maps.AddDefaultDescription("", Str.The_grayshade_of_this_number_of_pixels_is_averaged_together_into_a_single_grayshade_Increase_this_size_.to_reduce_the_effect_of_small_noise_such_as_speckles_.Dflt);

            const ParameterLib.DisplayableParameter.ShowStates instanceVisibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", instanceVisibility);

            // Must follow the instance entries and precede the reverse lookup, so inherited
            // members are covered in both directions.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            #region Reverse name lookup dictionary setup

            // Adding a key twice here throws inside the type initializer, and every later use of
            // this type then fails.
            foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
            }

            #endregion Reverse name lookup dictionary setup
        }

        #endregion Setup

        #region Copying

        PARCOMPANION_EdgeKernel Misc.Copying.ICopyable<PARCOMPANION_EdgeKernel>.getCopy()
        {
            return new PARCOMPANION_EdgeKernel(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_EdgeKernel>)this).getCopy();
        }

        #endregion Copying
    }
}
