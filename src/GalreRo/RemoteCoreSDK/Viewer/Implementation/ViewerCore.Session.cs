using System;
using System.IO;
using System.Net.Sockets;
using GalreRo.RemoteCoreSDK.Viewer.Api;
using GalreRo.RemoteCoreSDK.Viewer.Implementation.IO;

namespace GalreRo.RemoteCoreSDK.Viewer.Implementation
{
    /// <summary>
    /// The rest of ViewerCore: it builds the core with its events adapter, password handler,
    /// logger and frame buffer, and hands the calls of IViewerCore on to it.
    /// </summary>
    public sealed partial class ViewerCore
    {
        private BitmapBuffer m_frameBuffer;

        public ViewerCore()
        {
            m_coreEventsAdapter = new CoreEventsAdapter();
            m_cppCoreEventsAdapter = new CppCoreEventsAdapter(m_coreEventsAdapter);
            m_authHandler = new CppSyncVncAuthHandler(m_coreEventsAdapter);
            m_logger = new CppLogger();
            m_frameBuffer = new BitmapBuffer();
            m_core = new RemoteViewerCore(m_cppCoreEventsAdapter, m_authHandler, m_logger, m_frameBuffer);
        }

        public bool WasStarted
        {
            get { return m_core.WasStarted; }
        }

        /// <summary>
        /// Connects on the core's thread; a host that cannot be reached is reported through the
        /// Error event.
        /// </summary>
        public void Start(string host, ushort port, bool sharedFlag)
        {
            m_core.Start(() =>
            {
                TcpClient client = new TcpClient(host, port);
                client.NoDelay = true;
                return m_gateStream = new GateStream(new NetworkStream(client.Client, true));
            }, sharedFlag);
        }

        public void Start(Stream stream, bool sharedFlag)
        {
            m_core.Start(() => m_gateStream = new GateStream(stream), sharedFlag);
        }

        public void Stop() { m_core.Stop(); }
        public void WaitTermination() { m_core.WaitTermination(); }
        public string GetProtocolString() { return m_core.ProtocolString; }
        public string GetRemoteDesktopName() { return m_core.DesktopName; }
        public void StopUpdating() { m_core.StopUpdating(); }
        public void ResumeUpdating() { m_core.ResumeUpdating(); }
        public void RefreshFrameBuffer() { m_core.RefreshFrameBuffer(); }
        public void SendCutTextEvent(string cutText) { m_core.SendCutTextEvent(cutText); }
        public void SendKeyboardEvent(bool downFlag, uint key) { m_core.SendKeyboardEvent(downFlag, key); }
        public void SendPointerEvent(byte buttonMask, int x, int y) { m_core.SendPointerEvent(buttonMask, x, y); }
        public void SetPreferredEncoding(EncodingTypes encodingType) { m_core.SetPreferredEncoding(encodingType); }
        public void AllowCopyRect(bool allow) { m_core.AllowCopyRect(allow); }
        public void SetJpegQualityLevel(JpegQualityLevel newJpegQualityLevel) { m_core.SetJpegQualityLevel(newJpegQualityLevel); }
        public void SetCompressionLevel(CompressionLevel newCompressionLevel) { m_core.SetCompressionLevel(newCompressionLevel); }
        public void EnableCursorShapeUpdates(bool enabled) { m_core.EnableCursorShapeUpdates(enabled); }
        public void IgnoreCursorShapeUpdates(bool ignored) { m_core.IgnoreCursorShapeUpdates(ignored); }
        public void DeferUpdateRequests(int milliseconds) { m_core.DeferUpdateRequests(milliseconds); }
        public void ForceFullUpdateRequests(bool forceUpdate) { m_core.ForceFullUpdateRequests(forceUpdate); }
        public void SetPixelFormat(BppType newFormat) { m_core.SetPixelFormat(newFormat); }

        /// <summary>
        /// Ends the session and frees the frame buffer; the buffer's lock waits for a write in
        /// progress on the core's thread.
        /// </summary>
        private void ReleaseNativeResources()
        {
            if (m_core != null)
            {
                m_core.Stop();
                m_frameBuffer.Dispose();
            }
        }
    }
}
