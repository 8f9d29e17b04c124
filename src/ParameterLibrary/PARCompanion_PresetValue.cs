/*
 * Describes the correlation-value parameter to the property grid. The value is a limited number
 * tied to the assigned feature. A static constructor fills the shared Maps table with a localized
 * name and description and makes the entry visible by default. It then merges the limited-number
 * companion's table and inverts the name map. Copies go through the copy constructor.
 */
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;

using Selmerix.Localization;
using Misc.Attributes;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using Misc.Copying;
using ParameterLib;

namespace ParameterLibrary
{
    public class PARCOMPANION_PresetValue : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_PresetValue>
    {
         private const string s_name_INSTANCE = "";
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Each instance exposes the one static table instead of keeping its own.
        /// </summary>
        override protected CompanionBase.Maps _Maps => s_maps;

        public PARCOMPANION_PresetValue(PropertyItem prop, bool isRoot)
        : base(prop, isRoot)
        {
        }

        public PARCOMPANION_PresetValue(PARCOMPANION_PresetValue src)
         : base(src)
        {
        }
        public PARCOMPANION_PresetValue()
        {
        }

        static PARCOMPANION_PresetValue()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Str.Correlation_Value.Dflt);
            s_maps.AddDefaultDescription("", Str.This_sets_the_correlation_value_the_assigned_feature_is_associated_with_.Dflt);
            var vis = DisplayableParameter.ShowStates.ShowParameter;
                  s_maps.defaultVisibilityRuleFromName.Add("", vis);
            // Merges the base companion's table before the reverse loop, so the loop can also
            // invert any forward names it brings in.
            s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);
            // Builds property names from reference names. It must stay after every forward entry
            // is added, or later entries lack a reverse lookup.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }
        PARCOMPANION_PresetValue ICopyable<PARCOMPANION_PresetValue>.getCopy()
        {
            return new PARCOMPANION_PresetValue(this);
        }
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_PresetValue>)this).getCopy();
        }

    }
}
