/*
 * Supplies the grid with a fixed description of one HOD_ShowEllipseOptions enum value: a default
 * display name, a rule to show it, and defaults from the enum type. The static constructor builds
 * these once into a shared Maps and then derives the reverse lookup from reference name to key.
 * Copies are built by passing the current instance to the copy constructor.
 */
using Misc.Attributes;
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
    /// Describes PAR_HOD_ShowEllipseOptions to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_HOD_ShowEllipseOptions : Companion_SimpleValue<HOD_ShowEllipseOptions>, ICopyable<PARCOMPANION_HOD_ShowEllipseOptions>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// The base class reads the description through this override. Because it returns the
        /// static field, all instances of this type share one Maps rather than each building its
        /// own.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_HOD_ShowEllipseOptions(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_HOD_ShowEllipseOptions(PARCOMPANION_HOD_ShowEllipseOptions src) : base(src) { }
        public PARCOMPANION_HOD_ShowEllipseOptions() : base() { }

        static PARCOMPANION_HOD_ShowEllipseOptions()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Show Ellipse Options");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // The enum type named here and the generic argument above name the same enum, so they
            // must be changed together.
            s_maps.AddEnumDefaults(s_name_INSTANCE, typeof(HOD_ShowEllipseOptions));
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_HOD_ShowEllipseOptions ICopyable<PARCOMPANION_HOD_ShowEllipseOptions>.getCopy() { return new PARCOMPANION_HOD_ShowEllipseOptions(this); }
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_HOD_ShowEllipseOptions>)this).getCopy(); }
    }
}
