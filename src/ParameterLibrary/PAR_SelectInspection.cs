/*
 * Provides a selectable button parameter. Its button remembers its pressed state and releases when
 * the parameter is unselected. The copy constructor carries both of these settings over. The
 * hidden _IsPressed property reads and writes the press state. The two setter methods forward
 * display-name and description overrides to the property description companion.
 */
using Misc.Diagnostics;

using InspectionManagerLib;

namespace ParameterLibrary
{
	using SmartPropertyGridExtendedLib.Attributes;
	using SmartPropertyGridExtendedLib.Interfaces;

	[ContainmentInheritable (typeof (PARGroup), typeof (InspectionBase))]
	public class PAR_SelectInspection : PARAtom_Button <PARCOMPANION_SelectInspection>
	{
		#region Editable Properties

		[CommandButtonAppearance (2531, 1, "@Select Inspection")]
		public override ButtonProperty _Button {
			get { return _InternalButton; }
			set { _InternalButton = value; }
		}

		#endregion

		#region Serialization / Initialization

		/// <summary>
		/// Sets the defaults on the button exposed through _Button.
		/// </summary>
		public PAR_SelectInspection ()
		{
			_Button._Behavior = ButtonBehavior.AutoRemembersState;
			_Button._UnpressWhenUnselected = true;
		}

		/// <summary>
		/// After the base copy, the behavior and unpress settings are copied explicitly from src's
		/// button.
		/// </summary>
		public PAR_SelectInspection (PAR_SelectInspection src):
			base (src)
		{
			_Button._Behavior = src._Button._Behavior;
			_Button._UnpressWhenUnselected = src._Button._UnpressWhenUnselected;
		}

		static PAR_SelectInspection ()
		{
			initStatic (typeof (PAR_SelectInspection));
		}

		#endregion

		#region Non-editable Properties

		/// <summary>
		/// Hidden from the property grid; it reads and writes the button's pressed state directly.
		/// </summary>
		[System.ComponentModel.Browsable (false)]
		public bool _IsPressed {
			get { return _Button._IsPressed; }
			set { _Button._IsPressed = value; }
		}

		#endregion
		
		#region Public methods

		/// <summary>
		/// Stores the override in the companion, which then takes the place of the default display
		/// name.
		/// </summary>
		public void SetDefaultDisplayName (Selmerix.Localization.Msg msgDisplayName)
		{
			this._PropertyDescriptionCompanion.SetOverrideDefaultDisplayName (msgDisplayName);
		}

		public void SetDefaultDescription (Selmerix.Localization.Msg msgDescription)
		{
			this._PropertyDescriptionCompanion.SetOverrideDefaultDescription (msgDescription);
		}

		#endregion
	}
}
