/*
 * Gives the property grid a fixed description of one bool value: a default display name and a rule
 * that shows it. The static constructor fills a single Maps object for the type, and _Maps hands
 * that object to the base class. The two copy members clone an instance through the copy
 * constructor.
 */
using System.ComponentModel;
using PSerialization.Attributes;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_HOD_EnableWall to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_HOD_EnableWall : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_HOD_EnableWall>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// The static constructor fills this once, and every instance shares it, so editing an
        /// entry changes the description for all of them.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_HOD_EnableWall(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_HOD_EnableWall(PARCOMPANION_HOD_EnableWall src) : base(src) { }
        public PARCOMPANION_HOD_EnableWall() : base() { }

        static PARCOMPANION_HOD_EnableWall()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Enable Wall");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Inverts the forward map, so it must stay after the last
            // referenceNameFromPropertyName.Add. An entry added later would have no reverse
            // mapping.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_HOD_EnableWall ICopyable<PARCOMPANION_HOD_EnableWall>.getCopy() { return new PARCOMPANION_HOD_EnableWall(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_HOD_EnableWall>)this).getCopy(); }
    }
}
