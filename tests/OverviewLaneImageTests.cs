using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lane_GUI;
using Misc.Intellispec;
using Xunit;

namespace Intellispec.Tests
{
    public class OverviewLaneImageTests : IClassFixture<TwoLaneSystem>
    {
        const string Overview = SystemOverviewTests.Overview;
        readonly TwoLaneSystem m_system;

        public OverviewLaneImageTests(TwoLaneSystem system) { m_system = system; }

        // An online lane's image on the overview shows its sensor's picture of the last part (the LaneRT stand-in's:
        // on its dark blue ground), and the next part's as parts go by (it stayed black: the lane's real-time
        // process can't draw into the overview's window under Mono).
        [Fact]
        public void AnOnlineLanesImageShowsItsSensorsPictures()
        {
            Misc.Win32.WindowsActivation.ForceForegroundWindow(Process.GetCurrentProcess());
            for (int i = 0; i < 100 && !(bool)m_system.Probe.Value(Overview, "m_timerStateDisplay", "IsEnabled"); i++)
                Thread.Sleep(100);
            var domain = (AppDomain)typeof(ProgramInDomain).GetField("m_domain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_system.Program);
            var probe = (LaneImageProbe)domain.CreateInstanceFromAndUnwrap(typeof(LaneImageProbe).Assembly.Location, typeof(LaneImageProbe).FullName);
            LaneRemote lane = TwoLaneSystem.Lane(2);
            lane.GoOnline();
            try
            {
                byte[] first = null, next = null;
                for (int i = 0; i < 300 && (first = probe.Picture(1)) == null; i++)
                    Thread.Sleep(100);
                Assert.NotNull(first);
                using (var picture = new Bitmap(new MemoryStream(first)))
                    Assert.Equal(Color.FromArgb(40, 60, 80), picture.GetPixel(2, picture.Height - 3));
                for (int i = 0; i < 100 && (next = probe.Picture(1)).SequenceEqual(first); i++)
                    Thread.Sleep(100);
                Assert.False(next.SequenceEqual(first));
            }
            finally
            {
                lane.GoOffline();
                for (int i = 0; i < 300 && lane.GetOnline() != OnlineState.Offline; i++)
                    Thread.Sleep(100);
            }
        }
    }

    // Lives in System_Overview's domain: the picture that a lane's image control shows (PNG), null while none.
    public sealed class LaneImageProbe : MarshalByRefObject
    {
        public byte[] Picture(int lane)
        {
            Form form = Application.OpenForms.Cast<Form>().First(f => f.GetType().FullName == SystemOverviewTests.Overview);
            return (byte[])Probe.On(form, new Func<byte[]>(() =>
            {
                // (by reflection: the program's domain loads the library from its own folder)
                object control = ((Array)form.GetType().GetField("m_SystemImageControls", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).GetValue(lane);
                Image image = ((Control)control.GetType().GetField("_ThumbnailImage").GetValue(control)).BackgroundImage;
                if (image == null) return null;
                using (var png = new MemoryStream())
                {
                    image.Save(png, ImageFormat.Png);
                    return png.ToArray();
                }
            }));
        }
    }
}
