/*
 * Defines the "Select Inspection" setup button parameter. It is a momentary button that unpresses
 * when it is no longer selected. The button property is serialized under the name
 * "SelectInspectionButton", and _IsPressed reads and writes the button's pressed state. Both
 * instance constructors apply the same button behavior, and the static constructor runs the
 * library's static initialization for this type.
 */
using SmartPropertyGridExtendedLib.Attributes;
using SmartPropertyGridExtendedLib;

using PSerialization.Attributes;

using Selmerix.Localization;
using Misc.Attributes;

using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using SmartPropertyGridExtendedLib.Interfaces;
using Misc.Copying;
using IntellispecResources;

namespace ParameterLibrary
{
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_FC_InspectionID : PARAtom_Button<PARCOMPANION_FC_InspectionID>
	{
		/// <summary>
		/// Hidden from the grid and forwards to _Button, so it fails if _Button is null.
		/// </summary>
		[System.ComponentModel.Browsable (false)]
		public bool _IsPressed 
		{ get {return _Button._IsPressed;}
			set {_Button._IsPressed = value;}
		}
		[LocalizedCategoryAttribute(3789, 0, "@Setup")]
		[PSerializable]
		[PSerializedAs("SelectInspectionButton")]
		[CommandButtonAppearance(2531, 1, "@Select Inspection")]
		public override ButtonProperty _Button
		{
			get { return _InternalButton ; }
			set { _InternalButton = value; }
		}
		
		public PAR_FC_InspectionID()
		{
			// Momentary behavior together with unpressing on deselection makes the button act as a
			// one-shot command.
			_Button._Behavior = ButtonBehavior.Momentary;
			_Button._UnpressWhenUnselected = true;
		}

		public PAR_FC_InspectionID(PAR_FC_InspectionID src)
			: base(src)
		{
			// Set again after the base copy, so a copy always ends up momentary and unpressing,
			// whatever the source held.
			_Button._Behavior = ButtonBehavior.Momentary;
			_Button._UnpressWhenUnselected = true;
		}

		static PAR_FC_InspectionID()
		{ 
			PARLibraryElement.initStatic(typeof(PAR_FC_InspectionID)); 
		}

		public void SetDisplayName(Msg msg)
		{
		}
	}
}
