/*
 * Describes a BarcodeReportMode enum value to the property grid. The maps are built once for the
 * type and shared by every instance through _Maps. Besides the name and visibility rule, the enum
 * type itself is registered, so the grid data covers the enum's values.
 */
using ParameterChangeLogging;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Copying;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_BarcodeReportingMode to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_BarcodeReportingMode : Companion_SimpleValue<BarcodeReportMode>, ICopyable<PARCOMPANION_BarcodeReportingMode>
    {
        /// <summary>
        /// The key under which every entry below is stored, including the enum defaults.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_BarcodeReportingMode(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_BarcodeReportingMode(PARCOMPANION_BarcodeReportingMode src) : base(src) { }
        public PARCOMPANION_BarcodeReportingMode() : base() { }

        static PARCOMPANION_BarcodeReportingMode()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Reporting Mode");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Hands the BarcodeReportMode type to the maps under the same key as the entries
            // above. It runs after the display name and before the reverse names are built.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(BarcodeReportMode));
            // Turns {s_name_INSTANCE → "INSTANCE"} into {"INSTANCE" → s_name_INSTANCE}.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_BarcodeReportingMode ICopyable<PARCOMPANION_BarcodeReportingMode>.getCopy() { return new PARCOMPANION_BarcodeReportingMode(this); }
        /// <summary>
        /// The non-generic copy routes through the generic one, so both produce a new instance from
        /// this one.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_BarcodeReportingMode>)this).getCopy(); }
    }
}
