/*
 * Describes a button-valued parameter whose display name and description are single localized Str
 * entries. The static constructor fills one map set shared by all instances with those names, a
 * visible-by-default rule and a refresh flag, then inverts the forward map into the reverse name
 * lookup. No base companion entries are merged. _Maps returns the shared set, and copies are built
 * by the copy constructor from either copy interface.
 */
using ParameterLib;
using Misc;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using static RemoteClassLib.InspectionUpdateCommands;
using Selmerix;
using Selmerix.Localization;

namespace ParameterLibrary
{
    public class PARCOMPANION_PD_ViewSeed : Companion_SimpleValue<ButtonProperty>, Misc.Copying.ICopyable<PARCOMPANION_PD_ViewSeed>
    {
        #region Class static fields...
        
        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Assigned once in the static constructor and never replaced, since it is readonly.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        #endregion Class static fields...

        #region Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        #endregion Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        /// <summary>
        /// Ties the companion to a reflected property; both arguments go to the base.
        /// </summary>
        public PARCOMPANION_PD_ViewSeed(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        public PARCOMPANION_PD_ViewSeed(PARCOMPANION_PD_ViewSeed src) : base(src) { }

        public PARCOMPANION_PD_ViewSeed() {}

        #region Class Static Constructor

        static PARCOMPANION_PD_ViewSeed()
        {
        #region Basic Declarations...

            s_maps = new CompanionBase.Maps();
            
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.View_Seed.TemplateRegistration);
            // A single localized message, not a message list as in the save-seed and seed-list
            // companions.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Displays_the_seed_image_.TemplateRegistration);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Modifying this value is flagged as needing a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Last step, after every forward entry has been added.
            foreach (var pair in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);

        #endregion Basic Declarations...
        }

        #endregion Class Static Constructor

        #region ICopyable<PARCOMPANION_PD_ViewSeed>...

        PARCOMPANION_PD_ViewSeed Misc.Copying.ICopyable<PARCOMPANION_PD_ViewSeed>.getCopy()
        {
            return new PARCOMPANION_PD_ViewSeed(this);
        }

        #endregion ICopyable<PARCOMPANION_PD_ViewSeed>...

        #region ICopyable...

        object Misc.Copying.ICopyable.getCopy_()
        {
            // Delegates to the typed copy.
            return ((Misc.Copying.ICopyable<PARCOMPANION_PD_ViewSeed>)this).getCopy();
        }

        #endregion ICopyable...
    }
}
