using System.Collections.Generic;

namespace PopupDialogLib
{
	/// <summary>
	/// Helper class for ControlButtons.
	/// Methods can be converted to extension methods.
	/// </summary>
	// Cab:427 - use ControlButtonsHelper instead of extension methods
	public static class ControlButtonsHelper
	{
		/// <summary>
		/// The buttons that have a bit in ControlButtons, once each (the enum also holds other
		/// names for them).
		/// </summary>
		private static readonly ControlButton[] s_buttons = {
			ControlButton.Cancel, ControlButton.OK, ControlButton.Apply, ControlButton.Undo,
			ControlButton.Redo, ControlButton.Help, ControlButton.Legend, ControlButton.World,
			ControlButton.Close, ControlButton.Enter };

		#region Public Methods
		/// <summary>
		/// Collect ControlButtons into List.
		/// </summary>
		/// <param name="buttons">Collection of buttons. More than one button can be combined together using bitwise operators.</param>
		/// <returns>List of ControlButton.</returns>
		public static List<ControlButton> ButtonsToList(ControlButtons buttons)
		{
			// Each ControlButton value is taken as a bit position, so value n maps to flag 1 << n
			// in ControlButtons; the enums must stay aligned this way.
			var ret = new List<ControlButton>();
			// Bits in the set that match no ControlButton value are ignored, and an empty set
			// gives an empty list.
			foreach (ControlButton btn in s_buttons)
			{
				// A button whose value is 3 maps to flag 8, so a set of 9 (8 | 1) yields buttons 0
				// and 3.
				var bitwiseEnum = (ControlButtons)(1 << (int)btn);
				if ((buttons & bitwiseEnum) == bitwiseEnum) // Button is present
				{
					ret.Add(btn);
				}
			}

			return ret;
		}

		/// <summary>
		/// Convert a ControlButton to a bitwise ControlButtons
		/// </summary>
		public static ControlButtons ButtonsFromButton(ControlButton btn)
		{
			// Same mapping as ButtonsToList: button value n becomes flag 1 << n.
			return (ControlButtons)(1 << (int)btn);
		}

		/// <summary>
		/// Count how many buttons are contained in a combination of buttons.
		/// </summary>
		/// <param name="buttons">Combination of button. Several buttons can be combined together using the or operator.</param>
		/// <returns>Number of buttons contained in the combination.</returns>
		public static int CountButtons(ControlButtons buttons)
		{
			int counter = 0;
			var buttonValue = (int)buttons;

			foreach (ControlButton btn in s_buttons)
			{
				int bitwiseValue = (1 << (int)btn);

				// Only bits that belong to a defined button are counted, so the result always
				// equals the ButtonsToList count.
				if ((buttonValue & bitwiseValue) != 0)
				{
					counter++;
				}
			}

			return counter;
		}
		#endregion
	}
}
