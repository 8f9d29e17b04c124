/*
 * Describes the parameter that holds a TE_TemplateSource enum value. The static constructor runs
 * once. It records the enum type and registers this companion for it with the provider. It then
 * fills the map table with the reference name, the localized name, a description entry from
 * Msg.F_Empty, normal visibility, the refresh-on-change flag and the enum's value defaults.
 * Instances add no state, and copies come from the copy constructor.
 */
using System;
using System.Collections.Generic;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    public class PARCOMPANION_TE_TemplateSource : ParameterCompanionBase, ICopyable<PARCOMPANION_TE_TemplateSource>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Set once in the static constructor and reported by DescribesType.
        /// </summary>
        private static readonly Type s_describesType;
        /// <summary>
        /// Base lookups read this type's table through this override.
        /// </summary>
        protected override CompanionBase.Maps _Maps
        {
            get
            {
                return s_maps;
            }
        }

        public override Type DescribesType
        {
            get
            {
                return s_describesType;
            }
        }

        public PARCOMPANION_TE_TemplateSource(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        public PARCOMPANION_TE_TemplateSource(PARCOMPANION_TE_TemplateSource src)
            : base(src)
        {
        }
        public PARCOMPANION_TE_TemplateSource()
        {
        }
        #region static: constructor

        /// <summary>
        /// A static constructor runs on first access to the type, so this companion is registered
        /// with the provider only once the type is first used.
        /// </summary>
        static PARCOMPANION_TE_TemplateSource()
        {
            s_maps = new CompanionBase.Maps();

            // Assigned before the registration call, because that call receives it.
            s_describesType = typeof(TE_TemplateSource);

            // Register it with the provider
            CompanionBase.Provider.RegisterDescribedType(
                s_describesType,
                typeof(PARCOMPANION_TE_TemplateSource));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Template_Source.TemplateDifference);
            // The description comes from Msg.F_Empty instead of a localized string, but the
            // instance key still gets a description entry like the other keys.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Msg.F_Empty());
            DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState);

            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Adds the enum's value defaults under the instance key before the reverse map is
            // built.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(TE_TemplateSource));

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #endregion
        #region ICopyable<PARCOMPANION_TE_TemplateSource> Members

        PARCOMPANION_TE_TemplateSource ICopyable<PARCOMPANION_TE_TemplateSource>.getCopy()
        {
            return new PARCOMPANION_TE_TemplateSource(this);
        }

        #endregion
        #region ICopyable Members

        /// <summary>
        /// Delegates to the typed copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TE_TemplateSource>)this).getCopy();
        }

        #endregion
    }
}
