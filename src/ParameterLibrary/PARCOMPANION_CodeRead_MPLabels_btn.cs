/*
 * Companion for a ButtonProperty value shown in a property grid. The static constructor fills one
 * class-wide Maps entry with literal display text and description, an InitialSetupParameter
 * default visibility and a visibility-refresh flag, then builds the reverse name lookup. Unlike
 * the enum companions it registers no described type and adds no enum defaults; value handling
 * comes from Companion_SimpleValue<ButtonProperty>.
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
	public class PARCOMPANION_CodeRead_MPLabels_btn: Companion_SimpleValue<ButtonProperty>, ICopyable<PARCOMPANION_CodeRead_MPLabels_btn>
	{
		const string s_name_INSTANCE = "";
		protected static readonly CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps { get { return s_maps; } }

		public PARCOMPANION_CodeRead_MPLabels_btn(PropertyItem prop , bool isRoot)
			: base( prop , isRoot )
		{
		}

		public PARCOMPANION_CodeRead_MPLabels_btn(PARCOMPANION_CodeRead_MPLabels_btn src )
			: base( src )
		{
		}
		public PARCOMPANION_CodeRead_MPLabels_btn()
		{
		}
		// define how to map the fields to property names in the propertygrid
	    static PARCOMPANION_CodeRead_MPLabels_btn()
		{
			s_maps=new CompanionBase.Maps();
			s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, @"INSTANCE");
			// Display name and description are literal strings here rather than entries from Str.
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, @"`MP Labels");
			s_maps.AddDefaultDescription(s_name_INSTANCE, @"`This will display the Machine Part Label editor.");
			Dictionary<string, object> visDict =	s_maps.defaultVisibilityRuleFromName;
			DisplayableParameter.ShowStates visState = DisplayableParameter.ShowStates.InitialSetupParameter;
			visDict.Add(s_name_INSTANCE, visState);
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			// Must follow every Add to referenceNameFromPropertyName above, or later entries would
			// be missing from the reverse map.
			foreach(KeyValuePair<string,string> dum in s_maps.referenceNameFromPropertyName)
				s_maps.propertyNameFromReferenceName.Add(dum.Value, dum.Key);
		}

		#region ICopyable members
		PARCOMPANION_CodeRead_MPLabels_btn ICopyable<PARCOMPANION_CodeRead_MPLabels_btn>.getCopy()
		{
			return new PARCOMPANION_CodeRead_MPLabels_btn( this );
		}
		object ICopyable.getCopy_()
		{
			return ( (ICopyable<PARCOMPANION_CodeRead_MPLabels_btn>)this ).getCopy(); // just use the template type version
		}
		#endregion
	}
}
