/*
 * Sorts device types into camera, mass-sensor and high-frequency groups by exact match; any type
 * outside these lists returns false from all three.
 */
using Selmerix.Localization;
using System.Net.NetworkInformation;
using WelsaRia;

namespace DiscoveryLib
{
    public static class DeviceTypesHelper
    {
        /// <summary>
        /// Master and slave multi-camera devices count as cameras along with the colour and
        /// monochrome kinds.
        /// </summary>
        public static bool IsCamera(DeviceTypes deviceType) 
        {
            return deviceType == DiscoveryLib.DeviceTypes.ColorCamera ||
                deviceType == DiscoveryLib.DeviceTypes.MonochromeCamera ||
                deviceType == DiscoveryLib.DeviceTypes.MultiCameraMaster ||
                deviceType == DiscoveryLib.DeviceTypes.MultiCameraSlave;
        }
        public static bool IsMassSensor(DeviceTypes deviceType)
        {
            return deviceType == DiscoveryLib.DeviceTypes.BrinoRelController;
        }

        public static bool IsHighFrequencySensor(DeviceTypes deviceType)
        {
            return deviceType == DiscoveryLib.DeviceTypes.HighFrequency;
        }
    }
}
