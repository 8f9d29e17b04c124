/*
 * Classifies device types into camera and sensor families, and keeps a fixed, process-wide table
 * of discovered devices. The static constructor fills all 200 slots with empty descriptions and
 * their MAC objects up front, so callers reuse slots and never allocate them. Only indices below
 * Count are treated as filled when looking up, testing presence or printing. Clear resets every
 * slot and sets Count back to zero.
 */
using Selmerix.Localization;
using Misc.Intellispec;
using System;

namespace DiscoveryLib
{
    public static class DeviceTypesHelper
    {
        /// <summary>
        /// True for single, muxed and multi-camera types; these are the union of the monochrome and
        /// colour groups below plus the two multi-camera roles.
        /// </summary>
        public static bool IsCamera(DeviceTypes deviceType)
        {
            return deviceType == DeviceTypes.ColorCamera ||
                deviceType == DeviceTypes.MonochromeCamera ||
                deviceType == DeviceTypes.MuxedColorCameras ||
                deviceType == DeviceTypes.MuxedColorCamerasSBS ||
                deviceType == DeviceTypes.MuxedMonoCamerasSBS ||
                deviceType == DeviceTypes.MuxedMonoCameras ||
                deviceType == DeviceTypes.MultiCameraMaster ||
                deviceType == DeviceTypes.MultiCameraSlave;
        }

        public static bool IsMonochromeCamera(DeviceTypes deviceType)
        {
            return deviceType == DeviceTypes.MonochromeCamera ||
                deviceType == DeviceTypes.MuxedMonoCamerasSBS ||
                deviceType == DeviceTypes.MuxedMonoCameras;
        }

        public static bool IsColorCamera(DeviceTypes deviceType)
        {
            return deviceType == DeviceTypes.ColorCamera ||
                deviceType == DeviceTypes.MuxedColorCameras ||
                deviceType == DeviceTypes.MuxedColorCamerasSBS;
        }

        public static bool IsDTLC(DeviceTypes deviceType)
        {
            return deviceType == DeviceTypes.DTLC;
        }

        public static bool IsSIM(DeviceTypes deviceType)
        {
            return deviceType == DeviceTypes.SIM;
        }

        public static bool IsMassSensor(DeviceTypes deviceType)
        {
            return deviceType == DeviceTypes.BrinoRelController;
        }

        public static bool IsT4KSensor(DeviceTypes deviceType)
        {
            return deviceType == DeviceTypes.DSC ||
                deviceType == DeviceTypes.Force ||
                deviceType == DeviceTypes.XRay ||
                deviceType == DeviceTypes.HighFrequency ||
                deviceType == DeviceTypes.Proximity ||
                deviceType == DeviceTypes.Accoustic ||
                deviceType == DeviceTypes.CockedCrown;
        }

        public static bool IsHighFrequencySensor(DeviceTypes deviceType)
        {
            return deviceType == DeviceTypes.HighFrequency;
        }

        public static bool IsT4kInterface(DeviceTypes deviceType)
        {
            return deviceType == DeviceTypes.T4000;
        }

        /// <summary>
        /// Matches exactly the three types listed, so MuxedMonoCameras gives false here although
        /// IsCamera and IsMonochromeCamera accept it.
        /// </summary>
        public static bool IsMuxedCameraConfig(DeviceTypes deviceType)
        {
            return deviceType == DeviceTypes.MuxedColorCameras ||
                deviceType == DeviceTypes.MuxedColorCamerasSBS ||
                deviceType == DeviceTypes.MuxedMonoCamerasSBS;
        }

        /// <summary>
        /// Placeholder for camera model types that can do dual snaps.
        /// </summary>
        /// <returns>True if camera can accomplish dual snaps.</returns>
        public static bool IsDualSnapCapableCamera(string model)
        {
            // The match is case-sensitive, so "nano" gives false, and a null model throws rather
            // than returning false.
            return model.Contains("Nano");
        }
    }


    /// <summary>
    /// One discovered device; the second MAC and IP pair is kept alongside the primary pair and
    /// serves as a fallback when text is produced.
    /// </summary>
    public class DeviceDescription
    {
        public DeviceTypes DeviceType; 
        private MACAddress m_MACAddress;

        public uint IPAddress;
        public MsgF Name;
        public int SensorWidth;
        public int SensorHeight;

        public int ServerIndex;


        //AutoSetup additions
        public MACAddress MACAddress2;
        public uint IPAddress2;

        /// <summary>
        /// Null when no camera data has been set; ToString then leaves the camera part of the first
        /// bracket empty.
        /// </summary>
        public Camera.CameraData? CameraData_;

        public MACAddress MACAddress { get { return this.m_MACAddress; } set { this.m_MACAddress = value; } }

        public override string ToString()
        {
            // Takes the bytes of the primary MAC unless it reports IsNull, in which case the bytes
            // of MACAddress2 are used whatever their state.
            byte[] b = MACAddress.IsNull() ? MACAddress2.IsNull() ? MACAddress2.Address : MACAddress2.Address : MACAddress.Address;
            string macString = DiscoveredDevices.MacAddressToString(b);
            // Likewise, IPAddress2 is shown whenever IPAddress is zero.
            uint ipAddr = this.IPAddress == 0 ? this.IPAddress2 == 0 ? this.IPAddress2 : this.IPAddress2 : this.IPAddress;
            string ipString = DiscoveredDevices.IPAddressToString(ipAddr);
            return Name.ToEnglishString() 
                + " [" + DeviceType + " " + (CameraData_.HasValue ? CameraData_.ToString() : "") + "]"
                + " [" + macString + "]"
                + " [" + ipString + "] ";
        }


    }

    public class DiscoveredDevices
    {
        /// <summary>
        /// Fixed capacity of the table; the array is never resized.
        /// </summary>
        public const int MAX_DEVICES = 200;
        public static DeviceDescription[] Devices;
        /// <summary>
        /// Number of slots in use, counted from index zero.
        /// </summary>
        public static int Count;
        public DiscoveredDevices()
        {
        }
        static DiscoveredDevices()
        {
            Devices = new DeviceDescription[MAX_DEVICES];
            for (int i = 0; i < MAX_DEVICES; i++)
            {
                Devices[i] = new DeviceDescription();
                Devices[i].MACAddress = new MACAddress();
                Devices[i].MACAddress2 = new MACAddress();
            }
            Count = 0;
        }

        /// <summary>
        /// Only the primary MACAddress of each filled slot is compared, so a device known only by
        /// MACAddress2 is not found here; a null or IsNull address returns null without searching.
        /// </summary>
        public static DeviceDescription GetDescriptionForDeviceAt(MACAddress addr)
        {
            if (addr == null || addr.IsNull())
            {
                return null;
            }

            for (int i = 0; i < Count; i++)
            {
                if (addr == DiscoveredDevices.Devices[i].MACAddress)
                {
                    return DiscoveredDevices.Devices[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Needs at least six bytes; for example {0x0A,0x0B,0x0C,0x0D,0x0E,0x0F} gives
        /// "0A-0B-0C-0D-0E-0F".
        /// </summary>
        public static string MacAddressToString(byte[] macAddress)
        {
            return string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}", macAddress[0], macAddress[1], macAddress[2], macAddress[3], macAddress[4], macAddress[5]);
        }
        public static string IPAddressToString(uint ipAddress)
        {
            System.Net.IPAddress addr = new System.Net.IPAddress(ipAddress);

            return addr.ToString();
        }

        public static void Show(Action<string> writeLine)
        {

            for (int i = 0; i < Count; i++)
            {

                    // The tracing flag is checked for each device, so nothing is written unless
                    // DisplayDiscoveredDevices is set.
                    if (Tracing.FlagsSet(TracingFlags.DisplayDiscoveredDevices))
                    {
                        writeLine("[Discovery]             | " + Devices[i].ToString());
                    }


            }
          

        }
        public static void Dump()
        {
            // Sends each line to System.Diagnostics.Trace, so output appears only where a trace
            // listener is attached.
            Action<string> a = delegate(string s){  System.Diagnostics.Trace.WriteLine(s); };
            Show(a);
        }

        public static bool DeviceIsPresent(MACAddress MAC)
        {
            bool rv;
            // An IsNull MAC counts as present without scanning; a null reference would throw here.
            if (MAC.IsNull())
            {
                rv = true;
            }
            else
            {
                rv = false;
                // Unlike GetDescriptionForDeviceAt, both the primary and the second MAC of each
                // filled slot are checked, and the scan stops at the first match.
                for (int i = 0; i < Count; i++)
                {
                    if (MAC.Compare(Devices[i].MACAddress))
                    {
                        rv = true;
                        break;
                    }
                    if (MAC.Compare(Devices[i].MACAddress2))
                    {
                        rv = true;
                        break;
                    }

                }
            }
            return rv;
        }

        public static void Clear()
        {
            // Walks all MAX_DEVICES slots rather than only Count, and clears the MAC objects in
            // place so the instances created by the static constructor stay in use.
            for (int i = 0; i < MAX_DEVICES; i++)
            {
                Devices[i].DeviceType = DeviceTypes.NoDevice;
                Devices[i].CameraData_ = null;
                Devices[i].IPAddress = 0;
                Devices[i].SensorHeight = 0;
                Devices[i].SensorWidth = 0;
                Devices[i].ServerIndex = 0;
                Devices[i].IPAddress2 = 0;
                Devices[i].MACAddress.Clear();
                Devices[i].MACAddress2.Clear();
            }
            Count = 0;
        }
    }
}
