/*
 * Sets up the contour-pattern settings: two limited numbers for where the learned pattern starts
 * and how long it is, and two booleans for showing the learned section and the match location.
 * Each class builds one static Maps in its static constructor and exposes it to the base class
 * through _Maps, so all instances of a type share it. The number classes merge the
 * LimitedNumber_Companion maps in after their own entries, while the boolean classes instead
 * request a visibility refresh on modification. Both kinds end by building the reverse
 * reference-name map. Copying runs from getCopy_ to getCopy to the copy constructor, and from
 * there to the base.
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
    /// Limited-number companion for the pattern start. Its own maps hide the base static s_maps, so
    /// the base maps are merged in by qualified name.
    /// </summary>
    public class PARCOMPANION_CL_PatternStartIndex : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_CL_PatternStartIndex>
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
        public PARCOMPANION_CL_PatternStartIndex(Misc.Reflection.PropertyItem prop, bool isRoot):base(prop, isRoot) { }
        /// <summary>
        /// Copy constructor reached from getCopy; the base class does the copying.
        /// </summary>
        public PARCOMPANION_CL_PatternStartIndex(PARCOMPANION_CL_PatternStartIndex src):base(src) { }
/// <summary>
/// Parameterless constructor; base defaults apply.
/// </summary>
public PARCOMPANION_CL_PatternStartIndex() {}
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
static PARCOMPANION_CL_PatternStartIndex()
{
	// Assigned once here because s_maps is static readonly. Every instance then reads these maps
	// through _Maps.
	s_maps = new Maps();

	///////////////////////////////////
	///	asignment
	///////////////////////////////////

	// ref name
	s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

	// display name
	s_maps.AddDefaultDisplayName("", Str.Pattern_Start.Centerline);

	// description
	RecursiveMsgList descript_list = new RecursiveMsgList();

	// First paragraph, using the Centerline variant of the text entry.
	descript_list.Add(Msg.S(Str.The_start_position_for_the_learned_contour_pattern_.Centerline));
	// A double NewLine puts one blank line between the paragraphs.
	descript_list.Add(SpacingMsg.NewLine);
	descript_list.Add(SpacingMsg.NewLine);
	// Second paragraph, taken from the shared default text entry.
	descript_list.Add(Msg.S(Str.Use_diagnostic_display_options_to_aid_the_setup_.Dflt));

	// The two-paragraph list becomes the single default description.
	s_maps.AddDefaultDescription("", descript_list);

	// visibility
	ParameterLib.DisplayableParameter.ShowStates showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
	// The ShowParameter default is entered before AddFromBase merges the base maps. The reverse
	// loop runs after that, so it sees the merged reference names.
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
PARCOMPANION_CL_PatternStartIndex ICopyable<PARCOMPANION_CL_PatternStartIndex>.getCopy() { return new PARCOMPANION_CL_PatternStartIndex(this); }
/// <summary>
/// Single copy path through the generic getCopy and the copy constructor.
/// </summary>
object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CL_PatternStartIndex>)this).getCopy(); }
        #endregion Methods
    }

    /// <summary>
    /// Limited-number companion for the pattern length. Its maps are built in the same order as the
    /// start index, with its own name and first paragraph.
    /// </summary>
    public class PARCOMPANION_CL_PatternSize : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_CL_PatternSize>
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
        public PARCOMPANION_CL_PatternSize(Misc.Reflection.PropertyItem prop, bool isRoot):base(prop, isRoot) { }
        /// <summary>
        /// Copy constructor; copying is left to the base class.
        /// </summary>
        public PARCOMPANION_CL_PatternSize(PARCOMPANION_CL_PatternSize src):base(src) { }
/// <summary>
/// Parameterless constructor relying only on the base constructor.
/// </summary>
public PARCOMPANION_CL_PatternSize() {}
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
static PARCOMPANION_CL_PatternSize()
{
	// Static maps for this type, filled once before first use.
	s_maps = new Maps();

	///////////////////////////////////
	///	asignment
	///////////////////////////////////

	// ref name
	s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

	// display name
	s_maps.AddDefaultDisplayName("", Str.Pattern_Size.Centerline);

	// description
	RecursiveMsgList descript_list = new RecursiveMsgList();

	// First paragraph, using the Centerline text entry for the pattern length.
	descript_list.Add(Msg.S(Str.The_length_of_the_contour_pattern_given_as_a_number_of_search_vectors_which_define_pairs_of_opposite_edges_.Centerline));
	// Two spacers give a blank line before the closing paragraph.
	descript_list.Add(SpacingMsg.NewLine);
	descript_list.Add(SpacingMsg.NewLine);
	// Closing paragraph shared with the start index, taken from the same default text entry.
	descript_list.Add(Msg.S(Str.Use_diagnostic_display_options_to_aid_the_setup_.Dflt));

	// Registers the list as one description through the RecursiveMsgList overload.
	s_maps.AddDefaultDescription("", descript_list);

	// visibility
	ParameterLib.DisplayableParameter.ShowStates showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
	// Own visibility rule first, then the base merge, then the reverse loop; this order lets the
	// loop invert the merged reference names.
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
PARCOMPANION_CL_PatternSize ICopyable<PARCOMPANION_CL_PatternSize>.getCopy() { return new PARCOMPANION_CL_PatternSize(this); }
/// <summary>
/// The non-generic copy goes through the generic interface to the copy constructor.
/// </summary>
object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CL_PatternSize>)this).getCopy(); }
        #endregion Methods
    }

    /// <summary>
    /// Boolean companion for showing the learned section. It adds no base maps, and it asks for a
    /// visibility refresh when modified.
    /// </summary>
    public class PARCOMPANION_CL_ShowPattern : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_CL_ShowPattern>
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
        public PARCOMPANION_CL_ShowPattern(Misc.Reflection.PropertyItem prop, bool isRoot):base(prop, isRoot) { }
        /// <summary>
        /// Copy constructor used by getCopy.
        /// </summary>
        public PARCOMPANION_CL_ShowPattern(PARCOMPANION_CL_ShowPattern src):base(src) { }
/// <summary>
/// Parameterless constructor; only the base parameterless constructor runs.
/// </summary>
public PARCOMPANION_CL_ShowPattern() {}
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
static PARCOMPANION_CL_ShowPattern()
{
	// One Maps object per type, created before first use.
	s_maps = new Maps();

	///////////////////////////////////
	///	asignment
	///////////////////////////////////

	// ref name
	s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

	// display name
	s_maps.AddDefaultDisplayName("", Str.Show_Learned_Section.Centerline);

	// description
	s_maps.AddDefaultDescription("", Str.Shows_the_section_over_which_the_contour_pattern_was_originally_learned_.Centerline);

	// visibility
	ParameterLib.DisplayableParameter.ShowStates showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
	// ShowParameter default. The key is then added to requiresVisibilityRefreshOnModified, so
	// toggling the value is marked for a visibility refresh.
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
PARCOMPANION_CL_ShowPattern ICopyable<PARCOMPANION_CL_ShowPattern>.getCopy() { return new PARCOMPANION_CL_ShowPattern(this); }
/// <summary>
/// Both copy calls return a new instance from the copy constructor.
/// </summary>
object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CL_ShowPattern>)this).getCopy(); }
        #endregion Methods
    }

    /// <summary>
    /// Boolean companion for showing the best-match location. It is set up the same way as the
    /// learned-section flag, apart from its name and description.
    /// </summary>
    public class PARCOMPANION_CL_ShowPatternMatch : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_CL_ShowPatternMatch>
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
        public PARCOMPANION_CL_ShowPatternMatch(Misc.Reflection.PropertyItem prop, bool isRoot):base(prop, isRoot) { }
        /// <summary>
        /// Copy constructor; copying is left to the base class.
        /// </summary>
        public PARCOMPANION_CL_ShowPatternMatch(PARCOMPANION_CL_ShowPatternMatch src):base(src) { }
/// <summary>
/// Parameterless constructor using base defaults.
/// </summary>
public PARCOMPANION_CL_ShowPatternMatch() {}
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
static PARCOMPANION_CL_ShowPatternMatch()
{
	// Static maps filled once, shared by every instance of this type.
	s_maps = new Maps();

	///////////////////////////////////
	///	asignment
	///////////////////////////////////

	// ref name
	s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");

	// display name
	s_maps.AddDefaultDisplayName("", Str.Show_Match_Location.Centerline);

	// description
	s_maps.AddDefaultDescription("", Str.Shows_the_section_that_best_matches_the_learned_contour_pattern_.Centerline);

	// visibility
	ParameterLib.DisplayableParameter.ShowStates showState = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
	// ShowParameter default, then the visibility-refresh flag. The closing loop inverts the single
	// reference-name pair, so INSTANCE maps back to the shared key.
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
PARCOMPANION_CL_ShowPatternMatch ICopyable<PARCOMPANION_CL_ShowPatternMatch>.getCopy() { return new PARCOMPANION_CL_ShowPatternMatch(this); }
/// <summary>
/// The non-generic copy runs through the generic getCopy to the copy constructor.
/// </summary>
object ICopyable.getCopy_() { return ((ICopyable<PARCOMPANION_CL_ShowPatternMatch>)this).getCopy(); }
        #endregion Methods
    }
}
