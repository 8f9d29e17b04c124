using System.Threading;
using Xunit;

namespace Intellispec.Tests
{
    public class SplashScreenTests
    {
        // A program's start: the splash screen runs on its own thread until the program closes it.
        [Fact]
        public void TheSplashScreenOpensAndCloses()
        {
            var splash = new Misc.SplashScreen("Version 1.0");
            splash.Start();
            for (int i = 0; i < 100 && !(splash.Created && splash.Visible); i++)
                Thread.Sleep(100);
            Assert.True(splash.Visible);

            splash.Close();
            for (int i = 0; i < 100 && !splash.IsDisposed; i++)
                Thread.Sleep(100);
            Assert.True(splash.IsDisposed);
        }
    }
}
