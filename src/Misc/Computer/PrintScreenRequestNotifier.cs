/*
 * Defines three listener and notifier pairs: print-screen request, mouse down and device change.
 * Each listener derives from WeakReferenceListener and exposes its event delegates through
 * GetHandlers. Each notifier is a lazily created singleton WeakReferenceStateNotifier that holds
 * the registered listeners. Print-screen and device-change listeners register in their
 * constructors. A mouse-down listener stays registered only while at least one handler is
 * attached. The print-screen notifier also carries the requested capture mode as shared state
 * between the trigger and the handlers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Misc.EventHandling;
using Misc.Exceptions;
using Misc.Text;

namespace Misc.Computer
{
    public static partial class Computer
    {
        public enum PrintScreenType
        {
            /// <summary>
            /// FullScreen is the zero value, so it is also the default of any unset field of this
            /// type.
            /// </summary>
            FullScreen = 0, WindowUnderCursor = 1
        }
        /// <summary>
        /// Listener helper class for receiving notification from <see cref="Misc.Computer.Computer"/> 
        /// when a print screen key event has been requested.
        /// </summary>
        public class PrintScreenRequestListener : Misc.EventHandling.WeakReferenceListener
        {
            /// <summary>
            /// Informs the listener that a print screen event has been requested. 
            /// </summary>
            public event EventHandler PrintScreenRequest;

            /// <summary>
            /// Registration happens on construction, so each new instance is added to the notifier
            /// whether or not a handler is attached yet.
            /// </summary>
            public PrintScreenRequestListener()
                : base()
            {
                Misc.Computer.Computer.PrintScreenRequestNotifier.Instance().AddListener(this);                
            }

            /// <summary>
            /// The event field is passed as is and is null when nothing has subscribed.
            /// </summary>
            protected override Delegate[] GetHandlers()
            {
                return new Delegate[] { 
                    PrintScreenRequest
                };
            }
        }

        /// <summary>
        /// Notifier of <see cref="Misc.Computer.Computer.PrintScreenRequestListener.PrintScreenRequest"/>.
        /// </summary>
        class PrintScreenRequestNotifier : WeakReferenceStateNotifier<PrintScreenRequestListener>
        {
            /// <summary>
            /// Created on the first Instance call and reused for the rest of the process.
            /// </summary>
            static PrintScreenRequestNotifier s_instance = null;
            /// <summary>
            /// Written by NotifyPrintScreenRequest just before it triggers the notification.
            /// </summary>
            public PrintScreenType _RequestedType { get; set; }

            PrintScreenRequestNotifier()
            {
            }

            public static PrintScreenRequestNotifier Instance()
            {
                if (s_instance == null)
                {
                    s_instance = new PrintScreenRequestNotifier();
                }
                return s_instance;
            }
        }
        /// <summary>
        /// Counts attached handlers and registers with the notifier only while that count is above
        /// zero.
        /// </summary>
        public class MouseDownListener : Misc.EventHandling.WeakReferenceListener
        {
            public class EventArgs : System.EventArgs
            {
                public readonly Point _PtScreen;
                public EventArgs(Point ptScreen)
                {
                    this._PtScreen = ptScreen;
                }
            }
            EventHandler<EventArgs> m_mouseDown;
            public event EventHandler<EventArgs> MouseDown
            {
                // Every add counts once, including a repeated handler. Delegate combination keeps
                // duplicates, so each matching remove takes away one copy and one count.
                add 
                {
                    m_mouseDown += value;
                    Register();
                }
                remove
                {
                    // Delegates are immutable, and removing a handler that is not attached returns
                    // the same instance; the reference comparison detects that case.
                    EventHandler<EventArgs> before = m_mouseDown;
                    m_mouseDown -= value;

                    // Only a handler that was actually attached decrements the count.
                    if (!ReferenceEquals(before, m_mouseDown))
                        Unregister();
                }
            }

            /// <summary>
            /// Number of attached handlers; the listener is in the notifier's collection only while
            /// this is above zero.
            /// </summary>
            int m_ctrRegistered = 0;
            public MouseDownListener() : base()
            {
            }


            /// <summary>
            /// Adds on the 0→1 transition only. For example, two handlers give one AddListener call
            /// and a count of 2, and removing both brings the count to 0 and calls RemoveListener.
            /// </summary>
            private void Register()
            {
                if (m_ctrRegistered == 0)
                    Misc.Computer.Computer.MouseDownNotifier.Instance().AddListener(this);
                
                m_ctrRegistered++;
            }
            private void Unregister()
            {
                m_ctrRegistered--;
                if (m_ctrRegistered == 0)
                    Misc.Computer.Computer.MouseDownNotifier.Instance().RemoveListener(this);
            }

            protected override Delegate[] GetHandlers()
            {
                return new Delegate[] { 
                    m_mouseDown 
                };
            }
        }

        /// <summary>
        /// Notifier of <see cref="Misc.Computer.Computer.MouseDownListener.MouseDown"/>.  
        /// </summary>
        class MouseDownNotifier : WeakReferenceStateNotifier<MouseDownListener>
        {
            static MouseDownNotifier s_instance = null;

            MouseDownNotifier()
            {                
            }

            public static MouseDownNotifier Instance()
            {
                if (s_instance == null)
                {
                    s_instance = new MouseDownNotifier();
                }
                return s_instance;
            }
        }

        /// <summary>
        /// Listener helper class for receiving notification from <see cref="Misc.Computer.Computer"/> 
        /// when a device change has been detected.
        /// </summary>
        public class DeviceChangedListener : Misc.EventHandling.WeakReferenceListener
        {
            /// <summary>
            /// Informs the listener that a device change has been detected. 
            /// </summary>
            public event EventHandler DeviceChanged;

            /// <summary>
            /// Its handlers run on the EventMonitor dispatcher thread, not on the thread that
            /// received the window message.
            /// </summary>
            public DeviceChangedListener()
                : base()
            {
                Misc.Computer.Computer.DeviceChangeNotifier.Instance().AddListener(this);
            }

            protected override Delegate[] GetHandlers()
            {
                return new Delegate[] { 
                    DeviceChanged
                };
            }
        }

        /// <summary>
        /// Notifier of <see cref="Misc.Computer.Computer.DeviceChangedListener.DeviceChanged"/>.
        /// </summary>
        class DeviceChangeNotifier : WeakReferenceStateNotifier<DeviceChangedListener>
        {
            /// <summary>
            /// Created on the first Instance call, either from a listener constructor or from the
            /// dispatcher thread.
            /// </summary>
            static DeviceChangeNotifier s_instance = null;

            DeviceChangeNotifier()
            {
            }

            public static DeviceChangeNotifier Instance()
            {
                if (s_instance == null)
                {
                    s_instance = new DeviceChangeNotifier();
                }
                return s_instance;
            }
        }
    }
}
