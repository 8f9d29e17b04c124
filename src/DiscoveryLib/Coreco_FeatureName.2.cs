/*
 * Groups string constants that name device features: network addresses, the user-assigned name,
 * trigger settings, red, green and blue gains, pixel format, model name and sensor dimensions. The
 * struct has no instance members and no access modifier, so it is internal and serves only as a
 * holder for these names.
 */
namespace DiscoveryLib
{
  struct Coreco_FeatureName
  {
    public const string GENIE_CAMERA_TYPE = "Genie_";
    public const string MAC_ADDRESS = "MACAddress";
    public const string IP_ADDRESS = "IPAddress";
    public const string DEVICE_USER_NAME = "DeviceUserID";
    public const string SOFTWARE_TRIGGER = "TriggerSoftware";
    public const string ENABLE_TRIGGER = "TriggerEnable";
    public const string TRIGGER_SOURCE = "TriggerSource";
    public const string GAIN_RED = "GainRed";
    public const string GAIN_GREEN = "GainGreen";
    public const string GAIN_BLUE = "GainBlue";
    public const string PIXEL_FORMAT = "PixelFormat";
    public const string DEVICE_MODEL_NAME = "DeviceModelName";
    public const string SENSOR_WIDTH = "SensorWidth";
    public const string SENSOR_HEIGHT = "SensorHeight";
  }
}
