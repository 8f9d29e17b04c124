using System.Runtime.InteropServices;

namespace RemoteClassLib
{
	/// <summary>The auto-learn of the lane as the part tracker takes it: on or off, and the extended I/O bits that start it.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct AutoLearnGlobalSettings
	{
		public bool Enabled;
		public int XIOMask;
		public int XIODefaultBits;
	}
}
