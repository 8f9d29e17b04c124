/*
 * Describes the AngleSource enum for a property grid. A static constructor fills one class-wide
 * Maps with a single entry's display name, description, default visibility and enum defaults, and
 * registers this class as that enum's companion. Instances hold no state of their own:
 * constructors pass straight to ParameterCompanionBase, and copying goes through the copy
 * constructor.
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
	public class PARCOMPANION_AI_AngleSource: ParameterCompanionBase, ICopyable<PARCOMPANION_AI_AngleSource>
	{
		const string s_name_INSTANCE="";
		protected static readonly CompanionBase.Maps s_maps;
		/// <summary>
		/// Every instance returns the same static maps, so what the static constructor stores is
		/// shared by all of them.
		/// </summary>
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }
		static readonly System.Type s_describesType;
		public override Type DescribesType
		{
			get
			{
				return s_describesType;
			}
		}

		public PARCOMPANION_AI_AngleSource(PropertyItem prop , bool isRoot)
			: base( prop , isRoot )
		{
		}

		public PARCOMPANION_AI_AngleSource(PARCOMPANION_AI_AngleSource src )
			: base( src )
		{
		}
		public PARCOMPANION_AI_AngleSource()
		{
		}
		// define how to map the fields to property names in the propertygrid
	    static PARCOMPANION_AI_AngleSource()
		{
			s_maps=new CompanionBase.Maps();
			s_describesType = typeof( AngleSource );
			// Reads s_describesType, so it has to stay after the assignment above.
			CompanionBase.Provider.RegisterDescribedType( s_describesType , typeof( PARCOMPANION_AI_AngleSource ) );
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, @"INSTANCE");
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Angle_Source.AngleDimension);
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.Specifies_how_the_angle_is_determined_.AngleSource);
			Dictionary<string, object> visDict =	s_maps.defaultVisibilityRuleFromName;
			DisplayableParameter.ShowStates visState = DisplayableParameter.ShowStates.ShowParameter;
			visDict.Add(s_name_INSTANCE, visState);
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			s_maps.AddEnumDefaults( s_name_INSTANCE , typeof( AngleSource ) );
			// Runs last so the reverse lookup covers every forward entry added above; any
			// exception in this constructor leaves the class unusable, and later uses of it throw
			// TypeInitializationException.
			foreach(KeyValuePair<string,string> dum in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(dum.Value, dum.Key);
		}

		#region ICopyable members
		PARCOMPANION_AI_AngleSource ICopyable<PARCOMPANION_AI_AngleSource>.getCopy()
		{
			return new PARCOMPANION_AI_AngleSource( this );
		}
		object ICopyable.getCopy_()
		{
			return ( (ICopyable<PARCOMPANION_AI_AngleSource>)this ).getCopy(); // just use the template type version
		}
		#endregion
	}
}
