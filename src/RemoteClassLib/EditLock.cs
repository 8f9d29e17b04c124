using System;
using System.Collections.Generic;

namespace RemoteClassLib
{
	/// <summary>
	/// Who asks for the edit session. Members marked IsTransient hold it only for a moment, so a
	/// remote part program switch may wait for them.
	/// </summary>
	public enum EditSessionCaller
	{
		GUI,
		GUI_RecoverFailedLoad,
		InspectionEditor,
		[IsTransient] ChangeCurrentInspectionName,
		IS_Part_Edit,
		IS_SM_Edit,
		IS_SmartCal,
		Lane_Manage_Parts,
		MassCalibration,
		MassScaleManagerTool,
		Remote_Part_Selection,
		frmLane_SmartCAL
	}

	/// <summary>
	/// The exclusive edit session of InspectionEditCommands, held until Close (or Dispose).
	/// LockedEditSession tells whether this lock holds the session now.
	/// </summary>
	public class EditLock : IDisposable
	{
		private readonly InspectionEditCommands m_target;
		public readonly EditToken Token;

		public bool LockedEditSession { get; protected set; }
		public bool IsClosed { get; private set; }

		public EditLock(InspectionEditCommands target, EditToken token, bool locked)
		{
			m_target = target;
			Token = token;
			LockedEditSession = locked;
		}

		public virtual void Close()
		{
			if (IsClosed) return;
			IsClosed = true;
			m_target.ReleaseEditSession(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing) Close();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class InspectionEditCommands
	{
		private sealed class SessionToken : EditToken
		{
			public SessionToken(int id, EditSessionCaller holder) : base(id, holder) { }
		}

		private readonly object m_lockSession = new object();
		private EditLock m_sessionHolder;
		private readonly Queue<WaitableEditLock> m_sessionWaiters = new Queue<WaitableEditLock>();
		private int m_lastTokenID;

		/// <summary>
		/// Takes the edit session for caller, or returns null while another caller holds it.
		/// </summary>
		public EditLock TryLockEditSession(EditSessionCaller caller)
		{
			return TryLockEditSession(caller, false, null);
		}

		/// <summary>
		/// As TryLockEditSession(caller); while another caller holds the session and wait is true,
		/// lockedCallers gets the callers in the way and the WaitableEditLock returned is alerted
		/// (its WaitHandle set) once the session passes to it.
		/// </summary>
		public EditLock TryLockEditSession(EditSessionCaller caller, bool wait, List<EditSessionCaller> lockedCallers)
		{
			lock (m_lockSession)
			{
				EditToken token = new SessionToken(++m_lastTokenID, caller);
				if (m_sessionHolder == null)
				{
					return m_sessionHolder = new EditLock(this, token, true);
				}
				if (!wait) return null;

				if (lockedCallers != null)
				{
					lockedCallers.Add(m_sessionHolder.Token.Holder);
					foreach (WaitableEditLock waiting in m_sessionWaiters)
						lockedCallers.Add(waiting.Token.Holder);
				}
				WaitableEditLock waitable = new WaitableEditLock(this, token);
				m_sessionWaiters.Enqueue(waitable);
				return waitable;
			}
		}

		/// <summary>
		/// Called by a closing lock: the session passes on to the first waiter still open.
		/// </summary>
		internal void ReleaseEditSession(EditLock editLock)
		{
			WaitableEditLock next = null;
			lock (m_lockSession)
			{
				if (m_sessionHolder != editLock) return;
				m_sessionHolder = null;
				while (m_sessionWaiters.Count > 0 && next == null)
				{
					next = m_sessionWaiters.Dequeue();
					if (next.IsClosed) next = null;
				}
				m_sessionHolder = next;
			}
			// Alerted outside the session lock: the waiter's own Close takes its lock first and
			// then this one.
			if (next != null) next.Alert();
		}
	}
}
