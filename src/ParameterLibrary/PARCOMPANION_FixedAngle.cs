/*
 * Companion for a limited numeric angle value in a property grid. Its static constructor gives the
 * one entry a localized display name, a description and ShowParameter visibility, merges the
 * LimitedNumber_Companion maps, then builds the reverse name lookup. There is no described-type
 * registration, and instances carry only base state.
 */
using System.Collections.Generic;


using Selmerix;
using Selmerix.Localization;

using Misc;

using Misc.Copying;

using Misc.Reflection;

using InspectionManagerLib.Limits;

using Misc.PropertyDescriptionCompanion;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using ParameterLib;

namespace ParameterLibrary
{
	public class PARCOMPANION_FixedAngle: LimitedNumber_Companion, ICopyable<PARCOMPANION_FixedAngle>
	{
		const string s_name_INSTANCE = "";
		protected static readonly CompanionBase.Maps s_maps;
		/// <summary>
		/// Returns this class's static s_maps, not the hidden base field, so anything reading _Maps
		/// on an instance gets the merged maps built here rather than the base class's own set.
		/// </summary>
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		public PARCOMPANION_FixedAngle(PropertyItem prop , bool isRoot)
			: base( prop , isRoot )
		{
		}

		public PARCOMPANION_FixedAngle(PARCOMPANION_FixedAngle src )
			: base( src )
		{
		}
		public PARCOMPANION_FixedAngle()
		{
		}
		// define how to map the fields to property names in the propertygrid
	    static PARCOMPANION_FixedAngle()
		{
			s_maps=new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, @"INSTANCE");
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Angle.RelativeOrientation);
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.An_angle_given_in_degrees_clockwise_from_the_vertical_.Dflt);
			Dictionary<string, object> visDict =	s_maps.defaultVisibilityRuleFromName;
			DisplayableParameter.ShowStates visState = DisplayableParameter.ShowStates.ShowParameter;
			visDict.Add(s_name_INSTANCE, visState);
			// The qualified name is needed because the unqualified s_maps here is this class's own
			// field.
			s_maps.AddFromBase( LimitedNumber_Companion.s_maps );
			foreach(KeyValuePair<string,string> dum in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(dum.Value, dum.Key);
		}

		#region ICopyable members
		PARCOMPANION_FixedAngle ICopyable<PARCOMPANION_FixedAngle>.getCopy()
		{
			return new PARCOMPANION_FixedAngle( this );
		}
		object ICopyable.getCopy_()
		{
			return ( (ICopyable<PARCOMPANION_FixedAngle>)this ).getCopy(); // just use the template type version
		}
		#endregion
	}
}
