// PARCOMPANION_FHS_FillRatioLightFoam.cs
namespace ParameterLibrary
{
    using Misc.Copying;
    using Misc.Reflection;
    using Misc.PropertyDescriptionCompanion;

    using Selmerix.Localization;

    /// <summary>
    /// Companion holding metadata for a parameter based on LimitedNumber_Companion. Its own entries
    /// use the empty path, and the inherited limit entries are merged in afterwards.
    /// </summary>
    public class PARCOMPANION_FHS_FillRatioLightFoam : 
        InspectionManagerLib.Limits.LimitedNumber_Companion,
        ICopyable<PARCOMPANION_FHS_FillRatioLightFoam>
    {
        /// <summary>
        /// Holds the same empty string the static constructor uses as its key.
        /// </summary>
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Shared across instances and assigned only by the static constructor.
        /// </summary>
        protected static readonly   Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        /// <summary>
        /// Points base-class reads of _Maps at this class's table.
        /// </summary>
        protected override          Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;
        //---------------------------------------------------------
        // Construction:
        public PARCOMPANION_FHS_FillRatioLightFoam(Misc.Reflection.PropertyItem prop, bool isRoot) :
            base(prop, isRoot)
        { }
        /// <summary>
        /// Copy constructor used by getCopy. All copying happens in the base constructor.
        /// </summary>
        public PARCOMPANION_FHS_FillRatioLightFoam(PARCOMPANION_FHS_FillRatioLightFoam src) :
            base(src)
        { }
        public PARCOMPANION_FHS_FillRatioLightFoam() : base() { }
        //---------------------------------------------------------
        // Static Construction:
        static PARCOMPANION_FHS_FillRatioLightFoam()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            // Gives the empty property path the reference name "INSTANCE".
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            
            // Both display strings come from FillHeight entries of Str rather than Dflt entries.
            s_maps.AddDefaultDisplayName(
                "",
                Str.Light_Foam_Fill_Ratio.FillHeight.ToStrID()
                );

            s_maps.AddDefaultDescription(
                "",
                Str.This_is_the_percentage_or_ratio_of_foam_to_liquid_.FillHeight.ToStrID()
                );

            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);

            // Merges the LimitedNumber_Companion table after the local entries.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

            // The reverse map is filled last so that inherited pairs are covered too. Two property
            // names sharing one reference name would collide here.
            foreach (var pair in s_maps.referenceNameFromPropertyName) 
            { 
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #region ICopyable Members
        PARCOMPANION_FHS_FillRatioLightFoam ICopyable<PARCOMPANION_FHS_FillRatioLightFoam>.getCopy()
        {
            // Returns a fresh companion copied from this one.
            return new PARCOMPANION_FHS_FillRatioLightFoam(this);
        }
        object ICopyable.getCopy_()
        {
            // Delegates to the typed copy.
            return ((ICopyable<PARCOMPANION_FHS_FillRatioLightFoam>)this).getCopy();
        }
        #endregion
    }
}
