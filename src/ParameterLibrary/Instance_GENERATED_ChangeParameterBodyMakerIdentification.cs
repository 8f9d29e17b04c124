/*
 * Sets up the settings for body-maker identification: three selectable string lists, four button
 * values and one limited number. Each class fills one static Maps object in its static constructor
 * and hands it to the base class through the _Maps override, so every instance of a type shares
 * the same display name, description and flags. Within a class, every map entry uses the same key,
 * and that key is mapped to the reference name INSTANCE. Copying always follows one path: getCopy_
 * casts to the generic getCopy, which calls the copy constructor, which leaves the work to the
 * base copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

using Misc;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Misc.Serialization;

using Selmerix;
using Selmerix.Localization;


namespace ParameterLibrary
{
    /// <summary>
    /// Selectable string list whose single entry is put in both neverShow and showInChangeLog. It
    /// registers no description and no default visibility rule, and it does not fill
    /// propertyNameFromReferenceName, unlike the list and button classes further down.
    /// </summary>
    public class PARCOMPANION_BMIDDisabledIDs : Companion_SelectableListWithRetroSpec<string>, ICopyable<PARCOMPANION_BMIDDisabledIDs>
    {
        /***********************************************************************************************
         * Constatnts
         ***********************************************************************************************/
        #region Constants
        private const string	s_name_INSTANCE = "";
        #endregion Constants

        /***********************************************************************************************
         * Static Variables
         ***********************************************************************************************/
        #region Static Fields
        protected static readonly Maps		s_maps;
        #endregion Static Fields

        /***********************************************************************************************
         * Fields
         ***********************************************************************************************/
        #region Fields
        protected override Maps				_Maps { get { return s_maps; } }
        #endregion Fields

        /***********************************************************************************************
         * Constructors
         ***********************************************************************************************/
        #region Constructors
        public PARCOMPANION_BMIDDisabledIDs(Misc.Reflection.PropertyItem prop, bool isRoot):base(prop, isRoot) { }
        /// <summary>
        /// Copy constructor reached from getCopy. The base copy constructor does all the copying,
        /// because this class keeps no instance state of its own.
        /// </summary>
        public PARCOMPANION_BMIDDisabledIDs(PARCOMPANION_BMIDDisabledIDs src):base(src) { }
/// <summary>
/// Parameterless constructor with an empty body. Only the base parameterless constructor runs, so
/// no property item or root flag is passed in and the base defaults apply.
/// </summary>
public PARCOMPANION_BMIDDisabledIDs() {}
        #endregion Constructors

        /***********************************************************************************************
         * Static Constructors
         ***********************************************************************************************/
        #region Static Constructors
/// <summary>
/// Static constructor.
/// </summary>
/// <remarks>
/// Creates the static maps.
/// </remarks>
static PARCOMPANION_BMIDDisabledIDs()
{
	// Assigned here because s_maps is static readonly. The runtime runs this constructor once,
	// before the type is first used, so the entries below are in place before any instance reads
	// them through _Maps.
	s_maps = new Maps();

	///////////////////////////////////
	///	asignment
	///////////////////////////////////

	// ref name
	s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

	// display name
	s_maps.AddDefaultDisplayName("", Str.Disabled_IDs.BMID);

	// specific settings
	s_maps.neverShow.Add("");
	// The key goes into both neverShow and showInChangeLog. The two sets are filled separately, so
	// keeping the entry hidden does not remove it from the change-log set.
	s_maps.showInChangeLog.Add("");
}
        #endregion Static Constructors

        /***********************************************************************************************
         * Methods
         ***********************************************************************************************/
        #region Methods
PARCOMPANION_BMIDDisabledIDs ICopyable<PARCOMPANION_BMIDDisabledIDs>.getCopy() { return new PARCOMPANION_BMIDDisabledIDs(this); }
/// <summary>
/// The non-generic copy casts this object to the generic interface, so both copy calls reach the
/// same copy constructor and return a new object of this exact type.
/// </summary>
object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_BMIDDisabledIDs>)this).getCopy(); }
        #endregion Methods
    }

    /// <summary>
    /// Same layout as the disabled-ID list: a hidden string list kept in the change log, with no
    /// description, visibility rule or reverse map. It differs only in the display name it
    /// registers.
    /// </summary>
    public class PARCOMPANION_BMIDRejectedIDs : Companion_SelectableListWithRetroSpec<string>, ICopyable<PARCOMPANION_BMIDRejectedIDs>
    {
        /***********************************************************************************************
         * Constatnts
         ***********************************************************************************************/
        #region Constants
        private const string	s_name_INSTANCE = "";
        #endregion Constants

        /***********************************************************************************************
         * Static Variables
         ***********************************************************************************************/
        #region Static Fields
        protected static readonly Maps		s_maps;
        #endregion Static Fields

        /***********************************************************************************************
         * Fields
         ***********************************************************************************************/
        #region Fields
        protected override Maps				_Maps { get { return s_maps; } }
        #endregion Fields

        /***********************************************************************************************
         * Constructors
         ***********************************************************************************************/
        #region Constructors
        public PARCOMPANION_BMIDRejectedIDs(Misc.Reflection.PropertyItem prop, bool isRoot):base(prop, isRoot) { }
        /// <summary>
        /// Copy constructor used by getCopy; the base copy constructor does the copying.
        /// </summary>
        public PARCOMPANION_BMIDRejectedIDs(PARCOMPANION_BMIDRejectedIDs src):base(src) { }
/// <summary>
/// Parameterless constructor; nothing runs beyond the base parameterless constructor.
/// </summary>
public PARCOMPANION_BMIDRejectedIDs() {}
        #endregion Constructors

        /***********************************************************************************************
         * Static Constructors
         ***********************************************************************************************/
        #region Static Constructors
/// <summary>
/// Static constructor.
/// </summary>
/// <remarks>
/// Creates the static maps.
/// </remarks>
static PARCOMPANION_BMIDRejectedIDs()
{
	// Built once per type before first use. Nothing else in this class adds to these maps
	// afterwards.
	s_maps = new Maps();

	///////////////////////////////////
	///	asignment
	///////////////////////////////////

	// ref name
	s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

	// display name
	s_maps.AddDefaultDisplayName("", Str.Rejected_IDs.BMID);

	// specific settings
	s_maps.neverShow.Add("");
	// As in the disabled list, the key is both never shown and recorded for the change log. No
	// reverse reference-name pair is added for this type.
	s_maps.showInChangeLog.Add("");
}
        #endregion Static Constructors

        /***********************************************************************************************
         * Methods
         ***********************************************************************************************/
        #region Methods
PARCOMPANION_BMIDRejectedIDs ICopyable<PARCOMPANION_BMIDRejectedIDs>.getCopy() { return new PARCOMPANION_BMIDRejectedIDs(this); }
/// <summary>
/// Sends the non-generic copy through the generic getCopy, so the copy constructor is the only copy
/// path.
/// </summary>
object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_BMIDRejectedIDs>)this).getCopy(); }
        #endregion Methods
    }

    /// <summary>
    /// Visible string list for choosing which entry to view or modify. Besides a name and
    /// description, it registers a ShowParameter default rule, requests a visibility refresh when
    /// modified and builds the reverse reference-name map.
    /// </summary>
    public class PARCOMPANION_BMIDSelectionList : Companion_SelectableListWithRetroSpec<string>, ICopyable<PARCOMPANION_BMIDSelectionList>
    {
        /***********************************************************************************************
         * Constatnts
         ***********************************************************************************************/
        #region Constants
        private const string	s_name_INSTANCE = "";
        #endregion Constants

        /***********************************************************************************************
         * Static Variables
         ***********************************************************************************************/
        #region Static Fields
        protected static readonly Maps		s_maps;
        #endregion Static Fields

        /***********************************************************************************************
         * Fields
         ***********************************************************************************************/
        #region Fields
        protected override Maps				_Maps { get { return s_maps; } }
        #endregion Fields

        /***********************************************************************************************
         * Constructors
         ***********************************************************************************************/
        #region Constructors
        public PARCOMPANION_BMIDSelectionList(Misc.Reflection.PropertyItem prop, bool isRoot):base(prop, isRoot) { }
        /// <summary>
        /// Copy constructor reached from getCopy; copying is left to the base class.
        /// </summary>
        public PARCOMPANION_BMIDSelectionList(PARCOMPANION_BMIDSelectionList src):base(src) { }
/// <summary>
/// Parameterless constructor; only the base parameterless constructor runs.
/// </summary>
public PARCOMPANION_BMIDSelectionList() {}
        #endregion Constructors

        /***********************************************************************************************
         * Static Constructors
         ***********************************************************************************************/
        #region Static Constructors
/// <summary>
/// Static constructor.
/// </summary>
/// <remarks>
/// Creates the static maps.
/// </remarks>
static PARCOMPANION_BMIDSelectionList()
{
	// Filled in a set order with the reference name first, because the reverse-mapping loop at the
	// end inverts whatever referenceNameFromPropertyName holds at that point.
	s_maps = new Maps();

	///////////////////////////////////
	///	asignment
	///////////////////////////////////

	// ref name
	s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

	// display name
	s_maps.AddDefaultDisplayName("", Str.Selected_Body_Maker.Dflt);

	// description
	s_maps.AddDefaultDescription("", Str.Select_the_Body_Maker_you_wish_to_view_or_modify_.Dflt);

	// visibility
	ParameterLib.DisplayableParameter.ShowStates showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
	// The default rule comes from the local showState, which is ShowParameter. The next step adds
	// the same key to requiresVisibilityRefreshOnModified, so a change of selection is marked as
	// needing a visibility refresh.
	s_maps.defaultVisibilityRuleFromName.Add("", showState);

	// is visibility request
	s_maps.requiresVisibilityRefreshOnModified.Add("");

	// create reverse mappings
	foreach(KeyValuePair<string,string> kvp in s_maps.referenceNameFromPropertyName)
		s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
}
        #endregion Static Constructors

        /***********************************************************************************************
         * Methods
         ***********************************************************************************************/
        #region Methods
PARCOMPANION_BMIDSelectionList ICopyable<PARCOMPANION_BMIDSelectionList>.getCopy() { return new PARCOMPANION_BMIDSelectionList(this); }
/// <summary>
/// The non-generic copy goes through the generic getCopy and ends at the copy constructor.
/// </summary>
object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_BMIDSelectionList>)this).getCopy(); }
        #endregion Methods
    }

    /// <summary>
    /// Button-valued companion, a Companion_SimpleValue of ButtonProperty. It registers a name, a
    /// one-string description, a ShowParameter default and a visibility refresh on modification, in
    /// the same order as the selection list.
    /// </summary>
    public class PARCOMPANION_BMIDViewTemplate : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_BMIDViewTemplate>
    {
        /***********************************************************************************************
         * Constatnts
         ***********************************************************************************************/
        #region Constants
        private const string	s_name_INSTANCE = "";
        #endregion Constants

        /***********************************************************************************************
         * Static Variables
         ***********************************************************************************************/
        #region Static Fields
        protected static readonly Maps		s_maps;
        #endregion Static Fields

        /***********************************************************************************************
         * Fields
         ***********************************************************************************************/
        #region Fields
        protected override Maps				_Maps { get { return s_maps; } }
        #endregion Fields

        /***********************************************************************************************
         * Constructors
         ***********************************************************************************************/
        #region Constructors
        public PARCOMPANION_BMIDViewTemplate(Misc.Reflection.PropertyItem prop, bool isRoot):base(prop, isRoot) { }
        /// <summary>
        /// Copy constructor; the base copy constructor does all the work.
        /// </summary>
        public PARCOMPANION_BMIDViewTemplate(PARCOMPANION_BMIDViewTemplate src):base(src) { }
/// <summary>
/// Parameterless constructor relying only on the base defaults.
/// </summary>
public PARCOMPANION_BMIDViewTemplate() {}
        #endregion Constructors

        /***********************************************************************************************
         * Static Constructors
         ***********************************************************************************************/
        #region Static Constructors
/// <summary>
/// Static constructor.
/// </summary>
/// <remarks>
/// Creates the static maps.
/// </remarks>
static PARCOMPANION_BMIDViewTemplate()
{
	// One Maps object for this type, shared by all instances through _Maps.
	s_maps = new Maps();

	///////////////////////////////////
	///	asignment
	///////////////////////////////////

	// ref name
	s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

	// display name
	s_maps.AddDefaultDisplayName("", Str.View_Body_Maker.Command);

	// description
	s_maps.AddDefaultDescription("", Str.Displays_the_seed_image_for_the_selected_body_maker_.Dflt);

	// visibility
	ParameterLib.DisplayableParameter.ShowStates showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
	// Registers the ShowParameter default under the shared key. The loop below then inverts the
	// single reference-name pair, so INSTANCE maps back to that key.
	s_maps.defaultVisibilityRuleFromName.Add("", showState);

	// is visibility request
	s_maps.requiresVisibilityRefreshOnModified.Add("");

	// create reverse mappings
	foreach(KeyValuePair<string,string> kvp in s_maps.referenceNameFromPropertyName)
		s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
}
        #endregion Static Constructors

        /***********************************************************************************************
         * Methods
         ***********************************************************************************************/
        #region Methods
PARCOMPANION_BMIDViewTemplate ICopyable<PARCOMPANION_BMIDViewTemplate>.getCopy() { return new PARCOMPANION_BMIDViewTemplate(this); }
/// <summary>
/// Single copy path: cast to the generic interface, then the copy constructor.
/// </summary>
object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_BMIDViewTemplate>)this).getCopy(); }
        #endregion Methods
    }

    /// <summary>
    /// Button-valued companion whose description is a message list of three paragraphs instead of a
    /// single string entry.
    /// </summary>
    public class PARCOMPANION_BMIDLoadSortedImages : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_BMIDLoadSortedImages>
    {
        /***********************************************************************************************
         * Constatnts
         ***********************************************************************************************/
        #region Constants
        private const string	s_name_INSTANCE = "";
        #endregion Constants

        /***********************************************************************************************
         * Static Variables
         ***********************************************************************************************/
        #region Static Fields
        protected static readonly Maps		s_maps;
        #endregion Static Fields

        /***********************************************************************************************
         * Fields
         ***********************************************************************************************/
        #region Fields
        protected override Maps				_Maps { get { return s_maps; } }
        #endregion Fields

        /***********************************************************************************************
         * Constructors
         ***********************************************************************************************/
        #region Constructors
        public PARCOMPANION_BMIDLoadSortedImages(Misc.Reflection.PropertyItem prop, bool isRoot):base(prop, isRoot) { }
        /// <summary>
        /// Copy constructor reached from getCopy.
        /// </summary>
        public PARCOMPANION_BMIDLoadSortedImages(PARCOMPANION_BMIDLoadSortedImages src):base(src) { }
/// <summary>
/// Parameterless constructor; base defaults apply.
/// </summary>
public PARCOMPANION_BMIDLoadSortedImages() {}
        #endregion Constructors

        /***********************************************************************************************
         * Static Constructors
         ***********************************************************************************************/
        #region Static Constructors
/// <summary>
/// Static constructor.
/// </summary>
/// <remarks>
/// Creates the static maps.
/// </remarks>
static PARCOMPANION_BMIDLoadSortedImages()
{
	// Static maps for this type, filled once before first use.
	s_maps = new Maps();

	///////////////////////////////////
	///	asignment
	///////////////////////////////////

	// ref name
	s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

	// display name
	s_maps.AddDefaultDisplayName("", Str.Load_Sorted_Images.BMID);

	// description
	RecursiveMsgList descript_list = new RecursiveMsgList();

	// First paragraph. Msg.S receives the text together with one argument, the set label wrapped
	// by Msg.Symbol; the later paragraphs pass no argument.
	descript_list.Add(Msg.S(Str.Click_to_load_the_images_contained_in_the_selected_body_maker_s_sorting_bin_into_data_set_R0_.Dflt, Msg.Symbol(Str.SET_LABEL_B_.Dflt)));
	// Two NewLine spacers in a row put a blank line between the first and second paragraphs.
	descript_list.Add(SpacingMsg.NewLine);
	descript_list.Add(SpacingMsg.NewLine);
	// Second paragraph, added after the spacers, so the list reads text, break, break, text.
	descript_list.Add(Msg.S(Str.Use_this_to_verify_the_current_settings_and_quality_of_learned_data_The_reported_body_maker_should_be_.the_same_as_the_selected_one_for_all_images_in_the_sorting_bin_.Dflt));
	// The same double spacer comes before the final paragraph.
	descript_list.Add(SpacingMsg.NewLine);
	descript_list.Add(SpacingMsg.NewLine);
	// Last paragraph; no spacer follows it, so the description ends on text.
	descript_list.Add(Msg.S(Str.This_may_also_be_used_to_find_images_accidentally_sorted_into_the_wrong_bin_.Dflt));

	// The whole list is stored as one description, through the AddDefaultDescription overload that
	// takes a RecursiveMsgList instead of a single string entry.
	s_maps.AddDefaultDescription("", descript_list);

	// visibility
	ParameterLib.DisplayableParameter.ShowStates showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
	// ShowParameter default rule. The following entries add the visibility refresh and then the
	// reverse map, as in the other button classes.
	s_maps.defaultVisibilityRuleFromName.Add("", showState);

	// is visibility request
	s_maps.requiresVisibilityRefreshOnModified.Add("");

	// create reverse mappings
	foreach(KeyValuePair<string,string> kvp in s_maps.referenceNameFromPropertyName)
		s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
}
        #endregion Static Constructors

        /***********************************************************************************************
         * Methods
         ***********************************************************************************************/
        #region Methods
PARCOMPANION_BMIDLoadSortedImages ICopyable<PARCOMPANION_BMIDLoadSortedImages>.getCopy() { return new PARCOMPANION_BMIDLoadSortedImages(this); }
/// <summary>
/// The non-generic copy ends at the copy constructor through getCopy.
/// </summary>
object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_BMIDLoadSortedImages>)this).getCopy(); }
        #endregion Methods
    }

    /// <summary>
    /// Button-valued companion following the same pattern as the view button: a one-string
    /// description, a ShowParameter default, a visibility refresh on modification and a reverse
    /// map.
    /// </summary>
    public class PARCOMPANION_BMIDCollectImages : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_BMIDCollectImages>
    {
        /***********************************************************************************************
         * Constatnts
         ***********************************************************************************************/
        #region Constants
        private const string	s_name_INSTANCE = "";
        #endregion Constants

        /***********************************************************************************************
         * Static Variables
         ***********************************************************************************************/
        #region Static Fields
        protected static readonly Maps		s_maps;
        #endregion Static Fields

        /***********************************************************************************************
         * Fields
         ***********************************************************************************************/
        #region Fields
        protected override Maps				_Maps { get { return s_maps; } }
        #endregion Fields

        /***********************************************************************************************
         * Constructors
         ***********************************************************************************************/
        #region Constructors
        public PARCOMPANION_BMIDCollectImages(Misc.Reflection.PropertyItem prop, bool isRoot):base(prop, isRoot) { }
        /// <summary>
        /// Copy constructor; copying is left to the base class.
        /// </summary>
        public PARCOMPANION_BMIDCollectImages(PARCOMPANION_BMIDCollectImages src):base(src) { }
/// <summary>
/// Parameterless constructor using base defaults.
/// </summary>
public PARCOMPANION_BMIDCollectImages() {}
        #endregion Constructors

        /***********************************************************************************************
         * Static Constructors
         ***********************************************************************************************/
        #region Static Constructors
/// <summary>
/// Static constructor.
/// </summary>
/// <remarks>
/// Creates the static maps.
/// </remarks>
static PARCOMPANION_BMIDCollectImages()
{
	// Static maps shared by every instance of this type.
	s_maps = new Maps();

	///////////////////////////////////
	///	asignment
	///////////////////////////////////

	// ref name
	s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

	// display name
	s_maps.AddDefaultDisplayName("", Str.Collect_Images.BMIDCommand);

	// description
	s_maps.AddDefaultDescription("", Str.Collect_online_images_of_the_body_makers_to_be_used_in_learning_the_body_maker_ids_.Dflt);

	// visibility
	ParameterLib.DisplayableParameter.ShowStates showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
	// Default ShowParameter rule. The reverse loop that closes this constructor sees only the one
	// reference-name pair added above.
	s_maps.defaultVisibilityRuleFromName.Add("", showState);

	// is visibility request
	s_maps.requiresVisibilityRefreshOnModified.Add("");

	// create reverse mappings
	foreach(KeyValuePair<string,string> kvp in s_maps.referenceNameFromPropertyName)
		s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
}
        #endregion Static Constructors

        /***********************************************************************************************
         * Methods
         ***********************************************************************************************/
        #region Methods
PARCOMPANION_BMIDCollectImages ICopyable<PARCOMPANION_BMIDCollectImages>.getCopy() { return new PARCOMPANION_BMIDCollectImages(this); }
/// <summary>
/// Both copy calls return a new instance built by the copy constructor.
/// </summary>
object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_BMIDCollectImages>)this).getCopy(); }
        #endregion Methods
    }

    /// <summary>
    /// Button-valued companion for opening the sorter. Its maps follow the same order as the other
    /// buttons, with a single-string description.
    /// </summary>
    public class PARCOMPANION_BMIDSortImages : Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_BMIDSortImages>
    {
        /***********************************************************************************************
         * Constatnts
         ***********************************************************************************************/
        #region Constants
        private const string	s_name_INSTANCE = "";
        #endregion Constants

        /***********************************************************************************************
         * Static Variables
         ***********************************************************************************************/
        #region Static Fields
        protected static readonly Maps		s_maps;
        #endregion Static Fields

        /***********************************************************************************************
         * Fields
         ***********************************************************************************************/
        #region Fields
        protected override Maps				_Maps { get { return s_maps; } }
        #endregion Fields

        /***********************************************************************************************
         * Constructors
         ***********************************************************************************************/
        #region Constructors
        public PARCOMPANION_BMIDSortImages(Misc.Reflection.PropertyItem prop, bool isRoot):base(prop, isRoot) { }
        /// <summary>
        /// Copy constructor used by getCopy.
        /// </summary>
        public PARCOMPANION_BMIDSortImages(PARCOMPANION_BMIDSortImages src):base(src) { }
/// <summary>
/// Parameterless constructor; only the base constructor runs.
/// </summary>
public PARCOMPANION_BMIDSortImages() {}
        #endregion Constructors

        /***********************************************************************************************
         * Static Constructors
         ***********************************************************************************************/
        #region Static Constructors
/// <summary>
/// Static constructor.
/// </summary>
/// <remarks>
/// Creates the static maps.
/// </remarks>
static PARCOMPANION_BMIDSortImages()
{
	// Filled once, before the first use of the type.
	s_maps = new Maps();

	///////////////////////////////////
	///	asignment
	///////////////////////////////////

	// ref name
	s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

	// display name
	s_maps.AddDefaultDisplayName("", Str.Sort_Images.BMIDSelection);

	// description
	s_maps.AddDefaultDescription("", Str.Opens_the_image_sorter_dialog_Learning_the_body_makers_requires_that_the_images_are_sorted_by_the_id_.stamped_onto_the_part_.Dflt);

	// visibility
	ParameterLib.DisplayableParameter.ShowStates showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
	// ShowParameter default. After this, the key is added for a visibility refresh and the reverse
	// map is built.
	s_maps.defaultVisibilityRuleFromName.Add("", showState);

	// is visibility request
	s_maps.requiresVisibilityRefreshOnModified.Add("");

	// create reverse mappings
	foreach(KeyValuePair<string,string> kvp in s_maps.referenceNameFromPropertyName)
		s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
}
        #endregion Static Constructors

        /***********************************************************************************************
         * Methods
         ***********************************************************************************************/
        #region Methods
PARCOMPANION_BMIDSortImages ICopyable<PARCOMPANION_BMIDSortImages>.getCopy() { return new PARCOMPANION_BMIDSortImages(this); }
/// <summary>
/// The non-generic copy goes through the generic getCopy.
/// </summary>
object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_BMIDSortImages>)this).getCopy(); }
        #endregion Methods
    }

    /// <summary>
    /// Limited-number companion. Unlike the list and button classes, it does not request a
    /// visibility refresh, and it merges the maps of LimitedNumber_Companion into its own before
    /// building the reverse map.
    /// </summary>
    public class PARCOMPANION_BMIDLearnIterations : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_BMIDLearnIterations>
    {
        /***********************************************************************************************
         * Constatnts
         ***********************************************************************************************/
        #region Constants
        private const string	s_name_INSTANCE = "";
        #endregion Constants

        /***********************************************************************************************
         * Static Variables
         ***********************************************************************************************/
        #region Static Fields
        protected static readonly Maps		s_maps;
        #endregion Static Fields

        /***********************************************************************************************
         * Fields
         ***********************************************************************************************/
        #region Fields
        protected override Maps				_Maps { get { return s_maps; } }
        #endregion Fields

        /***********************************************************************************************
         * Constructors
         ***********************************************************************************************/
        #region Constructors
        public PARCOMPANION_BMIDLearnIterations(Misc.Reflection.PropertyItem prop, bool isRoot):base(prop, isRoot) { }
        /// <summary>
        /// Copy constructor; the LimitedNumber_Companion copy constructor does the copying.
        /// </summary>
        public PARCOMPANION_BMIDLearnIterations(PARCOMPANION_BMIDLearnIterations src):base(src) { }
/// <summary>
/// Parameterless constructor; only the base parameterless constructor runs.
/// </summary>
public PARCOMPANION_BMIDLearnIterations() {}
        #endregion Constructors

        /***********************************************************************************************
         * Static Constructors
         ***********************************************************************************************/
        #region Static Constructors
/// <summary>
/// Static constructor.
/// </summary>
/// <remarks>
/// Creates the static maps.
/// </remarks>
static PARCOMPANION_BMIDLearnIterations()
{
	// This s_maps hides the static of the same name that LimitedNumber_Companion provides, which
	// is why the base maps are reached further down by qualifying with the class name.
	s_maps = new Maps();

	///////////////////////////////////
	///	asignment
	///////////////////////////////////

	// ref name
	s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

	// display name
	s_maps.AddDefaultDisplayName("", Str.Learn_Passes.Dflt);

	// description
	RecursiveMsgList descript_list = new RecursiveMsgList();

	// First paragraph uses the BMID variant of the text entry.
	descript_list.Add(Msg.S(Str.The_number_of_times_to_repeat_the_learn_process_to_refine_the_results_.BMID));
	// Two spacers in a row leave a blank line between the paragraphs.
	descript_list.Add(SpacingMsg.NewLine);
	descript_list.Add(SpacingMsg.NewLine);
	// Second paragraph uses the TemplateRegistration variant of its text entry, not a BMID one.
	descript_list.Add(Msg.S(Str.Increasing_the_number_of_learn_passes_reduces_the_influence_of_the_seed_image_but_increases_the_learn_time_.TemplateRegistration));

	// The two-paragraph list is registered as the single default description.
	s_maps.AddDefaultDescription("", descript_list);

	// visibility
	ParameterLib.DisplayableParameter.ShowStates showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
	// This class's own name, description and visibility entries go in before AddFromBase merges
	// the base maps. The reverse loop runs after both, so it inverts every pair in
	// referenceNameFromPropertyName as it stands after the merge.
	s_maps.defaultVisibilityRuleFromName.Add("", showState);

	// create default mappings
	s_maps.AddFromBase(InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

	// create reverse mappings
	foreach(KeyValuePair<string,string> kvp in s_maps.referenceNameFromPropertyName)
		s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
}
        #endregion Static Constructors

        /***********************************************************************************************
         * Methods
         ***********************************************************************************************/
        #region Methods
PARCOMPANION_BMIDLearnIterations ICopyable<PARCOMPANION_BMIDLearnIterations>.getCopy() { return new PARCOMPANION_BMIDLearnIterations(this); }
/// <summary>
/// The non-generic copy returns the object built by the copy constructor through getCopy.
/// </summary>
object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_BMIDLearnIterations>)this).getCopy(); }
        #endregion Methods
    }
}
