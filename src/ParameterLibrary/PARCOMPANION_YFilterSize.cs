/*
 * Supplies the property-grid description for a YFilterSize enum parameter from one static set of
 * maps shared by every instance. The static constructor fills the maps once per type, including
 * the enum's entries, and _Maps hands them to the base class. Instances differ only in the
 * property item and root flag given to the base.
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
    /// Describes PAR_SFE_YFilterSize to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_YFilterSize : Companion_SimpleValue<RemoteClassLib.InspectionUpdateCommands.YFilterSize>, ICopyable<PARCOMPANION_YFilterSize>
    {
        /// <summary>
        /// The one key under which the reference name, display name, visibility rule and enum
        /// entries are all stored.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_YFilterSize(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_YFilterSize(PARCOMPANION_YFilterSize src) : base(src) { }
        public PARCOMPANION_YFilterSize() : base() { }

        static PARCOMPANION_YFilterSize()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`YFilter Size");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Registers the YFilterSize enum under the same key; it comes before the loop, which
            // reads only referenceNameFromPropertyName, so its place there does not change the
            // reverse map.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(RemoteClassLib.InspectionUpdateCommands.YFilterSize));
            // Builds the reverse lookup last, from the complete forward map; a forward entry added
            // after this loop would have no reverse entry.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// The untyped getCopy_ goes through this typed getCopy, so both end in the copy
        /// constructor.
        /// </summary>
        PARCOMPANION_YFilterSize ICopyable<PARCOMPANION_YFilterSize>.getCopy() { return new PARCOMPANION_YFilterSize(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_YFilterSize>)this).getCopy(); }
    }
}
