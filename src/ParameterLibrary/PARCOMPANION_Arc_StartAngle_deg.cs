/*
 * Property-description companion for an arc start angle in degrees, built on
 * LimitedNumber_Companion. Its static constructor fills this class's own Maps instance with a
 * display name, a description and a visibility rule under one key. It then merges in the base
 * companion's maps and builds the reverse name map last.
 */
namespace ParameterLibrary
{
using System.Collections.Generic;
using RemoteClassLib;
using Misc.PropertyDescriptionCompanion;
using Selmerix.Localization;
using DisplayableParameter=ParameterLib.DisplayableParameter;
using Misc;
using Misc.Attributes;
using InspectionManagerLib.Limits;



    public class PARCOMPANION_Arc_StartAngle_deg : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_Arc_StartAngle_deg>
    {

        #region Localization related

        /// <summary>
        /// The single key under which this companion's entries are stored.
        /// </summary>
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// This class's own map set, separate from LimitedNumber_Companion.s_maps, which is merged
        /// in by the static constructor.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        #endregion //Localization.


        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        /// <summary>
        /// Casting constructor.
        /// </summary>
        public PARCOMPANION_Arc_StartAngle_deg(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Copy constructor used by getCopy.
        /// </summary>
        public PARCOMPANION_Arc_StartAngle_deg(PARCOMPANION_Arc_StartAngle_deg src) : base(src) { }

        /// <summary>
        /// Default constructor for PARCOMPANION_Arc_StartAngle_deg.
        /// </summary>
        public PARCOMPANION_Arc_StartAngle_deg() { }


        static PARCOMPANION_Arc_StartAngle_deg()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();


            // Developer note: The following could be modified to use a table for ease of modification.
            // ------------------------------------------------------------------------

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Start_Angle.Dflt);
              
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.This_is_the_start_angle_in_degrees_of_the_arc_segment_.Dflt);
               
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);



            // Merges the base companion's entries after this class's own entries have been added,
            // so the limited-number descriptions are available through this companion's maps as
            // well.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);



            // ------------------------------------------------------------------------

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                // Placed after the merge so the reverse map covers every forward entry, including
                // any brought in from the base.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }



        }


        #region ICopyable members

        /// <summary>
        /// Explicit interface copy through the copy constructor. getCopy_ delegates to it.
        /// </summary>
        PARCOMPANION_Arc_StartAngle_deg Misc.Copying.ICopyable<PARCOMPANION_Arc_StartAngle_deg>.getCopy()
        {
            return new PARCOMPANION_Arc_StartAngle_deg(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_Arc_StartAngle_deg>)this).getCopy();
        }

        #endregion
    }
}
