/*
 * Describes the parameter that holds a TE_DeviationType enum value. The static constructor runs
 * once. It records the enum type and registers this companion for it with the provider. It then
 * fills the map table with the reference name, the localized name, a description that embeds one
 * enum value's display name, initial-setup visibility, the refresh-on-change flag and the enum's
 * value defaults. Instances hold no state of their own, and copies are made through the copy
 * constructor.
 */
using System;
using System.Collections.Generic;
using Misc.Copying;
using Misc.Enumerations;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    public class PARCOMPANION_TE_DeviationType : ParameterCompanionBase, ICopyable<PARCOMPANION_TE_DeviationType>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Holds the described enum type. It is assigned once in the static constructor and
        /// returned by DescribesType.
        /// </summary>
        private static readonly Type s_describesType;
        /// <summary>
        /// Points base lookups at this type's table.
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

        public PARCOMPANION_TE_DeviationType(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }
        public PARCOMPANION_TE_DeviationType(PARCOMPANION_TE_DeviationType src)
            : base(src)
        {
        }
        public PARCOMPANION_TE_DeviationType()
        {
        }
        #region static: constructor

        /// <summary>
        /// Runs once, on first access to the type, so the provider registration below waits until
        /// then.
        /// </summary>
        static PARCOMPANION_TE_DeviationType()
        {
            s_maps = new CompanionBase.Maps();

            // Assigned before the registration call, which passes it on.
            s_describesType = typeof(TE_DeviationType);

            // Register it with the provider
            CompanionBase.Provider.RegisterDescribedType(
                s_describesType,
                typeof(PARCOMPANION_TE_DeviationType));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Deviation_Measure.TemplateDifference);
            // The description is a message with one argument, the display name of
            // MaximumAbsoluteAmplitude from EnumGUITools. The text therefore shows that value's
            // localized name instead of a fixed word.
            s_maps.AddDefaultDescription(s_name_INSTANCE, new RecursiveMsgList()
            {
                Msg.S(Str.Leave_this_at_the_default_value_R0_unless_instructed_by_Selmerix_.Parameter, EnumGUITools.GetDisplayName(TE_DeviationType.MaximumAbsoluteAmplitude)),
            });
            // This parameter gets initial-setup visibility instead of the normal show state.
            DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.InitialSetupParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState);

            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Registers the enum's value defaults under the instance key before the reverse map is
            // built.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(TE_DeviationType));

            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }
        #endregion
        #region ICopyable<PARCOMPANION_TE_DeviationType> Members

        PARCOMPANION_TE_DeviationType ICopyable<PARCOMPANION_TE_DeviationType>.getCopy()
        {
            return new PARCOMPANION_TE_DeviationType(this);
        }

        #endregion
        #region ICopyable Members

        /// <summary>
        /// Delegates to the typed copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_TE_DeviationType>)this).getCopy();
        }

        #endregion
    }
}
