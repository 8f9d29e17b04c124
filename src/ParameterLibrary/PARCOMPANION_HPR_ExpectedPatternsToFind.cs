using InspectionManagerLib.Limits;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using Selmerix.Localization;


namespace ParameterLibrary
{
    /// <summary>
    /// Companion for the exact count of patterns to locate. Display, description and visibility
    /// defaults are keyed by the empty property name, meaning the parameter itself.
    /// </summary>
    public class PARCOMPANION_HPR_ExpectedPatternsToFind : LimitedNumber_Companion, Misc.Copying.ICopyable<PARCOMPANION_HPR_ExpectedPatternsToFind>, Misc.Copying.ICopyable
    {
        //----------
        // Constant names to be used everywhere.
        // Please always use the name constants in IM files wherever you reference the parameter.
        //--
        private const string s_name_INSTANCE = "";//intentionally empty, overrident to "" in sub classes.
        //--

        //----------
        // Maps to be provided to base.
        // References for properties declared in this layer.
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Returns the static maps so every instance shares one set built once by the static
        /// constructor.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }
        static PARCOMPANION_HPR_ExpectedPatternsToFind()
        {
            s_maps = new CompanionBase.Maps();

            // References for this layer
            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

            // Defaults for this layer
            s_maps.AddDefaultDisplayName("", "`Expected Patterns");
            // The inspection fails unless exactly this many patterns are found, so neither more
            // nor fewer passes.
            s_maps.AddDefaultDescription("", "`Define the number of patterns that should be located.  Note: The inspection will fail if we do not find exactly this many of the pattern.");
            DisplayableParameter.ShowStates vis = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add("", vis);

            // Add from base (which should provide Defaults and Reference items for the next layer(s) down.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            // Generate PropertyNameFromReferenceName.  Save the developer the tedium
            foreach (var kvpair in s_maps.referenceNameFromPropertyName)
            {
                // Builds the reverse lookup after merging base entries, so base references are
                // included; a duplicate reference name would throw here.
                s_maps.propertyNameFromReferenceName.Add(kvpair.Value, kvpair.Key);
            }
        }

        //----------
        // Constructors
        public PARCOMPANION_HPR_ExpectedPatternsToFind(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        /// <summary>
        /// Copy constructor; the base does the copying and this layer adds no instance state.
        /// </summary>
        public PARCOMPANION_HPR_ExpectedPatternsToFind(PARCOMPANION_HPR_ExpectedPatternsToFind src) : base(src) { }

        public PARCOMPANION_HPR_ExpectedPatternsToFind() { }
        //----------

        //----------
        // Copiers
        PARCOMPANION_HPR_ExpectedPatternsToFind Misc.Copying.ICopyable<PARCOMPANION_HPR_ExpectedPatternsToFind>.getCopy()
        {
            // Returns a new instance built by the copy constructor, not this object.
            return new PARCOMPANION_HPR_ExpectedPatternsToFind(this);
        }
        object Misc.Copying.ICopyable.getCopy_()
        {
            // The untyped copy goes through the typed one so both always produce the same result.
            return (this as Misc.Copying.ICopyable<PARCOMPANION_HPR_ExpectedPatternsToFind>).getCopy();
        }
        //----------
        //----------
    }
}
