/*
 * Describes one HOD_ShowNormalizedRegionData enum value to the property grid. The static
 * constructor runs once per type and fills a shared Maps with four things: the reference name, a
 * default display name, a show rule and the enum's defaults. It then inverts the reference-name
 * map. _Maps gives the base class that object, and the copy members clone an instance through the
 * copy constructor.
 */
using Misc.Attributes;
using Misc.Reflection;
using Misc.Copying;
using System.Diagnostics.Contracts;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;
using InspectionManagerLib;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_HOD_ShowNormalizedRegionData to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_HOD_ShowNormalizedRegionData : Companion_SimpleValue<RemoteClassLib.InspectionUpdateCommands.HOD_ShowNormalizedRegionData>, ICopyable<PARCOMPANION_HOD_ShowNormalizedRegionData>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Holds the only description this type has. It is shared by all instances and is never
        /// replaced after the static constructor assigns it.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_HOD_ShowNormalizedRegionData(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_HOD_ShowNormalizedRegionData(PARCOMPANION_HOD_ShowNormalizedRegionData src) : base(src) { }
        public PARCOMPANION_HOD_ShowNormalizedRegionData() : base() { }

        static PARCOMPANION_HOD_ShowNormalizedRegionData()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Show Normalized Region Data");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Registers defaults for the same enum type as the generic argument of the base class,
            // under the same key as the other entries.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.HOD_ShowNormalizedRegionData));
            // Must follow every forward Add so that the reverse map is complete.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_HOD_ShowNormalizedRegionData ICopyable<PARCOMPANION_HOD_ShowNormalizedRegionData>.getCopy() { return new PARCOMPANION_HOD_ShowNormalizedRegionData(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_HOD_ShowNormalizedRegionData>)this).getCopy(); }
    }
}
