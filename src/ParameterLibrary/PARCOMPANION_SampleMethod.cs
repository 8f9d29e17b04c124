/*
 * Holds property-grid metadata for a SampleMethod value nested in
 * RemoteClassLib.InspectionUpdateCommands. The type is written fully qualified both in the base
 * argument and in the enum defaults, so the two always name the same type. The static constructor
 * builds one shared table set, and the base reads it via _Maps. Copies use the copy constructor.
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
    /// Describes PAR_SFE_SampleMethod to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_SampleMethod : Companion_SimpleValue<RemoteClassLib.InspectionUpdateCommands.SampleMethod>, ICopyable<PARCOMPANION_SampleMethod>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Static, so built once for the class and shared by every instance and copy.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Binds the companion to a grid PropertyItem; isRoot passes through to the base.
        /// </summary>
        public PARCOMPANION_SampleMethod(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_SampleMethod(PARCOMPANION_SampleMethod src) : base(src) { }
        public PARCOMPANION_SampleMethod() : base() { }

        static PARCOMPANION_SampleMethod()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Sample Method");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Registers the enum's defaults under the shared key, next to the display name and
            // visibility rule.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.SampleMethod));
            // Builds the reverse map from the finished forward map.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_SampleMethod ICopyable<PARCOMPANION_SampleMethod>.getCopy() { return new PARCOMPANION_SampleMethod(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_SampleMethod>)this).getCopy(); }
    }
}
