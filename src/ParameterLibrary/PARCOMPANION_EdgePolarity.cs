/*
 * Describes the EdgePolarity enum to the parameter-description system. A static constructor
 * registers this companion for that type and fills one shared Maps table, keyed by the instance
 * entry, with a display name, a description, a visibility rule and enum defaults. Instances hold
 * nothing beyond what the base class keeps. The copy methods return a new companion built by the
 * copy constructor.
 */
using System;
using System.Collections.Generic;
using Selmerix.Localization;


namespace ParameterLibrary {

  using Misc.PropertyDescriptionCompanion;
  
  using static RemoteClassLib.InspectionUpdateCommands;
  
  /*================[ PARCOMPANION_EdgePolarity ]===================
   * PAR_VideoUseEdgePolarity is enum type this companion provides
   * combo boxes
   * */  
  
  public class PARCOMPANION_EdgePolarity : ParameterCompanionBase, Misc.Copying.ICopyable <PARCOMPANION_EdgePolarity> {
    /// <summary>
    /// Key for entries that describe the polarity value itself.
    /// </summary>
    const string s_name_INSTANCE = "";

    protected static readonly Maps s_maps;

    protected override Maps _Maps { get { return s_maps; } }

    /// <summary>
    /// Used both for registration and as the result of DescribesType.
    /// </summary>
    static readonly Type s_describesType = typeof ( EdgePolarity );
    public override Type DescribesType { get { return s_describesType; } }


    public PARCOMPANION_EdgePolarity ( Misc.Reflection.PropertyItem prop, bool isRoot ) : base ( prop, isRoot ) {
    }

    public PARCOMPANION_EdgePolarity ( PARCOMPANION_EdgePolarity src ) : base ( src) {
    }

    public PARCOMPANION_EdgePolarity ( ) : base ( ) {
    }

    /// <summary>
    /// Runs once, on first use of the class, so the provider learns about this companion only after
    /// that point.
    /// </summary>
    static PARCOMPANION_EdgePolarity ( ) {

      s_maps = new Maps();

      Provider.RegisterDescribedType ( s_describesType, typeof( PARCOMPANION_EdgePolarity ) );

      s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );

      s_maps.AddDefaultDisplayName ( s_name_INSTANCE, Str.Edge_Polarity.Dflt ); 

      s_maps.AddDefaultDescription ( s_name_INSTANCE, Str.Select_which_type_of_grayshade_transition_to_look_for_.Dflt ); 

      s_maps.defaultVisibilityRuleFromName.Add ( s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter );

      // Edits to the polarity mark the visible parameter set as needing a refresh.
      s_maps.requiresVisibilityRefreshOnModified.Add( s_name_INSTANCE );

      // Enum-derived entries for the instance key come from the EdgePolarity type itself.
      s_maps.AddEnumDefaults ( s_name_INSTANCE, typeof ( EdgePolarity ) );
      
      //propertyNameFromReferenceName does not contain all mappings from referenceNameFromPropertyName so do not use it
      foreach ( KeyValuePair<string, string> kvp in s_maps.referenceNameFromPropertyName )
        s_maps.propertyNameFromReferenceName.Add ( kvp.Value, kvp.Key );

    }

    // ICopyable Interface //

    PARCOMPANION_EdgePolarity Misc.Copying.ICopyable<PARCOMPANION_EdgePolarity>.getCopy ( ) {
      // The copy shares the static maps, so only base-class state is duplicated.
      return new PARCOMPANION_EdgePolarity ( this );
    }

    /// <summary>
    /// The non-generic copy forwards to the typed one, so both paths return the same kind of
    /// object.
    /// </summary>
    object Misc.Copying.ICopyable.getCopy_ ( ) {
      return ( this as Misc.Copying.ICopyable<PARCOMPANION_EdgePolarity> ).getCopy ( );
    }
    //End of Interface impl

  }//End of class PARCOMPANION_EdgePolarity
}//End of namespace
