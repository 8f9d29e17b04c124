using System;
using System.Threading;

namespace MsgConnect
{
	/// <summary>
	/// A counting semaphore that can be waited on with other handles (WaitHandle.WaitAny); an
	/// empty name makes it local to the process.
	/// </summary>
	public class Semaphore : WaitHandle
	{
		private System.Threading.Semaphore FSemaphore;

		public Semaphore(SecurityAttributes Attributes, int InitialCount, int MaximumCount, string Name)
		{
			FSemaphore = new System.Threading.Semaphore(InitialCount, MaximumCount, Name == "" ? null : Name);
			SafeWaitHandle = FSemaphore.SafeWaitHandle;
		}

		public bool ReleaseSemaphore(int ReleaseCount, out int PreviousCount)
		{
			PreviousCount = FSemaphore.Release(ReleaseCount);
			return true;
		}
	}
}
