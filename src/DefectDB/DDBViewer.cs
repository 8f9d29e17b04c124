/*
 * Shows the defect-database viewer form on a dedicated STA thread, so a caller can open it as a
 * modal dialog without blocking its own thread. Show resets the shared Startup instance and starts
 * the thread once; DialogThread builds the form, shows it topmost if its startup succeeded,
 * disposes it and then raises Closed. The form field is shared between the caller's thread and the
 * dialog thread. Activate and Close reach the form through BeginInvoke and Invoke. Close requests
 * cancellation via Startup before closing the form and shutting the thread down.
 */
using System;
using System.Threading;
using Misc.Threads;
using Misc.Exceptions;
using Misc.Intellispec;

namespace DefectDB
{
    public class DDBViewer : IDisposable
    {
        public event EventHandler Closed;

        private Thread m_thread;
        private FormDefectDBViewer m_formDefectDBViewer;

        private void DialogThread()
        {
            TraceLine("DialogThread started.");

            try
            {
                // The form is stored in the field before ShowDialog so Activate and Close on other
                // threads can reach it; the using block disposes it once the dialog returns.
                using (var ddbViewer = m_formDefectDBViewer = new FormDefectDBViewer(
                            GlobalSettings.LaneID,
                            false,
                            CurrentUser._IsSelmerixTech,
                            null,
                            true))
                {
                    // If startup failed, no dialog is shown, but Closed is still raised below.
                    if (m_formDefectDBViewer._StartupOK)
                    {
                        m_formDefectDBViewer.TopMost = true;
                        m_formDefectDBViewer.ShowDialog();
                    }

                }
            }
            catch (ThreadAbortException)
            {
                TraceLine("DialogThread ABORTED!");
                return;
            }
            catch (Exception e)
            {
                // The handler's result decides whether the exception is rethrown on this thread.
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            try
            {
                // Closed is raised on the dialog thread after the form is disposed, so subscribers
                // that touch their own UI must marshal to it themselves.
                if (Closed != null)
                    Closed(this, EventArgs.Empty);

            }
            catch (ThreadAbortException)
            {
                TraceLine("DialogThread ABORTED!");
                return;
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }

            TraceLine("DialogThread exits.");
        }

        public void Show()
        {
            // While m_thread is set, further calls do nothing.
            if (m_thread == null)
            {
                Startup.Instance().Reset();

                m_thread = new Thread(DialogThread);
                // WinForms dialogs need a single-threaded apartment.
                m_thread.SetApartmentState(ApartmentState.STA);
                m_thread.Name = "DefectDBViewer::DialogThread";
                using (var readyEvent = new EventWaitHandle(false, EventResetMode.ManualReset))
                {
                    m_thread.Start();
                }
            }

        }

        public void Activate()
        {
            if (m_formDefectDBViewer != null && m_formDefectDBViewer.IsDisposed == false)
            {
                // BeginInvoke queues Activate on the dialog thread without waiting for it.
                m_formDefectDBViewer.BeginInvoke(new Action(m_formDefectDBViewer.Activate));
            }
        }

        public void Dispose()
        {
        }

        public void Close()
        {
            Startup.Instance().RequestCancel();
            if (m_formDefectDBViewer != null && m_formDefectDBViewer.IsDisposed == false)
            {
                Startup.Instance().Aborted();
                // The cancel flag is set before the close is marshalled, so it is already set when
                // Close runs on the dialog thread; Invoke waits until that call has finished.
                m_formDefectDBViewer._IsExternalCancelRequested = true;
                m_formDefectDBViewer.Invoke(new Action(m_formDefectDBViewer.Close));
                m_formDefectDBViewer = null;
            }
            ThreadHelper.ShutDownThread(m_thread);
        }

        private static void TraceLine(string sFmt, params object[] args)
        {
            DebugOut.TraceLine(nameof(DDBViewer), sFmt, args);
        }
    }
}
