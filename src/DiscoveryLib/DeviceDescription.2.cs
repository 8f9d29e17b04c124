/*
 * Holds the per-device record from discovery and a fixed, static table of such records. The static
 * constructor preallocates MAX_DEVICES entries, each with a fresh MACAddress, and Count marks how
 * many leading entries are live; every lookup scans only indices below Count.
 */
using System;
using System.Diagnostics;
using Selmerix.Localization;
using System.Net;
using System.Net.NetworkInformation;
using WelsaRia;

namespace DiscoveryLib
{
    public class DeviceDescription
    {
        #region public data members

        public DeviceTypes DeviceType;

        public MACAddress MACAddress;

        public UInt32 IPAddress;

        public MsgF Name;

        public Int32 SensorWidth;

        public Int32 SensorHeight;

        /// <summary>
        /// Index of the server on the PC that hosts this device (camera)
        /// </summary>
        public Int32 ServerIndex;

        public Camera.CameraData? CameraData_;

        public override string ToString() 
        {
            // Example: Name "Cam1", type ColorCamera and no camera data give "Cam1 [ColorCamera
            // ]", with a trailing space inside the brackets.
            return Name.ToEnglishString() + " [" + DeviceType + " " + (CameraData_.HasValue ? CameraData_.ToString() : "") + "]";
        }

        #endregion

    }

    public class DiscoveredDevices
    {
        public const int MAX_DEVICES = 200;
        public static DeviceDescription[] Devices;
        public static int Count;

        public static DeviceDescription GetDescriptionForDeviceAt(MACAddress addr)
        {
            // The default check runs first, so IsNull is never called on a missing address, and a
            // blank address returns null without scanning.
            if ((addr == default(MACAddress)) || addr.IsNull()) { return null; }
            for (Int32 i = 0; i < Count; i++)
            {
                if (addr == Devices[i].MACAddress) { return Devices[i]; }
            }
            return null;
        }

        static DiscoveredDevices()
        {
            Devices = new DeviceDescription[MAX_DEVICES];
            for (int i = 0; i < MAX_DEVICES; i++)
            {
                Devices[i] = new DeviceDescription();
                Devices[i].MACAddress = new MACAddress();
            }
            Count = 0;
        }

        public static void Show(Action<string> writeLine)
        {
            for (int d = 0; d < DiscoveredDevices.Count; d++)
            {
                writeLine(DiscoveredDevices.Devices[d].ToString());
            }
        }

        public static void Dump() {
            System.Action<string> w = s => { Trace.WriteLine(s); };
            Show(w);
        }

        public static bool DeviceIsPresent(MACAddress MAC)
        {
            bool Present;
            // A null MAC counts as present, while GetDescriptionForDeviceAt returns null for the
            // same input.
            if (MAC.IsNull()) { Present = true; } //we made this assumption in the old code. not sure its still true.
            else
            {
                Present = false;
                for (Int32 i = 0; i < Count; i++)
                {
                    if (MAC.Compare(Devices[i].MACAddress)) 
                    {
                        Present = true;
                        break;
                    }
                }
            }
            return Present;
        }
    }
}
