/*
 * Registers grid metadata for a bool value, so the tables hold only a reference name, display name
 * and default visibility, with no enum defaults. The static constructor builds those shared tables
 * once. The base reads them through _Maps. The copy members clone through the copy constructor.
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
    /// Describes PAR_ShowDefectAreas to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_ShowDefectAreas : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ShowDefectAreas>
    {
        /// <summary>
        /// The only key used in this class's maps; the name and visibility entries must share it to
        /// be found together.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Exposes the shared tables so the base never sees per-instance data.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_ShowDefectAreas(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_ShowDefectAreas(PARCOMPANION_ShowDefectAreas src) : base(src) { }
        public PARCOMPANION_ShowDefectAreas() : base() { }

        static PARCOMPANION_ShowDefectAreas()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Show Defect Areas");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Inverts the finished forward map; reference names must stay unique because they
            // become keys.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_ShowDefectAreas ICopyable<PARCOMPANION_ShowDefectAreas>.getCopy() { return new PARCOMPANION_ShowDefectAreas(this); }
        /// <summary>
        /// Non-generic copy that defers to the generic copy.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_ShowDefectAreas>)this).getCopy(); }
    }
}
