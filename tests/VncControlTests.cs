/*
 * Shows a VncControl on a form against a VncServer fixed to port 5900 and checks the bitmap the
 * control paints from. The test polls while pumping window messages. It stops once the control
 * reports a connection and its private bitmap has the server's width and a white pixel at (3, 0),
 * or after 20 seconds. It then stops the connection and compares the top-left 8 × 8 pixels with
 * VncServer.IsWhite.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using OverviewControlsLib;
using Xunit;

namespace Intellispec.Tests
{
    // VncControl connects to the port it takes from its settings (5900).
    public sealed class VncServerOn5900 : VncServer
    {
        /// <summary>
        /// Passes 5900 to the base VncServer, so the server listens where the control connects.
        /// </summary>
        public VncServerOn5900() : base(5900) { }
    }

    public class VncControlTests : IClassFixture<VncServerOn5900>
    {
        // The control connects with its password once it is created, and the bitmap it paints
        // from holds the server's screen (the weave of the server's root window).
        [Fact]
        public void VncControl_ShowsTheServersScreen()
        {
            using (var form = new Form { ClientSize = new Size(VncServer.Width, VncServer.Height) })
            {
                var control = new VncControl("127.0.0.1", VncServer.Password) { Dock = DockStyle.Fill };
                // The source rectangle covers the whole server screen.
                control.SourceLocation = new Rectangle(0, 0, VncServer.Width, VncServer.Height);
                VncControl.VncEventTypes? error = null;
                // Keeps the last error type reported; none may be reported while connecting.
                control.VncError += e => error = e.eventType;
                form.Controls.Add(control);
                form.Show();

                var bitmapField = typeof(VncControl).GetField("_bitmap", BindingFlags.NonPublic | BindingFlags.Instance);
                // Each check holds this lock object while reading _bitmap and its pixels, so it
                // does not run at the same time as other code that locks on it.
                var bitmapLock = typeof(VncControl).GetField("_bitmapLock", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
                Func<bool> shown = () =>
                {
                    lock (bitmapLock)
                    {
                        var bitmap = (Bitmap)bitmapField.GetValue(control);
                        // Besides the width, the pixel at (3, 0) must be white before the screen
                        // counts as shown.
                        return bitmap.Width == VncServer.Width && (bitmap.GetPixel(3, 0).ToArgb() & 0xFFFFFF) == 0xFFFFFF;
                    }
                };
                var watch = Stopwatch.StartNew();
                while (!(control.Connected && shown()) && watch.ElapsedMilliseconds < 20000)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }

                Assert.Null(error);
                Assert.True(control.Connected);
                // The connection is stopped before the bitmap's size and pixels are compared.
                control.StopConnection();
                var screen = (Bitmap)bitmapField.GetValue(control);
                Assert.Equal(new Size(VncServer.Width, VncServer.Height), screen.Size);
                for (int y = 0; y < 8; y++)
                {
                    for (int x = 0; x < 8; x++)
                    {
                        Assert.Equal(VncServer.IsWhite(x, y) ? 0xFFFFFF : 0, screen.GetPixel(x, y).ToArgb() & 0xFFFFFF);
                    }
                }
            }
        }
    }
}
