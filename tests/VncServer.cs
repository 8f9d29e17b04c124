using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Intellispec.Tests
{
    // A VNC server on 127.0.0.1 for the viewer tests: Debian's x11vnc serving an Xvfb display of
    // 640x480 whose root window shows the black and white weave (-retro). Needs the packages
    // xvfb and x11vnc.
    // The weave: pixel (x, y) is white where x % 4 == WeaveColumn[y % 4], else black.
    public class VncServer : IDisposable
    {
        public const string Password = "secret12";
        public const int Width = 640, Height = 480;
        public static readonly int[] WeaveColumn = { 3, 1, 2, 0 };
        public readonly int Port;
        public readonly string Display;
        private readonly Process _xvfb, _x11vnc;

        public VncServer() : this(0)
        {
        }

        // port 0: any free port.
        protected VncServer(int port)
        {
            _xvfb = Start("Xvfb", "-displayfd 1 -retro -nolisten tcp -screen 0 " + Width + "x" + Height + "x24");
            Display = ":" + _xvfb.StandardOutput.ReadLine().Trim();
            Port = port;
            if (Port == 0)
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
            }
            _x11vnc = Start("x11vnc", "-display " + Display + " -rfbport " + Port + " -localhost -passwd " + Password
                + " -forever -shared -noxdamage -nocursor -noshm -quiet");
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            Dispose();
            throw new TimeoutException("x11vnc did not listen on port " + Port);
        }

        public static bool IsWhite(int x, int y)
        {
            return x % 4 == WeaveColumn[y % 4];
        }

        private static Process Start(string program, string args)
        {
            var info = new ProcessStartInfo(program, args) { UseShellExecute = false, RedirectStandardOutput = true };
            return Process.Start(info);
        }

        public void Dispose()
        {
            foreach (var p in new[] { _x11vnc, _xvfb })
            {
                if (p != null && !p.HasExited) { p.Kill(); p.WaitForExit(5000); }
            }
        }
    }
}
