/*
 * Describes a selectable string-list parameter with a localized display name and a description
 * built from localized messages. The static constructor fills the shared map set with the
 * reference name, the display name, and a two-part description separated by two spaces. It adds a
 * visible-by-default rule and a refresh flag, then derives the reverse name lookup. Every instance
 * reads the set through _Maps, and copies are made with the copy constructor.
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
    /// <summary>
    /// List entries are strings; selection handling comes from Companion_SelectableList.
    /// </summary>
    public class PARCOMPANION_PD_SeedSelectionList : Companion_SelectableList<string>, Misc.Copying.ICopyable<PARCOMPANION_PD_SeedSelectionList>
    {
        #region Class static fields...

        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Readonly; assigned only by the static constructor.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;

        #endregion Class static fields...

        #region Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        #endregion Overrides Misc.PropertyDescriptionCompanion.CompanionBase...

        public PARCOMPANION_PD_SeedSelectionList(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        /// <summary>
        /// Copy constructor; the base copies the state.
        /// </summary>
        public PARCOMPANION_PD_SeedSelectionList(PARCOMPANION_PD_SeedSelectionList src) : base(src) { }

        public PARCOMPANION_PD_SeedSelectionList() {}

        #region Class Static Constructor

        static PARCOMPANION_PD_SeedSelectionList()
        {
        #region Basic Declarations...

            s_maps = new CompanionBase.Maps();

            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Select_Seed_Image.TemplateRegistration);
            // Built in order: first message, two spaces, second message.
            RecursiveMsgList myDescription = new RecursiveMsgList();
                myDescription.Add(Msg.S(Str.You_can_select_a_previously_saved_template_seed_image_from_this_list_.TemplateRegistration));
                // Two spaces rather than line breaks separate the messages, unlike the save-seed
                // description.
                myDescription.Add(SpacingMsg.Spaces(2));
                // The second message receives the save-seed label as an argument, so its text
                // carries that label's localized form.
                myDescription.Add(Msg.S(Str.Use_the_R0_button_to_create_a_new_seed_.TemplateRegistration, Str.Save_Seed.TemplateRegistration));

            s_maps.AddDefaultDescription(s_name_INSTANCE, myDescription);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Changing the selection is flagged as needing a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Runs last so every forward entry gets a reverse entry.
            foreach (var pair in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);

        #endregion Basic Declarations...
        }

        #endregion Class Static Constructor

        #region ICopyable<PARCOMPANION_PD_SeedSelectionList>...

        PARCOMPANION_PD_SeedSelectionList Misc.Copying.ICopyable<PARCOMPANION_PD_SeedSelectionList>.getCopy()
        {
            return new PARCOMPANION_PD_SeedSelectionList(this);
        }

        #endregion ICopyable<PARCOMPANION_PD_SeedSelectionList>...

        #region ICopyable...

        object Misc.Copying.ICopyable.getCopy_()
        {
            // Delegates to the typed copy.
            return ((Misc.Copying.ICopyable<PARCOMPANION_PD_SeedSelectionList>)this).getCopy();
        }

        #endregion ICopyable...
    }
}
