/*
 * Describes the AngleDetectionMode enum for a property grid. The static constructor registers this
 * class against that enum and records one entry's display name, description, default visibility
 * and enum defaults. Instances carry only base-class state, so a copy is a new object built by the
 * copy constructor.
 */
using System;
using System.Collections.Generic;


using Selmerix;
using Selmerix.Localization;

using Misc;

using Misc.Copying;

using Misc.Reflection;



using Misc.PropertyDescriptionCompanion;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using ParameterLib;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
	public class PARCOMPANION_AI_DetectionMode: ParameterCompanionBase, ICopyable<PARCOMPANION_AI_DetectionMode>
	{
		const string s_name_INSTANCE="";
		/// <summary>
		/// Static readonly, so it is assigned once, in the static constructor, before any instance
		/// or static member can use it.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }
		static readonly System.Type s_describesType;
		public override Type DescribesType
		{
			get
			{
				return s_describesType;
			}
		}

		public PARCOMPANION_AI_DetectionMode(PropertyItem prop , bool isRoot)
			: base( prop , isRoot )
		{
		}

		public PARCOMPANION_AI_DetectionMode(PARCOMPANION_AI_DetectionMode src )
			: base( src )
		{
		}
		public PARCOMPANION_AI_DetectionMode()
		{
		}
		// define how to map the fields to property names in the propertygrid
	    static PARCOMPANION_AI_DetectionMode()
		{
			s_maps=new CompanionBase.Maps();
			s_describesType = typeof( AngleDetectionMode );
			CompanionBase.Provider.RegisterDescribedType( s_describesType , typeof( PARCOMPANION_AI_DetectionMode ) );
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, @"INSTANCE");
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Detection_Mode.DefectsOrFeatures);
			s_maps.AddDefaultDescription(s_name_INSTANCE, @"");
			// visDict refers to the map's own dictionary, so adding to it changes s_maps directly.
			Dictionary<string, object> visDict =	s_maps.defaultVisibilityRuleFromName;
			DisplayableParameter.ShowStates visState = DisplayableParameter.ShowStates.InitialSetupParameter;
			visDict.Add(s_name_INSTANCE, visState);
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			s_maps.AddEnumDefaults( s_name_INSTANCE , typeof( AngleDetectionMode ) );
			foreach(KeyValuePair<string,string> dum in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(dum.Value, dum.Key);
		}

		#region ICopyable members
		/// <summary>
		/// Explicit interface implementation: it is reachable only through an
		/// ICopyable&lt;PARCOMPANION_AI_DetectionMode&gt; reference, which is why getCopy_ casts
		/// this first.
		/// </summary>
		PARCOMPANION_AI_DetectionMode ICopyable<PARCOMPANION_AI_DetectionMode>.getCopy()
		{
			return new PARCOMPANION_AI_DetectionMode( this );
		}
		object ICopyable.getCopy_()
		{
			return ( (ICopyable<PARCOMPANION_AI_DetectionMode>)this ).getCopy(); // just use the template type version
		}
		#endregion
	}
}
