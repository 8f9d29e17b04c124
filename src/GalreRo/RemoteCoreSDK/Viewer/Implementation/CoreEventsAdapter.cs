/*
 * Turns the core's internal calls into the public events of CoreEventsProvider, building each args
 * object from plain values. A password request is a round trip: handlers fill in the args, and the
 * adapter returns what they set. A frame buffer update takes one of two paths. In advanced mode,
 * handlers get a FrameBufferSynchronizer that copies the rectangle into their own buffer when they
 * ask. Otherwise the rectangle is copied into a new 32-bit bitmap that exists only while the event
 * is being raised.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace GalreRo.RemoteCoreSDK.Viewer.Implementation
{
    /// <summary>
    /// The events provider that ViewerCore hands out; the core raises its events through it.
    /// A frame buffer update is raised as FrameBufferUpdatedAdvanced or FrameBufferUpdated, as
    /// IsAdvancedFbUpdateEventMode says.
    /// </summary>
    public sealed class CoreEventsAdapter : CoreEventsProvider
    {
        internal void RaiseBell() { OnBell(); }
        internal void RaiseCutText(string cutText) { OnCutText(new CutTextEventArgs(cutText)); }
        internal void RaiseEstablished() { OnEstablished(); }
        internal void RaiseConnected() { OnConnected(); }
        internal void RaiseDisconnected(string message) { OnDisconnected(new DisconnectedEventArgs(message)); }
        internal void RaiseAuthError(AuthErrorType type, string message) { OnAuthError(new AuthErrorEventArgs(type, message)); }
        internal void RaiseError(string message) { OnError(new ErrorEventArgs(message)); }

        internal void RaiseFrameBufferSizeChanged(int width, int height, PixelFormat format)
        {
            OnFrameBufferSizeChanged(new FrameBufferSizeChangedEventArgs(width, height, format));
        }

        internal string RaiseRequestPassword()
        {
            RequestPasswordEventArgs args = new RequestPasswordEventArgs();
            OnRequestPassword(args);
            // If no handler is subscribed or none sets Password, the return value is whatever the
            // new RequestPasswordEventArgs holds.
            return args.Password;
        }

        internal void RaiseFrameBufferUpdate(IBitmapBuffer buffer, Rectangle rect)
        {
            if (IsAdvancedFbUpdateEventMode)
            {
                OnFrameBufferUpdatedAdvanced(new FrameBufferUpdatedAdvancedEventArgs(rect, new FrameBufferSynchronizer(buffer, rect)));
                return;
            }
            // The bitmap is disposed as soon as the handlers return, so a handler that needs the
            // pixels later must copy them.
            using (Bitmap update = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppRgb))
            {
                BitmapData bits = update.LockBits(new Rectangle(0, 0, rect.Width, rect.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
                // One row is 4 bytes per pixel; a rectangle 100 pixels wide copies 400 bytes per
                // row.
                byte[] row = new byte[rect.Width * 4];
                for (int y = 0; y < rect.Height; y++)
                {
                    // The source offset treats the core's rows as exactly buffer.Width*4 bytes;
                    // for a rect at (10,20) in an 800-wide buffer, row 0 starts at (20*800+10)*4 =
                    // 64040. The destination uses Stride because the bitmap's rows may be padded.
                    Marshal.Copy(buffer.Buffer + ((rect.Y + y) * buffer.Width + rect.X) * 4, row, 0, row.Length);
                    Marshal.Copy(row, 0, bits.Scan0 + y * bits.Stride, row.Length);
                }
                update.UnlockBits(bits);
                OnFrameBufferUpdated(new FrameBufferUpdatedEventArgs(update, rect.X, rect.Y));
            }
        }
    }

    /// <summary>
    /// Copies one updated rectangle of the core's buffer into a buffer of the whole screen.
    /// </summary>
    public sealed class FrameBufferSynchronizer : IFrameBufferSynchronizer
    {
        private readonly IBitmapBuffer m_buffer;
        private readonly Rectangle m_rect;

        /// <summary>
        /// Only the buffer reference and the rectangle are kept; no pixels are read until
        /// Synchronize is called.
        /// </summary>
        public FrameBufferSynchronizer(IBitmapBuffer buffer, Rectangle rect)
        {
            m_buffer = buffer;
            m_rect = rect;
        }

        public void Synchronize(IntPtr buffer)
        {
            m_buffer.CopyPixels(m_rect, buffer);
        }
    }
}
