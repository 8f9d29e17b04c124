namespace ParameterLibrary
{
    using InspectionManagerLib.Limits;
    using Misc.PropertyDescriptionCompanion;
    using Misc.Reflection;
    using Selmerix.Localization;
    using System.Collections.Generic;
    using global::ParameterLibrary;

    /// <summary>
    /// Describes how many times the primary shape repeats, as a limited number.
    /// </summary>
    public class PARCOMPANION_MultiPolygonCount : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_MultiPolygonCount>
    {
        private new const string s_name_INSTANCE = "";

        #region PropertyDescriptionCompanion skeleton

        /// <summary>
        /// Kept separate from the LimitedNumber_Companion maps, which other companions in this
        /// library also merge from.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Constructs a new instance to describe the provided instance-level property info. It will want to have its Companion descendants
        /// created and registered with the Companion system.
        /// </summary>
        public PARCOMPANION_MultiPolygonCount(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Construct a deep copy of the source companion. Must also copy each of the child companions and add them to the map.
        /// </summary>
        public PARCOMPANION_MultiPolygonCount(PARCOMPANION_MultiPolygonCount src) : base(src) { }

        /// <summary>
        /// For creating a companion meant only to have its name form lookups performed on it. This companion cannot be used for any additional
        /// purposes.
        /// </summary>
        public PARCOMPANION_MultiPolygonCount() { }

        #endregion PropertyDescriptionCompanion skeleton

        #region Setup

        static PARCOMPANION_MultiPolygonCount()
        {
            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            s_maps.AddDefaultDisplayName("", Str.Repeat_Count.Dflt);

            s_maps.AddDefaultDescription("", Str.The_number_of_times_the_primary_shape_repeats.Dflt);

            const ParameterLib.DisplayableParameter.ShowStates instanceVisibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", instanceVisibility);

            // Base entries are merged after the "INSTANCE" reference name is added. A clashing
            // reference name from the base would surface as a duplicate key in the loop below.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            #region Reverse name lookup dictionary setup

            // Inverts reference name to property name; the forward map must already be complete.
            foreach (KeyValuePair<string, string> item in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(item.Value, item.Key);
            }

            #endregion Reverse name lookup dictionary setup
        }

        #endregion Setup

        #region Copying

        PARCOMPANION_MultiPolygonCount Misc.Copying.ICopyable<PARCOMPANION_MultiPolygonCount>.getCopy()
        {
            return new PARCOMPANION_MultiPolygonCount(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_MultiPolygonCount>)this).getCopy();
        }

        #endregion Copying
    }
}
