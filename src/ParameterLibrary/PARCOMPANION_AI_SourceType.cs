/*
 * Describes the AngleSourceType enum for a property grid. Its static constructor builds the
 * class-wide Maps for one entry, keyed by s_name_INSTANCE, with reference name INSTANCE, display
 * text, description, default visibility and enum defaults, then derives the reverse name lookup.
 * DescribesType and _Maps expose these static values through the overridable members; constructors
 * and copy methods add nothing beyond the base.
 */
using System;
using System.Collections.Generic;


using Selmerix;
using Selmerix.Localization;

using Misc;

using Misc.Copying;

using Misc.Reflection;

using static RemoteClassLib.InspectionUpdateCommands;

using Misc.PropertyDescriptionCompanion;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using ParameterLib;

namespace ParameterLibrary
{
	public class PARCOMPANION_AI_SourceType: ParameterCompanionBase, ICopyable<PARCOMPANION_AI_SourceType>
	{
		/// <summary>
		/// The single key used for every map entry in this class; the static constructor links it
		/// both ways with the reference name INSTANCE.
		/// </summary>
		const string s_name_INSTANCE="";
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }
		static readonly System.Type s_describesType;
		/// <summary>
		/// Set by the static constructor, which runs before this getter can first be reached, so it
		/// always returns typeof(AngleSourceType).
		/// </summary>
		public override Type DescribesType
		{
			get
			{
				return s_describesType;
			}
		}

		public PARCOMPANION_AI_SourceType(PropertyItem prop , bool isRoot)
			: base( prop , isRoot )
		{
		}

		public PARCOMPANION_AI_SourceType(PARCOMPANION_AI_SourceType src )
			: base( src )
		{
		}
		public PARCOMPANION_AI_SourceType()
		{
		}
		// define how to map the fields to property names in the propertygrid
	    static PARCOMPANION_AI_SourceType()
		{
			s_maps=new CompanionBase.Maps();
			s_describesType = typeof( AngleSourceType );
			CompanionBase.Provider.RegisterDescribedType( s_describesType , typeof( PARCOMPANION_AI_SourceType ) );
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, @"INSTANCE");
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Source_Type.Angle);
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Selects_what_type_of_source_to_get_the_angle_from_.Dflt);
			Dictionary<string, object> visDict =	s_maps.defaultVisibilityRuleFromName;
			DisplayableParameter.ShowStates visState = DisplayableParameter.ShowStates.ShowParameter;
			visDict.Add(s_name_INSTANCE, visState);
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			s_maps.AddEnumDefaults( s_name_INSTANCE , typeof( AngleSourceType ) );
			foreach(KeyValuePair<string,string> dum in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(dum.Value, dum.Key);
		}

		#region ICopyable members
		PARCOMPANION_AI_SourceType ICopyable<PARCOMPANION_AI_SourceType>.getCopy()
		{
			return new PARCOMPANION_AI_SourceType( this );
		}
		/// <summary>
		/// Returns the same new copy as the generic getCopy, typed as object.
		/// </summary>
		object ICopyable.getCopy_()
		{
			return ( (ICopyable<PARCOMPANION_AI_SourceType>)this ).getCopy(); // just use the template type version
		}
		#endregion
	}
}
