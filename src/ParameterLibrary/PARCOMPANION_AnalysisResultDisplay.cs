/*
 * Describes properties of type PM_OrientAnalysisSelected for the parameter grid. The static
 * constructor registers this companion as that type's describer. It then fills one Maps table,
 * shared by all instances through _Maps, for a single INSTANCE entry: its display name,
 * description, visibility and enum defaults. It also builds the reverse name map. Instances copy
 * through ICopyable using the copy constructor.
 */
using System;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Reflection;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary {

    public class PARCOMPANION_AnalysisResultDisplay : ParameterCompanionBase, ICopyable<PARCOMPANION_AnalysisResultDisplay> {

        private const string s_name_INSTANCE = CompanionBase.Instance;

        protected static readonly CompanionBase.Maps s_maps;
        private static readonly Type s_describesType;

        protected override CompanionBase.Maps _Maps {
            get { return s_maps; }
        }
        public override Type DescribesType {
            get { return s_describesType; }
        }

        public PARCOMPANION_AnalysisResultDisplay(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_AnalysisResultDisplay(PARCOMPANION_AnalysisResultDisplay src) : base(src) { }
        public PARCOMPANION_AnalysisResultDisplay() { }

        static PARCOMPANION_AnalysisResultDisplay() {
            s_maps = new CompanionBase.Maps();

            s_describesType = typeof(PM_OrientAnalysisSelected);
            Provider.RegisterDescribedType(s_describesType, typeof(PARCOMPANION_AnalysisResultDisplay));

            // INSTANCE is the only entry, so every later map call keys on s_name_INSTANCE.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Part_View_Display.Dflt);
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Select_what_to_display_in_the_Part_View_The_patterns_are_the_radially_averaged_grayscale_values_extracted_.along_the_ring_.Dflt);

            DisplayableParameter.ShowStates temp;
            temp = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, temp);
            // Listed so that changing this entry triggers a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(PM_OrientAnalysisSelected));

            // The reverse map is built last from every pair added above, so a reference name added
            // after this loop would have no reverse entry.
            foreach (System.Collections.Generic.KeyValuePair<string, string> keyValuePair in s_maps.referenceNameFromPropertyName) {
                s_maps.propertyNameFromReferenceName.Add(keyValuePair.Value, keyValuePair.Key);
            }
        }

        #region ICopyable
        PARCOMPANION_AnalysisResultDisplay ICopyable<PARCOMPANION_AnalysisResultDisplay>.getCopy() { return new PARCOMPANION_AnalysisResultDisplay(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_AnalysisResultDisplay>)this).getCopy(); }
        #endregion
    }
}
