/*
 * Supplies the display name, help text and visibility rule for a histogram bin-count setting. A
 * static constructor builds one set of maps that every instance shares. It merges in the entries
 * of LimitedNumber_Companion and then derives the lookup from reference name back to property
 * name. _Maps hands that shared set to the base class. Both copy interfaces produce a new instance
 * through the copy constructor.
 */
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using ParameterLib;
using Misc;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;

namespace ParameterLibrary
{
    /// <summary>
    /// Description companion for the histogram bin count.
    /// </summary>
    public class PARCOMPANION_DistributionSamples : LimitedNumber_Companion,
        ICopyable<PARCOMPANION_DistributionSamples>
    {
        /// <summary>
        /// Key under which every entry this class adds to s_maps is stored, tied to the reference
        /// name INSTANCE.
        /// </summary>
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        static PARCOMPANION_DistributionSamples()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Bin_Count.Histogram);
            // The help text warns that the actual number of bins may differ from the value
            // entered.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.This_is_essentially_the_number_of_bins_the_histogram_is_divided_into_Some_constraints_apply_that_this_.number_may_not_exactly_match_the_number_of_bins_);
            // Unlike the bandpass-limit companions, which use InitialSetupParameter, this setting
            // is shown with ShowParameter.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // The merge comes before the reverse-map loop so that the inherited LimitedNumber
            // entries get reverse lookups too.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);
            foreach( var vp in s_maps.referenceNameFromPropertyName ) {
                s_maps.propertyNameFromReferenceName.Add(vp.Value, vp.Key);
            }
        }
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_DistributionSamples(PropertyItem prop, bool isRoot)
		:	base(prop, isRoot)
		{
		}
        public PARCOMPANION_DistributionSamples(PARCOMPANION_DistributionSamples src)
            : base(src)
        {
        }
        public PARCOMPANION_DistributionSamples() { }



        #region ICopyable<PARCOMPANION_DistributionSamples> Members

        PARCOMPANION_DistributionSamples ICopyable<PARCOMPANION_DistributionSamples>.getCopy()
        {
            return new PARCOMPANION_DistributionSamples(this);
        }
        /// <summary>
        /// The non-generic copy defers to the generic one, so both paths return an instance built
        /// by the copy constructor.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_DistributionSamples>)this).getCopy();
        }

        #endregion
    }
}
