/*
 * Holds LockStates, an I32, between two volatile I32 session markers.
 */
using System;

using I32 = System.Int32;

namespace Misc.Intellispec
{
	public struct FreezeOnDefectField
	{
		public volatile I32 SessionMarker0;
		public I32 LockStates;
		public volatile I32 SessionMarker1;
	};
}
