// Stand-in for a sensor's offline images (Single/ImmediateSnapOfflineImage): the real-time process draws them into the
// window that SetOfflineImageWindow names, which under Mono it can't; so each snap draws the sensor's picture of the
// next part before it (as Parts draws a part) into the block "Offline Image <lane>.<sensor>" of 037's MemoryMap in
// /dev/shm/Intellispec, where Lane_GUI made it (its Offline Imaging screen shows it).
using System.IO;

namespace LaneRT
{
    static partial class Parts
    {
        static readonly long[] offlineSnaps = new long[16];

        public static void SnapOffline(int lane, int sensor)
        {
            if (sensor < 0 || sensor >= offlineSnaps.Length) return;
            string block = Path.Combine(Directory.Exists("/dev/shm") ? "/dev/shm" : Path.GetTempPath(), "Intellispec", "Offline Image " + lane + "." + sensor);
            if (File.Exists(block)) Write(block, Picture(Made + offlineSnaps[sensor]++, sensor));
        }
    }
}
