namespace DiscoveryLib
{
    /// <summary>
    /// Coreco Feature Names cannot exceed 42 characters, this contains the ones currently in use.
    /// </summary>
    struct Coreco_FeatureName
    {
        // BOTH COE/GEV //////////////////////////////////
        public const string GENIE_CAMERA_TYPE = "Genie_"; //ListContains identifier
        /// <summary>
        /// Each value here is the exact feature name sent to the camera, so its spelling and case
        /// must match the camera's own name; only the constant names can be changed freely.
        /// </summary>
        public const string MAC_ADDRESS = "MACAddress";
        public const string IP_ADDRESS = "IPAddress";
        public const string DEVICE_USER_NAME = "DeviceUserID";
        public const string SOFTWARE_TRIGGER = "TriggerSoftware";

        /// <summary>
        /// TriggerEnable and TriggerSource are named for both camera kinds, unlike the GEV-only
        /// gains below.
        /// </summary>
        public const string ENABLE_TRIGGER = "TriggerEnable";
        public const string TRIGGER_SOURCE = "TriggerSource";

        // GEV ONLY //////////////////////////////////////
        public const string GAIN_RED = "GainRed";
        public const string GAIN_GREEN = "GainGreen";
        public const string GAIN_BLUE = "GainBlue";

        /// <summary>
        /// DeviceModelName and PixelFormat are also listed as GEV only.
        /// </summary>
        public const string PIXEL_FORMAT = "PixelFormat";
        public const string DEVICE_MODEL_NAME = "DeviceModelName";

        /// <summary> Full sensor width, in pixels </summary>
        public const string SENSOR_WIDTH = "SensorWidth";
        /// <summary> Full sensor height, in pixels </summary>
        public const string SENSOR_HEIGHT = "SensorHeight";

        /// <summary> Width of an active FOV, may change with TDI nor binning </summary>
        public const string FOV_WIDTH = "Width"; // Extended Chunk is not supported on Genie Cams so must use these instead
        /// <summary> Height of an active FOV, may change with TDI nor binning </summary>
        public const string FOV_HEIGHT = "Height";
    }
}
