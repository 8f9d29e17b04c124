/*
 * Describes a ButtonProperty value to the property grid. Because that value is not an enum, no
 * enum defaults are registered. The static constructor builds shared tables once with the
 * reference name, display name and default visibility. The base reads them via _Maps. The copy
 * members return new instances built by the copy constructor.
 */
using Misc.Diagnostics;
using InspectionManagerLib;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_SelectInspection to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_SelectInspection : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_SelectInspection>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Returns the class-wide tables, so every instance reports the same metadata.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_SelectInspection(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_SelectInspection(PARCOMPANION_SelectInspection src) : base(src) { }
        public PARCOMPANION_SelectInspection() : base() { }

        static PARCOMPANION_SelectInspection()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            // Text the grid shows for this parameter, stored under the shared key.
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Select Inspection");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Forward entries are complete here, so the reverse map gets every pair.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_SelectInspection ICopyable<PARCOMPANION_SelectInspection>.getCopy() { return new PARCOMPANION_SelectInspection(this); }
        /// <summary>
        /// Forwards to the generic copy so both copy paths behave alike.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_SelectInspection>)this).getCopy(); }
    }
}
