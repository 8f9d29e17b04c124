/*
 * Supplies grid metadata for an SD_RegionDiagnostic value, a type brought in by the static using
 * of InspectionUpdateCommands. The static constructor builds one shared table set with the
 * reference name, display name, default visibility and enum defaults. The base class reads those
 * tables through _Maps. Instances and their copies, made via the copy constructor, all share them.
 */
using Misc;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using System;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_SD_RegionDiagnostic to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_SD_RegionDiagnostic : Companion_SimpleValue<SD_RegionDiagnostic>, ICopyable<PARCOMPANION_SD_RegionDiagnostic>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Lets the base class find this class's tables; all instances get the same object.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_SD_RegionDiagnostic(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_SD_RegionDiagnostic(PARCOMPANION_SD_RegionDiagnostic src) : base(src) { }
        public PARCOMPANION_SD_RegionDiagnostic() : base() { }

        static PARCOMPANION_SD_RegionDiagnostic()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // The shown name leaves out the SD prefix that the type name carries.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Region Diagnostic");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Enum defaults come from the same type as the stored value.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(SD_RegionDiagnostic));
            // Must run after every forward Add so the reverse map lacks nothing.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_SD_RegionDiagnostic ICopyable<PARCOMPANION_SD_RegionDiagnostic>.getCopy() { return new PARCOMPANION_SD_RegionDiagnostic(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_SD_RegionDiagnostic>)this).getCopy(); }
    }
}
