/*
 * Describes one limited-number parameter to the shared companion code: its display name,
 * description, visibility rule and reference name. A static constructor fills one Maps object that
 * every instance shares. It then merges in the maps of LimitedNumber_Companion and derives the
 * reverse name lookup. Base-class code reaches that object through _Maps, and copies go through
 * the copy constructor.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix.Localization;

using RemoteClassLib;
using InspectionManagerLib.Limits;
using InspectionManagerLib;
using ParameterLib;

using Misc.Copying;


namespace ParameterLibrary
    {
    public class PARCOMPANION_PD_DefectSensitivity_SD : LimitedNumber_Companion, ICopyable<PARCOMPANION_PD_DefectSensitivity_SD>
        {
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Hides the base class's static of the same name, so this type keeps its own maps; the
        /// base's maps are reached explicitly as LimitedNumber_Companion.s_maps further down.
        /// </summary>
        protected static readonly Maps s_maps;

        protected override Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_PD_DefectSensitivity_SD(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_PD_DefectSensitivity_SD(PARCOMPANION_PD_DefectSensitivity_SD src) : base(src) { }
        public PARCOMPANION_PD_DefectSensitivity_SD() : base() { }

        static PARCOMPANION_PD_DefectSensitivity_SD()
            {
            s_maps = new Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

			// The name and description are string literals here rather than members of the
			// localization Str class used by the neighbouring companions.
			s_maps.AddDefaultDisplayName( s_name_INSTANCE, "`Defect Sensitivity");
			s_maps.AddDefaultDescription( s_name_INSTANCE, "`Define the sensitivity used to detect defects.  This is essentially the number of standard deviations from nominal.");
			s_maps.defaultVisibilityRuleFromName[s_name_INSTANCE] = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;

            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Runs last so the reverse map covers every entry added above, including any brought
            // in by AddFromBase.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
                {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
                }
            }

        PARCOMPANION_PD_DefectSensitivity_SD ICopyable<PARCOMPANION_PD_DefectSensitivity_SD>.getCopy()
            {
            return new PARCOMPANION_PD_DefectSensitivity_SD(this);
            }

        /// <summary>
        /// Delegates to the generic copy, so both copy paths return a new instance from the copy
        /// constructor.
        /// </summary>
        object ICopyable.getCopy_()
            {
            return ((ICopyable<PARCOMPANION_PD_DefectSensitivity_SD>)this).getCopy();
            }

        }
    }
