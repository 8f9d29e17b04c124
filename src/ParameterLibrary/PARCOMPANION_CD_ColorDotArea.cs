// PARCOMPANION_CD_ColorDotArea.cs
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
    /// Companion holding display metadata for a parameter handled by RangeWithRetroSpec_Companion.
    /// Every entry it adds is keyed on the empty property path.
    /// </summary>
    public class PARCOMPANION_CD_ColorDotArea : 
        InspectionManagerLib.Limits.RangeWithRetroSpec_Companion,
        ICopyable<PARCOMPANION_CD_ColorDotArea>
    {
        /// <summary>
        /// Holds the same empty string that the static constructor uses as its key.
        /// </summary>
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Shared by every instance of this class. Being static readonly, it is assigned only in
        /// the static constructor, which the runtime runs once before the type is first used.
        /// </summary>
        protected static readonly   Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        /// <summary>
        /// Returning this class's own table means base-class code that reads _Maps gets these
        /// entries instead of the base table.
        /// </summary>
        protected override          Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;
        //---------------------------------------------------------
        // Construction:
        public PARCOMPANION_CD_ColorDotArea(Misc.Reflection.PropertyItem prop, bool isRoot) :
            base(prop, isRoot)
        { }
        /// <summary>
        /// Copy constructor behind getCopy. Copying any state is left entirely to the base
        /// constructor.
        /// </summary>
        public PARCOMPANION_CD_ColorDotArea(PARCOMPANION_CD_ColorDotArea src) :
            base(src)
        { }
        public PARCOMPANION_CD_ColorDotArea() : base() { }
        //---------------------------------------------------------
        // Static Construction:
        static PARCOMPANION_CD_ColorDotArea()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            // Pairs the empty property path with the reference name "INSTANCE". The display name,
            // description and visibility entries below reuse the same empty key.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            
            s_maps.AddDefaultDisplayName(
                "",
                Str.Total_Area.Dflt.ToStrID()
                );

            s_maps.AddDefaultDescription(
                "",
                Str.The_allowed_area_range_over_all_dots_in_this_color_dot_pattern_.Dflt.ToStrID()
                );

            s_maps.defaultVisibilityRuleFromName.Add("", ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            
            // Merges the base companion's table into s_maps after this type's own entries.
            s_maps.AddFromBase(InspectionManagerLib.Limits.RangeWithRetroSpec_Companion.s_maps);

            // Builds the reverse lookup last so it covers every pair present by then, including
            // any that AddFromBase contributed. Two property names sharing one reference name
            // would collide here.
            foreach (var pair in s_maps.referenceNameFromPropertyName) 
            { 
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #region ICopyable Members
        PARCOMPANION_CD_ColorDotArea ICopyable<PARCOMPANION_CD_ColorDotArea>.getCopy()
        {
            // Creates a fresh companion from this one through the copy constructor.
            return new PARCOMPANION_CD_ColorDotArea(this);
        }
        object ICopyable.getCopy_()
        {
            // Delegates to the typed copy, so both interface paths yield the same kind of object.
            return ((ICopyable<PARCOMPANION_CD_ColorDotArea>)this).getCopy();
        }
        #endregion
    }
}
