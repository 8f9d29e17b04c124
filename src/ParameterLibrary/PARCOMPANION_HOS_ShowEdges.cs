/*
 * Supplies the property-grid metadata for one value of type HOS_ShowEllipseOptions. The static
 * constructor fills a single table set once, and every instance shares it. That table set names
 * the value INSTANCE, gives it a display name, makes it visible by default and registers defaults
 * taken from that enum. The base class reads the tables through _Maps, and both copy methods clone
 * through the copy constructor.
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
using HOS_ShowEllipseOptions = RemoteClassLib.InspectionUpdateCommands.HOS_ShowEllipseOptions;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_HOS_ShowEdges to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_HOS_ShowEdges : Companion_SimpleValue<HOS_ShowEllipseOptions>, ICopyable<PARCOMPANION_HOS_ShowEdges>
    {
        /// <summary>
        /// The one key under which every map entry of this class is stored, so any lookup for this
        /// parameter must use it.
        /// </summary>
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Hands the base class the shared tables, so every instance reads the same entries rather
        /// than its own.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_HOS_ShowEdges(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_HOS_ShowEdges(PARCOMPANION_HOS_ShowEdges src) : base(src) { }
        public PARCOMPANION_HOS_ShowEdges() : base() { }

        static PARCOMPANION_HOS_ShowEdges()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Show Edges");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // The type given here comes from the same using alias as the generic argument, so the
            // defaults match the value type.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(HOS_ShowEllipseOptions));
            // Builds the reverse lookup only after all forward entries exist, because a pair added
            // later would get no reverse entry. Each reference name must be unique, since it
            // becomes a key here.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_HOS_ShowEdges ICopyable<PARCOMPANION_HOS_ShowEdges>.getCopy() { return new PARCOMPANION_HOS_ShowEdges(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_HOS_ShowEdges>)this).getCopy(); }
    }
}
