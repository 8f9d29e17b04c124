// PARCOMPANION_CD_FeatureSize.cs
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
    /// Companion holding metadata for a Range_Companion-based parameter. Its own display name,
    /// description and visibility sit under the empty path.
    /// </summary>
    public class PARCOMPANION_CD_FeatureSize : 
        InspectionManagerLib.Limits.Range_Companion,
        ICopyable<PARCOMPANION_CD_FeatureSize>
    {
        /// <summary>
        /// Holds the empty string that the static constructor uses as its key.
        /// </summary>
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Built once per class in the static constructor and shared by every instance.
        /// </summary>
        protected static readonly   Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        /// <summary>
        /// Gives base-class code this type's table whenever it asks for _Maps.
        /// </summary>
        protected override          Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;
        //---------------------------------------------------------
        // Construction:
        public PARCOMPANION_CD_FeatureSize(Misc.Reflection.PropertyItem prop, bool isRoot) :
            base(prop, isRoot)
        { }
        /// <summary>
        /// Copy constructor used by getCopy. Only the base constructor copies state.
        /// </summary>
        public PARCOMPANION_CD_FeatureSize(PARCOMPANION_CD_FeatureSize src) :
            base(src)
        { }
        public PARCOMPANION_CD_FeatureSize() : base() { }
        //---------------------------------------------------------
        // Static Construction:
        static PARCOMPANION_CD_FeatureSize()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            
            // Uses the ColorDotParameter entry of Str.Single_Dot_Area rather than a Dflt entry.
            s_maps.AddDefaultDisplayName(
                "",
                Str.Single_Dot_Area.ColorDotParameter.ToStrID()
                );

            s_maps.AddDefaultDescription(
                "",
                Str.The_range_of_sizes_for_individual_dots_Groups_of_connected_pixels_that_are_outside_this_range_are_not_.considered_to_be_dots_.Dflt.ToStrID()
                );

            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            
            // Inherited Range_Companion entries are merged in after the local ones.
            s_maps.AddFromBase(InspectionManagerLib.Limits.Range_Companion.s_maps);

            // The reverse map is filled last so it includes every pair added above, base ones
            // included. Two property names mapped to the same reference name would collide here.
            foreach (var pair in s_maps.referenceNameFromPropertyName) 
            { 
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #region ICopyable Members
        PARCOMPANION_CD_FeatureSize ICopyable<PARCOMPANION_CD_FeatureSize>.getCopy()
        {
            // Creates a new companion copied from this one.
            return new PARCOMPANION_CD_FeatureSize(this);
        }
        object ICopyable.getCopy_()
        {
            // The untyped copy simply calls the typed one.
            return ((ICopyable<PARCOMPANION_CD_FeatureSize>)this).getCopy();
        }
        #endregion
    }
}
