/*
 * Event arguments recording whether the left or right move button was clicked, fixed at
 * construction.
 */
using System;

using PopupDialogLib;

namespace PopupDialogLib.ListViewHandling
{
	public class MoveLeftOrRightButtonClickedEventArgs : EventArgs
	{
		public readonly LeftOrRight _WhichButton;

		public MoveLeftOrRightButtonClickedEventArgs(LeftOrRight whichButton)
			: base()
		{
			_WhichButton = whichButton;
		}
	}

}
