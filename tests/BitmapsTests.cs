using System.Drawing;
using ImageLib;
using Xunit;

namespace Intellispec.Tests
{
    // The screens' shared bitmaps (ImageLib.Bitmaps), loaded once from ImageLib's resources for the
    // monitor's size.
    public class BitmapsTests
    {
        [Fact]
        public void TheBitmapsLoadForTheMonitorsSize()
        {
            Assert.True(Bitmaps.IsLoaded());
            int side = Screens.WindowSizes.Is1080pMonitor() ? 48 : 64;
            Assert.Equal(new Size(side, side), Bitmaps._help.Size);
            Assert.Equal(new Size(32, 32), Bitmaps.BatteryAlarm.Size);
        }
    }
}
