/*
 * Describes a CodeReaderReadMethod value to the property grid. The naming, visibility and enum
 * data sit in one static set of maps per type, filled before first use. The maps are built in
 * order: forward names, display name, visibility, enum defaults, then reverse names. Instances
 * only expose those maps and copy themselves.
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
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_CodeReadMethod to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_CodeReadMethod : Companion_SimpleValue<RemoteClassLib.InspectionUpdateCommands.CodeReaderReadMethod>, ICopyable<PARCOMPANION_CodeReadMethod>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Shared by all instances and set only once, in the static constructor.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_CodeReadMethod(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CodeReadMethod(PARCOMPANION_CodeReadMethod src) : base(src) { }
        public PARCOMPANION_CodeReadMethod() : base() { }

        static PARCOMPANION_CodeReadMethod()
        {
            s_maps = new CompanionBase.Maps();
            // Placed first so the closing loop has the entry it reverses.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Code Read Method");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Hands the CodeReaderReadMethod enum type to the maps under the same key.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.CodeReaderReadMethod));
            // Gives "INSTANCE" → s_name_INSTANCE.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Copies through the copy constructor.
        /// </summary>
        PARCOMPANION_CodeReadMethod ICopyable<PARCOMPANION_CodeReadMethod>.getCopy() { return new PARCOMPANION_CodeReadMethod(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CodeReadMethod>)this).getCopy(); }
    }
}
