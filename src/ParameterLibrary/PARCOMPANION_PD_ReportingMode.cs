/*
 * Describes the PD_ReportMode enum parameter to the companion system. The static constructor
 * records PD_ReportMode as the described type and registers this class for it with
 * CompanionBase.Provider. It then fills the shared Maps with the display name, description, an
 * initial-setup visibility rule, a visibility-refresh flag and enum defaults. Unlike the
 * limited-number companions, it derives from ParameterCompanionBase and merges no base maps before
 * building the reverse name lookup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

using static RemoteClassLib.InspectionUpdateCommands;

using ParameterLib;

using Misc.Copying;

namespace ParameterLibrary
    {
    public class PARCOMPANION_PD_ReportingMode : ParameterCompanionBase, ICopyable<PARCOMPANION_PD_ReportingMode>
        {
        const string s_name_INSTANCE = "";

        protected static readonly Maps s_maps;
        /// <summary>
        /// Set once in the static constructor; DescribesType returns it for every instance.
        /// </summary>
        private static readonly Type s_describesType;

        protected override Maps _Maps { get { return s_maps; } }
        public override Type DescribesType { get { return s_describesType; } }

        public PARCOMPANION_PD_ReportingMode(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_PD_ReportingMode(PARCOMPANION_PD_ReportingMode src) : base(src) { }
        public PARCOMPANION_PD_ReportingMode() : base() { }

        static PARCOMPANION_PD_ReportingMode()
            {
            s_maps = new Maps();
            s_describesType = typeof(PD_ReportMode);
            // A static constructor runs only when the type is first used, so this registration
            // exists only after something has touched this class.
            CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_PD_ReportingMode));

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Selmerix.Localization.Str.Applied_Results.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Selmerix.Localization.Str.Selects_what_to_do_with_the_results_of_this_inspection_.Dflt);
            s_maps.defaultVisibilityRuleFromName[s_name_INSTANCE] = DisplayableParameter.ShowStates.InitialSetupParameter;
            // Changing this value asks the display code to recompute which parameters are visible.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Adds the enum-derived defaults for PD_ReportMode under the same instance key.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(PD_ReportMode));

			// Builds the reverse lookup from the entries added above; no AddFromBase call comes
			// first, so it holds only this class's own entries.
			foreach(KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
				{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
				}

            }

        PARCOMPANION_PD_ReportingMode ICopyable<PARCOMPANION_PD_ReportingMode>.getCopy()
            {
            return new PARCOMPANION_PD_ReportingMode(this);
            }

        /// <summary>
        /// Delegates to the generic copy, so both copy paths return a new instance from the copy
        /// constructor.
        /// </summary>
        object ICopyable.getCopy_()
            {
            return ((ICopyable<PARCOMPANION_PD_ReportingMode>)this).getCopy();
            }

		}

    }
