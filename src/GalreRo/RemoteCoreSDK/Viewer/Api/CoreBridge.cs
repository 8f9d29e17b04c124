/*
 * Adapters that RemoteViewerCore calls from its session thread. An events listener and a password
 * source pass everything on to the managed CoreEventsAdapter, a logger writes to the diagnostics
 * trace, and free functions handle unmanaged memory and the Tight security switch. Because the
 * calls arrive on the session thread, any handler reached through them runs there and holds up
 * reading from the server until it returns.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using GalreRo.RemoteCoreSDK.Viewer.Implementation;

namespace GalreRo.RemoteCoreSDK.Viewer.Api
{
    /// <summary>
    /// The core's listener: hands each session event on to the managed CoreEventsAdapter.
    /// </summary>
    public sealed class CppCoreEventsAdapter
    {
        private readonly CoreEventsAdapter m_adapter;

        public CppCoreEventsAdapter(CoreEventsAdapter adapter)
        {
            m_adapter = adapter;
        }

        public void onBell() { m_adapter.RaiseBell(); }
        public void onCutText(string cutText) { m_adapter.RaiseCutText(cutText); }
        public void onEstablished() { m_adapter.RaiseEstablished(); }
        public void onConnected() { m_adapter.RaiseConnected(); }
        public void onDisconnected(string message) { m_adapter.RaiseDisconnected(message); }
        public void onAuthError(AuthErrorType type, string message) { m_adapter.RaiseAuthError(type, message); }
        public void onError(string message) { m_adapter.RaiseError(message); }
        public void onFrameBufferUpdate(IBitmapBuffer buffer, Rectangle rect) { m_adapter.RaiseFrameBufferUpdate(buffer, rect); }
        /// <summary>
        /// The core always reports Format32bppRgb here, because its local buffer is always 32 bits.
        /// </summary>
        public void onFrameBufferPropChange(int width, int height, PixelFormat format) { m_adapter.RaiseFrameBufferSizeChanged(width, height, format); }
    }

    /// <summary>
    /// Asks for the password through the RequestPassword event and waits for its handler.
    /// </summary>
    public sealed class CppSyncVncAuthHandler
    {
        private readonly CoreEventsAdapter m_adapter;

        public CppSyncVncAuthHandler(CoreEventsAdapter adapter)
        {
            m_adapter = adapter;
        }

        /// <summary>
        /// Called during VNC authentication while the session thread waits. A null result ends the
        /// handshake as a cancelled authentication.
        /// </summary>
        public string getPassword()
        {
            return m_adapter.RaiseRequestPassword();
        }
    }

    /// <summary>
    /// The core's log, written to System.Diagnostics.Trace.
    /// </summary>
    public sealed class CppLogger
    {
        public void info(string message)
        {
            Trace.TraceInformation("RemoteViewerCore: " + message);
        }

        public void error(string message)
        {
            Trace.TraceError("RemoteViewerCore: " + message);
        }
    }

    /// <summary>
    /// The module's free functions that the wrappers call.
    /// </summary>
    public static class Module1
    {
        /// <summary>
        /// Memory comes from the process heap through AllocHGlobal and must be released with
        /// FreeMemory, its FreeHGlobal counterpart.
        /// </summary>
        public static unsafe void* AllocateMemory(ulong size)
        {
            return Marshal.AllocHGlobal(new IntPtr((long)size)).ToPointer();
        }

        public static unsafe void FreeMemory(void* pointer)
        {
            Marshal.FreeHGlobal(new IntPtr(pointer));
        }

        /// <summary>
        /// Takes effect only when the handshake chooses the security type, so a change made later
        /// does nothing for a running session.
        /// </summary>
        public static void EnableTightSecurity(RemoteViewerCore core, bool enabled)
        {
            core.SetTightSecurityEnabled(enabled);
        }
    }
}
