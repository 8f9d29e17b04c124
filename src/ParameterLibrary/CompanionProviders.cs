/*
 * Two companion classes that supply the fixed metadata of a fill-height parameter built on the
 * tolerance-interval-with-nominal companion: a localized display name, a description and a
 * visibility rule. Each class fills one static Maps object in its static constructor, merges in
 * the base class's maps, and then builds the reverse name lookup from the forward one. Every
 * instance reads that shared object through _Maps. The two classes differ only in their display
 * name and description text: the first measures from a reference point, the second from the bottom
 * of the bottle. Copies are made through the copy constructor.
 */
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using PSerialization;
using static RemoteClassLib.InspectionUpdateCommands;

using Selmerix.Localization;



namespace ParameterLibrary
{
    /// <summary>
    /// Fill height measured from a reference point to the top of the liquid.
    /// </summary>
    public class PARCOMPANION_FH_FillHeight : ToleranceIntervalWithNominal2_Companion,
                                              Misc.Copying.ICopyable< PARCOMPANION_FH_FillHeight >
    {
        #region ------  Names  -----------
        const string s_name_INSTANCE = "";

        #endregion ----  Names  -----------


        /// <summary>
        /// One map set per class, shared by all its instances; it hides the base class field of the
        /// same name, which is why the static constructor reaches the base maps by their qualified
        /// name.
        /// </summary>
        protected static readonly Maps s_maps;

        /// <summary>
        /// Lets base-class code read this class's maps rather than the base's own.
        /// </summary>
        protected override Maps _Maps { get { return s_maps; } }



        /// <summary>
        /// Builds a companion for the given reflected property; prop and isRoot go to the base
        /// unchanged.
        /// </summary>
        public PARCOMPANION_FH_FillHeight( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base( prop, isRoot )
        {
        }

        /// <summary>
        /// Copy constructor, used by getCopy below; all copying is left to the base.
        /// </summary>
        public PARCOMPANION_FH_FillHeight( PARCOMPANION_FH_FillHeight src )
            : base( src )
        {
        }

        public PARCOMPANION_FH_FillHeight()
        {
        }


        /// <summary>
        /// Runs once, before the class is first used, so the maps are complete before any instance
        /// reads them through _Maps.
        /// </summary>
        static PARCOMPANION_FH_FillHeight()
        {
            s_maps = new Maps();

            #region     ------  Map Names to Property Names  --------
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );

            #endregion   ----  Map Names to Property Names  --------


            #region     ------  Default Display Name  ---------------
            s_maps.AddDefaultDisplayName( "", Selmerix.Localization.Term.Fill_Height.Dflt );
            #endregion   ----  Default Display Name  ---------------


            #region    ------  Default Descriptions  --------
            s_maps.AddDefaultDescription( "", Str.Defines_the_fill_level_as_a_distance_from_the_reference_point_to_the_location_of_the_top_of_the_liquid_.Dflt );
            #endregion  ----  Default Descriptions  --------


            #region     ------  Default Visibility  -------
            const ParameterLib.DisplayableParameter.ShowStates visibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( "", visibility );
            #endregion   ----  Default Visibility  -------



            // Base entries are merged after this class's own entries and before the reverse lookup
            // is built, so that lookup covers whatever the forward map holds at this point.
            s_maps.AddFromBase( ToleranceIntervalWithNominal2_Companion.s_maps );

            // Inverts the forward map so a reference name can be turned back into its property
            // name.
            foreach( var map in s_maps.referenceNameFromPropertyName )
            {
                s_maps.propertyNameFromReferenceName.Add( map.Value, map.Key );
            }
        }


        PARCOMPANION_FH_FillHeight ICopyable<PARCOMPANION_FH_FillHeight>.getCopy()
        {
            return new PARCOMPANION_FH_FillHeight( this );
        }

        /// <summary>
        /// The non-generic copy forwards to the generic one, so both interfaces return a copy made
        /// by the copy constructor.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ( ( ICopyable< PARCOMPANION_FH_FillHeight > )this ).getCopy();
        }
    }
    /// <summary>
    /// Same layout as the class above, for the fill height measured from the bottom of the bottle;
    /// only the display name and description differ.
    /// </summary>
    public class PARCOMPANION_FH_FillHeight2 : ToleranceIntervalWithNominal2_Companion,
                                               Misc.Copying.ICopyable< PARCOMPANION_FH_FillHeight2 >
    {
        #region ------  Names  -----------
        const string s_name_INSTANCE = "";

        #endregion ----  Names  -----------


        protected static readonly Maps s_maps;

        protected override Maps _Maps { get { return s_maps; } }



        public PARCOMPANION_FH_FillHeight2( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base( prop, isRoot )
        {
        }

        public PARCOMPANION_FH_FillHeight2( PARCOMPANION_FH_FillHeight2 src )
            : base( src )
        {
        }

        public PARCOMPANION_FH_FillHeight2()
        {
        }


        static PARCOMPANION_FH_FillHeight2()
        {
            s_maps = new Maps();

            #region     ------  Map Names to Property Names  --------
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );

            #endregion   ----  Map Names to Property Names  --------


            #region     ------  Default Display Name  ---------------
            s_maps.AddDefaultDisplayName( "", Str.Bottle_Fill_Height.Dflt );
            #endregion   ----  Default Display Name  ---------------


            #region    ------  Default Descriptions  --------
            s_maps.AddDefaultDescription( "", Str.Defines_the_fill_level_as_a_distance_from_the_bottom_of_the_bottle_to_the_location_of_the_top_of_the_liquid_.Dflt );
            #endregion  ----  Default Descriptions  --------


            #region     ------  Default Visibility  -------
            const ParameterLib.DisplayableParameter.ShowStates visibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( "", visibility );
            #endregion   ----  Default Visibility  -------



            // As in the first class, base entries are merged before the reverse lookup is built.
            s_maps.AddFromBase( ToleranceIntervalWithNominal2_Companion.s_maps );

            foreach( var map in s_maps.referenceNameFromPropertyName )
            {
                s_maps.propertyNameFromReferenceName.Add( map.Value, map.Key );
            }
        }


        PARCOMPANION_FH_FillHeight2 ICopyable<PARCOMPANION_FH_FillHeight2>.getCopy()
        {
            return new PARCOMPANION_FH_FillHeight2( this );
        }

        /// <summary>
        /// Forwards to the generic getCopy, so both interfaces give the same copy.
        /// </summary>
        object ICopyable.getCopy_()
        {
            return ( ( ICopyable< PARCOMPANION_FH_FillHeight2 > )this ).getCopy();
        }
    }
}
