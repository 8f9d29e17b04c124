/*
 * Provides grid metadata for a SampleScale value nested in
 * RemoteClassLib.InspectionUpdateCommands. The type is fully qualified in both the base argument
 * and the enum defaults so that both refer to the same type. One static table set, filled once in
 * the static constructor and read by the base through _Maps, holds the name, display, visibility
 * and default entries. Copies use the copy constructor.
 */
using Misc.Reflection;
using PSerialization.Attributes;
using Selmerix.Localization;
using System;
using ParameterLib;
using PSerialization;
using InspectionManagerLib;
using InspectionManagerLib.Enhancements;
using ParameterLibrary;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_SFE_SampleScale to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_SampleScale : Companion_SimpleValue<RemoteClassLib.InspectionUpdateCommands.SampleScale>, ICopyable<PARCOMPANION_SampleScale>
    {
        /// <summary>
        /// Key for every entry of this class; the reverse map resolves INSTANCE back to it.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_SampleScale(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        /// <summary>
        /// Passes src to the base; getCopy creates each copy through this constructor.
        /// </summary>
        public PARCOMPANION_SampleScale(PARCOMPANION_SampleScale src) : base(src) { }
        public PARCOMPANION_SampleScale() : base() { }

        static PARCOMPANION_SampleScale()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Sample Scale");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Same enum type as the generic argument, so defaults match the value.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.SampleScale));
            // Mirrors each forward pair so lookups work in both directions.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_SampleScale ICopyable<PARCOMPANION_SampleScale>.getCopy() { return new PARCOMPANION_SampleScale(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_SampleScale>)this).getCopy(); }
    }
}
