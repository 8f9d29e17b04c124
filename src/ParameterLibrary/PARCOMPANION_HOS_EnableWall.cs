/*
 * Supplies the grid with a fixed description of one bool value: a default display name and a rule
 * that shows it. The static constructor fills one Maps for the type and then inverts its
 * reference-name map. _Maps passes that object to the base class, and copies are made through the
 * copy constructor.
 */
using System;
using System.Drawing;
using InspectionManagerLib;
using LimitsLib;
using RegionOfInterestLib;
using RemoteClassLib;
using PopupDialogLib;
using GUIElementsLib;
using WelsaRia;
using System.Windows.Forms;
using PSerialization.Attributes;
using PSerialization;
using Misc.Reflection;
using Misc.Attributes;
using Misc.Copying;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_HOS_EnableWall to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_HOS_EnableWall : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_HOS_EnableWall>
    {
        private const string s_name_INSTANCE = "";

        /// <summary>
        /// The static constructor sets this once before the type's first use. After that, it is
        /// shared and read-only for every instance.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_HOS_EnableWall(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_HOS_EnableWall(PARCOMPANION_HOS_EnableWall src) : base(src) { }
        public PARCOMPANION_HOS_EnableWall() : base() { }

        static PARCOMPANION_HOS_EnableWall()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Enable Wall");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Must remain the last step in the static constructor. If a forward entry were added
            // after it, the reverse map would be missing that name.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_HOS_EnableWall ICopyable<PARCOMPANION_HOS_EnableWall>.getCopy() { return new PARCOMPANION_HOS_EnableWall(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_HOS_EnableWall>)this).getCopy(); }
    }
}
