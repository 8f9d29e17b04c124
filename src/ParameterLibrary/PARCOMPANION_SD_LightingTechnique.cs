/*
 * Describes an SD_LightingTechnique value to the property grid, with the type reached through the
 * static using of InspectionUpdateCommands. All naming and display data lives in one static table
 * set, built once in the static constructor and handed to the base through _Maps. That data covers
 * the reference name, display name, default visibility and enum defaults. Copies go through the
 * copy constructor.
 */
using System.Diagnostics.CodeAnalysis;
using Misc.Exceptions;
using Misc.Serialization;
using PSerialization;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_SD_LightingTechnique to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_SD_LightingTechnique : Companion_SimpleValue<SD_LightingTechnique>, ICopyable<PARCOMPANION_SD_LightingTechnique>
    {
        /// <summary>
        /// The single key for all this class's map entries; any new entry for the parameter must
        /// reuse it.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_SD_LightingTechnique(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_SD_LightingTechnique(PARCOMPANION_SD_LightingTechnique src) : base(src) { }
        public PARCOMPANION_SD_LightingTechnique() : base() { }

        /// <summary>
        /// C# runs this once, before the first instance or static access, so the tables are ready
        /// before any instance reads them.
        /// </summary>
        static PARCOMPANION_SD_LightingTechnique()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`SD Lighting Technique");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Adds defaults taken from the SD_LightingTechnique enum under the shared key.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(SD_LightingTechnique));
            // Completes the reverse map from the finished forward map.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Explicit implementation; the returned copy is built by the copy constructor.
        /// </summary>
        PARCOMPANION_SD_LightingTechnique ICopyable<PARCOMPANION_SD_LightingTechnique>.getCopy() { return new PARCOMPANION_SD_LightingTechnique(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_SD_LightingTechnique>)this).getCopy(); }
    }
}
