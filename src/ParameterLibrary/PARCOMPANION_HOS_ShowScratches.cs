/*
 * Holds the grid metadata for a HOS_ShowScratchesOptions value. The type name comes from the
 * static using of InspectionUpdateCommands. One table set per class is built in the static
 * constructor, read by the base class through _Maps, and reused by every instance and copy. It
 * holds the reference name, display name, default visibility, enum defaults and a reverse name
 * map.
 */
using System.ComponentModel;
using Misc;
using Misc.Attributes;
using Misc.Copying;
using Misc.StateManagement;
using PropertyDescriptionCompanion;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_HOS_ShowScratches to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_HOS_ShowScratches : Companion_SimpleValue<HOS_ShowScratchesOptions>, ICopyable<PARCOMPANION_HOS_ShowScratches>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Assigned only in the static constructor, which C# runs before the first instance is
        /// made, so it is never null when an instance reads it.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_HOS_ShowScratches(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_HOS_ShowScratches(PARCOMPANION_HOS_ShowScratches src) : base(src) { }
        public PARCOMPANION_HOS_ShowScratches() : base() { }

        static PARCOMPANION_HOS_ShowScratches()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Show Scratches");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Stores the enum's defaults under the same key as the name and visibility, so all of
            // this parameter's entries share one key.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(HOS_ShowScratchesOptions));
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Explicit member, reachable only through ICopyable of this type. The base copy
        /// constructor decides what state the copy carries.
        /// </summary>
        PARCOMPANION_HOS_ShowScratches ICopyable<PARCOMPANION_HOS_ShowScratches>.getCopy() { return new PARCOMPANION_HOS_ShowScratches(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_HOS_ShowScratches>)this).getCopy(); }
    }
}
