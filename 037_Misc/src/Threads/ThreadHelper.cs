using System.Diagnostics;
using System.Threading;

namespace Misc.Threads
{
	public static class ThreadHelper
	{
		/// <summary>
		/// Asks a worker thread to end by setting its shut-down handle, waits for it, and aborts it
		/// when it has not ended after both waits.
		/// </summary>
		public static void ShutDownThread(Thread thread, EventWaitHandle shutDownHandle, int firstWait_ms, int secondWait_ms, bool debugTrace = false)
		{
			if (thread == null)
				return;
			if (shutDownHandle != null)
				shutDownHandle.Set();
			if (thread.Join(firstWait_ms) || thread.Join(secondWait_ms))
				return;
			if (debugTrace)
				Debug.WriteLine("Thread " + thread.Name + " did not end; aborting it");
			thread.Abort();
		}
	}
}
