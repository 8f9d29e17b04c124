using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lane_GUI;
using Misc.Intellispec;
using OverviewControlsLib;
using Xunit;

namespace Intellispec.Tests
{
    // The reject images of an online lane (LiveLaneTests' lane 4, its simulated sensor): its sensor's latest defects,
    // which the LaneRT stand-in hands on in the block Defect Images 4.0, as the lane's Lane_GUI_RejectImages reads them.
    public class RejectImagesTests : IClassFixture<LiveLaneTests.OnlineLane>, IDisposable
    {
        readonly LiveLaneTests.OnlineLane m_lane;
        readonly int m_laneID = GlobalSettings.LaneID;

        public RejectImagesTests(LiveLaneTests.OnlineLane lane)
        {
            m_lane = lane;
        }

        public void Dispose() { GlobalSettings.LaneID = m_laneID; }

        [Fact]
        public void TheSensorsFramesShowItsLatestDefectsNewestFirstAndClearingEmptiesThem()
        {
            LaneRemote remote = m_lane.Online();
            GlobalSettings.LaneID = 4;
            var images = new Lane_GUI_RejectImages(null, null);
            var first = (DefectBufferIndex)0;
            var second = (DefectBufferIndex)1;
            for (int i = 0; i < 30 && !images.IsSensorDefectAvailable(0, second); i++, Thread.Sleep(500))
                images.GetSensorDefects(0);
            Assert.True(images.IsSensorDefectAvailable(0, second));
            int newest = images.GetSensorDefectPartID(0, first);
            Assert.True(newest > images.GetSensorDefectPartID(0, second));
            DateTime time = Misc.DateAndTime.UnixTime.ToDateTime(images.GetSensorDefectTimeStamp(0, first).TimeStamp);
            Assert.InRange(time, DateTime.Now.AddMinutes(-1), DateTime.Now.AddSeconds(1));

            // the sensor's frames: the first one clicked is its newest defect
            using (var thumbnails = new SensorThumbnailDisplay())
            {
                images.UpdateSensorThumbnailViewer(thumbnails, 0, true);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(thumbnails, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
                Assert.Equal(newest, thumbnails.SelectedPartID);
                Assert.Equal(time, Misc.DateAndTime.UnixTime.ToDateTime(thumbnails.SelectedTimestamp.TimeStamp));
            }

            // offline (no part comes), the statistics reset and the defect images cleared, as System_Overview asks
            remote.GoOffline();
            Assert.Equal(OnlineState.OFFLINE, LaneRunTests.WaitFor(remote, OnlineState.OFFLINE));
            remote.ResetStatisticsAndClearDefectImages();
            for (int i = 0; i < 20 && images.IsSensorDefectAvailable(0, first); i++, Thread.Sleep(500))
                images.GetSensorDefects(0);
            Assert.False(images.IsSensorDefectAvailable(0, first));
            Assert.Equal(-1, images.GetSensorDefectPartID(0, first));
        }
    }
}
