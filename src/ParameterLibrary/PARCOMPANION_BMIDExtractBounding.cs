/*
 * Describes a boolean parameter for the property grid: its display name, its description, when it
 * is shown, and that changing it refreshes visibility. All of this lives in one static Maps
 * object, built once by the static constructor and returned by _Maps to every instance. The copy
 * constructor and both ICopyable members let generic copying code duplicate an instance without
 * knowing its type.
 */
using ParameterLib;
using Selmerix.Localization;
using Misc.Copying;
using Misc.Intellispec;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Selmerix;
using System.Collections.Generic;
using System.Drawing.Design;

namespace ParameterLibrary
{
    public class PARCOMPANION_BMIDExtractBounding : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_BMIDExtractBounding>
    {
        private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;

        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_BMIDExtractBounding(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_BMIDExtractBounding(PARCOMPANION_BMIDExtractBounding src)
            : base(src)
        {
        }

        public PARCOMPANION_BMIDExtractBounding()
        {
        }

        static PARCOMPANION_BMIDExtractBounding()
        {
            s_maps = new CompanionBase.Maps();

            // The root property key, the same literal as s_name_INSTANCE, gets the reference name
            // INSTANCE; the entries below use the same key.
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Extract_Bounding_Region.Option);
            s_maps.AddDefaultDescription("", Str.Enable_this_parameter_to_extract_and_work_on_the_rectangular_bounding_region_of_the_actual_region_instead_.of_the_actual_region_.Dflt);
            // Shown as an initial setup parameter rather than with the ordinary ShowParameter
            // rule.
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.InitialSetupParameter);
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            // Builds the reverse lookup from reference name to property name. It has to run after
            // every forward entry is added, or later entries get no reverse.
            foreach (KeyValuePair<string, string> pair in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);
            }
        }

        PARCOMPANION_BMIDExtractBounding ICopyable<PARCOMPANION_BMIDExtractBounding>.getCopy()
        {
            return new PARCOMPANION_BMIDExtractBounding(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_BMIDExtractBounding>)this).getCopy();
        }
    }
}
