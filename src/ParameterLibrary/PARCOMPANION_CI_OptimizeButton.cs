/*
 * Gives display metadata for a button-valued parameter labelled as optimizing settings. The static
 * constructor fills a shared Maps table for one entry with a name and a show-parameter rule. It
 * also adds a description telling the user to place good and bad part images in the left and right
 * data sets before clicking. The entry is marked for a visibility refresh when modified. Instances
 * read the shared table through _Maps and are copied through the copy constructor.
 */
using System.Collections.Generic;
using Misc;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib;
using Misc.Reflection;
using ParameterLib;
using Misc.Copying ;

namespace ParameterLibrary
{
    public class PARCOMPANION_CI_OptimizeButton : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_CI_OptimizeButton>
    {
        private const string s_name_INSTANCE = "" ;

        protected static readonly Maps s_maps ;
        protected override Maps _Maps { get { return s_maps ; } }

        static PARCOMPANION_CI_OptimizeButton()
        {
            s_maps = new Maps() ;

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, RESID.INSTANCE ) ;

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Optimize_Settings.Dflt) ;
            string desc = Msg.S(Str.The_parameters_adjusted_by_optimization_are_highlighted_.Dflt).ToTranslatedString() ;
            s_maps.AddDefaultDescription(s_name_INSTANCE,Str.Place_images_of_good_and_bad_parts_respectively_into_the_left_and_right_data_set_respectively_then_click_.to_automatically_determine_the_best_parameter_values_.Dflt ) ;

            ParameterLib.DisplayableParameter.ShowStates dVis_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter ;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE,dVis_INSTANCE);

            // Flags the entry so that a change to it asks for a visibility refresh of the
            // displayed parameters.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE) ;

            foreach( KeyValuePair<string,string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value,kvp.Key) ;
        }

        public PARCOMPANION_CI_OptimizeButton(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot)
        {
        }

        public PARCOMPANION_CI_OptimizeButton( PARCOMPANION_CI_OptimizeButton src)
            :base(src)
        {
        }

        public PARCOMPANION_CI_OptimizeButton()
        {
        }

        #region ICopyable<TypeOfThis> Members

        PARCOMPANION_CI_OptimizeButton ICopyable<PARCOMPANION_CI_OptimizeButton>.getCopy()
        {
            return new PARCOMPANION_CI_OptimizeButton(this) ;
        }
        /// <summary>
        /// The untyped copy delegates to the typed one, so both return the same kind of new
        /// instance, built by the copy constructor.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CI_OptimizeButton>)this).getCopy() ; }

        #endregion
    }

}
