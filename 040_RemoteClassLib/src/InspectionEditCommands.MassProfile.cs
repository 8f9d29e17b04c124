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
	}
}
