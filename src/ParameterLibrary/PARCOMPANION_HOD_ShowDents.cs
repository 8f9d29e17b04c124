/*
 * Describes a single HOD_ShowDentsOptions value to the property grid; the type name resolves
 * through the static using of InspectionUpdateCommands. The static constructor fills one Maps
 * object with a display name, a show rule and the enum's defaults. Every instance shares that
 * object through _Maps, and copying goes through the copy constructor.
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
    /// Describes PAR_HOD_ShowDents to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_HOD_ShowDents : Companion_SimpleValue<HOD_ShowDentsOptions>, ICopyable<PARCOMPANION_HOD_ShowDents>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_HOD_ShowDents(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        /// <summary>
        /// getCopy uses this constructor. It only hands src to the base constructor, so the base
        /// class decides what state a copy carries.
        /// </summary>
        public PARCOMPANION_HOD_ShowDents(PARCOMPANION_HOD_ShowDents src) : base(src) { }
        public PARCOMPANION_HOD_ShowDents() : base() { }

        static PARCOMPANION_HOD_ShowDents()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Show Dents");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(HOD_ShowDentsOptions));
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_HOD_ShowDents ICopyable<PARCOMPANION_HOD_ShowDents>.getCopy() { return new PARCOMPANION_HOD_ShowDents(this); }
        /// <summary>
        /// This is the untyped copy entry. It casts to the typed interface and calls getCopy, so
        /// both copy routes yield the same kind of fresh instance.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_HOD_ShowDents>)this).getCopy(); }
    }
}
