/*
 * Holds a U32 burst rate between two volatile I32 markers, laid out sequentially with Pack = 8.
 */
using System.Runtime.InteropServices;

using U32 = System.UInt32;
using I32 = System.Int32;

namespace Misc.Intellispec
{
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public unsafe struct BurstRateField
	{
		public volatile I32 SessionMarker0;
		public U32 BurstRate_ppm;
		public volatile I32 SessionMarker1;
	}
}
