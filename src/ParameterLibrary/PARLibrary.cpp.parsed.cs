/*
 * Defines parameter classes and their companion classes for an inspection framework. The two
 * parameter classes (a Learn button and a sampling-mode enum value) register their type with
 * PARLibraryElement.initStatic once, in their static constructors. The four boolean companions
 * each build one static Maps in their static constructor. That Maps holds the display name,
 * description, visibility rule and refresh flag, all keyed by the empty-string name, and then gets
 * a reverse lookup filled from the forward one. Every instance of a companion reads that shared
 * Maps through the _Maps override, and copies are made through the copy constructor behind
 * ICopyable.
 */
using System.Collections.Generic;
using System.Drawing;

using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using Position = System.Drawing.Point;
using Dimensions = System.Drawing.Size;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;
using Misc;
using Misc.Copying;
using Misc.Attributes;
using Misc.PropertyDescriptionCompanion;
using PopupDialogLib;
using ParameterLib;

#region PAR Source
namespace ParameterLibrary 
{
# region GENERATED PAR CLASS CS 

//PAR_CLASS: PAR_CenterOfMass_LearnAreaButton
[ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
public class PAR_CenterOfMass_LearnAreaButton : PARAtom_Button<PARCOMPANION_CenterOfMass_LearnAreaButton>
{
	/// <summary>
	/// Runs once per type before its first use, so the type is passed to initStatic before any
	/// instance or static member is touched.
	/// </summary>
	static PAR_CenterOfMass_LearnAreaButton()//static constructor "PAR_CenterOfMass_LearnAreaButton"
	{
		PARLibraryElement.initStatic(typeof(PAR_CenterOfMass_LearnAreaButton));
	}
	
	/// <summary>
	/// Forwards to the inherited _InternalButton storage; the attributes supply the localized
	/// caption and category, with the "@" texts as fallbacks for ids 3383 and 3746.
	/// </summary>
	[CommandButtonAppearance(3383, 0, "@Learn")]
	[LocalizedCategory(3746, 0, "@Area Settings")]
	public override ButtonProperty _Button
	{
		get => _InternalButton;
		set => _InternalButton = value;
	}
	public PAR_CenterOfMass_LearnAreaButton()//constructor "PAR_CenterOfMass_LearnAreaButton"
	{
	}
	
	/// <summary>
	/// Adds no fields, so the base copy constructor does all the copying.
	/// </summary>
	public PAR_CenterOfMass_LearnAreaButton(PAR_CenterOfMass_LearnAreaButton src) : base(src)//copy constructor "PAR_CenterOfMass_LearnAreaButton"
	{
	}

}
//END PAR_CLASS: PAR_CenterOfMass_LearnAreaButton



//PAR_CLASS: PAR_CISamplingMode
[ContainmentInheritable(typeof(InspectionManagerLib.Algorithms.RetroSpecContrast))]
[PSerializableIfContainedBy(typeof(PARGroup),typeof(InspectionManagerLib.Algorithms.RetroSpecContrast))]
public class PAR_CISamplingMode : PARAtomSimpleValue<PARCOMPANION_CI_SamplingMode ,RemoteClassLib.InspectionUpdateCommands.E_CI_SAMPLING_MODE>
{
	/// <summary>
	/// Equality is a plain enum comparison of the stored _Value, so two instances match only when
	/// they hold the same enumerator.
	/// </summary>
	protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.E_CI_SAMPLING_MODE rhs)
	{
		return _Value == rhs;
	}
	static PAR_CISamplingMode()//static constructor "PAR_CISamplingMode"
	{
		PARLibraryElement.initStatic(typeof(PAR_CISamplingMode));
	}
	
	/// <summary>
	/// Reads and writes the same _Value that ValueEquals compares; the serialized-as attribute
	/// stores it under "SampleFilterMode" instead of the property name.
	/// </summary>
	[PSerializable]
	[PSerializedAs("SampleFilterMode")]
	[LocalizedCategory(3745, 0, "@Advanced Settings")]
	public RemoteClassLib.InspectionUpdateCommands.E_CI_SAMPLING_MODE _SamplingMode
	{
		get => _Value;
		set => _Value = value;
	}
	public PAR_CISamplingMode()//constructor "PAR_CISamplingMode"
	{
		// New instances start at eIMAGE_AMPLITUDE; the copy constructor does not set this and
		// takes its value from the base copy of src.
		_Value = RemoteClassLib.InspectionUpdateCommands.E_CI_SAMPLING_MODE.eIMAGE_AMPLITUDE; 
	}
	
	public PAR_CISamplingMode(PAR_CISamplingMode src) : base(src)//copy constructor "PAR_CISamplingMode"
	{
	}

}
//END PAR_CLASS: PAR_CISamplingMode



//COMPANION_CLASS: PARCOMPANION_ShowVectors
public class PARCOMPANION_ShowVectors :  Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ShowVectors>
{
	/// <summary>
	/// The empty string is the key for the whole value rather than a sub-property, and the static
	/// constructor maps it to the reference name "INSTANCE".
	/// </summary>
	const string s_name_INSTANCE = "";
	/// <summary>
	/// Static and readonly, so it is built once and shared by every instance; per-instance changes
	/// to it would affect all of them.
	/// </summary>
	protected static readonly CompanionBase.Maps s_maps;
	protected override CompanionBase.Maps _Maps
	{
		get => s_maps;
	}
	static PARCOMPANION_ShowVectors()
	{
		s_maps = new CompanionBase.Maps();
		s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
		s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Show_Vectors.Dflt);
		RecursiveMsgList _ss_ma0 = new RecursiveMsgList();
		// The description is a composite: the main sentence, one space, then a parenthesized note
		// whose message receives Str.Show_Graphics.Dflt as its argument.
		_ss_ma0.Add( new IMsg[] {Msg.S(Str.Show_the_search_vectors_in_the_overlay_.Dflt), SpacingMsg.Spaces(1), SurroundWith.Parens(new IMsg[] {Msg.S(Str.You_must_also_enable_R0_in_the_context_menu_of_the_image_and_or_ROI_rectangle_.Dflt, Str.Show_Graphics.Dflt)})});
		s_maps.AddDefaultDescription(s_name_INSTANCE, _ss_ma0);
		// ShowParameter is the default visibility for the single "" entry.
		DisplayableParameter.ShowStates _ss_vis1 = DisplayableParameter.ShowStates.ShowParameter;
		s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, _ss_vis1);
		// Flags this entry so that modifying the value is marked as needing a visibility refresh.
		s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
		// Builds the reverse lookup from the finished forward map, so this loop has to stay after
		// every referenceNameFromPropertyName.Add; entries added later would have no reverse
		// entry. Here it yields "INSTANCE" -> "".
		foreach (KeyValuePair<string, string> _ss_kvp in s_maps.referenceNameFromPropertyName)
		{
			s_maps.propertyNameFromReferenceName.Add(_ss_kvp.Value, _ss_kvp.Key);
		}
	}
	
	public PARCOMPANION_ShowVectors(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot)//constructor "PARCOMPANION_ShowVectors"
	{
	}
	
	public PARCOMPANION_ShowVectors(PARCOMPANION_ShowVectors src) : base(src)//copy constructor "PARCOMPANION_ShowVectors"
	{
	}
	
	public PARCOMPANION_ShowVectors()//constructor "PARCOMPANION_ShowVectors"
	{
	}
	
	/// <summary>
	/// Typed copy goes through the copy constructor, so the base class decides what is copied.
	/// </summary>
	PARCOMPANION_ShowVectors ICopyable<PARCOMPANION_ShowVectors>.getCopy()//ISIMPLECOPYABLE Interface "PARCOMPANION_ShowVectors"
	{
		return new PARCOMPANION_ShowVectors(this);
	}
	/// <summary>
	/// The untyped copy forwards to the typed one, so both return the same kind of object.
	/// </summary>
	object ICopyable.getCopy_()
	{
		return ((ICopyable<PARCOMPANION_ShowVectors>)this).getCopy();
	}
}
//END COMPANION_CLASS: PARCOMPANION_ShowVectors

//COMPANION_CLASS: PARCOMPANION_ShowSearchDirection
public class PARCOMPANION_ShowSearchDirection :  Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ShowSearchDirection>
{
	const string s_name_INSTANCE = "";
	protected static readonly CompanionBase.Maps s_maps;
	protected override CompanionBase.Maps _Maps
	{
		get => s_maps;
	}
	/// <summary>
	/// Same map layout and order as PARCOMPANION_ShowVectors; only the display name and the main
	/// description sentence differ.
	/// </summary>
	static PARCOMPANION_ShowSearchDirection()
	{
		s_maps = new CompanionBase.Maps();
		s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
		s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Show_Search_Direction.Dflt);
		RecursiveMsgList _ss_ma0 = new RecursiveMsgList();
		_ss_ma0.Add( new IMsg[] {Msg.S(Str.Show_an_arrow_in_the_overlay_indicating_the_direction_of_the_search_vectors_.Dflt), SpacingMsg.Spaces(1), SurroundWith.Parens(new IMsg[] {Msg.S(Str.You_must_also_enable_R0_in_the_context_menu_of_the_image_and_or_ROI_rectangle_.Dflt, Str.Show_Graphics.Dflt)})});
		s_maps.AddDefaultDescription(s_name_INSTANCE, _ss_ma0);
		DisplayableParameter.ShowStates _ss_vis1 = DisplayableParameter.ShowStates.ShowParameter;
		s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, _ss_vis1);
		s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
		foreach (KeyValuePair<string, string> _ss_kvp in s_maps.referenceNameFromPropertyName)
		{
			s_maps.propertyNameFromReferenceName.Add(_ss_kvp.Value, _ss_kvp.Key);
		}
	}
	
	public PARCOMPANION_ShowSearchDirection(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot)//constructor "PARCOMPANION_ShowSearchDirection"
	{
	}
	
	public PARCOMPANION_ShowSearchDirection(PARCOMPANION_ShowSearchDirection src) : base(src)//copy constructor "PARCOMPANION_ShowSearchDirection"
	{
	}
	
	public PARCOMPANION_ShowSearchDirection()//constructor "PARCOMPANION_ShowSearchDirection"
	{
	}
	
	/// <summary>
	/// Typed copy built with the copy constructor.
	/// </summary>
	PARCOMPANION_ShowSearchDirection ICopyable<PARCOMPANION_ShowSearchDirection>.getCopy()//ISIMPLECOPYABLE Interface "PARCOMPANION_ShowSearchDirection"
	{
		return new PARCOMPANION_ShowSearchDirection(this);
	}
	/// <summary>
	/// Untyped copy forwards to the typed getCopy.
	/// </summary>
	object ICopyable.getCopy_()
	{
		return ((ICopyable<PARCOMPANION_ShowSearchDirection>)this).getCopy();
	}
}
//END COMPANION_CLASS: PARCOMPANION_ShowSearchDirection

//COMPANION_CLASS: PARCOMPANION_ShowOrientation
public class PARCOMPANION_ShowOrientation :  Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_ShowOrientation>
{
	const string s_name_INSTANCE = "";
	protected static readonly CompanionBase.Maps s_maps;
	protected override CompanionBase.Maps _Maps
	{
		get => s_maps;
	}
	/// <summary>
	/// Same layout as the other boolean companions, except that the default description is a single
	/// string instead of a composite message list.
	/// </summary>
	static PARCOMPANION_ShowOrientation()
	{
		s_maps = new CompanionBase.Maps();
		s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
		s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Show_Orientation.Dflt);
		Msg _ss_ma0 = Msg.S(Str.You_also_must_enable_R0_in_the_ROI_context_menu.Dflt, Str.Show_Graphics.Dflt);
		// The description registered here is this one string; no parenthesized note is appended to
		// it.
		s_maps.AddDefaultDescription(s_name_INSTANCE, Str.When_enabled_a_line_is_shown_in_the_overlay_indicating_the_orientation_resulting_from_this_inspection_.applied_to_the_current_image_.Dflt);
		DisplayableParameter.ShowStates _ss_vis1 = DisplayableParameter.ShowStates.ShowParameter;
		s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, _ss_vis1);
		s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
		foreach (KeyValuePair<string, string> _ss_kvp in s_maps.referenceNameFromPropertyName)
		{
			s_maps.propertyNameFromReferenceName.Add(_ss_kvp.Value, _ss_kvp.Key);
		}
	}
	
	public PARCOMPANION_ShowOrientation(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot)//constructor "PARCOMPANION_ShowOrientation"
	{
	}
	
	public PARCOMPANION_ShowOrientation(PARCOMPANION_ShowOrientation src) : base(src)//copy constructor "PARCOMPANION_ShowOrientation"
	{
	}
	
	public PARCOMPANION_ShowOrientation()//constructor "PARCOMPANION_ShowOrientation"
	{
	}
	
	/// <summary>
	/// Typed copy built with the copy constructor.
	/// </summary>
	PARCOMPANION_ShowOrientation ICopyable<PARCOMPANION_ShowOrientation>.getCopy()//ISIMPLECOPYABLE Interface "PARCOMPANION_ShowOrientation"
	{
		return new PARCOMPANION_ShowOrientation(this);
	}
	/// <summary>
	/// Untyped copy forwards to the typed getCopy.
	/// </summary>
	object ICopyable.getCopy_()
	{
		return ((ICopyable<PARCOMPANION_ShowOrientation>)this).getCopy();
	}
}
//END COMPANION_CLASS: PARCOMPANION_ShowOrientation



//COMPANION_CLASS: PARCOMPANION_MultiPolygonEnabled
public class PARCOMPANION_MultiPolygonEnabled :  Companion_SimpleValue<bool>, ICopyable<PARCOMPANION_MultiPolygonEnabled>
{
	/// <summary>
	/// Per-instance display name; null unless SetOverrideDisplayName was called, in which case
	/// GetDefaultPropertyDisplayNameOverride uses it.
	/// </summary>
	Msg m_displayName;
	/// <summary>
	/// Stores msg as is; passing null restores the fallback name.
	/// </summary>
	public void SetOverrideDisplayName(Msg msg)
	{
		m_displayName = msg;
	}
	const string s_name_INSTANCE = "";
	protected static readonly CompanionBase.Maps s_maps;
	protected override CompanionBase.Maps _Maps
	{
		get => s_maps;
	}
	static PARCOMPANION_MultiPolygonEnabled()
	{
		s_maps = new CompanionBase.Maps();
		s_maps.referenceNameFromPropertyName.Add(s_name_INSTANCE, "INSTANCE");
		// The default display name uses the Option variant of the Repeat_Polygons string, the same
		// one the override method falls back to.
		s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Repeat_Polygons.Option);
		s_maps.AddDefaultDescription(s_name_INSTANCE, Str.When_enabled_the_primary_shape_will_be_repeated_a_given_number_of_times_.Dflt);
		DisplayableParameter.ShowStates _ss_vis1 = DisplayableParameter.ShowStates.ShowParameter;
		s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, _ss_vis1);
		s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
		foreach (KeyValuePair<string, string> _ss_kvp in s_maps.referenceNameFromPropertyName)
		{
			s_maps.propertyNameFromReferenceName.Add(_ss_kvp.Value, _ss_kvp.Key);
		}
	}
	
	public PARCOMPANION_MultiPolygonEnabled(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot)//constructor "PARCOMPANION_MultiPolygonEnabled"
	{
	}
	
	public PARCOMPANION_MultiPolygonEnabled(PARCOMPANION_MultiPolygonEnabled src) : base(src)//copy constructor "PARCOMPANION_MultiPolygonEnabled"
	{
	}
	
	public PARCOMPANION_MultiPolygonEnabled()//constructor "PARCOMPANION_MultiPolygonEnabled"
	{
	}
	
	PARCOMPANION_MultiPolygonEnabled ICopyable<PARCOMPANION_MultiPolygonEnabled>.getCopy()//ISIMPLECOPYABLE Interface "PARCOMPANION_MultiPolygonEnabled"
	{
		return new PARCOMPANION_MultiPolygonEnabled(this);
	}
	object ICopyable.getCopy_()
	{
		return ((ICopyable<PARCOMPANION_MultiPolygonEnabled>)this).getCopy();
	}
	/// <summary>
	/// The instance override wins when set. Otherwise it returns the translated
	/// Repeat_Polygons.Option text, so the result is the same whatever propertyNamePath is passed.
	/// </summary>
	protected override string GetDefaultPropertyDisplayNameOverride(string propertyNamePath)
	{
		if (m_displayName != null)
		{
			return m_displayName.ToTranslatedString();
		}
		
		return Msg.F(Str.Repeat_Polygons.Option).ToTranslatedString();
	}
}
//END COMPANION_CLASS: PARCOMPANION_MultiPolygonEnabled




# endregion GENERATED PAR CLASS CS 

}//end namespace

#endregion PAR Source
