/*
 * Describes a limited-number parameter for the centerline edge variance. The static constructor
 * fills this class's own Maps with the display name, localized description and an initial-setup
 * visibility rule, merges in the entries of LimitedNumber_Companion's maps, then builds the
 * reverse name lookup. The _Maps override lets the LimitedNumber_Companion base read this table,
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
    public class PARCOMPANION_LRR_CenterlineVariance : LimitedNumber_Companion, ICopyable<PARCOMPANION_LRR_CenterlineVariance>
    {
        #region Instance Members
        public PARCOMPANION_LRR_CenterlineVariance(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_LRR_CenterlineVariance(PARCOMPANION_LRR_CenterlineVariance src) : base(src) { }
        public PARCOMPANION_LRR_CenterlineVariance() : base() { }
        new protected static readonly Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }
        const string s_name_INSTANCE = "";
        #endregion // Instance Members

        #region Static Members
        static PARCOMPANION_LRR_CenterlineVariance()
        {
            // initialize our companion property maps _Maps
            s_maps = new Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Centerline_Variance.LinearHough);
            s_maps.AddDefaultDescription("", Str.The_allowed_variance_of_centerline_edge_positions_Smaller_values_are_more_restrictive_and_can_do_a_better_.job_at_eliminating_bad_points_but_not_always_.Dflt);
            // Uses InitialSetupParameter rather than the ShowParameter rule used by the
            // locking-ring companions.
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.InitialSetupParameter);
            // The base table is named explicitly because s_maps here hides it. Merging before the
            // reverse loop means any reference names it adds are reversed too.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            foreach (var kv in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kv.Value, kv.Key);
            }
        }
        #endregion // Static Members

        #region ICopyable<PARCOMPANION_LRR_CenterlineVariance> Members

        PARCOMPANION_LRR_CenterlineVariance ICopyable<PARCOMPANION_LRR_CenterlineVariance>.getCopy()
        {
            return new PARCOMPANION_LRR_CenterlineVariance(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_LRR_CenterlineVariance>)this).getCopy();
        }

        #endregion
    }
}
