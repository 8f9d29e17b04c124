/*
 * Attaches display metadata to the parameters used for finding finish corners: two boolean toggles
 * for showing the corners and the corner search, and four limited-number settings for search
 * offsets and the share of found edges used. Each class builds one static Maps object in its
 * static constructor, keyed by a single instance name, holding a display name, a description and a
 * default visibility state. Instance members reach those maps through the _Maps override. The
 * numeric classes also merge LimitedNumber_Companion's maps before the reference-to-property map
 * is built by reversing the property-to-reference map. Copies go through ICopyable, which calls
 * each class's copy constructor.
 */
using System.Collections.Generic;
using InspectionManagerLib.Limits;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using ParameterLib;
using ParameterLibrary;
using Selmerix.Localization;

namespace InspectionManagerLib.ParameterCompanionLibrary
{
    /// <summary>
    /// Boolean companion that registers its value as affecting visibility, so changing it asks for
    /// a visibility refresh; the classes below repeat this construction pattern with their own
    /// texts.
    /// </summary>
    public class PARCOMPANION_ShowCorners : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ShowCorners>
    {
        /// <summary>
        /// Single key under which every map entry of this companion is stored; its reference name
        /// is INSTANCE.
        /// </summary>
        const string s_name_INSTANCE = "";

        /// <summary>
        /// Shared by all instances of this class and filled once by the static constructor, so any
        /// change to it would affect every instance.
        /// </summary>
        protected static readonly CompanionBase.Maps s_maps;
        /// <summary>
        /// Hands this class's own static maps to code that works through _Maps, so lookups use the
        /// entries set up below rather than another class's.
        /// </summary>
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        /// <summary>
        /// Runs once before first use of the type and fills s_maps in order: names, texts,
        /// visibility, then the reverse map last, so that map sees every reference name added
        /// earlier.
        /// </summary>
        static PARCOMPANION_ShowCorners()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Show_Corners.Dflt);

            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Show_the_location_of_the_finish_corners_.Dflt);

            DisplayableParameter.ShowStates showState_Enabled = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState_Enabled);
            // Registers the toggle as one whose change needs a visibility refresh; the numeric
            // companions below leave this out.
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            // Builds the reverse lookup from the forward one; with only the INSTANCE entry, it
            // ends with INSTANCE mapping back to the instance key. Reference names must be
            // distinct for the reversed map to hold one entry per name.
            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        public PARCOMPANION_ShowCorners(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_ShowCorners(PARCOMPANION_ShowCorners src) : base(src) { }
        public PARCOMPANION_ShowCorners() : base() { }
        /// <summary>
        /// Explicit implementation: the copy is made by the copy constructor, so it carries
        /// whatever the base copy constructor carries.
        /// </summary>
        PARCOMPANION_ShowCorners ICopyable<PARCOMPANION_ShowCorners>.getCopy()
        {
            return new PARCOMPANION_ShowCorners(this);
        }

        /// <summary>
        /// Non-generic entry point for callers holding only ICopyable; it casts to the typed
        /// interface so both paths return the same kind of copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_ShowCorners>)this).getCopy();
        }

    }


    public class PARCOMPANION_ShowCornerSearch : Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ShowCornerSearch>
    {
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        static PARCOMPANION_ShowCornerSearch()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Show_Corner_Search.Dflt);

            Msg desc = Msg.S(Str.Show_in_the_overlay_the_search_used_to_find_the_finish_corners_.Dflt);
            // Passes the Show_Graphics text along with the hint, naming the image context menu
            // entry the user must also enable.
            Msg descSub = Msg.S(Str.You_must_also_enable_R0_in_the_context_menu_of_the_image_.Dflt, Str.Show_Graphics.Dflt);
            // Joins the main text and the parenthesized hint with two spaces and translates both
            // now, so the description is stored as one already translated string rather than as a
            // message.
            s_maps.AddDefaultDescription(s_name_INSTANCE, desc.ToTranslatedString() + TextHelper.Spaces(2) + TextHelper.SurroundWith_Parens(descSub.ToTranslatedString()));

            DisplayableParameter.ShowStates showState_Enabled = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState_Enabled);
            s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        public PARCOMPANION_ShowCornerSearch(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_ShowCornerSearch(PARCOMPANION_ShowCornerSearch src) : base(src) { }
        public PARCOMPANION_ShowCornerSearch() : base() { }
        PARCOMPANION_ShowCornerSearch ICopyable<PARCOMPANION_ShowCornerSearch>.getCopy()
        {
            return new PARCOMPANION_ShowCornerSearch(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_ShowCornerSearch>)this).getCopy();
        }

    }

    /// <summary>
    /// Numeric companion for the inward offset of the top search vectors; it takes limit handling
    /// from LimitedNumber_Companion and adds only its own texts and visibility.
    /// </summary>
    public class PARCOMPANION_FR_CornerTopOffset : LimitedNumber_Companion, ICopyable<PARCOMPANION_FR_CornerTopOffset>
    {
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        static PARCOMPANION_FR_CornerTopOffset()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // Two-part display name built with the R0_R1 group format, with Top Search as the
            // group and Inward Shift as the item; the side classes below use the same format with
            // Side Search.
            LocalizableMsg locMsg = Msg.F(Str.R0_R1.GroupColonName, Msg.F(Str.Top_Search.FinshLocation), Msg.F(Str.Inward_Shift.FinshTopSearch));

            s_maps.AddDefaultDisplayName(s_name_INSTANCE,  locMsg);

            // Description is kept as a list of messages, with two newline spacers between the
            // explanation and the hint, rather than as a pre-joined string.
            RecursiveMsgList recList = new RecursiveMsgList();
            // Str.Show_Corner_Search.Dflt is passed to the hint text, tying it to the Show Corner
            // Search toggle declared above.
            recList.Add(
                Msg.S(Str.The_amount_to_offset_from_the_approximate_corners_the_top_minus_search_vectors_inwards_toward_center_.of_the_finish_.Dflt),
                SpacingMsg.NewLine, SpacingMsg.NewLine,
                Msg.S(Str.Enable_R0_to_show_the_top_minus_search_vectors_which_intersect_with_the_top_of_the_finish_and_are_looking_.for_the_end_points_of_the_finish_corner_located_at_the_finish_top_.Dflt, Str.Show_Corner_Search.Dflt));
            s_maps.AddDefaultDescription(s_name_INSTANCE, recList);

            DisplayableParameter.ShowStates showState_Enabled = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState_Enabled);


            // Merges the base limited-number maps into this class's maps; it sits before the
            // reverse loop so any reference names it brings in are reversed as well.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        public PARCOMPANION_FR_CornerTopOffset(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_FR_CornerTopOffset(PARCOMPANION_FR_CornerTopOffset src) : base(src) { }
        public PARCOMPANION_FR_CornerTopOffset() : base() { }
        PARCOMPANION_FR_CornerTopOffset ICopyable<PARCOMPANION_FR_CornerTopOffset>.getCopy()
        {
            return new PARCOMPANION_FR_CornerTopOffset(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_FR_CornerTopOffset>)this).getCopy();
        }

    }

    /// <summary>
    /// Numeric companion for how far the side search vector is shifted downward from the
    /// approximate corner along the finish.
    /// </summary>
    public class PARCOMPANION_FR_CornerSideOffsetSide : LimitedNumber_Companion, ICopyable<PARCOMPANION_FR_CornerSideOffsetSide>
    {
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        static PARCOMPANION_FR_CornerSideOffsetSide()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            // Same group format as the top offset, with Side Search as the group and Down Shift as
            // the item.
            LocalizableMsg locMsg = Msg.F(Str.R0_R1.GroupColonName, Msg.F(Str.Side_Search.FinishLocation), Msg.F(Str.Down_Shift.FinishSideSearch));

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, locMsg);

            Msg desc = Msg.S(Str.Specifies_how_much_from_the_approximate_corner_the_side_vector_used_for_finding_the_actual_corner_is_.shifted_downward_top_minus_to_minus_bottom_along_the_finish_.Dflt);
            Msg desc2 = Msg.S(Str.Enable_R0_to_show_the_side_minus_search_vectors_which_intersect_with_the_side_of_the_finish_and_are_looking_.for_the_end_points_of_the_finish_corner_located_at_the_finish_sides_.Dflt, Str.Show_Corner_Search.Dflt);
            // Joins the two translated texts with a blank line when the type initializes, giving
            // the same layout the list-based descriptions get from their two newline spacers.
            s_maps.AddDefaultDescription(s_name_INSTANCE, desc.ToTranslatedString() + "\n\n" + desc2.ToTranslatedString());

            DisplayableParameter.ShowStates showState_Enabled = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState_Enabled);


            // As in the other numeric classes, the base maps are merged before the reverse map is
            // built.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        public PARCOMPANION_FR_CornerSideOffsetSide(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_FR_CornerSideOffsetSide(PARCOMPANION_FR_CornerSideOffsetSide src) : base(src) { }
        public PARCOMPANION_FR_CornerSideOffsetSide() : base() { }
        PARCOMPANION_FR_CornerSideOffsetSide ICopyable<PARCOMPANION_FR_CornerSideOffsetSide>.getCopy()
        {
            return new PARCOMPANION_FR_CornerSideOffsetSide(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_FR_CornerSideOffsetSide>)this).getCopy();
        }

    }

    /// <summary>
    /// Side counterpart of the top inward offset: same construction, with Side Search as the group
    /// and the side-search texts.
    /// </summary>
    public class PARCOMPANION_FR_CornerSideOffsetTop : LimitedNumber_Companion, ICopyable<PARCOMPANION_FR_CornerSideOffsetTop>
    {
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        static PARCOMPANION_FR_CornerSideOffsetTop()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");

            LocalizableMsg locMsg = Msg.F(Str.R0_R1.GroupColonName, Msg.F(Str.Side_Search.FinishLocation), Msg.F(Str.Inward_Shift.FinshSideSearch));

            s_maps.AddDefaultDisplayName(s_name_INSTANCE,  locMsg);

            RecursiveMsgList recList = new RecursiveMsgList();
            recList.Add(
                Msg.S(Str.The_amount_to_offset_from_the_approximate_corners_the_side_minus_search_vectors_inwards_toward_center_.of_the_finish_.Dflt),
                SpacingMsg.NewLine, SpacingMsg.NewLine,
                Msg.S(Str.Enable_R0_to_show_the_side_minus_search_vectors_which_intersect_with_the_side_of_the_finish_and_are_looking_.for_the_end_points_of_the_finish_corner_located_at_the_finish_sides_.Dflt, Str.Show_Corner_Search.Dflt));
            s_maps.AddDefaultDescription(s_name_INSTANCE, recList);

            DisplayableParameter.ShowStates showState_Enabled = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState_Enabled);


            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        public PARCOMPANION_FR_CornerSideOffsetTop(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_FR_CornerSideOffsetTop(PARCOMPANION_FR_CornerSideOffsetTop src) : base(src) { }
        public PARCOMPANION_FR_CornerSideOffsetTop() : base() { }
        PARCOMPANION_FR_CornerSideOffsetTop ICopyable<PARCOMPANION_FR_CornerSideOffsetTop>.getCopy()
        {
            return new PARCOMPANION_FR_CornerSideOffsetTop(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_FR_CornerSideOffsetTop>)this).getCopy();
        }

    }

    /// <summary>
    /// Numeric companion for the percentage of found top edges used when locating the end points of
    /// the finish corners.
    /// </summary>
    public class PARCOMPANION_FR_TopPercentEdgesUsed : LimitedNumber_Companion, ICopyable<PARCOMPANION_FR_TopPercentEdgesUsed>
    {
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        static PARCOMPANION_FR_TopPercentEdgesUsed()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");


            LocalizableMsg locMsg = Msg.F(Str.R0_R1.GroupColonName, Msg.F(Str.Top_Search.FinshLocation), Msg.F(Str.Edges_Used.PercentageFound));

            s_maps.AddDefaultDisplayName(s_name_INSTANCE,  locMsg);

            // This description text is shared with the side percentage companion below; only the
            // display names differ.
            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Percentage_of_found_edges_to_use_in_locating_the_end_points_of_the_corners_of_the_finish_Helps_ignore_.water_droplets_.Dflt );

            DisplayableParameter.ShowStates showState_Enabled = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState_Enabled);


            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        public PARCOMPANION_FR_TopPercentEdgesUsed(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_FR_TopPercentEdgesUsed(PARCOMPANION_FR_TopPercentEdgesUsed src) : base(src) { }
        public PARCOMPANION_FR_TopPercentEdgesUsed() : base() { }
        PARCOMPANION_FR_TopPercentEdgesUsed ICopyable<PARCOMPANION_FR_TopPercentEdgesUsed>.getCopy()
        {
            return new PARCOMPANION_FR_TopPercentEdgesUsed(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_FR_TopPercentEdgesUsed>)this).getCopy();
        }

    }

    /// <summary>
    /// Side counterpart of the top percentage companion, differing only in its Side Search group
    /// name.
    /// </summary>
    public class PARCOMPANION_FR_SidePercentEdgesUsed : LimitedNumber_Companion, ICopyable<PARCOMPANION_FR_SidePercentEdgesUsed>
    {
        const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        static PARCOMPANION_FR_SidePercentEdgesUsed()
        {
            s_maps = new CompanionBase.Maps();
            s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");


            LocalizableMsg locMsg = Msg.F(Str.R0_R1.GroupColonName, Msg.F(Str.Side_Search.FinishLocation), Msg.F(Str.Edges_Used.PercentageFound ));

            s_maps.AddDefaultDisplayName(s_name_INSTANCE, locMsg);

            s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Percentage_of_found_edges_to_use_in_locating_the_end_points_of_the_corners_of_the_finish_Helps_ignore_.water_droplets_.Dflt);

            DisplayableParameter.ShowStates showState_Enabled = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, showState_Enabled);


            // Merged before the reverse loop, matching the order used by the other numeric
            // companions.
            s_maps.AddFromBase(LimitedNumber_Companion.s_maps);

            foreach (KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName)
            {
                s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
            }
        }

        public PARCOMPANION_FR_SidePercentEdgesUsed(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public PARCOMPANION_FR_SidePercentEdgesUsed(PARCOMPANION_FR_SidePercentEdgesUsed src) : base(src) { }
        public PARCOMPANION_FR_SidePercentEdgesUsed() : base() { }
        PARCOMPANION_FR_SidePercentEdgesUsed ICopyable<PARCOMPANION_FR_SidePercentEdgesUsed>.getCopy()
        {
            return new PARCOMPANION_FR_SidePercentEdgesUsed(this);
        }

        object ICopyable.getCopy_()
        {
            return ((ICopyable<PARCOMPANION_FR_SidePercentEdgesUsed>)this).getCopy();
        }

    }
}
