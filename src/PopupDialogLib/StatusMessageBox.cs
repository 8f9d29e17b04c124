/*
 * Shows a FormStatusMessage as a modal dialog on a separate thread, so the calling thread is not
 * held inside ShowDialog. Show starts that thread and blocks on a manual-reset wait handle that
 * the form receives. Dispose closes the form by marshalling Close onto its thread, then joins that
 * thread. A lock shared by Show and Dispose keeps starting and closing from overlapping.
 */
using System;
using System.Threading;
using Selmerix.Localization;
using System.Windows.Forms;
using System.Drawing;
using Misc;
using Misc.Intellispec;

namespace PopupDialogLib {
	public class StatusMessageBox: IDisposable {

		private FormStatusMessage		m_form;
		private Thread					m_thread;
		/// <summary>
		/// Manual-reset, so once set it stays set and a WaitOne that comes late still returns.
		/// </summary>
		private EventWaitHandle			m_whReady;
		private readonly  object        m_lockObject    = new object( );
		private	State					m_state			= State.eCreated;
		public StatusMessageBox() {
			m_whReady = new EventWaitHandle(false, EventResetMode.ManualReset);
		}
		private class ThreadArgs {
			public FormStatusMessage.Settings Settings;
		}
		/// <summary>
		/// Runs on the dialog thread and stays inside ShowDialog until the form closes. An
		/// exception the handler chooses to rethrow goes unhandled on this thread.
		/// </summary>
		private void DialogThread(object oThreadArgs) {
			try {
				Thread.CurrentThread.Name = "StatusMessageBox.DialogThread";
				TraceLine("DialogThread started.");
				var args				= (ThreadArgs) oThreadArgs;
				// m_form is assigned here on the dialog thread, while Dispose reads it under the
				// lock from another thread.
				m_form					= new FormStatusMessage(args.Settings, m_whReady);
				m_form.ShowDialog();
				TraceLine("DialogThread returns.");
			} catch (Exception x) {
				TraceLine("DialogThread ERROR: " + x.Message);
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(x)) {
					throw;
				}
			}
		}
		public void Show(IMsg caption, bool showOK, Control alignTo, ContentAlignment alignHow) {
			// While running, Show returns at once. In the eClosed state it throws
			// InvalidOperationException.
			lock(m_lockObject) {
				/*  If it's already running then there's no need to show again.
				 *  If it's summarily closed, we're not going to show it.
				 */
				if (m_state == State.eRunning) {
					return ;
				}
				if (m_state == State.eClosed) {
					throw new InvalidOperationException("Already closed");
				}
				m_thread			= new Thread(DialogThread);
				var settings		= FormStatusMessage.GetSettings(caption, showOK, alignTo, alignHow);
				m_thread.Start(new ThreadArgs {Settings = settings} );
				// The lock is held while waiting for the form, so a Dispose cannot begin until the
				// dialog has reported ready.
				m_whReady.WaitOne();
				m_state				= State.eRunning;
			}
		}

		#region IDisposable implementation
	
		/// <summary>
		/// The form, thread and wait handle are released only when a form was created. Finalizer
		/// calls pass false and just mark the object disposed.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (!disposed)
			{
				if(disposing)
				{
					lock(m_lockObject) {
						if (m_form != null) {
							// Close must run on the thread owning the form, hence BeginInvoke while that
							// thread still runs; Join waits for ShowDialog to return before disposing.
							if (m_thread.IsAlive && m_form.IsHandleCreated) {
								try {
									m_form.BeginInvoke	( new Action( m_form.Close ) );
								} catch (InvalidOperationException) {
									// The dialog thread ended and its window is gone; nothing to close.
								}
							}
							m_thread.Join( );
							m_form.Dispose( );
							m_form			= null;
							m_thread		= null;
							m_whReady.Close( );
							m_whReady		= null;
						}						
					}
				}
				disposed = true;
			}
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Managed objects are not touched from the finalizer, because they may already be
		/// finalized.
		/// </summary>
		~StatusMessageBox() {
			Dispose(false);
		}
		bool disposed = false;
		#endregion
		private enum State {
			eCreated, eRunning, eClosed,
		};

		#region Tracing
		private void TraceLine(string fmt, params object[] args) {
			TraceLine(TracingFlags.Gui, fmt, args);
		}
		private void TraceLine_Forced(string fmt, params object[] args) {
			TraceLine(TracingFlags.ForceOn, fmt, args);
		}
		/// <summary>
		/// ForceOn writes the trace line regardless of which tracing flags are set.
		/// </summary>
		private void TraceLine(TracingFlags flags, string fmt, params object[] args) {
			if (Tracing.FlagsSet(flags) || flags == TracingFlags.ForceOn) {
				DebugOut.TraceLine("Status MBox", fmt, args);
			}
		}
		#endregion
	}
}
