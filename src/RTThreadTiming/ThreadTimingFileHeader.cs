using System;
using System.Runtime.InteropServices;

namespace RTThreadTiming
{
	/// <summary>
	/// Pack = 1 and this field order must match the file byte for byte. Title is 27 bytes, so
	/// Version starts at offset 27, and the header totals 227 bytes including Reserved.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
	unsafe public struct ThreadTimingFileHeader
	{
		public const int CURRENT_VERSION = 2;
		public fixed byte Title[27];
		public Int32 Version;					// 2 

		public Int32 nBytesInFile;              // bytes in entire file (including header).
		public Int32 nFileChecksum;

		public DataStatus Status;				// Status of this data.  If the CThreadTimingElementLog was destucted or otherwise cleared (?) during a readout it will indicate eModifiedDuringReadout

		public Int64 ReadOutTime_ticks;			// high precision clock reading at readout time (obtained using QueryPerfFormance*(().
		public Int64 ReadOutTime_tm;			// date-time that says WHEN the master file was generated. This is a time_t (on V7 64 bit platform) that is returned by the time(…) function call.
		/// <summary>
		/// Divide tick counts by this to get seconds, e.g. 3,000,000 ticks at 1,000,000 per second
		/// is 3 s.
		/// </summary>
		public Int64 Frequency_ticksPerSecond;	// From high precision clock at readout time.

		public Int32 nQueues;					// Number of queue headers in this file.
		public Int32 nMaxItemsPerThreadQueue;
		public Int32 nMaxEventQueueItems;

		public Int32 nCommandTableSize_bytes;	// Number of bytes the command table list occupies in this file .
		public Int32 nEventInfoListSize_bytes;	// Number of bytes the event info list occupies in this file .
		public Int32 nSensorInfoListSize_bytes; // Number of bytes the sensor info list occupies in this file.
		public Int32 nRejectorInfoListSize_bytes; // Number of bytes the rejector info list occupies in this file.
		public Int32 nAdaptiveRejectConfigSize_bytes; // Number of bytes the adaptive reject configuration occupies in this file.

		private fixed byte Reserved[128];
	}
}
