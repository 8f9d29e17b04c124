/*
 * Six property-grid companions for the bool settings of the neckring search, each binding one bool
 * to a localized display name, help text and visibility rule. Each class builds one static Maps
 * object in its static constructor before the type is first used, and every instance reads it
 * through the _Maps override, so the metadata belongs to the type and not to an instance. Four
 * help texts are composed messages with a localized placeholder; the other two are plain strings.
 * Copies always go through the copy constructor, whichever getCopy form is called.
 */
using Selmerix.Localization;

using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;



namespace ParameterLibrary
{
    /// <summary>
    /// Companion for the bool that draws the locking-ring search vectors in the overlay.
    /// </summary>
    public class PARCOMPANION_LRR_ShowVectors : Companion_SimpleValue< bool >,
                                                Misc.Copying.ICopyable< PARCOMPANION_LRR_ShowVectors >
    {
        #region ------  Names  -----------
        /// <summary>
        /// The one name this companion knows; every map entry below describes this single value.
        /// </summary>
        const string s_name_INSTANCE = "";
        #endregion ------  Names  -----------


        /// <summary>
        /// Static and readonly, so it is assigned once by the static constructor and then shared by
        /// every instance of this type.
        /// </summary>
        protected static readonly Maps s_maps;

        /// <summary>
        /// Hands the shared static maps to the base class, so every instance reports the same
        /// metadata.
        /// </summary>
        protected override Maps _Maps { get { return s_maps; } }


        /// <summary>
        /// Binds a companion to a property item; isRoot is passed to the base unchanged.
        /// </summary>
        public PARCOMPANION_LRR_ShowVectors( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base( prop, isRoot )
        {
        }

        /// <summary>
        /// Copy constructor reached from both getCopy forms; copying any state is left to the base.
        /// </summary>
        public PARCOMPANION_LRR_ShowVectors( PARCOMPANION_LRR_ShowVectors src )
            : base( src )
        {
        }

        /// <summary>
        /// Creates a companion with no property item bound, passing nothing to the base.
        /// </summary>
        public PARCOMPANION_LRR_ShowVectors()
        {
        }


        static PARCOMPANION_LRR_ShowVectors()
        {
            // The maps must exist before any entry is added, so this assignment comes first.
            s_maps = new Maps();


            #region     ------  Map Names to Property Names  --------
            // Forward entry from the instance name to the property name INSTANCE; the reverse
            // lookup at the end is built from this map.
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );
            #endregion ------  Map Names to Property Names  --------


            #region     ------  Default Display Name  ---------------
            // The display name is the default Show Vectors term.
            s_maps.AddDefaultDisplayName( "", Str.Show_Vectors.Dflt );
            #endregion ------  Default Display Name  ---------------


            #region     ------  Default Description  ---------------
            // The help text notes in parentheses that Show Graphics must also be turned on. The
            // Show Graphics term fills the R0 placeholder so it stays localized.
            var msgs = new RecursiveMsgList();
            // The parts are joined in order: the sentence, one space, then the note wrapped in
            // parentheses, so the note reads as a trailing aside.
            msgs.Add(
                Msg.S( Str.Show_the_search_vectors_in_the_overlay_.Dflt ),
                SpacingMsg.Spaces( 1 ),
                SurroundWith.Parens(
                    Msg.S( Str.You_must_also_enable_R0_in_the_context_menu_of_the_image_and_or_ROI_rectangle_.Dflt,
                           Str.Show_Graphics.Dflt ) ) );

            // Registers the composed list rather than a flat string as this value's description.
            s_maps.AddDefaultDescription( "", msgs );
            #endregion ------  Default Description  ---------------


            #region     ------  Default Visibility  -------
            // The visibility is a compile-time constant, the same for every instance of this type.
            const ParameterLib.DisplayableParameter.ShowStates visibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( "", visibility );
            #endregion ------  Default Visibility  -------


            #region ------  Visibility Refresh on Modified  --------
            // Toggling this refreshes visibility so that dependent parameters update.
            s_maps.requiresVisibilityRefreshOnModified.Add( "" );
            #endregion ------  Visibility Refresh on Modified  --------

            #region     ------  Construct property name lookup  ---------------
            // Reverse lookup from reference name to property name. Add throws on a duplicate
            // reference name, which fails the type initializer.
            foreach( var map in s_maps.referenceNameFromPropertyName )
            {
                // Inverts each forward entry; with the single entry above, this yields one map
                // from INSTANCE back to the instance name.
                s_maps.propertyNameFromReferenceName.Add( map.Value, map.Key );
            }
            #endregion ------  Construct property name lookup  ---------------
        }

        /// <summary>
        /// Explicit interface form, so it can be called only through an ICopyable reference, not as
        /// a public method of the class.
        /// </summary>
        PARCOMPANION_LRR_ShowVectors Misc.Copying.ICopyable<PARCOMPANION_LRR_ShowVectors>.getCopy()
        {
            return new PARCOMPANION_LRR_ShowVectors( this );
        }

        /// <summary>
        /// The untyped copy forwards to the typed one, so both return a new instance made by the
        /// copy constructor.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ( ( ICopyable< PARCOMPANION_LRR_ShowVectors > )this ).getCopy();
        }
    }
    /// <summary>
    /// Companion for the bool that draws the neckring search vectors. It shares the help text of
    /// the show vectors option but uses the neckring option display name.
    /// </summary>
    public class PARCOMPANION_LRR_ShowLockingRingVectors : Companion_SimpleValue< bool >,
                                                           Misc.Copying.ICopyable< PARCOMPANION_LRR_ShowLockingRingVectors >
    {
        #region ------  Names  -----------
        /// <summary>
        /// Single name that keys every entry of this companion's maps.
        /// </summary>
        const string s_name_INSTANCE = "";
        #endregion ------  Names  -----------


        /// <summary>
        /// Built once by the static constructor and shared by all instances of this type.
        /// </summary>
        protected static readonly Maps s_maps;

        protected override Maps _Maps { get { return s_maps; } }


        public PARCOMPANION_LRR_ShowLockingRingVectors( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base( prop, isRoot )
        {
        }

        public PARCOMPANION_LRR_ShowLockingRingVectors( PARCOMPANION_LRR_ShowLockingRingVectors src )
            : base( src )
        {
        }

        public PARCOMPANION_LRR_ShowLockingRingVectors()
        {
        }


        static PARCOMPANION_LRR_ShowLockingRingVectors()
        {
            s_maps = new Maps();


            #region     ------  Map Names to Property Names  --------
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );
            #endregion ------  Map Names to Property Names  --------


            #region     ------  Default Display Name  ---------------
            // The display name uses the Option variant of the Show Neckring Vectors term, while
            // the help text below matches the show vectors companion word for word.
            s_maps.AddDefaultDisplayName( "", Str.Show_Neckring_Vectors.Option );
            #endregion ------  Default Display Name  ---------------


            #region     ------  Default Description  ---------------
            var msgs = new RecursiveMsgList();
            // Same three parts as the show vectors text: the sentence, one space, and the
            // parenthesised note with Show Graphics filling R0.
            msgs.Add(
                Msg.S( Str.Show_the_search_vectors_in_the_overlay_.Dflt ),
                SpacingMsg.Spaces( 1 ),
                SurroundWith.Parens(
                    Msg.S( Str.You_must_also_enable_R0_in_the_context_menu_of_the_image_and_or_ROI_rectangle_.Dflt,
                           Str.Show_Graphics.Dflt ) ) );

            s_maps.AddDefaultDescription( "", msgs );
            #endregion ------  Default Description  ---------------


            #region     ------  Default Visibility  -------
            // ShowParameter, the same rule the other display toggles in this file use.
            const ParameterLib.DisplayableParameter.ShowStates visibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( "", visibility );
            #endregion ------  Default Visibility  -------


            #region ------  Visibility Refresh on Modified  --------
            // Toggling this refreshes visibility so that dependent parameters update.
            s_maps.requiresVisibilityRefreshOnModified.Add( "" );
            #endregion ------  Visibility Refresh on Modified  --------

            #region     ------  Construct property name lookup  ---------------
            // Built last so that it sees the finished forward map; an entry added to the forward
            // map after this loop would have no reverse entry.
            foreach( var map in s_maps.referenceNameFromPropertyName )
            {
                s_maps.propertyNameFromReferenceName.Add( map.Value, map.Key );
            }
            #endregion ------  Construct property name lookup  ---------------
        }

        /// <summary>
        /// Returns a new instance from the copy constructor; the untyped getCopy_ below forwards
        /// here.
        /// </summary>
        PARCOMPANION_LRR_ShowLockingRingVectors Misc.Copying.ICopyable<PARCOMPANION_LRR_ShowLockingRingVectors>.getCopy()
        {
            return new PARCOMPANION_LRR_ShowLockingRingVectors( this );
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ( ( ICopyable< PARCOMPANION_LRR_ShowLockingRingVectors > )this ).getCopy();
        }
    }
    /// <summary>
    /// Companion for the bool that turns on the second search: after the contour scan finds the
    /// neckring, separate vectors find the underside edges to refine its location.
    /// </summary>
    public class PARCOMPANION_LRR_ApplyLockingRingSearch : Companion_SimpleValue< bool >,
                                                           Misc.Copying.ICopyable< PARCOMPANION_LRR_ApplyLockingRingSearch >
    {
        #region ------  Names  -----------
        /// <summary>
        /// The only name of this companion; the display name, description, visibility and refresh
        /// entries below are all for this value.
        /// </summary>
        const string s_name_INSTANCE = "";
        #endregion ------  Names  -----------


        protected static readonly Maps s_maps;

        protected override Maps _Maps { get { return s_maps; } }


        public PARCOMPANION_LRR_ApplyLockingRingSearch( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base( prop, isRoot )
        {
        }

        public PARCOMPANION_LRR_ApplyLockingRingSearch( PARCOMPANION_LRR_ApplyLockingRingSearch src )
            : base( src )
        {
        }

        public PARCOMPANION_LRR_ApplyLockingRingSearch()
        {
        }


        static PARCOMPANION_LRR_ApplyLockingRingSearch()
        {
            s_maps = new Maps();


            #region     ------  Map Names to Property Names  --------
            // The forward entry must be added before the reverse loop at the end, which copies
            // whatever this map holds.
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );
            #endregion ------  Map Names to Property Names  --------


            #region     ------  Default Display Name  ---------------
            // The display name is the Option variant of the Apply Neckring Search term.
            s_maps.AddDefaultDisplayName( "", Str.Apply_Neckring_Search.Option );
            #endregion ------  Default Display Name  ---------------


            #region     ------  Default Description  ---------------
            // A single message with no placeholder and no Show Graphics note, unlike the overlay
            // toggles. Its key is reached through two nested members split across lines.
            var description =
                Msg.S( Str.Enable_to_refine_the_neckring_location_as_found_by_scanning_the_bottle_contour_by_next_scanning_for_the_.
                           edges_of_the_underside_of_the_neckring_using_a_separate_set_of_search_vectors_.Dflt );
            s_maps.AddDefaultDescription( "", description );
            #endregion ------  Default Description  ---------------


            #region     ------  Default Visibility  -------
            // Shown as an initial-setup parameter, unlike the display toggles around it, which use
            // ShowParameter.
            const ParameterLib.DisplayableParameter.ShowStates visibility = ParameterLib.DisplayableParameter.ShowStates.InitialSetupParameter;
            s_maps.defaultVisibilityRuleFromName.Add( "", visibility );
            #endregion ------  Default Visibility  -------


            #region ------  Visibility Refresh on Modified  --------
            // Toggling this refreshes visibility, so settings that only apply to the neckring
            // search can show or hide.
            s_maps.requiresVisibilityRefreshOnModified.Add( "" );
            #endregion ------  Visibility Refresh on Modified  --------

            #region     ------  Construct property name lookup  ---------------
            // Fills the reverse map so that INSTANCE resolves back to the instance name.
            foreach( var map in s_maps.referenceNameFromPropertyName )
            {
                s_maps.propertyNameFromReferenceName.Add( map.Value, map.Key );
            }
            #endregion ------  Construct property name lookup  ---------------
        }

        /// <summary>
        /// The unqualified ICopyable here resolves through the Misc.Copying using, the same
        /// interface the class declares.
        /// </summary>
        PARCOMPANION_LRR_ApplyLockingRingSearch ICopyable<PARCOMPANION_LRR_ApplyLockingRingSearch>.getCopy()
        {
            return new PARCOMPANION_LRR_ApplyLockingRingSearch( this );
        }

        object ICopyable.getCopy_()
        {
            return ( ( ICopyable< PARCOMPANION_LRR_ApplyLockingRingSearch > )this ).getCopy();
        }
    }
    /// <summary>
    /// Companion for the bool that draws an arrow showing the direction of the search vectors. Like
    /// the vector toggles, its help text carries the Show Graphics note.
    /// </summary>
    public class PARCOMPANION_LRR_ShowSearchDirection : Companion_SimpleValue< bool >,
                                                        Misc.Copying.ICopyable< PARCOMPANION_LRR_ShowSearchDirection >
    {
        #region ------  Names  -----------
        /// <summary>
        /// The single value name used by every map entry of this companion.
        /// </summary>
        const string s_name_INSTANCE = "";
        #endregion ------  Names  -----------


        protected static readonly Maps s_maps;

        protected override Maps _Maps { get { return s_maps; } }


        public PARCOMPANION_LRR_ShowSearchDirection( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base( prop, isRoot )
        {
        }

        public PARCOMPANION_LRR_ShowSearchDirection( PARCOMPANION_LRR_ShowSearchDirection src )
            : base( src )
        {
        }

        public PARCOMPANION_LRR_ShowSearchDirection()
        {
        }


        static PARCOMPANION_LRR_ShowSearchDirection()
        {
            s_maps = new Maps();

            #region     ------  Map Names to Property Names  --------
            // The forward map entry; the reverse lookup at the end of this constructor depends on
            // it.
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );
            #endregion ------  Map Names to Property Names  --------


            #region     ------  Default Display Name  ---------------
            // The display name is the default Show Search Direction term.
            s_maps.AddDefaultDisplayName( "", Str.Show_Search_Direction.Dflt );
            #endregion ------  Default Display Name  ---------------


            #region     ------  Default Description  ---------------
            var msgs = new RecursiveMsgList();
            // The same sentence, space and parenthesised-note pattern as the vector toggles; only
            // the first sentence differs, describing the direction arrow.
            msgs.Add(
                Msg.S( Str.Show_an_arrow_in_the_overlay_indicating_the_direction_of_the_search_vectors_.Dflt ),
                SpacingMsg.Spaces( 1 ),
                SurroundWith.Parens(
                    Msg.S( Str.You_must_also_enable_R0_in_the_context_menu_of_the_image_and_or_ROI_rectangle_.Dflt,
                           Str.Show_Graphics.Dflt ) ) );

            s_maps.AddDefaultDescription( "", msgs );
            #endregion ------  Default Description  ---------------


            #region     ------  Default Visibility  -------
            // ShowParameter, like the other overlay toggles.
            const ParameterLib.DisplayableParameter.ShowStates visibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( "", visibility );
            #endregion ------  Default Visibility  -------


            #region ------  Visibility Refresh on Modified  --------
            // Like the vector toggles, a change to this value is listed for a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add( "" );
            #endregion ------  Visibility Refresh on Modified  --------

            #region     ------  Construct property name lookup  ---------------
            // Builds the reverse map from the finished forward map.
            foreach( var map in s_maps.referenceNameFromPropertyName )
            {
                s_maps.propertyNameFromReferenceName.Add( map.Value, map.Key );
            }
            #endregion ------  Construct property name lookup  ---------------
        }

        /// <summary>
        /// The typed copy; getCopy_ below forwards here, so both forms produce a separate instance.
        /// </summary>
        PARCOMPANION_LRR_ShowSearchDirection ICopyable<PARCOMPANION_LRR_ShowSearchDirection>.getCopy()
        {
            return new PARCOMPANION_LRR_ShowSearchDirection( this );
        }

        object ICopyable.getCopy_()
        {
            return ( ( ICopyable< PARCOMPANION_LRR_ShowSearchDirection > )this ).getCopy();
        }
    }
    /// <summary>
    /// Companion for the bool that marks the edges found. Unlike the overlay toggles above, its
    /// help text has no Show Graphics note.
    /// </summary>
    public class PARCOMPANION_LRR_ShowEdges : Companion_SimpleValue< bool >,
                                              Misc.Copying.ICopyable< PARCOMPANION_LRR_ShowEdges >
    {
        #region ------  Names  -----------
        /// <summary>
        /// The single value name; each map entry of this companion is for this value.
        /// </summary>
        const string s_name_INSTANCE = "";
        #endregion ------  Names  -----------


        protected static readonly Maps s_maps;

        protected override Maps _Maps { get { return s_maps; } }


        public PARCOMPANION_LRR_ShowEdges( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base( prop, isRoot )
        {
        }

        public PARCOMPANION_LRR_ShowEdges( PARCOMPANION_LRR_ShowEdges src )
            : base( src )
        {
        }

        public PARCOMPANION_LRR_ShowEdges()
        {
        }


        static PARCOMPANION_LRR_ShowEdges()
        {
            s_maps = new Maps();

            #region     ------  Map Names to Property Names  --------
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );
            #endregion ------  Map Names to Property Names  --------


            #region     ------  Default Display Name  ---------------
            // The display name is the default Show Edges term.
            s_maps.AddDefaultDisplayName( "", Str.Show_Edges.Dflt );
            #endregion ------  Default Display Name  ---------------


            #region     ------  Default Description  ---------------
            // The description is passed as a plain localized string rather than a Msg, so
            // AddDefaultDescription accepts both forms.
            s_maps.AddDefaultDescription( "", Str.Mark_the_location_of_the_feature_edges_.Dflt );
            #endregion ------  Default Description  ---------------


            #region     ------  Default Visibility  -------
            const ParameterLib.DisplayableParameter.ShowStates visibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( "", visibility );
            #endregion ------  Default Visibility  -------


            #region ------  Visibility Refresh on Modified  --------
            // Still listed for a visibility refresh, as every companion in this file is.
            s_maps.requiresVisibilityRefreshOnModified.Add( "" );
            #endregion ------  Visibility Refresh on Modified  --------

            #region     ------  Construct property name lookup  ---------------
            // The reverse lookup is filled last, after the forward entry above exists.
            foreach( var map in s_maps.referenceNameFromPropertyName )
            {
                s_maps.propertyNameFromReferenceName.Add( map.Value, map.Key );
            }
            #endregion ------  Construct property name lookup  ---------------
        }

        /// <summary>
        /// Copies through the copy constructor; the untyped form below forwards here.
        /// </summary>
        PARCOMPANION_LRR_ShowEdges Misc.Copying.ICopyable<PARCOMPANION_LRR_ShowEdges>.getCopy()
        {
            return new PARCOMPANION_LRR_ShowEdges( this );
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ( ( ICopyable< PARCOMPANION_LRR_ShowEdges > )this ).getCopy();
        }
    }
    /// <summary>
    /// Companion for the bool that shows the candidate corner edges of the neckring. It uses the
    /// neckring variant of the Show Candidates term.
    /// </summary>
    public class PARCOMPANION_LRR_ShowCandidates : Companion_SimpleValue< bool >,
                                                   Misc.Copying.ICopyable< PARCOMPANION_LRR_ShowCandidates >
    {
        #region ------  Names  -----------
        /// <summary>
        /// The single value name for this companion's map entries.
        /// </summary>
        const string s_name_INSTANCE = "";
        #endregion ------  Names  -----------


        protected static readonly Maps s_maps;

        protected override Maps _Maps { get { return s_maps; } }


        public PARCOMPANION_LRR_ShowCandidates( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base( prop, isRoot )
        {
        }

        public PARCOMPANION_LRR_ShowCandidates( PARCOMPANION_LRR_ShowCandidates src )
            : base( src )
        {
        }

        public PARCOMPANION_LRR_ShowCandidates()
        {
        }


        static PARCOMPANION_LRR_ShowCandidates()
        {
            s_maps = new Maps();


            #region     ------  Map Names to Property Names  --------
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );
            #endregion ------  Map Names to Property Names  --------


            #region     ------  Default Display Name  ---------------
            // The display name is the NeckringOption variant of Show Candidates.
            s_maps.AddDefaultDisplayName( "", Str.Show_Candidates.NeckringOption );
            #endregion ------  Default Display Name  ---------------


            #region     ------  Default Description  ---------------
            // A plain localized string with no Show Graphics note, like the Show Edges
            // description.
            s_maps.AddDefaultDescription( "", Str.Show_the_location_of_the_candidates_for_the_corner_edges_of_the_neckring_.Dflt );
            #endregion ------  Default Description  ---------------


            #region     ------  Default Visibility  -------
            // ShowParameter, the same as the other display toggles.
            const ParameterLib.DisplayableParameter.ShowStates visibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( "", visibility );
            #endregion ------  Default Visibility  -------


            #region ------  Visibility Refresh on Modified  --------
            // Toggling this refreshes visibility so that dependent parameters update.
            s_maps.requiresVisibilityRefreshOnModified.Add( "" );
            #endregion ------  Visibility Refresh on Modified  --------

            #region     ------  Construct property name lookup  ---------------
            // Inverts the finished forward map into the reverse lookup.
            foreach( var map in s_maps.referenceNameFromPropertyName )
            {
                s_maps.propertyNameFromReferenceName.Add( map.Value, map.Key );
            }
            #endregion ------  Construct property name lookup  ---------------
        }

        /// <summary>
        /// Typed copy built by the copy constructor; getCopy_ below forwards here.
        /// </summary>
        PARCOMPANION_LRR_ShowCandidates Misc.Copying.ICopyable<PARCOMPANION_LRR_ShowCandidates>.getCopy()
        {
            return new PARCOMPANION_LRR_ShowCandidates( this );
        }

        object Misc.Copying.ICopyable.getCopy_()
        {
            return ( ( ICopyable< PARCOMPANION_LRR_ShowCandidates > )this ).getCopy();
        }
    }
}
