/*
 * Supplies display metadata for an angular segment count that is held as a limited number. The
 * static constructor builds a shared Maps table for a single entry with an arc-labelled name, a
 * two-message description and a show-parameter rule. It then merges in the maps of the limits
 * companion. Instances share that table through _Maps and are copied through the copy constructor.
 */
using System.Collections.Generic;
using Misc;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib;
using Misc.Reflection;
using ParameterLib;
using InspectionManagerLib.Limits;
using Misc.Copying ;

namespace ParameterLibrary
{
    public class PARCOMPANION_CI_AngularSegmentCount : LimitedNumber_Companion, ICopyable<PARCOMPANION_CI_AngularSegmentCount>
    {
        private const string s_name_INSTANCE = "" ;

        protected static readonly Maps s_maps ;
        protected override Maps _Maps { get { return s_maps ; } }

        static PARCOMPANION_CI_AngularSegmentCount()
        {
            s_maps = new Maps() ;

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, RESID.INSTANCE ) ;

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Segment_Count.Arc) ;
            // The description is built as a list of messages, so each sentence stays a separate
            // translatable part. The first message formats a translated direction symbol into its
            // text.
            var desc = new MsgSList() ;
            desc.Add( Msg.S( Str.Determines_how_many_segments_the_region_is_subdivided_into_along_the_R0_minus_direction_.Dflt,
                             Msg.Symbol (Str.DIRECTION_S_.Dflt) )) ;
            desc.Add( Msg.S( Str.Decreasing_this_number_leads_to_larger_segments_which_favors_the_detection_of_clusters_and_suppresses_.the_detection_of_isolated_defects_features_The_acceptable_size_is_compared_to_the_size_found_within_a_.pair_of_adjacent_segments_so_the_acceptable_size_needs_to_be_adjusted_together_with_this_parameter_.Dflt)) ;
            s_maps.AddDefaultDescription(s_name_INSTANCE,desc ) ;

            ParameterLib.DisplayableParameter.ShowStates dVis_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter ;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE,dVis_INSTANCE);

            // Merged after this class's own entries and before the inversion loop, so anything it
            // adds to referenceNameFromPropertyName also reaches the reverse lookup.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps) ;

            // Builds the reverse lookup from the forward map, so any new entry must be added above
            // this loop to be included.
            foreach( KeyValuePair<string,string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value,kvp.Key) ;
        }

        public PARCOMPANION_CI_AngularSegmentCount(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot)
        {
        }

        public PARCOMPANION_CI_AngularSegmentCount(PARCOMPANION_CI_AngularSegmentCount src)
            :base(src)
        {
        }

        public PARCOMPANION_CI_AngularSegmentCount()
        {
        }

        #region ICopyable<TypeOfThis> Members

        PARCOMPANION_CI_AngularSegmentCount ICopyable<PARCOMPANION_CI_AngularSegmentCount>.getCopy()
        {
            return new PARCOMPANION_CI_AngularSegmentCount(this) ;
        }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CI_AngularSegmentCount>)this).getCopy() ; }

        #endregion
    }

}
