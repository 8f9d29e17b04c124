/*
 * Describes the AR_CreationMode parameter for display. A static constructor fills one shared Maps
 * table for a single entry with a display name, a description, a show-parameter visibility rule
 * and the enum defaults. It also registers this companion with the provider as the describer of
 * AR_CreationMode. Every instance reads that shared table through _Maps, so all per-instance state
 * stays in the base class. Both getCopy forms produce copies through the copy constructor.
 */
using System;
using System.Collections.Generic;
using Misc;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using InspectionManagerLib;
using Misc.Reflection;
using ParameterLib;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Copying ;

namespace ParameterLibrary
{
    public class PARCOMPANION_AR_CreationMode : ParameterCompanionBase, ICopyable<PARCOMPANION_AR_CreationMode>
    {
        private const string s_name_INSTANCE = "" ;

        protected static readonly Maps s_maps ;
        protected override Maps _Maps { get { return s_maps ; } }

        static PARCOMPANION_AR_CreationMode()
        {
            s_maps = new Maps() ;

            s_describesType = typeof(AR_CreationMode) ;
            // The provider links the described type to this companion type. s_describesType must
            // be assigned before this call, and the static constructor runs this only once.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_AR_CreationMode )) ;

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, RESID.INSTANCE ) ;

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Creation_Mode.Region) ;
            s_maps.AddDefaultDescription(s_name_INSTANCE,Str.Do_you_want_to_have_your_region_adapt_to_every_part_or_be_learned_once_.Dflt ) ;

            ParameterLib.DisplayableParameter.ShowStates dVis_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter ;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE,dVis_INSTANCE);

            // Listed so that a change to this value is flagged as needing a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE) ;

            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(AR_CreationMode)) ;

            // Runs last so that the reverse lookup, from reference name to property name, covers
            // every entry added above it.
            foreach( KeyValuePair<string,string> kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value,kvp.Key) ;
        }

        public override System.Type DescribesType { get { return s_describesType ; } }
        private static readonly System.Type   s_describesType       ;

        public PARCOMPANION_AR_CreationMode(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot)
        {
        }

        public PARCOMPANION_AR_CreationMode(PARCOMPANION_AR_CreationMode src)
            :base(src)
        {
        }

        public PARCOMPANION_AR_CreationMode()
        {
        }

        #region ICopyable<TypeOfThis> Members

        PARCOMPANION_AR_CreationMode ICopyable<PARCOMPANION_AR_CreationMode>.getCopy()
        {
            return new PARCOMPANION_AR_CreationMode(this) ;
        }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_AR_CreationMode>)this).getCopy() ; }

        #endregion
    }
}
