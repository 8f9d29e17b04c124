/*
 * Drives ViewerCore through the events of its EventsProvider against a VncServer class fixture,
 * which all tests in this class share. Each test hooks its handlers before Start. It then waits up
 * to 20 seconds on a ManualResetEvent that a handler sets, because the events arrive while the
 * test waits. Two tests add up the updated areas until they cover the screen and compare the
 * pixels with VncServer.IsWhite. The other two check that a refused password and a missing server
 * come through different events.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using GalreRo.RemoteCoreSDK.Viewer;
using GalreRo.RemoteCoreSDK.Viewer.Implementation;
using Xunit;

namespace Intellispec.Tests
{
    public class ViewerCoreTests : IClassFixture<VncServer>
    {
        private readonly VncServer _server;

        public ViewerCoreTests(VncServer server)
        {
            _server = server;
        }

        // As VncControl uses it: password asked through RequestPassword, the screen copied into a
        // 32-bit buffer of the whole screen through the advanced update's synchronizer.
        [Fact]
        public void ViewerCore_ReceivesTheServersFrameBuffer()
        {
            using (var core = new ViewerCore())
            {
                var events = core.EventsProvider;
                int width = 0, height = 0, covered = 0;
                int[] screen = null;
                var done = new ManualResetEvent(false);
                // Set before Start, so updates come in the advanced form; the FrameBufferUpdated
                // handler fails the test if a plain update arrives anyway.
                events.IsAdvancedFbUpdateEventMode = true;
                events.RequestPassword += (s, e) => e.Password = VncServer.Password;
                // The buffer holds one int per pixel of the whole screen and is allocated when the
                // size is announced, before the advanced handler pins it.
                events.FrameBufferSizeChanged += (s, e) => { width = e.Width; height = e.Height; screen = new int[width * height]; };
                events.FrameBufferUpdated += (s, e) => Assert.True(false, "FrameBufferUpdated in advanced mode");
                events.FrameBufferUpdatedAdvanced += (s, e) =>
                {
                    // The array is pinned so the garbage collector cannot move it while
                    // Synchronize writes through its address; the handle is freed right after.
                    var pin = GCHandle.Alloc(screen, GCHandleType.Pinned);
                    e.Synchronizer.Synchronize(pin.AddrOfPinnedObject());
                    pin.Free();
                    covered += e.UpdatedRectangle.Width * e.UpdatedRectangle.Height;
                    // done is set once the summed areas of the updated rectangles reach the
                    // screen's area.
                    if (covered >= width * height) done.Set();
                };
                core.Start("127.0.0.1", (ushort)_server.Port, true);

                Assert.True(done.WaitOne(20000), "no full frame buffer");
                Assert.Equal(VncServer.Width, width);
                Assert.Equal(VncServer.Height, height);
                Assert.Equal("RFB 003.008", core.GetProtocolString());
                // The weave of the root window, pixel for pixel.
                for (int i = 0; i < screen.Length; i++)
                {
                    // Only the low 24 bits are compared, so the alpha byte is ignored; index i
                    // maps to x = i % width and y = i / width, so with width 4, i = 6 is x 2, y 1.
                    Assert.Equal(VncServer.IsWhite(i % width, i / width) ? 0xFFFFFF : 0, screen[i] & 0xFFFFFF);
                }
                core.Stop();
                core.WaitTermination();
            }
        }

        // Without the advanced mode each update comes as an image of its rectangle; at 8 bits per
        // pixel the core widens the server's pixels to 32 bits.
        [Fact]
        public void ViewerCore_UpdateImagesAt8BitsPerPixel()
        {
            using (var core = new ViewerCore())
            {
                var events = core.EventsProvider;
                var screen = new Bitmap(VncServer.Width, VncServer.Height);
                int covered = 0;
                var done = new ManualResetEvent(false);
                events.RequestPassword += (s, e) => e.Password = VncServer.Password;
                events.FrameBufferUpdated += (s, e) =>
                {
                    // Each update image is drawn unscaled at its own position into a bitmap the
                    // size of the whole screen.
                    using (var g = Graphics.FromImage(screen)) g.DrawImageUnscaled(e.Update, e.X, e.Y);
                    covered += e.Update.Width * e.Update.Height;
                    if (covered >= VncServer.Width * VncServer.Height) done.Set();
                };
                // Chosen before Start, so the session runs at 8 bits per pixel while the check
                // below still expects full 24-bit black and white.
                core.SetPixelFormat(BppType.Bpp8);
                core.Start("127.0.0.1", (ushort)_server.Port, true);

                Assert.True(done.WaitOne(20000), "no full frame buffer");
                // Only the top-left 8 × 8 pixels are compared, again without the alpha byte.
                for (int y = 0; y < 8; y++)
                {
                    for (int x = 0; x < 8; x++)
                    {
                        Assert.Equal(VncServer.IsWhite(x, y) ? 0xFFFFFF : 0, screen.GetPixel(x, y).ToArgb() & 0xFFFFFF);
                    }
                }
                core.Stop();
                core.WaitTermination();
            }
        }

        // A wrong password is an authentication error (not a general error), and the session ends.
        [Fact]
        public void ViewerCore_WrongPasswordRaisesAuthError()
        {
            using (var core = new ViewerCore())
            {
                var events = core.EventsProvider;
                AuthErrorEventArgs authError = null;
                string error = null;
                var disconnected = new ManualResetEvent(false);
                events.RequestPassword += (s, e) => e.Password = "wrong";
                // Both events are recorded, so the test can tell that the wrong password came as
                // AuthError of type AuthError and never as Error.
                events.AuthError += (s, e) => authError = e;
                events.Error += (s, e) => error = e.Message;
                events.Disconnected += (s, e) => disconnected.Set();
                core.Start("127.0.0.1", (ushort)_server.Port, true);

                Assert.True(disconnected.WaitOne(20000), "not disconnected");
                Assert.NotNull(authError);
                Assert.Equal(AuthErrorType.AuthError, authError.ErrorType);
                Assert.Null(error);
            }
        }

        // No server on the port: Start returns, and the failure comes as the Error event.
        [Fact]
        public void ViewerCore_NoServerRaisesError()
        {
            // Binding to port 0 lets the system pick a free port; stopping the listener leaves
            // nothing listening on it.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using (var core = new ViewerCore())
            {
                string error = null;
                bool connected = false;
                var failed = new ManualResetEvent(false);
                // Connected must never be raised for a port with no server.
                core.EventsProvider.Connected += (s, e) => connected = true;
                core.EventsProvider.Error += (s, e) => { error = e.Message; failed.Set(); };
                core.Start("127.0.0.1", (ushort)port, true);

                Assert.True(failed.WaitOne(20000), "no error");
                Assert.False(connected);
                Assert.False(string.IsNullOrEmpty(error));
            }
        }
    }
}
