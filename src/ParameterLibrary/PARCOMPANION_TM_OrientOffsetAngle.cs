/*
 * Supplies the property editor with the metadata for the orientation offset angle parameter. The
 * static constructor fills one shared Maps instance once: display name, help text, default
 * visibility and the change-log flag, all under a single instance name. It then merges the limit
 * entries from LimitedNumber_Companion and builds the reverse name lookup. Each instance exposes
 * the shared maps through _Maps, and both getCopy methods go through the copy constructor.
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
    /// <summary>
    /// Companion for the orientation offset angle; the description says a positive value adds a
    /// clockwise offset.
    /// </summary>
    public class PARCOMPANION_TM_OrientOffsetAngle : LimitedNumber_Companion, ICopyable<PARCOMPANION_TM_OrientOffsetAngle>
    {
        /// <summary>
        /// Every map entry this type adds is keyed by this one name.
        /// </summary>
        private const string s_name_INSTANCE = "" ;

        /// <summary>
        /// This is shared by all instances and filled only in the static constructor; readonly
        /// fixes the reference, not its contents.
        /// </summary>
        protected static readonly Maps s_maps ;
        protected override Maps _Maps { get { return s_maps ; } }

        static PARCOMPANION_TM_OrientOffsetAngle()
        {
            s_maps = new Maps() ;

            // This is added first, so the final loop maps RESID.INSTANCE back to this name.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, RESID.INSTANCE ) ;

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Offset_Angle.Dflt) ;
            s_maps.AddDefaultDescription(s_name_INSTANCE,Str.This_lets_you_set_a_different_orientation_for_the_result_of_this_inspection_from_the_relative_orientation_.between_inspected_image_and_template_Use_a_posive_value_to_add_a_clockwise_offset_.Dflt ) ;
            // The parameter is shown by default.
            ParameterLib.DisplayableParameter.ShowStates dVis_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter ;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE,dVis_INSTANCE);

            // Edits to this angle are recorded in the change log.
            s_maps.showInChangeLog.Add(s_name_INSTANCE) ;

            // Limit entries from LimitedNumber_Companion are merged into the same maps.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps) ;

            // Built last so the reverse lookup includes the merged base entries.
            foreach( KeyValuePair<string,string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value,kvp.Key) ;
        }

        public PARCOMPANION_TM_OrientOffsetAngle(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot)
        {
        }

        public PARCOMPANION_TM_OrientOffsetAngle(PARCOMPANION_TM_OrientOffsetAngle src)
            :base(src)
        {
        }

        public PARCOMPANION_TM_OrientOffsetAngle()
        {
        }

        #region ICopyable<TypeOfThis> Members

        PARCOMPANION_TM_OrientOffsetAngle ICopyable<PARCOMPANION_TM_OrientOffsetAngle>.getCopy()
        {
            return new PARCOMPANION_TM_OrientOffsetAngle(this) ;
        }
        /// <summary>
        /// The non-generic copy delegates to the typed one, so both return a copy-constructed
        /// instance.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_TM_OrientOffsetAngle>)this).getCopy() ; }

        #endregion
    }

}
