/*
 * Describes the parameter that holds a TemplateEnhancementMode enum value. The static constructor
 * runs once. It records the enum type and registers this companion for it with the provider. It
 * then fills the map table with the reference name, the localized name and description, normal
 * visibility, the refresh-on-change flag and the enum's value defaults. DescribesType reports the
 * enum, and copies are made through the copy constructor.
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
    public class PARCOMPANION_TE_Mode : ParameterCompanionBase, ICopyable<PARCOMPANION_TE_Mode>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Assigned once in the static constructor and returned by DescribesType.
        /// </summary>
        private static readonly Type s_describesType;
        /// <summary>
        /// Base lookups read this type's map table through this override.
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

        public PARCOMPANION_TE_Mode(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        public PARCOMPANION_TE_Mode(PARCOMPANION_TE_Mode src)
            : base(src)
        {
        }
        public PARCOMPANION_TE_Mode()
        {
        }
        #region static: constructor

        /// <summary>
        /// A static constructor runs on first access to the type, so the provider registration
        /// happens only once the type is first used.
        /// </summary>
        static PARCOMPANION_TE_Mode()
        {
            s_maps = new CompanionBase.Maps();

            // This must be set before the registration call that passes it.
            s_describesType = typeof(TemplateEnhancementMode);

            // Register it with the provider
            CompanionBase.Provider.RegisterDescribedType(
                s_describesType,
                typeof(PARCOMPANION_TE_Mode));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Difference_Mode.TemplateDifference);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Selects_how_pixel_values_are_determined_from_the_differences_between_pixel_values_at_the_same_location_.in_inspected_and_template_image_.TemplateDifference);
            // Unlike the correction-mode and deviation-type companions, this parameter uses the
            // normal show state.
            DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState);

            // A change of mode asks for a new visibility pass.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Registers the enum's value defaults under the instance key. This happens before the
            // reverse map is built, like every other entry.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(TemplateEnhancementMode));

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #endregion
        #region ICopyable<PARCOMPANION_TE_Mode> Members

        PARCOMPANION_TE_Mode ICopyable<PARCOMPANION_TE_Mode>.getCopy()
        {
            return new PARCOMPANION_TE_Mode(this);
        }

        #endregion
        #region ICopyable Members

        /// <summary>
        /// Delegates to the typed copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TE_Mode>)this).getCopy();
        }

        #endregion
    }
}
