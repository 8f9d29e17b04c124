/*
 * Reports whether the station has a touch screen and how many keyboards it has. On Windows,
 * GetSystemMetrics supplies the digitizer flags, and a two-pass GetRawInputDeviceList call counts
 * keyboard devices. Elsewhere, both answers come from matching device names in the Linux input
 * device list, ignoring case.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Misc.Computer
{
    /// <summary>
    /// The input devices of the station: whether it has a touch screen and how many keyboards.
    /// Windows answers through user32; elsewhere the kernel's input device list tells.
    /// </summary>
    public static class Devices
    {
        const string LinuxInputDevices = "/proc/bus/input/devices";
        /// <summary>
        /// HasTouchScreen tests these two touch flags in the digitizer metric.
        /// </summary>
        const int SM_DIGITIZER = 94;
        const int NID_INTEGRATED_TOUCH = 0x01, NID_EXTERNAL_TOUCH = 0x02;
        const uint RIM_TYPEKEYBOARD = 1;

        [DllImport("user32.dll")]
        static extern int GetSystemMetrics(int nIndex);

        /// <summary>
        /// This layout must match the native structure, since its marshalled size is passed as
        /// cbSize.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct RAWINPUTDEVICELIST
        {
            public IntPtr hDevice;
            public uint dwType;
        }

        [DllImport("user32.dll", SetLastError = true)]
        static extern uint GetRawInputDeviceList([Out] RAWINPUTDEVICELIST[] pRawInputDeviceList, ref uint puiNumDevices, uint cbSize);

        static bool IsWindows { get { return System.Environment.OSVersion.Platform == PlatformID.Win32NT; } }

        /// <summary>The "N: Name=" lines of the Linux input devices.</summary>
        static string[] LinuxDeviceNames()
        {
            if (!System.IO.File.Exists(LinuxInputDevices)) return new string[0];
            // Substring(8) drops the 8-character "N: Name=" prefix and keeps the device name.
            return System.IO.File.ReadAllLines(LinuxInputDevices)
                .Where(l => l.StartsWith("N: Name=")).Select(l => l.Substring(8)).ToArray();
        }

        public static bool HasTouchScreen
        {
            get
            {
                if (IsWindows)
                    return (GetSystemMetrics(SM_DIGITIZER) & (NID_INTEGRATED_TOUCH | NID_EXTERNAL_TOUCH)) != 0;
                // Any device whose name contains "touch", in any case, counts as a touch screen.
                return LinuxDeviceNames().Any(n => n.IndexOf("touch", StringComparison.OrdinalIgnoreCase) >= 0);
            }
        }

        public static int GetKeyboardCount()
        {
            if (IsWindows)
            {
                uint count = 0;
                uint size = (uint)Marshal.SizeOf(typeof(RAWINPUTDEVICELIST));
                // The first call, with a null list, only fills count; the second fills an array of
                // that size.
                GetRawInputDeviceList(null, ref count, size);
                var list = new RAWINPUTDEVICELIST[count];
                // uint.MaxValue is the call's failure result, so no devices or a failed call both
                // give 0 keyboards.
                if (count == 0 || GetRawInputDeviceList(list, ref count, size) == uint.MaxValue) return 0;
                return list.Count(d => d.dwType == RIM_TYPEKEYBOARD);
            }
            // Each device whose name contains "keyboard", in any case, adds one to the count.
            return LinuxDeviceNames().Count(n => n.IndexOf("keyboard", StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
