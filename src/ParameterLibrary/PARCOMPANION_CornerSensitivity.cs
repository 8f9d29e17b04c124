/*
 * Supplies display metadata for a corner sensitivity value handled as a limited number. The static
 * constructor fills one shared Maps table with a name and a show-parameter rule. Its description
 * says that a larger value needs a larger deviation from a straight line before a corner is
 * detected. The table also receives the entries of the limits companion's maps. Instances share
 * the table through _Maps and are copied through the copy constructor.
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
    public class PARCOMPANION_CornerSensitivity : LimitedNumber_Companion, ICopyable<PARCOMPANION_CornerSensitivity>
    {
        private const string s_name_INSTANCE = "" ;

        protected static readonly Maps s_maps ;
        protected override Maps _Maps { get { return s_maps ; } }

        static PARCOMPANION_CornerSensitivity()
        {
            s_maps = new Maps() ;

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, RESID.INSTANCE ) ;

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Corner_Desensitization.Dflt) ;
            s_maps.AddDefaultDescription(s_name_INSTANCE,Str.The_larger_this_value_the_larger_the_deviation_from_a_straight_line_must_be_to_be_detected_as_a_corner_.This_is_used_to_prevent_the_detection_of_false_corners_.Dflt ) ;

            ParameterLib.DisplayableParameter.ShowStates dVis_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter ;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE,dVis_INSTANCE);

            // Keep this before the inversion loop so that the reverse lookup includes whatever it
            // contributes to referenceNameFromPropertyName.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps) ;

            foreach( KeyValuePair<string,string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value,kvp.Key) ;
        }

        public PARCOMPANION_CornerSensitivity(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot)
        {
        }

        public PARCOMPANION_CornerSensitivity(PARCOMPANION_CornerSensitivity src)
            :base(src)
        {
        }

        public PARCOMPANION_CornerSensitivity()
        {
        }

        #region ICopyable<TypeOfThis> Members

        /// <summary>
        /// Returns a new companion built from this one by the copy constructor, which hands
        /// everything to the base class.
        /// </summary>
        PARCOMPANION_CornerSensitivity ICopyable<PARCOMPANION_CornerSensitivity>.getCopy()
        {
            return new PARCOMPANION_CornerSensitivity(this) ;
        }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CornerSensitivity>)this).getCopy() ; }

        #endregion
    }

}
