/*
 * Event data that pairs the trackbar-supporting object attached before a change with the one
 * attached after it.
 */
using System;
using Misc.GUI;

namespace SmartPropertyGridExtendedLib
{
	public class AttachedTrackbarObjectedChangedEventArgs : System.EventArgs
	{
		public AttachedTrackbarObjectedChangedEventArgs(IHasTrackbarSupport prevAttached, IHasTrackbarSupport nowAttached)
		{
			_PrevAttached = prevAttached;
			_NowAttached = nowAttached;
		}
		public readonly IHasTrackbarSupport _PrevAttached;
		public readonly IHasTrackbarSupport _NowAttached;
	}

}
