using System;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace RemoteClassLib {
	#region EditToken
	/// <summary>
	/// This edit token is the base needed for the mechanism that grants exclusive
	/// edit rights as well as shared edit rights to InspectionEditCommands objects.
	/// </summary>
	public abstract class EditToken
	{
		public readonly int ID;
		public EditSessionCaller Holder { get; set; }

		protected EditToken(int id, EditSessionCaller holder)
		{
			ID = id;
			Holder = holder;
		}
	}
	#endregion

	#region WaitableEdit
	public class WaitableEditLock : EditLock
	{
		public System.Threading.EventWaitHandle WaitHandle
		{
			get { return m_whWait; }
		}
		/// <summary>
		/// AutoReset means each Set releases exactly one waiter and then the handle resets, so a
		/// second waiter blocks until the next Alert.
		/// </summary>
		private readonly System.Threading.EventWaitHandle m_whWait = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset);
		private readonly Object m_lock = new Object();
		private bool disposed;

		public WaitableEditLock(InspectionEditCommands target, EditToken token)
			: base(target, token, false) {
		}

		/// <summary>
		/// Once a lock has been "Alert"ed, it calls the WaitHandle's Set() method.
		/// As such, you should be able to block waiting for the Set by calling WaitHandle.WaitOne.
		/// </summary>
		public void Alert() {
			// Shares m_lock with Close so Set can never run on a handle that Close has already
			// closed.
			lock (m_lock) {
				// Marked before signalling, so a woken waiter already sees the locked state.
				LockedEditSession = true;
				// If the lock is closed, only the flag is updated and no waiter is released.
				if (!IsClosed) {
					m_whWait.Set();
				}
			}
		}

		public override void Close()
		{
			lock (m_lock) {
				// The base lock is closed before the handle, under the same lock Alert takes.
				base.Close();
				m_whWait.Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Guards against closing twice when Dispose is called again.
			if (!disposed) {
				if (disposing) {
					Close();
				}
				disposed = true;
			}
			base.Dispose(disposing);
		}
	}
	#endregion
}
