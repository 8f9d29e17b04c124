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
		/// True when the thread ended (or there was none) without being aborted. A thread that
		/// ends on its own (threadSelfShutdown) is waited for but never aborted.
		public static bool ShutDownThread(Thread thread, EventWaitHandle shutDownHandle, int firstWait_ms, int secondWait_ms, bool debugTrace = false, bool threadSelfShutdown = false)
		{
			if (thread == null)
				return true;
			if (shutDownHandle != null)
				shutDownHandle.Set();
			if (thread.Join(firstWait_ms) || thread.Join(secondWait_ms))
				return true;
			if (threadSelfShutdown)
				return false;
			if (debugTrace)
				Debug.WriteLine("Thread " + thread.Name + " did not end; aborting it");
			thread.Abort();
			return false;
		}

		/// For a thread that ends on its own once asked (no shut-down handle).
		public static bool ShutDownThread(Thread thread)
		{
			return ShutDownThread(thread, null, 500, 2000);
		}
	}
}
