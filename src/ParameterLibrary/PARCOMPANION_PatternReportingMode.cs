/*
 * Builds grid metadata for a PatternReportMode value, a type reached through the static using of
 * InspectionUpdateCommands. One table set, built once in the static constructor and read by the
 * base through _Maps, holds the reference name, display name, default visibility and enum
 * defaults. Every instance shares that table set. Copies come from the copy constructor.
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
    /// Describes PAR_PatternReportingMode to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_PatternReportingMode : Companion_SimpleValue<PatternReportMode>, ICopyable<PARCOMPANION_PatternReportingMode>
    {
        /// <summary>
        /// Key shared by every map entry below; the reverse map points back to it.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_PatternReportingMode(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_PatternReportingMode(PARCOMPANION_PatternReportingMode src) : base(src) { }
        public PARCOMPANION_PatternReportingMode() : base() { }

        static PARCOMPANION_PatternReportingMode()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // The display text differs from the class name, since it leaves out the word Pattern;
            // the grid shows this text.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Reporting Mode");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Enum defaults come from PatternReportMode, the same type the base is parameterized
            // with.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(PatternReportMode));
            // Runs after every forward entry exists, so the reverse map is complete.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Explicit interface copy; callers need an ICopyable reference to reach it.
        /// </summary>
        PARCOMPANION_PatternReportingMode ICopyable<PARCOMPANION_PatternReportingMode>.getCopy() { return new PARCOMPANION_PatternReportingMode(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_PatternReportingMode>)this).getCopy(); }
    }
}
