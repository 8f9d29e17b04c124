// PARCOMPANION_CD_FeatureSensitivity.cs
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
    /// Companion supplying metadata for a parameter based on Range_Companion. Its own entries use
    /// the empty path, and the Range_Companion entries are merged in after them.
    /// </summary>
    public class PARCOMPANION_CD_FeatureSensitivity : 
        InspectionManagerLib.Limits.Range_Companion,
        ICopyable<PARCOMPANION_CD_FeatureSensitivity>
    {
        /// <summary>
        /// Equal to the empty key that the static constructor passes to each map.
        /// </summary>
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Static table shared by all instances. Being readonly, it is set only in the static
        /// constructor.
        /// </summary>
        protected static readonly   Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        /// <summary>
        /// Because of this override, whatever the base reads through _Maps comes from this class's
        /// table.
        /// </summary>
        protected override          Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;
        //---------------------------------------------------------
        // Construction:
        public PARCOMPANION_CD_FeatureSensitivity(Misc.Reflection.PropertyItem prop, bool isRoot) :
            base(prop, isRoot)
        { }
        /// <summary>
        /// Copy constructor reached from getCopy. State copying happens only in the base
        /// constructor.
        /// </summary>
        public PARCOMPANION_CD_FeatureSensitivity(PARCOMPANION_CD_FeatureSensitivity src) :
            base(src)
        { }
        public PARCOMPANION_CD_FeatureSensitivity() : base() { }
        //---------------------------------------------------------
        // Static Construction:
        static PARCOMPANION_CD_FeatureSensitivity()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            // Maps the empty property path to the reference name "INSTANCE".
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            
            s_maps.AddDefaultDisplayName(
                "",
                Str.Dot_Gray_Range.Dflt.ToStrID()
                );

            s_maps.AddDefaultDescription(
                "",
                Str.A_pixel_s_gray_shade_must_fall_into_this_range_to_be_eligible_for_being_part_of_a_dot_.Dflt.ToStrID()
                );

            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            
            // Adds the Range_Companion entries once this type's own entries are in place.
            s_maps.AddFromBase(InspectionManagerLib.Limits.Range_Companion.s_maps);

            // Inverts the reference-name map after all additions, so lookups by reference name
            // also find pairs from the base. A reference name used twice would collide in this
            // step.
            foreach (var pair in s_maps.referenceNameFromPropertyName) 
            { 
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #region ICopyable Members
        PARCOMPANION_CD_FeatureSensitivity ICopyable<PARCOMPANION_CD_FeatureSensitivity>.getCopy()
        {
            // Produces a new companion from this one through the copy constructor.
            return new PARCOMPANION_CD_FeatureSensitivity(this);
        }
        object ICopyable.getCopy_()
        {
            // Forwards to the typed copy so both interfaces agree.
            return ((ICopyable<PARCOMPANION_CD_FeatureSensitivity>)this).getCopy();
        }
        #endregion
    }
}
