/*
 * Supplies property-grid metadata for a limited-number parameter through a static map, filled once
 * and shared by all instances. The map holds the parameter's reference name, localized default
 * display name and description, and default visibility, merged with the LimitedNumber_Companion
 * maps. The class keeps no per-instance state of its own, so instances differ only in what the
 * base class holds.
 */
using System.Windows.Forms;

using Misc;
using Misc.Copying;
using Misc.GUI;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;

using PSerialization;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;

using Selmerix.Localization;

using ParameterLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_Arc_StopAngle_deg : LimitedNumber_Companion,
                                                     ICopyable<PARCOMPANION_Arc_StopAngle_deg>
    {

        #region GENERIC COMPANION Support
        #region Reference Names

        private const string s_name_INSTANCE = "";



        #endregion

        #region Maps support



        /// <summary>
        /// Shared by all instances and returned by _Maps.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();




        #endregion

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }






        #endregion GENERIC COMPANION SUPPORT





        #region Constructors

        public PARCOMPANION_Arc_StopAngle_deg(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {

        }


        public PARCOMPANION_Arc_StopAngle_deg(PARCOMPANION_Arc_StopAngle_deg src)
            : base(src)
        {
        }

        public PARCOMPANION_Arc_StopAngle_deg()
        {

        }

        static PARCOMPANION_Arc_StopAngle_deg()
        {

            // COMMON records
            //INSTANCE
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // PROPERTY NAMED SETTINGS


            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Stop_Angle.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.This_is_the_Stop_angle_in_degrees_of_the_arc_segment_.Dflt);
            var defVis = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defVis);
            // Base entries are merged only after this class's own instance entries have been
            // added.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // initialize PropertyRefs
            foreach (var l in s_maps.referenceNameFromPropertyName)
            {
                // Built after the merge, so the reverse lookup covers every forward entry present
                // at this point.
                s_maps.propertyNameFromReferenceName.Add(l.Value, l.Key);
            }
        }

        #endregion



        #region ICopyable

        PARCOMPANION_Arc_StopAngle_deg ICopyable<PARCOMPANION_Arc_StopAngle_deg>.getCopy()
        {
            // The copy constructor adds nothing, so the copy is whatever the base copy constructor
            // produces.
            return new PARCOMPANION_Arc_StopAngle_deg(this);

        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_Arc_StopAngle_deg>)this).getCopy();
        }

        #endregion
    }

}
