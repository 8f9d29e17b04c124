/*
 * Supplies property-grid metadata for a string value. The static constructor fills one shared map
 * with the instance's reference name "INSTANCE", a default display name and a show-parameter
 * visibility rule, and then builds the reverse name lookup from those entries. _Maps hands that
 * map to base-class code, and copies of the companion go through the copy constructor.
 */
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Describes PAR_TextDisplay to the property grid: its name, shown as a parameter. (Its own texts are not
    /// in the tree; the name is made from the parameter's name.)
    /// </summary>
    public class PARCOMPANION_TextDisplay : Companion_SimpleValue<string>, ICopyable<PARCOMPANION_TextDisplay>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_TextDisplay(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_TextDisplay(PARCOMPANION_TextDisplay src) : base(src) { }
        public PARCOMPANION_TextDisplay() : base() { }

        static PARCOMPANION_TextDisplay()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, "`Text Display");
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Runs after every forward entry exists, so each one resolves backwards; a repeated
            // reference name would make Add throw during type initialization.
            foreach (var kvp in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
        }

        PARCOMPANION_TextDisplay ICopyable<PARCOMPANION_TextDisplay>.getCopy() { return new PARCOMPANION_TextDisplay(this); }
        /// <summary>
        /// The untyped copy calls the typed one, so both interfaces return the same kind of copy.
        /// </summary>
        object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_TextDisplay>)this).getCopy(); }
    }
}
