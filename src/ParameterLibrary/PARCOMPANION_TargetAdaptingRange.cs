/*
 * Describes the target adaptation range, a limited number, to the property display layer. One
 * static Maps table, built in the static constructor and shared by all instances, holds the
 * s_name_INSTANCE entry with reference name "INSTANCE", a localized display name and description,
 * and a show-by-default rule. The LimitedNumber_Companion base maps are merged in next, and only
 * after that is the reverse lookup from reference name to property name filled. Copies are made
 * through the copy constructor via the ICopyable pair.
 */
using System.Runtime.CompilerServices;
using InspectionManagerLib.Limits;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_TargetAdaptingRange : LimitedNumber_Companion, ICopyable<PARCOMPANION_TargetAdaptingRange>
    {
        #region Strings

        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Being static readonly, the table is built exactly once, before the class is first used.
        /// </summary>
        protected static readonly Maps s_maps;

        #endregion

        protected override Maps _Maps => s_maps;

        #region Constructors

        public PARCOMPANION_TargetAdaptingRange(PropertyItem prop, bool isRoot) : base(prop, isRoot)
        {
        }
        public PARCOMPANION_TargetAdaptingRange(PARCOMPANION_TargetAdaptingRange src) : base(src)
        {
        }
        public PARCOMPANION_TargetAdaptingRange()
        {
        }

        #endregion

        #region static

        static PARCOMPANION_TargetAdaptingRange()
        {
            s_maps = new Maps();

            //PROPERTY NAMES
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            //DEFAULT DISPLAY NAMES
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Adaptation_Range.Dflt);
            //DEFAULT DESCRIPTION
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.When_the_target_is_set_to_auto_minus_adapt_this_gives_the_bounds_within_which_it_can_adjust_itself_Increasing_.this_value_increases_accuracy_at_a_high_cost_to_speed_.Dflt);
            //DEFAULT VISIBILITY
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);



            //INCLUDE THE BASE

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);


            //Build property name map
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                // Must stay after AddFromBase; moving it earlier would leave the merged base names
                // without reverse entries.
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }

        }

        #endregion

        #region Copying

        PARCOMPANION_TargetAdaptingRange ICopyable<PARCOMPANION_TargetAdaptingRange>.getCopy()
        {
            // Passes this to the copy constructor, which hands it to the base. The class declares
            // no fields of its own to copy.
            return new PARCOMPANION_TargetAdaptingRange(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TargetAdaptingRange>)this).getCopy();
        }

        #endregion
    }
}
