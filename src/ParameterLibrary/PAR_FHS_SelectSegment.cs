/*
 * Learn toggle button parameter. Its caption defaults to the localized message on the _Button
 * attribute, and the property reads and writes the base's _InternalButton.
 */
using System;
using Misc;
/**MISC*/
using System.ComponentModel;
/**MISC*/
using Misc.Attributes;
using Misc.Serialization;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using SmartPropertyGridExtendedLib.Interfaces;
using SmartPropertyGridExtendedLib;
using InspectionManagerLib;
using Selmerix.Localization;
namespace ParameterLibrary
{
	[ContainmentInheritableAttribute(typeof(PARGroup), new Type[] {
																typeof(InspectionManagerLib.InspectionBase)
														  })]
	public class PAR_FHS_SelectSegment:PARAtom_Button<PARCOMPANION_FHS_SelectSegment>
	{
		// GetDisplayedButtonCaption reads this attribute through reflection, but only when the
		// button has no caption text of its own.
		[CommandButtonAppearanceAttribute(3383, 0 ,"@Learn")]
		public override ButtonProperty _Button
		{
			get
			{
				return _InternalButton;
			}
			set
			{
				// Replaces the whole button object, so later reads of _Button and _IsPressed see
				// the new one.
				_InternalButton=value;
			}
		}

		public PAR_FHS_SelectSegment()
		{
			_Button._Behavior=ButtonBehavior.SingleTogglePress;
			_Button._UnpressWhenUnselected=true;
		}
		// Behavior is set again after base(src), so a copy is always a SingleTogglePress button
		// that unpresses when unselected.
		public PAR_FHS_SelectSegment(PAR_FHS_SelectSegment src)
			:base(src)
		{
			_Button._Behavior=ButtonBehavior.SingleTogglePress;
			_Button._UnpressWhenUnselected=true;
		}

		static PAR_FHS_SelectSegment()
		{
			PARLibraryElement.initStatic(typeof(PAR_FHS_SelectSegment));
		}


		public void SetDisplayName(Selmerix.Localization.Msg msg)
		{
			_PropertyDescriptionCompanion.SetOverrideDisplayName(msg);
		}

		public void SetClassificationName(Selmerix.Localization.MsgF msg)
		{
			_PropertyDescriptionCompanion.SetClassificationName(msg);
		}

		// Hidden from the property grid and forwarded straight to the current button's pressed
		// flag.
		[Browsable(false)]
		public bool _IsPressed
		{
			get
			{
				return _Button._IsPressed;
			}
			set
			{
				_Button._IsPressed=value;
			}
		}
	}
}
