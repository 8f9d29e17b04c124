/*
 * Describes a single bool value to the property grid through maps filled once by the static
 * constructor. Every instance reports those shared maps through _Maps. Copies are produced by the
 * copy constructor.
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
    /// Describes PAR_CircleDefects to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_CircleDefects : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_CircleDefects>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// Per class and static, so it is not shared with PARCOMPANION_HOD_CircleDefects even
        /// though both use the same display name text.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_CircleDefects(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_CircleDefects(PARCOMPANION_CircleDefects src) : base(src) { }
        public PARCOMPANION_CircleDefects() : base() { }

        static PARCOMPANION_CircleDefects()
        {
            s_maps = new CompanionBase.Maps();
            // Must come before the reverse loop, which reads this map.
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Circle Defects");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // The reverse map ends with one entry: "INSTANCE" → s_name_INSTANCE.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        /// <summary>
        /// Built through the copy constructor.
        /// </summary>
        PARCOMPANION_CircleDefects ICopyable<PARCOMPANION_CircleDefects>.getCopy() { return new PARCOMPANION_CircleDefects(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CircleDefects>)this).getCopy(); }
    }
}
