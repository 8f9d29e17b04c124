using System.Runtime.InteropServices;

namespace RemoteClassLib
{
	public partial class InspectionEditCommands
	{
		/// <summary>The mass profile the real-time process keeps of one part of a mass sensor: Size values.</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct MassProfile
		{
			public const int MaxValues = 256;
			public int PartID;
			public int Size;
			public fixed int Values[MaxValues];
		}

		public int GetMassProfileForPartID(int sensorIndex, int partID, out MassProfile massProfile)
		{
			return SendMessage(_objectID, (int) Commands.GetMassProfileForPartID, sensorIndex, partID, out massProfile);
		}

		/// <summary>The last 100 readings of a mass sensor and its last 100 rejects (-1: an empty slot).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct MassRetroResults
		{
			public fixed int LastMassBottleReadings[100], LastMassBacklightReadings[100], LastMassProcessedReadings[100];
			public fixed int LastMassFailedBottleReadings[100], LastMassFailedProcessedReadings[100], LastMassFailedPartID[100];
		}

		/// <summary>The last 100 readings of a nylon sensor and its last 100 rejects (-1: an empty slot).</summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public unsafe struct NylonDetectionRetroResults
		{
			public fixed int LastNyloneReadings[100], LastNylonFailedBottleReadings[100], LastNylonFailedPartID[100];
		}

		public int GetMassResults(int sensorIndex, out MassRetroResults results)
		{
			return SendMessage(_objectID, (int) Commands.GetMassResults, sensorIndex, out results);
		}

		public int GetNylonDetectionResults(int sensorIndex, out NylonDetectionRetroResults results)
		{
			return SendMessage(_objectID, (int) Commands.GetNylonDetectionResults, sensorIndex, out results);
		}

		/// <summary>As GetMassResults; the real-time process then empties its buffers.</summary>
		public int GetMassResultsAndReset(int sensorIndex, out MassRetroResults results)
		{
			return SendMessage(_objectID, (int) Commands.GetMassResultsAndReset, sensorIndex, out results);
		}
	}
}
