/*
 * Defines a command-button parameter labelled "@Select Angle" in the Inspection Setup category.
 * The button is configured as a toggle with _UnpressWhenUnselected on. _IsPressed lets code read
 * and set the pressed state while hiding it from the property grid.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Misc;
using Misc.Attributes;
using PSerialization;
using PSerialization.Attributes;
using RemoteClassLib;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using SmartPropertyGridExtendedLib.Interfaces;
using ParameterLibrary;
using Selmerix.Localization;

namespace ParameterLibrary
{
	[ContainmentInheritable(
		 typeof(ParameterLibrary.PARGroup),
		 typeof(InspectionManagerLib.InspectionBase))]
	public class PAR_SelectOrientAngle : PARAtom_Button<PARCOMPANION_SelectOrientAngle>
	{
		[CommandButtonAppearance(3955, 0, "@Select Angle")]
		[Category("@Inspection Setup")]
		public override ButtonProperty _Button
		{
			get { return this._InternalButton; }
			set { this._InternalButton = value; }
		}

		public PAR_SelectOrientAngle()
			: base()
		{
			this._Button._Behavior = ButtonBehavior.Toggle;
			this._Button._UnpressWhenUnselected = true;
		}

		public PAR_SelectOrientAngle(PAR_SelectOrientAngle src)
			: base(src)
		{
			// The copy constructor sets both button options again after base(src), so every copy
			// is a toggle with _UnpressWhenUnselected on, whatever the source held.
			this._Button._Behavior = ButtonBehavior.Toggle;
			this._Button._UnpressWhenUnselected = true;
		}
		
		static PAR_SelectOrientAngle()
		{
			ParameterLibrary.PARLibraryElement.initStatic(typeof(PAR_SelectOrientAngle));
		}

		/// <summary>
		/// Passes msg to the companion as an override for the displayed name.
		/// </summary>
		public void SetDisplayName(Msg msg)
		{
			this._PropertyDescriptionCompanion.SetOverrideDisplayName(msg);
		}

		[Browsable(false)]
		public bool _IsPressed
		{
			get
			{
				return this._Button._IsPressed;
			}

			set
			{
				this._Button._IsPressed = value;
			}
		}
	}
}
