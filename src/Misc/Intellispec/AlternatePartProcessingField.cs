/*
 * Holds the processed and maximum part counts between two volatile int session markers.
 */
using I32 = System.Int32;

namespace Misc.Intellispec
{
	public unsafe struct AlternatePartProcessingField
	{
		public volatile int SessionMarker0;
		public int ProcessedPartCount, MaxPartCount;
		public volatile int SessionMarker1;
	}
}
