/*
 * Event arguments that record which side, left or right, a changed collection belongs to.
 */
using System;
using PopupDialogLib;

namespace PopupDialogLib.ListViewHandling
{
	public class LeftOrRightCollectionChangedArgs : EventArgs
	{
		public readonly LeftOrRight _WhichSet;

		public LeftOrRightCollectionChangedArgs(LeftOrRight whichSet)
			: base()
		{
			_WhichSet = whichSet;
		}
	}
}
