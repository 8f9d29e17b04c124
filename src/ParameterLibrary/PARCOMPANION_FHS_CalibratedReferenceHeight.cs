// PARCOMPANION_FHS_CalibratedReferenceHeight.cs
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
    /// Companion for a LimitedNumber_Companion-based parameter. Its description is created
    /// differently from the other companions here: as a message with an argument, not as a bare
    /// string ID.
    /// </summary>
    public class PARCOMPANION_FHS_CalibratedReferenceHeight : 
        InspectionManagerLib.Limits.LimitedNumber_Companion,
        ICopyable<PARCOMPANION_FHS_CalibratedReferenceHeight>
    {
        /// <summary>
        /// Same empty string as the key used in the static constructor.
        /// </summary>
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Static table shared by all instances. Because it is readonly, only the static
        /// constructor assigns it.
        /// </summary>
        protected static readonly   Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        /// <summary>
        /// Makes base-class lookups through _Maps use this class's table.
        /// </summary>
        protected override          Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;
        //---------------------------------------------------------
        // Construction:
        public PARCOMPANION_FHS_CalibratedReferenceHeight(Misc.Reflection.PropertyItem prop, bool isRoot) :
            base(prop, isRoot)
        { }
        /// <summary>
        /// Copy constructor used by getCopy. It copies nothing itself.
        /// </summary>
        public PARCOMPANION_FHS_CalibratedReferenceHeight(PARCOMPANION_FHS_CalibratedReferenceHeight src) :
            base(src)
        { }
        public PARCOMPANION_FHS_CalibratedReferenceHeight() : base() { }
        //---------------------------------------------------------
        // Static Construction:
        static PARCOMPANION_FHS_CalibratedReferenceHeight()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            // Pairs the empty property path with the reference name "INSTANCE".
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            
            s_maps.AddDefaultDisplayName(
                "",
                Str.Distance_to_Bottle_Bottom.Dflt.ToStrID()
                );

            // The description is built with ToMsg(-1) and then ToLocalizableMsg, so -1 is passed
            // as the message argument. The other companions here pass ToStrID instead.
            s_maps.AddDefaultDescription(
                "",
                Str.Distance_between_reference_point_and_the_bottom_of_the_bottle_allows_reporting_the_fill_height_with_respect_.to_the_bottom_of_the_bottle_A_value_of_R0_turns_this_option_off_.Dflt.ToMsg(-1).ToLocalizableMsg()
                );

            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            
            // The LimitedNumber_Companion entries are added after this type's own.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // Inverts referenceNameFromPropertyName into propertyNameFromReferenceName. This runs
            // after AddFromBase so that base pairs are included, and a reference name repeated
            // across pairs would collide here.
            foreach (var pair in s_maps.referenceNameFromPropertyName) 
            { 
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #region ICopyable Members
        PARCOMPANION_FHS_CalibratedReferenceHeight ICopyable<PARCOMPANION_FHS_CalibratedReferenceHeight>.getCopy()
        {
            // Returns a new companion copied from this one.
            return new PARCOMPANION_FHS_CalibratedReferenceHeight(this);
        }
        object ICopyable.getCopy_()
        {
            // Routes the untyped copy through the typed one.
            return ((ICopyable<PARCOMPANION_FHS_CalibratedReferenceHeight>)this).getCopy();
        }
        #endregion
    }
}
