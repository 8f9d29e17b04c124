using System.Runtime.InteropServices;

namespace RemoteClassLib
{
	/// <summary>
	/// The part tracker's correlation testing (PartTrackerCommands.ConfigureCorrelationTesting): the
	/// correlation values of each machine part that are replaced by zero, and the parts added
	/// (N &gt; 0) or removed (N &lt; 0). A default one switches testing off.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public unsafe struct CorrelationTestingConfig
	{
		[System.Flags]
		public enum Flags : int { None = 0, ReplaceWithZeroEnabled = 1 }

		public Flags _Flags;
		public fixed int InjectZero[4];
		public int PartCountAdded;
	}
}
