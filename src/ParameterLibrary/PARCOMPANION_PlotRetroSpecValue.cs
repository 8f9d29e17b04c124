/*
 * Companion for a boolean option that records SPC statistics of an inspection's primary values;
 * its description can list those values by name. The static constructor stores a default
 * description built with no names. SetNameOfRecordedValues later replaces it per instance through
 * SetDynamicDescription. CreateDescription assembles the text from a heading, an indented list of
 * the names and a closing sentence that points to the SPC Graphs button.
 */
using Selmerix.Localization;

using Misc;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;




namespace ParameterLibrary
{
    public class PARCOMPANION_PlotRetroSpecValue : Companion_SimpleValue< bool >,
                                                   Misc.Copying.ICopyable< PARCOMPANION_PlotRetroSpecValue >
    {
        #region ------  Names  -----------
        const string s_name_INSTANCE = "";
        #endregion ----  Names  -----------



        protected static readonly Maps s_maps;

        protected override Maps _Maps { get { return s_maps; } }


        public PARCOMPANION_PlotRetroSpecValue( Misc.Reflection.PropertyItem prop, bool isRoot )
            : base( prop, isRoot )
        {
        }

        public PARCOMPANION_PlotRetroSpecValue( PARCOMPANION_PlotRetroSpecValue src )
            : base( src )
        {
        }

        public PARCOMPANION_PlotRetroSpecValue()
        {
        }


        static PARCOMPANION_PlotRetroSpecValue()
        {
            s_maps = new Maps();

            #region     ------  Map Names to Property Names  --------
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );
            #endregion   ----  Map Names to Property Names  --------


            #region     ------  Default Display Name  ---------------
            s_maps.AddDefaultDisplayName( "", Str.Record_SPC_Statistics.Dflt );
            #endregion   ----  Default Display Name  ---------------


            #region    ------  Default Descriptions  --------
            // Called with no arguments, so the default description has the plural heading and no
            // name list.
            s_maps.AddDefaultDescription( "", CreateDescription() );
            #endregion  ----  Default Descriptions  --------


            #region     ------  Default Visibility  -------
            const ParameterLib.DisplayableParameter.ShowStates visibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( "", visibility );
            #endregion   ----  Default Visibility  -------



            #region ------  Visibility Refresh on Modified  --------
            // Changing this value triggers a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add( "" );
            #endregion  ----  Visibility Refresh on Modified  --------


            #region     ------  Construct property name lookup  ---------------
            foreach( var map in s_maps.referenceNameFromPropertyName )
            {
                s_maps.propertyNameFromReferenceName.Add( map.Value, map.Key );
            }
            #endregion  ----  Construct property name lookup  ---------------
        }


        /// <summary>
        /// A null or empty array gives a null description; any other input rebuilds the text with
        /// the given names. A call with no arguments passes an empty array, not null.
        /// </summary>
        public void SetNameOfRecordedValues( params MsgF[] recordedValueNames )
        {
            StringInfo newDescription = ( ( recordedValueNames != null ) &&
                                          ( recordedValueNames.Length > 0 ) )
                                      ? new StringInfo( CreateDescription( recordedValueNames ) )
                                      : null;

            SetDynamicDescription( "", newDescription );
        }

        private static IMsg CreateDescription( params MsgF[] recordedValueNames )
        {
            RecursiveMsgList msgs = new RecursiveMsgList();
            
            // A null array counts as zero names, so the loop below is skipped and nothing is
            // dereferenced.
            int  nNames      = recordedValueNames != null ? recordedValueNames.Length
                                                          : 0;

            // Only exactly one name picks the singular heading; zero, null and two or more names
            // all pick the plural one.
            if( nNames == 1 )
            {
                msgs.Add( Msg.S( Str.Records_statistics_of_the_primary_value_of_this_inspection_for_SPC_Graphing_.Dflt ) );
            }
            else
            {
                msgs.Add( Msg.S( Str.Records_statistics_of_the_primary_values_of_this_inspection_for_SPC_Graphing_.Dflt ) );
            }

            // Two newlines leave a blank line between the heading and what follows.
            msgs.Add( SpacingMsg.NewLine );
            msgs.Add( SpacingMsg.NewLine );

            if( ( recordedValueNames != null ) &&
                ( recordedValueNames.Length > 0 ) )
            {
                // For names A and B this adds five spaces, A, a newline, five spaces, B, a
                // newline, and then one more newline, so a blank line separates the list from the
                // closing sentence.
                for( int n = 0; n < recordedValueNames.Length; ++n )
                {
                    msgs.Add( SpacingMsg.Spaces( 5 ) );
                    msgs.Add( recordedValueNames[ n ] );
                    msgs.Add( SpacingMsg.NewLine );
                }

                msgs.Add( SpacingMsg.NewLine );
            }

            // The SPC Graphs term is passed as an argument to the closing message.
            msgs.Add( Msg.S( Str.The_statistics_can_be_displayed_using_the_R0_button_in_the_Single_Sensor_View_.Dflt,
                             Str.SPC_Graphs.Dflt ) );

            return msgs;
        }


        PARCOMPANION_PlotRetroSpecValue Misc.Copying.ICopyable<PARCOMPANION_PlotRetroSpecValue>.getCopy()
        {
            return new PARCOMPANION_PlotRetroSpecValue( this );
        }

        /// <summary>
        /// Forwards to the generic getCopy, so both interfaces return a copy made by the copy
        /// constructor.
        /// </summary>
        object Misc.Copying.ICopyable.getCopy_()
        {
            return ( ( ICopyable< PARCOMPANION_PlotRetroSpecValue > )this ).getCopy();
        }
    }
}
