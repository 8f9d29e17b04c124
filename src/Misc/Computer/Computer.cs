/*
 * Passes window messages, print-screen key requests and mouse-down positions from the host
 * application to the notifier singletons, which fan the events out to weakly held listeners.
 * Print-screen and mouse-down notifications run on the caller's thread. A device-change message
 * only signals a wait handle, and a background dispatcher thread then triggers the device-change
 * notifier. That thread starts the first time EventMonitor is touched, normally through the first
 * NotifyOnFormWndProc call. It ends when the form's destroy message or Stop sets the end handle.
 */
using System;
using System.Collections.Generic;
using Misc.EventHandling;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using Misc.Exceptions;
using Misc.Intellispec;

namespace Misc.Computer
{
    public static partial class Computer
    {
        public static void NotifyPrintScreenRequest()
        {
            // With no modifier keys the request resolves to FullScreen.
            NotifyPrintScreenRequest(Keys.None);
        }
        public static void NotifyPrintScreenRequest(Keys modifiers)
        {
            // Only the Alt bit is tested, so Keys.Alt | Keys.Shift still selects
            // WindowUnderCursor.
            bool alt = (modifiers & Keys.Alt) == Keys.Alt;

            PrintScreenType type = alt ? PrintScreenType.WindowUnderCursor : PrintScreenType.FullScreen;
            // The type is stored before triggering because handlers read it back through
            // RequestedPrintScreenType while the notification runs.
            Computer.PrintScreenRequestNotifier.Instance()._RequestedType = type;
            Computer.PrintScreenRequestNotifier.Instance().TriggerNotifyAll();
        }
        /// <summary>
        /// Defines the requested print screen mode.  Should be called from the handler for <see cref="PrintScreenRequestListener.PrintScreenRequest"/>.
        /// </summary>
        public static PrintScreenType RequestedPrintScreenType()
        {
            // Returns the last stored request; before any request it is FullScreen, the enum's
            // zero value.
            return Computer.PrintScreenRequestNotifier.Instance()._RequestedType;
        }
      
        public static void NotifyMouseDown(Point ptScreen)
        {         
            // The point is passed through unchanged as the screen position carried by the event
            // arguments.
            Computer.MouseDownNotifier.Instance().TriggerNotifyAll(new Computer.MouseDownListener.EventArgs(ptScreen));
        }

        public static void NotifyOnFormWndProc(Form sender, Message msg)
        {
            // Only the message ID decides anything here; the sending form is not consulted.
            Computer.EventMonitor.Notify(msg);
        }

        /// <summary>
        /// Turns window messages into wait-handle signals, so listener work runs on a dedicated
        /// thread instead of inside the form's message processing.
        /// </summary>
        private static class EventMonitor
        {
            /// <summary>
            /// Auto-reset, so several device-change messages arriving before the dispatcher wakes
            /// collapse into one notification.
            /// </summary>
            static readonly EventWaitHandle s_whDriveChanged = new EventWaitHandle(false, EventResetMode.AutoReset);
            /// <summary>
            /// Manual reset, so once set it stays signaled and every later wait returns the end
            /// index at once.
            /// </summary>
            static readonly EventWaitHandle s_whEnd = new EventWaitHandle(false, EventResetMode.ManualReset);
            static readonly Thread s_threadMonitor = new Thread(EventDispatcher);

            public static void Notify(Message msg)
            {
                if (msg.Msg == 0x219) //WM_DEVICECHANGE
                {
                    s_whDriveChanged.Set();
                }
                else if (msg.Msg == 0x0002) //WM_DESTROY    
                {
                    s_whEnd.Set();
                }
            }

            public static void Stop()
            {
                s_whEnd.Set();
            }

            /// <summary>
            /// Runs before the first access to any EventMonitor member, so the dispatcher thread
            /// starts on the first Notify or Stop call.
            /// </summary>
            static EventMonitor()
            {
                s_threadMonitor.Start();
            }

            static void EventDispatcher()
            {
                try
                {
                    Thread.CurrentThread.Name = "Computer.EventMonitor.EventDispatcher";
                    DebugOut.TraceLine("Thread started: Computer.EventMonitor.EventDispatcher");

                    // Each index comes from its position in the list. WaitAny reports the lowest
                    // signaled index, so with end first, a pending stop wins over a pending device
                    // change.
                    List<EventWaitHandle> handlesWait = new List<EventWaitHandle>();
                    handlesWait.Add(s_whEnd);
                    int ndxHandleEnd = handlesWait.Count - 1;
                    handlesWait.Add(s_whDriveChanged);
                    int ndxDeviceChanged = handlesWait.Count - 1;

                    EventWaitHandle[] arrHandlesWait = handlesWait.ToArray();
                    while (true)
                    {
                        // Blocks with no timeout until one of the handles is signaled.
                        int ndxEvent = WaitHandle.WaitAny(arrHandlesWait);
                        if (ndxEvent == ndxHandleEnd)
                        {
                            break;
                        }
                        if (ndxEvent == ndxDeviceChanged)                      
                        {
                            // A throwing listener does not stop the loop unless the exception
                            // handler asks for a rethrow; that rethrow reaches the outer catch and
                            // ends the thread.
                            try
                            {
                                Computer.DeviceChangeNotifier.Instance().TriggerNotifyAll();
                            }
                            catch (Exception e)
                            {
                                if (DefaultExceptionHandler.Handle(e))
                                    throw;

                            }
                        }
                    }
                    DebugOut.TraceLine("Thread exits: Computer.EventMonitor.EventDispatcher");
                }
                catch (ThreadAbortException)
                {
                    DebugOut.TraceLine("Thread KILLED: Computer.EventMonitor.EventDispatcher");
                }
                catch (Exception e)
                {
                    if (Misc.Exceptions.DefaultExceptionHandler.Handle(e))
                        throw;
                }
            }
        }
    }
}
