/*
 * Describes an enum-valued parameter whose values come from PD_RegionType. Unlike the simple-value
 * companions, it derives from ParameterCompanionBase and reports the type it describes through
 * DescribesType. Its static constructor registers the class with CompanionBase.Provider as the
 * companion for that enum type. The same constructor fills the shared map set with names,
 * description, visibility, a refresh flag and enum defaults, then builds the reverse name lookup,
 * and copies go through a constructor that accepts any CompanionBase.
 */
using ParameterLib;
using System;
using Misc;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_PD_RegionType : ParameterCompanionBase, Misc.Copying.ICopyable<PARCOMPANION_PD_RegionType>
    {
        #region Class static fields...
        
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;

        /// <summary>
        /// Enum type this companion describes; set once in the static constructor, before the
        /// provider registration that reads it.
        /// </summary>
        private static readonly Type s_describesType;

        #endregion Class static fields...

        #region Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        /// <summary>
        /// Returns the type recorded at static construction, so every instance reports the same
        /// one.
        /// </summary>
        public override Type DescribesType
        {
            get { return s_describesType; }
        }

        #endregion Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        public PARCOMPANION_PD_RegionType(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Accepts any CompanionBase, not only this class; getCopy passes the current instance.
        /// </summary>
        public PARCOMPANION_PD_RegionType(Misc.PropertyDescriptionCompanion.CompanionBase src) : base(src) { }

        public PARCOMPANION_PD_RegionType() {}

        #region Class Static Constructor

        static PARCOMPANION_PD_RegionType()
        {
        #region Basic Declarations...

            s_maps = new CompanionBase.Maps();

            // Must be assigned before the registration on the next line, which uses it.
            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.PD_RegionType);
            // Because this sits in the static constructor, the registration happens once, when the
            // class is first used, and not before.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_PD_RegionType));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Region Type");
            s_maps.AddDefaultDescription(s_name_INSTANCE, "`This defines which region type is to be used.");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // A change of region type is marked as needing a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            // Adds default entries derived from the PD_RegionType enum under the same key.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.PD_RegionType));

            // Last step, so the reverse lookup includes every forward entry.
            foreach (var pair in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);

        #endregion Basic Declarations...
        }

        #endregion Class Static Constructor

        #region ICopyable<PARCOMPANION_PD_RegionType>...

        PARCOMPANION_PD_RegionType Misc.Copying.ICopyable<PARCOMPANION_PD_RegionType>.getCopy()
        {
            return new PARCOMPANION_PD_RegionType(this);
        }

        #endregion ICopyable<PARCOMPANION_PD_RegionType>...

        #region ICopyable...

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((Misc.Copying.ICopyable<PARCOMPANION_PD_RegionType>)this).getCopy();
        }

        #endregion ICopyable...
    }
}
