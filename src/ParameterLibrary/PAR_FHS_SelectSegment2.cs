/*
 * Learn More toggle button parameter with the same structure as PAR_FHS_SelectSegment. Only its
 * companion type and its caption attribute differ.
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
	public class PAR_FHS_SelectSegment2:PARAtom_Button<PARCOMPANION_FHS_SelectSegment2>
	{
		// Supplies the fallback caption that GetDisplayedButtonCaption returns when _CaptionText
		// is null.
		[CommandButtonAppearanceAttribute(3365, 0 ,"@Learn More")]
		public override ButtonProperty _Button
		{
			get
			{
				return _InternalButton;
			}
			set
			{
				_InternalButton=value;
			}
		}

		// Runs after the base has created _InternalButton and configures it as a toggle that
		// unpresses when its parameter is unselected.
		public PAR_FHS_SelectSegment2()
		{
			_Button._Behavior=ButtonBehavior.SingleTogglePress;
			_Button._UnpressWhenUnselected=true;
		}
		// Behavior and unpress settings are written after base(src), so a copy always has them
		// regardless of what the source button held.
		public PAR_FHS_SelectSegment2(PAR_FHS_SelectSegment2 src)
			:base(src)
		{
			_Button._Behavior=ButtonBehavior.SingleTogglePress;
			_Button._UnpressWhenUnselected=true;
		}

		static PAR_FHS_SelectSegment2()
		{
			PARLibraryElement.initStatic(typeof(PAR_FHS_SelectSegment2));
		}


		// Both naming calls pass through to the property-description companion, which holds the
		// overriding display and classification names.
		public void SetDisplayName(Selmerix.Localization.Msg msg)
		{
			_PropertyDescriptionCompanion.SetOverrideDisplayName(msg);
		}

		public void SetClassificationName(Selmerix.Localization.MsgF msg)
		{
			_PropertyDescriptionCompanion.SetClassificationName(msg);
		}

		// Hidden from the grid and forwarded to whichever button object _Button currently holds.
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
