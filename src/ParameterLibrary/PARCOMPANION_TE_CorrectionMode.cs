/*
 * Describes the parameter that holds a TE_CorrectionMode enum value. The static constructor runs
 * once. It records the enum type, registers this companion for that type with the companion
 * provider, and then fills the map table with the reference name, the localized name and
 * description, initial-setup visibility, the refresh-on-change flag and the enum's value defaults.
 * DescribesType reports the enum to callers. Instances add no state, and copies come from the copy
 * constructor.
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
    public class PARCOMPANION_TE_CorrectionMode : ParameterCompanionBase, ICopyable<PARCOMPANION_TE_CorrectionMode>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Set in the static constructor before the registration that uses it, and exposed through
        /// DescribesType.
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

        public PARCOMPANION_TE_CorrectionMode(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        public PARCOMPANION_TE_CorrectionMode(PARCOMPANION_TE_CorrectionMode src)
            : base(src)
        {
        }
        public PARCOMPANION_TE_CorrectionMode()
        {
        }
        #region static: constructor

        /// <summary>
        /// A static constructor runs only when the type is first accessed. The provider therefore
        /// learns of this companion only after something creates an instance or touches a static
        /// member.
        /// </summary>
        static PARCOMPANION_TE_CorrectionMode()
        {
            s_maps = new CompanionBase.Maps();

            // This must be assigned before the registration call, because that call receives it.
            s_describesType = typeof(TE_CorrectionMode);

            // Register it with the provider
            CompanionBase.Provider.RegisterDescribedType(
                s_describesType,
                typeof(PARCOMPANION_TE_CorrectionMode));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Correction_Mode.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Selects_additional_processing_when_differences_between_image_and_template_are_determined_.TemplateDifference);
            // This companion uses initial-setup visibility instead of the normal show state that
            // most companions here use.
            DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.InitialSetupParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState);

            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Adds per-value defaults for the enum under the instance key. Like every other entry,
            // this comes before the reverse map is built.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(TE_CorrectionMode));

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #endregion
        #region ICopyable<PARCOMPANION_TE_CorrectionMode> Members

        PARCOMPANION_TE_CorrectionMode ICopyable<PARCOMPANION_TE_CorrectionMode>.getCopy()
        {
            return new PARCOMPANION_TE_CorrectionMode(this);
        }

        #endregion
        #region ICopyable Members

        /// <summary>
        /// Delegates to the typed copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TE_CorrectionMode>)this).getCopy();
        }

        #endregion
    }
}
