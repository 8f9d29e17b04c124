/*
 * Supplies property-grid description companions for the two enums of a distance measurement,
 * DistanceSourceType and DistanceMeasureType. Each class's static constructor records the enum it
 * describes and registers that pairing with CompanionBase.Provider. It then fills a per-class
 * static Maps with a display name, description, visibility rule and per-value enum defaults under
 * s_name_INSTANCE, and builds the reverse reference-name lookup last. C# runs a static constructor
 * only when the class is first used, so the provider learns of a pairing only after that class has
 * been touched. Both copy interfaces end in the copy constructor.
 */
using Misc.PropertyDescriptionCompanion;
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using Misc.Copying;
using Misc.Collections;
using PropertyGridDescriptionCompanion;
using InspectionManagerLib;
using ParameterLib;
using InspectionManagerLib.Limits;

namespace ParameterLibrary
{
    public class PARCOMPANION_DI_SourceType : ParameterCompanionBase, ICopyable<PARCOMPANION_DI_SourceType>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        override protected Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;

        /// <summary>
        /// Set once in the static constructor and returned by DescribesType, so every instance
        /// reports the same enum type.
        /// </summary>
        private static readonly System.Type s_describesType;
        override public System.Type DescribesType => s_describesType;

        public PARCOMPANION_DI_SourceType(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_DI_SourceType(PARCOMPANION_DI_SourceType src) : base(src) { }
        public PARCOMPANION_DI_SourceType() { }
        static PARCOMPANION_DI_SourceType()
        {
            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.DistanceSourceType);
            // Links the enum type to this companion class in the provider; as part of the static
            // constructor this runs once per application domain.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_DI_SourceType));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Selmerix.Localization.Str.Source_Type.Distance);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Selmerix.Localization.Str.Selects_what_type_of_source_to_use_for_this_end_point_of_the_distance_vector_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter);
            // Listed so that a change to this value triggers a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            // Adds defaults for the members of the enum, stored under the same instance key as the
            // other entries.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.DistanceSourceType));

            // Runs after all entries are added so the reverse map covers each of them; each
            // reference name becomes a key and should appear only once.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }
        PARCOMPANION_DI_SourceType ICopyable<PARCOMPANION_DI_SourceType>.getCopy()
        {
            return new PARCOMPANION_DI_SourceType(this);
        }
        /// <summary>
        /// The untyped copy forwards to the typed one, so both paths build the copy through the
        /// copy constructor.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_DI_SourceType>)this).getCopy();
        }
    }

    /// <summary>
    /// Same pattern as PARCOMPANION_DI_SourceType, applied to DistanceMeasureType, with a different
    /// default visibility rule.
    /// </summary>
    public class PARCOMPANION_DI_DistanceMeasureType : ParameterCompanionBase, ICopyable<PARCOMPANION_DI_DistanceMeasureType>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();
        override protected Misc.PropertyDescriptionCompanion.CompanionBase.Maps _Maps => s_maps;

        private static readonly System.Type s_describesType;
        override public System.Type DescribesType => s_describesType;

        public PARCOMPANION_DI_DistanceMeasureType(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_DI_DistanceMeasureType(PARCOMPANION_DI_DistanceMeasureType src) : base(src) { }
        public PARCOMPANION_DI_DistanceMeasureType() { }
        static PARCOMPANION_DI_DistanceMeasureType()
        {
            s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.DistanceMeasureType);
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_DI_DistanceMeasureType));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Selmerix.Localization.Str.Location_Provider_Type.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Selmerix.Localization.Str.The_type_of_the_assigned_inspection_.ProviderType);
            // Unlike the source type, the default rule shows this value in a disabled state.
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameterDisabled);
            // Still listed for a visibility refresh on change, even though its default rule shows
            // it disabled.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.DistanceMeasureType));

            // Runs after all entries are added so the reverse map covers each of them.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }
        PARCOMPANION_DI_DistanceMeasureType ICopyable<PARCOMPANION_DI_DistanceMeasureType>.getCopy()
        {
            return new PARCOMPANION_DI_DistanceMeasureType(this);
        }
        /// <summary>
        /// The untyped copy forwards to the typed one, so both paths build the copy through the
        /// copy constructor.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_DI_DistanceMeasureType>)this).getCopy();
        }
    }
}
