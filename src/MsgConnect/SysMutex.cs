using System;
using System.Threading;

namespace MsgConnect
{
	/// <summary>
	/// A named mutex that a transport creates; its peers open it by the same name.
	/// </summary>
	public class SysMutex : WaitHandle
	{
		private Mutex FMutex;

		public SysMutex(SecurityAttributes Attributes, bool InitialOwner, string Name, out bool Created)
		{
			FMutex = new Mutex(InitialOwner, Name, out Created);
			SafeWaitHandle = FMutex.SafeWaitHandle;
		}

		public void Release()
		{
			FMutex.ReleaseMutex();
		}
	}
}
