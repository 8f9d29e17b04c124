/*
 * Event data that records which source changed a button's pressed state, along with the event
 * arguments that source raised.
 */
using System;

namespace PopupDialogLib
{
	public class ButtonPressedChangedEventArgs : EventArgs
		{
		public readonly ButtonPressedChangedSource _Source;
		public readonly EventArgs _SourceEventArgs;

		public ButtonPressedChangedEventArgs(ButtonPressedChangedSource src, EventArgs args)
			{
			this._Source = src;
			this._SourceEventArgs = args;
			}
		}
}
