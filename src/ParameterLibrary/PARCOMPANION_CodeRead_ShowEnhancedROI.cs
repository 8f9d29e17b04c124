/*
 * Companion for a bool setting in a property grid, built on Companion_SimpleValue<bool>. A static
 * constructor records one entry's literal display name and description, ShowParameter as its
 * default visibility and a visibility-refresh flag, then mirrors the name mapping in reverse.
 * Instances share those static maps through _Maps and add no fields, so the copy constructor only
 * passes the source to the base.
 */
using System.Collections.Generic;




using Misc;

using Misc.Copying;

using Misc.Reflection;


using Misc.PropertyDescriptionCompanion;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using ParameterLib;

namespace ParameterLibrary
{
	public class PARCOMPANION_CodeRead_ShowEnhancedROI: Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_CodeRead_ShowEnhancedROI>
	{
		const string s_name_INSTANCE = "";
		protected static readonly CompanionBase.Maps s_maps;
		/// <summary>
		/// Returns this class's own static maps, shared by all its instances.
		/// </summary>
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		public PARCOMPANION_CodeRead_ShowEnhancedROI(PropertyItem prop , bool isRoot)
			: base( prop , isRoot )
		{
		}

		public PARCOMPANION_CodeRead_ShowEnhancedROI(PARCOMPANION_CodeRead_ShowEnhancedROI src )
			: base( src )
		{
		}
		public PARCOMPANION_CodeRead_ShowEnhancedROI()
		{
		}
		// define how to map the fields to property names in the propertygrid
	    static PARCOMPANION_CodeRead_ShowEnhancedROI()
		{
			// Created first because every later line in this constructor writes into it.
			s_maps=new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, @"INSTANCE");
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, @"`Show Enhancement Results");
			s_maps.AddDefaultDescription(s_name_INSTANCE, @"`When enabled we will show our enhanced region data in the region display area.");
			Dictionary<string, object> visDict =	s_maps.defaultVisibilityRuleFromName;
			DisplayableParameter.ShowStates visState = DisplayableParameter.ShowStates.ShowParameter;
			// visDict is the map's own dictionary, so this Add stores the default visibility in
			// s_maps.
			visDict.Add(s_name_INSTANCE, visState);
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			foreach(KeyValuePair<string,string> dum in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(dum.Value, dum.Key);
		}

		#region ICopyable members
		PARCOMPANION_CodeRead_ShowEnhancedROI ICopyable<PARCOMPANION_CodeRead_ShowEnhancedROI>.getCopy()
		{
			return new PARCOMPANION_CodeRead_ShowEnhancedROI( this );
		}
		object ICopyable.getCopy_()
		{
			return ( (ICopyable<PARCOMPANION_CodeRead_ShowEnhancedROI>)this ).getCopy(); // just use the template type version
		}
		#endregion
	}
}
