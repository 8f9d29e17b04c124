// PARCOMPANION_CD_ColorDotValue.cs
namespace ParameterLibrary
{
    using System;

    using Misc.Copying;
    using Misc.Reflection;
    using Misc.PropertyDescriptionCompanion;

    using Selmerix.Localization;

    using InspectionManagerLib;
    using RemoteClassLib;
    using InspectionManagerLib.Limits;

    


    /// <summary>
    /// Companion supplying metadata for a LimitedNumber_Companion-based parameter. Its entries sit
    /// under the empty path, with the inherited limit entries merged in afterwards.
    /// </summary>
    public class PARCOMPANION_CD_ColorDotValue : 
        InspectionManagerLib.Limits.LimitedNumber_Companion,
        ICopyable<PARCOMPANION_CD_ColorDotValue>
    {
        /// <summary>
        /// Same value as the empty key used throughout the static constructor.
        /// </summary>
        const string s_name_INSTANCE = "";

        /// <summary>
        /// One table per class, built once by the static constructor and read through _Maps by
        /// every instance.
        /// </summary>
        protected static readonly   Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        /// <summary>
        /// Overriding _Maps points base-class lookups at this class's table rather than the
        /// inherited one.
        /// </summary>
        protected override          Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;
        //---------------------------------------------------------
        // Construction:
        public PARCOMPANION_CD_ColorDotValue(Misc.Reflection.PropertyItem prop, bool isRoot) :
            base(prop, isRoot)
        { }
        /// <summary>
        /// Copy constructor used by getCopy. It adds nothing beyond what the base constructor
        /// copies.
        /// </summary>
        public PARCOMPANION_CD_ColorDotValue(PARCOMPANION_CD_ColorDotValue src) :
            base(src)
        { }
        public PARCOMPANION_CD_ColorDotValue() : base() { }
        //---------------------------------------------------------
        // Static Construction:
        static PARCOMPANION_CD_ColorDotValue()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            
            // Takes the Correlation entry of Str.Digital_Value instead of a Dflt entry.
            s_maps.AddDefaultDisplayName(
                "",
                Str.Digital_Value.Correlation.ToStrID()
                );

            s_maps.AddDefaultDescription(
                "",
                Str.Indicates_the_numeric_correlation_value_reported_to_external_digital_devices_for_this_color_dot_pattern_.Dflt.ToStrID()
                );

            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);

            // Marks the empty path for the change log. Of all the companions in these files, only
            // this one adds to showInChangeLog.
            s_maps.showInChangeLog.Add("");

            // Brings in the LimitedNumber_Companion entries after the local ones are set up.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Fills propertyNameFromReferenceName as the inverse of referenceNameFromPropertyName.
            // It has to come after AddFromBase so that inherited pairs are inverted too.
            foreach (var pair in s_maps.referenceNameFromPropertyName) 
            { 
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #region ICopyable Members
        PARCOMPANION_CD_ColorDotValue ICopyable<PARCOMPANION_CD_ColorDotValue>.getCopy()
        {
            // Returns a new companion made from this one by the copy constructor.
            return new PARCOMPANION_CD_ColorDotValue(this);
        }
        object ICopyable.getCopy_()
        {
            // The untyped copy routes through the typed getCopy.
            return ((ICopyable<PARCOMPANION_CD_ColorDotValue>)this).getCopy();
        }
        #endregion
    }
}
