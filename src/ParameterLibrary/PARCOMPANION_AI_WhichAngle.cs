/*
 * Companion that describes an AngleMode parameter, which selects whether the smaller or the larger
 * of the two possible differences between two angles is reported. Its static constructor registers
 * AngleMode with Provider so that the type maps to this companion. It then fills one shared Maps
 * object with the display name, description, visibility rule, a visibility-refresh flag and enum
 * defaults, and builds the reverse name lookup last. Unlike the fill-height companions, it derives
 * from ParameterCompanionBase and merges no base maps.
 */
using System;

using static RemoteClassLib.InspectionUpdateCommands;

using Selmerix.Localization;

using Misc;
using Misc.Reflection;
using Misc.Attributes;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using ParameterLib;




namespace ParameterLibrary
{
    public class PARCOMPANION_AI_WhichAngle : ParameterCompanionBase, Misc.Copying.ICopyable< PARCOMPANION_AI_WhichAngle >
    {
        #region ------  Names  -----------
        const string s_name_INSTANCE = "";

        #endregion --------  Names  -----------


        protected static readonly Maps s_maps;
        /// <summary>
        /// Holds typeof(AngleMode), which DescribesType returns; it is set once in the static
        /// constructor.
        /// </summary>
        private static readonly Type   s_describesType;

        protected override Maps _Maps { get { return s_maps; } }
        public override Type DescribesType { get { return s_describesType; } }


        public PARCOMPANION_AI_WhichAngle( PropertyItem prop, bool isRoot )
            : base( prop, isRoot )
        {
        }

        public PARCOMPANION_AI_WhichAngle( PARCOMPANION_AI_WhichAngle src )
            : base( src )
        {
        }

        public PARCOMPANION_AI_WhichAngle() : base()
        {
        }


        static PARCOMPANION_AI_WhichAngle()
        {
            s_maps = new Maps(); 
            
            // Must be assigned before the registration call below, which passes it to Provider.
            s_describesType = typeof( AngleMode );
            // Registering here ties AngleMode to this companion as soon as the class is first
            // used.
            Provider.RegisterDescribedType( s_describesType, typeof( PARCOMPANION_AI_WhichAngle ) );



            #region     ------  Map Names to Property Names  --------
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );

            #endregion --------  Map Names to Property Names  --------


            #region     ------  Default Display Name  ---------------
            s_maps.AddDefaultDisplayName( "", Str.Reported_Difference.AngleDimension );
            #endregion ------  Default Display Name  ---------------


            #region    ------  Default Descriptions  --------
            s_maps.AddDefaultDescription( "", Str.Select_whether_to_report_the_smaller_or_larger_of_the_two_possible_differences_between_the_two_angles_.Dflt );
            #endregion ------  Default Descriptions  --------


            #region     ------  Default Visibility  -------
            const ParameterLib.DisplayableParameter.ShowStates visibility = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( "", visibility );
            #endregion ------  Default Visibility  -------


            #region ------  Visibility Refresh on Modified  --------
            // Marks the value so that changing it triggers a visibility refresh.
            s_maps.requiresVisibilityRefreshOnModified.Add( "" );
            #endregion ------  Visibility Refresh on Modified  --------

            #region    ------  Default Values  -------
            // The default value entries are taken from the members of AngleMode.
            s_maps.AddEnumDefaults( "", typeof( AngleMode ) );
            #endregion ------  Default Values  -------


            #region     ------  Construct property name lookup  ---------------

            // Built last, after every forward entry has been added, so the reverse lookup matches
            // the forward map.
            foreach( var map in s_maps.referenceNameFromPropertyName )
            {
                s_maps.propertyNameFromReferenceName.Add( map.Value, map.Key );
            }
            #endregion ------  Construct property name lookup  ---------------
        }


        /// <summary>
        /// Copies go through the copy constructor.
        /// </summary>
        PARCOMPANION_AI_WhichAngle ICopyable<PARCOMPANION_AI_WhichAngle>.getCopy()
        {
            return new PARCOMPANION_AI_WhichAngle( this );
        }

        object ICopyable.getCopy_()
        {
            return ( ( ICopyable< PARCOMPANION_AI_WhichAngle > )this ).getCopy();
        }
    }
}
