/*
 * Holds a native RemoteViewerCore handle in m_core alongside managed adapters for events, logging,
 * authentication and a gate stream, and releases the native side on both explicit disposal and
 * finalization. Starting from a socket wraps it in a NetworkStream and forwards to the stream
 * overload.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security;
using GalreRo.RemoteCoreSDK.Viewer.Api;
using GalreRo.RemoteCoreSDK.Viewer.Implementation.IO;
namespace GalreRo.RemoteCoreSDK.Viewer.Implementation
{
    public sealed partial class ViewerCore : IViewerCore
    {
        ~ViewerCore()
        {
            Dispose(false);
        }

        private void ReleaseResources()
        {
            ReleaseNativeResources();
        }

        public void Start(Socket socket, [MarshalAs(UnmanagedType.U1)] bool sharedFlag)
        {
            NetworkStream ns = new NetworkStream(socket);
            Start((Stream)ns, sharedFlag);
        }

        public void SetTightSecurityEnabled([MarshalAs(UnmanagedType.U1)] bool enabled)
        {
            unsafe
            {
                // Hands the flag straight to the native core held in m_core.
                Module1.EnableTightSecurity(m_core, enabled);
            }
        }

        public CoreEventsProvider EventsProvider
        {
            get
            {
                // Exposes the managed adapter rather than m_cppCoreEventsAdapter.
                return m_coreEventsAdapter;
            }
        }

        /// <summary>
        /// Both branches reach ReleaseNativeResources. The disposing branch goes through
        /// ReleaseResources, which only calls it.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                ReleaseNativeResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization keeps the finalizer from running ReleaseNativeResources a
            // second time.
            GC.SuppressFinalize(this);
        }

        CppCoreEventsAdapter m_cppCoreEventsAdapter;
        CoreEventsAdapter m_coreEventsAdapter;
        GateStream m_gateStream;
        RemoteViewerCore m_core;
        CppSyncVncAuthHandler m_authHandler;
        CppLogger m_logger;
    }
}
