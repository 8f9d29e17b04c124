using System;
using OurPropertyDescriptions = Misc.PropertyDescriptionCompanion.CompanionBase.Maps;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using InspectionManagerLib.Limits; 
using Selmerix.Localization;
using RemoteClassLib;
using System.Diagnostics.Contracts;
using Misc;
using System.ComponentModel;
using Misc.Reflection;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Copying;


namespace ParameterLibrary
{
    /// <summary>
    /// Companion that gives the centerline-mode enum its display name, description and visibility
    /// in the property grid.
    /// </summary>
    public class PARCOMPANION_CenterlineMode : ParameterCompanionBase, ICopyable<PARCOMPANION_CenterlineMode>
    {
        #region Constructors
        public PARCOMPANION_CenterlineMode(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop,isRoot) { }
        public PARCOMPANION_CenterlineMode(PARCOMPANION_CenterlineMode src) : base(src) { }
        public PARCOMPANION_CenterlineMode() : base() { }
        #endregion

        #region Companion Maps

        // ------- start of companion maps ---------

        #region property names
        private const string s_name_INSTANCE = "";
        #endregion //property names
            
        #region OurPropertyDescriptions
        protected static readonly CompanionBase.Maps s_maps;
        #endregion //Data

        protected override OurPropertyDescriptions _Maps { get { return s_maps; } }
        #endregion //Companion Maps
        
        #region Type Description
        private static readonly System.Type s_describesType;
        public override System.Type DescribesType { get { return s_describesType; } }
        #endregion

        #region Static Constructor (defines maps)
        /// <summary>
        /// The static constructor runs once per type. It builds the shared maps and registers this
        /// companion as the describer of CL_CenterlineMode before any instance reads _Maps.
        /// </summary>
        static PARCOMPANION_CenterlineMode()
        {
            s_maps = new OurPropertyDescriptions();

            s_describesType = typeof(CL_CenterlineMode);
            // Registration is keyed by the described type, so a second companion for
            // CL_CenterlineMode would compete for the same entry.
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_CenterlineMode));


            // The empty property name addresses the described value itself rather than a
            // sub-property, and is reported under the reference name "INSTANCE".
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Applied_Results.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Selects_what_to_do_with_the_results_of_this_inspection_.Dflt);
            CompanionBase.s_maps.AddDefaultVisibility(s_maps, s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Changing the mode can show or hide other parameters, so the grid must recompute
            // visibility after each edit.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Enum defaults are taken from CL_CenterlineMode, so adding an enum member needs no
            // change here.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(CL_CenterlineMode));



            // This must run last, after every entry has been added, so the reference map sees the
            // complete set.
            OurPropertyDescriptions.AddPropertyToReferenceMap(s_maps);
        }
        #endregion
        #region ICopyable

        PARCOMPANION_CenterlineMode ICopyable<PARCOMPANION_CenterlineMode>.getCopy() { return new PARCOMPANION_CenterlineMode(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CenterlineMode>)this).getCopy(); }

        #endregion // ICopyable

    }
}
