using System;
using System.Threading;

namespace MsgConnect
{
	/// <summary>
	/// A named event that a transport creates and its peers open by name.
	/// </summary>
	public class SysEvent : WaitHandle
	{
		private EventWaitHandle FEvent;

		public SysEvent(SecurityAttributes Attributes, bool ManualReset, bool InitialState, string Name)
			: this(new EventWaitHandle(InitialState, ManualReset ? EventResetMode.ManualReset : EventResetMode.AutoReset, Name))
		{
		}

		private SysEvent(EventWaitHandle Event)
		{
			FEvent = Event;
			SafeWaitHandle = Event.SafeWaitHandle;
		}

		/// <summary>
		/// Opens an event that another side created; null when there is none of that name.
		/// </summary>
		public static SysEvent OpenSysEvent(uint DesiredAccess, bool InheritHandle, string Name)
		{
			EventWaitHandle Event;
			return EventWaitHandle.TryOpenExisting(Name, out Event) ? new SysEvent(Event) : null;
		}

		public bool Set()
		{
			return FEvent.Set();
		}

		public bool Reset()
		{
			return FEvent.Reset();
		}
	}
}
