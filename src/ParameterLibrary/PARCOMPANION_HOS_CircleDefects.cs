/*
 * Describes a single HOS_CircleDefectsOptions enum value to the property grid. The static
 * constructor fills one shared Maps in a fixed order: reference name, default display name, show
 * rule, enum defaults, and finally the reverse name map. Every instance reads that Maps through
 * _Maps, and the copy members clone an instance through the copy constructor.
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
    /// Describes PAR_HOS_CircleDefects to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_HOS_CircleDefects : Companion_SimpleValue<HOS_CircleDefectsOptions>, ICopyable<PARCOMPANION_HOS_CircleDefects>
    {
        /// <summary>
        /// Every Add below uses this one key, which keeps all entries describing the same single
        /// value.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_HOS_CircleDefects(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_HOS_CircleDefects(PARCOMPANION_HOS_CircleDefects src) : base(src) { }
        public PARCOMPANION_HOS_CircleDefects() : base() { }

        static PARCOMPANION_HOS_CircleDefects()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Circle Defects");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Registers defaults for HOS_CircleDefectsOptions, the same type as the generic
            // argument. The two must name the same enum, and this call comes before the
            // reverse-map loop, like the other Adds.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(HOS_CircleDefectsOptions));
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_HOS_CircleDefects ICopyable<PARCOMPANION_HOS_CircleDefects>.getCopy() { return new PARCOMPANION_HOS_CircleDefects(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_HOS_CircleDefects>)this).getCopy(); }
    }
}
