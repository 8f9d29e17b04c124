/*
 * Describes a boolean switch for linear Hough centerline fitting, backed by
 * Companion_SimpleValue<bool>. The static constructor gives the instance entry a localized display
 * name and description, a ShowParameter rule and a visibility-refresh flag, then builds the
 * reverse name map; it merges no base-class entries. _Maps exposes the table to the base class,
 * and the ICopyable members copy through the copy constructor.
 */
using Selmerix;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using ParameterLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_LRR_UseLinearHough : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_LRR_UseLinearHough>
    {
        #region Instance Members
        public PARCOMPANION_LRR_UseLinearHough(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_LRR_UseLinearHough(PARCOMPANION_LRR_UseLinearHough src) : base(src) { }
        public PARCOMPANION_LRR_UseLinearHough() : base() { }
        /// <summary>
        /// Hides the inherited s_maps. Being static readonly and assigned only in the static
        /// constructor, the table is built once and shared by all instances.
        /// </summary>
        new protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        const string s_name_INSTANCE = "";
        #endregion // Instance Members

        #region Static Members
        static PARCOMPANION_LRR_UseLinearHough()
        {
            // initialize our companion property maps _Maps
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Use_Linear_Hough.Dflt);
            s_maps.AddDefaultDescription("", Str.When_enabled_a_linear_Hough_algorithm_is_used_to_locate_the_best_line_fit_for_the_centerline_of_the_part_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            // Only the refresh flag is set here; unlike the color-extraction companion, this entry
            // is not added to isEnableParentProperty.
            s_maps.requiresVisibilityRefreshOnModified.Add("");
            foreach (var kv in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kv.Value, kv.Key);
            }
        }
        #endregion // Static Members
        
        #region ICopyable<PARCOMPANION_LRR_UseLinearHough> Members

        PARCOMPANION_LRR_UseLinearHough ICopyable<PARCOMPANION_LRR_UseLinearHough>.getCopy()
        {
            return new PARCOMPANION_LRR_UseLinearHough(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_LRR_UseLinearHough>)this).getCopy();
        }

        #endregion
    }
}
