/*
 * Describes the CalibrationMode enum to the parameter display system. A static constructor
 * registers this companion for that type and fills one shared static map set, so every instance
 * answers from the same data. The single entry is keyed by the empty name with reference name
 * "INSTANCE". It has a default display name and description and the ShowParameter default
 * visibility rule, and its visibility, name and description are refreshed whenever it changes.
 * Copies go through the copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_CalibrationMode : ParameterCompanionBase, ICopyable<PARCOMPANION_CalibrationMode>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps = new CompanionBase.Maps();
        private static readonly Type s_describesType = typeof(RemoteClassLib.InspectionUpdateCommands.CalibrationMode);

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        public override Type DescribesType { get { return s_describesType; } }

        public PARCOMPANION_CalibrationMode(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_CalibrationMode(PARCOMPANION_CalibrationMode src)
            : base(src)
        {
        }

        public PARCOMPANION_CalibrationMode() : base()
        {
        }



        /// <summary>
        /// Runs once before the type is first used. The reverse name map is built last from
        /// whatever the forward map then holds, so any new entry must be added before that loop.
        /// </summary>
        static PARCOMPANION_CalibrationMode()
        {
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_CalibrationMode));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Calibration_Mode.PixelCalibration);

            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Where_do_you_want_to_get_the_calibration_settings_from_.Dflt);

            s_maps.defaultVisibilityRuleFromName[s_name_INSTANCE] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
            s_maps.requiresDisplayNameRefreshOnModified.Add(s_name_INSTANCE);
            s_maps.requiresDescriptionRefreshOnModified.Add(s_name_INSTANCE);

            // Set default readonlyStateProviders and displayNameProviders for enum types
            //
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.CalibrationMode));

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        /// <summary>
        /// Both copy interfaces end in the copy constructor, which copies through the base class.
        /// </summary>
        PARCOMPANION_CalibrationMode ICopyable<PARCOMPANION_CalibrationMode>.getCopy()
        {
            return new PARCOMPANION_CalibrationMode(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_CalibrationMode>)this).getCopy();
        }
    }
}
