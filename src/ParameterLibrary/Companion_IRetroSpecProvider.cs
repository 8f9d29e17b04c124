/*
 * Holds description maps for the retro-spec properties IsDefault and _RetroLimitMode of whatever
 * type it is constructed for. Unlike the enum companions, its maps belong to the instance and are
 * filled in the constructor. A host companion creates one for its own described type and merges
 * _BaseMaps into its shared table. It never registers itself with Provider, so it is reached only
 * through such a host.
 */
using System;
using System.Reflection;
using System.Collections.Generic;


using Selmerix.Localization;

using Misc.PropertyDescriptionCompanion;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary {

  /*================[ Companion_IRetroSpecProvider ]===================*/  
  
  //This is intended to be composed into a master rule
  //Therefore it does not derive from ParameterCompanion just uses its parts

  internal class Companion_IRetroSpecProvider : ParameterCompanionBase {

    /// <summary>
    /// Key for entries that describe the host object as a whole.
    /// </summary>
    const string s_name_INSTANCE = "";
    
    /// <summary>
    /// Public so that host companions can test property paths against these names, as the range
    /// companion does to hide IsDefault.
    /// </summary>
    public const string s_name_IsDefault = "IsDefault";
    public const string s_name_RetroLimitMode = "_RetroLimitMode";

    /// <summary>
    /// Per instance, so each host gets its own table built against its own described type.
    /// </summary>
    readonly Maps m_maps = new Maps();






    /// <summary>
    /// Despite the s_ prefix these are instance fields, resolved against m_describesType in the
    /// constructor.
    /// </summary>
    PropertyInfo s_propIsDefault;
    PropertyInfo s_propRetroLimitMode;  

    readonly Type m_describesType;
    /// <summary>
    /// Exposes the finished table for merging; its contents are complete only once the constructor
    /// has returned.
    /// </summary>
    public Maps _BaseMaps { get { return m_maps; } }
    protected override Maps _Maps { get { return m_maps; } }
    public override System.Type DescribesType { get { return m_describesType; } }


    public Companion_IRetroSpecProvider ( Type describesType ) {

      // Must be assigned before MakePropInfo below, because the TypeAndMaps is built from
      // DescribesType.
      m_describesType = describesType;

      m_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );
      m_maps.referenceNameFromPropertyName.Add( s_name_RetroLimitMode, "Retro Limits Mode" );
      m_maps.referenceNameFromPropertyName.Add( s_name_IsDefault, "Is RetroSpec Default?" );
      m_maps.AddDefaultDisplayName ( s_name_INSTANCE, Str.Range.Measurement );
      m_maps.AddDefaultDisplayName ( s_name_RetroLimitMode, Str.Limits_Mode.ToleranceLimits );
      m_maps.AddDefaultDisplayName ( s_name_IsDefault, Str.Is_RetroSpec_Default.Dflt );
      m_maps.AddDefaultDescription ( s_name_INSTANCE, Msg.F_Caps ( Str.Description_Needed.Dflt ) ); 
      m_maps.AddDefaultDescription ( s_name_RetroLimitMode, "" );
      m_maps.AddDefaultDescription ( s_name_IsDefault,  Str.When_checked_this_parameter_will_be_selected_as_default_when_opening_the_editor_.Dflt );
      m_maps.defaultVisibilityRuleFromName.Add ( s_name_INSTANCE, ParameterLib.DisplayableParameter.ShowStates.ShowParameter );

      // Both retro-spec properties appear only in edit mode.
      m_maps.showOnlyInEditMode.Add ( s_name_RetroLimitMode );  
      m_maps.showOnlyInEditMode.Add ( s_name_IsDefault );  


      { TypeAndMaps tam = new TypeAndMaps ( DescribesType, m_maps );
        MakePropInfo ( tam, s_name_IsDefault, ref s_propIsDefault );
        MakePropInfo ( tam, s_name_RetroLimitMode, ref s_propRetroLimitMode );  
      }


      //propertyNameFromReferenceName does not contain all mappings from referenceNameFromPropertyName so do not use it
      foreach ( KeyValuePair<string, string> kvp in m_maps.referenceNameFromPropertyName )
        m_maps.propertyNameFromReferenceName.Add ( kvp.Value, kvp.Key );
    }

  }//End class Companion_IRetroSpecProvider

}//End namespace ParameterLibrary
