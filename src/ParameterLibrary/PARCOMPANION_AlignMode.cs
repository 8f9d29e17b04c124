/*
 * Describes the AlignMode enum for the property editor: its display name, description, visibility
 * rule, refresh-on-edit flag and enum defaults. All of these are keyed by the empty name, which
 * stands for the whole value. The static constructor fills one shared Maps table and registers
 * this companion with Provider for that enum type. Instances hold no state of their own: _Maps and
 * DescribesType return the static fields, and copies go through the base copy constructor.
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



    // This companion supports AlignMode_PAR.

    public class PARCOMPANION_AlignMode : ParameterLibrary.ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_AlignMode>
    {

        #region Localization related

        /// <summary>
        /// The empty name is the key for the whole value.
        /// </summary>
        private const string s_name_INSTANCE = "";
		

        /// <summary>
        /// Shared by every instance. It is filled once in the static constructor and read only
        /// through _Maps.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;

        #endregion

        protected override Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }



        /// <summary>
        /// Set in the static constructor to the AlignMode enum type and returned by DescribesType.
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
        public PARCOMPANION_AlignMode(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        public PARCOMPANION_AlignMode(PARCOMPANION_AlignMode src) : base(src) { }

        /// <summary>
        /// Default constructor for PARCOMPANION_AlignMode.
        /// </summary>
        public PARCOMPANION_AlignMode() { }


        /// <summary>
        /// Runs once before the type is first used, so the maps are complete before any instance
        /// reads them through _Maps.
        /// </summary>
        static PARCOMPANION_AlignMode()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();


            s_describesType = typeof(InspectionUpdateCommands.AlignMode);

            // Links the AlignMode enum type to this companion type in Provider.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_AlignMode));



            // Developer note: The following could be modified to use a table for ease of modification.
            // ------------------------------------------------------------------------

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Arc_Alignment.Dflt);

            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.This_is_the_alignment_method_for_the_arc_region_.Dflt);

            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);

            // Editing the align mode triggers a visibility refresh for dependent parameters.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(InspectionUpdateCommands.AlignMode));




            // ------------------------------------------------------------------------

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                // Builds the reverse lookup from the forward map, turning "" to "INSTANCE" into
                // "INSTANCE" to "". It has to run after every referenceNameFromPropertyName entry
                // is added, or later entries would be missing from the reverse map.
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }



        }


        #region ICopyable members

        /// <summary>
        /// The copy is made through the copy constructor, which passes src on to the base class.
        /// </summary>
        PARCOMPANION_AlignMode Misc.Copying.ICopyable<PARCOMPANION_AlignMode>.getCopy()
        {
            return new PARCOMPANION_AlignMode(this);
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            // The non-generic copy goes through the generic one, so both return the same kind of
            // copy.
            return ((Misc.Copying.ICopyable<PARCOMPANION_AlignMode>)this).getCopy();
        }

        #endregion

    }


}
