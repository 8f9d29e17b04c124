using System;

namespace Misc.GUI {
	#region struct HangDumpSettings
	[Serializable]
	public struct HangDumpSettings {
		public bool HangDumpEnabled;
		/// <summary>
		/// Timeout for ordinary hangs; the part-program-change timeout is separate.
		/// </summary>
		public int Timeout_seconds;
		/// <summary>
		/// This setting is a special case of the LongopHangTimeSeconds which allows larger timeouts for just that rare event.
		/// </summary>
		public bool DumpDuringPartProgramChangeEnabled;
		public int PartProgramChangeTimeout_seconds;
	}
	#endregion
}
