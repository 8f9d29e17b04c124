/*
 * Property-description companion for the AR_CorrectionMode enum. All description data lives in one
 * static Maps instance shared by every instance of the class. The static constructor registers
 * this class with Provider as the describer of that enum type. It then fills the display name,
 * description, visibility rule, visibility-refresh flag and enum defaults under a single key, and
 * finally builds the reverse name map.
 */
namespace ParameterLibrary
{
using System;
using System.Collections.Generic;
using RemoteClassLib;
using Misc.PropertyDescriptionCompanion;
using Misc;
using Misc.Exceptions;
using Misc.Reflection;
using Selmerix.Localization;

using ParameterLib;



    // This companion supports INSTANCE of AR_CorrectionMode.

    public class PARCOMPANION_AR_RegionCorrection : ParameterLibrary.ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_AR_RegionCorrection>
    {

        #region Localization related

        /// <summary>
        /// The single key under which every map entry for the described value is stored.
        /// </summary>
        private const string s_name_INSTANCE = "";


        /// <summary>
        /// Filled once by the static constructor and returned by _Maps, so all instances read the
        /// same maps.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        #endregion


        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }


        /// <summary>
        /// The described type is fixed to InspectionUpdateCommands.AR_CorrectionMode in the static
        /// constructor.
        /// </summary>
        private static readonly System.Type s_describesType;

        public override System.Type DescribesType
        {
            get
            {
                return s_describesType;
            }
        }

        /// <summary>
        /// Casting constructor.
        /// </summary>
        public PARCOMPANION_AR_RegionCorrection(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Copy constructor used by getCopy.
        /// </summary>
        public PARCOMPANION_AR_RegionCorrection(PARCOMPANION_AR_RegionCorrection src) : base(src) { }

        /// <summary>
        /// Default constructor for PARCOMPANION_AR_RegionCorrection.
        /// </summary>
        public PARCOMPANION_AR_RegionCorrection() { }


        static PARCOMPANION_AR_RegionCorrection()
        {
            s_maps = new Maps();


            // The described type must be set before the RegisterDescribedType call below, which
            // passes it to Provider.
            s_describesType = typeof(InspectionUpdateCommands.AR_CorrectionMode);

            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_AR_RegionCorrection));


            // Developer note: The following could be modified to use a table for ease of modification.
            // --------------------------------------

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Correction_Mode.Region); 

            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Select_how_if_at_all_the_registration_results_should_be_corrected_.Dflt); 

            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter); 

            // Marks this value so that changing it triggers a visibility refresh, letting other
            // displayed parameters show or hide.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE); 

            // Adds default display entries taken from the AR_CorrectionMode enum type.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(InspectionUpdateCommands.AR_CorrectionMode)); 




			// --------------------------------------

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                // Runs after all forward entries are added so every property-name to
                // reference-name pair also gets its reverse entry.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }



        }


        #region ICopyable members

        /// <summary>
        /// Explicit interface copy through the copy constructor. getCopy_ delegates to it.
        /// </summary>
        PARCOMPANION_AR_RegionCorrection Misc.Copying.ICopyable<PARCOMPANION_AR_RegionCorrection>.getCopy()
        {
            return new PARCOMPANION_AR_RegionCorrection(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_AR_RegionCorrection>)this).getCopy();
        }

        #endregion

    }
}
