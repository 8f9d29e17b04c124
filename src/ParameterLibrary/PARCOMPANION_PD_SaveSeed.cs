/*
 * Describes a button-valued parameter whose display name and description come from localized Str
 * entries instead of literal strings. The static constructor fills one shared map set with the
 * reference name and a localized display name. It adds a description assembled from two localized
 * messages with line breaks between them, a visible-by-default rule and a refresh flag, then the
 * reverse name lookup. _Maps returns that set to every instance, and copies are made through the
 * copy constructor from either copy interface.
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
    public class PARCOMPANION_PD_SaveSeed : Companion_SimpleValue<ButtonProperty>, Misc.Copying.ICopyable<PARCOMPANION_PD_SaveSeed>
    {
        #region Class static fields...

        private const string s_name_INSTANCE = "";
        /// <summary>
        /// Shared, readonly map set assigned once below.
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
        /// Binds the companion to a reflected property; both arguments go to the base.
        /// </summary>
        public PARCOMPANION_PD_SaveSeed(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }

        public PARCOMPANION_PD_SaveSeed(PARCOMPANION_PD_SaveSeed src) : base(src) { }

        public PARCOMPANION_PD_SaveSeed() {}

        #region Class Static Constructor

        static PARCOMPANION_PD_SaveSeed()
        {
        #region Basic Declarations...

            s_maps = new CompanionBase.Maps();
            
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Save_as_Seed_Image.TemplateRegistration);
            // The description is a message list: localized messages and spacers kept in the order
            // they are added.
            RecursiveMsgList myDescription = new RecursiveMsgList();
                myDescription.Add(Msg.S(Str.Allows_saving_the_current_selected_image_as_the_seed_image_If_you_have_not_yet_created_a_template_then_.the_seed_image_will_be_used_as_the_template_.TemplateRegistration));
                // Two NewLine spacers in a row separate the first message from the second.
                myDescription.Add(SpacingMsg.NewLine);
                myDescription.Add(SpacingMsg.NewLine);
                myDescription.Add(Msg.S(Str.The_seed_image_provides_initial_input_for_creating_the_template_Select_a_typical_image_for_a_good_part_.TemplateRegistration));

            // The assembled list, not a plain string, is stored as the default description.
            s_maps.AddDefaultDescription(s_name_INSTANCE, myDescription);
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, DisplayableParameter.ShowStates.ShowParameter);
            // Modifying this value is flagged as needing a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Inverts the forward map once all entries are in.
            foreach (var pair in s_maps.referenceNameFromPropertyName) s_maps.propertyNameFromReferenceName.Add(pair.Value, pair.Key);

        #endregion Basic Declarations...
        }

        #endregion Class Static Constructor

        #region ICopyable<PARCOMPANION_PD_SaveSeed>...

        PARCOMPANION_PD_SaveSeed Misc.Copying.ICopyable<PARCOMPANION_PD_SaveSeed>.getCopy()
        {
            return new PARCOMPANION_PD_SaveSeed(this);
        }

        #endregion ICopyable<PARCOMPANION_PD_SaveSeed>...

        #region ICopyable...

        object Misc.Copying.ICopyable.getCopy_()
        {
            // The untyped copy defers to the typed copy.
            return ((Misc.Copying.ICopyable<PARCOMPANION_PD_SaveSeed>)this).getCopy();
        }

        #endregion ICopyable...
    }
}
