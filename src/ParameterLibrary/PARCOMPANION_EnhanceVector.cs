/*
 * Property-grid companion for the boolean enhance-vector switch. Its static constructor fills one
 * map shared by every instance with the display name, description and visibility for the value
 * itself, and also marks that value as needing a visibility refresh when modified. The reverse
 * name lookup is built at the end. Copies come from the copy constructor.
 */
using Misc.PropertyDescriptionCompanion;
using ParameterLib;
using Misc.Attributes;
using Misc.Copying;
using ParameterLib.RetroSpec;
using Misc.Exceptions;

namespace ParameterLibrary
{
    public class PARCOMPANION_EnhanceVector :
        Companion_SimpleValue<bool>,
        ICopyable<PARCOMPANION_EnhanceVector>
    {
        #region Name Definition
        private const string s_name_INSTANCE = "";
        #endregion

        #region Static constructor and API
        /// <summary>
        /// Shared by every instance through _Maps; filled once in the static constructor.
        /// </summary>
        protected static readonly Misc.PropertyDescriptionCompanion.CompanionBase.Maps s_maps;
        protected override Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_EnhanceVector(Misc.Reflection.PropertyItem prop, bool isRoot)
			: base(prop, isRoot) 
		{}

		public PARCOMPANION_EnhanceVector(PARCOMPANION_EnhanceVector src)
			: base(src)
		{ }

        public PARCOMPANION_EnhanceVector()
        {

        }

        static PARCOMPANION_EnhanceVector ()
        {
            s_maps = new Misc.PropertyDescriptionCompanion.CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
            s_maps.AddDefaultDisplayName("", Selmerix.Localization.Str.Enhance_Vectors.Dflt);
            s_maps.AddDefaultDescription("", Selmerix.Localization.Str.Performs_a_weighted_average_on_the_search_vectors_Increases_accuracy_at_the_cost_of_speed_.Dflt);
            s_maps.defaultVisibilityRuleFromName.Add("", DisplayableParameter.ShowStates.ShowParameter);
            // Flags this value so that changing it calls for a visibility refresh, which other
            // parameters' display can depend on.
            s_maps.requiresVisibilityRefreshOnModified.Add("");

            // Must come after all entries are added, or the reverse lookup would miss them.
            foreach (var it in s_maps.referenceNameFromPropertyName)
                s_maps.propertyNameFromReferenceName.Add(it.Value, it.Key);
        }
        #endregion

        #region ICopyable<PARCOMPANION_EnhanceVector>
        PARCOMPANION_EnhanceVector ICopyable<PARCOMPANION_EnhanceVector>.getCopy()
        {
            return new PARCOMPANION_EnhanceVector(this);
        }

        /// <summary>
        /// The untyped copy delegates to the typed one.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return (this as ICopyable<PARCOMPANION_EnhanceVector>).getCopy();
        }
        #endregion

    }
}
