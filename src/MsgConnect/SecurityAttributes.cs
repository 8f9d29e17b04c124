using System;

namespace MsgConnect
{
	/// <summary>
	/// Security settings handed to the named system objects (mutexes, events, semaphores,
	/// mappings) that the transports create.
	/// </summary>
	public class SecurityAttributes
	{
		public IntPtr SecurityDescriptor = IntPtr.Zero;
		public bool InheritHandles;
	}
}
