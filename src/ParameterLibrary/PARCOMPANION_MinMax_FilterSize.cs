/*
 * Describes PAR_MinMax_FilterSize as a LimitedNumber_Companion. The static constructor first fills
 * this class's own map with a display name, description and visibility rule, then pulls in the
 * entries of LimitedNumber_Companion's map, and the base reads the result through _Maps. Unlike
 * the enum companions, it adds no visibility-refresh entry.
 */
using Misc.PropertyDescriptionCompanion;
namespace ParameterLibrary
{
    using InspectionManagerLib.Limits;
    using PdBase = Misc.PropertyDescriptionCompanion.CompanionBase;
    using System.Collections.Generic;
    using Misc.Reflection;
    using ParameterLib;
   
    /// <summary>
    /// A number with a minimum and maximum
    /// </summary>
    [CompanionInfo(typeof(PAR_MinMax_FilterSize), false)]
    public class PARCOMPANION_MinMax_FilterSize : LimitedNumber_Companion,  Misc.Copying.ICopyable<PARCOMPANION_MinMax_FilterSize>, Misc.Copying.ICopyable
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// This class's own map, which hides the inherited field. The base map stays separate and
        /// is merged in below.
        /// </summary>
        protected static readonly new PdBase.Maps s_maps = new PdBase.Maps();
        protected override PdBase.Maps _Maps { get {  return s_maps; } }


        public PARCOMPANION_MinMax_FilterSize(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_MinMax_FilterSize(PARCOMPANION_MinMax_FilterSize src) : base(src) { }
        public PARCOMPANION_MinMax_FilterSize() : base() { }
        static PARCOMPANION_MinMax_FilterSize()
        {
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Selmerix.Localization.Str.Growth_Rate.GrowDarkLightAreas);
            s_maps.AddDefaultDescription("", Selmerix.Localization.Str.Increase_this_value_to_grow_the_areas_more_.Dflt);
            DisplayableParameter.ShowStates defaultVisibility;
            defaultVisibility = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", defaultVisibility);

            // The base entries are merged after this class's own entries. Because s_maps is hidden
            // here, the base map has to be named through its class.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            

            // add the renamed ones.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                // This comes after AddFromBase, so any renames the merge brings in are inverted as
                // well.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }


        PARCOMPANION_MinMax_FilterSize Misc.Copying.ICopyable<PARCOMPANION_MinMax_FilterSize>.getCopy()
        {
            return new PARCOMPANION_MinMax_FilterSize(this);
        }
        object Misc.Copying.ICopyable.getCopy_()
        {
            // The non-generic copy goes through the typed copy constructor.
            return ((Misc.Copying.ICopyable<PARCOMPANION_MinMax_FilterSize>)this).getCopy();
        }
    }

}
